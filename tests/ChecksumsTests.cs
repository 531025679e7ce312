/*
 * Checks the Checksums helpers against fixed results: the two CRCs of the usual check string, and
 * the modulus byte written over the end of a buffer.
 */
using System.Text;
using Lorletor.Utils;
using Xunit;

namespace Tests
{
    public class ChecksumsTests
    {
        [Fact]
        public void Crc16OfCheckString()
        {
            // CRC-16/XMODEM of "123456789".
            Assert.Equal(0x31C3, Checksums.CRC16(Encoding.ASCII.GetBytes("123456789")));
        }

        [Fact]
        public void Crc32OfCheckStringAppendedInParts()
        {
            // CRC-32 (zip) of "123456789", fed in two buffers as a transfer does.
            var crc = new Checksums.CRC32(Encoding.ASCII.GetBytes("1234"));
            crc.AppendData(Encoding.ASCII.GetBytes("56789"));
            Assert.Equal(0xCBF43926u, crc.CRC);
        }

        [Fact]
        public void ModulusCheckSumByteReplacesTheLastByteWithTheLowByteOfTheSum()
        {
            byte[] data = { 200, 100, 7, 0xFF };
            Checksums.WriteModulusCheckSumByte(data);
            // 200 + 100 + 7 = 307, and 307 mod 256 = 51; the old last byte 0xFF is left out of the
            // sum and then overwritten.
            Assert.Equal(new byte[] { 200, 100, 7, 51 }, data);
        }
    }
}
