namespace Site_Installer
{
    partial class TfrmAllocation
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmAllocation));
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.tableButtons = new System.Windows.Forms.TableLayoutPanel();
            this.butRemoveAll = new System.Windows.Forms.Button();
            this.butAddSingle = new System.Windows.Forms.Button();
            this.butAddAll = new System.Windows.Forms.Button();
            this.butRemoveSingle = new System.Windows.Forms.Button();
            this.lvwDest = new System.Windows.Forms.ListView();
            this.colDestNo = new System.Windows.Forms.ColumnHeader();
            this.colDestText = new System.Windows.Forms.ColumnHeader();
            this.lvwSource = new System.Windows.Forms.ListView();
            this.colSrcNo = new System.Windows.Forms.ColumnHeader();
            this.colSrcText = new System.Windows.Forms.ColumnHeader();
            this.lblSource = new System.Windows.Forms.Label();
            this.lblDest = new System.Windows.Forms.Label();
            this.pnlSummary = new System.Windows.Forms.Panel();
            this.tableSummary = new System.Windows.Forms.TableLayoutPanel();
            this.pbxDevice = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.tbxZone = new System.Windows.Forms.TextBox();
            this.tbxLoop = new System.Windows.Forms.TextBox();
            this.tbxAddress = new System.Windows.Forms.TextBox();
            this.tbxType = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableButtons.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            this.tableSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDevice)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.butCancel, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.butOk, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.tableButtons, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.lvwDest, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.lvwSource, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.lblSource, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblDest, 2, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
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
            // tableButtons
            // 
            resources.ApplyResources(this.tableButtons, "tableButtons");
            this.tableButtons.Controls.Add(this.butRemoveAll, 0, 3);
            this.tableButtons.Controls.Add(this.butAddSingle, 0, 0);
            this.tableButtons.Controls.Add(this.butAddAll, 0, 1);
            this.tableButtons.Controls.Add(this.butRemoveSingle, 0, 2);
            this.tableButtons.Name = "tableButtons";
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
            // butRemoveSingle
            // 
            this.butRemoveSingle.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.butRemoveSingle, "butRemoveSingle");
            this.butRemoveSingle.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butRemoveSingle.Name = "butRemoveSingle";
            this.butRemoveSingle.UseVisualStyleBackColor = true;
            this.butRemoveSingle.Click += new System.EventHandler(this.butRemoveSingle_Click);
            // 
            // lvwDest
            // 
            this.lvwDest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwDest.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDestNo,
            this.colDestText});
            resources.ApplyResources(this.lvwDest, "lvwDest");
            this.lvwDest.FullRowSelect = true;
            this.lvwDest.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwDest.Name = "lvwDest";
            this.lvwDest.UseCompatibleStateImageBehavior = false;
            this.lvwDest.View = System.Windows.Forms.View.Details;
            // 
            // lvwSource
            // 
            this.lvwSource.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvwSource.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colSrcNo,
            this.colSrcText});
            resources.ApplyResources(this.lvwSource, "lvwSource");
            this.lvwSource.FullRowSelect = true;
            this.lvwSource.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvwSource.Name = "lvwSource";
            this.lvwSource.UseCompatibleStateImageBehavior = false;
            this.lvwSource.View = System.Windows.Forms.View.Details;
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
            // pnlSummary
            // 
            this.pnlSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSummary.Controls.Add(this.tableSummary);
            resources.ApplyResources(this.pnlSummary, "pnlSummary");
            this.pnlSummary.Name = "pnlSummary";
            // 
            // tableSummary
            // 
            resources.ApplyResources(this.tableSummary, "tableSummary");
            this.tableSummary.Controls.Add(this.pbxDevice, 0, 0);
            this.tableSummary.Controls.Add(this.label1, 1, 0);
            this.tableSummary.Controls.Add(this.label2, 3, 0);
            this.tableSummary.Controls.Add(this.label3, 1, 1);
            this.tableSummary.Controls.Add(this.label4, 3, 1);
            this.tableSummary.Controls.Add(this.tbxZone, 2, 1);
            this.tableSummary.Controls.Add(this.tbxLoop, 4, 1);
            this.tableSummary.Controls.Add(this.tbxAddress, 2, 0);
            this.tableSummary.Controls.Add(this.tbxType, 4, 0);
            this.tableSummary.Name = "tableSummary";
            // 
            // pbxDevice
            // 
            resources.ApplyResources(this.pbxDevice, "pbxDevice");
            this.pbxDevice.Name = "pbxDevice";
            this.tableSummary.SetRowSpan(this.pbxDevice, 2);
            this.pbxDevice.TabStop = false;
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
            // tbxZone
            // 
            this.tbxZone.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tbxZone.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxZone, "tbxZone");
            this.tbxZone.Name = "tbxZone";
            this.tbxZone.ReadOnly = true;
            // 
            // tbxLoop
            // 
            this.tbxLoop.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tbxLoop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxLoop, "tbxLoop");
            this.tbxLoop.Name = "tbxLoop";
            this.tbxLoop.ReadOnly = true;
            // 
            // tbxAddress
            // 
            this.tbxAddress.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tbxAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxAddress, "tbxAddress");
            this.tbxAddress.Name = "tbxAddress";
            this.tbxAddress.ReadOnly = true;
            // 
            // tbxType
            // 
            this.tbxType.BackColor = System.Drawing.Color.LightSteelBlue;
            this.tbxType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbxType, "tbxType");
            this.tbxType.Name = "tbxType";
            this.tbxType.ReadOnly = true;
            // 
            // TfrmAllocation
            // 
            this.AcceptButton = this.butOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.pnlSummary);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TfrmAllocation";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableButtons.ResumeLayout(false);
            this.pnlSummary.ResumeLayout(false);
            this.tableSummary.ResumeLayout(false);
            this.tableSummary.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxDevice)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableButtons;
        private System.Windows.Forms.Button butRemoveAll;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Button butOk;
        private System.Windows.Forms.ListView lvwDest;
        private System.Windows.Forms.ListView lvwSource;
        private System.Windows.Forms.Panel pnlSummary;
        private System.Windows.Forms.TableLayoutPanel tableSummary;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbxZone;
        private System.Windows.Forms.TextBox tbxLoop;
        private System.Windows.Forms.PictureBox pbxDevice;
        private System.Windows.Forms.ColumnHeader colDestNo;
        private System.Windows.Forms.ColumnHeader colDestText;
        private System.Windows.Forms.ColumnHeader colSrcNo;
        private System.Windows.Forms.ColumnHeader colSrcText;
        private System.Windows.Forms.Button butAddSingle;
        private System.Windows.Forms.Button butAddAll;
        private System.Windows.Forms.Button butRemoveSingle;
        private System.Windows.Forms.Label lblSource;
        private System.Windows.Forms.Label lblDest;
        private System.Windows.Forms.TextBox tbxAddress;
        private System.Windows.Forms.TextBox tbxType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
