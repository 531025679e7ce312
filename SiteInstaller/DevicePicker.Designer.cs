namespace Site_Installer
{
	partial class DevicePicker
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

		private void InitializeComponent()
		{
			this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
			this.lstPanel = new System.Windows.Forms.ComboBox();
			this.lstLoop = new System.Windows.Forms.ComboBox();
			this.lstAddress = new System.Windows.Forms.ComboBox();
			this.tblLayout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tblLayout
			// 
			this.tblLayout.ColumnCount = 3;
			this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
			this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47F));
			this.tblLayout.Controls.Add(this.lstPanel, 0, 0);
			this.tblLayout.Controls.Add(this.lstLoop, 1, 0);
			this.tblLayout.Controls.Add(this.lstAddress, 2, 0);
			this.tblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tblLayout.Location = new System.Drawing.Point(0, 0);
			this.tblLayout.Name = "tblLayout";
			this.tblLayout.RowCount = 1;
			this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tblLayout.Size = new System.Drawing.Size(587, 27);
			this.tblLayout.TabIndex = 0;
			// 
			// lstPanel
			// 
			this.lstPanel.DisplayMember = "name";
			this.lstPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstPanel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstPanel.FormattingEnabled = true;
			this.lstPanel.Location = new System.Drawing.Point(3, 3);
			this.lstPanel.Name = "lstPanel";
			this.lstPanel.Size = new System.Drawing.Size(187, 21);
			this.lstPanel.TabIndex = 0;
			this.lstPanel.ValueMember = "address";
			this.lstPanel.SelectedIndexChanged += new System.EventHandler(this.lstPanel_SelectedIndexChanged);
			// 
			// lstLoop
			// 
			this.lstLoop.DisplayMember = "loopnumber";
			this.lstLoop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstLoop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstLoop.FormattingEnabled = true;
			this.lstLoop.Location = new System.Drawing.Point(196, 3);
			this.lstLoop.Name = "lstLoop";
			this.lstLoop.Size = new System.Drawing.Size(111, 21);
			this.lstLoop.TabIndex = 1;
			this.lstLoop.ValueMember = "loopnumber";
			this.lstLoop.SelectedIndexChanged += new System.EventHandler(this.lstLoop_SelectedIndexChanged);
			// 
			// lstAddress
			// 
			this.lstAddress.DisplayMember = "devicetext";
			this.lstAddress.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstAddress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstAddress.FormattingEnabled = true;
			this.lstAddress.Location = new System.Drawing.Point(313, 3);
			this.lstAddress.Name = "lstAddress";
			this.lstAddress.Size = new System.Drawing.Size(271, 21);
			this.lstAddress.TabIndex = 2;
			this.lstAddress.ValueMember = "address";
			this.lstAddress.SelectedIndexChanged += new System.EventHandler(this.lstAddress_SelectedIndexChanged);
			// 
			// DevicePicker
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.tblLayout);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.Name = "DevicePicker";
			this.Size = new System.Drawing.Size(587, 27);
			this.tblLayout.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tblLayout;
		private System.Windows.Forms.ComboBox lstPanel;
		private System.Windows.Forms.ComboBox lstLoop;
		private System.Windows.Forms.ComboBox lstAddress;
	}
}
