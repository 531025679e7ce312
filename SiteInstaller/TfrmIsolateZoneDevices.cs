/*
 * Lets the user choose which zone groups are allocated to one panel output, using one list of
 * unallocated zones and one of allocated zones. RefreshData rebuilds both lists from the database
 * in the constructor and after every change. The add and remove handlers write one row per
 * selected item straight to tblAllocatedPanelOutputList and then refresh, so the lists show the
 * stored state rather than items being moved by hand. The add-all and remove-all handlers select
 * every item and reuse the single handlers.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Lorletor.Utils;
using PanelConfig = Lorletor.Panel.ConfigTransfer.UK.PanelConfig;

namespace Site_Installer
{
    public partial class TfrmIsolateZoneDevices : Form
    {
        /// <summary>
        /// Panel output being edited; set at construction and used as the key in every query.
        /// </summary>
        int panel_output_id;

        public TfrmIsolateZoneDevices(int _panel_output_id, string caption)
        {
            InitializeComponent();

            this.Text = caption;

            panel_output_id = _panel_output_id;

            // size columns (zone takes a third, name the rest)
            chdUZone.Width = lvwUnAlloc.Width / 3;
            // The zone column takes a third of the list width, and the name column takes the rest
            // less room for a vertical scroll bar and one pixel. For example, a 300-wide list with
            // a 17-wide scroll bar gives zone 100 and name 182.
            chdUName.Width = lvwUnAlloc.Width
                            - chdUZone.Width
                            - SystemInformation.VerticalScrollBarWidth
                            - 1;     // adjusted according to list styles

            chdAZone.Width = lvwAlloc.Width / 3;
            chdAName.Width = lvwAlloc.Width
                            - chdAZone.Width
                            - SystemInformation.VerticalScrollBarWidth
                            - 1;     // adjusted according to list styles

            RefreshData();
        }

        /// <summary>
        /// rebuilds the list of allocated zones
        /// </summary>
        private void RefreshAllocatedZones()
        {
            // Cleared first because this runs again after every change.
            lvwAlloc.Items.Clear();

            using (IDbCommand cmd = Database.CreateCommand(
                            @"SELECT po.addresszone
				FROM tblAllocatedPanelOutputList po
                LEFT OUTER JOIN tblZoneGroups zg ON po.addresszone = zg.number
				WHERE paneloutputid = ?
				GROUP BY po.addresszone
				ORDER BY po.addresszone", TSite.DB))
            {
                Database.AddParameter(cmd, "po", panel_output_id);

                using (IDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    // The zone number becomes the item text, which the remove handler later sends
                    // back as the zone value; the second column shows the zone group's name from
                    // PanelConfig.
                    int zone = Convert.ToInt32(reader["AddressZone"]);
                    ListViewItem item = new ListViewItem(zone.ToString());
                    ListViewItem.ListViewSubItem subitem =
                        new ListViewItem.ListViewSubItem(item,
                                PanelConfig.ZoneGroup.sToString(zone));

                    item.SubItems.Add(subitem);

                    lvwAlloc.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// rebuilds list of unallocated zones
        /// </summary>
        private void RefreshUnallocatedZones()
        {
            lvwUnAlloc.Items.Clear();

            // The output condition is in the join rather than in WHERE, so zone groups with no row
            // for this output come back with nulls, and the IS NULL filter keeps only those.
            using (IDbCommand cmd = Database.CreateCommand(
                            @"SELECT zg.number
				FROM tblZoneGroups zg
                LEFT OUTER JOIN tblAllocatedPanelOutputList po ON po.addresszone = zg.number
					            AND paneloutputid = ?
				WHERE po.paneloutputid IS NULL
				GROUP BY zg.number
				ORDER BY zg.number", TSite.DB))
            {
                Database.AddParameter(cmd, "po", panel_output_id);

                using (IDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    int zone = Convert.ToInt32(reader["Number"]);

                    ListViewItem item = new ListViewItem(zone.ToString());
                    ListViewItem.ListViewSubItem subitem =
                        new ListViewItem.ListViewSubItem(item,
                                PanelConfig.ZoneGroup.sToString(zone));

                    item.SubItems.Add(subitem);

                    lvwUnAlloc.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// rebuild all listviews
        /// </summary>
        private void RefreshData()
        {
            RefreshAllocatedZones();
            RefreshUnallocatedZones();
        }

        private void butAddSingle_Click(object sender, EventArgs e)
        {
            // Each selected zone gets a row with LoopNumber 0. The command is reused, so
            // parameters are added in placeholder order (output, then zone) and cleared after each
            // insert.
            using (IDbCommand cmd = Database.CreateCommand(
                @"INSERT INTO tblAllocatedPanelOutputList(PanelOutputID, AddressZone, LoopNumber)
				VALUES(?, ?, 0)", TSite.DB))
            {
                foreach (ListViewItem item in lvwUnAlloc.SelectedItems)
                {
                    Database.AddParameter(cmd, "po", panel_output_id);
                    Database.AddParameter(cmd, "z", item.Text);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
            }

            // Refreshing moves the inserted zones from the unallocated list to the allocated one.
            RefreshData();
        }

        private void butAddAll_Click(object sender, EventArgs e)
        {
            // Selecting every item turns the single-add handler into add-all; on an empty list
            // nothing is inserted and the lists are only refreshed.
            foreach (ListViewItem item in lvwUnAlloc.Items)
            {
                item.Selected = true;
            }

            butAddSingle_Click(sender, e);
        }

        private void butRemoveSingle_Click(object sender, EventArgs e)
        {
            using (IDbCommand cmd = Database.CreateCommand(
                @"DELETE FROM tblAllocatedPanelOutputList
				WHERE PanelOutputID = ?
				AND AddressZone = ?", TSite.DB))
            {
                // Deletes every stored row for this output and zone, whatever its loop number.
                foreach (ListViewItem item in lvwAlloc.SelectedItems)
                {
                    Database.AddParameter(cmd, "po", panel_output_id);
                    Database.AddParameter(cmd, "z", item.Text);
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
            }

            RefreshData();
        }

        private void butRemove_Click(object sender, EventArgs e)
        {
            // Same approach as add-all: select everything, then reuse the single-remove handler.
            foreach (ListViewItem item in lvwAlloc.Items)
            {
                item.Selected = true;
            }

            butRemoveSingle_Click(sender, e);
        }
    }
}
