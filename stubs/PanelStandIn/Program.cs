// Stand-in for the devices the program talks to over a serial port: the fire panel, an LED
// repeater, a Mimic RR repeater and a fan controller. It holds the master side of a
// pseudo-terminal, links the slave as /dev/ttyS<N> (the names Mono's SerialPort lists) and answers
// each protocol the program speaks, as a device would: it keeps what it is sent (configuration,
// logo, firmware image, fan-controller and repeater rules) and sends back what it holds (the
// configuration, the screen, the event log). Nothing is kept once it exits.
//
//   mono PanelStandIn.exe <N> [panel|led|mimic]
//
// A panel answers the jobs the program starts (screen calibration and grab, reset, erase, firmware,
// event log, logo, fan controller) whenever the port opens. In the configuration transfers the panel
// speaks first, so, as on a panel's own menu, type "get" (the program gets the configuration) or
// "set" (the program sends one) before the job; "quit" ends. A repeater (led, mimic) waits for its
// rules at every opening. The program opening the port needs the shim libserialshim.so preloaded.
// Faults of the line, typed like the commands: "noise" garbles the next packet, row or ACK the device
// receives (one bit flipped), "off" switches the device off (it answers nothing), "on" back on.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace PanelStandIn
{
    class Program
    {
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int symlink(string target, string linkpath);
        [DllImport("libc")] static extern int unlink(string path);
        [DllImport("libc")] static extern IntPtr readlink(string path, byte[] buf, IntPtr size);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc")] static extern int cfsetspeed(byte[] termios, uint speed);
        [DllImport("libc")] static extern int tcflush(int fd, int queue);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);

        struct PollFd { public int fd; public short events; public short revents; }

        const short POLLIN = 1, POLLHUP = 16;
        const uint B50 = 1;
        const int TCIFLUSH = 0;
        const byte OK = (byte)'M', Fail = (byte)']', BadData = (byte)'m', Resend = (byte)'}';
        static readonly byte[] PanelVersion = { 3, 3, 51 };
        static readonly byte[] RepeaterVersion = { 1, 0, 0 };

        static int master;
        static string linkPath, slave, device;
        static volatile string pending;
        static volatile bool noise, off;

        // What the panel holds.
        static Config config = Config.Default();
        static byte[] image = new byte[0x100000];
        static int logoWidth, logoHeight;
        static byte[] logo = new byte[0];
        static Dictionary<byte, byte[]> fanMemory = new Dictionary<byte, byte[]>();
        static List<byte[]> repeaterRules = new List<byte[]>();
        static List<string[]> events = new List<string[]>();
        static Crc32 crc;

        class Config
        {
            public byte[] Sizes, Attributes;
            public List<byte[]> Zones = new List<byte[]>(), Loops = new List<byte[]>(), Devices = new List<byte[]>(),
                Inputs = new List<byte[]>(), Isolates = new List<byte[]>(), Outputs = new List<byte[]>();
            // Contextual messages as received: context, message id, data.
            public List<Tuple<byte, byte, byte[]>> Messages = new List<Tuple<byte, byte, byte[]>>();

            public ushort Size(int i) { return BitConverter.ToUInt16(Sizes, i * 2); }

            /// <summary>An empty panel: address 1, no zones or loops, code page 1252.</summary>
            public static Config Default()
            {
                Config c = new Config();
                c.Sizes = new byte[16];
                ushort[] sizes = { 33, 43, 60, 4, 8, 68, 11 };
                for (int i = 0; i < sizes.Length; i++)
                    BitConverter.GetBytes(sizes[i]).CopyTo(c.Sizes, i * 2);
                c.Attributes = new byte[68];
                c.Attributes[0] = 1;
                c.Attributes[50] = 1;
                BitConverter.GetBytes((short)1252).CopyTo(c.Attributes, 59);
                return c;
            }
        }

        class Crc32
        {
            public uint Value;
            public void Add(byte[] data)
            {
                uint c = ~Value;
                foreach (byte b in data)
                {
                    c ^= b;
                    for (int k = 0; k < 8; k++)
                        c = (c & 1) != 0 ? (c >> 1) ^ 0xEDB88320 : c >> 1;
                }
                Value = ~c;
            }
        }

        class ClosedException : Exception
        {
            public ClosedException() : base("port closed") { }
        }

        static void Main(string[] args)
        {
            linkPath = "/dev/ttyS" + args[0];
            device = args.Length > 1 ? args[1] : "panel";
            master = posix_openpt(0x102); // O_RDWR | O_NOCTTY
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new IOException("no pseudo-terminal");
            slave = Marshal.PtrToStringAnsi(ptsname(master));
            // A real device of that name is never replaced; a link left by an earlier run is.
            if ((long)readlink(linkPath, new byte[256], (IntPtr)256) >= 0)
                unlink(linkPath);
            if (symlink(slave, linkPath) != 0)
                throw new IOException("cannot link " + linkPath);
            // Each opening of the port sets its speed (SerialPort.Open): the speed left behind after
            // each session, 50 baud, which the program never asks for, tells that no new one began.
            byte[] termios = new byte[64];
            tcgetattr(master, termios);
            cfsetspeed(termios, B50);
            tcsetattr(master, 0, termios);
            Console.WriteLine("{0} ready on {1} ({2})", device, linkPath, slave);
            Log("Power on", "");
            new Thread(Commands) { IsBackground = true }.Start();

            while (true)
            {
                bool flushed = false;
                while (true)
                {
                    short r = Poll(20);
                    // What the program left unread when it closed the port would wait for its
                    // next opening: once closed, the port drops it, as a serial driver does.
                    if ((r & POLLHUP) != 0 && !flushed)
                    {
                        int fd = open(slave, 0x902); // O_RDWR | O_NOCTTY | O_NONBLOCK
                        tcflush(fd, TCIFLUSH);
                        close(fd);
                        flushed = true;
                    }
                    bool data = (r & POLLIN) != 0;
                    tcgetattr(master, termios);
                    if (cfgetospeed(termios) != B50)
                        break;
                    // Bytes that came before are left over from the session before.
                    if (data)
                        read(master, new byte[256], (IntPtr)256);
                    else
                        Thread.Sleep(20);
                }
                try
                {
                    Session();
                }
                catch (Exception e)
                {
                    Console.WriteLine("ended: " + e.Message);
                }
                tcgetattr(master, termios);
                cfsetspeed(termios, B50);
                tcsetattr(master, 0, termios);
            }
        }

        static void Commands()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line == "quit")
                {
                    unlink(linkPath);
                    Environment.Exit(0);
                }
                if (line == "get" || line == "set")
                {
                    pending = line;
                    Console.WriteLine(line == "get" ? "waiting to send the configuration" : "waiting for a configuration");
                }
                else if (line == "noise" || line == "off" || line == "on")
                {
                    noise |= line == "noise";
                    off = line == "off";
                    Console.WriteLine(line);
                }
            }
        }

        static void Session()
        {
            if (off)
            {
                // Whatever comes is lost until the session ends.
                while (true)
                    ReadByte(60000);
            }
            if (device != "panel")
            {
                Thread.Sleep(200);
                Repeater(device == "mimic");
                return;
            }
            string job = pending;
            pending = null;
            if (job != null)
            {
                // The program opens the port and flushes it before it listens.
                Thread.Sleep(200);
                if (job == "get")
                    SendConfig();
                else
                    ReceiveConfig();
                return;
            }
            byte first = ReadByte(60000);
            switch (first)
            {
                case (byte)'7':
                case (byte)'8':
                case (byte)'9':
                case (byte)'M':
                    while (ReadByte(1000) != '\n') { }
                    Command((char)first);
                    break;
                case 0x18:
                    Firmware();
                    break;
                case 0x43:
                    SendEventLog();
                    break;
                case 0xAA:
                    FanController();
                    break;
                case 0x00:
                    Logo();
                    break;
                default:
                    Console.WriteLine("ignored 0x{0:X2}", first);
                    break;
            }
        }

        #region Port
        static short Poll(int timeout)
        {
            PollFd p = new PollFd { fd = master, events = POLLIN };
            poll(ref p, 1, timeout);
            return p.revents;
        }

        static byte ReadByte(int timeout = 30000)
        {
            short r = Poll(timeout);
            if ((r & POLLIN) != 0)
            {
                byte[] b = new byte[1];
                if ((long)read(master, b, (IntPtr)1) == 1)
                    return b[0];
            }
            if (r == 0)
                throw new TimeoutException();
            throw new ClosedException();
        }

        static byte[] Read(int n)
        {
            byte[] d = new byte[n];
            for (int i = 0; i < n; i++)
                d[i] = ReadByte();
            if (noise && n > 1)
            {
                noise = false;
                d[n / 2] ^= 0x10;
            }
            return d;
        }

        static void Write(params byte[] data)
        {
            if ((long)write(master, data, (IntPtr)data.Length) != data.Length)
                throw new ClosedException();
        }

        static void Write(string text)
        {
            Write(Encoding.ASCII.GetBytes(text));
        }

        static void Expect(byte b)
        {
            byte got = ReadByte();
            if (got != b)
                throw new Exception(string.Format("expected 0x{0:X2}, got 0x{1:X2}", b, got));
        }
        #endregion

        static void Log(string ev, string text)
        {
            DateTime now = DateTime.Now;
            lock (events)
                events.Add(new[] { now.ToString("yyyy-MM-dd"), now.ToString("HH:mm:ss"), ev, config.Attributes[0].ToString(), text });
            Console.WriteLine("{0}: {1}", ev, text);
        }

        static byte Mod8(byte[] data, int count = -1)
        {
            byte sum = 0;
            for (int i = 0; i < (count < 0 ? data.Length : count); i++)
                sum += data[i];
            return sum;
        }

        #region Configuration transfer (PanelConfig)
        /// <summary>Reads a packet and its Mod8 sum, answers OK or asks for it again (10 tries).</summary>
        static byte[] ReceivePacket(int n, Predicate<byte[]> valid = null)
        {
            for (int i = 1; ; i++)
            {
                byte[] d = Read(n);
                if (Mod8(d) == ReadByte() && (valid == null || valid(d)))
                {
                    Write(OK);
                    if (crc != null)
                        crc.Add(d);
                    return d;
                }
                if (i == 10)
                {
                    Write(Fail);
                    throw new Exception("packet refused");
                }
                Write(Resend);
            }
        }

        /// <summary>Sends a packet and its Mod8 sum until the program answers OK (10 tries).</summary>
        static void SendPacket(byte[] d)
        {
            for (int i = 0; i < 10; i++)
            {
                Write(d);
                Write(Mod8(d));
                byte r = ReadByte();
                if (r == OK)
                {
                    if (crc != null)
                        crc.Add(d);
                    return;
                }
                if (r == BadData || r == Fail)
                    throw new Exception("program aborted the transfer");
            }
            throw new Exception("packet refused");
        }

        /// <summary>The program sends a configuration (SaveToPanel); it replaces the one held once complete.</summary>
        static void ReceiveConfig()
        {
            crc = null;
            Write(OK);
            Expect(OK);
            SendPacket(PanelVersion);
            ReceivePacket(3);
            crc = new Crc32();
            Config c = new Config();
            c.Sizes = ReceivePacket(16);
            c.Attributes = ReceivePacket(c.Size(5));
            for (int i = 0; i < c.Attributes[33]; i++)
                c.Zones.Add(ReceivePacket(c.Size(0)));
            int devices = 0, inputs = 0, isolates = 0, outputs = 0;
            for (int i = 0; i < c.Attributes[34]; i++)
            {
                byte[] l = ReceivePacket(c.Size(4));
                c.Loops.Add(l);
                devices += l[1];
                inputs += BitConverter.ToUInt16(l, 2);
                isolates += BitConverter.ToUInt16(l, 4);
                outputs += BitConverter.ToUInt16(l, 6);
            }
            for (int i = 0; i < devices; i++)
            {
                byte[] d = ReceivePacket(c.Size(1));
                // Zones come numbered from 1 and go back numbered from 0 (PanelConfig.getDevices).
                if (d[1] > 0)
                    d[1]--;
                c.Devices.Add(d);
            }
            for (int i = 0; i < inputs; i++)
                c.Inputs.Add(ReceivePacket(c.Size(3)));
            for (int i = 0; i < isolates; i++)
                c.Isolates.Add(ReceivePacket(c.Size(6)));
            for (int i = 0; i < outputs; i++)
                c.Outputs.Add(ReceivePacket(c.Size(2)));
            // Contexts: [context, FF] then messages [id, length] + data, each closed by [FF, FF];
            // a last [FF, FF] ends the transfer.
            byte context;
            while ((context = ReadByte()) != 0xFF)
            {
                ReadByte();
                Write(OK);
                byte id;
                while ((id = ReadByte()) != 0xFF)
                {
                    byte length = ReadByte();
                    Write(OK);
                    if (context == 4)
                    {
                        // The CRC-32 of every payload accepted since the packet sizes.
                        uint sum = crc.Value;
                        ReceivePacket(length, d => BitConverter.ToUInt32(d, 0) == sum);
                    }
                    else
                        c.Messages.Add(Tuple.Create(context, id, ReceivePacket(length)));
                }
                ReadByte();
            }
            ReadByte();
            config = c;
            Log("Configuration received", Name(c));
        }

        /// <summary>The program gets the configuration held (DownloadFromPanel).</summary>
        static void SendConfig()
        {
            Config c = config;
            crc = null;
            SendPacket(PanelVersion);
            ReceivePacket(3);
            crc = new Crc32();
            byte[] sizes = (byte[])c.Sizes.Clone();
            sizes[14] |= 1; // contextual offers follow
            SendPacket(sizes);
            Expect(OK);
            SendPacket(c.Attributes);
            Expect(OK);
            foreach (List<byte[]> packets in new[] { c.Zones, c.Loops, c.Devices, c.Inputs, c.Isolates, c.Outputs })
                foreach (byte[] p in packets)
                    SendPacket(p);
            // Panel outputs and inputs (contexts 1 and 2) go in the panel I/O block.
            List<byte[]> panelOutputs = new List<byte[]>(), panelInputs = new List<byte[]>();
            foreach (var m in c.Messages)
                if (m.Item1 == 1)
                {
                    byte[] output = new byte[19];
                    Array.Copy(m.Item3, output, 19);
                    panelOutputs.Add(output);
                }
                else if (m.Item1 == 2)
                    panelInputs.Add(m.Item3);
            SendPacket(new byte[] { (byte)panelOutputs.Count, (byte)panelInputs.Count });
            foreach (byte[] p in panelOutputs)
                SendPacket(p);
            foreach (byte[] p in panelInputs)
                SendPacket(p);
            byte open = 0;
            bool accepted = false;
            foreach (var m in c.Messages)
            {
                if (m.Item1 <= 2)
                    continue;
                if (m.Item1 != open)
                {
                    if (accepted)
                        Write(0xFF, 0xFF);
                    open = m.Item1;
                    Write(open, 0xFF);
                    accepted = ReadByte() == OK;
                }
                if (!accepted)
                    continue;
                Write(m.Item2, (byte)m.Item3.Length);
                if (ReadByte() == OK)
                    SendPacket(m.Item3);
            }
            if (accepted)
                Write(0xFF, 0xFF);
            Write(4, 0xFF);
            Expect(OK);
            Write(1, 4);
            Expect(OK);
            SendPacket(BitConverter.GetBytes(crc.Value));
            Write(0xFF, 0xFF);
            Write(0xFF, 0xFF);
            Log("Configuration sent", Name(c));
        }

        static string Name(Config c)
        {
            int n = Array.IndexOf(c.Attributes, (byte)0, 1) - 1;
            return Encoding.GetEncoding(BitConverter.ToInt16(c.Attributes, 59)).GetString(c.Attributes, 1, n < 0 ? 32 : n);
        }
        #endregion

        #region Service commands (TfrmMain ScreenCalib, ScreenGrab, ResetPanel, EraseCDR)
        static void Command(char command)
        {
            switch (command)
            {
                case '7':
                    // With no one to touch the screen, the touches come at once.
                    foreach (string line in new[] { "Starting calibration", "Getting baseline", "Waiting for touch at top left",
                        "Screen touch up", "Waiting for touch at bottom right", "Screen touch up", "Preparing to save changes", "Calibration saved" })
                        Write(line + "\r\n");
                    Log("Screen calibrated", "");
                    break;
                case '8':
                    Write(Screen());
                    break;
                case '9':
                    Thread.Sleep(200);
                    Write("Booting\r\n");
                    Log("Restart", "");
                    break;
                case 'M':
                    Write("*************\r\nErasing configuration\r\n*************\r\n");
                    config = Config.Default();
                    Thread.Sleep(200);
                    Write("*************\r\nErase finished\r\n*************\r\n");
                    Log("Configuration erased", "");
                    break;
            }
        }

        /// <summary>The 320x240 display as a 1-bit BMP (9662 bytes): the logo held, at the bottom left.</summary>
        static byte[] Screen()
        {
            byte[] bmp = new byte[62 + 9600];
            Encoding.ASCII.GetBytes("BM").CopyTo(bmp, 0);
            BitConverter.GetBytes(bmp.Length).CopyTo(bmp, 2);
            BitConverter.GetBytes(62).CopyTo(bmp, 10);
            BitConverter.GetBytes(40).CopyTo(bmp, 14);
            BitConverter.GetBytes(320).CopyTo(bmp, 18);
            BitConverter.GetBytes(240).CopyTo(bmp, 22);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 26);
            BitConverter.GetBytes((short)1).CopyTo(bmp, 28);
            BitConverter.GetBytes(9600).CopyTo(bmp, 34);
            BitConverter.GetBytes(0xFFFFFF).CopyTo(bmp, 58); // palette: 0 black, 1 white
            // Both the logo and the BMP run from the bottom row up, 8 pixels a byte, leftmost in bit 7.
            for (int y = 0; y < Math.Min(logoHeight, 240); y++)
                for (int x = 0; x < Math.Min(logoWidth, 320); x++)
                {
                    int bit = y * logoWidth + x;
                    if ((logo[bit / 8] & (0x80 >> (bit % 8))) != 0)
                        bmp[62 + y * 40 + x / 8] |= (byte)(0x80 >> (x % 8));
                }
            return bmp;
        }
        #endregion

        /// <summary>Logo upload (ImageUploadDF6K): 4 zero bytes (1 already read), width, height, the pixels, their byte sum.</summary>
        static void Logo()
        {
            byte[] header = Read(7);
            int width = BitConverter.ToUInt16(header, 3), height = BitConverter.ToUInt16(header, 5);
            byte[] pixels = Read(width * height / 8);
            if (ReadByte() != (byte)(Mod8(header) + Mod8(pixels)))
                throw new Exception("bad logo checksum");
            logo = pixels;
            logoWidth = width;
            logoHeight = height;
            Log("Logo received", string.Format("{0}x{1}", width, height));
        }

        /// <summary>Firmware upload (S32SerialTransmit): erase, then rows [n][address BE][data][~sum], 0xAA each.</summary>
        static void Firmware()
        {
            Write("Erase program (Y/N)?");
            while (ReadByte() != 'Y') { }
            for (int i = 0; i < image.Length; i++)
                image[i] = 0xFF;
            Thread.Sleep(100);
            Write("WAITING FOR PROG\r\n");
            int rows = 0;
            while (true)
            {
                byte n = ReadByte();
                byte[] row = Read(n);
                byte sum = n;
                foreach (byte b in row)
                    sum += b;
                if (sum != 0xFF)
                {
                    Write(0x66);
                    continue;
                }
                uint address = (uint)(row[0] << 24 | row[1] << 16 | row[2] << 8 | row[3]);
                if (n == 5)
                {
                    // The last row carries the sum of the whole image instead of an address.
                    uint total = 0;
                    foreach (byte b in image)
                        total += b;
                    Write(total == address ? (byte)0xAA : (byte)0x66);
                    if (total == address)
                        break;
                    continue;
                }
                Array.Copy(row, 4, image, (int)(address - 0xF00000), n - 5);
                rows++;
                Write(0xAA);
            }
            Log("Firmware programmed", string.Format("{0} rows", rows));
        }

        /// <summary>Event log (SerialOld.XModemRecvOld): the log as an HTML table by XMODEM-CRC, 128-byte blocks.</summary>
        static void SendEventLog()
        {
            StringBuilder html = new StringBuilder("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\"></head>");
            html.Append("<table><caption>Event log</caption><thead><tr><th>Date</th><th>Time</th><th>Event</th><th>Panel</th><th>Loop</th>"
                + "<th>Address</th><th>Zone</th><th>Type</th><th>AV</th><th>Text</th></tr></thead><tbody>\r\n");
            lock (events)
                foreach (string[] e in events)
                    html.AppendFormat("<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td></td><td></td><td></td><td></td><td></td><td>{4}</td></tr>\r\n",
                        e[0], e[1], WebUtility.HtmlEncode(e[2]), e[3], WebUtility.HtmlEncode(e[4]));
            html.Append("</tbody></table></html>\r\n");
            byte[] data = Encoding.UTF8.GetBytes(html.ToString());
            int blocks = (data.Length + 127) / 128;
            for (int b = 0; b < blocks; b++)
            {
                byte[] block = new byte[133];
                block[0] = 0x01;
                block[1] = (byte)(b + 1);
                block[2] = (byte)(255 - block[1]);
                for (int i = 0; i < 128; i++)
                    block[3 + i] = b * 128 + i < data.Length ? data[b * 128 + i] : (byte)0x1A;
                ushort c = Crc16(block, 3, 128);
                block[131] = (byte)(c >> 8);
                block[132] = (byte)c;
                int tries = 0;
                byte answer;
                do
                {
                    if (++tries > 10)
                        throw new Exception("event log refused");
                    Write(block);
                    answer = ReadByte();
                    // A garbled ACK is taken as lost: the block goes again.
                    if (noise)
                    {
                        noise = false;
                        answer ^= 0x10;
                    }
                } while (answer != 0x06);
            }
            Write(0x04);
            Expect(0x06);
            Console.WriteLine("Event log sent: {0} blocks", blocks);
        }

        /// <summary>CRC-16/XMODEM (polynomial 0x1021, initial 0).</summary>
        static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort c = 0;
            for (int i = offset; i < offset + count; i++)
            {
                c ^= (ushort)(data[i] << 8);
                for (int k = 0; k < 8; k++)
                    c = (c & 0x8000) != 0 ? (ushort)(c << 1 ^ 0x1021) : (ushort)(c << 1);
            }
            return c;
        }

        /// <summary>
        /// Fan controller (FanControllerUpload): frames [cmd][len][payload][CRC-16 LE], each answered
        /// [30 02 cmd status]; streams 10 (start) 20 (data at offset) 40 (end) fill its memory, 50 reboots.
        /// </summary>
        static void FanController()
        {
            Feedback(0xAA, 0);
            byte[] stream = null;
            while (true)
            {
                byte[] frame = new byte[2];
                frame[0] = ReadByte();
                frame[1] = ReadByte();
                Array.Resize(ref frame, 2 + frame[1]);
                Read(frame[1]).CopyTo(frame, 2);
                ushort received = (ushort)(ReadByte() | ReadByte() << 8);
                byte cmd = frame[0];
                if (received != Crc16(frame, 0, frame.Length))
                {
                    Feedback(cmd, 1);
                    continue;
                }
                switch (cmd)
                {
                    case 0x10:
                        stream = new byte[frame[3] | frame[4] << 8 | frame[5] << 16];
                        break;
                    case 0x20:
                        int offset = frame[2] | frame[3] << 8 | frame[4] << 16;
                        if (stream == null || offset + frame.Length - 5 > stream.Length)
                        {
                            Feedback(cmd, 3);
                            continue;
                        }
                        Array.Copy(frame, 5, stream, offset, frame.Length - 5);
                        break;
                    case 0x40:
                        fanMemory[frame[2]] = stream;
                        Log("Fan controller memory written", string.Format("block {0:X2}, {1} bytes", frame[2], stream.Length));
                        break;
                    case 0x50:
                        Feedback(cmd, 0);
                        Log("Fan controller restart", "");
                        return;
                    default:
                        Feedback(cmd, 3);
                        continue;
                }
                Feedback(cmd, 0);
            }
        }

        static void Feedback(byte cmd, byte status)
        {
            byte[] frame = { 0x30, 2, cmd, status };
            ushort c = Crc16(frame, 0, 4);
            Write(0x30, 2, cmd, status, (byte)c, (byte)(c >> 8));
        }

        /// <summary>
        /// LED / Mimic RR repeater (Repeater.Upload): OK handshake, versions, [06 count sum] (count
        /// little-endian for LED, big-endian for Mimic RR), then 7-byte rules, each answered OK.
        /// </summary>
        static void Repeater(bool mimic)
        {
            Write(OK);
            Expect(OK);
            Write(RepeaterVersion);
            Write(Mod8(RepeaterVersion));
            Expect(OK);
            Read(4); // the program's version and sum
            Write(OK);
            byte[] size = RepeaterPacket(4);
            int count = mimic ? size[1] << 8 | size[2] : size[2] << 8 | size[1];
            List<byte[]> rules = new List<byte[]>();
            for (int i = 0; i < count; i++)
                rules.Add(RepeaterPacket(7));
            repeaterRules = rules;
            Log("Repeater rules received", string.Format("{0} rules", count));
        }

        static byte[] RepeaterPacket(int n)
        {
            byte[] d = Read(n);
            bool valid = Mod8(d, n - 1) == d[n - 1];
            Write(valid ? OK : Resend);
            if (!valid)
                throw new Exception("bad checksum");
            return d;
        }
    }
}
