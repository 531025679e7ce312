/*
 * Fixed list of code page numbers, usable as candidates for Cultures.BestEncodingFor.
 */
namespace Lorletor.Utils
{
	public static class CodePages
	{
		public static ushort[] COOPERCODEPAGES =
			new ushort[] { 1252, 1250, 1251, 1253, 1256, 1258 };
	}
}
