/*
 * Edits the conventional sounder products and quantities stored for one panel in
 * tblConvSounderProds. The constructor loads the sounder products that match the panel's family
 * into a cache and into the combo column, then loads the saved rows. Adding, deleting and editing
 * cells each write at once through the transaction passed to the constructor; no code here commits
 * or rolls it back. The combo items and mProductsCache are filled in the same order, and xAdd
 * relies on a combo item's index being the index of its product in the cache.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Lorletor.Utils;

namespace Site_Installer.LoopCalc
{
    public class DlgConvSounders : Form
    {
        /// <summary>
        /// One saved row: its ConvSounderID, the product code and the quantity.
        /// </summary>
        public class SounderProduct
        {
            public int ID = 0;
            public string ProductCode = "";
            public int Amount = 0;
        }
        /// <summary>
        /// Every command in the dialog runs in this caller-owned transaction.
        /// </summary>
        IDbTransaction tx;
        Lorletor.Panels.UK.PanelBase mPanel;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.GroupBox grpProducts;
        private System.Windows.Forms.DataGridView dgvProducts;
        private System.Windows.Forms.Button btAdd;
        private System.Windows.Forms.Button btDelete;
        private System.Windows.Forms.DataGridViewTextBoxColumn colID;
        private System.Windows.Forms.DataGridViewComboBoxColumn colDevice;
        private System.Windows.Forms.DataGridViewTextBoxColumn colQty;

        /// <summary>
        /// Products shown in the combo column, in the same order as its items.
        /// </summary>
        List<Lorletor.LoopDevices.XMLConventionalDeviceProduct> mProductsCache = new List<Lorletor.LoopDevices.XMLConventionalDeviceProduct>();

        public DlgConvSounders(Lorletor.Panels.UK.PanelBase panel, IDbTransaction tx)
        {
            mPanel = panel;
            this.tx = tx;        
                        
            InitializeComponent();


            // The cache and combo items must exist before the saved rows are added, because xAdd
            // selects combo items by cache index.
            sGetProducts(mPanel, mProductsCache);
            foreach (Lorletor.LoopDevices.XMLConventionalDeviceProduct product in mProductsCache)
            {                                         
                // Items take the form "ID: Name"; dgvProducts_CellEndEdit strips everything from
                // the colon on to get the code back.
                this.colDevice.Items.Add(product.ID + ": " + product.Name);         
            }

            List<SounderProduct> products = new List<SounderProduct>();
            sGetSounderProducts(mPanel.ID, products, tx);            
            foreach (SounderProduct p in products)
            {
                xAdd(p.ID, p.ProductCode, p.Amount);
            }
        }


        /// <summary>
        /// Adds one grid row for a saved record. The combo cell is set to the cached product whose
        /// ID matches productCode, ignoring case; if several match, the last one wins. With no
        /// match it falls back to the first item, and with an empty cache it stays null.
        /// </summary>
        private void xAdd(int id, string productCode, int amount)
        {
            int row = dgvProducts.Rows.Add();
            dgvProducts.Rows[row].Cells[colID.Name].Value = id;

            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvProducts.Rows[row].Cells[colDevice.Name];
            cell.ValueType = Type.GetType("System.String");            
            for ( int i = 0 ; i < mProductsCache.Count ; i++)
            {
                if (mProductsCache[i].ID.Equals(productCode, StringComparison.InvariantCultureIgnoreCase))
                {
                    cell.Value = cell.Items[i];
                }
            }

            if (cell.Value == null && cell.Items.Count > 0)
            {
                cell.Value = cell.Items[0];
            }

            // The quantity is stored as a string because dgvProducts_CellEndEdit reads it back
            // with "as string".
            dgvProducts.Rows[row].Cells[colQty.Name].Value = amount.ToString();        
        }



        /// <summary>
        /// Inserts a row with the first cached product and quantity 0, then shows it.
        /// Does nothing when no sounder matches this panel.
        /// </summary>
        private void btAdd_Click(object sender, EventArgs e)
        {
            if (mProductsCache.Count == 0)
            {
                return;
            }
            int lastUsedID = 0;
            using (IDbCommand cmd = Database.CreateCommand("INSERT INTO tblConvSounderProds(PanelID, ProductCode, Amount)\r\n                  values(?,?,?)", TSite.DB, tx))
            {                
                Database.AddParameter(cmd, "id", mPanel.ID);
                Database.AddParameter(cmd, "code", mProductsCache[0].ID);
                Database.AddParameter(cmd, "amount", 0);
                // The grid row is added only when the insert affected a row; its ID is the new
                // ConvSounderID, so later edits and deletes reach that row.
                if (cmd.ExecuteNonQuery() > 0)
                {
                    lastUsedID = Database.GetLastUsedID(TSite.DB, tx);
                    xAdd(lastUsedID, mProductsCache[0].ID, 0);
                }
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (dgvProducts.SelectedCells.Count > 0)
            {
                // MultiSelect is off, so the first selected cell identifies the one row to delete.
                int row = dgvProducts.SelectedCells[0].RowIndex;
                using (IDbCommand cmd = Database.CreateCommand("DELETE FROM tblConvSounderProds\r\n\t\t\t          WHERE ConvSounderID = ?", TSite.DB, tx))
                {
                    Database.AddParameter(cmd, "id", Convert.ToInt32(dgvProducts.Rows[row].Cells[colID.Name].Value));
                    // The grid row is removed only when the database delete matched a row.
                    if (cmd.ExecuteNonQuery() > 0)
                    {
                        dgvProducts.Rows.RemoveAt(row);
                    }
                }
            }
        }

        /// <summary>
        /// The DialogResult of OK on the button closes the dialog; edits have already been written
        /// by the other handlers.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any cell edit writes both the product code and the quantity of the whole row to its
        /// database record.
        /// </summary>
        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int convSyndID = Convert.ToInt32(dgvProducts.Rows[e.RowIndex].Cells[colID.Name].Value);

            string code = dgvProducts.Rows[e.RowIndex].Cells[colDevice.Name].Value as string;

            int amount;
            // A non-numeric or negative quantity is reset to 0 in both the grid and the database.
            // For example, "-3" or "abc" becomes "0".
            if (!int.TryParse(dgvProducts.Rows[e.RowIndex].Cells[colQty.Name].Value as string, out amount) || amount < 0)
            {
                dgvProducts.Rows[e.RowIndex].Cells[colQty.Name].Value = (amount = 0).ToString();
            }

            if (code != null)
            {
                // "AB12: Bell" becomes "AB12"; a colon at position 0, or no colon, leaves the
                // whole string.
                int pos = code.IndexOf(':');
                if (pos > 0)
                {
                    code = code.Substring(0, pos);
                }
            }
            else
            {
                code = "";
            }
         
            using (IDbCommand cmd = Database.CreateCommand("UPDATE tblConvSounderProds\r\n                  SET ProductCode = ?, Amount = ?\r\n                  WHERE ConvSounderID = ?", TSite.DB, tx))
            {
                Database.AddParameter(cmd, "code", code);
                Database.AddParameter(cmd, "amount", amount);
                Database.AddParameter(cmd, "id", convSyndID);   
                cmd.ExecuteNonQuery();
            }


        }

        private void DlgConvSounders_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the list, then adds each sounder whose family flag matches an interface the panel
        /// implements. The checks are an else-if chain, so a product is added at most once.
        /// </summary>
        public static void sGetProducts(Lorletor.Panels.UK.PanelBase panel, List<Lorletor.LoopDevices.XMLConventionalDeviceProduct> products)
        {
            products.Clear();

            foreach (Lorletor.LoopDevices.XMLConventionalDeviceProduct product in Program.ConventionalProducts.Devices)
            {
                if (product.IsSounder && (product != null))
                {
                    if ((panel is Lorletor.Utils.IMenvier) && (product.IsMenvier))
                    {
                        products.Add(product);
                    }
                    else if ((panel is Lorletor.Utils.ILorletor) && (product.IsLorletor))
                    {
                        products.Add(product);
                    }
                    else if ((panel is Lorletor.Utils.IJSB) && (product.IsJSB))
                    {
                        products.Add(product);
                    }
                    else if ((panel is Lorletor.Utils.IUltimate) && (product.IsUltimate))
                    {
                        products.Add(product);
                    }                    
                }
            }
        }

        /// <summary>
        /// Clears the list, then fills it with this panel's saved rows ordered by ConvSounderID. tx
        /// may be null for calls made outside a transaction.
        /// </summary>
        public static void sGetSounderProducts(int panelID, List<SounderProduct> products, IDbTransaction tx = null)
        {
            products.Clear();

            using (IDbCommand cmd = Database.CreateCommand("SELECT ConvSounderID, ProductCode, Amount\r\n\t\t\t\t  FROM tblConvSounderProds\r\n\t\t\t\t  WHERE PanelID = ?\r\n\t\t\t\t  ORDER BY ConvSounderID", TSite.DB, tx))
            {
                
                Database.AddParameter(cmd, "id", panelID);
                using (IDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        SounderProduct cs = new SounderProduct();
                        cs.ID = Convert.ToInt32(reader["ConvSounderID"]);
                        cs.ProductCode = Convert.ToString(reader["ProductCode"]);
                        cs.Amount = Convert.ToInt32(reader["Amount"]);
                        products.Add(cs);
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// User add and delete are turned off on the grid, so rows come only from the constructor
        /// and btAdd, and each holds a database ID. cmdOK and cmdCancel close the dialog through
        /// their DialogResult.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgConvSounders));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOK = new System.Windows.Forms.Button();
            this.grpProducts = new System.Windows.Forms.GroupBox();
            this.btAdd = new System.Windows.Forms.Button();
            this.btDelete = new System.Windows.Forms.Button();
            this.dgvProducts = new System.Windows.Forms.DataGridView();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDevice = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpProducts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).BeginInit();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // cmdOK
            // 
            resources.ApplyResources(this.cmdOK, "cmdOK");
            this.cmdOK.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // grpProducts
            // 
            resources.ApplyResources(this.grpProducts, "grpProducts");
            this.grpProducts.Controls.Add(this.btAdd);
            this.grpProducts.Controls.Add(this.btDelete);
            this.grpProducts.Controls.Add(this.dgvProducts);
            this.grpProducts.Name = "grpProducts";
            this.grpProducts.TabStop = false;
            // 
            // btAdd
            // 
            resources.ApplyResources(this.btAdd, "btAdd");
            this.btAdd.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btAdd.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btAdd.Name = "btAdd";
            this.btAdd.UseVisualStyleBackColor = true;
            this.btAdd.Click += new System.EventHandler(this.btAdd_Click);
            // 
            // btDelete
            // 
            resources.ApplyResources(this.btDelete, "btDelete");
            this.btDelete.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btDelete.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btDelete.Name = "btDelete";
            this.btDelete.UseVisualStyleBackColor = true;
            this.btDelete.Click += new System.EventHandler(this.btDelete_Click);
            // 
            // dgvProducts
            // 
            this.dgvProducts.AllowUserToAddRows = false;
            this.dgvProducts.AllowUserToDeleteRows = false;
            this.dgvProducts.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvProducts, "dgvProducts");
            this.dgvProducts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvProducts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colDevice,
            this.colQty});
            this.dgvProducts.MultiSelect = false;
            this.dgvProducts.Name = "dgvProducts";
            this.dgvProducts.RowHeadersVisible = false;
            this.dgvProducts.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvProducts_CellEndEdit);
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.Name = "colID";
            // 
            // colDevice
            // 
            this.colDevice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDevice.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.colDevice.FillWeight = 300F;
            resources.ApplyResources(this.colDevice, "colDevice");
            this.colDevice.Name = "colDevice";
            // 
            // colQty
            // 
            this.colQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.Name = "colQty";
            // 
            // DlgConvSounders
            // 
            this.AcceptButton = this.cmdOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.CancelButton = this.cmdCancel;
            this.Controls.Add(this.grpProducts);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.cmdCancel);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgConvSounders";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DlgConvSounders_Load);
            this.grpProducts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvProducts)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
