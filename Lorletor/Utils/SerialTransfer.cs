/*
 * Base for one serial-port exchange run on a ThreadedTask worker thread. xProcess opens a port
 * from the SerialConfig given to SetPort, hands control to the subclass's xTransfer, and records
 * success or failure into the inherited status, log and result; the port is closed in the finally
 * block. xTransfer talks through xRecvByte, xRecvBytes and xSendBytes, which use the port xProcess
 * opened and stop early when the task is cancelled. SetPort has to be called before Start, or the
 * run fails with an open failure.
 */
using System;
using System.IO.Ports;
using System.Threading;

using Lorletor.Utils.Properties;

namespace Lorletor.Utils
{
    public abstract class SerialTransfer : ThreadedTask
    {
        /// <summary>
        /// Short read time-out in milliseconds; xRecvByte applies the longer overall time-out
        /// across many such reads.
        /// </summary>
        private const int READ_WRITE_MS = 50;

        private string mPublicGate = "";

        /// <summary>
        /// Overall receive time-out: 5000 ms until a port is set up, then the config's TimeOutMS.
        /// </summary>
        private int mTimeOutMS = 5000;

        private SerialConfig mNetConfig;
        private SerialPort mNet;

        protected int xTimeOutMS
        {
            get { return mTimeOutMS; }
        }

        public void SetPort(SerialConfig config)
        {
            lock (mPublicGate)
            {
                mNetConfig = config;
            }
        }

        protected override void xProcess()
        {
            try
            {
                xClearAllStages();
                xRecordTry(Resources.InitiatingTransfer, "", Resources.InitiatingTransfer);

                // Open connection
                try
                {
                    // Same gate as SetPort, so the configuration can't be swapped while its fields
                    // are copied onto the port.
                    lock (mPublicGate)
                    {
                        if (mNetConfig == null)
                            throw new Exception("SerialConfig not set.");

                        mNet = new SerialPort();
                        mNet.PortName = mNetConfig.Port;
                        mNet.BaudRate = mNetConfig.Baud;
                        mNet.DataBits = mNetConfig.DataBits;
                        mNet.StopBits = mNetConfig.StopBits;
                        mNet.Parity = mNetConfig.Parity;
                        mNet.Handshake = mNetConfig.HandShake;
                        mNet.WriteTimeout = mNetConfig.TimeOutMS;

                        // Reads return quickly, and the overall time-out is checked from time to time,
                        // so a dead connection never holds up the thread forever.
                        mNet.ReadTimeout = READ_WRITE_MS;

                        mTimeOutMS = mNetConfig.TimeOutMS;
                    }

                    xRecordTry(Resources.ConnectingPort, mNet.PortName, Resources.ConnectingPort);

                    // If Open or any setup step above throws, the catch below replaces the error
                    // with ExceptionCommOpenFail, whose message comes from resources, and the
                    // outer catch records it.
                    mNet.Open();

                    xRecordDone(Resources.PortConnected, mNet.PortName, Resources.PortConnected);
                }
                catch
                {
                    // Any failure while setting up or opening the port is reported as an open failure
                    throw new ExceptionCommOpenFail();
                }

                // Actual transfer happens here.
                xTransfer();

                // Reached only when xTransfer returns without throwing.
                xRecordDone(Resources.TransferSuccess, "", Resources.TransferSuccess);
            }
            catch (ThreadAbortException)
            {
                // Thrown into the worker when Stop aborts a thread that did not end within its
                // wait.
                xRecordResultFailure(Resources.TransferCancelled);
                xRecordDone(Resources.TransferFailed, Resources.TransferCancelled, Resources.TransferFailed);
            }
            catch (Exception e)
            {
                // Covers ExceptionStopped from a cancel, receive time-outs and checksum errors;
                // the exception message becomes the failure result.
                xRecordResultFailure(e.Message);
                xRecordDone(Resources.TransferFailed, e.Message, Resources.TransferFailed);
            }
            finally
            {
                // Every stage and step shows as complete even after a failure.
                xCompleteAllStages();
                if (mNet != null)
                {
                    try
                    {
                        mNet.Close();
                    }
                    catch
                    {
                        // just in case an exception occurs while closing..
                    }
                    // Cleared so a later run starts with no port.
                    mNet = null;
                }

            }
        }

        protected abstract void xTransfer();

        protected byte xRecvByte()
        {
            // Deadline for this byte: with the 5000 ms default and 50 ms reads, about a hundred
            // read attempts happen before giving up.
            DateTime max = DateTime.Now.AddMilliseconds(mTimeOutMS);
            int b;
            while (true)
            {
                // Checked before every read, so a cancel is noticed within about one short read
                // time-out.
                xEnsureShouldContinue();
                // Each read waits only briefly; keep trying until the overall time-out elapses
                try
                {
                    // Before the deadline any read error just retries; after it a TimeoutException
                    // is rethrown and any other error becomes a new TimeoutException.
                    b = mNet.ReadByte();
                }
                catch (TimeoutException)
                {
                    // no data, still keep waiting
                    if (DateTime.Now > max)
                        throw;
                    continue;

                }
                catch (Exception)
                {
                    // special case that we do catch all exceptions. Otherwise we cannot proceed in exceptional situations.. better than crash.
                    if (DateTime.Now > max)
                        throw new TimeoutException();
                    continue;
                }
                break;
            }

            return (byte)b;
        }

        protected byte[] xRecvBytes(int size)
        {
            // A size of 0 returns an empty array without reading.
            byte[] bytes = new byte[size];
            for (int i = 0; i < bytes.Length; i++)
            {
                xEnsureShouldContinue();
                bytes[i] = xRecvByte();
            }
            return bytes;
        }

        protected void xSendBytes(byte[] buf)
        {
            // Bounded by the config's TimeOutMS, set as the port's write time-out.
            mNet.Write(buf, 0, buf.Length);
        }

        protected string xPacketToText(bool sent, byte[] bytes)
        {
            // Sent {0x01, 0x02} gives "(Sent:\t 0x01 0x02)" with a tab after the colon.
            string prefix = sent ? "(Sent:\t" : "(Recv:\t";
            return prefix + Formatters.HexArray(bytes) + ")";
        }

        protected class ExceptionCheckSum : Exception
        {
            public ExceptionCheckSum() : base(Resources.ChecksumError) { }
        }
        protected class ExceptionCommOpenFail : Exception
        {
            public ExceptionCommOpenFail() : base(Resources.CommunicationPortOpenFail) { }
        }
    }
}
