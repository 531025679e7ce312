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
    }
}
