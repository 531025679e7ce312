namespace Site_Installer
{
	partial class TfrmPanelDetails
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmPanelDetails));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tlpPDetails = new System.Windows.Forms.TableLayoutPanel();
			this.butGetConfig = new System.Windows.Forms.Button();
			this.butSetConfig = new System.Windows.Forms.Button();
			this.butSetLogo = new System.Windows.Forms.Button();
			this.btnSanity = new System.Windows.Forms.Button();
			this.tabPanel = new System.Windows.Forms.TabControl();
			this.tabPanelDetails = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.cmsPanelOutputs = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmsPanelOutputs_AddIFC = new System.Windows.Forms.ToolStripMenuItem();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.lblSysID = new System.Windows.Forms.Label();
			this.tbxPanelName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblFreqCh = new System.Windows.Forms.Label();
			this.numAddress = new System.Windows.Forms.NumericUpDown();
			this.tbxSysID = new System.Windows.Forms.NumericUpDown();
			this.tbxFreqCh = new System.Windows.Forms.NumericUpDown();
			this.numZoneBaseAddress = new System.Windows.Forms.NumericUpDown();
			this.lblZoneBaseAddress = new System.Windows.Forms.Label();
			this.tbxSerialNo = new System.Windows.Forms.NumericUpDown();
			this.lblSerialNo = new System.Windows.Forms.Label();
			this.cboSendMode = new System.Windows.Forms.ComboBox();
			this.lblSendPanelData = new System.Windows.Forms.Label();
			this.grpPanelOutputs = new System.Windows.Forms.GroupBox();
			this.pnlPanelOutputs = new System.Windows.Forms.Panel();
			this.tabPanelLoopDetails = new System.Windows.Forms.TabPage();
			this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
			this.lblLoop1 = new System.Windows.Forms.Label();
			this.lblLoop2 = new System.Windows.Forms.Label();
			this.lblLoop3 = new System.Windows.Forms.Label();
			this.lblLoop4 = new System.Windows.Forms.Label();
			this.tbxLp1 = new System.Windows.Forms.TextBox();
			this.tbxLp2 = new System.Windows.Forms.TextBox();
			this.tbxLp3 = new System.Windows.Forms.TextBox();
			this.tbxLp4 = new System.Windows.Forms.TextBox();
			this.tabLoopCalc = new System.Windows.Forms.TabPage();
			this.pnlLoopCalc = new System.Windows.Forms.Panel();
			this.tabPanelDebugLogs = new System.Windows.Forms.TabPage();
			this.grpDebugLogs = new System.Windows.Forms.GroupBox();
			this.gridLogEntries = new System.Windows.Forms.DataGridView();
			this.colTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lstLogs = new System.Windows.Forms.ListBox();
			this.pnlDebugLogButtons = new System.Windows.Forms.Panel();
			this.btnExportLog = new System.Windows.Forms.Button();
			this.btnDeleteLog = new System.Windows.Forms.Button();
			this.btnNewLog = new System.Windows.Forms.Button();
			this.tableLayoutPanel13 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel24 = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanel1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tlpPDetails.SuspendLayout();
			this.tabPanel.SuspendLayout();
			this.tabPanelDetails.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.cmsPanelOutputs.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxSysID)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxFreqCh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numZoneBaseAddress)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxSerialNo)).BeginInit();
			this.grpPanelOutputs.SuspendLayout();
			this.tabPanelLoopDetails.SuspendLayout();
			this.tableLayoutPanel6.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.tableLayoutPanel23.SuspendLayout();
			this.tabLoopCalc.SuspendLayout();
			this.tabPanelDebugLogs.SuspendLayout();
			this.grpDebugLogs.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridLogEntries)).BeginInit();
			this.pnlDebugLogButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.tabPanel, 0, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.tlpPDetails);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tlpPDetails
			// 
			resources.ApplyResources(this.tlpPDetails, "tlpPDetails");
			this.tlpPDetails.Controls.Add(this.butGetConfig, 0, 0);
			this.tlpPDetails.Controls.Add(this.butSetConfig, 1, 0);
			this.tlpPDetails.Controls.Add(this.butSetLogo, 2, 0);
			this.tlpPDetails.Controls.Add(this.btnSanity, 3, 0);
			this.tlpPDetails.Name = "tlpPDetails";
			// 
			// butGetConfig
			// 
			this.butGetConfig.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butGetConfig, "butGetConfig");
			this.butGetConfig.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butGetConfig.Image = global::Site_Installer.Properties.Resources.arrow_green_down;
			this.butGetConfig.Name = "butGetConfig";
			this.butGetConfig.UseVisualStyleBackColor = true;
			this.butGetConfig.Click += new System.EventHandler(this.butGetConfig_Click);
			// 
			// butSetConfig
			// 
			this.butSetConfig.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butSetConfig, "butSetConfig");
			this.butSetConfig.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butSetConfig.Image = global::Site_Installer.Properties.Resources.arrow_green_up;
			this.butSetConfig.Name = "butSetConfig";
			this.butSetConfig.UseVisualStyleBackColor = true;
			this.butSetConfig.Click += new System.EventHandler(this.butSetConfig_Click);
			// 
			// butSetLogo
			// 
			this.butSetLogo.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butSetLogo, "butSetLogo");
			this.butSetLogo.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butSetLogo.Image = global::Site_Installer.Properties.Resources.Paintbrush;
			this.butSetLogo.Name = "butSetLogo";
			this.butSetLogo.UseVisualStyleBackColor = true;
			this.butSetLogo.Click += new System.EventHandler(this.butSetLogo_Click);
			// 
			// btnSanity
			// 
			this.btnSanity.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.btnSanity, "btnSanity");
			this.btnSanity.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.btnSanity.Image = global::Site_Installer.Properties.Resources.Check;
			this.btnSanity.Name = "btnSanity";
			this.btnSanity.UseVisualStyleBackColor = true;
			this.btnSanity.Click += new System.EventHandler(this.btnSanity_Click);
			// 
			// tabPanel
			// 
			this.tabPanel.Controls.Add(this.tabPanelDetails);
			this.tabPanel.Controls.Add(this.tabPanelLoopDetails);
			this.tabPanel.Controls.Add(this.tabLoopCalc);
			this.tabPanel.Controls.Add(this.tabPanelDebugLogs);
			resources.ApplyResources(this.tabPanel, "tabPanel");
			this.tabPanel.Name = "tabPanel";
			this.tabPanel.SelectedIndex = 0;
			this.tabPanel.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabPanel_DrawItem);
			this.tabPanel.SelectedIndexChanged += new System.EventHandler(this.tabPanel_SelectedIndexChanged);
			// 
			// tabPanelDetails
			// 
			this.tabPanelDetails.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.tabPanelDetails.Controls.Add(this.tableLayoutPanel2);
			this.tabPanelDetails.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.tabPanelDetails, "tabPanelDetails");
			this.tabPanelDetails.Name = "tabPanelDetails";
			this.tabPanelDetails.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.ContextMenuStrip = this.cmsPanelOutputs;
			this.tableLayoutPanel2.Controls.Add(this.groupBox2, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.grpPanelOutputs, 0, 1);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// cmsPanelOutputs
			// 
			this.cmsPanelOutputs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.cmsPanelOutputs_AddIFC});
			this.cmsPanelOutputs.Name = "cmsPanelOutputs";
			resources.ApplyResources(this.cmsPanelOutputs, "cmsPanelOutputs");
			// 
			// cmsPanelOutputs_AddIFC
			// 
			this.cmsPanelOutputs_AddIFC.Name = "cmsPanelOutputs_AddIFC";
			resources.ApplyResources(this.cmsPanelOutputs_AddIFC, "cmsPanelOutputs_AddIFC");
			this.cmsPanelOutputs_AddIFC.Click += new System.EventHandler(this.cmsAddIntegratedFanController_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tableLayoutPanel3);
			this.groupBox2.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// tableLayoutPanel3
			// 
			resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
			this.tableLayoutPanel3.Controls.Add(this.lblSysID, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.tbxPanelName, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.label2, 2, 0);
			this.tableLayoutPanel3.Controls.Add(this.lblFreqCh, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.numAddress, 3, 0);
			this.tableLayoutPanel3.Controls.Add(this.tbxSysID, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.tbxFreqCh, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.numZoneBaseAddress, 3, 1);
			this.tableLayoutPanel3.Controls.Add(this.lblZoneBaseAddress, 2, 1);
			this.tableLayoutPanel3.Controls.Add(this.tbxSerialNo, 1, 3);
			this.tableLayoutPanel3.Controls.Add(this.lblSerialNo, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.cboSendMode, 3, 2);
			this.tableLayoutPanel3.Controls.Add(this.lblSendPanelData, 2, 2);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			// 
			// lblSysID
			// 
			resources.ApplyResources(this.lblSysID, "lblSysID");
			this.lblSysID.Name = "lblSysID";
			// 
			// tbxPanelName
			// 
			this.tbxPanelName.BackColor = System.Drawing.SystemColors.Window;
			this.tbxPanelName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbxPanelName, "tbxPanelName");
			this.tbxPanelName.MaxLength = global::Site_Installer.Properties.Settings.Default.MaxTextLength;
			this.tbxPanelName.Name = "tbxPanelName";
			this.tbxPanelName.TextChanged += new System.EventHandler(this.tbxPanelName_TextChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblFreqCh
			// 
			resources.ApplyResources(this.lblFreqCh, "lblFreqCh");
			this.lblFreqCh.Name = "lblFreqCh";
			// 
			// numAddress
			// 
			resources.ApplyResources(this.numAddress, "numAddress");
			this.numAddress.Maximum = new decimal(new int[] {
			128,
			0,
			0,
			0});
			this.numAddress.Name = "numAddress";
			this.numAddress.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numAddress.ValueChanged += new System.EventHandler(this.numAddress_ValueChanged);
			// 
			// tbxSysID
			// 
			resources.ApplyResources(this.tbxSysID, "tbxSysID");
			this.tbxSysID.Maximum = new decimal(new int[] {
			255,
			0,
			0,
			0});
			this.tbxSysID.Name = "tbxSysID";
			this.tbxSysID.ValueChanged += new System.EventHandler(this.tbxSysID_TextChanged);
			// 
			// tbxFreqCh
			// 
			resources.ApplyResources(this.tbxFreqCh, "tbxFreqCh");
			this.tbxFreqCh.Maximum = new decimal(new int[] {
			15,
			0,
			0,
			0});
			this.tbxFreqCh.Name = "tbxFreqCh";
			this.tbxFreqCh.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.tbxFreqCh.ValueChanged += new System.EventHandler(this.tbxFreqCh_TextChanged);
			// 
			// numZoneBaseAddress
			// 
			resources.ApplyResources(this.numZoneBaseAddress, "numZoneBaseAddress");
			this.numZoneBaseAddress.Maximum = new decimal(new int[] {
			65280,
			0,
			0,
			0});
			this.numZoneBaseAddress.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numZoneBaseAddress.Name = "numZoneBaseAddress";
			this.numZoneBaseAddress.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numZoneBaseAddress.ValueChanged += new System.EventHandler(this.numZoneBaseAddress_ValueChanged);
			// 
			// lblZoneBaseAddress
			// 
			resources.ApplyResources(this.lblZoneBaseAddress, "lblZoneBaseAddress");
			this.lblZoneBaseAddress.Name = "lblZoneBaseAddress";
			// 
			// tbxSerialNo
			// 
			resources.ApplyResources(this.tbxSerialNo, "tbxSerialNo");
			this.tbxSerialNo.Hexadecimal = true;
			this.tbxSerialNo.Maximum = new decimal(new int[] {
			16777215,
			0,
			0,
			0});
			this.tbxSerialNo.Name = "tbxSerialNo";
			this.tbxSerialNo.ValueChanged += new System.EventHandler(this.tbxSerialNo_TextChanged);
			// 
			// lblSerialNo
			// 
			resources.ApplyResources(this.lblSerialNo, "lblSerialNo");
			this.lblSerialNo.Name = "lblSerialNo";
			// 
			// cboSendMode
			// 
			this.cboSendMode.DisplayMember = "Text";
			resources.ApplyResources(this.cboSendMode, "cboSendMode");
			this.cboSendMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSendMode.FormattingEnabled = true;
			this.cboSendMode.Name = "cboSendMode";
			this.cboSendMode.ValueMember = "Value";
			this.cboSendMode.SelectedIndexChanged += new System.EventHandler(this.cboSendMode_SelectedIndexChanged);
			// 
			// lblSendPanelData
			// 
			resources.ApplyResources(this.lblSendPanelData, "lblSendPanelData");
			this.lblSendPanelData.Name = "lblSendPanelData";
			this.tableLayoutPanel3.SetRowSpan(this.lblSendPanelData, 2);
			// 
			// grpPanelOutputs
			// 
			this.grpPanelOutputs.ContextMenuStrip = this.cmsPanelOutputs;
			this.grpPanelOutputs.Controls.Add(this.pnlPanelOutputs);
			this.grpPanelOutputs.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.grpPanelOutputs, "grpPanelOutputs");
			this.grpPanelOutputs.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.grpPanelOutputs.Name = "grpPanelOutputs";
			this.grpPanelOutputs.TabStop = false;
			// 
			// pnlPanelOutputs
			// 
			resources.ApplyResources(this.pnlPanelOutputs, "pnlPanelOutputs");
			this.pnlPanelOutputs.ContextMenuStrip = this.cmsPanelOutputs;
			this.pnlPanelOutputs.Name = "pnlPanelOutputs";
			// 
			// tabPanelLoopDetails
			// 
			this.tabPanelLoopDetails.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.tabPanelLoopDetails.Controls.Add(this.tableLayoutPanel6);
			this.tabPanelLoopDetails.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.tabPanelLoopDetails, "tabPanelLoopDetails");
			this.tabPanelLoopDetails.Name = "tabPanelLoopDetails";
			this.tabPanelLoopDetails.UseVisualStyleBackColor = true;
			// 
			// tableLayoutPanel6
			// 
			resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
			this.tableLayoutPanel6.Controls.Add(this.groupBox4, 0, 0);
			this.tableLayoutPanel6.Name = "tableLayoutPanel6";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.tableLayoutPanel23);
			this.groupBox4.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.groupBox4, "groupBox4");
			this.groupBox4.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.TabStop = false;
			// 
			// tableLayoutPanel23
			// 
			resources.ApplyResources(this.tableLayoutPanel23, "tableLayoutPanel23");
			this.tableLayoutPanel23.Controls.Add(this.lblLoop1, 0, 0);
			this.tableLayoutPanel23.Controls.Add(this.lblLoop2, 1, 0);
			this.tableLayoutPanel23.Controls.Add(this.lblLoop3, 2, 0);
			this.tableLayoutPanel23.Controls.Add(this.lblLoop4, 3, 0);
			this.tableLayoutPanel23.Controls.Add(this.tbxLp1, 0, 1);
			this.tableLayoutPanel23.Controls.Add(this.tbxLp2, 1, 1);
			this.tableLayoutPanel23.Controls.Add(this.tbxLp3, 2, 1);
			this.tableLayoutPanel23.Controls.Add(this.tbxLp4, 3, 1);
			this.tableLayoutPanel23.Name = "tableLayoutPanel23";
			// 
			// lblLoop1
			// 
			resources.ApplyResources(this.lblLoop1, "lblLoop1");
			this.lblLoop1.Name = "lblLoop1";
			// 
			// lblLoop2
			// 
			resources.ApplyResources(this.lblLoop2, "lblLoop2");
			this.lblLoop2.Name = "lblLoop2";
			// 
			// lblLoop3
			// 
			resources.ApplyResources(this.lblLoop3, "lblLoop3");
			this.lblLoop3.Name = "lblLoop3";
			// 
			// lblLoop4
			// 
			resources.ApplyResources(this.lblLoop4, "lblLoop4");
			this.lblLoop4.Name = "lblLoop4";
			// 
			// tbxLp1
			// 
			this.tbxLp1.AcceptsReturn = true;
			this.tbxLp1.AcceptsTab = true;
			this.tbxLp1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbxLp1, "tbxLp1");
			this.tbxLp1.Name = "tbxLp1";
			// 
			// tbxLp2
			// 
			this.tbxLp2.AcceptsReturn = true;
			this.tbxLp2.AcceptsTab = true;
			this.tbxLp2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbxLp2, "tbxLp2");
			this.tbxLp2.Name = "tbxLp2";
			// 
			// tbxLp3
			// 
			this.tbxLp3.AcceptsReturn = true;
			this.tbxLp3.AcceptsTab = true;
			this.tbxLp3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbxLp3, "tbxLp3");
			this.tbxLp3.Name = "tbxLp3";
			// 
			// tbxLp4
			// 
			this.tbxLp4.AcceptsReturn = true;
			this.tbxLp4.AcceptsTab = true;
			this.tbxLp4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.tbxLp4, "tbxLp4");
			this.tbxLp4.Name = "tbxLp4";
			// 
			// tabLoopCalc
			// 
			this.tabLoopCalc.Controls.Add(this.pnlLoopCalc);
			resources.ApplyResources(this.tabLoopCalc, "tabLoopCalc");
			this.tabLoopCalc.Name = "tabLoopCalc";
			this.tabLoopCalc.UseVisualStyleBackColor = true;
			// 
			// pnlLoopCalc
			// 
			resources.ApplyResources(this.pnlLoopCalc, "pnlLoopCalc");
			this.pnlLoopCalc.Name = "pnlLoopCalc";
			// 
			// tabPanelDebugLogs
			// 
			this.tabPanelDebugLogs.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.tabPanelDebugLogs.Controls.Add(this.grpDebugLogs);
			this.tabPanelDebugLogs.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.tabPanelDebugLogs, "tabPanelDebugLogs");
			this.tabPanelDebugLogs.Name = "tabPanelDebugLogs";
			this.tabPanelDebugLogs.UseVisualStyleBackColor = true;
			// 
			// grpDebugLogs
			// 
			this.grpDebugLogs.Controls.Add(this.gridLogEntries);
			this.grpDebugLogs.Controls.Add(this.lstLogs);
			this.grpDebugLogs.Controls.Add(this.pnlDebugLogButtons);
			this.grpDebugLogs.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.grpDebugLogs, "grpDebugLogs");
			this.grpDebugLogs.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.grpDebugLogs.Name = "grpDebugLogs";
			this.grpDebugLogs.TabStop = false;
			// 
			// gridLogEntries
			// 
			this.gridLogEntries.AllowUserToAddRows = false;
			this.gridLogEntries.AllowUserToDeleteRows = false;
			this.gridLogEntries.AllowUserToOrderColumns = true;
			this.gridLogEntries.AllowUserToResizeColumns = false;
			this.gridLogEntries.AllowUserToResizeRows = false;
			this.gridLogEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridLogEntries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.colTimeStamp,
			this.colText});
			resources.ApplyResources(this.gridLogEntries, "gridLogEntries");
			this.gridLogEntries.Name = "gridLogEntries";
			this.gridLogEntries.RowHeadersVisible = false;
			// 
			// colTimeStamp
			// 
			this.colTimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.colTimeStamp.DataPropertyName = "stamp";
			resources.ApplyResources(this.colTimeStamp, "colTimeStamp");
			this.colTimeStamp.Name = "colTimeStamp";
			this.colTimeStamp.ReadOnly = true;
			// 
			// colText
			// 
			this.colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.colText.DataPropertyName = "message";
			resources.ApplyResources(this.colText, "colText");
			this.colText.Name = "colText";
			this.colText.ReadOnly = true;
			// 
			// lstLogs
			// 
			this.lstLogs.DisplayMember = "Stamp";
			resources.ApplyResources(this.lstLogs, "lstLogs");
			this.lstLogs.FormattingEnabled = true;
			this.lstLogs.Name = "lstLogs";
			this.lstLogs.ValueMember = "LogID";
			this.lstLogs.SelectedIndexChanged += new System.EventHandler(this.lstLogs_SelectedIndexChanged);
			// 
			// pnlDebugLogButtons
			// 
			this.pnlDebugLogButtons.Controls.Add(this.btnExportLog);
			this.pnlDebugLogButtons.Controls.Add(this.btnDeleteLog);
			this.pnlDebugLogButtons.Controls.Add(this.btnNewLog);
			resources.ApplyResources(this.pnlDebugLogButtons, "pnlDebugLogButtons");
			this.pnlDebugLogButtons.Name = "pnlDebugLogButtons";
			// 
			// btnExportLog
			// 
			resources.ApplyResources(this.btnExportLog, "btnExportLog");
			this.btnExportLog.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnExportLog.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.btnExportLog.Image = global::Site_Installer.Properties.Resources.ExportLog;
			this.btnExportLog.Name = "btnExportLog";
			this.btnExportLog.UseVisualStyleBackColor = true;
			this.btnExportLog.Click += new System.EventHandler(this.btnExportLog_Click);
			// 
			// btnDeleteLog
			// 
			resources.ApplyResources(this.btnDeleteLog, "btnDeleteLog");
			this.btnDeleteLog.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnDeleteLog.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.btnDeleteLog.Image = global::Site_Installer.Properties.Resources.Trash;
			this.btnDeleteLog.Name = "btnDeleteLog";
			this.btnDeleteLog.UseVisualStyleBackColor = true;
			this.btnDeleteLog.Click += new System.EventHandler(this.btnDeleteLog_Click);
			// 
			// btnNewLog
			// 
			resources.ApplyResources(this.btnNewLog, "btnNewLog");
			this.btnNewLog.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnNewLog.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.btnNewLog.Image = global::Site_Installer.Properties.Resources.NewLog;
			this.btnNewLog.Name = "btnNewLog";
			this.btnNewLog.UseVisualStyleBackColor = true;
			this.btnNewLog.Click += new System.EventHandler(this.btnNewLog_Click);
			// 
			// tableLayoutPanel13
			// 
			resources.ApplyResources(this.tableLayoutPanel13, "tableLayoutPanel13");
			this.tableLayoutPanel13.Name = "tableLayoutPanel13";
			// 
			// tableLayoutPanel24
			// 
			resources.ApplyResources(this.tableLayoutPanel24, "tableLayoutPanel24");
			this.tableLayoutPanel24.Name = "tableLayoutPanel24";
			// 
			// TfrmPanelDetails
			// 
			this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Name = "TfrmPanelDetails";
			resources.ApplyResources(this, "$this");
			this.tableLayoutPanel1.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tlpPDetails.ResumeLayout(false);
			this.tabPanel.ResumeLayout(false);
			this.tabPanelDetails.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.cmsPanelOutputs.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxSysID)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxFreqCh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numZoneBaseAddress)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxSerialNo)).EndInit();
			this.grpPanelOutputs.ResumeLayout(false);
			this.tabPanelLoopDetails.ResumeLayout(false);
			this.tableLayoutPanel6.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.tableLayoutPanel23.ResumeLayout(false);
			this.tableLayoutPanel23.PerformLayout();
			this.tabLoopCalc.ResumeLayout(false);
			this.tabPanelDebugLogs.ResumeLayout(false);
			this.grpDebugLogs.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridLogEntries)).EndInit();
			this.pnlDebugLogButtons.ResumeLayout(false);
			this.pnlDebugLogButtons.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TableLayoutPanel tlpPDetails;
		private System.Windows.Forms.Button butGetConfig;
		private System.Windows.Forms.Button butSetConfig;
		private System.Windows.Forms.Button butSetLogo;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
		private System.Windows.Forms.TabControl tabPanel;
		private System.Windows.Forms.TabPage tabPanelDetails;
		private System.Windows.Forms.TabPage tabPanelLoopDetails;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TextBox tbxPanelName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
		private System.Windows.Forms.Label lblLoop1;
		private System.Windows.Forms.Label lblLoop2;
		private System.Windows.Forms.Label lblLoop3;
		private System.Windows.Forms.Label lblLoop4;
		private System.Windows.Forms.TextBox tbxLp1;
		private System.Windows.Forms.TextBox tbxLp2;
		private System.Windows.Forms.TextBox tbxLp3;
		private System.Windows.Forms.TextBox tbxLp4;
		private System.Windows.Forms.Label lblFreqCh;
		private System.Windows.Forms.GroupBox grpPanelOutputs;
		private System.Windows.Forms.Panel pnlPanelOutputs;
		private System.Windows.Forms.Button btnSanity;
		private System.Windows.Forms.ContextMenuStrip cmsPanelOutputs;
		private System.Windows.Forms.ToolStripMenuItem cmsPanelOutputs_AddIFC;
		private System.Windows.Forms.Label lblSysID;
		private System.Windows.Forms.Label lblSerialNo;
		private System.Windows.Forms.NumericUpDown numAddress;
		private System.Windows.Forms.NumericUpDown tbxSysID;
		private System.Windows.Forms.NumericUpDown tbxFreqCh;
		private System.Windows.Forms.TabPage tabPanelDebugLogs;
		private System.Windows.Forms.GroupBox grpDebugLogs;
		private System.Windows.Forms.DataGridView gridLogEntries;
		private System.Windows.Forms.ListBox lstLogs;
		private System.Windows.Forms.Panel pnlDebugLogButtons;
		private System.Windows.Forms.Button btnExportLog;
		private System.Windows.Forms.Button btnDeleteLog;
		private System.Windows.Forms.Button btnNewLog;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTimeStamp;
		private System.Windows.Forms.DataGridViewTextBoxColumn colText;
		private System.Windows.Forms.NumericUpDown tbxSerialNo;
		private System.Windows.Forms.TabPage tabLoopCalc;
		private System.Windows.Forms.Panel pnlLoopCalc;
		private System.Windows.Forms.NumericUpDown numZoneBaseAddress;
		private System.Windows.Forms.Label lblZoneBaseAddress;
		private System.Windows.Forms.ComboBox cboSendMode;
		private System.Windows.Forms.Label lblSendPanelData;
	}
}
