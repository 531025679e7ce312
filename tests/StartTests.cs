using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lorletor.Panel.ConfigTransfer.UK;
using Microsoft.Win32;
using Site_Installer;
using Site_Installer.Properties;
using Xunit;
using SiteDatabase = Lorletor.Panel.ConfigTransfer.UK.Database;
using TLicenseSecurity = Site_Installer.TLicenseForm.TLicenseSecurity;

using static Tests.Screen;

namespace Tests
{
    /// <summary>
    /// The program's start: the command-line switches as Program.Main reads them, the main window
    /// loading a site and keeping its recent files, and the keys the licence check refuses.
    /// </summary>
    public class StartTests : IDisposable
    {
        private const string LicenceKeyRoot = @"HKEY_LOCAL_MACHINE\Software\Contoso Alarms\Site Installer";
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid().ToString("N"));
        private readonly CultureInfo mCulture = Thread.CurrentThread.CurrentCulture;

        public StartTests()
        {
            Directory.CreateDirectory(mDir);
            // No site open yet, as at the program's start.
            typeof(TSite).GetField("connection", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public void Dispose()
        {
            if (TSite.DB != null)
                TSite.Close();
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = mCulture;
            Directory.Delete(mDir, true);
        }

        /// <summary>Program.Main as the command line runs it; a licence switch makes it return before any window.</summary>
        private static void Main(params string[] args)
        {
            typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        private string NewSite(string name)
        {
            string file = Path.Combine(mDir, name + ".sdf");
            SiteDatabase.CreateNew(file, true).Close();
            return file;
        }

        [Fact]
        public void SwitchesSetTheModesTheProgramReads()
        {
            int limit = SoundersPerLoopLimit.SounderLimit;
            try
            {
                Main("/techmode", "/de-zones", "/SounderLimit", "80", "/edition", TLicenseSecurity.Edition.ToString());
                Assert.Equal(80, SoundersPerLoopLimit.SounderLimit);
                using (TfrmMain main = new TfrmMain(null))
                {
                    // Tech mode offers the loop calculator's raw data; the German zone view puts
                    // its zone node first under the site.
                    Call(main, "TfrmMain_Load", main, EventArgs.Empty);
                    Assert.True(F<ToolStripMenuItem>(main, "viewLoopCalculatorRawDataToolStripMenuItem").Available);
                    using (new MessageBoxes(DialogResult.OK))
                        Call(main, "LoadDB", NewSite("de"));
                    Assert.IsType<TfrmOverview.SIDEZoneParent>(F<TfrmOverview>(main, "frmTree").SelectedNode.Nodes[0]);
                }
                // A limit that is no number leaves the limit as it was.
                Main("/sounderlimit", "many", "/edition", TLicenseSecurity.Edition.ToString());
                Assert.Equal(80, SoundersPerLoopLimit.SounderLimit);
            }
            finally
            {
                Program.TechModeEnabled = Program.GermanZoneViewEnabled = false;
                SoundersPerLoopLimit.SounderLimit = limit;
            }
        }

        [Fact]
        public void EditionAndLicensedSwitchesWriteTheLicenceEntry()
        {
            int edition = TLicenseSecurity.Edition;
            object key = Registry.GetValue(LicenceKeyRoot, "LicenseKey", null);
            try
            {
                Main("/edition", "7");
                Assert.Equal(7, TLicenseSecurity.Edition);

                // A first start: no entry yet, /licensed writes it empty.
                DeleteLicenceKey();
                Main("/licensed");
                Assert.Equal("", Registry.GetValue(LicenceKeyRoot, "LicenseKey", null));

                // A key already entered stays.
                TLicenseSecurity.SetLicenseKey("A1234-56789-ABCDE-F0123");
                Main("/licensed");
                Assert.Equal("A1234-56789-ABCDE-F0123", TLicenseSecurity.LicenseKey);
            }
            finally
            {
                TLicenseSecurity.SetEdition(edition);
                if (key == null)
                    DeleteLicenceKey();
                else
                    TLicenseSecurity.SetLicenseKey((string)key);
            }
        }

        private static void DeleteLicenceKey()
        {
            using (RegistryKey k = Registry.LocalMachine.CreateSubKey(@"Software\Contoso Alarms\Site Installer"))
                k.DeleteValue("LicenseKey", false);
        }

        [Fact]
        public void LangSwitchNeedsTheLanguagesResources()
        {
            // The program ships English only: a language asked for on the command line has no
            // satellite assembly, and the start stops there.
            var ex = Assert.Throws<TargetInvocationException>(() => Main("/lang", "de-DE", "/edition", TLicenseSecurity.Edition.ToString()));
            Assert.IsType<FileNotFoundException>(ex.InnerException);
            Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
        }

        [Fact]
        public void LoadingASiteShowsItAndEnablesTheMenus()
        {
            Settings.Default.MRU = null;
            string file = NewSite("mill");
            using (TfrmMain main = new TfrmMain(null))
            {
                Call(main, "TfrmMain_Load", main, EventArgs.Empty);
                Assert.False(F<ToolStripMenuItem>(main, "viewLoopCalculatorRawDataToolStripMenuItem").Available);
                Assert.False(F<ToolStripMenuItem>(main, "tsiView").Enabled);
                Assert.False(F<ToolStripMenuItem>(main, "tsiRecent").Enabled);

                using (var boxes = new MessageBoxes(DialogResult.OK))
                {
                    Call(main, "LoadDB", file);
                    Assert.Empty(boxes.Texts);
                }

                Assert.StartsWith(Application.ProductName + " - [" + file + "]", main.Text);
                foreach (string item in new[] { "tsiView", "tsiReport", "tsiGetConfig", "tsiSetConfig", "tsiResolveZoneNameConflicts", "tsiRecent" })
                    Assert.True(F<ToolStripMenuItem>(main, item).Enabled, item);
                TfrmOverview.SITreeNode site = F<TfrmOverview>(main, "frmTree").SelectedNode;
                Assert.IsType<TfrmOverview.SISiteNode>(site);
                Assert.Empty(site.Nodes);
                Assert.Equal(new[] { file }, Settings.Default.MRU.Cast<string>());
            }
        }

        [Fact]
        public void RecentSitesNewestFirstOnceEachAtMostFive()
        {
            Settings.Default.MRU = null;
            string[] files = new string[6];
            for (int i = 0; i < files.Length; i++)
                files[i] = NewSite("site" + i);
            using (TfrmMain main = new TfrmMain(null))
            {
                using (new MessageBoxes(DialogResult.OK))
                    foreach (string file in files)
                        Call(main, "LoadDB", file);
                Assert.Equal(new[] { files[5], files[4], files[3], files[2], files[1] }, Settings.Default.MRU.Cast<string>());

                // Opening one from the Recent menu moves it to the front, keeping a copy beside it.
                ToolStripItemCollection recent = F<ToolStripMenuItem>(main, "tsiRecent").DropDownItems;
                Assert.Equal("&3 " + files[3], recent[2].Text);
                using (new MessageBoxes(DialogResult.OK))
                    Call(main, "mruToolStripMenuItem_Click", recent[2], EventArgs.Empty);
                Assert.Equal(new[] { files[3], files[5], files[4], files[2], files[1] }, Settings.Default.MRU.Cast<string>());
                Assert.True(File.Exists(Path.ChangeExtension(files[3], ".old")));
                Assert.Equal("&1 " + files[3], F<ToolStripMenuItem>(main, "tsiRecent").DropDownItems[0].Text);

                // One whose file has gone is reported, and the program goes on.
                File.Delete(files[1]);
                using (var boxes = new MessageBoxes(DialogResult.OK))
                {
                    Call(main, "mruToolStripMenuItem_Click", F<ToolStripMenuItem>(main, "tsiRecent").DropDownItems[4], EventArgs.Empty);
                    Assert.Single(boxes.Texts);
                }
            }
        }

        [Fact]
        public void SettingsAtTheirDefaultsAreSavedAsValues()
        {
            // A first start: no user settings file yet; Program.Main saves the language alone.
            string file = (string)typeof(System.Configuration.SettingsProvider).Assembly.GetType("System.Configuration.CustomizableFileSettingsProvider")
                .GetProperty("UserLocalFullPath", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            File.Delete(file);
            Settings first = new Settings();
            first.Language = "en-GB";
            first.Save();
            // The next start reads the colour saved, not Color.Empty.
            Assert.Equal(Color.LightSkyBlue, new Settings().BackgroundColour);
        }

        private static readonly byte Version = (byte)typeof(TLicenseForm).Assembly.GetName().Version.Major;

        [Theory]
        [InlineData("A1234-56789-ABCDE-F012")]      // 19 digits
        [InlineData("B1234-56789-ABCDE-F0123")]     // not starting with A
        public void MalformedKeysAreRefused(string key)
        {
            Assert.False(TLicenseSecurity.ValidProductLicenseKey(key, 1, Version));
            Assert.True(TLicenseSecurity.LastKnownExpireTime < DateTime.Now);
        }

        private static void Enter(TLicenseForm form, string key)
        {
            key = TLicenseSecurity.RemoveInvalidChars(key);
            for (int i = 0; i < 4; i++)
                F<TextBox>(form, "tbxCS" + (i + 1)).Text = key.Substring(i * 5, 5);
        }

        [Fact]
        public void LicenceFormShowsTheRequestCodeAndStoresNoRefusedKey()
        {
            object stored = Registry.GetValue(LicenceKeyRoot, "LicenseKey", null);
            using (TLicenseForm form = new TLicenseForm())
            {
                Call(form, "TLicenseForm_Load", form, EventArgs.Empty);
                string code = F<Label>(form, "lblCode").Text;
                Assert.Matches("^A[0-9A-F]{4} - [0-9A-F]{5} - [0-9A-F]{5} - [0-9A-F]{5}$", code);
                // The request code is this machine's key expired yesterday: it decodes, and is refused.
                Assert.False(TLicenseSecurity.ValidProductLicenseKey(code, 1, Version));
                Assert.Equal(DateTime.Today, TLicenseSecurity.LastKnownExpireTime.Date);
                // The request code typed in as the key is cleared.
                Enter(form, code);
                Assert.Equal("", F<TextBox>(form, "tbxCS4").Text);

                // With a wrong checksum it no longer decodes; typed in, it is refused and not stored.
                string key = TLicenseSecurity.RemoveInvalidChars(code);
                key = key.Substring(0, 18) + ((Convert.ToByte(key.Substring(18), 16) + 1) & 0xFF).ToString("X2");
                Assert.False(TLicenseSecurity.ValidProductLicenseKey(key, 1, Version));
                Assert.Equal(DateTime.Today.AddDays(-1), TLicenseSecurity.LastKnownExpireTime.Date);
                Enter(form, key);
                Assert.Equal(key.Substring(15, 5), F<TextBox>(form, "tbxCS4").Text);
                Assert.NotEqual(Resources.LicenseValid, F<Label>(form, "lblLicense").Text);
                Assert.Equal(stored, Registry.GetValue(LicenceKeyRoot, "LicenseKey", null));
            }
        }
    }
}
