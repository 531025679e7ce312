/*
 * Uploads a firmware image parsed from a Motorola S-record file to a panel over a serial port,
 * reporting stages and progress through the long-running task base class. Transmit first walks the
 * image rows only to count them, then prompts the panel to erase, waits for it to report
 * readiness, and sends every row again through TransmitRow, which resends until the panel accepts
 * it. The checksum and version properties read fixed offsets in the image buffer.
 */
using System;
using System.IO.Ports;
using System.Threading;
using Lorletor.Panel.UK.Firmware;
using Lorletor.Panel.ConfigTransfer.UK.Properties;

namespace Lorletor.Panel.UK.Firmware
{
    public class S32SerialTransmit:Lorletor.Utils.LongRunningTask
    {
        private readonly MotorolaSFile sFile;

        public readonly string comPort;

        public UInt32 Checksum
        {
            get
            {
                return sFile.Checksum;
            }
        }

       public UInt32 StoredChecksum
       {
           get
           {
               UInt32 checksum;

               // The stored checksum is little-endian: 0xFFEF8 holds the least significant byte.
               // For example, bytes 0x78, 0x56, 0x34, 0x12 at 0xFFEF8 to 0xFFEFB give 0x12345678.
               checksum = ((UInt32) sFile.Buffer[0xFFEFB] << 24) 
                   + ((UInt32) sFile.Buffer[0xFFEFA] << 16)
                   + ((UInt32) sFile.Buffer[0xFFEF9] << 8)
                   + ((UInt32) sFile.Buffer[0xFFEF8]);

               return checksum;
           }
       }

       public UInt32 VersionMaj
       {
           get
           {
               return (UInt32)sFile.Buffer[0xFFEF7];
           }
       }

        public string VersionString
        {

            get
            {
                Int32 versionMaj = (Int32)sFile.Buffer[0xFFEF7];
                Int32 versionMin = (Int32)sFile.Buffer[0xFFEF6];
                byte versionDate = sFile.Buffer[0xFFEF5];
                byte releaseType = sFile.Buffer[0xFFEF4];

                // The minor number is padded to two digits, so major 3 and minor 5 give "3.05".
                return versionMaj.ToString() + "." + versionMin.ToString("D2");
            }
        }

        public override string JobName
        {
            get { return PanelProg.FirmwareUpload; }
        }

        public S32SerialTransmit(MotorolaSFile s, string port)
        {
            this.sFile = s;
            this.comPort = port;
        }

