namespace Site_Installer
{
    partial class DlgPanelLogViewer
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPanelLogViewer));
            this.grpFilter = new System.Windows.Forms.GroupBox();
            this.pnlDeviceLocation = new System.Windows.Forms.Panel();
            this.cboAddress = new System.Windows.Forms.ComboBox();
            this.cboPanel = new System.Windows.Forms.ComboBox();
            this.cboLoop = new System.Windows.Forms.ComboBox();
            this.cboZone = new System.Windows.Forms.ComboBox();
            this.pnlTimes = new System.Windows.Forms.Panel();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.lblAndTimes = new System.Windows.Forms.Label();
            this.pnlDeviceState = new System.Windows.Forms.Panel();
            this.txtAVState = new System.Windows.Forms.TextBox();
            this.numAVHigh = new System.Windows.Forms.NumericUpDown();
            this.radAVByState = new System.Windows.Forms.RadioButton();
            this.numAVLow = new System.Windows.Forms.NumericUpDown();
            this.radAVByVals = new System.Windows.Forms.RadioButton();
            this.lblAndDeviceState = new System.Windows.Forms.Label();
            this.chkDeviceLocation = new System.Windows.Forms.CheckBox();
            this.txtEventType = new System.Windows.Forms.TextBox();
            this.chkEventType = new System.Windows.Forms.CheckBox();
            this.chkTimes = new System.Windows.Forms.CheckBox();
            this.chkDeviceState = new System.Windows.Forms.CheckBox();
            this.cboDeviceType = new System.Windows.Forms.ComboBox();
            this.chkDeviceType = new System.Windows.Forms.CheckBox();
            this.grpContents = new System.Windows.Forms.GroupBox();
            this.dgvEntries = new System.Windows.Forms.DataGridView();
            this.btOpen = new System.Windows.Forms.Button();
            this.btDownload = new System.Windows.Forms.Button();
            this.colTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEventType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPanel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLoop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeviceState = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpFilter.SuspendLayout();
            this.pnlDeviceLocation.SuspendLayout();
            this.pnlTimes.SuspendLayout();
            this.pnlDeviceState.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAVHigh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAVLow)).BeginInit();
            this.grpContents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntries)).BeginInit();
            this.SuspendLayout();
            // 
            // grpFilter
            // 
            resources.ApplyResources(this.grpFilter, "grpFilter");
            this.grpFilter.Controls.Add(this.pnlDeviceLocation);
            this.grpFilter.Controls.Add(this.pnlTimes);
            this.grpFilter.Controls.Add(this.pnlDeviceState);
            this.grpFilter.Controls.Add(this.chkDeviceLocation);
            this.grpFilter.Controls.Add(this.txtEventType);
            this.grpFilter.Controls.Add(this.chkEventType);
            this.grpFilter.Controls.Add(this.chkTimes);
            this.grpFilter.Controls.Add(this.chkDeviceState);
            this.grpFilter.Controls.Add(this.cboDeviceType);
            this.grpFilter.Controls.Add(this.chkDeviceType);
            this.grpFilter.Name = "grpFilter";
            this.grpFilter.TabStop = false;
            // 
            // pnlDeviceLocation
            // 
            resources.ApplyResources(this.pnlDeviceLocation, "pnlDeviceLocation");
            this.pnlDeviceLocation.Controls.Add(this.cboAddress);
            this.pnlDeviceLocation.Controls.Add(this.cboPanel);
            this.pnlDeviceLocation.Controls.Add(this.cboLoop);
            this.pnlDeviceLocation.Controls.Add(this.cboZone);
            this.pnlDeviceLocation.Name = "pnlDeviceLocation";
            // 
            // cboAddress
            // 
            resources.ApplyResources(this.cboAddress, "cboAddress");
            this.cboAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAddress.FormattingEnabled = true;
            this.cboAddress.Name = "cboAddress";
            this.cboAddress.SelectedIndexChanged += new System.EventHandler(this.someData_Changed);
            // 
            // cboPanel
            // 
            resources.ApplyResources(this.cboPanel, "cboPanel");
            this.cboPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPanel.FormattingEnabled = true;
            this.cboPanel.Name = "cboPanel";
            this.cboPanel.SelectedIndexChanged += new System.EventHandler(this.someData_Changed);
            // 
            // cboLoop
            // 
            resources.ApplyResources(this.cboLoop, "cboLoop");
            this.cboLoop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoop.FormattingEnabled = true;
            this.cboLoop.Name = "cboLoop";
            this.cboLoop.SelectedIndexChanged += new System.EventHandler(this.someData_Changed);
            // 
            // cboZone
            // 
            resources.ApplyResources(this.cboZone, "cboZone");
            this.cboZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboZone.FormattingEnabled = true;
            this.cboZone.Name = "cboZone";
            this.cboZone.SelectedIndexChanged += new System.EventHandler(this.someData_Changed);
            // 
            // pnlTimes
            // 
            resources.ApplyResources(this.pnlTimes, "pnlTimes");
            this.pnlTimes.Controls.Add(this.dtpEnd);
            this.pnlTimes.Controls.Add(this.dtpStart);
            this.pnlTimes.Controls.Add(this.lblAndTimes);
            this.pnlTimes.Name = "pnlTimes";
            // 
            // dtpEnd
            // 
            resources.ApplyResources(this.dtpEnd, "dtpEnd");
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.ValueChanged += new System.EventHandler(this.someData_Changed);
            // 
            // dtpStart
            // 
            resources.ApplyResources(this.dtpStart, "dtpStart");
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ValueChanged += new System.EventHandler(this.someData_Changed);
            // 
            // lblAndTimes
            // 
            resources.ApplyResources(this.lblAndTimes, "lblAndTimes");
            this.lblAndTimes.Name = "lblAndTimes";
            // 
            // pnlDeviceState
            // 
            resources.ApplyResources(this.pnlDeviceState, "pnlDeviceState");
            this.pnlDeviceState.Controls.Add(this.txtAVState);
            this.pnlDeviceState.Controls.Add(this.numAVHigh);
            this.pnlDeviceState.Controls.Add(this.radAVByState);
            this.pnlDeviceState.Controls.Add(this.numAVLow);
            this.pnlDeviceState.Controls.Add(this.radAVByVals);
            this.pnlDeviceState.Controls.Add(this.lblAndDeviceState);
            this.pnlDeviceState.Name = "pnlDeviceState";
            // 
            // txtAVState
            // 
            resources.ApplyResources(this.txtAVState, "txtAVState");
            this.txtAVState.Name = "txtAVState";
            this.txtAVState.TextChanged += new System.EventHandler(this.someData_Changed);
            // 
            // numAVHigh
            // 
            resources.ApplyResources(this.numAVHigh, "numAVHigh");
            this.numAVHigh.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numAVHigh.Name = "numAVHigh";
            this.numAVHigh.Value = new decimal(new int[] { 255, 0, 0, 0 });
            this.numAVHigh.ValueChanged += new System.EventHandler(this.someData_Changed);
            // 
            // radAVByState
            // 
            resources.ApplyResources(this.radAVByState, "radAVByState");
            this.radAVByState.Name = "radAVByState";
            this.radAVByState.UseVisualStyleBackColor = true;
            this.radAVByState.CheckedChanged += new System.EventHandler(this.something_Changed);
            // 
            // numAVLow
            // 
            resources.ApplyResources(this.numAVLow, "numAVLow");
            this.numAVLow.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numAVLow.Name = "numAVLow";
            this.numAVLow.ValueChanged += new System.EventHandler(this.someData_Changed);
            // 
            // radAVByVals
            // 
            resources.ApplyResources(this.radAVByVals, "radAVByVals");
            this.radAVByVals.Checked = true;
            this.radAVByVals.Name = "radAVByVals";
            this.radAVByVals.TabStop = true;
            this.radAVByVals.UseVisualStyleBackColor = true;
            this.radAVByVals.CheckedChanged += new System.EventHandler(this.something_Changed);
            // 
            // lblAndDeviceState
            // 
            resources.ApplyResources(this.lblAndDeviceState, "lblAndDeviceState");
            this.lblAndDeviceState.Name = "lblAndDeviceState";
            // 
            // chkDeviceLocation
            // 
            resources.ApplyResources(this.chkDeviceLocation, "chkDeviceLocation");
            this.chkDeviceLocation.Name = "chkDeviceLocation";
            this.chkDeviceLocation.UseVisualStyleBackColor = true;
            this.chkDeviceLocation.CheckedChanged += new System.EventHandler(this.something_Changed);
            // 
            // txtEventType
            // 
            resources.ApplyResources(this.txtEventType, "txtEventType");
            this.txtEventType.Name = "txtEventType";
            this.txtEventType.TextChanged += new System.EventHandler(this.someData_Changed);
            // 
            // chkEventType
            // 
            resources.ApplyResources(this.chkEventType, "chkEventType");
            this.chkEventType.Name = "chkEventType";
            this.chkEventType.UseVisualStyleBackColor = true;
            this.chkEventType.CheckedChanged += new System.EventHandler(this.something_Changed);
            // 
            // chkTimes
            // 
            resources.ApplyResources(this.chkTimes, "chkTimes");
            this.chkTimes.Name = "chkTimes";
            this.chkTimes.UseVisualStyleBackColor = true;
            this.chkTimes.CheckedChanged += new System.EventHandler(this.something_Changed);
            // 
            // chkDeviceState
            // 
            resources.ApplyResources(this.chkDeviceState, "chkDeviceState");
            this.chkDeviceState.Name = "chkDeviceState";
            this.chkDeviceState.UseVisualStyleBackColor = true;
            this.chkDeviceState.CheckedChanged += new System.EventHandler(this.something_Changed);
            // 
            // cboDeviceType
            // 
            resources.ApplyResources(this.cboDeviceType, "cboDeviceType");
            this.cboDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeviceType.FormattingEnabled = true;
            this.cboDeviceType.Name = "cboDeviceType";
            this.cboDeviceType.SelectedIndexChanged += new System.EventHandler(this.someData_Changed);
            // 
            // chkDeviceType
            // 
            resources.ApplyResources(this.chkDeviceType, "chkDeviceType");
            this.chkDeviceType.Name = "chkDeviceType";
            this.chkDeviceType.UseVisualStyleBackColor = true;
            this.chkDeviceType.CheckedChanged += new System.EventHandler(this.something_Changed);
            // 
            // grpContents
            // 
            resources.ApplyResources(this.grpContents, "grpContents");
            this.grpContents.Controls.Add(this.dgvEntries);
            this.grpContents.Name = "grpContents";
            this.grpContents.TabStop = false;
            // 
            // dgvEntries
            // 
            this.dgvEntries.AllowUserToAddRows = false;
            this.dgvEntries.AllowUserToDeleteRows = false;
            this.dgvEntries.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvEntries, "dgvEntries");
            this.dgvEntries.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvEntries.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTime,
            this.colEventType,
            this.colPanel,
            this.colLoop,
            this.colZone,
            this.colAddress,
            this.colType,
            this.colAV,
            this.colDeviceState,
            this.colText});
            this.dgvEntries.Name = "dgvEntries";
            this.dgvEntries.RowHeadersVisible = false;
            // 
            // btOpen
            // 
            resources.ApplyResources(this.btOpen, "btOpen");
            this.btOpen.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btOpen.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btOpen.Name = "btOpen";
            this.btOpen.UseVisualStyleBackColor = true;
            this.btOpen.Click += new System.EventHandler(this.btOpen_Click);
            // 
            // btDownload
            // 
            resources.ApplyResources(this.btDownload, "btDownload");
            this.btDownload.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btDownload.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btDownload.Name = "btDownload";
            this.btDownload.UseVisualStyleBackColor = true;
            this.btDownload.Click += new System.EventHandler(this.btDownload_Click);
            // 
            // colTime
            // 
            this.colTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colTime.FillWeight = 200F;
            resources.ApplyResources(this.colTime, "colTime");
            this.colTime.Name = "colTime";
            this.colTime.ReadOnly = true;
            // 
            // colEventType
            // 
            this.colEventType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colEventType.FillWeight = 200F;
            resources.ApplyResources(this.colEventType, "colEventType");
            this.colEventType.Name = "colEventType";
            this.colEventType.ReadOnly = true;
            // 
            // colPanel
            // 
            this.colPanel.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colPanel, "colPanel");
            this.colPanel.Name = "colPanel";
            this.colPanel.ReadOnly = true;
            // 
            // colLoop
            // 
            this.colLoop.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colLoop, "colLoop");
            this.colLoop.Name = "colLoop";
            this.colLoop.ReadOnly = true;
            // 
            // colZone
            // 
            this.colZone.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colZone, "colZone");
            this.colZone.Name = "colZone";
            this.colZone.ReadOnly = true;
            // 
            // colAddress
            // 
            this.colAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAddress.FillWeight = 200F;
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            // 
            // colType
            // 
            this.colType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colType.FillWeight = 180F;
            resources.ApplyResources(this.colType, "colType");
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colAV
            // 
            this.colAV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colAV.FillWeight = 200F;
            resources.ApplyResources(this.colAV, "colAV");
            this.colAV.Name = "colAV";
            this.colAV.ReadOnly = true;
            // 
            // colDeviceState
            // 
            this.colDeviceState.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDeviceState.FillWeight = 200F;
            resources.ApplyResources(this.colDeviceState, "colDeviceState");
            this.colDeviceState.Name = "colDeviceState";
            this.colDeviceState.ReadOnly = true;
            // 
            // colText
            // 
            this.colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colText.FillWeight = 200F;
            resources.ApplyResources(this.colText, "colText");
            this.colText.Name = "colText";
            this.colText.ReadOnly = true;
            // 
            // DlgPanelLogViewer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.btDownload);
            this.Controls.Add(this.btOpen);
            this.Controls.Add(this.grpContents);
            this.Controls.Add(this.grpFilter);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "DlgPanelLogViewer";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.grpFilter.ResumeLayout(false);
            this.grpFilter.PerformLayout();
            this.pnlDeviceLocation.ResumeLayout(false);
            this.pnlTimes.ResumeLayout(false);
            this.pnlTimes.PerformLayout();
            this.pnlDeviceState.ResumeLayout(false);
            this.pnlDeviceState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAVHigh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAVLow)).EndInit();
            this.grpContents.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvEntries)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpFilter;
        private System.Windows.Forms.GroupBox grpContents;
        private System.Windows.Forms.Button btOpen;
        private System.Windows.Forms.Button btDownload;
        private System.Windows.Forms.DataGridView dgvEntries;
        private System.Windows.Forms.ComboBox cboDeviceType;
        private System.Windows.Forms.CheckBox chkDeviceType;
        private System.Windows.Forms.Label lblAndDeviceState;
        private System.Windows.Forms.NumericUpDown numAVHigh;
        private System.Windows.Forms.NumericUpDown numAVLow;
        private System.Windows.Forms.CheckBox chkDeviceState;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.CheckBox chkTimes;
        private System.Windows.Forms.TextBox txtEventType;
        private System.Windows.Forms.CheckBox chkEventType;
        private System.Windows.Forms.ComboBox cboAddress;
        private System.Windows.Forms.ComboBox cboZone;
        private System.Windows.Forms.ComboBox cboLoop;
        private System.Windows.Forms.Label lblAndTimes;
        private System.Windows.Forms.ComboBox cboPanel;
        private System.Windows.Forms.CheckBox chkDeviceLocation;
        private System.Windows.Forms.RadioButton radAVByVals;
        private System.Windows.Forms.Panel pnlDeviceLocation;
        private System.Windows.Forms.Panel pnlTimes;
        private System.Windows.Forms.Panel pnlDeviceState;
        private System.Windows.Forms.RadioButton radAVByState;
        private System.Windows.Forms.TextBox txtAVState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEventType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPanel;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLoop;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeviceState;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText;
    }
}
