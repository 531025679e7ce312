/*
 * Sends a processed bitmap to a panel over a serial port as one packed monochrome frame. Upload
 * builds the whole buffer first: four zero bytes, then width and height as 16-bit values in
 * BitConverter's byte order, then one bit per pixel. Only after that does it open the port, append
 * an 8-bit checksum and send everything in a single write. The bitmap and its preparation come
 * from the base class through ProcessedImage.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO.Ports;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class ImageUploadDF6K : ImageUpload
    {
        public ImageUploadDF6K(string filename)
            : base(filename)
        {

        }

        public ImageUploadDF6K(System.Drawing.Bitmap i)
            : base(i)
        {

        }

        public override void Upload(string comport)
        {
            //create a serial port
            using (SerialPort port = new SerialPort(comport))
            {
                // The serial settings are 38400 baud, 8 data bits, no parity and one stop bit,
                // with 20-second read and write timeouts.
                port.BaudRate = 38400;
                port.DataBits = 8;
                port.Parity = Parity.None;
                port.StopBits = StopBits.One;
                //give SOME timeouts 
                port.WriteTimeout = 20000;
                port.ReadTimeout = 20000;

                //data to write
                //4 bytes at address
                //2 bytes width
                //2 bytes height
                //n bytes data
                //2 bytes checksum
                //* byte buffer
                byte[] data = new byte[10 + ProcessedImage.Height * ProcessedImage.Width / 8];

                //first four are always zeros
                BitConverter.GetBytes((uint)0).CopyTo(data, 0);
                //now width and height

                BitConverter.GetBytes(Convert.ToUInt16(ProcessedImage.Width)).CopyTo(data, 4);
                // Convert.ToUInt16 throws OverflowException if a dimension exceeds 65535.
                BitConverter.GetBytes(Convert.ToUInt16(ProcessedImage.Height)).CopyTo(data, 6);

                //data
                int dataIdx = 8;
                byte currentMask = 0x80;

                // Rows are sent from the bottom row up, each left to right, packed with the most
                // significant bit first.
                for (int y = ProcessedImage.Height - 1; y >= 0; y--)
                    for (int x = 0; x < ProcessedImage.Width; x++)
                    {
                        // A pixel becomes a set bit only when its HSB brightness is above 0.5, so
                        // white sets a bit and black leaves it clear.
                        if (ProcessedImage.GetPixel(x, y).GetBrightness() > 0.5)
                            data[dataIdx] |= currentMask;

                        // After bit 0x01 the mask restarts at 0x80 and moves to the next byte. A
                        // 16x2 image fills four pixel bytes, leaving dataIdx at 12.
                        if (currentMask == 0x01)
                        {
                            currentMask = 0x80;
                            dataIdx++;
                        }
                        else
                            currentMask /= 2;
                    }

                //checksum
                byte checkSum = 0;

                // The checksum adds every header and pixel byte, wrapping modulo 256 in the byte.
                for (int i = 0; i < dataIdx; i++)
                    checkSum += data[i];
                // The port opens only after the buffer is fully built, and the using block closes
                // it.
                port.Open();
                data[dataIdx++] = checkSum;
                // This sends the header, the pixel bytes and one checksum byte, which is 13 bytes
                // for the 16x2 example.
                port.Write(data, 0, dataIdx);
            }
        }
    }
}
