using System.Windows.Forms;

namespace Site_Installer
{
    partial class TfrmComSetup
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmComSetup));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblPopupDelay = new System.Windows.Forms.Label();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.cbxPort = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.chkCreateLog = new System.Windows.Forms.CheckBox();
            this.lblScale = new System.Windows.Forms.Label();
            this.numLoopScale = new System.Windows.Forms.NumericUpDown();
            this.chkAllowZoneMove = new System.Windows.Forms.CheckBox();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.lnkColor = new System.Windows.Forms.LinkLabel();
            this.timerPortScan = new System.Windows.Forms.Timer(this.components);
            this.colorBackground = new System.Windows.Forms.ColorDialog();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLoopScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblPopupDelay, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.butCancel, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.butOk, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.cbxPort, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkCreateLog, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblScale, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.numLoopScale, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkAllowZoneMove, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.numericUpDown1, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lnkColor, 0, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblPopupDelay
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblPopupDelay, 2);
            resources.ApplyResources(this.lblPopupDelay, "lblPopupDelay");
            this.lblPopupDelay.Name = "lblPopupDelay";
            // 
            // butCancel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.butCancel, 2);
            this.butCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            this.butCancel.Click += new System.EventHandler(this.butCancel_Click);
            // 
            // butOk
            // 
            this.butOk.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.butOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.butOk, "butOk");
            this.butOk.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butOk.Name = "butOk";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // cbxPort
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.cbxPort, 2);
            resources.ApplyResources(this.cbxPort, "cbxPort");
            this.cbxPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPort.FormattingEnabled = true;
            this.cbxPort.Name = "cbxPort";
            this.cbxPort.Sorted = true;
            this.cbxPort.SelectedIndexChanged += new System.EventHandler(this.cbxPort_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // chkCreateLog
            // 
            resources.ApplyResources(this.chkCreateLog, "chkCreateLog");
            this.chkCreateLog.Checked = global::Site_Installer.Properties.Settings.Default.SerialLog;
            this.tableLayoutPanel1.SetColumnSpan(this.chkCreateLog, 3);
            this.chkCreateLog.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Site_Installer.Properties.Settings.Default, "SerialLog", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCreateLog.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkCreateLog.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkCreateLog.Name = "chkCreateLog";
            this.chkCreateLog.UseVisualStyleBackColor = true;
            // 
            // lblScale
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lblScale, 2);
            resources.ApplyResources(this.lblScale, "lblScale");
            this.lblScale.Name = "lblScale";
            // 
            // numLoopScale
            // 
            this.numLoopScale.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::Site_Installer.Properties.Settings.Default, "LoopScale", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numLoopScale.DecimalPlaces = 2;
            resources.ApplyResources(this.numLoopScale, "numLoopScale");
            this.numLoopScale.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.numLoopScale.Maximum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.numLoopScale.Name = "numLoopScale";
            this.numLoopScale.Value = global::Site_Installer.Properties.Settings.Default.LoopScale;
            // 
            // chkAllowZoneMove
            // 
            resources.ApplyResources(this.chkAllowZoneMove, "chkAllowZoneMove");
            this.chkAllowZoneMove.Checked = global::Site_Installer.Properties.Settings.Default.AllowEasyZoneMove;
            this.chkAllowZoneMove.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tableLayoutPanel1.SetColumnSpan(this.chkAllowZoneMove, 3);
            this.chkAllowZoneMove.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Site_Installer.Properties.Settings.Default, "AllowEasyZoneMove", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllowZoneMove.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAllowZoneMove.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkAllowZoneMove.Name = "chkAllowZoneMove";
            this.chkAllowZoneMove.UseVisualStyleBackColor = true;
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::Site_Installer.Properties.Settings.Default, "DeviceDetailsPopupDelay", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDown1.DecimalPlaces = 1;
            this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Value = global::Site_Installer.Properties.Settings.Default.DeviceDetailsPopupDelay;
            // 
            // lnkColor
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.lnkColor, 3);
            resources.ApplyResources(this.lnkColor, "lnkColor");
            this.lnkColor.LinkColor = System.Drawing.Color.Black;
            this.lnkColor.Name = "lnkColor";
            this.lnkColor.TabStop = true;
            this.lnkColor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkColor_LinkClicked);
            // 
            // timerPortScan
            // 
            this.timerPortScan.Enabled = true;
            this.timerPortScan.Interval = 1000;
            this.timerPortScan.Tick += new System.EventHandler(this.timerPortScan_Tick);
            // 
            // colorBackground
            // 
            this.colorBackground.Color = Properties.Settings.Default.BackgroundColour;
            this.colorBackground.SolidColorOnly = true;
            // 
            // TfrmComSetup
            // 
            this.AcceptButton = this.butOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Properties.Settings.Default.BackgroundColour;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TfrmComSetup";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numLoopScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private TableLayoutPanel tableLayoutPanel1;
        private Button butCancel;
        private Button butOk;
        private ComboBox cbxPort;
        private Label label1;
        private CheckBox chkCreateLog;
        private Timer timerPortScan;
        private Label lblScale;
        private NumericUpDown numLoopScale;
        private CheckBox chkAllowZoneMove;
        private NumericUpDown numericUpDown1;
        private Label lblPopupDelay;
        private ColorDialog colorBackground;
        private LinkLabel lnkColor;
    }
}
