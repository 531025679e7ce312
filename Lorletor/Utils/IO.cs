/*
 * Reads from a stream until the array is full or the stream ends.
 */
using System.IO;

namespace Lorletor.Utils
{
	public class IO
	{
		public static void FillArray(byte[] d, Stream s)
		{
			for (int off = 0; off < d.Length; )
			{
				int read = s.Read(d, off, d.Length - off);
				if (read <= 0)
					break;
				off += read;
			}
		}
	}
}
