/*
 * Receives a file over a serial port with XMODEM using CRC: each 133-byte block holds a start
 * byte, a block number, its complement, 128 data bytes and a big-endian CRC-16. Good blocks are
 * ACKed and appended to Content, bad ones are NAKed, and the loop ends at EOT. Cancel only sets a
 * flag, which is checked after each block's first byte has been read.
 */
using System;
using System.IO.Ports;

namespace Lorletor.Utils
{
    public class SerialOld
    {
        public class XModemRecvOld : LongRunningTask, IAmCancellable
        {
            private string port;
            private byte[] res = new byte[0];

            public XModemRecvOld(string _port)
            {
                port = _port;
            }

            public override void Begin()
            {
                // Settings are 38400 baud, 8N1; a read that waits over 2 s throws
                // TimeoutException, which ends Begin.
                using (SerialPort s = new SerialPort(port, 38400, Parity.None, 8, StopBits.One))
                {
                    s.WriteTimeout = 2000;
                    s.ReadTimeout = 2000;
                    s.Open();
                    s.Write(new byte[] { 0x43 }, 0, 1); // 'C': request CRC mode
                    int count = 1;
                    byte num = 1;
                    // One reusable buffer holds a block; the start byte in d[0] is not checked
                    // beyond not being EOT.
                    byte[] d = new byte[133];
                    int err = 0;
                    while ((d[0] = Convert.ToByte(s.ReadByte())) != 0x04 && !cancelled) // EOT
                    {
                        for (int i = 1; i < 133; i++)
                        {
                            byte b = Convert.ToByte(s.ReadByte());
                            d[i] = b;
                        }

                        UInt16 received = Convert.ToUInt16(d[131] << 8 | d[132]);
                        UInt16 crc = 0;
                        // The CRC covers only the 128 data bytes, starting from 0, in the
                        // byte-wise shift form of CRC-16/CCITT used by XMODEM.
                        for (int i = 3; i < 131; i++)
                        {
                            crc = (UInt16)(crc >> 8 | crc << 8);
                            crc ^= d[i];
                            crc ^= (UInt16)((crc & 0xff) >> 4);
                            crc ^= (UInt16)((crc << 8) << 4);
                            crc ^= (UInt16)(((crc & 0xff) << 4) << 1);
                        }
                        // Either a CRC mismatch or a block number that does not match its
                        // complement rejects the block.
                        if (received != crc || d[1] != 255 - d[2])
                        {

                            s.Write(new byte[] { 0x15 }, 0, 1); // NAK
                            err++;
                            // More than 10 NAKs in a row abort; err is reset only when a block is
                            // stored.
                            if (err > 10)
                                throw new Exception(Properties.Resources.LogDownloadCorrupted);
                            continue;
                        }
                        else
                        {
                            if (d[1] == num)
                            {
                                err = 0;
                                // Content grows by exactly 128 bytes per stored block, so padding
                                // in the last block is kept.
                                Array.Resize(ref res, count * 128);
                                Array.Copy(d, 3, res, (count - 1) * 128, 128);
                                UpdateStage(String.Format(Properties.Resources.LogRetrProgress, res.Length, count));
                                count++;
                                num++;
                            }
                            else if (d[1] > count) //abort with repeated NAKs
                            {
                                for (int i = 0; i < 10; i++)
                                    s.Write(new byte[] { 0x15 }, 0, 1); // NAK
                                throw new Exception(Properties.Resources.LogDownloadCorrupted);
                            }
                            // A block sent again after a lost ACK is ACKed once more and not
                            // stored; count and num advance only with a stored block.
                            s.Write(new byte[] { 0x06 }, 0, 1); // ACK
                        }
                    } //while not cancelled
                    // One final ACK answers EOT, and it is also sent when the loop ends because of
                    // cancellation.
                    s.Write(new byte[] { 0x06 }, 0, 1); // ACK
                }
            }

            public void Cancel()
            {
                cancelled = true;
            }

            public byte[] Content
            {
                get
                {
                    return res;
                }
            }

            public override String JobName
            {
                get
                {
                    return Properties.Resources.XModemRecv;
                }
            }
        }
    }
}
