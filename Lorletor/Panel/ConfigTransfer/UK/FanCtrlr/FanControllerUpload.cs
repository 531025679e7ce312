/*
 * Uploads a fan controller configuration over a serial port. Begin first builds two byte images
 * from the database: getRules makes the rules image and getControllers makes the per-panel channel
 * table. It then opens the port, sends a one-byte 0xaa handshake, streams each image through
 * stream, and sends a 0x50 packet that the code marks as a reboot. Each frame goes through
 * SendPacket, which writes it and waits for a FeedbackPacket that echoes the frame's command
 * together with a status byte. Cancel shares the cancelled flag and the port with Begin, and a
 * transfer in progress ends when Cancel disposes the port.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using Lorletor.Panel.ConfigTransfer.UK.Properties;
using Lorletor.Utils;
using System.Linq;

namespace Lorletor.Panel.ConfigTransfer.UK.FanCtrlr {
	/// <summary>
	/// Frame layout is byte 0 for the command, byte 1 for the data length, then the data bytes; the
	/// two-byte CRC follows on the wire but is not stored in payload.
	/// </summary>
	internal class Packet {
		protected byte[] payload = new byte[2];

		public Packet() {

		}
	
		public void Write(SerialPort port) {
			// The length byte is refreshed from the array size before the CRC is taken, so the
			// length that is sent matches the bytes written.
			payload[1] = Convert.ToByte(payload.Length - 2);
			// The CRC is sent in BitConverter byte order, which is the same order Read uses to
			// rebuild it.
			var crc = BitConverter.GetBytes ((ushort) Checksum);
			port.Write(payload, 0, payload.Length);
			port.Write(crc, 0, 2);
		}

		public void Read(SerialPort port) {
			// Read starts from a bare two-byte header, so bytes from an earlier frame cannot enter
			// the CRC.
			payload = new byte[2];
			Command = Convert.ToByte(port.ReadByte());
			// Setting Length resizes payload to hold the data bytes read next, and the command
			// byte set just before survives the resize.
			Length = Convert.ToByte(port.ReadByte());
			for (byte i = 0; i < Length; i++) {
				payload[i + 2] = Convert.ToByte(port.ReadByte());
			}
			ushort recsum;
			byte[] crc = new[] {Convert.ToByte(port.ReadByte()), Convert.ToByte(port.ReadByte())};
			recsum = BitConverter.ToUInt16(crc, 0);
			// The CRC is recomputed over the command, length and data bytes, and a mismatch
			// throws.
			if (recsum != Checksum) {
				throw new Exception_CheckSumError();
			}
		}

		public byte Command {
			get { return payload[0]; }
			set { payload[0] = value; }
		}

		public byte Length {
			get { return payload[1]; }
			set {
				payload[1] = value;
				// Array.Resize keeps the existing bytes, so Command may be set before or after
				// Length; shrinking drops the trailing data.
				Array.Resize(ref payload, value+2);
			}
		}

		public byte this[int idx] {
			// Index 0 is the first data byte, which sits after the two header bytes.
			get { return payload[idx + 2]; }
			set { payload[idx + 2] = value; }
		}

		public ushort Checksum => Utils.Checksums.CRC16(payload);

		public class Exception_CheckSumError : Exception {
			public Exception_CheckSumError ():
				base ("Checksum invalid (upload)") {
			}
		}
	}

	class FeedbackPacket : Packet {
		private const int MAX_RESPONSES = 1;

		/// <summary>
		/// Reads one reply frame, since MAX_RESPONSES is 1. It returns only for a 0x30 frame whose
		/// first data byte equals cmd and whose status byte is 0x00; every other outcome throws.
		/// </summary>
		public FeedbackPacket(byte cmd, SerialPort port) {
			var response = 0;
			while (response++ < MAX_RESPONSES) {
				try {
					Read(port);
				}
				catch (Exception_CheckSumError ex) {
					// A bad CRC is let through when the frame still reads as a 0x30 success reply.
					// Any other bad frame becomes an InvalidOperationException, which SendPacket
					// does not retry.
					if (payload.Length >= 4 && payload[0] == 0x30 && payload[3] == 0x00) {
					}
					else {
						throw new InvalidOperationException("Checksum error found in feedback frame.");
					}
				}
				if (payload[0] != 0x30) {
					throw new InvalidOperationException("Frame is not a feedback frame");
				}
				if (payload[2] != cmd) {
					if (response >= MAX_RESPONSES) {
						throw new InvalidOperationException("Feedback frame is not for correct commad");
					}
				}
				else {
					// Status byte values: 0x00 is success; 0x01 is a checksum failure reported by
					// the device, which makes SendPacket resend; 0x02 and 0x03 are operation
					// errors.
					switch (payload[3]) {
						case 0x00:
							return;
						case 0x01:
							throw new Exception_CheckSumError();
						case 0x02:
							throw new InvalidOperationException("Op error");
						case 0x03:
							throw new InvalidOperationException("Illegal error");
						default:
							throw new Exception("Unknown error");
					}
				}
			}

		}
	}

	public class FanControllerUpload : LongRunningTask, IAmCancellable {
		private const int MaxPacketResends = 2;
		private readonly SerialPort port;
		private readonly IDbConnection db;
		private readonly int zdid;

		public FanControllerUpload(string _port, IDbConnection _db, int _zdid) {
			// Opens at 9600 baud with the SerialPort defaults for parity, data bits and stop bits.
			port = new SerialPort(_port, 9600);
			db = _db;
			zdid = _zdid;
		}

		/// <summary>
		/// Both images are built before the port is opened, so a database error ends the job
		/// without touching the serial line.
		/// </summary>
		public override void Begin() {
			try {
				// collect data
				var rules = getRules(db, zdid);
				var controllers = getControllers(db, zdid);

				// upload
				NewStage(string.Format(Properties.FanController.Connecting, port.PortName));
				// The 10 s read timeout bounds each wait for a feedback byte, and SendPacket
				// retries once after a read timeout.
				port.ReadTimeout = 10000;
				port.WriteTimeout = 20000;
				port.Open();
				// The handshake is a single raw 0xaa byte with no header or CRC, acknowledged by a
				// feedback frame that echoes 0xaa.
				SendPacket(port, new byte[] {0xaa}, 0, 1, 0xaa);


				NewStage(Properties.FanController.SendingRules);
				// 0x81 and 0x82 name the target image; stream places the same byte in its start
				// and end packets.
				stream(rules, 0x81);

				NewStage(Properties.FanController.SendingObjects);
				stream(controllers, 0x82);

				NewStage(Properties.FanController.Finishing);
				// reboot
				var packet = new Packet();
				packet.Command = 0x50;
				packet.Length = 0;
				SendPacket(port, packet, 0x50);
			}
			catch {
				// Cancel disposes the port, so the blocked read or write throws. If cancelled is
				// set, that exception is replaced by OperationCanceledException; otherwise it is
				// rethrown unchanged.
				if (cancelled) {
					throw new OperationCanceledException();
				}
				else {
					throw;
				}
			}
			finally {
				port.Dispose();
			}
		}

		private void stream(byte[] data, byte cmd) {
			// Odd-length images get one 0xff pad byte, so 7 bytes become 8. After padding, every
			// 16-byte chunk and the final chunk are also even.
			if (data.Length%2 != 0) {
				Array.Resize(ref data, data.Length + 1);
				data[data.Length - 1] = 0xff;
			}

			AddProgressBar(data.Length);

			// send start packet
			var packet = new Packet();
			packet.Command = 0x10;
			// Start packet: data byte 0 is the target, and bytes 1-3 are the first three
			// BitConverter bytes of the length, so the length must stay below 16,777,216.
			packet.Length = 4;
			packet[0] = cmd;
			for (int i = 0; i < 3; i++) {
				packet[i + 1] = BitConverter.GetBytes(data.Length)[i];
			}
			SendPacket(port, packet, 0x10);

			// send data packets
			int cBytes = 0;
			while (cBytes < data.Length) {
				// Each data packet holds three offset bytes and then up to 16 image bytes. A
				// 40-byte image is sent as chunks of 16, 16 and 8 at offsets 0, 16 and 32, and the
				// last one has length byte 11.
				byte toSend = Convert.ToByte(Math.Min(data.Length - cBytes, 16));
				packet = new Packet();
				packet.Command = 0x20;
				packet.Length = Convert.ToByte(toSend + 3);
				for (int i = 0; i < 3; i++) {
					packet[i] = BitConverter.GetBytes(cBytes)[i];
				}
				for (int i = 0; i < toSend; i++) {
					packet[i+3] = data[cBytes + i];
				}
				SendPacket(port, packet, 0x20);
				cBytes = Math.Min(cBytes + toSend, data.Length);
				ProgressMade(cBytes);
			}


			// send end packet
			packet = new Packet();
			// The end packet repeats the target byte from the start packet.
			packet.Command = 0x40;
			packet.Length = 1;
			packet[0] = cmd;
			SendPacket(port, packet, 0x40);
		}

		/// <summary>
		/// Disposing the port interrupts any blocking read or write in Begin, and the flag makes
		/// Begin report a cancellation instead of that error.
		/// </summary>
		public void Cancel() {
			cancelled = true;
			port.Dispose();
		}

		public override string JobName => Properties.FanController.ConfigUpload;

		/// <summary>
		/// Makes at most two attempts. Only a checksum failure reported by the device or a read
		/// timeout causes a resend, and the second such failure is rethrown; any other exception
		/// passes straight out.
		/// </summary>
		static void SendPacket(SerialPort port, Packet packet, byte reqResp) 
		{
			int resend = 0;
			while (resend++ < MaxPacketResends) {
				// The write sits outside the try, so a write timeout is never retried.
				packet.Write(port);
				try {
					var response = new FeedbackPacket(reqResp, port);
					// got a valid response
					break;
				} catch (Packet.Exception_CheckSumError ex) {
					if (resend >= MaxPacketResends) {
						throw;
					} else {
						continue;
					}
				} catch (TimeoutException) {
					if (resend >= MaxPacketResends) {
						throw;
					} else {
						continue;
					}
				}
			}
		}

		/// <summary>
		/// Applies the same retry rules to an unframed byte range; Begin uses it for the handshake
		/// byte.
		/// </summary>
		static void SendPacket(SerialPort port, byte[] packet, int offset, int count, byte reqResp) {
			int resend = 0;
			while (resend++ < MaxPacketResends) {
				port.Write(packet, offset, count);
				try {
					var response = new FeedbackPacket(reqResp, port);
					// got a valid response
					break;
				}
				catch (Packet.Exception_CheckSumError ex) {
					if (resend >= MaxPacketResends) {
						throw;
					}
					else {
						continue;
					}
				}
				catch (TimeoutException) {
					if (resend >= MaxPacketResends) {
						throw;
					}
					else {
						continue;
					}
				}
			}
		}

		/// <summary>
		/// For each channel with stages it writes the address, the zero-based channel and the stage
		/// count. Each stage adds its zero-based number, a flag byte, the delay value and an entry
		/// count; each allocated entry adds four bytes. Any value above 255 makes Convert.ToByte
		/// throw.
		/// </summary>
		static byte[] getRules(IDbConnection db, int zdid) {
			var l = new List<byte>();
			using (var cmd = Database.createCommand(
				@"SELECT c.address, ch.channel - 1 AS channel, COUNT(s.deviceoutputid) AS stages,
                         fanctrlrchid
				FROM tblfancontrollerpanel c, tblfancontrollerchannel ch, tbldeviceoutputs do,
                     tblzoneddevicestages s
				WHERE ch.deviceoutputid = do.deviceoutputid
				    AND c.fanctrlrid = ch.fanctrlrid
				    AND c.zoneddeviceid = ?
				    AND do.deviceoutputid = s.deviceoutputid
				GROUP BY c.address, ch.channel, fanctrlrchid
				ORDER BY c.address, ch.channel", db)) {
				Database.addParameter(cmd, "zdid", zdid);
				var reader = cmd.ExecuteReader();
				while (reader.Read()) {
					l.Add(Convert.ToByte(reader["address"]));
					l.Add(Convert.ToByte(reader["channel"]));
					l.Add(Convert.ToByte(reader["stages"]));
					using (var s = Database.createCommand(
						@"SELECT s.stage - 1 AS stage, s.continuous, s.doubleknock, s.delayoverride,
                                 s.delayvalue, s.daynight, s.zone, s.address, s.global, s.panel,
                                 COUNT(dl.ZonedDeviceStageID) AS rules, s.ZonedDeviceStageID
						FROM tblfancontrollerchannel ch, tbldeviceoutputs do, tblzoneddevicestages s
					    LEFT OUTER JOIN tblAllocatedDeviceList dl ON s.ZonedDeviceStageID = dl.ZonedDeviceStageID
						WHERE ch.deviceoutputid = do.deviceoutputid
						    AND ch.fanctrlrchid = ?
						    AND do.deviceoutputid = s.deviceoutputid
						GROUP BY s.stage, s.continuous, s.doubleknock, s.delayoverride, s.delayvalue,
							s.zone, s.address, s.global, s.panel, s.ZonedDeviceStageID, s.daynight
						ORDER BY s.stage", db)) {
						Database.addParameter(s, "fchid", Convert.ToInt32(reader["fanctrlrchid"]));
						var r2 = s.ExecuteReader();
						while (r2.Read()) {
							l.Add(Convert.ToByte(r2["stage"]));
							// Bits 2-3 hold the scope, and the first match wins: panel 0, zone
							// 0x04, address 0x08, global 0x0c. Continuous adds 0x80, double knock
							// 0x40, delay override 0x20 and day/night 0x10, so zone with
							// continuous and day/night gives 0x94.
							byte cfg = 0;
							if (Convert.ToBoolean(r2["panel"])) {
								cfg = 0;
							}
							else if (Convert.ToBoolean(r2["zone"])) {
								cfg |= 0x04;
							}
							else if (Convert.ToBoolean(r2["address"])) {
								cfg |= 0x08;
							}
							else if (Convert.ToBoolean(r2["global"])) {
								cfg |= 0x0c;
							}
							if (Convert.ToBoolean(r2["continuous"])) {
								cfg |= 0x80;
							}
							if (Convert.ToBoolean(r2["doubleknock"])) {
								cfg |= 0x40;
							}
							if (Convert.ToBoolean(r2["delayoverride"])) {
								cfg |= 0x20;
							}
							if (Convert.ToBoolean(r2["daynight"])) {
								cfg |= 0x10;
							}
							l.Add(cfg);
							l.Add(Convert.ToByte(r2["delayvalue"]));
							// COUNT over the left join is 0 when a stage has no entries; otherwise
							// it equals the number of four-byte entries that the next query
							// appends.
							l.Add(Convert.ToByte(r2["rules"]));
							using (var t = Database.createCommand(
@"SELECT AddressZonePanel, COALESCE(Loop, 0) AS Loop,
                                         COALESCE(Address, 0) AS Address
								FROM tblAllocatedDeviceList dl
								WHERE dl.ZonedDeviceStageID = ?
								ORDER BY AddressZonePanel, Loop, Address", db)) {
								Database.addParameter(t, "sid", Convert.ToInt32(r2["ZonedDeviceStageID"]));
								var r3 = t.ExecuteReader();
								while (r3.Read()) {
									l.Add(Convert.ToByte(r3["AddressZonePanel"]));
									l.Add(Convert.ToByte(r3["Loop"]));
									l.Add(Convert.ToByte(r3["Address"]));
									l.Add(Convert.ToByte(0));
								}
							}
						}
					}
				}
			}
			// The final layout is 0x10, four length bytes, two CRC bytes computed over those five
			// header bytes, and then the body. len counts the whole array, so a 100-byte body
			// gives len 107.
			int len = l.Count + 7;
			var msghdr = new List<byte> (5) {0x10};
			msghdr.InsertRange(1, BitConverter.GetBytes (len));
			ushort crc = Checksums.CRC16(msghdr);
			l.InsertRange(0, msghdr);
			l.InsertRange(5, BitConverter.GetBytes (crc));
			return l.ToArray();
		}
 
		private static byte[] getControllers(IDbConnection db, int zdid) {
			// Holds 41 panel blocks of 602 bytes each. Byte 0 of every block starts as the block's
			// index and is overwritten with the panel address once the block is used.
			byte[] items = new byte[24682];
			for (int i = 0; i < 41; i++) {
				items[i*602] = Convert.ToByte(i);
			}
			int cPanels = 0;
			int cAddr = 0;
			using (var cmd = Database.createCommand(
				@"SELECT c.address, ch.fanctrlrid, ch.channel, ch.enabled, ch.text, c.paneltype,
					ch.targetpaneladdr, ch.targetloop, ch.targetaddr,
					ch.confirmpaneladdr, ch.confirmloop, ch.confirmaddr
				FROM tblfancontrollerchannel ch, tblfancontrollerpanel c
				WHERE c.zoneddeviceid = ?
				AND c.fanctrlrid = ch.fanctrlrid
				ORDER BY c.address, ch.channel", db)) {
				Database.addParameter(cmd, "zdid", zdid);
				var reader = cmd.ExecuteReader();
				// Blocks are filled in query order, not by address. The first panel goes in block
				// 0, and each change of address moves to the next block.
				if (reader.Read()) {
					cAddr = Convert.ToInt32(reader["address"]);

					for (int i = 1; i <= 12; i++) {
						// The default labels "Channel 1" to "Channel 12" start at offset 10 of
						// each 50-byte channel record.
						int idx = cPanels*602 + (i - 1) * 50;
						var text = $"Channel {i}";
						Encoding.ASCII.GetBytes(text, 0, text.Length, items, idx + 10);
					}

					do {
						int addr = Convert.ToInt32(reader["address"]);
						// add missing panels
						if (addr != cAddr) {
							// next panel
							cPanels += 1;
							cAddr = addr;
							for (int i = 1; i <= 12; i++) {
								int idx = cPanels*602 + (i - 1) * 50;
								var text = string.Format("Channel {0}", i);
								Encoding.ASCII.GetBytes(text, 0, text.Length, items, idx + 10);						
							}
						}
						// set address and number of panels supported
						items[cPanels*602] = Convert.ToByte(addr);
						// Channel 1's record starts at the block start, so its first two bytes are
						// the panel address and this 1.
						items[cPanels*602 + 1] = 1;
						byte chan = Convert.ToByte(reader["channel"]);
						if (chan <= 6) {
							// Only channels 1 to 6 take database values. For example, block 1,
							// channel 3 gives idx 602 + 100 = 702: flags at 704 (0x80 enabled,
							// 0x40 has target), panel type at 705, target at 706-708, confirm at
							// 709-711 and text from 712.
							int idx = cPanels*602 + (chan - 1)*50;
							// enabled
							if (Convert.ToBoolean(reader["enabled"])) {
								items[idx + 2] |=
									0x80;
							}
							if (!reader.IsDBNull(reader.GetOrdinal("targetpaneladdr"))) {
								items[idx + 2] |= 0x40;
								// panel type (file type)
								items[idx + 3] = Convert.ToByte(reader["paneltype"]);
								items[idx + 4] = Convert.ToByte(reader["targetpaneladdr"]);
								items[idx + 5] = Convert.ToByte(reader["targetloop"]);
								items[idx + 6] = Convert.ToByte(reader["targetaddr"]);
								// confirm
								if (!reader.IsDBNull(reader.GetOrdinal("confirmpaneladdr"))) {
									items[idx + 7] = Convert.ToByte(reader["confirmpaneladdr"]);
									items[idx + 8] = Convert.ToByte(reader["confirmloop"]);
									items[idx + 9] = Convert.ToByte(reader["confirmaddr"]);
								}
							}
							for (int t = 0; t < 42; t++) {
								items[idx + 10 + t] = 0;
							}
							// text
							string text = Convert.ToString(reader["text"]);
							// An empty text falls back to "Channel n".
							if (text.Length == 0) {
								text = string.Format("Channel {0}", chan);
							}
							Encoding.ASCII.GetBytes(text, 0, text.Length, items, idx + 10);
						}
					} while (reader.Read());
				}
			}

			var l = new List<byte>(items);
			var msghdr = new List<byte> (1) {0x00};
			// The CRC covers only the 0x00 header byte, so this prefix is identical on every
			// upload. The result is 24685 bytes, which stream pads to 24686.
			ushort crc = Checksums.CRC16(msghdr);
			l.InsertRange(0, msghdr);
			l.InsertRange(1, BitConverter.GetBytes (crc));

			return l.ToArray();
		}
	}
}
