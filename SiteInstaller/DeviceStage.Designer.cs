namespace Site_Installer
{
    partial class DeviceStage
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceStage));
            this.grpDevStage = new System.Windows.Forms.GroupBox();
            this.tabOptions = new System.Windows.Forms.TableLayoutPanel();
            this.grpContPulse = new System.Windows.Forms.GroupBox();
            this.radPulsing = new System.Windows.Forms.RadioButton();
            this.radCont = new System.Windows.Forms.RadioButton();
            this.chkDoubleKnock = new System.Windows.Forms.CheckBox();
            this.chkMCP = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblDelay = new System.Windows.Forms.Label();
            this.numDelay = new System.Windows.Forms.NumericUpDown();
            this.btnAllocDevs = new System.Windows.Forms.Button();
            this.chkDepC = new System.Windows.Forms.CheckBox();
            this.grpTrigger = new System.Windows.Forms.GroupBox();
            this.tblTriggers = new System.Windows.Forms.TableLayoutPanel();
            this.radTrigPanel = new System.Windows.Forms.RadioButton();
            this.radTrigAddress = new System.Windows.Forms.RadioButton();
            this.radTrigZoneGroup = new System.Windows.Forms.RadioButton();
            this.radTrigGlobal = new System.Windows.Forms.RadioButton();
            this.radTrigAnyZone2Dev = new System.Windows.Forms.RadioButton();
            this.grpDevStage.SuspendLayout();
            this.tabOptions.SuspendLayout();
            this.grpContPulse.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numDelay)).BeginInit();
            this.grpTrigger.SuspendLayout();
            this.tblTriggers.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDevStage
            // 
            this.grpDevStage.CausesValidation = false;
            this.grpDevStage.Controls.Add(this.tabOptions);
            this.grpDevStage.Controls.Add(this.grpTrigger);
            this.grpDevStage.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.grpDevStage, "grpDevStage");
            this.grpDevStage.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpDevStage.Name = "grpDevStage";
            this.grpDevStage.TabStop = false;
            // 
            // tabOptions
            // 
            this.tabOptions.CausesValidation = false;
            resources.ApplyResources(this.tabOptions, "tabOptions");
            this.tabOptions.Controls.Add(this.grpContPulse, 0, 0);
            this.tabOptions.Controls.Add(this.chkDoubleKnock, 1, 0);
            this.tabOptions.Controls.Add(this.chkMCP, 3, 0);
            this.tabOptions.Controls.Add(this.panel1, 2, 0);
            this.tabOptions.Controls.Add(this.btnAllocDevs, 5, 0);
            this.tabOptions.Controls.Add(this.chkDepC, 4, 0);
            this.tabOptions.Name = "tabOptions";
            // 
            // grpContPulse
            // 
            this.grpContPulse.CausesValidation = false;
            this.grpContPulse.Controls.Add(this.radPulsing);
            this.grpContPulse.Controls.Add(this.radCont);
            resources.ApplyResources(this.grpContPulse, "grpContPulse");
            this.grpContPulse.Name = "grpContPulse";
            this.grpContPulse.TabStop = false;
            // 
            // radPulsing
            // 
            resources.ApplyResources(this.radPulsing, "radPulsing");
            this.radPulsing.CausesValidation = false;
            this.radPulsing.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radPulsing.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.radPulsing.Name = "radPulsing";
            this.radPulsing.TabStop = true;
            this.radPulsing.UseVisualStyleBackColor = true;
            this.radPulsing.CheckedChanged += new System.EventHandler(this.optionChanged);
            // 
            // radCont
            // 
            resources.ApplyResources(this.radCont, "radCont");
            this.radCont.CausesValidation = false;
            this.radCont.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radCont.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.radCont.Name = "radCont";
            this.radCont.TabStop = true;
            this.radCont.UseVisualStyleBackColor = true;
            this.radCont.CheckedChanged += new System.EventHandler(this.optionChanged);
            // 
            // chkDoubleKnock
            // 
            resources.ApplyResources(this.chkDoubleKnock, "chkDoubleKnock");
            this.chkDoubleKnock.CausesValidation = false;
            this.chkDoubleKnock.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkDoubleKnock.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkDoubleKnock.Name = "chkDoubleKnock";
            this.chkDoubleKnock.UseVisualStyleBackColor = true;
            this.chkDoubleKnock.CheckedChanged += new System.EventHandler(this.chkDoubleKnock_CheckedChanged);
            // 
            // chkMCP
            // 
            resources.ApplyResources(this.chkMCP, "chkMCP");
            this.chkMCP.CausesValidation = false;
            this.chkMCP.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkMCP.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkMCP.Name = "chkMCP";
            this.chkMCP.UseVisualStyleBackColor = true;
            this.chkMCP.CheckedChanged += new System.EventHandler(this.optionChanged);
            // 
            // panel1
            // 
            this.panel1.CausesValidation = false;
            this.panel1.Controls.Add(this.lblDelay);
            this.panel1.Controls.Add(this.numDelay);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblDelay
            // 
            this.lblDelay.CausesValidation = false;
            resources.ApplyResources(this.lblDelay, "lblDelay");
            this.lblDelay.Name = "lblDelay";
            // 
            // numDelay
            // 
            this.numDelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numDelay.CausesValidation = false;
            resources.ApplyResources(this.numDelay, "numDelay");
            this.numDelay.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.numDelay.Name = "numDelay";
            this.numDelay.ValueChanged += new System.EventHandler(this.optionChanged);
            // 
            // btnAllocDevs
            // 
            this.btnAllocDevs.CausesValidation = false;
            this.btnAllocDevs.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.btnAllocDevs, "btnAllocDevs");
            this.btnAllocDevs.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btnAllocDevs.Name = "btnAllocDevs";
            this.btnAllocDevs.UseVisualStyleBackColor = true;
            this.btnAllocDevs.Click += new System.EventHandler(this.btnAllocDevs_Click);
            // 
            // chkDepC
            // 
            resources.ApplyResources(this.chkDepC, "chkDepC");
            this.chkDepC.CausesValidation = false;
            this.chkDepC.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkDepC.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkDepC.Name = "chkDepC";
            this.chkDepC.UseVisualStyleBackColor = true;
            this.chkDepC.CheckedChanged += new System.EventHandler(this.chkDepC_CheckedChanged);
            // 
            // grpTrigger
            // 
            this.grpTrigger.CausesValidation = false;
            this.grpTrigger.Controls.Add(this.tblTriggers);
            this.grpTrigger.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.grpTrigger, "grpTrigger");
            this.grpTrigger.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpTrigger.Name = "grpTrigger";
            this.grpTrigger.TabStop = false;
            // 
            // tblTriggers
            // 
            this.tblTriggers.CausesValidation = false;
            resources.ApplyResources(this.tblTriggers, "tblTriggers");
            this.tblTriggers.Controls.Add(this.radTrigPanel, 0, 0);
            this.tblTriggers.Controls.Add(this.radTrigAddress, 1, 0);
            this.tblTriggers.Controls.Add(this.radTrigZoneGroup, 2, 0);
            this.tblTriggers.Controls.Add(this.radTrigGlobal, 3, 0);
            this.tblTriggers.Controls.Add(this.radTrigAnyZone2Dev, 4, 0);
            this.tblTriggers.Name = "tblTriggers";
            // 
            // radTrigPanel
            // 
            resources.ApplyResources(this.radTrigPanel, "radTrigPanel");
            this.radTrigPanel.CausesValidation = false;
            this.radTrigPanel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radTrigPanel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.radTrigPanel.Name = "radTrigPanel";
            this.radTrigPanel.TabStop = true;
            this.radTrigPanel.UseVisualStyleBackColor = true;
            this.radTrigPanel.CheckedChanged += new System.EventHandler(this.triggerChanged);
            // 
            // radTrigAddress
            // 
            resources.ApplyResources(this.radTrigAddress, "radTrigAddress");
            this.radTrigAddress.CausesValidation = false;
            this.radTrigAddress.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radTrigAddress.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.radTrigAddress.Name = "radTrigAddress";
            this.radTrigAddress.TabStop = true;
            this.radTrigAddress.UseVisualStyleBackColor = true;
            this.radTrigAddress.CheckedChanged += new System.EventHandler(this.triggerChanged);
            // 
            // radTrigZoneGroup
            // 
            resources.ApplyResources(this.radTrigZoneGroup, "radTrigZoneGroup");
            this.radTrigZoneGroup.CausesValidation = false;
            this.radTrigZoneGroup.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radTrigZoneGroup.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.radTrigZoneGroup.Name = "radTrigZoneGroup";
            this.radTrigZoneGroup.TabStop = true;
            this.radTrigZoneGroup.UseVisualStyleBackColor = true;
            this.radTrigZoneGroup.CheckedChanged += new System.EventHandler(this.triggerChanged);
            // 
            // radTrigGlobal
            // 
            resources.ApplyResources(this.radTrigGlobal, "radTrigGlobal");
            this.radTrigGlobal.CausesValidation = false;
            this.radTrigGlobal.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radTrigGlobal.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.radTrigGlobal.Name = "radTrigGlobal";
            this.radTrigGlobal.TabStop = true;
            this.radTrigGlobal.UseVisualStyleBackColor = true;
            this.radTrigGlobal.CheckedChanged += new System.EventHandler(this.triggerChanged);
            // 
            // radTrigAnyZone2Dev
            // 
            resources.ApplyResources(this.radTrigAnyZone2Dev, "radTrigAnyZone2Dev");
            this.radTrigAnyZone2Dev.CausesValidation = false;
            this.radTrigAnyZone2Dev.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.radTrigAnyZone2Dev.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.radTrigAnyZone2Dev.Name = "radTrigAnyZone2Dev";
            this.radTrigAnyZone2Dev.TabStop = true;
            this.radTrigAnyZone2Dev.UseVisualStyleBackColor = true;
            this.radTrigAnyZone2Dev.CheckedChanged += new System.EventHandler(this.triggerChanged);
            // 
            // DeviceStage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDevStage);
            this.Name = "DeviceStage";
            this.grpDevStage.ResumeLayout(false);
            this.tabOptions.ResumeLayout(false);
            this.tabOptions.PerformLayout();
            this.grpContPulse.ResumeLayout(false);
            this.grpContPulse.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numDelay)).EndInit();
            this.grpTrigger.ResumeLayout(false);
            this.tblTriggers.ResumeLayout(false);
            this.tblTriggers.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpDevStage;
        private System.Windows.Forms.GroupBox grpTrigger;
        private System.Windows.Forms.TableLayoutPanel tblTriggers;
        private System.Windows.Forms.TableLayoutPanel tabOptions;
        private System.Windows.Forms.RadioButton radTrigPanel;
        private System.Windows.Forms.RadioButton radTrigAddress;
        private System.Windows.Forms.RadioButton radTrigZoneGroup;
        private System.Windows.Forms.RadioButton radTrigGlobal;
        private System.Windows.Forms.RadioButton radTrigAnyZone2Dev;
        private System.Windows.Forms.GroupBox grpContPulse;
        private System.Windows.Forms.RadioButton radPulsing;
        private System.Windows.Forms.RadioButton radCont;
        private System.Windows.Forms.CheckBox chkDoubleKnock;
        private System.Windows.Forms.CheckBox chkMCP;
        private System.Windows.Forms.CheckBox chkDepC;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblDelay;
        private System.Windows.Forms.NumericUpDown numDelay;
        private System.Windows.Forms.Button btnAllocDevs;
    }
}
