using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

namespace Lorletor.Utils
{
    #region HandlerDaemon extension to composite transfers

	#region Context transfer Daemon

	/// <summary>
	/// This provides a mechanism to allow daemons to know what to do with the data they
	/// are sent. Data contexts can be swapped during one connection, while retaining a
	/// protocol of error checking and other constraints.
	/// 
	/// Basically, define a series of tags, like 0xc0 and 0xc1, that indicate to the daemon
	/// how to interpret the data that proceeds until the next
	/// context tag is encountered.
	/// 
	/// Both parties expect data of the stipulated length to arrive. Each
	/// data tag/length offer must immediately be accepted (has to be because it's not
	/// required, and we want both ends to stay in sync) and the sender expects to either
	/// receive a positive, negative, non-response (and needs to stop waiting in the same
	/// way that non-responses are foreplanned for) or negotiates parameters via offers.
	/// 
	/// Senders start every transfer by offering a version number.
	/// </summary>
	public abstract class ContextTransfer : LongRunningTask, IAmCancellable
	{
		/// <summary>
		/// An exception to use when the context transfer is corrupted. Typically this would have occurred
		/// because multiple failures have occurred when trying to check checksums.
		/// </summary>
		public class CorruptionException : Exception { }
		
		/// <summary>
		/// Used to identify which end of the context transfer daemon a program is at.
		/// </summary>
		public enum Party
		{
			Sender, Receiver
		}

        /// <summary>
        /// We have the connection as a stream, meaning that us or by some other party
        /// has set it up. We don't care about its source.
        /// </summary>
        protected Stream conn = null;
        protected IDisposable connOwner = null;


		/// <summary>
		/// Declare in the constructor whether the implementation is also the client or server
		/// </summary>
		private Party party;

		private Version remoteVersion;

		/// <summary>
		/// Protocol: Server does not need to ack RESEND, but the Client won't expect an ack anyway
		/// </summary>
		public enum Response
		{
            /// <summary>Indicates the previous message/offer was accepted</summary>
			OK = 'M',
            /// <summary>Indicates the previous message/offer was rejected and the party shouldn't try and carry on</summary>
			Fail = ']',
            /// <summary>Indicates the previous message/offer was bad and the party should rectify (e.g. contexts with no data handlers would be bad)</summary>
			Bad = 'm',
            /// <summary>Request a retransmit</summary>
            Pardon = '}'
		}

        private byte[] lastSend;

		public ContextTransfer(Party p)
		{
			// Records which end of the protocol this instance plays; the handshake and daemon loop
			// do not read it.
			party = p;
		}

		protected Response readResponse()
		{
            // ReadByte returns -1 at end of stream, which casts to a value matching no Response
            // member.
            return (Response)conn.ReadByte();
		}

		protected void writeResponse(Response b)
		{
            conn.WriteByte((byte)b);
            conn.Flush();
            // Remembered so writeResend can repeat exactly this byte if the peer asks for it
            // again.
            lastSend = new byte[] { (byte)b };
        }

		protected void writeResend()
		{
            // Nothing has been sent yet, so there is nothing to repeat.
            if (lastSend == null)
                return;
			
            // Not flushed here, unlike the other writers, so the bytes may stay buffered in the
            // stream.
            conn.Write(lastSend, 0, lastSend.Length);
		}

        /// <summary>
        /// Every verify, offer and handshake loop gives up after this many attempts.
        /// </summary>
        private int retries = 7;
		protected void writeDataAndVerify(byte[] data)
		{
			for (int i = 0; i < retries; i++)
			{
                try
                {
                    // Frame layout is the payload followed by its CRC16 as two bytes in
                    // BitConverter (machine) byte order.
                    conn.Write(data, 0, data.Length);
                    byte[] cs = BitConverter.GetBytes(Checksums.CRC16(data));
                    conn.Write(cs, 0, cs.Length);
                    conn.Flush();
                    lastSend = new byte[data.Length + cs.Length];
                    Array.Copy(data, lastSend, data.Length);
                    Array.Copy(cs, 0, lastSend, data.Length, cs.Length);
                    // Any reply other than OK, Bad or Fail, including Pardon, falls through and
                    // the whole frame is sent again.
                    switch((Response)conn.ReadByte())
                    {
                        case Response.OK:
					        return;
				        case Response.Bad:
					        // Bad and Fail escape the retry loop at once; only IOException is
					        // swallowed and retried.
					        throw new NotSupportedException();
				        case Response.Fail:
					        throw new SystemException();
				    }
                }
                catch (IOException)
                { }
			}

			// Reached only when every attempt ended in an unknown reply or an IOException.
			throw new CorruptionException();
		}

