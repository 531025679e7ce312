/*
 * Holds a three-byte serial number that can be read or set as a 24-bit integer or as raw bytes,
 * and read as a lowercase hex string, all backed by one byte array.
 */
namespace Lorletor.Utils
{
    public class RFSerial
    {
        private byte[] mSerial = new byte[3];

        public int ByInt
        {
            get
            {
                // Big-endian: bytes {0x12, 0x34, 0x56} give 0x123456.
                return ((mSerial[0] << 16) | (mSerial[1] << 8) | (mSerial[2]));
            }
            set
            {
                // Only the low 24 bits are kept; 0x7F123456 stores {0x12, 0x34, 0x56}.
                mSerial[0] = (byte)((0x00FF0000 & value) >> 16);
                mSerial[1] = (byte)((0x0000FF00 & value) >> 8);
                mSerial[2] = (byte)((0x000000FF & value));
            }
        }

        public string ByString
        {
            get
            {
                return Formatters.HexName(mSerial);
            }
        }

        public byte[] By3Bytes
        {
            get
            {
                // The stored array itself is returned, so writing into it changes this serial.
                return mSerial;
            }
            set
            {
                // An array of exactly three bytes is kept by reference, not copied, so the caller
                // and this object share it.
                if (value == null || value.Length != 3)
                    mSerial = new byte[3]; // invalid input gives an all-zero serial
                else
                    mSerial = value;
            }
        }

        public RFSerial()
        {
        }

        public RFSerial(int serial)
        {
            ByInt = serial;
        }

        public RFSerial(byte[] serial)
        {
            By3Bytes = serial;
        }

        public RFSerial(byte b1, byte b2, byte b3)
        {
            byte[] s = new byte[3];
            s[0] = b1;
            s[1] = b2;
            s[2] = b3;
            By3Bytes = s;
        }

        public override string ToString()
        {
            return ByString;
        }

    }
}
