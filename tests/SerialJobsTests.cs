using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Panel.ConfigTransfer.UK.FanCtrlr;
using Lorletor.Panel.UK.Firmware;
using Lorletor.Utils;
using Site_Installer;
using Site_Installer.Properties;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The commissioning jobs over the serial port, each through the program's own job class,
    /// against the panel stand-in (stubs/PanelStandIn) on a pseudo-terminal linked as /dev/ttyS<N>
    /// (N from the process id, apart from SerialTests'); the test host runs with the serial shim
    /// preloaded (Tests.csproj). The line faults are the stand-in's own console switches.
    /// </summary>
    public class SerialJobsTests : IDisposable
    {
        private readonly SiteFile mSite;
        private StandIn mPanel;

        public SerialJobsTests()
        {
            // The Add panel dialog lists the panel types of the edition from the catalogue.
            if (TLicenseForm.TLicenseSecurity.Edition != 1)
                TLicenseForm.TLicenseSecurity.SetEdition(1);
            // The catalogues are static on Program, so they are loaded once from the Products
            // folder beside the tests and shared by all later tests.
            if (Program.PanelProducts == null)
            {
                string dir = Path.Combine(Path.GetDirectoryName(typeof(SerialJobsTests).Assembly.Location), "Products");
                Program.PanelProducts = Lorletor.Panels.UK.XMLPanelProducts.sLoad(Path.Combine(dir, "panelproducts.xml"));
                Program.LoopProducts = Lorletor.LoopDevices.XMLLoopProducts.sLoad(Path.Combine(dir, "loopproducts.xml"));
            }
            // Each test instance gets its own new site file, opened as the program's site.
            mSite = new SiteFile();
        }

        /// <summary>The stand-in as a user runs it: started on a port, typed to, read from.</summary>
        private sealed class StandIn : IDisposable
        {
            /// <summary>
            /// The number is 1000 plus the process id modulo 900, giving 1000 to 1899; for example,
            /// process 12345 gives 12345 % 900 = 645 and the port /dev/ttyS1645. This range stays
            /// clear of SerialTests' range of 100 to 999.
            /// </summary>
            public readonly string Port = "/dev/ttyS" + (1000 + Process.GetCurrentProcess().Id % 900);
            private readonly Process mProcess;

            public StandIn(string device)
            {
                string dir = Path.GetDirectoryName(typeof(SerialJobsTests).Assembly.Location);
                var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "PanelStandIn.exe") + "\" " + Port.Substring(9) + " " + device)
                {
                    UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
                };
                psi.EnvironmentVariables.Remove("LD_PRELOAD");
                mProcess = Process.Start(psi);
                // Waiting for ready means the port exists before any job opens it.
                WaitFor("ready");
            }

            /// <summary>Types a command and waits for the stand-in to take it.</summary>
            public void Type(string command, string answer)
            {
                // The answer is awaited so the command has taken effect before the test goes on to
                // start a job.
                mProcess.StandardInput.WriteLine(command);
                WaitFor(answer);
            }

            /// <summary>Reads the stand-in's lines until one holds the text (10 s at most).</summary>
            public string WaitFor(string text)
            {
                var line = mProcess.StandardOutput.ReadLineAsync();
                while (line.Wait(10000) && line.Result != null)
                {
                    if (line.Result.Contains(text))
                        return line.Result;
                    line = mProcess.StandardOutput.ReadLineAsync();
                }
                throw new TimeoutException("the panel stand-in never said " + text);
            }

            public void Dispose()
            {
                mProcess.StandardInput.WriteLine("quit");
                if (!mProcess.WaitForExit(5000))
                    mProcess.Kill();
                mProcess.Dispose();
            }
        }

        public void Dispose()
        {
            // mPanel is null in a test that never called Panel.
            if (mPanel != null)
                mPanel.Dispose();
            mSite.Dispose();
        }

        private StandIn Panel(string device = "panel")
        {
            mPanel = new StandIn(device);
            Settings.Default.SerialPort = mPanel.Port;
            return mPanel;
        }

        private int Count(string sql, params object[] values)
        {
            // Convert.ToInt32 turns the scalar, whatever its numeric type, into an int.
            return Convert.ToInt32(mSite.Scalar(sql, values));
        }

        /// <summary>A DF6000 panel added as the Add panel dialog adds it, with zones 1 and 2 of two devices each on its first loop.</summary>
        private int AddPanel()
        {
            int id;
            using (var f = new TfrmAddPanel())
            {
                f.Show(); // its Load lists the free addresses
                // The DF6000 item must be in the list; First throws if the edition does not offer
                // it.
                Screen.F<ListView>(f, "lvwPanelType").Items.Cast<ListViewItem>().First(i => i.Text == "DF6000").Selected = true;
                Screen.F<TextBox>(f, "tbxName").Text = "Main";
                // Screen.Call passes (f, EventArgs.Empty) to the handler, as a click would, and
                // rethrows whatever the handler throws.
                Screen.Call(f, "butOK_Click");
                id = f.AddedPanelID;
            }
            // The zones go on the panel's first loop, the one with the lowest LoopID.
            int loopId = Count("SELECT MIN(LoopID) FROM tblLoop WHERE PanelID = ?", id);
            for (int z = 1; z <= 2; z++)
            {
                mSite.Scalar("INSERT INTO tblZone(LoopID, Name, Number) VALUES(?, ?, ?)", loopId, "Zone name " + z, z);
                // MAX(ZoneID) is taken to be the zone just inserted.
                int zoneId = Count("SELECT MAX(ZoneID) FROM tblZone");
                // Device addresses come from the zone and the position, z * 10 + a: 11 and 12 in
                // zone 1, and 21 and 22 in zone 2.
                for (int a = 1; a <= 2; a++)
                    TSite.AddDevice(zoneId, (byte)(z * 10 + a), 2, 1, 0, false, "", "", "Device " + a);
            }
            return id;
        }

        /// <summary>Each device of a panel as zone number, zone name, address and text.</summary>
        private List<string> Devices(int panelId)
        {
            var list = new List<string>();
            using (var cmd = Lorletor.Utils.Database.CreateCommand(@"SELECT z.Number, z.Name, d.Address, d.DeviceText FROM tblLoop l, tblZone z, tblZonedDevice d
                WHERE l.PanelID = ? AND z.LoopID = l.LoopID AND d.ZoneID = z.ZoneID ORDER BY d.Address", mSite.DB))
            {
                Lorletor.Utils.Database.AddParameter(cmd, "p", panelId);
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        list.Add(string.Join("|", r[0], r[1], r[2], r[3]));
            }
            return list;
        }

        private static LongRunningTask MainJob(string name, params object[] args)
        {
            // The job classes are non-public types nested in TfrmMain, found by name; args must
            // match one of the job's constructors in order.
            return (LongRunningTask)Activator.CreateInstance(typeof(TfrmMain).GetNestedType(name, BindingFlags.NonPublic), args);
        }

        [Fact]
        public void ConfigSentIsGotBackAsANewPanelWithTheSameZonesAndDevices()
        {
            int id = AddPanel();
            var panel = Panel();

            panel.Type("set", "waiting");
            var set = new TSite.comms.SendLoadedPanelConfig();
            set.LoadFromDatabase(mSite.DB, id, false);
            using (var boxes = new MessageBoxes(DialogResult.OK))
            {
                set.Begin();
                Assert.Equal(new[] { "Success" }, boxes.Texts);
            }
            panel.WaitFor("Configuration received: Main");

            panel.Type("get", "waiting");
            var get = new TSite.comms.GetPanelConfigAndSaveIt();
            get.Begin();
            // The config read back is saved as a new panel, and its devices must match the sent
            // panel's list; the count of 4 rules out two empty lists comparing equal.
            Assert.NotEqual(id, get.ID);
            Assert.Equal(Devices(id), Devices(get.ID));
            Assert.Equal(4, Devices(id).Count);
        }

        [Fact]
        public void LogoUploadedShowsInTheScreenGrab()
        {
            var panel = Panel();
            using (var logo = new Bitmap(128, 64))
            {
                using (Graphics g = Graphics.FromImage(logo))
                {
                    g.Clear(Color.Black);
                    // The logo is black, with a white band 64 pixels wide and 8 high in its top
                    // left corner.
                    g.FillRectangle(Brushes.White, 0, 0, 64, 8);
                }
                new ImageUploadDF6K(logo).Upload(panel.Port);
            }
            panel.WaitFor("Logo received: 128x64");

            // ScreenGrab writes the panel's screen to this file in the site's folder.
            string file = Path.Combine(mSite.Folder, "screen.bmp");
            MainJob("ScreenGrab", panel.Port, file).Begin();
            using (var screen = new Bitmap(file))
            {
                Assert.Equal(new Size(320, 240), screen.Size);
                // The logo stands at the bottom left of the screen, its top row 64 rows up.
                Assert.Equal(Color.White.ToArgb(), screen.GetPixel(63, 176).ToArgb());
                // Column 63 is the band's last column and 64 the first column past it; row 184 is
                // 176 + 8, the first logo row below the band.
                Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(64, 176).ToArgb());
                Assert.Equal(Color.Black.ToArgb(), screen.GetPixel(0, 184).ToArgb());
            }
        }

        [Theory]
        [InlineData("ScreenCalib", "Screen calibrated")]
        [InlineData("EraseCDR", "Configuration erased")]
        [InlineData("ResetPanel", "Restart")]
        public void ServiceCommandIsAnsweredByThePanel(string job, string done)
        {
            var panel = Panel();
            MainJob(job, panel.Port).Begin();
            panel.WaitFor(done);
        }

        [Fact]
        public void FirmwareRowsAreAcknowledgedAndAGarbledRowSentAgain()
        {
            var panel = Panel();
            string file = Path.Combine(mSite.Folder, "firmware.s19");
            File.WriteAllLines(file, new[] { SRecord(0xF00000, 0x11, 0x22, 0x33, 0x44), SRecord(0xF00100, 1, 0xFF, 2), "S804F00000FB" });
            panel.Type("noise", "noise");

            new S32SerialTransmit(new MotorolaSFile(file), panel.Port).Begin();
            panel.WaitFor("Firmware programmed: 2 rows");
        }

        private static string SRecord(int address, params byte[] data)
        {
            // The count byte is the data length plus 4: three address bytes and the checksum. The
            // checksum is the ones' complement of the low byte of the sum of all bytes so far. For
            // example, SRecord(0xF00100, 1, 0xFF, 2) gives bytes 07 F0 01 00 01 FF 02, which sum
            // to 0x1FA; the low byte FA complements to 05, giving S207F0010001FF0205.
            var bytes = new List<byte> { (byte)(data.Length + 4), (byte)(address >> 16), (byte)(address >> 8), (byte)address };
            bytes.AddRange(data);
            bytes.Add((byte)~bytes.Sum(b => b));
            return "S2" + string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        [Fact]
        public void FanControllerRulesAndControllersAreWrittenAndItRestarts()
        {
            int id = AddPanel();
            var panel = Panel();
            // The upload is for the panel's first zoned device, the one with the lowest
            // ZonedDeviceID on its loops.
            int device = Count("SELECT MIN(d.ZonedDeviceID) FROM tblZonedDevice d, tblZone z, tblLoop l WHERE d.ZoneID = z.ZoneID AND z.LoopID = l.LoopID AND l.PanelID = ?", id);
            panel.Type("noise", "noise");

            new FanControllerUpload(panel.Port, mSite.DB, device).Begin();
            panel.WaitFor("block 81, 8 bytes");
            panel.WaitFor("block 82, 24686 bytes");
            panel.WaitFor("Fan controller restart");
        }

        [Theory]
        [InlineData("led", 1)]
        [InlineData("mimic", 2)]
        public void RepeaterRulesAreUploaded(string device, int type)
        {
            int id = AddPanel();
            var panel = Panel(device);
            int zd = Count("SELECT MIN(d.ZonedDeviceID) FROM tblZonedDevice d, tblZone z, tblLoop l WHERE d.ZoneID = z.ZoneID AND z.LoopID = l.LoopID AND l.PanelID = ?", id);
            mSite.Scalar("INSERT INTO tblRepeaters(ZonedDeviceID, Type) VALUES(?, ?)", zd, type);
            int rid = Count("SELECT MAX(RepeaterID) FROM tblRepeaters");
            for (int channel = 1; channel <= 3; channel++)
                mSite.Scalar("INSERT INTO tblRepeaterOutputs(RepeaterID, Channel, NetworkAddress, Loop, Address, TriggerOn) VALUES(?, ?, 1, 1, ?, 1)", rid, channel, 10 + channel);

            // sTryCreate picks the repeater type by its number, and that type's upload job is run
            // for this repeater.
            Site_Installer.Repeater.RepeaterType.sTryCreate(type).CreateUpload(rid).Begin();
            panel.WaitFor("Repeater rules received: 3 rules");
        }

        [Fact]
        public void ConfigPacketGarbledOnTheLineIsSentAgain()
        {
            int id = AddPanel();
            var panel = Panel();
            // Both commands are typed before the job starts, so the garbling hits the config
            // transfer itself.
            panel.Type("set", "waiting");
            panel.Type("noise", "noise");

            var set = new TSite.comms.SendLoadedPanelConfig();
            set.LoadFromDatabase(mSite.DB, id, false);
            using (var boxes = new MessageBoxes(DialogResult.OK))
                set.Begin();
            panel.WaitFor("Configuration received: Main");
        }

        [Fact]
        public void PanelThatDoesNotAnswerFailsTheJobWithAMessage()
        {
            var panel = Panel();
            panel.Type("off", "off");

            // PleaseWait runs the receive job while its dialog is shown; the job must end Failed,
            // with exactly one message box shown.
            using (var boxes = new MessageBoxes(DialogResult.OK))
            using (var wait = new PleaseWait(new SerialOld.XModemRecvOld(panel.Port)))
            {
                wait.ShowDialog();
                Assert.Equal(PleaseWait.TaskStatus.Failed, wait.Status);
                Assert.Single(boxes.Texts);
            }
        }
    }
}
