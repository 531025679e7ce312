namespace Site_Installer
{
    partial class TGmnZoneSettings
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TGmnZoneSettings));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGName = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblGNo = new System.Windows.Forms.Label();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.butAutoNumber = new System.Windows.Forms.Button();
            this.butClear = new System.Windows.Forms.Button();
            this.dgvZone = new System.Windows.Forms.DataGridView();
            this.colZID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPanelID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPanelNet = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZnAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvZone)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dgvZone, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblGName, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label3, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblGNo, 3, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblGName
            // 
            resources.ApplyResources(this.lblGName, "lblGName");
            this.lblGName.Name = "lblGName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblGNo
            // 
            resources.ApplyResources(this.lblGNo, "lblGNo");
            this.lblGNo.Name = "lblGNo";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.butAutoNumber, 3, 0);
            this.tableLayoutPanel3.Controls.Add(this.butClear, 1, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // butAutoNumber
            // 
            this.butAutoNumber.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.butAutoNumber, "butAutoNumber");
            this.butAutoNumber.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butAutoNumber.Name = "butAutoNumber";
            this.butAutoNumber.UseVisualStyleBackColor = true;
            this.butAutoNumber.Click += new System.EventHandler(this.butAutoNumber_Click);
            // 
            // butClear
            // 
            this.butClear.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.butClear, "butClear");
            this.butClear.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butClear.Name = "butClear";
            this.butClear.UseVisualStyleBackColor = true;
            this.butClear.Click += new System.EventHandler(this.butClear_Click);
            // 
            // dgvZone
            // 
            this.dgvZone.AllowUserToAddRows = false;
            this.dgvZone.AllowUserToDeleteRows = false;
            this.dgvZone.AllowUserToResizeColumns = false;
            this.dgvZone.AllowUserToResizeRows = false;
            this.dgvZone.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dgvZone.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvZone.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colZID,
            this.colPanelID,
            this.colPName,
            this.colPanelNet,
            this.colRing,
            this.colAddress,
            this.colText,
            this.colZnAddr});
            resources.ApplyResources(this.dgvZone, "dgvZone");
            this.dgvZone.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvZone.MultiSelect = false;
            this.dgvZone.Name = "dgvZone";
            this.dgvZone.RowHeadersVisible = false;
            this.dgvZone.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvZone.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvZone.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvZone_CellValueChanged);
            // 
            // colZID
            // 
            this.colZID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colZID, "colZID");
            this.colZID.Name = "colZID";
            this.colZID.ReadOnly = true;
            // 
            // colPanelID
            // 
            this.colPanelID.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colPanelID, "colPanelID");
            this.colPanelID.Name = "colPanelID";
            this.colPanelID.ReadOnly = true;
            // 
            // colPName
            // 
            this.colPName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colPName, "colPName");
            this.colPName.Name = "colPName";
            this.colPName.ReadOnly = true;
            // 
            // colPanelNet
            // 
            this.colPanelNet.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colPanelNet, "colPanelNet");
            this.colPanelNet.Name = "colPanelNet";
            this.colPanelNet.ReadOnly = true;
            // 
            // colRing
            // 
            this.colRing.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colRing, "colRing");
            this.colRing.Name = "colRing";
            this.colRing.ReadOnly = true;
            // 
            // colAddress
            // 
            this.colAddress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            // 
            // colText
            // 
            this.colText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colText, "colText");
            this.colText.Name = "colText";
            this.colText.ReadOnly = true;
            // 
            // colZnAddr
            // 
            this.colZnAddr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.colZnAddr, "colZnAddr");
            this.colZnAddr.MaxInputLength = 3;
            this.colZnAddr.Name = "colZnAddr";
            // 
            // TGmnZoneSettings
            // 
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "TGmnZoneSettings";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvZone)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblGName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label lblGNo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Button butAutoNumber;
        private System.Windows.Forms.Button butClear;
        private System.Windows.Forms.DataGridView dgvZone;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPanelID;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPanelNet;
        private System.Windows.Forms.DataGridViewTextBoxColumn colRing;
        private System.Windows.Forms.DataGridViewTextBoxColumn colAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn colText;
        private System.Windows.Forms.DataGridViewTextBoxColumn colZnAddr;
    }
}
