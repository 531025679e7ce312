using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;

namespace Lorletor.Utils
{
    /// <summary>
    /// Single-threaded loop: reads bytes, acknowledges each whole packet, then sends the next
    /// queued packet.
    /// </summary>
    public abstract class ByteStuffDaemon
    {
        ByteStuff bytestuff = new ByteStuff();
        Queue<byte[]> txQueue = new Queue<byte[]>();

        public void Run(string portName, int baud)
        {
            using (SerialPort port = new SerialPort(portName))
            {
                port.BaudRate = baud;
                port.DataBits = 8;
                port.Parity = Parity.None;
                port.StopBits = StopBits.One;
                port.WriteTimeout = 20000;
                port.ReadTimeout = 20000;
                port.Open();

                int b;
                // ReadByte throws after 20 s of silence, which ends Run with an exception.
                while ((b = port.ReadByte()) > -1)
                {
                    // Cannot be -1 meaning got to the stream's end.
                    byte c = Convert.ToByte(b);

                    bytestuff.OnRxByte(c);



                    if (bytestuff.RxPacket())
                    {
                        // need to send an ACK packet to
                        // the other end, so that the incoming packet doesn't get timed out!
                        byte[] ackpacket = bytestuff.GetAckPacket();
                        // The ACK has to go out before processing, so the far end does not time
                        // out while this side works.
                        port.Write(ackpacket, 0, ackpacket.Length);

                        // This is a valid packet, so give it to the MODE
                        ProcessPacket(bytestuff.GetRxPacket());
                        bytestuff.ClearRx();

                        // Now that we are done receiving, we can send the next packet
                        // in queue (if any)
                        if (txQueue.Count > 0)
                            SendNext(port);
                    }
                    else if (bytestuff.RxAck())
                    {
                        // Got an ACK from the other end, now I can send the next
                        // packet in queue (if any)
                        if (txQueue.Count > 0)
                        {
                            SendNext(port);
                        }
                        else
                        {
                            if (QueueEmptyShallIExit())
                                break;
                        }
                        
                    }
                }


            }

        }

        protected void SendPacket(byte[] packet)
        {
            txQueue.Enqueue(packet);
        }

        private void SendNext(SerialPort port)
        {
            byte[] packetToSend = txQueue.Dequeue();
            bytestuff.EncodePacket(packetToSend);
            byte[] send2 = bytestuff.GetTxPacket();
            port.Write(send2, 0, send2.Length);
        }

        public abstract void ProcessPacket(byte[] packet);
        public abstract bool QueueEmptyShallIExit();

    }
}
