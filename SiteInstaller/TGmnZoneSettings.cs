/*
 * Lists every device in one computed zone and keeps the database's per-device zone addresses in
 * step with the grid. A device is in the zone when its zone's number plus its panel's zone base
 * address minus one equals realzoneno. Three actions write to tblZonedDevice: Clear sets all of
 * the zone's addresses to NULL, Auto Number renumbers them inside a transaction, and editing a
 * cell saves that one address at once. Each action then reloads the grid through refreshGrid.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorletor.Utils;

namespace Site_Installer
{
    public partial class TGmnZoneSettings : UserControl
    {
        private TfrmOverview frm_tree;
        /// <summary>
        /// Zone number matched by every query against z.number + p.zonebaseaddress - 1; for
        /// example, zone 3 on a panel with base address 11 matches 13.
        /// </summary>
        private int realzoneno;

        public TGmnZoneSettings(TfrmOverview _frm_tree, int _realzoneno)
        {
            frm_tree = _frm_tree;
            realzoneno = _realzoneno;
            // Must run before refreshGrid, which uses the grid and labels created here.
            InitializeComponent();
            refreshGrid();
        }

        private void refreshGrid()
        {
            // Cleared first so that a reload replaces the rows rather than adding to them.
            dgvZone.Rows.Clear();
            // Mono raises CellValueChanged for the cells Rows.Add fills; that would write them as zone addresses.
            dgvZone.CellValueChanged -= dgvZone_CellValueChanged;
            using (IDbCommand cmd = Database.CreateCommand(
				"SELECT zd.zoneddeviceid, p.panelid, p.name AS pname, p.address AS paddr, l.loopnumber,\r\n" +
				"\t\t\t\t\tzd.address AS daddr, zd.devicetext, zd.zoneaddress, z.name\r\n" +
				"\t\t\t\tFROM tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p\r\n" +
				"\t\t\t\tWHERE zd.zoneid = z.zoneid\r\n" +
				"\t\t\t\t      AND l.loopid = z.loopid\r\n" +
				"\t\t\t\t      AND p.panelid = l.panelid\r\n" +
				"\t\t\t\t      AND (z.number+p.zonebaseaddress-1) = ?",
                TSite.DB))
            {
                Database.AddParameter(cmd, "realzoneno", realzoneno);

                using (IDataReader dr = cmd.ExecuteReader())
                    while (dr.Read())
                    {
                        // Sized to the eight grid columns while the query returns nine fields:
                        // GetValues copies only as many as the array holds, so the fields fill the
                        // columns in order and z.name is left out. The first field, zoneddeviceid,
                        // lands in colZID.
                        object[] values = new object[dgvZone.ColumnCount];
                        dr.GetValues(values);
                        dgvZone.Rows.Add(values);
                        // Set once per row, so the label keeps the last row's zone name, or its
                        // earlier text when no rows match.
                        lblGName.Text = System.Convert.ToString(dr["name"]);
                    }
            }
            // Reattached only after loading, so that later changes come from user edits.
            dgvZone.CellValueChanged += dgvZone_CellValueChanged;
            lblGNo.Text = realzoneno.ToString();
            // A zone number of zero or below disables both buttons.
            butAutoNumber.Enabled = (realzoneno > 0);
            butClear.Enabled = butAutoNumber.Enabled;
        }

        private void butClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.AreYouSure, Properties.Resources.ClearZoneAddresses, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                using (IDbCommand cmd = Database.CreateCommand(
					"UPDATE tblZonedDevice\r\n" +
					"\t\t\t\t\t\tSET ZoneAddress = NULL\r\n" +
					"\t\t\t\t\tWHERE zoneid IN (SELECT z.zoneid\r\n" +
                    "                                     FROM tblZone z, tblLoop l, tblPanel p\r\n" +
                    "                                     WHERE l.loopid = z.loopid\r\n" +
					"\t\t\t\t                           AND p.panelid = l.panelid\r\n" +
                    "                                           AND (z.number+p.zonebaseaddress-1) = ?)",
                TSite.DB))
                {
                    Database.AddParameter(cmd, "realzoneno", realzoneno);
                    cmd.ExecuteNonQuery();
                }
                // Reloads so that the grid shows the cleared addresses.
                refreshGrid();
            }
        }

        private void butAutoNumber_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Properties.Resources.AreYouSure, Properties.Resources.AutoZoneAddress, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                // Either every device gets its new number or, on any exception, the rollback
                // undoes them all.
                IDbTransaction tr = TSite.DB.BeginTransaction();
                // Next address to hand out; three devices ordered by panel address, loop and
                // device address receive 1, 2 and 3.
                int zid = 1;

                try
                {
                    using (IDbCommand updCmd = Database.CreateCommand("UPDATE tblZonedDevice SET zoneaddress = ? WHERE zoneddeviceid = ?", TSite.DB, tr))
                        using (IDbCommand cmd = Database.CreateCommand(
							"SELECT zoneddeviceid\r\n" +
							"\t\t\t\t\t\t\t  FROM tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p\r\n" +
							"\t\t\t\t\t\t\t  WHERE z.zoneid = zd.zoneid\r\n" +
							"\t\t\t\t\t\t\t  AND l.loopid = z.loopid\r\n" +
							"\t\t\t\t\t\t\t  AND p.panelid = l.panelid\r\n" +
							"\t\t\t\t\t\t\t  AND (z.number+p.zonebaseaddress-1) = ?\r\n" +
							"\t\t\t\t\t\t\t  ORDER BY p.address, l.loopnumber, zd.address",
                            TSite.DB, tr))
                        {
                            Database.AddParameter(cmd, "realzoneno", realzoneno);

                            using (IDataReader dr = cmd.ExecuteReader())
                                while (dr.Read())
                                {
                                    Database.AddParameter(updCmd, "za", zid++);
                                    Database.AddParameter(updCmd, "zid", System.Convert.ToInt32(dr["zoneddeviceid"]));
                                    updCmd.ExecuteNonQuery();
                                    // Parameters are added fresh for each row and cleared after
                                    // the update runs, so each execution carries exactly two
                                    // values.
                                    updCmd.Parameters.Clear();
                                }
                        }
                    tr.Commit();
                }
                catch (Exception ex)
                {
                    tr.Rollback();
                    MessageBox.Show(ex.Message);
                }
                // Runs after either the commit or the rollback, so the grid shows what the
                // database holds.
                refreshGrid();
            }
        }

        private void dgvZone_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // ToByte limits addresses to 0–255 and turns an empty cell into 0. Text that does
                // not convert, or an update that fails, throws: the error is shown and the grid
                // reloaded with the stored values once the edit has ended.
                byte newza = System.Convert.ToByte(dgvZone[e.ColumnIndex, e.RowIndex].Value);
                using (IDbCommand cmd = Database.CreateCommand(
                    "UPDATE tblZonedDevice SET zoneaddress = ? WHERE zoneddeviceid = ?", TSite.DB))
                {
                    Database.AddParameter(cmd, "za", newza);
                    // colZID holds the zoneddeviceid, so only the edited row's device is updated.
                    Database.AddParameter(cmd, "zd", dgvZone[colZID.Index, e.RowIndex].Value);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                BeginInvoke(new MethodInvoker(refreshGrid));
            }
        }
    }
}
