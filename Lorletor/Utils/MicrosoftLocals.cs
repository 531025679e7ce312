/*
 * Groups a single unsigned constant, ID, under the nested class UK.
 */
namespace Lorletor.Utils {
	public static class MicrosoftLocals {
		public static class UK {
			public const uint ID = 0x0809;
		}
	}
}
