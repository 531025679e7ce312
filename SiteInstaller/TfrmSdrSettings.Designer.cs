namespace Site_Installer
{
	partial class TfrmSdrSettings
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmSdrSettings));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbxTone = new System.Windows.Forms.ComboBox();
			this.cbxVol = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tbxTo = new System.Windows.Forms.NumericUpDown();
			this.tbxFrom = new System.Windows.Forms.NumericUpDown();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbxTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxFrom)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label5, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbxTone, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.cbxVol, 2, 1);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.label4, 2, 2);
			this.tableLayoutPanel1.Controls.Add(this.tbxTo, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.tbxFrom, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.butCancel, 2, 4);
			this.tableLayoutPanel1.Controls.Add(this.butOK, 0, 4);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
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
			// cbxTone
			// 
			resources.ApplyResources(this.cbxTone, "cbxTone");
			this.cbxTone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxTone.FormattingEnabled = true;
			this.cbxTone.Name = "cbxTone";
			// 
			// cbxVol
			// 
			resources.ApplyResources(this.cbxVol, "cbxVol");
			this.cbxVol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxVol.FormattingEnabled = true;
			this.cbxVol.Name = "cbxVol";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// tbxTo
			// 
			resources.ApplyResources(this.tbxTo, "tbxTo");
			this.tbxTo.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
			this.tbxTo.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tbxTo.Name = "tbxTo";
			this.tbxTo.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// tbxFrom
			// 
			resources.ApplyResources(this.tbxFrom, "tbxFrom");
			this.tbxFrom.Maximum = new decimal(new int[] {
            250,
            0,
            0,
            0});
			this.tbxFrom.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.tbxFrom.Name = "tbxFrom";
			this.tbxFrom.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// butCancel
			// 
			this.butCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butCancel.Name = "butCancel";
			this.butCancel.UseVisualStyleBackColor = true;
			// 
			// butOK
			// 
			this.butOK.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.butOK, "butOK");
			this.butOK.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butOK.Name = "butOK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			// 
			// TfrmSdrSettings
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.CancelButton = this.butCancel;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "TfrmSdrSettings";
			this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.tbxTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tbxFrom)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbxTone;
		private System.Windows.Forms.ComboBox cbxVol;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown tbxTo;
		private System.Windows.Forms.NumericUpDown tbxFrom;
	}
}
