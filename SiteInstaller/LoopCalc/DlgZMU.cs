using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Lorletor.LoopDevices;
using Lorletor.Panels.UK;
using Lorletor.Utils;

namespace Site_Installer.LoopCalc
{
    /// <summary>
    /// Dialog for the conventional devices on a zone monitor unit's spur and the spur's cable
    /// length. As in DlgConvSounders, each add, delete and edit runs at once on the transaction
    /// passed in, which the caller commits on OK.
    /// A loop device keeps its spur in tblZonedDeviceExtraProds and tblZonedDevice.SpurCableLength,
    /// an estimated device in tblEstimatedDeviceExtraProds and tblEstimatedDevice.SpurCableLength.
    /// </summary>
    public partial class DlgZMU : Form
    {
        /// <summary>
        /// One spur row. ID holds ExtraProdID, the key used by the update and delete commands.
        /// </summary>
        public class ZMUProduct
        {
            public int ID = 0;
            public string ProductCode = "";
            public int Amount = 0;
        }

        IDbTransaction tx;
        bool mLoopDevice;
        int mDeviceID;
        bool mLoading = true;

        /// <summary>
        /// Index i here matches colDevice.Items[i].
        /// </summary>
        List<XMLConventionalDeviceProduct> mProductsCache = new List<XMLConventionalDeviceProduct>();

        /// <param name="loopDevice">true: deviceID is a tblZonedDevice.ZonedDeviceID; false: a
        /// tblEstimatedDevice.EstimatedDeviceID.</param>
        public DlgZMU(PanelBase panel, bool loopDevice, int deviceID, IDbTransaction tx)
        {
            InitializeComponent();

            this.tx = tx;
            mLoopDevice = loopDevice;
            mDeviceID = deviceID;

            sGetProducts(panel, mProductsCache);
            foreach (XMLConventionalDeviceProduct product in mProductsCache)
                colDevice.Items.Add(product.ID + ": " + product.Name);
            btAdd.Enabled = mProductsCache.Count > 0;

            int spurLength = 0;
            List<ZMUProduct> products = new List<ZMUProduct>();
            sGetZMUProducts(loopDevice, deviceID, ref spurLength, products);
            numSpurLength.Value = Math.Min(spurLength, numSpurLength.Maximum);
            foreach (ZMUProduct p in products)
                xAdd(p.ID, p.ProductCode, p.Amount);
            mLoading = false;
        }

        /// <summary>
        /// Spur rows table, device table and device key column for a loop or an estimated device.
        /// </summary>
        static string[] sTables(bool loopDevice)
        {
            return loopDevice
                ? new string[] { "tblZonedDeviceExtraProds", "tblZonedDevice", "ZonedDeviceID" }
                : new string[] { "tblEstimatedDeviceExtraProds", "tblEstimatedDevice", "EstimatedDeviceID" };
        }

        private void xAdd(int id, string productCode, int amount)
        {
            int row = dgvProducts.Rows.Add();
            dgvProducts.Rows[row].Cells[colID.Name].Value = id;

            DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell)dgvProducts.Rows[row].Cells[colDevice.Name];
            cell.ValueType = typeof(string);
            for (int i = 0; i < mProductsCache.Count; i++)
                if (mProductsCache[i].ID.Equals(productCode, StringComparison.InvariantCultureIgnoreCase))
                    cell.Value = cell.Items[i];
            if (cell.Value == null && cell.Items.Count > 0)
                cell.Value = cell.Items[0];

            dgvProducts.Rows[row].Cells[colQty.Name].Value = amount.ToString();
        }

        private void btAdd_Click(object sender, EventArgs e)
        {
            string[] t = sTables(mLoopDevice);
            using (IDbCommand cmd = Database.CreateCommand(
                string.Format("INSERT INTO {0}({1}, ProductCode, Amount) VALUES(?, ?, ?)", t[0], t[2]), TSite.DB, tx))
            {
                Database.AddParameter(cmd, "id", mDeviceID);
                Database.AddParameter(cmd, "code", mProductsCache[0].ID);
                Database.AddParameter(cmd, "amount", 0);
                if (cmd.ExecuteNonQuery() > 0)
                    xAdd(Database.GetLastUsedID(TSite.DB, tx), mProductsCache[0].ID, 0);
            }
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (dgvProducts.SelectedCells.Count == 0)
                return;
            int row = dgvProducts.SelectedCells[0].RowIndex;
            using (IDbCommand cmd = Database.CreateCommand(
                string.Format("DELETE FROM {0} WHERE ExtraProdID = ?", sTables(mLoopDevice)[0]), TSite.DB, tx))
            {
                Database.AddParameter(cmd, "id", Convert.ToInt32(dgvProducts.Rows[row].Cells[colID.Name].Value));
                if (cmd.ExecuteNonQuery() > 0)
                    dgvProducts.Rows.RemoveAt(row);
            }
        }

