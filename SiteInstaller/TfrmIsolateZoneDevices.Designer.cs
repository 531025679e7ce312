namespace Site_Installer
{
    partial class TfrmIsolateZoneDevices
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmIsolateZoneDevices));
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.lvwAlloc = new System.Windows.Forms.ListView();
            this.chdAZone = new System.Windows.Forms.ColumnHeader();
            this.chdAName = new System.Windows.Forms.ColumnHeader();
            this.lvwUnAlloc = new System.Windows.Forms.ListView();
            this.chdUZone = new System.Windows.Forms.ColumnHeader();
            this.chdUName = new System.Windows.Forms.ColumnHeader();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.butRemoveSingle = new System.Windows.Forms.Button();
            this.butRemoveAll = new System.Windows.Forms.Button();
            this.butAddSingle = new System.Windows.Forms.Button();
            this.butAddAll = new System.Windows.Forms.Button();
            this.tableLayout.SuspendLayout();
            this.tableButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.label2, 2, 0);
            this.tableLayout.Controls.Add(this.label1, 0, 0);
            this.tableLayout.Controls.Add(this.butOK, 1, 2);
            this.tableLayout.Controls.Add(this.lvwAlloc, 2, 1);
            this.tableLayout.Controls.Add(this.lvwUnAlloc, 0, 1);
            this.tableLayout.Controls.Add(this.tableButtons, 1, 1);
            this.tableLayout.Name = "tableLayout";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // butOK
            // 
            this.butOK.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.butOK, "butOK");
            this.butOK.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butOK.Name = "butOK";
            this.butOK.Tag = "`";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // lvwAlloc
            // 
            this.lvwAlloc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwAlloc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdAZone,
            this.chdAName});
            resources.ApplyResources(this.lvwAlloc, "lvwAlloc");
            this.lvwAlloc.FullRowSelect = true;
            this.lvwAlloc.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwAlloc.HideSelection = false;
            this.lvwAlloc.Name = "lvwAlloc";
            this.lvwAlloc.UseCompatibleStateImageBehavior = false;
            this.lvwAlloc.View = System.Windows.Forms.View.Details;
            // 
            // chdAZone
            // 
            resources.ApplyResources(this.chdAZone, "chdAZone");
            // 
            // chdAName
            // 
            resources.ApplyResources(this.chdAName, "chdAName");
            // 
            // lvwUnAlloc
            // 
            this.lvwUnAlloc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwUnAlloc.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chdUZone,
            this.chdUName});
            resources.ApplyResources(this.lvwUnAlloc, "lvwUnAlloc");
            this.lvwUnAlloc.FullRowSelect = true;
            this.lvwUnAlloc.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwUnAlloc.HideSelection = false;
            this.lvwUnAlloc.Name = "lvwUnAlloc";
            this.lvwUnAlloc.UseCompatibleStateImageBehavior = false;
            this.lvwUnAlloc.View = System.Windows.Forms.View.Details;
            // 
            // chdUZone
            // 
            resources.ApplyResources(this.chdUZone, "chdUZone");
            // 
            // chdUName
            // 
            resources.ApplyResources(this.chdUName, "chdUName");
            // 
            // tableButtons
            // 
            resources.ApplyResources(this.tableButtons, "tableButtons");
            this.tableButtons.Controls.Add(this.butRemoveSingle, 0, 2);
            this.tableButtons.Controls.Add(this.butRemoveAll, 0, 3);
            this.tableButtons.Controls.Add(this.butAddSingle, 0, 0);
            this.tableButtons.Controls.Add(this.butAddAll, 0, 1);
            this.tableButtons.Name = "tableButtons";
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
            this.butRemoveAll.Click += new System.EventHandler(this.butRemove_Click);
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
            // TfrmIsolateZoneDevices
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.tableLayout);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TfrmIsolateZoneDevices";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayout.ResumeLayout(false);
            this.tableLayout.PerformLayout();
            this.tableButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private System.Windows.Forms.TableLayoutPanel tableButtons;
        private System.Windows.Forms.Button butRemoveSingle;
        private System.Windows.Forms.Button butRemoveAll;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.ListView lvwAlloc;
        private System.Windows.Forms.ListView lvwUnAlloc;
        private System.Windows.Forms.ColumnHeader chdAZone;
        private System.Windows.Forms.ColumnHeader chdAName;
        private System.Windows.Forms.ColumnHeader chdUZone;
        private System.Windows.Forms.ColumnHeader chdUName;
        private System.Windows.Forms.Button butAddSingle;
        private System.Windows.Forms.Button butAddAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