        private byte[] readNBytes(int N)
        {
            byte[] d = new byte[N];

			for (int j = 0; j < N; j++)
			{
                // Convert.ToByte throws OverflowException on the -1 end-of-stream value, so a
                // closed stream is not retried as an IOException.
                d[j] = Convert.ToByte(conn.ReadByte());
			}

            return d;
        }

		protected byte[] readDataAndVerify(int p)
		{
			for (int i = 0; i < retries; i++)
			{
                try
                {
                    byte[] d = readNBytes(p);
                    byte[] c = readNBytes(2);

                    // The checksum must be compared in the same machine byte order the sender
                    // used.
                    if (BitConverter.ToUInt16(c, 0) == Checksums.CRC16(d))
                        return d;
                    else
                        writeResponse(Response.Pardon);
                }
                catch (IOException)
                { }
			}

			throw new CorruptionException();
		}

		protected byte[] readOfferAndVerify(int p)
		{
			for (int i = 0; i < retries; i++)
			{
                try
                {
                    byte[] d = readNBytes(p);
                    byte[] c = readNBytes(2);

                    if (BitConverter.ToUInt16(c, 0) == Checksums.CRC16(d))
                        return d;
                    else
                        respondToOffer(Response.Pardon, d[0]);
                }
                catch (IOException)
                { }
			}
			throw new CorruptionException();
		}

        private bool offerRaw(byte[] data, bool required, byte comp)
        {
            for (int i = 0; i < retries; i++)
            {
                try
                {
                    conn.Write(data, 0, data.Length);
                    byte[] cs = BitConverter.GetBytes(Checksums.CRC16(data));
                    conn.Write(cs, 0, cs.Length);
                    conn.Flush();

                    lastSend = new byte[data.Length + cs.Length];
                    Array.Copy(data, lastSend, data.Length);
                    Array.Copy(cs, 0, lastSend, data.Length, cs.Length);
                    // An ack is a two-byte [response, echoed id] packet followed by its own
                    // two-byte CRC.
                    byte[] ack = readNBytes(2);
                    // An ack that fails its CRC or echoes a different id is ignored and the whole
                    // offer is resent.
                    if (Checksums.CRC16(ack) == BitConverter.ToUInt16(readNBytes(2), 0) && ack[1] == comp)
                        switch ((Response)ack[0])
                        {
                            case Response.OK:
                                return true;
                            case Response.Bad:
                                // Bad is only fatal for required offers; optional ones just report
                                // false.
                                if (required)
                                    throw new NotSupportedException();
                                else
                                    return false;
                            case Response.Fail:
                                throw new SystemException();
                        }
                }
                catch (IOException)
                { }
            }
            throw new CorruptionException();
        }

        private bool offerContentRaw(byte c1, byte c2, bool required, byte comp)
        {
            return offerRaw(new byte[] { c1, c2 }, required, comp);
        }

        private bool offerDataRaw(byte pid, byte[] data, bool required)
        {
            return offerRaw(data, required, pid);
        }

        protected bool offerData(byte packetID, bool required, byte[] pdata)
		{
            // The length goes out as a single byte, so Convert.ToByte throws OverflowException for
            // payloads over 255 bytes.
            if (offerContentRaw(packetID, Convert.ToByte(pdata.Length), required, packetID))
                return offerDataRaw(packetID, pdata, required);
            else if (required)
                throw new CorruptionException();
            else
                return false;
		}

		protected bool offerContext(byte c, bool required)
		{
            if (remoteVersion == null)
                Handshake();
            // A second byte of 255 marks a context offer, as opposed to a data offer carrying a
            // length.
            return offerContentRaw(c, 255, required, c);
		}

        protected void exitContext(byte c)
        {
            // 255,255 is the end-of-context marker that the daemon's inner and outer loops both
            // stop on.
            if (!offerContentRaw(255, 255, true, 255))
                throw new SystemException();
        }

		protected void respondToOffer(Response r, byte offer)
		{
			byte[] pkt;
				// The offer byte is echoed so the sender can match the reply to its offer.
				pkt = new byte[] { (byte)r, offer };
				byte[] cs = BitConverter.GetBytes(Checksums.CRC16(pkt));
                conn.Write(pkt, 0, pkt.Length);
                // Not flushed here, so buffered streams may hold the reply back.
                conn.Write(cs, 0, cs.Length);

                lastSend = new byte[pkt.Length + cs.Length];
                Array.Copy(pkt, lastSend, pkt.Length);
                Array.Copy(cs, 0, lastSend, pkt.Length, cs.Length);
		}

