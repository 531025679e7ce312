namespace Site_Installer
{
    partial class TfrmApplyOutputSetting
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmApplyOutputSetting));
            this.tableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lvwDest = new System.Windows.Forms.ListView();
            this.colLoopDest = new System.Windows.Forms.ColumnHeader();
            this.colAddressDest = new System.Windows.Forms.ColumnHeader();
            this.colZoneDest = new System.Windows.Forms.ColumnHeader();
            this.colTypeDest = new System.Windows.Forms.ColumnHeader();
            this.lvwSource = new System.Windows.Forms.ListView();
            this.colLoopSrc = new System.Windows.Forms.ColumnHeader();
            this.colAddressSrc = new System.Windows.Forms.ColumnHeader();
            this.colZoneSrc = new System.Windows.Forms.ColumnHeader();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.butAddSingle = new System.Windows.Forms.Button();
            this.butAddAll = new System.Windows.Forms.Button();
            this.butRemoveSingle = new System.Windows.Forms.Button();
            this.butRemoveAll = new System.Windows.Forms.Button();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.tableLayout.SuspendLayout();
            this.tableButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            resources.ApplyResources(this.tableLayout, "tableLayout");
            this.tableLayout.Controls.Add(this.lvwDest, 2, 0);
            this.tableLayout.Controls.Add(this.lvwSource, 0, 0);
            this.tableLayout.Controls.Add(this.tableButtons, 1, 0);
            this.tableLayout.Controls.Add(this.butOK, 0, 1);
            this.tableLayout.Controls.Add(this.butCancel, 2, 1);
            this.tableLayout.Name = "tableLayout";
            // 
            // lvwDest
            // 
            this.lvwDest.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwDest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLoopDest,
            this.colAddressDest,
            this.colZoneDest,
            this.colTypeDest});
            resources.ApplyResources(this.lvwDest, "lvwDest");
            this.lvwDest.FullRowSelect = true;
            this.lvwDest.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwDest.Name = "lvwDest";
            this.lvwDest.UseCompatibleStateImageBehavior = false;
            this.lvwDest.View = System.Windows.Forms.View.Details;
            // 
            // colLoopDest
            // 
            resources.ApplyResources(this.colLoopDest, "colLoopDest");
            // 
            // colAddressDest
            // 
            resources.ApplyResources(this.colAddressDest, "colAddressDest");
            // 
            // colZoneDest
            // 
            resources.ApplyResources(this.colZoneDest, "colZoneDest");
            // 
            // colTypeDest
            // 
            resources.ApplyResources(this.colTypeDest, "colTypeDest");
            // 
            // lvwSource
            // 
            this.lvwSource.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwSource.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colLoopSrc,
            this.colAddressSrc,
            this.colZoneSrc,
            this.colType});
            resources.ApplyResources(this.lvwSource, "lvwSource");
            this.lvwSource.FullRowSelect = true;
            this.lvwSource.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwSource.HideSelection = false;
            this.lvwSource.Name = "lvwSource";
            this.lvwSource.UseCompatibleStateImageBehavior = false;
            this.lvwSource.View = System.Windows.Forms.View.Details;
            // 
            // colLoopSrc
            // 
            resources.ApplyResources(this.colLoopSrc, "colLoopSrc");
            // 
            // colAddressSrc
            // 
            resources.ApplyResources(this.colAddressSrc, "colAddressSrc");
            // 
            // colZoneSrc
            // 
            resources.ApplyResources(this.colZoneSrc, "colZoneSrc");
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            // 
            // tableButtons
            // 
            resources.ApplyResources(this.tableButtons, "tableButtons");
            this.tableButtons.Controls.Add(this.butAddSingle, 1, 0);
            this.tableButtons.Controls.Add(this.butAddAll, 1, 1);
            this.tableButtons.Controls.Add(this.butRemoveSingle, 1, 2);
            this.tableButtons.Controls.Add(this.butRemoveAll, 1, 3);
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
            // butCancel
            // 
            this.butCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // TfrmApplyOutputSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayout);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "TfrmApplyOutputSetting";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayout.ResumeLayout(false);
            this.tableButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayout;
        private System.Windows.Forms.ListView lvwDest;
        private System.Windows.Forms.ListView lvwSource;
        private System.Windows.Forms.TableLayoutPanel tableButtons;
        private System.Windows.Forms.Button butAddSingle;
        private System.Windows.Forms.Button butAddAll;
        private System.Windows.Forms.ColumnHeader colLoopSrc;
        private System.Windows.Forms.ColumnHeader colAddressSrc;
        private System.Windows.Forms.ColumnHeader colZoneSrc;
        private System.Windows.Forms.ColumnHeader colLoopDest;
        private System.Windows.Forms.ColumnHeader colAddressDest;
        private System.Windows.Forms.ColumnHeader colZoneDest;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butRemoveSingle;
        private System.Windows.Forms.Button butRemoveAll;
        private System.Windows.Forms.ColumnHeader colTypeDest;
        private System.Windows.Forms.ColumnHeader colType;
    }
}
