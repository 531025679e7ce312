namespace Site_Installer
{
	partial class PanelOutput
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PanelOutput));
			this.grpPanelOutput = new System.Windows.Forms.GroupBox();
			this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
			this.tblDkOptions = new System.Windows.Forms.TableLayoutPanel();
			this.radioDkGlobal = new System.Windows.Forms.RadioButton();
			this.radioDkAnyZone = new System.Windows.Forms.RadioButton();
			this.chkDoubleKnock = new System.Windows.Forms.CheckBox();
			this.pnlOutStyle = new System.Windows.Forms.Panel();
			this.radioPulsing = new System.Windows.Forms.RadioButton();
			this.radioContinuous = new System.Windows.Forms.RadioButton();
			this.pnlDelayCoin = new System.Windows.Forms.Panel();
			this.numDelay = new System.Windows.Forms.NumericUpDown();
			this.lblDelay = new System.Windows.Forms.Label();
			this.pnlList = new System.Windows.Forms.Panel();
			this.btnList = new System.Windows.Forms.Button();
			this.pnlCoincidence = new System.Windows.Forms.Panel();
			this.chkCoincidence = new System.Windows.Forms.CheckBox();
			this.grpPanelOutput.SuspendLayout();
			this.tblLayout.SuspendLayout();
			this.tblDkOptions.SuspendLayout();
			this.pnlOutStyle.SuspendLayout();
			this.pnlDelayCoin.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDelay)).BeginInit();
			this.pnlList.SuspendLayout();
			this.pnlCoincidence.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpPanelOutput
			// 
			this.grpPanelOutput.Controls.Add(this.tblLayout);
			this.grpPanelOutput.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.grpPanelOutput, "grpPanelOutput");
			this.grpPanelOutput.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.grpPanelOutput.Name = "grpPanelOutput";
			this.grpPanelOutput.TabStop = false;
			// 
			// tblLayout
			// 
			resources.ApplyResources(this.tblLayout, "tblLayout");
			this.tblLayout.Controls.Add(this.tblDkOptions, 1, 0);
			this.tblLayout.Controls.Add(this.pnlOutStyle, 0, 0);
			this.tblLayout.Controls.Add(this.pnlDelayCoin, 2, 0);
			this.tblLayout.Controls.Add(this.pnlList, 4, 0);
			this.tblLayout.Controls.Add(this.pnlCoincidence, 3, 0);
			this.tblLayout.Name = "tblLayout";
			// 
			// tblDkOptions
			// 
			resources.ApplyResources(this.tblDkOptions, "tblDkOptions");
			this.tblDkOptions.Controls.Add(this.radioDkGlobal, 0, 1);
			this.tblDkOptions.Controls.Add(this.radioDkAnyZone, 0, 1);
			this.tblDkOptions.Controls.Add(this.chkDoubleKnock, 0, 0);
			this.tblDkOptions.Name = "tblDkOptions";
			// 
			// radioDkGlobal
			// 
			this.radioDkGlobal.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.radioDkGlobal, "radioDkGlobal");
			this.radioDkGlobal.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.radioDkGlobal.Name = "radioDkGlobal";
			this.radioDkGlobal.TabStop = true;
			this.radioDkGlobal.UseVisualStyleBackColor = true;
			this.radioDkGlobal.CheckedChanged += new System.EventHandler(this.optionsChanged);
			// 
			// radioDkAnyZone
			// 
			this.radioDkAnyZone.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.radioDkAnyZone, "radioDkAnyZone");
			this.radioDkAnyZone.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.radioDkAnyZone.Name = "radioDkAnyZone";
			this.radioDkAnyZone.TabStop = true;
			this.radioDkAnyZone.UseVisualStyleBackColor = true;
			this.radioDkAnyZone.CheckedChanged += new System.EventHandler(this.optionsChanged);
			// 
			// chkDoubleKnock
			// 
			resources.ApplyResources(this.chkDoubleKnock, "chkDoubleKnock");
			this.tblDkOptions.SetColumnSpan(this.chkDoubleKnock, 2);
			this.chkDoubleKnock.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkDoubleKnock.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.chkDoubleKnock.Name = "chkDoubleKnock";
			this.chkDoubleKnock.UseVisualStyleBackColor = true;
			this.chkDoubleKnock.CheckedChanged += new System.EventHandler(this.optionsChanged);
			// 
			// pnlOutStyle
			// 
			this.pnlOutStyle.Controls.Add(this.radioPulsing);
			this.pnlOutStyle.Controls.Add(this.radioContinuous);
			resources.ApplyResources(this.pnlOutStyle, "pnlOutStyle");
			this.pnlOutStyle.Name = "pnlOutStyle";
			// 
			// radioPulsing
			// 
			resources.ApplyResources(this.radioPulsing, "radioPulsing");
			this.radioPulsing.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.radioPulsing.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.radioPulsing.Name = "radioPulsing";
			this.radioPulsing.UseVisualStyleBackColor = true;
			this.radioPulsing.CheckedChanged += new System.EventHandler(this.contPulseChange);
			// 
			// radioContinuous
			// 
			resources.ApplyResources(this.radioContinuous, "radioContinuous");
			this.radioContinuous.Checked = true;
			this.radioContinuous.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.radioContinuous.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.radioContinuous.Name = "radioContinuous";
			this.radioContinuous.TabStop = true;
			this.radioContinuous.UseVisualStyleBackColor = true;
			this.radioContinuous.CheckedChanged += new System.EventHandler(this.contPulseChange);
			// 
			// pnlDelayCoin
			// 
			this.pnlDelayCoin.Controls.Add(this.numDelay);
			this.pnlDelayCoin.Controls.Add(this.lblDelay);
			resources.ApplyResources(this.pnlDelayCoin, "pnlDelayCoin");
			this.pnlDelayCoin.Name = "pnlDelayCoin";
			// 
			// numDelay
			// 
			resources.ApplyResources(this.numDelay, "numDelay");
			this.numDelay.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
			this.numDelay.Name = "numDelay";
			this.numDelay.ValueChanged += new System.EventHandler(this.optionsChanged);
			// 
			// lblDelay
			// 
			resources.ApplyResources(this.lblDelay, "lblDelay");
			this.lblDelay.Name = "lblDelay";
			// 
			// pnlList
			// 
			this.pnlList.Controls.Add(this.btnList);
			resources.ApplyResources(this.pnlList, "pnlList");
			this.pnlList.Name = "pnlList";
			// 
			// btnList
			// 
			this.btnList.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.btnList, "btnList");
			this.btnList.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.btnList.Name = "btnList";
			this.btnList.UseVisualStyleBackColor = true;
			this.btnList.Click += new System.EventHandler(this.btnList_Clicked);
			// 
			// pnlCoincidence
			// 
			this.pnlCoincidence.Controls.Add(this.chkCoincidence);
			resources.ApplyResources(this.pnlCoincidence, "pnlCoincidence");
			this.pnlCoincidence.Name = "pnlCoincidence";
			// 
			// chkCoincidence
			// 
			resources.ApplyResources(this.chkCoincidence, "chkCoincidence");
			this.chkCoincidence.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.chkCoincidence.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.chkCoincidence.Name = "chkCoincidence";
			this.chkCoincidence.UseVisualStyleBackColor = true;
			this.chkCoincidence.CheckedChanged += new System.EventHandler(this.optionsChanged);
			// 
			// PanelOutput
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.grpPanelOutput);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Name = "PanelOutput";
			this.grpPanelOutput.ResumeLayout(false);
			this.tblLayout.ResumeLayout(false);
			this.tblDkOptions.ResumeLayout(false);
			this.tblDkOptions.PerformLayout();
			this.pnlOutStyle.ResumeLayout(false);
			this.pnlOutStyle.PerformLayout();
			this.pnlDelayCoin.ResumeLayout(false);
			this.pnlDelayCoin.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDelay)).EndInit();
			this.pnlList.ResumeLayout(false);
			this.pnlCoincidence.ResumeLayout(false);
			this.pnlCoincidence.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox grpPanelOutput;
		private System.Windows.Forms.TableLayoutPanel tblLayout;
		private System.Windows.Forms.Panel pnlOutStyle;
		private System.Windows.Forms.RadioButton radioPulsing;
		private System.Windows.Forms.RadioButton radioContinuous;
		private System.Windows.Forms.RadioButton radioDkAnyZone;
		private System.Windows.Forms.RadioButton radioDkGlobal;
		private System.Windows.Forms.CheckBox chkDoubleKnock;
		private System.Windows.Forms.Panel pnlDelayCoin;
		private System.Windows.Forms.Label lblDelay;
		private System.Windows.Forms.NumericUpDown numDelay;
		private System.Windows.Forms.Panel pnlList;
		private System.Windows.Forms.Button btnList;
		private System.Windows.Forms.Panel pnlCoincidence;
		private System.Windows.Forms.CheckBox chkCoincidence;
		private System.Windows.Forms.TableLayoutPanel tblDkOptions;
	}
}
