/*
 * Runs the installer's main window: a menu bar, a collapsible site tree on the left and a
 * right-hand pane that shows whichever control the tree hands over through showElement. Site
 * databases are opened through LoadFile, which swaps the static TSite site, refreshes the tree,
 * enables the menus and moves the data source to the front of the recent-files list kept in
 * Settings.Default. The constructor only stores the path given on the command line; TfrmMain_Shown
 * runs the licence check first and loads that path only if the check passes. Commissioning
 * commands go over the serial port as LongRunningTask jobs, each run modally in a PleaseWait
 * dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using Lorletor.Panel.ConfigTransfer.UK;
using Database = Lorletor.Panel.ConfigTransfer.UK.Database;
using static Site_Installer.TLicenseForm;
using System.Reflection;
using Lorletor.Utils;
using Site_Installer.Properties;
using System.IO.Ports;
using System.Data;
using Lorletor.Panel.UK.Firmware;
using Microsoft.Win32;

namespace Site_Installer
{
    public partial class TfrmMain : Form
    {
        /// <summary>
        /// Path passed to the constructor, opened by TfrmMain_Shown after the licence check; null
        /// means start with no site.
        /// </summary>
        private string mLoadFile;

        public TfrmMain(string loadFile)
        {
            // Must run before UpdateMRUFiles, which fills the tsiRecent menu item created here.
            InitializeComponent();
            this.mLoadFile = loadFile;
            UpdateMRUFiles();
        }

        public void RefreshTree()
        {
            frmTree.RefreshTree();
        }

        /// <summary>
        /// Rebuilds the recent-files submenu from Settings.Default.MRU. Each entry's text is
        /// "&amp;n path", and mruToolStripMenuItem_Click depends on that prefix to recover the
        /// path.
        /// </summary>
        private void UpdateMRUFiles()
        {
            tsiRecent.DropDownItems.Clear();
            if (Settings.Default.MRU != null)
            {
                int i = 1;
                foreach (string mru in Settings.Default.MRU)
                    tsiRecent.DropDownItems.Add(new ToolStripMenuItem(string.Format("&{0} {1}", i++, mru), null, mruToolStripMenuItem_Click));
                // i starts at 1 and is incremented once per entry, so the menu is enabled only
                // when at least one path was added.
                tsiRecent.Enabled = i > 1;
            }
            else
            {
                tsiRecent.Enabled = false;
            }
        }

        /// <summary>
        /// Only the top-level menus and their direct children are re-enabled; items nested deeper
        /// keep their current state.
        /// </summary>
        private void EnableAllMenuItems()
        {
            foreach (ToolStripMenuItem item in MainMenuStrip.Items)
            {
                item.Enabled = true;
                foreach (ToolStripItem subitem in item.DropDownItems)
                    subitem.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the given connection as the current site, closing any open site first, then
        /// records its data source as the most recent file. LoadDB and the New handler both call
        /// it, and it throws if TSite.Load fails.
        /// </summary>
        private void LoadFile(IDbConnection db)
        {
            if (TSite.DB != null)
                TSite.Close();

            TSite.Load(db, this);
            frmTree.Enabled = true;
            // Rebuilds the tree and moves to a site node, passing 1 as the target.
            frmTree.RefreshTreeGoto<TfrmOverview.SISiteNode>(1);

            EnableAllMenuItems();

            if (Settings.Default.MRU == null)
                Settings.Default.MRU = new System.Collections.Specialized.StringCollection();

            // The MRU list stores the DataSource part of the connection string rather than the
            // whole string, so the same file is matched however it was opened.
            System.Data.SqlClient.SqlConnectionStringBuilder myOLE = new System.Data.SqlClient.SqlConnectionStringBuilder(db.ConnectionString);
            string sDataSource = myOLE.DataSource;

            // Removing before inserting keeps each path once. With MRU [A,B,C,D,E], loading C
            // gives [C,A,B,D,E]; loading F gives [F,A,B,C,D,E], and the loop below drops E.
            Settings.Default.MRU.Remove(sDataSource);
            Settings.Default.MRU.Insert(0, sDataSource);

            while (Settings.Default.MRU.Count > 5)
                Settings.Default.MRU.RemoveAt(5);
            UpdateMRUFiles();

            // The title is rebuilt from the product name each time, so the licence suffix added
            // next is not repeated.
            Text = string.Format("{0} - [{1}]", Application.ProductName, sDataSource);
            xAddLicenseNotify();
        }

        /// <summary>
        /// Adds an expiry warning to the window title when a non-free licence has 15 days or fewer
        /// left.
        /// </summary>
        private void xAddLicenseNotify()
        {
            bool isFree = TLicenseSecurity.IsLicenseFree;
            if (!isFree)
            {
                // TotalDays is truncated toward zero, so 10.7 days left shows as 10; an expired
                // licence gives a negative value, which is shown as 0.
                int daysTillExpire = (int)((TLicenseSecurity.LastKnownExpireTime - DateTime.Now).TotalDays);
                if (daysTillExpire < 0)
                    daysTillExpire = 0;
                if (daysTillExpire <= 15)
                    Text = string.Format(Resources.LicenseExpiringTitle, Text, daysTillExpire);
            }
        }

        /// <summary>
        /// Wraps LoadFile for an existing file; any failure opening or loading it is shown as a
        /// warning instead of being thrown.
        /// </summary>
        private void LoadDB(string filename)
        {
            try
            {
                LoadFile(Database.OpenExisting(filename, true, true));
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message, Resources.DBError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Handler for the tree's selection_handler event (wired in InitializeComponent). It
        /// disposes whatever the right pane held and docks the new control there; passing null
        /// leaves the pane empty.
        /// </summary>
        private void showElement(Control element)
        {
            // Window painting is locked while controls are swapped and unlocked by passing
            // IntPtr.Zero at the end.
            Windows.LockWindowUpdate(Handle);
            // Dispose runs before Clear because Clear only detaches the controls.
            foreach (IDisposable c in splitMain.Panel2.Controls) c.Dispose();
            splitMain.Panel2.Controls.Clear();
            if (element != null)
            {
                element.Dock = DockStyle.Fill;
                splitMain.Panel2.Controls.Add(element);
            }
            Windows.LockWindowUpdate(IntPtr.Zero);
        } //showElement

        /// <summary>
        /// Opens a recent file from the submenu after copying it to a .old backup.
        /// </summary>
        private void mruToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ToolStripItem item = (ToolStripItem)sender;
            // Drops the three-character "&n " prefix from UpdateMRUFiles. For "&2 C:\a.sdf" this
            // leaves "C:\a.sdf"; single-digit numbers hold because the list is capped at five.
            string DBName = item.Text.Substring(3, item.Text.Length - 3);
            try
            {
                // The backup overwrites any earlier .old file. If the copy throws, the database is
                // not loaded at all.
                File.Copy(DBName, Path.ChangeExtension(DBName, ".old"), true);
                LoadDB(DBName);
            }
            catch (Exception err)
            {
                MessageBox.Show(this, err.Message, Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Saves settings, including the MRU list, and closes any open site after the form has
        /// gone.
        /// </summary>
        private void TfrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            Settings.Default.Save();
            if (TSite.DB != null) TSite.Close();
        }

        private void TfrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only closes started by the user ask for confirmation. allow_close skips the question
            // when the licence check in TfrmMain_Shown closes the window itself.
            if (!allow_close && e.CloseReason == CloseReason.UserClosing)
                if (MessageBox.Show(Resources.AreYouSure, Resources.Exit, MessageBoxButtons.YesNo) == DialogResult.No)
                    e.Cancel = true;
        }

        /// <summary>
        /// Opens the text manager for the selected tree node; nodes without one return null, and
        /// nothing happens.
        /// </summary>
        private void tsiTxtMgr_Click(object sender, EventArgs e)
        {
            TfrmOverview.SITreeNode g = frmTree.SelectedNode;
            if (g != null)
            {
                Form dlg = g.GetTextManager();
                if (dlg != null)
                {
                    dlg.ShowDialog(this);
                    dlg.Dispose();
                }
            }
        }

        /// <summary>
        /// Same backup-then-load sequence as the recent-files handler, but for a file chosen in a
        /// dialog.
        /// </summary>
        private void loadFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.CheckFileExists = true;
                dlg.Title = Resources.LoadSite;
                dlg.Filter = Resources.DatabaseFilePatternOpenSDF;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The copy runs before LoadDB so a .old copy exists before the file is
                        // opened; LoadDB handles its own errors, so this catch only reports copy
                        // failures.
                        File.Copy(dlg.FileName, Path.ChangeExtension(dlg.FileName, ".old"), true);
                        LoadDB(dlg.FileName);
                    }
                    catch (Exception err)
                    {
                        MessageBox.Show(this, err.Message, Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (TfrmAbout aform = new TfrmAbout())
                aform.ShowDialog();
        }

        private void TfrmMain_Load(object sender, EventArgs e)
        {
            // The loop calculator menu item is shown only when Program.TechModeEnabled is set.
            viewLoopCalculatorRawDataToolStripMenuItem.Visible = Program.TechModeEnabled;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        public enum TWindow
        {
            win_SITE_OVERVIEW,
            win_PANEL_OVERVIEW,
            win_GERMAN_ZONE,
            win_LOOP
        }

        /// <summary>
        /// Creates a new site database at the chosen path and opens it at once. No .old copy is
        /// made because there is no earlier file.
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.CheckFileExists = false;
                dlg.Title = Resources.CreateSite;
                dlg.Filter = Resources.DatabaseFilePatternSaveSDF;

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    try { LoadFile(Database.CreateNew(dlg.FileName, true)); }
                    catch (Exception err) { MessageBox.Show(err.Message); }
                }
            }
        }

        /// <summary>
        /// After the COM settings are accepted, the right pane's controls are redrawn so they pick
        /// up the new settings.
        /// </summary>
        private void tsiComSetup_Click(object sender, EventArgs e)
        {
            using (TfrmComSetup setup = new TfrmComSetup())
                if (setup.ShowDialog() == DialogResult.OK)
                    foreach (Control c in splitMain.Panel2.Controls)
                        c.Refresh();
        }

        /// <summary>
        /// Reads a configuration from the panel over the link; the value GetConfig returns is used
        /// as the panel-node target when the tree is refreshed.
        /// </summary>
        private void tsiGetConfig_Click(object sender, EventArgs e)
        {
            frmTree.RefreshTreeGoto<TfrmOverview.SIPanelNode>(TSite.comms.GetConfig(this));
        }

        private void tsiSetLogo_Click(object sender, EventArgs e)
        {
            using (Form f = new frmImageUpload())
                f.ShowDialog();
        }

        private void tsiOverview_Click(object sender, EventArgs e)
        {
            frmTree.SelectSiteNode();
        }

        private void tsiSiteDetails_Click(object sender, EventArgs e)
        {
            frmTree.SelectSiteNode();
        }

        /// <summary>
        /// Moves the tree selection up to the enclosing panel node.
        /// </summary>
        private void tsiPanelDetails_Click(object sender, EventArgs e)
        {
            frmTree.GotoParent<TfrmOverview.SIPanelNode>();
        }

        /// <summary>
        /// Runs after the window first appears: it updates the last-use and locale records, applies
        /// the licence check when the locale matches, then opens the file given at start-up.
        /// </summary>
        private void TfrmMain_Shown(object sender, EventArgs e)
        {
            bool okay_to_load_file = true;

            // The previous last-use time and locale are read from values in the current user's
            // Software key before they are overwritten below.
            RegistryKey key = Registry.CurrentUser.OpenSubKey("Software", true);
            string lastUse = (string)key.GetValue("newsid", "");
            string lcid = (string)key.GetValue("lcid", "");
            // The locale is stored only the first time, so later runs compare against the locale
            // recorded on first use.
            if (lcid.Length < 1)
            {
                key.SetValue("lcid", System.Windows.Forms.Application.CurrentCulture.LCID.ToString(), RegistryValueKind.String);
                lcid = System.Windows.Forms.Application.CurrentCulture.LCID.ToString();
            }

            key.SetValue("newsid", DateTime.Now.ToString(), RegistryValueKind.String);

            // The licence check runs when the current culture's LCID is 2057 or the stored locale
            // equals the en-GB LCID; otherwise the file is loaded without a check.
            if (System.Windows.Forms.Application.CurrentCulture.LCID == 2057 || lcid == ((uint)(System.Globalization.CultureInfo.GetCultureInfo("en-GB").LCID)).ToString())
            {
                // Only the low 8 bits of the major version are kept by the byte cast, so a major
                // version of 256 would be checked as 0.
                byte version = (byte)Assembly.GetExecutingAssembly().GetName().Version.Major;

                DateTime lastUseTime;
                if (lastUse != "" && DateTime.TryParse(lastUse, out lastUseTime))
                {
                    // If today's date is earlier than the previously recorded use date, the
                    // licence is revoked before it is checked.
                    if (DateTime.Now.Date < lastUseTime.Date)
                        TLicenseSecurity.RevokeLicense();
                }

                // Checks the stored key for product 1 and this version. If that fails, the licence
                // form gets one chance to enter a valid key.
                if (!TLicenseSecurity.ValidProductLicenseKey(TLicenseSecurity.LicenseKey, 1, version))
                {
                    using (TLicenseForm lform = new TLicenseForm())
                    {
                        lform.ShowDialog(this);
                    }

                    // If there is still no valid key, the licence is revoked and the window closes
                    // without asking, because allow_close is set.
                    if (!TLicenseSecurity.ValidProductLicenseKey(TLicenseSecurity.LicenseKey, 1, version))
                    {
                        TLicenseSecurity.RevokeLicense();
                        allow_close = true;
                        Close();
                        okay_to_load_file = false;
                    }
                }
                xAddLicenseNotify();
            }

            // Nothing is loaded when the window is closing or no file was given.
            if (okay_to_load_file && mLoadFile != null)
            {
                LoadDB(mLoadFile);
            }
        }

        private void tsiReport_Click(object sender, EventArgs e)
        {
            using (TfrmReport rpt = new TfrmReport())
                rpt.ShowDialog(this);
        }

        private void tsiSetLanguage_Click(object sender, EventArgs e)
        {
            using (frmSelectLanguage l = new frmSelectLanguage())
            {
                // The else binds to the inner if: with an open site the user is told to restart;
                // with no open site the application restarts at once.
                if (l.ShowDialog(this) == DialogResult.OK)
                    if (TSite.DB != null && TSite.DB.State == ConnectionState.Open)
                        MessageBox.Show(Resources.RestartNewLang, Resources.SetLanguage,
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        System.Windows.Forms.Application.Restart();
            }
        }

        /// <summary>
        /// Sends the stored configuration to the panel above the selected node. The tree selection
        /// moves to that panel first, so the user sees which panel is written.
        /// </summary>
        private void tsiSetPanel_Click(object sender, EventArgs e)
        {
            frmTree.GotoParent<TfrmOverview.SIPanelNode>();
            TfrmOverview.SIPanelNode p = frmTree.SelectedNode as TfrmOverview.SIPanelNode;
            if (p == null)
                MessageBox.Show(Resources.PleaseSelectPanel, Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
                TSite.comms.SetConfig(this, p.PanelID, false);
        }

        private void tsiScreenCalib_Click(object sender, EventArgs e)
        {
            // Each serial job checks the configured COM port first and stops silently if the check
            // fails.
            if (!TfrmComSetup.ValidateComPort())
                return;

            ScreenCalib job = new ScreenCalib(Settings.Default.SerialPort);
            using (PleaseWait dlg = new PleaseWait(job))
                dlg.ShowDialog();
        }

        /// <summary>
        /// Runs the panel's touch-screen calibration over the serial port at 38400 baud, 8N1, and
        /// moves the progress bar as each expected line arrives.
        /// </summary>
        class ScreenCalib : LongRunningTask, IAmCancellable
        {
            public override string JobName { get { return Resources.ScreenCal; } }
            public readonly string Port;
            public ScreenCalib(string port)
            { Port = port; }

            public override void Begin()
            {
                using (SerialPort p = new SerialPort(Port, 38400, Parity.None, 8, StopBits.One))
                {
                    p.Open();
                    p.ReadTimeout = 200;
                    p.WriteTimeout = 2000;

                    // Six steps, one for each waitFor call below, which report steps 1 to 6.
                    AddProgressBar(6);

                    NewStage(Resources.ScreenCalReq);
                    // Sends '7' with CR LF up to ten times. Each try waits 200 ms for "Starting
                    // calibration"; a timeout is swallowed and the command is sent again. After
                    // ten failures the job still goes on to the waits below.
                    for (int i = 0; i < 10; i++)
                        try
                        {
                            p.Write(new byte[] { Convert.ToByte('7'), 13, 10 }, 0, 3);
                            p.ReadTo("Starting calibration");
                            break;
                        }
                        catch { }

                    // Each line read below may wait up to 2 s; a timeout there is not caught and
                    // ends Begin with a TimeoutException.
                    p.ReadTimeout = 2000;

                    waitFor(Resources.ScreenCalBase, "Getting baseline", 1, p);
                    waitFor(Resources.ScreenCalTLP, "Waiting", 2, p);
                    waitFor(Resources.ScreenCalTLR, "Screen touch up", 3, p);
                    waitFor(Resources.ScreenCalBRP, "Waiting", 4, p);
                    waitFor(Resources.ScreenCalBRR, "Screen touch up", 5, p);
                    waitFor(Resources.ScreenCalSave, "Preparing to save changes", 6, p);
                }
            }

            /// <summary>
            /// Only sets the flag; waitFor checks it after each line, so a blocked ReadLine is not
            /// interrupted.
            /// </summary>
            public void Cancel()
            {
                cancelled = true;
            }

            /// <summary>
            /// Reads lines until one contains s or the job is cancelled, then shows msg and sets
            /// the bar to step. A cancel still advances the stage.
            /// </summary>
            void waitFor(string msg, string s, int step, SerialPort p)
            {
                do
                {
                    if (p.ReadLine().Contains(s))
                        break;
                } while (!cancelled);
                NewStage(msg);
                ProgressMade(step);
            }
        }

        private void tsiRetrieveEventLog_Click(object sender, EventArgs e)
        {
            using (DlgPanelLogViewer dlg = new DlgPanelLogViewer())
                dlg.ShowDialog(this);
        }

        private void tsiUploadFirmware_Click(object sender, EventArgs e)
        {
            if (!TfrmComSetup.ValidateComPort())
                return;

            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = Resources.FirmwareFileFilter;
                dlg.Title = Resources.Firmware;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen file is parsed into a MotorolaSFile and sent by S32SerialTransmit
                    // on the configured port.
                    MotorolaSFile file = new MotorolaSFile(dlg.FileName);
                    S32SerialTransmit job = new S32SerialTransmit(file, Settings.Default.SerialPort);

                    using (PleaseWait dlgJob = new PleaseWait(job))
                    {
                        dlgJob.JobIcon = Resources.arrow_green_up;
                        dlgJob.ShowDialog();
                    }
                }
            }
        }

        /// <summary>
        /// Requests a screen image from the panel and saves the bytes to Path.
        /// </summary>
        class ScreenGrab : LongRunningTask
        {
            public override string JobName { get { return Resources.ScreenGrab; } }
            public readonly string Port;
            public readonly string Path;
            public ScreenGrab(string port, string path)
            { Port = port; Path = path; }

            public override void Begin()
            {
                using (SerialPort p = new SerialPort(Port, 38400, Parity.None, 8, StopBits.One))
                {
                    p.Open();
                    p.ReadTimeout = 200;
                    p.WriteTimeout = 2000;

                    NewStage(Resources.ScreenGrabReq);
                    // Sends '8' with CR LF up to ten times, waiting for the "BM" marker each time.
                    // ReadTo consumes the marker, which is why the file below starts with 'B' and
                    // 'M' written by hand.
                    for (int i = 0; i < 10; i++)
                        try
                        {
                            p.Write(new byte[] { Convert.ToByte('8'), 13, 10 }, 0, 3);
                            p.ReadTo("BM");
                            break;
                        }
                        catch { }

                    NewStage(Resources.ScreenGrabDownload);
                    AddProgressBar(9660);
                    p.ReadTimeout = 400;

                    // OpenOrCreate writes over the start of an existing file without truncating it
                    // first.
                    using (FileStream fs = new FileStream(Path, FileMode.OpenOrCreate))
                    {
                        fs.WriteByte((byte)'B');
                        fs.WriteByte((byte)'M');
                        byte[] buff = new byte[9660];
                        int count = 9660;
                        // Read may return fewer bytes than asked, so each call fills from the
                        // current offset. If the first read returns 1000 bytes, count becomes
                        // 8660, progress is 1000, and the next read starts at offset 1000. A 400
                        // ms read timeout throws out of the loop.
                        while (count > 0)
                        {
                            count -= p.Read(buff, 9660 - count, count);
                            ProgressMade(9660 - count);
                        }
                        fs.Write(buff, 0, 9660);
                    }
                }
            }
        }

        private void tsiScreenGrab_Click(object sender, EventArgs e)
        {
            if (!TfrmComSetup.ValidateComPort())
                return;

            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = Resources.ScreenGrabFilter;
                dlg.Title = Resources.ScreenGrab;

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ScreenGrab job = new ScreenGrab(Settings.Default.SerialPort, dlg.FileName);

                    using (PleaseWait dlgJob = new PleaseWait(job))
                        dlgJob.ShowDialog();

                    // The saved file is passed to Utility.Exec after the dialog closes.
                    Utility.Exec(dlg.FileName, "");
                }
            }
        }

        /// <summary>
        /// Sends a reset command and waits for the panel to report that it is starting again.
        /// </summary>
        class ResetPanel : LongRunningTask
        {
            public override string JobName { get { return Resources.ResetPanel; } }
            public readonly string Port;
            public ResetPanel(string port) { Port = port; }

            public override void Begin()
            {
                using (SerialPort p = new SerialPort(Settings.Default.SerialPort, 38400, Parity.None, 8, StopBits.One))
                {
                    p.Open();
                    p.ReadTimeout = 500;
                    p.WriteTimeout = 2000;

                    NewStage(Resources.ResetPanelReq);
                    // The loop ends after the first write that does not throw; no reply is read
                    // here, only a 100 ms pause.
                    for (int i = 0; i < 10; i++)
                        try
                        {
                            p.Write(new byte[] { Convert.ToByte('9'), 13, 10 }, 0, 3);
                            System.Threading.Thread.Sleep(100);
                            break;
                        }
                        catch { }

                    NewStage(Resources.ResetPanelWait);
                    // Waits up to 50 s for "Booting"; if it does not arrive, ReadTo throws a
                    // TimeoutException.
                    p.ReadTimeout = 50000;
                    p.ReadTo("Booting");
                }
            }
        }

        /// <summary>
        /// Erases the panel's CDR after confirmation. If the job succeeds, it offers screen
        /// calibration (reusing its menu handler) and then a panel reset, each as its own modal
        /// job.
        /// </summary>
        private void tsiEraseCDR_Click(object sender, EventArgs e)
        {
            if (!TfrmComSetup.ValidateComPort())
                return;
            if (MessageBox.Show(Resources.EraseCDRSure, Resources.EraseCDR, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                EraseCDR job = new EraseCDR(Settings.Default.SerialPort);
                using (PleaseWait dlg = new PleaseWait(job))
                {
                    dlg.ShowDialog();
                    // The follow-up questions appear only when PleaseWait reports Success, not
                    // after a failed or cancelled erase.
                    if (dlg.Status == PleaseWait.TaskStatus.Success)
                    {
                        if (MessageBox.Show(Resources.EraseCDRPostCalib, Resources.EraseCDR, MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes)
                            tsiScreenCalib_Click(sender, e);
                        if (MessageBox.Show(Resources.ResetPanelQuestion, Resources.EraseCDR, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ResetPanel job2 = new ResetPanel(Settings.Default.SerialPort);
                            using (PleaseWait dlg2 = new PleaseWait(job2))
                                dlg2.ShowDialog();
                        }
                    }
                }
            }
        }

        class EraseCDR : LongRunningTask
        {
            public override string JobName { get { return Resources.EraseCDR; } }
            public readonly string Port;
            public EraseCDR(string port) { Port = port; }

            public override void Begin()
            {
                using (SerialPort p = new SerialPort(Settings.Default.SerialPort, 38400, Parity.None, 8, StopBits.One))
                {
                    p.Open();
                    p.ReadTimeout = 500;
                    p.WriteTimeout = 2000;

                    NewStage(Resources.EraseCDRReq);
                    // Sends 'M' with CR LF until two lines of asterisks come back, which mark the
                    // start of the erase; up to ten tries with a 500 ms timeout.
                    for (int i = 0; i < 10; i++)
                        try
                        {
                            p.Write(new byte[] { Convert.ToByte('M'), 13, 10 }, 0, 3);
                            p.ReadTo("*************");
                            p.ReadTo("*************");
                            break;
                        }
                        catch { }

                    NewStage(Resources.EraseCDRWait);
                    // Two more asterisk lines, allowed up to 50 s each, mark the end of the erase.
                    p.ReadTimeout = 50000;
                    p.ReadTo("*************");
                    p.ReadTo("*************");
                }
            }
        }

        private void tsiResolveZoneNameConflicts_Click(object sender, EventArgs e)
        {
            ZoneNameResolve.DoGlobalZoneNameResolve(this);
        }

        /// <summary>
        /// Collapses or restores the tree pane, using the button text as the state. Collapsing
        /// saves the splitter position in hideWidth and fixes the splitter just wide enough for the
        /// button; restoring puts back the saved width.
        /// </summary>
        private void btHide_Click(object sender, EventArgs e)
        {
            if (btHide.Text == "<<")
            {
                frmTree.Hide();
                // pnlHiddenColour is bound to the background colour setting and fills the strip
                // while the tree is hidden.
                pnlHiddenColour.Show();
                lblTreeTitle.Hide();
                hideWidth = splitMain.SplitterDistance;
                splitMain.SplitterDistance = btHide.Width + 2;
                splitMain.IsSplitterFixed = true;
                btHide.Text = ">>";
            }
            else
            {
                pnlHiddenColour.Hide();
                frmTree.Show();
                lblTreeTitle.Show();
                splitMain.SplitterDistance = hideWidth;
                splitMain.IsSplitterFixed = false;
                btHide.Text = "<<";
            }
        }

        private void frmTree_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Writes the loop calculator's raw data to an HTML file chosen by the user and opens it
        /// with the default handler. Errors from either step are shown in a message box.
        /// </summary>
        private void viewLoopCalculatorRawDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.CheckFileExists = false;
                sfd.Title = viewLoopCalculatorRawDataToolStripMenuItem.Text;
                sfd.Filter = Resources.HtmlReportFilter;

                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        ProductView producView = new ProductView();
                        producView.GenerateHTML(viewLoopCalculatorRawDataToolStripMenuItem.Text, sfd.FileName);
                        Process.Start(sfd.FileName);
                    }
                    catch (Exception ex) { MessageBox.Show(ex.Message); }
                }
            }
        }
    }
}
