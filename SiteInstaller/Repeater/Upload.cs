/*
 * Base for uploads to a repeater over a serial port. The constructor loads the repeater's output
 * rules from the database into a shared table. Derived classes then exchange single bytes and
 * buffers with the device through Send, Recv, WaitForOK and ReceiveVersionNumber. Every byte sent
 * or received is written as hex to an optional log stream set with xSetLog.
 */
using System;
using System.Data;
using System.IO.Ports;
using System.IO;
using System.Reflection;
using System.Text;

using Lorletor.Utils;

namespace Site_Installer.Repeater
{
   public abstract class Upload : LongRunningTask
   {
      protected const byte ACK = 77;
      protected const byte NACK = 125;

      /// <summary>
      /// Builds the version bytes once, from the assembly's Major, Minor and Revision numbers;
      /// Convert.ToByte throws if any part exceeds 255.
      /// </summary>
      static Upload()
      {
          softwareVersion = new byte[4];
          Version oVersion = Assembly.GetExecutingAssembly().GetName().Version;

          softwareVersion[0] = Convert.ToByte(oVersion.Major);
          softwareVersion[1] = Convert.ToByte(oVersion.Minor);
          softwareVersion[2] = Convert.ToByte(oVersion.Revision);

          Checksums.WriteModulusCheckSumByte(softwareVersion);
       }

      /// <summary>
      /// Holds one row per distinct output rule, ordered by channel, network address, loop, address
      /// and zone; null columns get the defaults in the query.
      /// </summary>
      protected DataTable rules = new DataTable();
      protected static byte[] softwareVersion;

      protected RepeaterType mParent;
      protected Stream mLog;

      public readonly int RepeaterID;

      /// <summary>
      /// RepeaterID must be assigned before xLoadTable runs, because the query binds it.
      /// </summary>
      public Upload(RepeaterType parent, int rid)
      {
         mParent = parent;
         RepeaterID = rid;

         xLoadTable(mParent.MaxOutputs);
      }

      protected void xSetLog(Stream log)
      {
         mLog = log;
      }

      protected void xLoadTable(int maxOutputs)
      {
         // Clearing first lets a reload replace the rules rather than append to them.
         rules.Clear();

         using (IDbCommand cmd = Database.CreateCommand(@"SELECT DISTINCT COALESCE(channel,1) as channel, COALESCE(triggeron,1) as triggeron,
                                  COALESCE(address, 255) AS address, COALESCE(loop, 255) AS loop,
                                  COALESCE(zone, 255) AS zone, COALESCE(networkaddress,255) as networkaddress,
                                  COALESCE(logic, 0) as logic
				FROM tblRepeaterOutputs
				WHERE repeaterid = ? AND channel <= ?
				ORDER BY channel, networkaddress, loop, address, zone", TSite.DB))
         {
            // The query uses positional "?" markers, so these two parameters must be added in this
            // order.
            Database.AddParameter(cmd, "rid", RepeaterID);
            Database.AddParameter(cmd, "maxoutputs", maxOutputs);

            rules.Load(cmd.ExecuteReader());
         }
      }
      //**********************************************************
      protected void WaitForOK(SerialPort com)
      {
         // Any reply byte other than ACK aborts the upload with an exception.
         if (Recv(com) != ACK)
            throw new Exception(Properties.LEDRepeater.NoHandShake);
      }
      //**********************************************************
      protected Version ReceiveVersionNumber(SerialPort com)
      {
         // Reads three version bytes and then a check byte, for up to nine attempts. Each attempt
         // must satisfy check == a+b+c as an int sum; for example, 1,2,3 needs a check byte of 6.
         byte[] ackBuf = new byte[3];
         byte crcBuf;
         int tries = 1;

         do
         {
            ackBuf[0] = Convert.ToByte(Recv(com));
            ackBuf[1] = Convert.ToByte(Recv(com));
            ackBuf[2] = Convert.ToByte(Recv(com));

            crcBuf = Convert.ToByte(Recv(com));
            if (crcBuf == ackBuf[0] + ackBuf[1] + ackBuf[2])
            {
               break;
            }
         } while (++tries < 10);

         // A successful break leaves tries below 10. After nine failures, ++tries has reached 10.
         if (tries < 10)
            return new Version(ackBuf[0], ackBuf[1], ackBuf[2]);
         else
            throw new Exception(Properties.LEDRepeater.UnableToGetVerNo);
      }
      //**********************************************************
      protected void Send(SerialPort com, byte[] buffer, int offset, int count)
      {
         com.Write(buffer, offset, count);

         // Only the written slice is logged; a partial range is copied out first so the log
         // matches the bytes sent.
         if ((offset == 0) && (count == buffer.Length))
            xLog("Sent: " + Formatters.HexArray(buffer));
         else
         {
            byte[] temp = new byte[count];
            Array.Copy(buffer, offset, temp, 0, count);
            xLog("Sent: " + Formatters.HexArray(temp));
         }
      }
      //**********************************************************
      protected void Send(SerialPort com, byte b)
      {
         Send(com, new byte[] { b }, 0, 1);
      }
      //**********************************************************
      protected byte Recv(SerialPort com)
      {
         byte b = (byte)com.ReadByte();
         xLog("Recv: " + Formatters.HexArray(new byte[] { b }));
         return b;
      }
      //*********************************************************
      protected void Open(SerialPort com)
      {
         try
         {
            com.Open();
             xLog("Port opened at " + DateTime.Now.ToLongTimeString());
            
         }
         catch (Exception e)
         {
            // The failure is logged and then rethrown with its original stack, so the caller still
            // sees the exception.
            xLog("Port open fail: " + e.Message);
            throw;
         }
      }
      //**********************************************************
      protected void xLog(string line)
      {
         // Logging is a no-op until xSetLog supplies a stream. Each line is written as ASCII, ends
         // with CR LF and is flushed at once.
         if (mLog != null)
         {
             byte[] temp = Encoding.ASCII.GetBytes(line);
             
            mLog.Write(temp, 0, temp.Length);
            mLog.WriteByte(0x0D);
            mLog.WriteByte(0x0A);
            mLog.Flush();
         }
      }
       //**********************************************************
   }
}
