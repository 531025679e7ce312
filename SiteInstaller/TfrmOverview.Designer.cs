namespace Site_Installer
{
	partial class TfrmOverview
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmOverview));
			this.imgList = new System.Windows.Forms.ImageList(this.components);
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.butDelete = new System.Windows.Forms.Button();
			this.butAdd = new System.Windows.Forms.Button();
			this.trvTree = new System.Windows.Forms.TreeView();
			this.cmsZoneText = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmZoneText = new System.Windows.Forms.ToolStripMenuItem();
			this.tableLayoutPanel1.SuspendLayout();
			this.cmsZoneText.SuspendLayout();
			this.SuspendLayout();
			// 
			// imgList
			// 
			this.imgList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgList.ImageStream")));
			this.imgList.TransparentColor = System.Drawing.Color.Transparent;
			this.imgList.Images.SetKeyName(0, "site");
			this.imgList.Images.SetKeyName(1, "panel");
			this.imgList.Images.SetKeyName(2, "loop");
			this.imgList.Images.SetKeyName(3, "zone");
			this.imgList.Images.SetKeyName(4, "zonegroups");
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.butDelete, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.butAdd, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.trvTree, 0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// butDelete
			// 
			this.butDelete.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butDelete, "butDelete");
			this.butDelete.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butDelete.Name = "butDelete";
			this.butDelete.Tag = "2";
			this.butDelete.UseVisualStyleBackColor = true;
			this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
			// 
			// butAdd
			// 
			this.butAdd.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butAdd, "butAdd");
			this.butAdd.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.butAdd.Name = "butAdd";
			this.butAdd.Tag = "1";
			this.butAdd.UseVisualStyleBackColor = true;
			this.butAdd.Click += new System.EventHandler(this.butAdd_Click);
			// 
			// trvTree
			// 
			this.trvTree.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tableLayoutPanel1.SetColumnSpan(this.trvTree, 2);
			resources.ApplyResources(this.trvTree, "trvTree");
			this.trvTree.HideSelection = false;
			this.trvTree.ImageList = this.imgList;
			this.trvTree.ItemHeight = 28;
			this.trvTree.Name = "trvTree";
			this.trvTree.ShowRootLines = false;
			this.trvTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvTree_AfterSelect);
			this.trvTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trvTree_MouseDown);
			// 
			// cmsZoneText
			// 
			this.cmsZoneText.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmZoneText});
			this.cmsZoneText.Name = "contextMenuStrip1";
			resources.ApplyResources(this.cmsZoneText, "cmsZoneText");
			// 
			// tsmZoneText
			// 
			this.tsmZoneText.Name = "tsmZoneText";
			resources.ApplyResources(this.tsmZoneText, "tsmZoneText");
			this.tsmZoneText.Click += new System.EventHandler(this.tsmZoneText_Click);
			// 
			// TfrmOverview
			// 
			this.BackColor = Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this, "$this");
			this.Name = "TfrmOverview";
			this.tableLayoutPanel1.ResumeLayout(false);
			this.cmsZoneText.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private System.Windows.Forms.ImageList imgList;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TreeView trvTree;
		public System.Windows.Forms.Button butAdd;
		public System.Windows.Forms.Button butDelete;
		private System.Windows.Forms.ContextMenuStrip cmsZoneText;
		private System.Windows.Forms.ToolStripMenuItem tsmZoneText;

	}
}
