namespace Site_Installer
{
	partial class FanControllerPanel
	{
		private System.ComponentModel.IContainer components;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FanControllerPanel));
			this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblType = new System.Windows.Forms.Label();
            this.lblPass2 = new System.Windows.Forms.Label();
            this.lblAddr = new System.Windows.Forms.Label();
            this.lblPass3 = new System.Windows.Forms.Label();
            this.txtPass3 = new System.Windows.Forms.TextBox();
            this.txtPass2 = new System.Windows.Forms.TextBox();
            this.lstType = new System.Windows.Forms.ComboBox();
            this.lstAddr = new System.Windows.Forms.ComboBox();
			this.lblText = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.tblLayout.SuspendLayout();
			this.SuspendLayout();
            // 
            // tblLayout
            // 
            resources.ApplyResources(this.tblLayout, "tblLayout");
            this.tblLayout.Controls.Add(this.lblType, 0, 0);
            this.tblLayout.Controls.Add(this.lblPass2, 2, 0);
            this.tblLayout.Controls.Add(this.lblAddr, 0, 1);
            this.tblLayout.Controls.Add(this.lblPass3, 2, 1);
            this.tblLayout.Controls.Add(this.txtPass3, 3, 1);
            this.tblLayout.Controls.Add(this.txtPass2, 3, 0);
            this.tblLayout.Controls.Add(this.lstType, 1, 0);
            this.tblLayout.Controls.Add(this.lstAddr, 1, 1);
            this.tblLayout.Controls.Add(this.lblText, 0, 2);
            this.tblLayout.Controls.Add(this.txtText, 1, 2);
            this.tblLayout.Name = "tblLayout";
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // lblPass2
            // 
            resources.ApplyResources(this.lblPass2, "lblPass2");
            this.lblPass2.Name = "lblPass2";
            // 
            // lblAddr
            // 
            resources.ApplyResources(this.lblAddr, "lblAddr");
            this.lblAddr.Name = "lblAddr";
            // 
            // lblPass3
            // 
            resources.ApplyResources(this.lblPass3, "lblPass3");
            this.lblPass3.Name = "lblPass3";
            // 
            // txtPass3
            // 
            resources.ApplyResources(this.txtPass3, "txtPass3");
            this.txtPass3.Name = "txtPass3";
            this.txtPass3.TextChanged += new System.EventHandler(this.updateDatabase);
            // 
            // txtPass2
            // 
            resources.ApplyResources(this.txtPass2, "txtPass2");
            this.txtPass2.Name = "txtPass2";
            this.txtPass2.TextChanged += new System.EventHandler(this.updateDatabase);
            // 
            // lstType
            // 
            this.lstType.DisplayMember = "text";
            this.lstType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.lstType, "lstType");
            this.lstType.FormattingEnabled = true;
            this.lstType.Name = "lstType";
            this.lstType.ValueMember = "id";
            this.lstType.SelectedIndexChanged += new System.EventHandler(this.updateDatabase);
            // 
            // lstAddr
            // 
            this.lstAddr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lstAddr.FormattingEnabled = true;
            resources.ApplyResources(this.lstAddr, "lstAddr");
            this.lstAddr.Name = "lstAddr";
            this.lstAddr.SelectedIndexChanged += new System.EventHandler(this.updateDatabase);
            // 
            // lblText
            // 
            resources.ApplyResources(this.lblText, "lblText");
            this.lblText.Name = "lblText";
            // 
            // txtText
            // 
            this.tblLayout.SetColumnSpan(this.txtText, 3);
            resources.ApplyResources(this.txtText, "txtText");
            this.txtText.Name = "txtText";
            this.txtText.TextChanged += new System.EventHandler(this.updateDatabase);
            // 
            // FanControllerPanel
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.tblLayout);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "FanControllerPanel";
            this.tblLayout.ResumeLayout(false);
            this.tblLayout.PerformLayout();
            this.ResumeLayout(false);
		}
        private System.Windows.Forms.TableLayoutPanel tblLayout;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.Label lblPass2;
        private System.Windows.Forms.Label lblAddr;
        private System.Windows.Forms.Label lblPass3;
        private System.Windows.Forms.TextBox txtPass3;
        private System.Windows.Forms.TextBox txtPass2;
        private System.Windows.Forms.ComboBox lstType;
        private System.Windows.Forms.ComboBox lstAddr;
		private System.Windows.Forms.Label lblText;
		private System.Windows.Forms.TextBox txtText;
	}
}
