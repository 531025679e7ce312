/*
 * Lets the user copy the output stage setup of one zoned device onto other devices on the same
 * panel that have as many output rows. The constructor fills lvwSource with those candidates and
 * sorts them by loop, then address. The add and remove buttons move rows between lvwSource and
 * lvwDest by cloning them. butOK_Click then works through every row left in lvwDest inside one
 * transaction: it clears that device's stages, copies the source's stages by output index, and
 * copies the allocated device list entries by stage. Any exception shows a message and rolls back
 * the whole batch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Lorletor;

namespace Site_Installer
{

    public partial class TfrmApplyOutputSetting : Form
    {
        /// <summary>
        /// The device whose settings are copied. ShowOutputList leaves it out of the candidates,
        /// and butOK_Click reads from it.
        /// </summary>
        int sourceZonedDeviceID;
        int panelID;

        /// <summary>
        /// devTypeID is used only to build the window title.
        /// </summary>
        public TfrmApplyOutputSetting(int panel_id, int zoned_device_id, byte devTypeID)
        {
            InitializeComponent();

            this.sourceZonedDeviceID = zoned_device_id;
            this.panelID = panel_id;

            ShowOutputList();

            // Both lists get the loop/address comparer, so rows moved in either direction can be
            // ordered the same way.
            lvwSource.ListViewItemSorter = new ListViewItemComparer();
            lvwDest.ListViewItemSorter = new ListViewItemComparer();

            lvwSource.Sort();
            ScaleDisplayedColumns();

            Text = Lorletor.Device.Create(devTypeID, typeof(Lorletor.Device.OutputDevice)).DeviceTypeName;
        }

        void ShowOutputList()
        {
            int outputCount;

            // Counts the source's output rows. A candidate must have the same count, so that its
            // output indexes can pair up with the source's in butOK_Click.
            IDbCommand dbCmd = TSite.DB.CreateCommand();
            dbCmd.CommandText = "SELECT COUNT(*) FROM tbldeviceoutputs s WHERE zoneddeviceid = ?";
            dbCmd.Parameters.Add(TSite.CreateParameter(dbCmd, "zdid", sourceZonedDeviceID));
            outputCount = Convert.ToInt32(dbCmd.ExecuteScalar());

            IDbCommand cmd = TSite.DB.CreateCommand();
            // Every joined row in a group has the same device, so the MIN aggregates just pick
            // that device's single loop, address, zone and type. For example, if the source has 2
            // outputs, only devices on the same panel with exactly 2 output rows are returned.
            cmd.CommandText = @"SELECT
					zd.zoneddeviceid AS ZonedDeviceID,
					MIN(l.loopnumber) AS LoopNumber,
					MIN(zd.address) AS Address,
					MIN(z.name) AS Name,
					MIN(zd.deviceid) as deviceid
				FROM tbldeviceoutputs o, tblzoneddevice zd, tblzone z, tblloop l
				WHERE o.zoneddeviceid = zd.zoneddeviceid
				AND zd.zoneid = z.zoneid
				AND z.loopid = l.loopid
				AND l.panelid = ?
				AND o.zoneddeviceid <> ?
				GROUP BY zd.zoneddeviceid
				HAVING (COUNT(*) = ?)";
            cmd.Parameters.Add(TSite.CreateParameter(cmd, "pnl", panelID));
            cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", sourceZonedDeviceID));
            cmd.Parameters.Add(TSite.CreateParameter(cmd, "cnt", outputCount));

            using (IDataReader reader = cmd.ExecuteReader())
            {
                while(reader.Read())
                {
                    // Tag keeps ZonedDeviceID, which butOK_Click reads from each destination row.
                    ListViewItem item = new ListViewItem(reader[ "LoopNumber" ].ToString());
                    item.Tag = reader["ZonedDeviceID"];
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, reader["Address"].ToString()));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, reader["Name"].ToString()));
                    item.SubItems.Add(new ListViewItem.ListViewSubItem(item, Lorletor.Device.Create(Convert.ToByte(reader["deviceid"]), typeof(FireDevice)).DeviceTypeName));
                    lvwSource.Items.Add(item);
                }
            }
        }
        
        /// <summary>
        /// Columns are sized to their header text only, not to the row contents.
        /// </summary>
        void ScaleDisplayedColumns()
        {
            lvwDest.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvwSource.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        private void butAddSingle_Click(object sender, EventArgs e)
        {
            lvwSource.BeginUpdate();
            lvwDest.BeginUpdate();

            // Each selected row is cloned into lvwDest, and the original is taken out of
            // lvwSource. BeginUpdate and EndUpdate hold back repainting until every row has moved.
            foreach (ListViewItem item in lvwSource.SelectedItems)
            {
                lvwDest.Items.Add((ListViewItem)item.Clone());
                lvwSource.Items.Remove(item);
            }

            lvwSource.EndUpdate();
            lvwDest.EndUpdate();
        }

        /// <summary>
        /// Selects every row and reuses the single-move handler instead of repeating the move
        /// logic.
        /// </summary>
        private void butAddAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvwSource.Items)
            {
                item.Selected = true;
            }

            butAddSingle_Click(sender, e);
        }
        
        private void butRemoveSingle_Click(object sender, EventArgs e)
        {
            lvwSource.BeginUpdate();
            lvwDest.BeginUpdate();

            foreach (ListViewItem item in lvwDest.SelectedItems)
            {
                lvwSource.Items.Add((ListViewItem)item.Clone());
                lvwDest.Items.Remove(item);
            }

            lvwSource.EndUpdate();
            lvwDest.EndUpdate();
        }

        private void butRemoveAll_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lvwDest.Items)
            {
                item.Selected = true;
            }
            butRemoveSingle_Click(sender, e);
        }
        
        /// <summary>
        /// All destinations share one transaction, so a failure on any device undoes the changes
        /// already made for earlier ones.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            IDbTransaction trans = TSite.DB.BeginTransaction();

            try
            {
                foreach (ListViewItem item in lvwDest.Items)
                {
                    int dzoneddeviceid = Convert.ToInt32(item.Tag);

                    // Deletes the destination's existing stages first, so applying the settings
                    // again replaces them instead of adding duplicates.
                    IDbCommand cmd_del = TSite.DB.CreateCommand();
                    cmd_del.CommandText = @"DELETE FROM tblZonedDeviceStages
					WHERE DeviceOutputID IN (
						SELECT DeviceOutputID
						FROM tblDeviceOutputs
						WHERE zoneddeviceid = ?)";
                    cmd_del.Transaction = trans;
                    cmd_del.Parameters.Add(TSite.CreateParameter(cmd_del, "did", dzoneddeviceid));
                    cmd_del.ExecuteNonQuery();

                    // Pairs each source output with the destination output that has the same
                    // outputindex, then copies every stage row. For example, source output 0 with
                    // stages 1 and 2 gives destination output 0 two new stage rows.
                    IDbCommand cmd = TSite.DB.CreateCommand();
                    cmd.Transaction = trans;
                    cmd.CommandText = @"INSERT INTO tblZonedDeviceStages(
						DeviceOutputID, DayNight, DelayOverride, DelayValue, DoubleKnock, Pulsing,
						Continuous, Address, [Zone], Panel, [Global], Stage, PulseOnDuration, PulseOffDuration, T1T2Dependent,
                        ExcludeFromEvac)
					SELECT do.deviceoutputid, DayNight, DelayOverride, DelayValue, DoubleKnock, Pulsing,
						Continuous, Address, [Zone], Panel, [Global], Stage, PulseOnDuration, PulseOffDuration, T1T2Dependent,
                        ExcludeFromEvac
					FROM tblZonedDeviceStages zds, tblDeviceOutputs so, tblDeviceOutputs do
					WHERE zds.DeviceOutputID = so.deviceoutputid
					AND do.zoneddeviceid = ?
					AND so.zoneddeviceid = ?
					AND so.outputindex = do.outputindex";
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "dzdid", dzoneddeviceid));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", sourceZonedDeviceID));
                    cmd.ExecuteNonQuery();

                    // Must run after the stage insert, because it finds the new destination stage
                    // rows by matching stage numbers. An allocation on source stage 2 of output 0
                    // is copied onto destination stage 2 of output 0.
                    IDbCommand cmd2 = TSite.DB.CreateCommand();
                    cmd2.Transaction = trans;
                    cmd2.CommandText = @"INSERT INTO tblAllocatedDeviceList(ZonedDeviceStageID, AddressZonePanel)
					SELECT ds.zoneddevicestageid, addresszonepanel
					FROM tblDeviceOutputs so, tblDeviceOutputs do, tblAllocatedDeviceList adl, tblzoneddevicestages ss, tblzoneddevicestages ds
					WHERE do.zoneddeviceid = ?
					AND so.zoneddeviceid = ?
					AND ss.deviceoutputid = so.deviceoutputid
					AND ds.deviceoutputid = do.deviceoutputid
					AND ds.stage = ss.stage
					AND adl.zoneddevicestageid = ss.zoneddevicestageid
					AND so.outputindex = do.outputindex";
                    cmd2.Parameters.Add(TSite.CreateParameter(cmd2, "dzdid", dzoneddeviceid));
                    cmd2.Parameters.Add(TSite.CreateParameter(cmd2, "zdid", sourceZonedDeviceID));
                    cmd2.ExecuteNonQuery();
                }
                trans.Commit();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                trans.Rollback();
            }

        }

        #region Nested class
        /// <summary>
        /// Sorts rows by loop number, compared as numbers so "10" comes after "9". When loops are
        /// equal, it compares the address subitem instead. If the loop text does not parse, the
        /// outputs that failed are 0. For example, loop 2, address 15 against loop 2, address 3
        /// returns 1.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            public int Compare(object x, object y)
            {
                int X = 0, Y = 0;
                if (int.TryParse(((ListViewItem)x).Text, out X) && int.TryParse(((ListViewItem)y).Text, out Y))
                {
                    if (X == Y)
                    {
                        int.TryParse(((ListViewItem)x).SubItems[1].Text, out X);
                        int.TryParse(((ListViewItem)y).SubItems[1].Text, out Y);
                    }
                }
                return X > Y ? 1 : X < Y ? -1 : 0;
            }
        }
        #endregion
    }
}
