namespace Site_Installer
{
  partial class TfrmLpDetails
  {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmLpDetails));
      this.tlpLoop = new System.Windows.Forms.TableLayoutPanel();
      this.butTxtMgr = new System.Windows.Forms.Button();
      this.butChangeZone = new System.Windows.Forms.Button();
      this.butNewZone = new System.Windows.Forms.Button();
      this.butDeleteZone = new System.Windows.Forms.Button();
      this.grdDevice = new System.Windows.Forms.FlowLayoutPanel();
      this.lblLocation = new System.Windows.Forms.Label();
      this.tlpDeviceControl = new System.Windows.Forms.TableLayoutPanel();
      this.butPlaceDevice = new System.Windows.Forms.Button();
      this.butApply = new System.Windows.Forms.Button();
      this.pbxDevice = new System.Windows.Forms.PictureBox();
      this.lblOption1 = new System.Windows.Forms.Label();
      this.lblOption2 = new System.Windows.Forms.Label();
      this.cbxOption2 = new System.Windows.Forms.ComboBox();
      this.cbxDevice = new System.Windows.Forms.ComboBox();
      this.cbxOption1 = new System.Windows.Forms.ComboBox();
      this.cmsInputDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsInput_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsInput_Input = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsInput_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsInput_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsInput_ChangeType = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsOutputDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsOutput_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsOutput_Output = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsOutput_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsOutput_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsMiscDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsMisc_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsMisc_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsMisc_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsIODevice = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsIO_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsIO_Input = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsIO_Output = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsIO_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsIO_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsSdrDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsSounder_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsSounder_Sounder = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsSounder_Output = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsSounder_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsSounder_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsELPDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsELP_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsELP_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsELP_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsNoDevice = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsNoDevice_Remove = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsRepeater = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsRepeater_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsLEDRepeaterConfig = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsLEDRepeaterUpload = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsRepeater_Upload = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsRepeater_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsRepeater_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsMulti = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsMulti_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsOtherZone = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsOther_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsOther_MoveIntoThisZone = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsOther_Goto = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsOther_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsFanController = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsFanCtrlr_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsFanCtrlr_Configure = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsFanCtrlr_Upload = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsFanCtrlr_Download = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsFanCtrlr_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsFanCtrlr_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsPAVA = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.cmsPAVA_TextManager = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsPAVA_Output = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
      this.cmsPAVA_Delete = new System.Windows.Forms.ToolStripMenuItem();
      this.cmsPAVA_Insert = new System.Windows.Forms.ToolStripMenuItem();
      this.tmrHint = new System.Windows.Forms.Timer(this.components);
      this.cmsRFBooster = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.textManagerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.highlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
      this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.insertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tlpLoop.SuspendLayout();
      this.tlpDeviceControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxDevice)).BeginInit();
      this.cmsInputDevice.SuspendLayout();
      this.cmsOutputDevice.SuspendLayout();
      this.cmsMiscDevice.SuspendLayout();
      this.cmsIODevice.SuspendLayout();
      this.cmsSdrDevice.SuspendLayout();
      this.cmsELPDevice.SuspendLayout();
      this.cmsNoDevice.SuspendLayout();
      this.cmsRepeater.SuspendLayout();
      this.cmsMulti.SuspendLayout();
      this.cmsOtherZone.SuspendLayout();
      this.cmsFanController.SuspendLayout();
      this.cmsPAVA.SuspendLayout();
      this.cmsRFBooster.SuspendLayout();
      this.SuspendLayout();
      // 
      // tlpLoop
      // 
      resources.ApplyResources(this.tlpLoop, "tlpLoop");
      this.tlpLoop.Controls.Add(this.butTxtMgr, 3, 2);
      this.tlpLoop.Controls.Add(this.butChangeZone, 1, 2);
      this.tlpLoop.Controls.Add(this.butNewZone, 2, 2);
      this.tlpLoop.Controls.Add(this.butDeleteZone, 0, 2);
      this.tlpLoop.Controls.Add(this.grdDevice, 0, 1);
      this.tlpLoop.Controls.Add(this.lblLocation, 0, 0);
      this.tlpLoop.Name = "tlpLoop";
      // 
      // butTxtMgr
      // 
      this.butTxtMgr.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.butTxtMgr, "butTxtMgr");
      this.butTxtMgr.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.butTxtMgr.Name = "butTxtMgr";
      this.butTxtMgr.UseVisualStyleBackColor = true;
      this.butTxtMgr.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // butChangeZone
      // 
      this.butChangeZone.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.butChangeZone, "butChangeZone");
      this.butChangeZone.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.butChangeZone.Name = "butChangeZone";
      this.butChangeZone.UseVisualStyleBackColor = true;
      this.butChangeZone.Click += new System.EventHandler(this.butChangeZone_Click);
      // 
      // butNewZone
      // 
      this.butNewZone.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.butNewZone, "butNewZone");
      this.butNewZone.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.butNewZone.Name = "butNewZone";
      this.butNewZone.UseVisualStyleBackColor = true;
      this.butNewZone.Click += new System.EventHandler(this.butNewZone_Click);
      // 
      // butDeleteZone
      // 
      this.butDeleteZone.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.butDeleteZone, "butDeleteZone");
      this.butDeleteZone.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.butDeleteZone.Name = "butDeleteZone";
      this.butDeleteZone.UseVisualStyleBackColor = true;
      this.butDeleteZone.Click += new System.EventHandler(this.butDeleteZone_Click);
      // 
      // grdDevice
      // 
      resources.ApplyResources(this.grdDevice, "grdDevice");
      this.tlpLoop.SetColumnSpan(this.grdDevice, 4);
      this.grdDevice.Name = "grdDevice";
      this.grdDevice.MouseLeave += new System.EventHandler(this.grdDevice_MouseLeave);
      this.grdDevice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grdDevice_MouseMove);
      this.grdDevice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grdDevice_MouseDown);
      this.grdDevice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.grdDevice_MouseUp);
      // 
      // lblLocation
      // 
      this.tlpLoop.SetColumnSpan(this.lblLocation, 4);
      resources.ApplyResources(this.lblLocation, "lblLocation");
      this.lblLocation.Name = "lblLocation";
      // 
      // tlpDeviceControl
      // 
      resources.ApplyResources(this.tlpDeviceControl, "tlpDeviceControl");
      this.tlpDeviceControl.Controls.Add(this.butPlaceDevice, 5, 0);
      this.tlpDeviceControl.Controls.Add(this.butApply, 6, 0);
      this.tlpDeviceControl.Controls.Add(this.pbxDevice, 0, 0);
      this.tlpDeviceControl.Controls.Add(this.lblOption1, 1, 1);
      this.tlpDeviceControl.Controls.Add(this.lblOption2, 3, 1);
      this.tlpDeviceControl.Controls.Add(this.cbxOption2, 4, 1);
      this.tlpDeviceControl.Controls.Add(this.cbxDevice, 1, 0);
      this.tlpDeviceControl.Controls.Add(this.cbxOption1, 2, 1);
      this.tlpDeviceControl.Name = "tlpDeviceControl";
      // 
      // butPlaceDevice
      // 
      this.butPlaceDevice.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.butPlaceDevice, "butPlaceDevice");
      this.butPlaceDevice.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.butPlaceDevice.Name = "butPlaceDevice";
      this.tlpDeviceControl.SetRowSpan(this.butPlaceDevice, 2);
      this.butPlaceDevice.UseVisualStyleBackColor = true;
      this.butPlaceDevice.Click += new System.EventHandler(this.butPlaceDevice_Click);
      // 
      // butApply
      // 
      this.butApply.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.butApply, "butApply");
      this.butApply.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.butApply.Name = "butApply";
      this.tlpDeviceControl.SetRowSpan(this.butApply, 2);
      this.butApply.UseVisualStyleBackColor = true;
      this.butApply.Click += new System.EventHandler(this.butApply_Click);
      // 
      // pbxDevice
      // 
      this.pbxDevice.BackColor = System.Drawing.Color.Transparent;
      resources.ApplyResources(this.pbxDevice, "pbxDevice");
      this.pbxDevice.Name = "pbxDevice";
      this.tlpDeviceControl.SetRowSpan(this.pbxDevice, 2);
      this.pbxDevice.TabStop = false;
      // 
      // lblOption1
      // 
      resources.ApplyResources(this.lblOption1, "lblOption1");
      this.lblOption1.Name = "lblOption1";
      // 
      // lblOption2
      // 
      resources.ApplyResources(this.lblOption2, "lblOption2");
      this.lblOption2.Name = "lblOption2";
      // 
      // cbxOption2
      // 
      resources.ApplyResources(this.cbxOption2, "cbxOption2");
      this.cbxOption2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxOption2.FormattingEnabled = true;
      this.cbxOption2.Items.AddRange(new object[] {
            resources.GetString("cbxOption2.Items"),
            resources.GetString("cbxOption2.Items1"),
            resources.GetString("cbxOption2.Items2")});
      this.cbxOption2.Name = "cbxOption2";
      // 
      // cbxDevice
      // 
      this.tlpDeviceControl.SetColumnSpan(this.cbxDevice, 4);
      this.cbxDevice.DisplayMember = "Name";
      resources.ApplyResources(this.cbxDevice, "cbxDevice");
      this.cbxDevice.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
      this.cbxDevice.DropDownHeight = 366;
      this.cbxDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxDevice.DropDownWidth = 150;
      this.cbxDevice.FormattingEnabled = true;
      this.cbxDevice.Name = "cbxDevice";
      this.cbxDevice.ValueMember = "ID";
      this.cbxDevice.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cbxDevice_DrawItem);
      this.cbxDevice.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.cbxDevice_MeasureItem);
      this.cbxDevice.SelectedIndexChanged += new System.EventHandler(this.cbxDevice_SelectedIndexChanged);
      // 
      // cbxOption1
      // 
      resources.ApplyResources(this.cbxOption1, "cbxOption1");
      this.cbxOption1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbxOption1.FormattingEnabled = true;
      this.cbxOption1.Items.AddRange(new object[] {
            resources.GetString("cbxOption1.Items"),
            resources.GetString("cbxOption1.Items1"),
            resources.GetString("cbxOption1.Items2")});
      this.cbxOption1.Name = "cbxOption1";
      // 
      // cmsInputDevice
      // 
      this.cmsInputDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsInput_TextManager,
            this.cmsInput_Input,
            this.toolStripSeparator1,
            this.cmsInput_Delete,
            this.cmsInput_Insert,
            this.cmsInput_ChangeType});
      this.cmsInputDevice.Name = "cmsInputDevice";
      resources.ApplyResources(this.cmsInputDevice, "cmsInputDevice");
      // 
      // cmsInput_TextManager
      // 
      this.cmsInput_TextManager.Name = "cmsInput_TextManager";
      resources.ApplyResources(this.cmsInput_TextManager, "cmsInput_TextManager");
      this.cmsInput_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // cmsInput_Input
      // 
      this.cmsInput_Input.Name = "cmsInput_Input";
      resources.ApplyResources(this.cmsInput_Input, "cmsInput_Input");
      this.cmsInput_Input.Click += new System.EventHandler(this.mnuInput_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
      // 
      // cmsInput_Delete
      // 
      this.cmsInput_Delete.Name = "cmsInput_Delete";
      resources.ApplyResources(this.cmsInput_Delete, "cmsInput_Delete");
      this.cmsInput_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsInput_Insert
      // 
      this.cmsInput_Insert.Name = "cmsInput_Insert";
      resources.ApplyResources(this.cmsInput_Insert, "cmsInput_Insert");
      this.cmsInput_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsInput_ChangeType
      // 
      this.cmsInput_ChangeType.Name = "cmsInput_ChangeType";
      resources.ApplyResources(this.cmsInput_ChangeType, "cmsInput_ChangeType");
      // 
      // cmsOutputDevice
      // 
      this.cmsOutputDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsOutput_TextManager,
            this.cmsOutput_Output,
            this.toolStripSeparator2,
            this.cmsOutput_Delete,
            this.cmsOutput_Insert});
      this.cmsOutputDevice.Name = "cmsOutputDevice";
      resources.ApplyResources(this.cmsOutputDevice, "cmsOutputDevice");
      // 
      // cmsOutput_TextManager
      // 
      this.cmsOutput_TextManager.Name = "cmsOutput_TextManager";
      resources.ApplyResources(this.cmsOutput_TextManager, "cmsOutput_TextManager");
      this.cmsOutput_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // cmsOutput_Output
      // 
      this.cmsOutput_Output.Name = "cmsOutput_Output";
      resources.ApplyResources(this.cmsOutput_Output, "cmsOutput_Output");
      this.cmsOutput_Output.Click += new System.EventHandler(this.mnuOutput_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
      // 
      // cmsOutput_Delete
      // 
      this.cmsOutput_Delete.Name = "cmsOutput_Delete";
      resources.ApplyResources(this.cmsOutput_Delete, "cmsOutput_Delete");
      this.cmsOutput_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsOutput_Insert
      // 
      this.cmsOutput_Insert.Name = "cmsOutput_Insert";
      resources.ApplyResources(this.cmsOutput_Insert, "cmsOutput_Insert");
      this.cmsOutput_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsMiscDevice
      // 
      this.cmsMiscDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsMisc_TextManager,
            this.toolStripSeparator3,
            this.cmsMisc_Delete,
            this.cmsMisc_Insert});
      this.cmsMiscDevice.Name = "cmsMiscDevice";
      resources.ApplyResources(this.cmsMiscDevice, "cmsMiscDevice");
      // 
      // cmsMisc_TextManager
      // 
      this.cmsMisc_TextManager.Name = "cmsMisc_TextManager";
      resources.ApplyResources(this.cmsMisc_TextManager, "cmsMisc_TextManager");
      this.cmsMisc_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
      // 
      // cmsMisc_Delete
      // 
      this.cmsMisc_Delete.Name = "cmsMisc_Delete";
      resources.ApplyResources(this.cmsMisc_Delete, "cmsMisc_Delete");
      this.cmsMisc_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsMisc_Insert
      // 
      this.cmsMisc_Insert.Name = "cmsMisc_Insert";
      resources.ApplyResources(this.cmsMisc_Insert, "cmsMisc_Insert");
      this.cmsMisc_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsIODevice
      // 
      this.cmsIODevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsIO_TextManager,
            this.cmsIO_Input,
            this.cmsIO_Output,
            this.toolStripSeparator4,
            this.cmsIO_Delete,
            this.cmsIO_Insert});
      this.cmsIODevice.Name = "cmsIODevice";
      resources.ApplyResources(this.cmsIODevice, "cmsIODevice");
      // 
      // cmsIO_TextManager
      // 
      this.cmsIO_TextManager.Name = "cmsIO_TextManager";
      resources.ApplyResources(this.cmsIO_TextManager, "cmsIO_TextManager");
      this.cmsIO_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // cmsIO_Input
      // 
      this.cmsIO_Input.Name = "cmsIO_Input";
      resources.ApplyResources(this.cmsIO_Input, "cmsIO_Input");
      this.cmsIO_Input.Click += new System.EventHandler(this.mnuInput_Click);
      // 
      // cmsIO_Output
      // 
      this.cmsIO_Output.Name = "cmsIO_Output";
      resources.ApplyResources(this.cmsIO_Output, "cmsIO_Output");
      this.cmsIO_Output.Click += new System.EventHandler(this.mnuOutput_Click);
      // 
      // toolStripSeparator4
      // 
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
      // 
      // cmsIO_Delete
      // 
      this.cmsIO_Delete.Name = "cmsIO_Delete";
      resources.ApplyResources(this.cmsIO_Delete, "cmsIO_Delete");
      this.cmsIO_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsIO_Insert
      // 
      this.cmsIO_Insert.Name = "cmsIO_Insert";
      resources.ApplyResources(this.cmsIO_Insert, "cmsIO_Insert");
      this.cmsIO_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsSdrDevice
      // 
      this.cmsSdrDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsSounder_TextManager,
            this.cmsSounder_Sounder,
            this.cmsSounder_Output,
            this.toolStripSeparator5,
            this.cmsSounder_Delete,
            this.cmsSounder_Insert});
      this.cmsSdrDevice.Name = "cmsSdrDevice";
      resources.ApplyResources(this.cmsSdrDevice, "cmsSdrDevice");
      // 
      // cmsSounder_TextManager
      // 
      this.cmsSounder_TextManager.Name = "cmsSounder_TextManager";
      resources.ApplyResources(this.cmsSounder_TextManager, "cmsSounder_TextManager");
      this.cmsSounder_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // cmsSounder_Sounder
      // 
      this.cmsSounder_Sounder.Name = "cmsSounder_Sounder";
      resources.ApplyResources(this.cmsSounder_Sounder, "cmsSounder_Sounder");
      this.cmsSounder_Sounder.Click += new System.EventHandler(this.tsiSdrSettings_Click);
      // 
      // cmsSounder_Output
      // 
      this.cmsSounder_Output.Name = "cmsSounder_Output";
      resources.ApplyResources(this.cmsSounder_Output, "cmsSounder_Output");
      this.cmsSounder_Output.Click += new System.EventHandler(this.mnuOutput_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
      // 
      // cmsSounder_Delete
      // 
      this.cmsSounder_Delete.Name = "cmsSounder_Delete";
      resources.ApplyResources(this.cmsSounder_Delete, "cmsSounder_Delete");
      this.cmsSounder_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsSounder_Insert
      // 
      this.cmsSounder_Insert.Name = "cmsSounder_Insert";
      resources.ApplyResources(this.cmsSounder_Insert, "cmsSounder_Insert");
      this.cmsSounder_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsELPDevice
      // 
      this.cmsELPDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsELP_TextManager,
            this.toolStripMenuItem1,
            this.cmsELP_Delete,
            this.cmsELP_Insert});
      this.cmsELPDevice.Name = "cmsELPDevice";
      resources.ApplyResources(this.cmsELPDevice, "cmsELPDevice");
      // 
      // cmsELP_TextManager
      // 
      this.cmsELP_TextManager.Name = "cmsELP_TextManager";
      resources.ApplyResources(this.cmsELP_TextManager, "cmsELP_TextManager");
      this.cmsELP_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
      // 
      // cmsELP_Delete
      // 
      this.cmsELP_Delete.Name = "cmsELP_Delete";
      resources.ApplyResources(this.cmsELP_Delete, "cmsELP_Delete");
      this.cmsELP_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsELP_Insert
      // 
      this.cmsELP_Insert.Name = "cmsELP_Insert";
      resources.ApplyResources(this.cmsELP_Insert, "cmsELP_Insert");
      this.cmsELP_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsNoDevice
      // 
      this.cmsNoDevice.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsNoDevice_Remove});
      this.cmsNoDevice.Name = "cmsNoDevice";
      resources.ApplyResources(this.cmsNoDevice, "cmsNoDevice");
      // 
      // cmsNoDevice_Remove
      // 
      this.cmsNoDevice_Remove.Name = "cmsNoDevice_Remove";
      resources.ApplyResources(this.cmsNoDevice_Remove, "cmsNoDevice_Remove");
      this.cmsNoDevice_Remove.Click += new System.EventHandler(this.tsiRemoveLocation_Click);
      // 
      // cmsRepeater
      // 
      this.cmsRepeater.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsRepeater_TextManager,
            this.cmsLEDRepeaterConfig,
            this.cmsLEDRepeaterUpload,
            this.cmsRepeater_Upload,
            this.toolStripMenuItem2,
            this.cmsRepeater_Delete,
            this.cmsRepeater_Insert});
      this.cmsRepeater.Name = "cmsRepeater";
      resources.ApplyResources(this.cmsRepeater, "cmsRepeater");
      // 
      // cmsRepeater_TextManager
      // 
      this.cmsRepeater_TextManager.Name = "cmsRepeater_TextManager";
      resources.ApplyResources(this.cmsRepeater_TextManager, "cmsRepeater_TextManager");
      this.cmsRepeater_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // cmsLEDRepeaterConfig
      // 
      this.cmsLEDRepeaterConfig.Name = "cmsLEDRepeaterConfig";
      resources.ApplyResources(this.cmsLEDRepeaterConfig, "cmsLEDRepeaterConfig");
      this.cmsLEDRepeaterConfig.Click += new System.EventHandler(this.configureLEDRepeaterToolStripMenuItem_Click);
      // 
      // cmsLEDRepeaterUpload
      // 
      this.cmsLEDRepeaterUpload.Name = "cmsLEDRepeaterUpload";
      resources.ApplyResources(this.cmsLEDRepeaterUpload, "cmsLEDRepeaterUpload");
      this.cmsLEDRepeaterUpload.Click += new System.EventHandler(this.uploadToLEDRepeaterToolStripMenuItem_Click);
      // 
      // cmsRepeater_Upload
      // 
      this.cmsRepeater_Upload.Name = "cmsRepeater_Upload";
      resources.ApplyResources(this.cmsRepeater_Upload, "cmsRepeater_Upload");
      this.cmsRepeater_Upload.Click += new System.EventHandler(this.uploadDatabaseToolStripMenuItem_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
      // 
      // cmsRepeater_Delete
      // 
      this.cmsRepeater_Delete.Name = "cmsRepeater_Delete";
      resources.ApplyResources(this.cmsRepeater_Delete, "cmsRepeater_Delete");
      this.cmsRepeater_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsRepeater_Insert
      // 
      this.cmsRepeater_Insert.Name = "cmsRepeater_Insert";
      resources.ApplyResources(this.cmsRepeater_Insert, "cmsRepeater_Insert");
      this.cmsRepeater_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsMulti
      // 
      this.cmsMulti.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsMulti_Delete});
      this.cmsMulti.Name = "cmsMulti";
      resources.ApplyResources(this.cmsMulti, "cmsMulti");
      // 
      // cmsMulti_Delete
      // 
      this.cmsMulti_Delete.Name = "cmsMulti_Delete";
      resources.ApplyResources(this.cmsMulti_Delete, "cmsMulti_Delete");
      this.cmsMulti_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsOtherZone
      // 
      this.cmsOtherZone.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsOther_TextManager,
            this.toolStripMenuItem4,
            this.cmsOther_MoveIntoThisZone,
            this.cmsOther_Goto,
            this.cmsOther_Insert});
      this.cmsOtherZone.Name = "cmsOtherZone";
      resources.ApplyResources(this.cmsOtherZone, "cmsOtherZone");
      // 
      // cmsOther_TextManager
      // 
      this.cmsOther_TextManager.Name = "cmsOther_TextManager";
      resources.ApplyResources(this.cmsOther_TextManager, "cmsOther_TextManager");
      this.cmsOther_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // toolStripMenuItem4
      // 
      this.toolStripMenuItem4.Name = "toolStripMenuItem4";
      resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
      // 
      // cmsOther_MoveIntoThisZone
      // 
      this.cmsOther_MoveIntoThisZone.Enabled = global::Site_Installer.Properties.Settings.Default.AllowEasyZoneMove;
      this.cmsOther_MoveIntoThisZone.Name = "cmsOther_MoveIntoThisZone";
      resources.ApplyResources(this.cmsOther_MoveIntoThisZone, "cmsOther_MoveIntoThisZone");
      this.cmsOther_MoveIntoThisZone.Click += new System.EventHandler(this.moveIntoThisZoneToolStripMenuItem_Click);
      // 
      // cmsOther_Goto
      // 
      this.cmsOther_Goto.Name = "cmsOther_Goto";
      resources.ApplyResources(this.cmsOther_Goto, "cmsOther_Goto");
      this.cmsOther_Goto.Click += new System.EventHandler(this.gotoToOtherZoneToolStripMenuItem_Click);
      // 
      // cmsOther_Insert
      // 
      this.cmsOther_Insert.Name = "cmsOther_Insert";
      resources.ApplyResources(this.cmsOther_Insert, "cmsOther_Insert");
      this.cmsOther_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
      // 
      // cmsFanController
      // 
      this.cmsFanController.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsFanCtrlr_TextManager,
            this.cmsFanCtrlr_Configure,
            this.cmsFanCtrlr_Upload,
            this.cmsFanCtrlr_Download,
            this.toolStripMenuItem3,
            this.cmsFanCtrlr_Delete,
            this.cmsFanCtrlr_Insert});
      this.cmsFanController.Name = "cmsFanController";
      resources.ApplyResources(this.cmsFanController, "cmsFanController");
      // 
      // cmsFanCtrlr_TextManager
      // 
      this.cmsFanCtrlr_TextManager.Name = "cmsFanCtrlr_TextManager";
      resources.ApplyResources(this.cmsFanCtrlr_TextManager, "cmsFanCtrlr_TextManager");
      this.cmsFanCtrlr_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // cmsFanCtrlr_Configure
      // 
      this.cmsFanCtrlr_Configure.Name = "cmsFanCtrlr_Configure";
      resources.ApplyResources(this.cmsFanCtrlr_Configure, "cmsFanCtrlr_Configure");
      this.cmsFanCtrlr_Configure.Click += new System.EventHandler(this.configureToolStripMenuItem_Click);
      // 
      // cmsFanCtrlr_Upload
      // 
      this.cmsFanCtrlr_Upload.Name = "cmsFanCtrlr_Upload";
      resources.ApplyResources(this.cmsFanCtrlr_Upload, "cmsFanCtrlr_Upload");
      this.cmsFanCtrlr_Upload.Click += new System.EventHandler(this.uploadToolStripMenuItem_Click);
      // 
      // cmsFanCtrlr_Download
      // 
      this.cmsFanCtrlr_Download.Name = "cmsFanCtrlr_Download";
      resources.ApplyResources(this.cmsFanCtrlr_Download, "cmsFanCtrlr_Download");
      // 
      // cmsFanCtrlr_Delete
      // 
      this.cmsFanCtrlr_Delete.Name = "cmsFanCtrlr_Delete";
      resources.ApplyResources(this.cmsFanCtrlr_Delete, "cmsFanCtrlr_Delete");
      this.cmsFanCtrlr_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsFanCtrlr_Insert
      // 
      this.cmsFanCtrlr_Insert.Name = "cmsFanCtrlr_Insert";
      resources.ApplyResources(this.cmsFanCtrlr_Insert, "cmsFanCtrlr_Insert");
      this.cmsFanCtrlr_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // cmsPAVA
      // 
      this.cmsPAVA.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsPAVA_TextManager,
            this.cmsPAVA_Output,
            this.toolStripSeparator6,
            this.cmsPAVA_Delete,
            this.cmsPAVA_Insert});
      this.cmsPAVA.Name = "cmsOutputDevice";
      resources.ApplyResources(this.cmsPAVA, "cmsPAVA");
      // 
      // cmsPAVA_TextManager
      // 
      this.cmsPAVA_TextManager.Name = "cmsPAVA_TextManager";
      resources.ApplyResources(this.cmsPAVA_TextManager, "cmsPAVA_TextManager");
      this.cmsPAVA_TextManager.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // cmsPAVA_Output
      // 
      this.cmsPAVA_Output.Name = "cmsPAVA_Output";
      resources.ApplyResources(this.cmsPAVA_Output, "cmsPAVA_Output");
      this.cmsPAVA_Output.Click += new System.EventHandler(this.mnuPAVAOutput_Click);
      // 
      // toolStripSeparator6
      // 
      this.toolStripSeparator6.Name = "toolStripSeparator6";
      resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
      // 
      // cmsPAVA_Delete
      // 
      this.cmsPAVA_Delete.Name = "cmsPAVA_Delete";
      resources.ApplyResources(this.cmsPAVA_Delete, "cmsPAVA_Delete");
      this.cmsPAVA_Delete.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // cmsPAVA_Insert
      // 
      this.cmsPAVA_Insert.Name = "cmsPAVA_Insert";
      resources.ApplyResources(this.cmsPAVA_Insert, "cmsPAVA_Insert");
      this.cmsPAVA_Insert.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // tmrHint
      // 
      this.tmrHint.Interval = 5000;
      this.tmrHint.Tick += new System.EventHandler(this.tmrHint_Tick);
      // 
      // cmsRFBooster
      // 
      this.cmsRFBooster.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.textManagerToolStripMenuItem,
            this.highlightToolStripMenuItem,
            this.toolStripSeparator7,
            this.deleteToolStripMenuItem,
            this.insertToolStripMenuItem});
      this.cmsRFBooster.Name = "cmsRFBooster";
      resources.ApplyResources(this.cmsRFBooster, "cmsRFBooster");
      // 
      // textManagerToolStripMenuItem
      // 
      this.textManagerToolStripMenuItem.Name = "textManagerToolStripMenuItem";
      resources.ApplyResources(this.textManagerToolStripMenuItem, "textManagerToolStripMenuItem");
      this.textManagerToolStripMenuItem.Click += new System.EventHandler(this.butTxtMgr_Click);
      // 
      // highlightToolStripMenuItem
      // 
      this.highlightToolStripMenuItem.CheckOnClick = true;
      this.highlightToolStripMenuItem.Name = "highlightToolStripMenuItem";
      resources.ApplyResources(this.highlightToolStripMenuItem, "highlightToolStripMenuItem");
      this.highlightToolStripMenuItem.CheckedChanged += new System.EventHandler(this.highlightToolStripMenuItem_CheckedChanged);
      // 
      // toolStripSeparator7
      // 
      this.toolStripSeparator7.Name = "toolStripSeparator7";
      resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
      // 
      // deleteToolStripMenuItem
      // 
      this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
      resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
      this.deleteToolStripMenuItem.Click += new System.EventHandler(this.tsiDeleteDevice_Click);
      // 
      // insertToolStripMenuItem
      // 
      this.insertToolStripMenuItem.Name = "insertToolStripMenuItem";
      resources.ApplyResources(this.insertToolStripMenuItem, "insertToolStripMenuItem");
      this.insertToolStripMenuItem.Click += new System.EventHandler(this.tsiInsertDevice_Click);
      // 
      // TfrmLpDetails
      // 
      this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
      this.Controls.Add(this.tlpLoop);
      this.Controls.Add(this.tlpDeviceControl);
      this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.DoubleBuffered = true;
      this.Name = "TfrmLpDetails";
      resources.ApplyResources(this, "$this");
      this.tlpLoop.ResumeLayout(false);
      this.tlpDeviceControl.ResumeLayout(false);
      this.tlpDeviceControl.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbxDevice)).EndInit();
      this.cmsInputDevice.ResumeLayout(false);
      this.cmsOutputDevice.ResumeLayout(false);
      this.cmsMiscDevice.ResumeLayout(false);
      this.cmsIODevice.ResumeLayout(false);
      this.cmsSdrDevice.ResumeLayout(false);
      this.cmsELPDevice.ResumeLayout(false);
      this.cmsNoDevice.ResumeLayout(false);
      this.cmsRepeater.ResumeLayout(false);
      this.cmsMulti.ResumeLayout(false);
      this.cmsOtherZone.ResumeLayout(false);
      this.cmsFanController.ResumeLayout(false);
      this.cmsPAVA.ResumeLayout(false);
      this.cmsRFBooster.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.TableLayoutPanel tlpLoop;
    private System.Windows.Forms.TableLayoutPanel tlpDeviceControl;
    private System.Windows.Forms.Button butPlaceDevice;
    private System.Windows.Forms.Button butApply;
    private System.Windows.Forms.PictureBox pbxDevice;
    private System.Windows.Forms.Button butChangeZone;
    private System.Windows.Forms.Button butDeleteZone;
    private System.Windows.Forms.Button butNewZone;
    private System.Windows.Forms.ContextMenuStrip cmsInputDevice;
    private System.Windows.Forms.ToolStripMenuItem cmsInput_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsInput_Input;
    private System.Windows.Forms.ToolStripMenuItem cmsInput_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsInput_Insert;
    private System.Windows.Forms.ContextMenuStrip cmsOutputDevice;
    private System.Windows.Forms.ToolStripMenuItem cmsOutput_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsOutput_Output;
    private System.Windows.Forms.ToolStripMenuItem cmsOutput_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsOutput_Insert;
    private System.Windows.Forms.ContextMenuStrip cmsMiscDevice;
    private System.Windows.Forms.ToolStripMenuItem cmsMisc_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsMisc_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsMisc_Insert;
    private System.Windows.Forms.ContextMenuStrip cmsIODevice;
    private System.Windows.Forms.ToolStripMenuItem cmsIO_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsIO_Input;
    private System.Windows.Forms.ToolStripMenuItem cmsIO_Output;
    private System.Windows.Forms.ToolStripMenuItem cmsIO_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsIO_Insert;
    private System.Windows.Forms.ContextMenuStrip cmsSdrDevice;
    private System.Windows.Forms.ToolStripMenuItem cmsSounder_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsSounder_Sounder;
    private System.Windows.Forms.ToolStripMenuItem cmsSounder_Output;
    private System.Windows.Forms.ToolStripMenuItem cmsSounder_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsSounder_Insert;
    private System.Windows.Forms.ContextMenuStrip cmsELPDevice;
    private System.Windows.Forms.ToolStripMenuItem cmsELP_TextManager;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem cmsELP_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsELP_Insert;
    private System.Windows.Forms.ContextMenuStrip cmsNoDevice;
    private System.Windows.Forms.ToolStripMenuItem cmsNoDevice_Remove;
    private System.Windows.Forms.Label lblOption1;
    private System.Windows.Forms.Label lblOption2;
    private System.Windows.Forms.ComboBox cbxOption2;
    private System.Windows.Forms.ComboBox cbxOption1;
    private System.Windows.Forms.Button butTxtMgr;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ComboBox cbxDevice;
    private System.Windows.Forms.ContextMenuStrip cmsRepeater;
    private System.Windows.Forms.ToolStripMenuItem cmsRepeater_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsRepeater_Upload;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem cmsRepeater_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsRepeater_Insert;
    private System.Windows.Forms.FlowLayoutPanel grdDevice;
    private System.Windows.Forms.ContextMenuStrip cmsMulti;
    private System.Windows.Forms.ToolStripMenuItem cmsMulti_Delete;
    private System.Windows.Forms.ContextMenuStrip cmsOtherZone;
    private System.Windows.Forms.ToolStripMenuItem cmsOther_TextManager;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
    private System.Windows.Forms.ToolStripMenuItem cmsOther_Insert;
    private System.Windows.Forms.ToolStripMenuItem cmsOther_MoveIntoThisZone;
    private System.Windows.Forms.ToolStripMenuItem cmsOther_Goto;
    private System.Windows.Forms.Label lblLocation;
    private System.Windows.Forms.ContextMenuStrip cmsFanController;
    private System.Windows.Forms.ToolStripMenuItem cmsFanCtrlr_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsFanCtrlr_Configure;
    private System.Windows.Forms.ToolStripMenuItem cmsFanCtrlr_Upload;
    private System.Windows.Forms.ToolStripMenuItem cmsFanCtrlr_Download;
    private System.Windows.Forms.ToolStripMenuItem cmsFanCtrlr_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsFanCtrlr_Insert;
    private System.Windows.Forms.ContextMenuStrip cmsPAVA;
    private System.Windows.Forms.ToolStripMenuItem cmsPAVA_TextManager;
    private System.Windows.Forms.ToolStripMenuItem cmsPAVA_Output;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem cmsPAVA_Delete;
    private System.Windows.Forms.ToolStripMenuItem cmsPAVA_Insert;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
    private System.Windows.Forms.Timer tmrHint;
    private System.Windows.Forms.ToolStripMenuItem cmsInput_ChangeType;
    private System.Windows.Forms.ToolStripMenuItem cmsLEDRepeaterConfig;
    private System.Windows.Forms.ToolStripMenuItem cmsLEDRepeaterUpload;
    private System.Windows.Forms.ContextMenuStrip cmsRFBooster;
    private System.Windows.Forms.ToolStripMenuItem textManagerToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem insertToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem highlightToolStripMenuItem;
  }
}
