namespace Site_Installer
{
	partial class TfrmChangeZone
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmChangeZone));
			this.butClose = new System.Windows.Forms.Button();
			this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
			this.lvwDest = new System.Windows.Forms.ListView();
			this.cdrDestAddress = new System.Windows.Forms.ColumnHeader();
			this.cdrDestText = new System.Windows.Forms.ColumnHeader();
			this.cdrDestDID = new System.Windows.Forms.ColumnHeader();
			this.lvwSource = new System.Windows.Forms.ListView();
			this.cdrAddress = new System.Windows.Forms.ColumnHeader();
			this.cdrText = new System.Windows.Forms.ColumnHeader();
			this.cdrSourceDID = new System.Windows.Forms.ColumnHeader();
			this.cbxSource = new System.Windows.Forms.ComboBox();
			this.cbxDest = new System.Windows.Forms.ComboBox();
			this.lblSource = new System.Windows.Forms.Label();
			this.lblDest = new System.Windows.Forms.Label();
			this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
			this.butAddSingle = new System.Windows.Forms.Button();
			this.butAddAll = new System.Windows.Forms.Button();
			this.butRemoveSingle = new System.Windows.Forms.Button();
			this.butRemoveAll = new System.Windows.Forms.Button();
			this.tableLayout.SuspendLayout();
			this.tableButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// butClose
			// 
			this.butClose.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.butClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.butClose, "butClose");
			this.butClose.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butClose.Name = "butClose";
			this.butClose.UseVisualStyleBackColor = true;
			// 
			// tableLayout
			// 
			resources.ApplyResources(this.tableLayout, "tableLayout");
			this.tableLayout.Controls.Add(this.butClose, 1, 3);
			this.tableLayout.Controls.Add(this.lvwDest, 2, 2);
			this.tableLayout.Controls.Add(this.lvwSource, 0, 2);
			this.tableLayout.Controls.Add(this.cbxSource, 0, 1);
			this.tableLayout.Controls.Add(this.cbxDest, 2, 1);
			this.tableLayout.Controls.Add(this.lblSource, 0, 0);
			this.tableLayout.Controls.Add(this.lblDest, 2, 0);
			this.tableLayout.Controls.Add(this.tableButtons, 1, 2);
			this.tableLayout.Name = "tableLayout";
			// 
			// lvwDest
			// 
			this.lvwDest.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvwDest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.cdrDestAddress,
			this.cdrDestText,
			this.cdrDestDID});
			resources.ApplyResources(this.lvwDest, "lvwDest");
			this.lvwDest.FullRowSelect = true;
			this.lvwDest.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwDest.HideSelection = false;
			this.lvwDest.Name = "lvwDest";
			this.lvwDest.UseCompatibleStateImageBehavior = false;
			this.lvwDest.View = System.Windows.Forms.View.Details;
			this.lvwDest.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwDest_DragDrop);
			this.lvwDest.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvwSource_DragEnter);
			// 
			// cdrDestAddress
			// 
			resources.ApplyResources(this.cdrDestAddress, "cdrDestAddress");
			// 
			// cdrDestText
			// 
			resources.ApplyResources(this.cdrDestText, "cdrDestText");
			// 
			// cdrDestDID
			// 
			resources.ApplyResources(this.cdrDestDID, "cdrDestDID");
			// 
			// lvwSource
			// 
			this.lvwSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lvwSource.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.cdrAddress,
			this.cdrText,
			this.cdrSourceDID});
			resources.ApplyResources(this.lvwSource, "lvwSource");
			this.lvwSource.FullRowSelect = true;
			this.lvwSource.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwSource.HideSelection = false;
			this.lvwSource.Name = "lvwSource";
			this.lvwSource.UseCompatibleStateImageBehavior = false;
			this.lvwSource.View = System.Windows.Forms.View.Details;
			this.lvwSource.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvwSource_DragDrop);
			this.lvwSource.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvwSource_DragEnter);
			// 
			// cdrAddress
			// 
			resources.ApplyResources(this.cdrAddress, "cdrAddress");
			// 
			// cdrText
			// 
			resources.ApplyResources(this.cdrText, "cdrText");
			// 
			// cdrSourceDID
			// 
			resources.ApplyResources(this.cdrSourceDID, "cdrSourceDID");
			// 
			// cbxSource
			// 
			this.cbxSource.DisplayMember = "ExtendedText";
			resources.ApplyResources(this.cbxSource, "cbxSource");
			this.cbxSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxSource.FormattingEnabled = true;
			this.cbxSource.Name = "cbxSource";
			this.cbxSource.ValueMember = "ZoneID";
			this.cbxSource.SelectedIndexChanged += new System.EventHandler(this.cbxSource_SelectedIndexChanged);
			// 
			// cbxDest
			// 
			this.cbxDest.DisplayMember = "ExtendedText";
			resources.ApplyResources(this.cbxDest, "cbxDest");
			this.cbxDest.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbxDest.FormattingEnabled = true;
			this.cbxDest.Name = "cbxDest";
			this.cbxDest.ValueMember = "ZoneID";
			this.cbxDest.SelectedIndexChanged += new System.EventHandler(this.cbxDest_SelectedIndexChanged);
			// 
			// lblSource
			// 
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.Name = "lblSource";
			// 
			// lblDest
			// 
			resources.ApplyResources(this.lblDest, "lblDest");
			this.lblDest.Name = "lblDest";
			// 
			// tableButtons
			// 
			resources.ApplyResources(this.tableButtons, "tableButtons");
			this.tableButtons.Controls.Add(this.butAddSingle, 0, 0);
			this.tableButtons.Controls.Add(this.butAddAll, 0, 1);
			this.tableButtons.Controls.Add(this.butRemoveSingle, 0, 2);
			this.tableButtons.Controls.Add(this.butRemoveAll, 0, 3);
			this.tableButtons.Name = "tableButtons";
			// 
			// butAddSingle
			// 
			this.butAddSingle.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butAddSingle, "butAddSingle");
			this.butAddSingle.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butAddSingle.Name = "butAddSingle";
			this.butAddSingle.UseVisualStyleBackColor = true;
			this.butAddSingle.Click += new System.EventHandler(this.butAddSingle_Click);
			// 
			// butAddAll
			// 
			this.butAddAll.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butAddAll, "butAddAll");
			this.butAddAll.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butAddAll.Name = "butAddAll";
			this.butAddAll.UseVisualStyleBackColor = true;
			this.butAddAll.Click += new System.EventHandler(this.butAddAll_Click);
			// 
			// butRemoveSingle
			// 
			this.butRemoveSingle.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butRemoveSingle, "butRemoveSingle");
			this.butRemoveSingle.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butRemoveSingle.Name = "butRemoveSingle";
			this.butRemoveSingle.UseVisualStyleBackColor = true;
			this.butRemoveSingle.Click += new System.EventHandler(this.butRemoveSingle_Click);
			// 
			// butRemoveAll
			// 
			this.butRemoveAll.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butRemoveAll, "butRemoveAll");
			this.butRemoveAll.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butRemoveAll.Name = "butRemoveAll";
			this.butRemoveAll.UseVisualStyleBackColor = true;
			this.butRemoveAll.Click += new System.EventHandler(this.butRemoveAll_Click);
			// 
			// TfrmChangeZone
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.tableLayout);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.Name = "TfrmChangeZone";
			this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayout.ResumeLayout(false);
			this.tableLayout.PerformLayout();
			this.tableButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.TableLayoutPanel tableLayout;
		private System.Windows.Forms.Button butClose;
		private System.Windows.Forms.ListView lvwDest;
		private System.Windows.Forms.ListView lvwSource;
		private System.Windows.Forms.Label lblSource;
		private System.Windows.Forms.Label lblDest;
		private System.Windows.Forms.TableLayoutPanel tableButtons;
		private System.Windows.Forms.Button butAddSingle;
		private System.Windows.Forms.Button butAddAll;
		private System.Windows.Forms.ColumnHeader cdrAddress;
		private System.Windows.Forms.ColumnHeader cdrText;
		private System.Windows.Forms.ColumnHeader cdrDestAddress;
		private System.Windows.Forms.ColumnHeader cdrDestText;
		private System.Windows.Forms.ColumnHeader cdrDestDID;
		private System.Windows.Forms.ColumnHeader cdrSourceDID;
		private System.Windows.Forms.Button butRemoveSingle;
		private System.Windows.Forms.Button butRemoveAll;
		private System.Windows.Forms.ComboBox cbxSource;
		private System.Windows.Forms.ComboBox cbxDest;
	}
}
