namespace Site_Installer
{
	partial class ConfigCheckResults
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.DataGridView gridResults;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.DataGridViewImageColumn IconPic;
		private System.Windows.Forms.DataGridViewTextBoxColumn Check;
		private System.Windows.Forms.DataGridViewTextBoxColumn Message;
		private System.Windows.Forms.DataGridViewTextBoxColumn Component;
		private System.Windows.Forms.Button btnCancel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigCheckResults));
			this.gridResults = new System.Windows.Forms.DataGridView();
			this.IconPic = new System.Windows.Forms.DataGridViewImageColumn();
			this.Check = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Component = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridResults
			// 
			this.gridResults.AllowUserToAddRows = false;
			this.gridResults.AllowUserToDeleteRows = false;
			this.gridResults.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.gridResults.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.gridResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.IconPic,
            this.Check,
            this.Message,
            this.Component});
			resources.ApplyResources(this.gridResults, "gridResults");
			this.gridResults.Name = "gridResults";
			this.gridResults.RowHeadersVisible = false;
			this.gridResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			// 
			// IconPic
			// 
			this.IconPic.HeaderText = global::Site_Installer.Properties.Report.ReportPrefix;
			this.IconPic.Name = "IconPic";
			this.IconPic.ReadOnly = true;
			resources.ApplyResources(this.IconPic, "IconPic");
			// 
			// Check
			// 
			resources.ApplyResources(this.Check, "Check");
			this.Check.Name = "Check";
			this.Check.ReadOnly = true;
			// 
			// Message
			// 
			resources.ApplyResources(this.Message, "Message");
			this.Message.Name = "Message";
			this.Message.ReadOnly = true;
			// 
			// Component
			// 
			resources.ApplyResources(this.Component, "Component");
			this.Component.Name = "Component";
			this.Component.ReadOnly = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnOK);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// btnCancel
			// 
			this.btnCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// ConfigCheckResults
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.gridResults);
			this.Controls.Add(this.panel1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Name = "ConfigCheckResults";
			this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.gridResults)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion Designer
	}
}