		public Version Handshake()
		{
			NewStage(Properties.Resources.ProgHandshaking);

			for (int i = 0; i < retries; i++)
			{
                try
                {
                    // Send OK repeatedly until the peer answers OK; if every attempt times out the
                    // versions are still exchanged.
                    writeResponse(Response.OK);

                    if (readResponse() == Response.OK)
                        break;
                }
                catch (TimeoutException)
                { }
			}

			// The sender sends its version first and then reads the peer's; RunContextDaemon does
			// the opposite, so the order must not change on either side.
			sendVersion();
			remoteVersion = receiveVersion();
			return remoteVersion;
		}

        public void Cancel()
        {
            cancelled = true;
            // Closing the stream makes a blocked read fail, and the daemon then reports
            // cancellation instead of the I/O error.
            conn.Close();
        }

        private void sendVersion()
		{
			Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			// Convert.ToByte throws if any version part is above 255, and a Revision of -1 throws
			// too.
			writeDataAndVerify(new byte[] { Convert.ToByte(ver.Major), Convert.ToByte(ver.Minor), Convert.ToByte(ver.Revision) });
		}

		private Version receiveVersion()
		{
			byte[] d = readDataAndVerify(3);
			writeResponse(Response.OK);
			return new Version(d[0], d[1], d[2]);
		}

		/// <summary>
		/// Returns the Response sent back to the sender for one data payload.
		/// </summary>
		public delegate Response handler(byte[] data);

        /// <summary>
        /// Takes over the current thread.
        /// </summary>
        public void RunContextDaemon(Dictionary<byte, Dictionary<byte, handler>> handlers)
		{
            try
            {
                while (true)
                {
					try
					{
						// Wait for the handshake OK, ignoring timeouts and any other byte until the stream ends.
						Response first = readResponse();
						if ((int)first == -1)
							throw new EndOfStreamException();
						if (first == Response.OK)
						{
							writeResponse(Response.OK);
							break;
						}
					}
					catch (TimeoutException)
					{
						// retry forever
					}
                }

				// The receiver reads the version before sending its own, the reverse of Handshake.
				remoteVersion = receiveVersion();
				sendVersion();

				while (true)
				{
                    byte[] ctxrq = readOfferAndVerify(2);

                    // 0xff first byte ends the whole session.
                    if (ctxrq[0] == 0xff)  
                    {
                        respondToOffer(Response.OK, ctxrq[0]);
                        WriteLogEvent("Finished");
                        break;
                    }

                    else if (ctxrq[0] == 0x7d)
                    {
                        writeResend();
                        WriteLogEvent("Resending");
                    }
					
					else
					{
						if (handlers.ContainsKey(ctxrq[0]))
						{
							respondToOffer(Response.OK, ctxrq[0]);
                            WriteLogEvent("Accepted context {0:x2}", ctxrq[0]);

							// Handler keys are inner data ids; outer keys are context ids.
							Dictionary<byte, handler> activeHandlers = handlers[ctxrq[0]];

							while (true)
							{
								byte[] dataoffer = readOfferAndVerify(2);

								if (dataoffer[0] == 0xff)
								{
									respondToOffer(Response.OK, dataoffer[0]);
									WriteLogEvent("Left context");
									break;
								}

								if (activeHandlers.ContainsKey(dataoffer[0]))
								{
									respondToOffer(Response.OK, dataoffer[0]);
                                    WriteLogEvent("Accepted data {0:x2} ({1} bytes)", dataoffer[0], dataoffer[1]);

									// The length byte from the data offer sets how many payload
									// bytes are read next.
									byte[] recv = readOfferAndVerify(dataoffer[1]);

                                    WriteLogEvent("Received data {0}", Formatters.HexArray(recv));

									try
									{
										// The handler's method name is shown as the stage label.
										UpdateStage(activeHandlers[dataoffer[0]].Method.Name);
										respondToOffer(activeHandlers[dataoffer[0]](recv), dataoffer[0]);
                                        WriteLogEvent("Processed data");
									}
									catch
									{
										respondToOffer(Response.Fail, dataoffer[0]);
										WriteLogEvent("Failed data");
									}
								}
								else
								{
									respondToOffer(Response.Bad, dataoffer[0]);
									WriteLogEvent("Rejected data {0:x2}", dataoffer[0]);
								}
							}
						}
						else
						{
							respondToOffer(Response.Bad, ctxrq[0]);
							WriteLogEvent("Rejected context {0:x2}", ctxrq[0]);
						}

					}
				}
            }
            catch 
            {
                // After Cancel, any failure caused by the closed stream surfaces as
                // OperationCanceledException.
                if (cancelled)
                    throw new OperationCanceledException();
                else
                    throw;
            }
		}
	}
    #endregion
    #endregion
}