        /// <summary>
        /// Any cell edit rewrites the row's code and quantity. The combo text is "ID: Name"; the
        /// part before the ':' is stored. A quantity that is not a whole number of 0 or more
        /// becomes 0.
        /// </summary>
        private void dgvProducts_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewRow row = dgvProducts.Rows[e.RowIndex];
            string code = row.Cells[colDevice.Name].Value as string ?? "";
            int pos = code.IndexOf(':');
            if (pos > 0)
                code = code.Substring(0, pos);

            int amount;
            if (!int.TryParse(row.Cells[colQty.Name].Value as string, out amount) || amount < 0)
                row.Cells[colQty.Name].Value = (amount = 0).ToString();

            using (IDbCommand cmd = Database.CreateCommand(
                string.Format("UPDATE {0} SET ProductCode = ?, Amount = ? WHERE ExtraProdID = ?", sTables(mLoopDevice)[0]), TSite.DB, tx))
            {
                Database.AddParameter(cmd, "code", code);
                Database.AddParameter(cmd, "amount", amount);
                Database.AddParameter(cmd, "id", Convert.ToInt32(row.Cells[colID.Name].Value));
                cmd.ExecuteNonQuery();
            }
        }

        private void numSpurLength_ValueChanged(object sender, EventArgs e)
        {
            if (mLoading)
                return;
            string[] t = sTables(mLoopDevice);
            using (IDbCommand cmd = Database.CreateCommand(
                string.Format("UPDATE {0} SET SpurCableLength = ? WHERE {1} = ?", t[1], t[2]), TSite.DB, tx))
            {
                Database.AddParameter(cmd, "length", Convert.ToInt32(numSpurLength.Value));
                Database.AddParameter(cmd, "id", mDeviceID);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Clears products, then adds each conventional detection device of the catalogue that
        /// carries the flag for the panel's brand (sounders go on sounder circuits, not on a spur).
        /// </summary>
        public static void sGetProducts(PanelBase panel, List<XMLConventionalDeviceProduct> products)
        {
            products.Clear();

            foreach (XMLConventionalDeviceProduct product in Program.ConventionalProducts.Devices)
                if (!product.IsSounder &&
                    ((panel is IMenvier && product.IsMenvier) || (panel is ILorletor && product.IsLorletor) ||
                     (panel is IJSB && product.IsJSB) || (panel is IUltimate && product.IsUltimate)))
                    products.Add(product);
        }

        /// <summary>
        /// Clears products, then loads the unit's spur rows in ExtraProdID order, and its spur
        /// cable length (0 when not set) into spurCableLength.
        /// </summary>
        public static void sGetZMUProducts(bool loopDevice, int deviceID, ref int spurCableLength, List<ZMUProduct> products)
        {
            products.Clear();
            string[] t = sTables(loopDevice);

            using (IDbCommand cmd = Database.CreateCommand(
                string.Format("SELECT COALESCE(SpurCableLength, 0) FROM {0} WHERE {1} = ?", t[1], t[2]), TSite.DB))
            {
                Database.AddParameter(cmd, "id", deviceID);
                object length = cmd.ExecuteScalar();
                if (length != null && !(length is DBNull))
                    spurCableLength = Convert.ToInt32(length);
            }

            using (IDbCommand cmd = Database.CreateCommand(
                string.Format("SELECT ExtraProdID, ProductCode, Amount FROM {0} WHERE {1} = ? ORDER BY ExtraProdID", t[0], t[2]), TSite.DB))
            {
                Database.AddParameter(cmd, "id", deviceID);
                using (IDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                    {
                        ZMUProduct p = new ZMUProduct();
                        p.ID = Convert.ToInt32(reader["ExtraProdID"]);
                        p.ProductCode = Convert.ToString(reader["ProductCode"]);
                        p.Amount = Convert.ToInt32(reader["Amount"]);
                        products.Add(p);
                    }
            }
        }
    }
}