        public void Transmit()
       {
           using (SerialPort port = new SerialPort(this.comPort, 38400, Parity.None, 8, StopBits.One))
           {
                    MotorolaRowIterator32 mrtr32 = new MotorolaRowIterator32(sFile);

                    int count = 0;

                    byte[] fwRow = null;

                    // This pass only counts rows so the send stage's progress bar has a total; the
                    // iterator is reset before the real send.
                    while (mrtr32.GetNextRow(ref fwRow, 64, 4))
                    {
                        count++;

                    }

                    port.Open();
                    // The short read timeout makes each ReadTo attempt in the loops below fail
                    // after 500 ms instead of blocking.
                    port.ReadTimeout = 500;
                    port.WriteTimeout = 20000;
                    
                    this.NewStage(PanelProg.SendingErase);

                    int prog_retry = 0;
                    // Each attempt sends 0x18, waits for the erase prompt and answers 'Y'.
                    // Exceptions are swallowed, and after ten failures execution still moves on to
                    // the waiting stage.
                    while (prog_retry < 10)
                    {
                        try
                        {
                            port.Write(new byte[] { 0x18 }, 0, 1);
                            port.ReadTo("Erase program (Y/N)?");
                            port.Write(new char[] { 'Y' }, 0, 1);                            

                            break;
                        }
                        catch
                        {

                            // just chug along, maybe it'll work this time
                        }

                        prog_retry++;
                    }


                    int MAX_READ_TIMED_OUT = 80;

                    this.AddProgressBar(MAX_READ_TIMED_OUT);

                    this.NewStage(PanelProg.WaitingForGoAhead);                    

                    // At most 80 waits of 500 ms each, about 40 seconds in all, and the bar
                    // advances once per wait. On the last attempt the timeout is rethrown, which
                    // ends the upload.
                    for (int read_timed_out = 1; read_timed_out <= MAX_READ_TIMED_OUT; ++read_timed_out)
                    {

                        try
                        {
                            this.ProgressMade(read_timed_out);

                            port.ReadTo("WAITING FOR PROG");

                            break;

                        }
                        catch
                        {
                            // indicate timeout, try again

                             
                            if (read_timed_out == MAX_READ_TIMED_OUT)
                            {
                             
                                throw;

                            }           
                        }
                    }

                    

                    // This fills the bar when the readiness text arrives before the last attempt.
                    this.ProgressMade(MAX_READ_TIMED_OUT);

                    Thread.Sleep(500);

                    port.ReadTimeout = 2000;

                    // Leftover prompt text is dropped so the first status byte read in TransmitRow
                    // belongs to the first row.
                    port.DiscardInBuffer();

                    int totalBytesSent = 0;

                    int totalPacketsSent = 0;

                    int max_packet_size = 0;

                    this.AddProgressBar(count);

                    this.NewStage(PanelProg.SendingProgram);

                    mrtr32.Reset();

                    while (mrtr32.GetNextRow(ref fwRow, 64, 4))
                    {
                        

                        // For a row starting with 5, bytes 1 to 4 are overwritten with the image
                        // checksum, most significant byte first. Byte 5 becomes the complement of
                        // the low byte of the sum of bytes 0 to 4. For example, 05 12 34 56 78 sum
                        // to 0x119, giving 0xE6.
                        if (fwRow[0] == 0x5)
                        {
                            UInt32 checksum = sFile.Checksum;

                            fwRow[1] = (byte) ((checksum & 0xff000000) >> 24);
                            fwRow[2] = (byte) ((checksum & 0xff0000) >> 16);
                            fwRow[3] = (byte) ((checksum & 0xff00) >> 8);
                            fwRow[4]= (byte) (checksum & 0xff);

                            fwRow[5] = (byte)~(fwRow[0] + fwRow[1] + fwRow[2] + fwRow[3] + fwRow[4]);


                        }

                        TransmitRow(fwRow, port);

                        totalPacketsSent++;

                        totalBytesSent += (fwRow.Length - 6);

                        if ((fwRow.Length - 6) > max_packet_size)
                            max_packet_size = fwRow.Length - 6;

                        this.ProgressMade(totalPacketsSent);
                    }            
                }
            }

        

            #region Transmit a single packet of data via a port
            /// <summary>
            /// Any reply except 0xAA uses one of the ten sends. 0x55 and 0x66 wait one second
            /// before resending, and other bytes resend at once. A ReadByte timeout is not caught
            /// here, so it ends the upload immediately.
            /// </summary>
            private void TransmitRow(byte[] v_aRow, SerialPort v_port)
            {
                byte iStatus;


                // number of retransmits before error is thrown
                int maxTransmits = 10;

                while (maxTransmits-- > 0)
                {
                    // discard whatever's in the input buffer
                    v_port.DiscardInBuffer();

                    // transmit the packet
                    v_port.Write(v_aRow, 0, v_aRow.Length);

                    iStatus = Convert.ToByte(v_port.ReadByte());

                    switch (iStatus)
                    {
                        case 0x55: // ack
                        case 0x66: // nack
                            break;

                        case 0xAA: // done
                            return;

                        default:
                            continue;
                    }
                    
                    // wait and try again
                    Thread.Sleep(1000);
                }
                
                // if we get here we've sent maxTransmits, no dice

                throw new Exception(Lorletor.Panel.ConfigTransfer.UK.Properties.PanelProg.UploadFailed);
            }

            #endregion

            /// <summary>
            /// The whole upload runs inside this call.
            /// </summary>
            public override void Begin()
            {
                Transmit();
            }

    }
}
