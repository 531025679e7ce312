/*
 * Shows and edits the auxiliary board product rows stored in tblAuxBoardProds for one panel. The
 * constructor filters the product catalogue by panel type into mProductsCache, fills the device
 * combo column with one entry per cached product, then loads the panel's rows from the database
 * and adds one grid row per record through xAdd. Add, delete and cell edits each run their SQL at
 * once inside the caller's transaction tx, so the OK handler has nothing left to write; committing
 * or rolling back is left to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lorletor.Panels.UK;
using Lorletor.Utils;

namespace Site_Installer.LoopCalc
{
    public partial class DlgAuxBoards : Form
    {
        IDbTransaction tx;
        PanelBase mPanel;

        /// <summary>
        /// Filled once in the constructor and kept in the same order as colDevice.Items, so cache
        /// index i and combo item i describe the same product; xAdd depends on that pairing.
        /// </summary>
        List<XMLAuxBoardProduct> mProductsCache = new List<XMLAuxBoardProduct>();

        public DlgAuxBoards(PanelBase panel, IDbTransaction tx)
        {
            mPanel = panel;
            this.tx = tx;
            InitializeComponent();

            // Get products
            sGetProducts(mPanel, mProductsCache);
            // For devices
            foreach (XMLAuxBoardProduct device in mProductsCache)
            {
                // Items read as "ID: Name"; dgvProducts_CellEndEdit cuts the text at the first
                // colon to get the product code back.
                this.colDevice.Items.Add(device.ID + ": " + device.Name);
            }

            // Products
            {
                List<AuxBoardProduct> products = new List<AuxBoardProduct>();
                // Passing tx makes the read run in the same transaction that later inserts,
                // updates and deletes use.
                sGetProductsFromDB(mPanel.ID, products, tx);
                foreach (AuxBoardProduct product in products)
                    xAdd(product.ID, product.ProductCode, product.Amount);
            }


        } // constructor

        /// <summary>
        /// One record of tblAuxBoardProds; ID holds the AuxBoardProdID key that ties a grid row to
        /// its database row.
        /// </summary>
        public class AuxBoardProduct
        {
            public int ID;
            public string ProductCode = "";
            public int Amount;


        } // class AuxBoardProduct

        /// <summary>
        /// Adds one grid row for a stored record. The combo item is picked by matching productCode
        /// against cache IDs ignoring case, e.g. "ab12" selects item 2 when the cache holds "AB12"
        /// at index 2; with several matches the last wins. With no match the first item is shown,
        /// but the stored code is not changed here.
        /// </summary>
        void xAdd(int id, string productCode, int amount)
        {
            int rowID = this.dgvProducts.Rows.Add();
            this.dgvProducts.Rows[rowID].Cells[this.colID.Name].Value = id;
            // Combo
            DataGridViewComboBoxCell comboCell =
              (DataGridViewComboBoxCell)this.dgvProducts.Rows[rowID].Cells[this.colDevice.Name];
            comboCell.ValueType = typeof(string);
            for (int i = 0; i < mProductsCache.Count; i++)
            {
                if (mProductsCache[i].ID.Equals(productCode, StringComparison.InvariantCultureIgnoreCase))
                    comboCell.Value = comboCell.Items[i];
            }
            if (comboCell.Value == null && comboCell.Items.Count > 0)
                comboCell.Value = comboCell.Items[0];
            // Amount
            this.dgvProducts.Rows[rowID].Cells[this.colQty.Name].Value = amount.ToString();
        } // xAdd


        private void btAdd_Click(object sender, EventArgs e)
        {
            int id = 0;
            // No products fit this panel type, so there is nothing valid to insert.
            if (mProductsCache.Count == 0)
                return;
            using (IDbCommand updCmd = Database.CreateCommand(
              "INSERT INTO tblAuxBoardProds(PanelID, ProductCode, Amount)\r\n" +
              "                  values(?,?,?)", TSite.DB, tx))
            {
                Database.AddParameter(updCmd, "id", mPanel.ID);
                // A new row starts as the first cached product with amount 0, and appears in the
                // grid only after the insert reports an affected row, using the key read back from
                // the database.
                Database.AddParameter(updCmd, "code", mProductsCache[0].ID);
                Database.AddParameter(updCmd, "amount", 0);
                if (updCmd.ExecuteNonQuery() > 0)
                {
                    id = Database.GetLastUsedID(TSite.DB, tx);
                    xAdd(id, mProductsCache[0].ID, 0);
                }
            } // using
        } // btAdd_Click

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (this.dgvProducts.SelectedCells.Count > 0)
            {
                // MultiSelect is off, so the first selected cell identifies the one selected row.
                int idx = this.dgvProducts.SelectedCells[0].RowIndex;
                using (IDbCommand updCmd = Database.CreateCommand(
                  "DELETE FROM tblAuxBoardProds\r\n" +
                  "\t\t\t          WHERE AuxBoardProdID = ?", TSite.DB, tx))
                {
                    Database.AddParameter(updCmd, "id",
                      Convert.ToInt32(this.dgvProducts.Rows[idx].Cells[this.colID.Name].Value));
                    // The grid row is removed only when the database delete affected a row,
                    // keeping grid and table in step.
                    if (updCmd.ExecuteNonQuery() > 0)
                        this.dgvProducts.Rows.RemoveAt(idx);
                } // using
            } // if
        } // btDelete_Click


        private void cmdOK_Click(object sender, EventArgs e)
        {
        } // cmdOK_Click

        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Rewrites the whole row, not just the edited cell, from the values now in the grid.
            int id = Convert.ToInt32(this.dgvProducts.Rows[e.RowIndex].Cells[this.colID.Name].Value);
            string productCode = this.dgvProducts.Rows[e.RowIndex].Cells[this.colDevice.Name].Value as string;
            int amount;
            // Text that does not parse or is negative, such as "abc" or "-3", becomes 0 in both
            // the cell and the update.
            if (!int.TryParse(this.dgvProducts.Rows[e.RowIndex].Cells[this.colQty.Name].Value as string, out amount) ||
              amount < 0)
                this.dgvProducts.Rows[e.RowIndex].Cells[this.colQty.Name].Value = (amount = 0).ToString();

            // Strip off extra name if any
            if (productCode != null)
            {
                int idx = productCode.IndexOf(':');
                // "AB12: Relay board" gives "AB12"; a colon at position 0 or none at all leaves
                // the text whole.
                if (idx > 0) productCode = productCode.Substring(0, idx);
            }
            else
                productCode = "";


            using (IDbCommand updCmd = Database.CreateCommand(
              "UPDATE tblAuxBoardProds\r\n" +
              "                  SET ProductCode = ?, Amount = ?\r\n" +
              "                  WHERE AuxBoardProdID = ?", TSite.DB, tx))
            {
                Database.AddParameter(updCmd, "code", productCode);
                Database.AddParameter(updCmd, "amount", amount);
                Database.AddParameter(updCmd, "id", id);
                updCmd.ExecuteNonQuery();
            } // using

        } // dgvProducts_CellEndEdit

        public static void sGetProducts(PanelBase panel, List<XMLAuxBoardProduct> products)
        {
            products.Clear();
            // Each non-null device is added at most once, when the panel implements one of the
            // interfaces and the device carries the matching flag.
            foreach (XMLAuxBoardProduct device in Program.AuxBoardProducts.AuxBoards)
            {
                if (device != null)
                {
                    if (panel is IValvirix && device.IsValvirix)
                        products.Add(device);
                    else if (panel is ILorletor && device.IsLorletor)
                        products.Add(device);
                    else if (panel is IJSB && device.IsGALDETRA)
                        products.Add(device);
                    else if (panel is IUltimate && device.IsUltimate)
                        products.Add(device);
                }
            }
        } // sGetProducts

        /// <summary>
        /// Clears the list first, then appends the panel's records in ascending AuxBoardProdID
        /// order; tx may be null for a read outside a transaction.
        /// </summary>
        public static void sGetProductsFromDB(int panelID, List<AuxBoardProduct> products, IDbTransaction tx = null)
        {
            products.Clear();
            using (IDbCommand selCmd = Database.CreateCommand(
			  "SELECT AuxBoardProdID, ProductCode, Amount\r\n" +
			  "\t\t\t\t  FROM tblAuxBoardProds\r\n" +
			  "\t\t\t\t  WHERE PanelID = ?\r\n" +
			  "\t\t\t\t  ORDER BY AuxBoardProdID", TSite.DB, tx))
            {
                Database.AddParameter(selCmd, "id", panelID);
                using (IDataReader reader = selCmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        AuxBoardProduct aux = new AuxBoardProduct();
                        aux.ID = Convert.ToInt32(reader["AuxBoardProdID"]);
                        aux.ProductCode = Convert.ToString(reader["ProductCode"]);
                        aux.Amount = Convert.ToInt32(reader["Amount"]);
                        products.Add(aux);
                    } // while
                } // using
            } // using
        }


    } // class DlgAuxBoards
} // namespace Site_Installer.LoopCalc
