namespace Site_Installer
{
    partial class TfrmMain
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TfrmOverview frmTree;
        private System.Windows.Forms.ToolStripMenuItem tsiFile;
        private System.Windows.Forms.ToolStripMenuItem tsiNewFile;
        private System.Windows.Forms.ToolStripMenuItem tsiLoadFile;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem tsiReport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tsiRecent;
        private System.Windows.Forms.ToolStripSeparator tsmSeperator;
        private System.Windows.Forms.ToolStripMenuItem tsiExit;
        private System.Windows.Forms.ToolStripMenuItem tsiView;
        private System.Windows.Forms.ToolStripMenuItem tsiOverview;
        private System.Windows.Forms.ToolStripMenuItem tsiSiteDetails;
        private System.Windows.Forms.ToolStripMenuItem tsiPanelDetails;
        private System.Windows.Forms.ToolStripMenuItem tsiTxtMgr;
        private System.Windows.Forms.ToolStripMenuItem tsiTools;
        private System.Windows.Forms.ToolStripMenuItem tsiSetLanguage;
        private System.Windows.Forms.ToolStripMenuItem tsiCommission;
        private System.Windows.Forms.ToolStripMenuItem tsiGetConfig;
        private System.Windows.Forms.ToolStripMenuItem tsiSetConfig;
        private System.Windows.Forms.ToolStripMenuItem tsiSetLogo;
        private System.Windows.Forms.ToolStripSeparator tsiSeparator;
        private System.Windows.Forms.ToolStripMenuItem tsiSetup;
        private System.Windows.Forms.ToolStripMenuItem tsiScreenCalib;
        private System.Windows.Forms.ToolStripMenuItem tsiRetrieveEventLog;
        private System.Windows.Forms.ToolStripMenuItem tsiHelp;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.MenuStrip mnuStrip;
        private System.Windows.Forms.ToolStripMenuItem tsiUploadFirmware;
        private System.Windows.Forms.ToolStripMenuItem tsiScreenGrab;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem tsiEraseCDR;
        private System.Windows.Forms.SplitContainer splitMain;
        private System.Windows.Forms.ToolStripMenuItem tsiResolveZoneNameConflicts;
        private System.Windows.Forms.Button btHide;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel pnlHiddenColour;
        private System.Windows.Forms.Label lblTreeTitle;
        private bool allow_close = false;
        private System.Windows.Forms.ToolStripMenuItem viewLoopCalculatorRawDataToolStripMenuItem;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmMain));
            Site_Installer.Properties.Settings settings = new Site_Installer.Properties.Settings();
            this.tsiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiNewFile = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiLoadFile = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiReport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiRecent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.tsiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiOverview = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSiteDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiPanelDetails = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiTxtMgr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSetLanguage = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiResolveZoneNameConflicts = new System.Windows.Forms.ToolStripMenuItem();
            this.viewLoopCalculatorRawDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiCommission = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiGetConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSetConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSetLogo = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.tsiSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiScreenCalib = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiRetrieveEventLog = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiUploadFirmware = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiScreenGrab = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsiEraseCDR = new System.Windows.Forms.ToolStripMenuItem();
            this.tsiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuStrip = new System.Windows.Forms.MenuStrip();
            this.splitMain = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btHide = new System.Windows.Forms.Button();
            this.lblTreeTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.frmTree = new Site_Installer.TfrmOverview();
            this.pnlHiddenColour = new System.Windows.Forms.Panel();
            this.mnuStrip.SuspendLayout();
            this.splitMain.Panel1.SuspendLayout();
            this.splitMain.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsiFile
            // 
            this.tsiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiNewFile,
            this.tsiLoadFile,
            this.toolStripMenuItem1,
            this.tsiReport,
            this.toolStripSeparator1,
            this.tsiRecent,
            this.tsmSeperator,
            this.tsiExit});
            this.tsiFile.Name = "tsiFile";
            resources.ApplyResources(this.tsiFile, "tsiFile");
            // 
            // tsiNewFile
            // 
            this.tsiNewFile.Image = global::Site_Installer.Properties.Resources.NewLog;
            this.tsiNewFile.Name = "tsiNewFile";
            resources.ApplyResources(this.tsiNewFile, "tsiNewFile");
            this.tsiNewFile.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // tsiLoadFile
            // 
            this.tsiLoadFile.Image = global::Site_Installer.Properties.Resources.OpenFolder;
            this.tsiLoadFile.Name = "tsiLoadFile";
            resources.ApplyResources(this.tsiLoadFile, "tsiLoadFile");
            this.tsiLoadFile.Click += new System.EventHandler(this.loadFileToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // tsiReport
            // 
            resources.ApplyResources(this.tsiReport, "tsiReport");
            this.tsiReport.Name = "tsiReport";
            this.tsiReport.Click += new System.EventHandler(this.tsiReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // tsiRecent
            // 
            this.tsiRecent.Image = global::Site_Installer.Properties.Resources.RecentDocs;
            this.tsiRecent.Name = "tsiRecent";
            resources.ApplyResources(this.tsiRecent, "tsiRecent");
            // 
            // tsmSeperator
            // 
            this.tsmSeperator.Name = "tsmSeperator";
            resources.ApplyResources(this.tsmSeperator, "tsmSeperator");
            // 
            // tsiExit
            // 
            this.tsiExit.Name = "tsiExit";
            resources.ApplyResources(this.tsiExit, "tsiExit");
            this.tsiExit.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // tsiView
            // 
            this.tsiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiOverview,
            this.tsiSiteDetails,
            this.tsiPanelDetails,
            this.tsiTxtMgr});
            this.tsiView.Name = "tsiView";
            resources.ApplyResources(this.tsiView, "tsiView");
            // 
            // tsiOverview
            // 
            resources.ApplyResources(this.tsiOverview, "tsiOverview");
            this.tsiOverview.Image = global::Site_Installer.Properties.Resources.SiteOverview;
            this.tsiOverview.Name = "tsiOverview";
            this.tsiOverview.Click += new System.EventHandler(this.tsiOverview_Click);
            // 
            // tsiSiteDetails
            // 
            resources.ApplyResources(this.tsiSiteDetails, "tsiSiteDetails");
            this.tsiSiteDetails.Image = global::Site_Installer.Properties.Resources.SiteDetails;
            this.tsiSiteDetails.Name = "tsiSiteDetails";
            this.tsiSiteDetails.Click += new System.EventHandler(this.tsiSiteDetails_Click);
            // 
            // tsiPanelDetails
            // 
            resources.ApplyResources(this.tsiPanelDetails, "tsiPanelDetails");
            this.tsiPanelDetails.Image = global::Site_Installer.Properties.Resources.Panel;
            this.tsiPanelDetails.Name = "tsiPanelDetails";
            this.tsiPanelDetails.Click += new System.EventHandler(this.tsiPanelDetails_Click);
            // 
            // tsiTxtMgr
            // 
            resources.ApplyResources(this.tsiTxtMgr, "tsiTxtMgr");
            this.tsiTxtMgr.Image = global::Site_Installer.Properties.Resources.Text;
            this.tsiTxtMgr.Name = "tsiTxtMgr";
            this.tsiTxtMgr.Click += new System.EventHandler(this.tsiTxtMgr_Click);
            // 
            // tsiTools
            // 
            this.tsiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiSetLanguage,
            this.tsiResolveZoneNameConflicts,
            this.viewLoopCalculatorRawDataToolStripMenuItem});
            this.tsiTools.Name = "tsiTools";
            resources.ApplyResources(this.tsiTools, "tsiTools");
            // 
            // tsiSetLanguage
            // 
            this.tsiSetLanguage.Image = global::Site_Installer.Properties.Resources.Globe;
            this.tsiSetLanguage.Name = "tsiSetLanguage";
            resources.ApplyResources(this.tsiSetLanguage, "tsiSetLanguage");
            this.tsiSetLanguage.Click += new System.EventHandler(this.tsiSetLanguage_Click);
            // 
            // tsiResolveZoneNameConflicts
            // 
            this.tsiResolveZoneNameConflicts.Image = global::Site_Installer.Properties.Resources.ZoneIcon;
            resources.ApplyResources(this.tsiResolveZoneNameConflicts, "tsiResolveZoneNameConflicts");
            this.tsiResolveZoneNameConflicts.Name = "tsiResolveZoneNameConflicts";
            this.tsiResolveZoneNameConflicts.Click += new System.EventHandler(this.tsiResolveZoneNameConflicts_Click);
            // 
            // viewLoopCalculatorRawDataToolStripMenuItem
            // 
            this.viewLoopCalculatorRawDataToolStripMenuItem.Image = global::Site_Installer.Properties.Resources.Code;
            this.viewLoopCalculatorRawDataToolStripMenuItem.Name = "viewLoopCalculatorRawDataToolStripMenuItem";
            resources.ApplyResources(this.viewLoopCalculatorRawDataToolStripMenuItem, "viewLoopCalculatorRawDataToolStripMenuItem");
            this.viewLoopCalculatorRawDataToolStripMenuItem.Click += new System.EventHandler(this.viewLoopCalculatorRawDataToolStripMenuItem_Click);
            // 
            // tsiCommission
            // 
            this.tsiCommission.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiGetConfig,
            this.tsiSetConfig,
            this.tsiSetLogo,
            this.tsiSeparator,
            this.tsiSetup,
            this.tsiScreenCalib,
            this.tsiRetrieveEventLog,
            this.tsiUploadFirmware,
            this.tsiScreenGrab,
            this.toolStripMenuItem2,
            this.tsiEraseCDR});
            this.tsiCommission.Name = "tsiCommission";
            resources.ApplyResources(this.tsiCommission, "tsiCommission");
            // 
            // tsiGetConfig
            // 
            resources.ApplyResources(this.tsiGetConfig, "tsiGetConfig");
            this.tsiGetConfig.Image = global::Site_Installer.Properties.Resources.arrow_green_down;
            this.tsiGetConfig.Name = "tsiGetConfig";
            this.tsiGetConfig.Click += new System.EventHandler(this.tsiGetConfig_Click);
            // 
            // tsiSetConfig
            // 
            resources.ApplyResources(this.tsiSetConfig, "tsiSetConfig");
            this.tsiSetConfig.Image = global::Site_Installer.Properties.Resources.arrow_green_up;
            this.tsiSetConfig.Name = "tsiSetConfig";
            this.tsiSetConfig.Click += new System.EventHandler(this.tsiSetPanel_Click);
            // 
            // tsiSetLogo
            // 
            resources.ApplyResources(this.tsiSetLogo, "tsiSetLogo");
            this.tsiSetLogo.Image = global::Site_Installer.Properties.Resources.Paintbrush;
            this.tsiSetLogo.Name = "tsiSetLogo";
            this.tsiSetLogo.Click += new System.EventHandler(this.tsiSetLogo_Click);
            // 
            // tsiSeparator
            // 
            this.tsiSeparator.Name = "tsiSeparator";
            resources.ApplyResources(this.tsiSeparator, "tsiSeparator");
            // 
            // tsiSetup
            // 
            this.tsiSetup.Image = global::Site_Installer.Properties.Resources.SerialPlug;
            resources.ApplyResources(this.tsiSetup, "tsiSetup");
            this.tsiSetup.Name = "tsiSetup";
            this.tsiSetup.Click += new System.EventHandler(this.tsiComSetup_Click);
            // 
            // tsiScreenCalib
            // 
            this.tsiScreenCalib.Image = global::Site_Installer.Properties.Resources.Screen;
            this.tsiScreenCalib.Name = "tsiScreenCalib";
            resources.ApplyResources(this.tsiScreenCalib, "tsiScreenCalib");
            this.tsiScreenCalib.Click += new System.EventHandler(this.tsiScreenCalib_Click);
            // 
            // tsiRetrieveEventLog
            // 
            this.tsiRetrieveEventLog.Image = global::Site_Installer.Properties.Resources.Clipboard;
            this.tsiRetrieveEventLog.Name = "tsiRetrieveEventLog";
            resources.ApplyResources(this.tsiRetrieveEventLog, "tsiRetrieveEventLog");
            this.tsiRetrieveEventLog.Click += new System.EventHandler(this.tsiRetrieveEventLog_Click);
            // 
            // tsiUploadFirmware
            // 
            this.tsiUploadFirmware.Image = global::Site_Installer.Properties.Resources.Code;
            this.tsiUploadFirmware.Name = "tsiUploadFirmware";
            resources.ApplyResources(this.tsiUploadFirmware, "tsiUploadFirmware");
            this.tsiUploadFirmware.Click += new System.EventHandler(this.tsiUploadFirmware_Click);
            // 
            // tsiScreenGrab
            // 
            this.tsiScreenGrab.Image = global::Site_Installer.Properties.Resources.Camera;
            this.tsiScreenGrab.Name = "tsiScreenGrab";
            resources.ApplyResources(this.tsiScreenGrab, "tsiScreenGrab");
            this.tsiScreenGrab.Click += new System.EventHandler(this.tsiScreenGrab_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tsiEraseCDR
            // 
            this.tsiEraseCDR.Name = "tsiEraseCDR";
            resources.ApplyResources(this.tsiEraseCDR, "tsiEraseCDR");
            this.tsiEraseCDR.Click += new System.EventHandler(this.tsiEraseCDR_Click);
            // 
            // tsiHelp
            // 
            this.tsiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.tsiHelp.Name = "tsiHelp";
            resources.ApplyResources(this.tsiHelp, "tsiHelp");
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Image = global::Site_Installer.Properties.Resources.Info;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // mnuStrip
            // 
            this.mnuStrip.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.mnuStrip.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.mnuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsiFile,
            this.tsiView,
            this.tsiCommission,
            this.tsiTools,
            this.tsiHelp});
            resources.ApplyResources(this.mnuStrip, "mnuStrip");
            this.mnuStrip.Name = "mnuStrip";
            // 
            // splitMain
            // 
            this.splitMain.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.splitMain.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.splitMain, "splitMain");
            this.splitMain.Name = "splitMain";
            // 
            // splitMain.Panel1
            // 
            this.splitMain.Panel1.Controls.Add(this.tableLayoutPanel1);
            this.splitMain.Panel2.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Gray;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.btHide);
            this.panel1.Controls.Add(this.lblTreeTitle);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btHide
            // 
            resources.ApplyResources(this.btHide, "btHide");
            this.btHide.BackColor = System.Drawing.Color.LightGray;
            this.btHide.FlatAppearance.BorderColor = System.Drawing.Color.LightGray;
            this.btHide.FlatAppearance.MouseOverBackColor = System.Drawing.Color.WhiteSmoke;
            this.btHide.Name = "btHide";
            this.btHide.UseVisualStyleBackColor = false;
            this.btHide.Click += new System.EventHandler(this.btHide_Click);
            // 
            // lblTreeTitle
            // 
            resources.ApplyResources(this.lblTreeTitle, "lblTreeTitle");
            this.lblTreeTitle.BackColor = System.Drawing.Color.LightGray;
            this.lblTreeTitle.Name = "lblTreeTitle";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.frmTree);
            this.panel2.Controls.Add(this.pnlHiddenColour);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // frmTree
            // 
            this.frmTree.BackColor = System.Drawing.Color.LightSkyBlue;
            settings.AllowEasyZoneMove = true;
            settings.BackgroundColour = System.Drawing.Color.LightSkyBlue;
            settings.ButtonFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            settings.DeviceDetailsPopupDelay = new decimal(new int[] {
            5000,
            0,
            0,
            196608});
            settings.Language = "";
            settings.LogoClearBG = false;
            settings.LogoInvert = false;
            settings.LogoLastUsedPath = "";
            settings.LoopScale = new decimal(new int[] {
            1,
            0,
            0,
            0});
            settings.MRU = null;
            settings.PopupOpacity = 0.96D;
            settings.SerialLog = false;
            settings.SerialPort = "";
            settings.SettingsKey = global::Site_Installer.Properties.Report.ReportPrefix;
            resources.ApplyResources(this.frmTree, "frmTree");
            this.frmTree.Name = "frmTree";
            this.frmTree.SelectedNode = null;
            this.frmTree.Load += new System.EventHandler(this.frmTree_Load);
            this.frmTree.selection_handler += new Site_Installer.TfrmOverview.NodeSelectionHandler(this.showElement);
            // 
            // pnlHiddenColour
            // 
            this.pnlHiddenColour.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.pnlHiddenColour.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.pnlHiddenColour, "pnlHiddenColour");
            this.pnlHiddenColour.Name = "pnlHiddenColour";
            // 
            // TfrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.mnuStrip);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.mnuStrip;
            this.Name = "TfrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.TfrmMain_Load);
            this.Shown += new System.EventHandler(this.TfrmMain_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TfrmMain_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TfrmMain_FormClosing);
            this.mnuStrip.ResumeLayout(false);
            this.mnuStrip.PerformLayout();
            this.splitMain.Panel1.ResumeLayout(false);
            this.splitMain.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private int hideWidth;
    }
}
