using System;
using System.Diagnostics;
using System.Collections.Generic;

namespace Lorletor.Utils
{
    /// <summary>
    /// A class containing several checksum routines.
    /// </summary>
    public class Checksums
    {
        private static Random r = new Random(Process.GetCurrentProcess().Id);

        /// <summary>
        /// Exception that describes a checksum has failed to validate
        /// </summary>
        public class ChecksumInvalidException : Exception
        {
            /// <summary>A description of the error</summary>
            public override string Message
            {
                get { return "Checksum invalid"; }
            }
        }
        /// <summary>
        /// Implements the CCITT-16 CRC-16 routine.
        /// </summary>
        /// <param name="data">The data to checksum</param>
        /// <returns>The CRC16</returns>
        public static ushort CRC16(IEnumerable<byte> data)
        {
            ushort crc = 0x0;
            foreach (byte b in data)
            {
                // Swap the high and low bytes of the 16-bit register before folding in the next
                // input byte.
                crc = (ushort)((crc >> 8) | (crc << 8));
                crc ^= b;
                crc ^= (ushort)((crc & 0xff) >> 4);
                // Shifting by 8 then 4 is a shift by 12, and the cast keeps only the low 16 bits.
                crc ^= (ushort)(crc << 8 << 4);
                // This is the low byte shifted left by 5. With a seed of 0, empty input returns 0.
                crc ^= (ushort)((crc & 0xff) << 4 << 1);
            }
            return crc;
        }

        /// <summary>
        /// A Cyclic Redundancy Check algortihm that calculates the CRC-32 for an array of data
        /// </summary>
        public class CRC32
        {
            private static uint[] crc_tab;
            static CRC32()
            {
                // Build a 256-entry table, one entry per byte value, each shifted through 8 rounds
                // of the reflected polynomial.
                crc_tab = new uint[256];
                //this is a copy of the polynomal in zlib/zip version 3.1
                //its on wikipedia: http://en.wikipedia.org/wiki/Cyclic_redundancy_check (24/07/2010)
                const uint reg_crc = 0xedb88320;
                uint i, j, r;

                for (i = 0; i < 256; ++i)
                {
                    r = i;
                    for (j = 8; j > 0; --j)
                        if ((r & 1) != 0)
                            r = (r >> 1) ^ reg_crc;
                        else
                            r >>= 1;
                    crc_tab[i] = r;
                }
            }

            private uint byteCount = 0;
            private uint byteArrayCount = 0;

            /// <summary>
            /// The register starts at all ones and CRC inverts it again, so a fresh or empty
            /// instance reports 0.
            /// </summary>
            private uint crc = 0xffffffff;

            /// <summary>The CRC-32</summary>
            public uint CRC { get { return crc ^ 0xffffffff; } }
            /// <summary>The number of bytes that the CRC-32 has covered</summary>
            public uint ByteCount { get { return byteCount; } }
            /// <summary>The number of byte arrays that the CRC-32 has covered</summary>
            public uint ByteArrayCount { get { return byteArrayCount; } }

            /// <summary>
            /// Initialises the CRC to ffffffff, ready to recalculate against data that has already been covered.
            /// </summary>
            public CRC32() { }

            /// <summary>
            /// Initialises the CRC based upon an array of data
            /// </summary>
            public CRC32(IEnumerable<byte> data) { this.AppendData(data); }
            
            /// <summary>
            /// Append data to the CRC... This can be called subsequently to save memory by calculating
            /// the CRC from many memory buffers
            /// </summary>
            /// <param name="data"></param>
            public void AppendData(IEnumerable<byte> data)
            {
                foreach (byte b in data)
                {
                    // The low byte of the register XOR the input byte picks the table entry.
                    crc = ((crc >> 8) & 0x00ffffff) ^ crc_tab[(crc ^ b) & 0xff];
                    byteCount++;
                }
                // This counts calls, not bytes, so an empty buffer still adds one.
                byteArrayCount++;
            }
        }
        /// <summary>
        /// Calculates an 8-bit "modulo 8" checksum. That is, the sum of all bytes, where overlow is discarded.
        /// </summary>
        /// <param name="data">The data to checksum</param>
        /// <returns>The checksum</returns>
        public static byte Mod8(IEnumerable<byte> data)
        {
            byte ans = 0;
            foreach (byte b in data)
            {
                // The cast wraps, so 200 + 100 gives 44.
                ans = (byte)(ans + b);
            }
            return ans;
        }
        /// <summary>
        /// Calculates the modulus for a context that places the checksum byte at the end, and then writes it to the array.
        /// NOTE: This will destroy the value of the last byte. 
        /// </summary>
        /// <param name="data">The data to investigate. The last byte will be the checksum</param>
        public static void WriteModulusCheckSumByte(Byte[] data) 
        {
            Int32 iGenChecksumLast = 0;
            // The last byte is excluded because it is about to be overwritten. An empty array
            // throws IndexOutOfRangeException on the write below.
            for (int i = 0; i < data.Length - 1; i++)
            {
                iGenChecksumLast += (Int32)data[i];
            }
            // Only the low 8 bits are kept, so a sum of 300 is written as 44.
            data[data.Length - 1] = (Byte)(iGenChecksumLast); // only the last 8 bits are interesting
        }
        /// <summary>
        /// Calculates a 16-bit checksum by calculating a ones compliment sum of all bytes.
        /// </summary>
        /// <param name="data">The data to checksum</param>
        /// <returns>The checksum</returns>
        public static UInt16 Mod16_1sComp(IEnumerable<byte> data)
        {
            // Subtracting from 0xffff wraps in 16 bits, giving the bitwise NOT of the sum. Bytes 1
            // and 2 give 0xfffc, and empty input gives 0xffff.
            UInt16 ans = 0xffff;
            foreach (byte b in data)
            {
                ans -= b;
            }
            return ans;
        }
        /// <summary>
        /// Calculates an 8-bit checksum by calculating a ones compliment sum of all bytes.
        /// </summary>
        /// <param name="data">The data to checksum</param>
        /// <returns>The checksum</returns>
        public static Byte Mod8_1sComp(IEnumerable<byte> data)
        {
            // Works as the 16-bit version does: bytes 0x10 and 0x20 give 0xcf, and empty input
            // gives 0xff.
            Byte ans = 0xff;
            foreach (byte b in data)
            {
                ans -= b;
            }
            return ans;
        }
    }
}
