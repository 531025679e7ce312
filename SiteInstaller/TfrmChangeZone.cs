/*
 * Moves zoned devices between two zones on one loop. The zones are loaded into two separate lists,
 * so the source and destination combo boxes keep independent selections. Each selection reloads
 * its list view with that zone's devices. Add rewrites the zone id of the selected source devices
 * to the destination zone, and Remove does the reverse; both run inside a transaction and reload
 * both views, so changes are saved at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Utils = Lorletor.Utils;

namespace Site_Installer
{
	public partial class TfrmChangeZone : Form
	{
		/// <summary>
		/// ExtendedText shows the zone number plus the panel's base address minus one, padded to
		/// five digits: zone 3 with base 1000 gives "01002: " and the name.
		/// </summary>
		private class TZoneEntry
		{
			private int zone_id;
			private byte zone_no;
			private int zone_baseAddress;
			private string zone_text;

			public int ZoneID { get { return zone_id; } }
			public int ZoneNo { get { return zone_no; } }
			public string ExtendedText
			{
				get 
				{
					return string.Format("{0:00000}: {1}", zone_no + zone_baseAddress - 1, zone_text);
				}
			}
			public string Text { get { return zone_text; } }

			public TZoneEntry(int z_id, byte z_no, int zoneBaseAddress, string z_text)
			{
				this.zone_id = z_id;
				this.zone_no = z_no;
				this.zone_text = z_text;
				this.zone_baseAddress = zoneBaseAddress;
			}
		}
		private List<TZoneEntry> src_zones = new List<TZoneEntry>();
		private List<TZoneEntry> dst_zones = new List<TZoneEntry>();
		/// <summary>
		/// Stays false until both combo boxes are bound, so selection events raised during binding
		/// do not query the database.
		/// </summary>
		private bool initialised;
		private int zone_id;

		public TfrmChangeZone(int loop_id, int _zone_id)
		{
			InitializeComponent();
			using (IDbCommand cmd = Utils.Database.CreateCommand(
				@"SELECT z.zoneid, z.number, z.name, p.ZoneBaseAddress
				FROM tblZone z, tblLoop l, tblPanel p
				WHERE z.LoopID = l.LoopID AND l.PanelID = p.PanelID AND l.loopid = ?
				ORDER BY number", TSite.DB))
			{
				Utils.Database.AddParameter(cmd, "loop", loop_id);
				using (IDataReader rdr = cmd.ExecuteReader())
				while (rdr.Read())
				{
					// Convert.ToByte throws for zone numbers above 255.
					src_zones.Add(new TZoneEntry(Convert.ToInt32(rdr["ZoneID"]), Convert.ToByte(rdr["Number"]), Convert.ToInt32(rdr["ZoneBaseAddress"]), rdr["Name"].ToString()));
					dst_zones.Add(new TZoneEntry(Convert.ToInt32(rdr["ZoneID"]), Convert.ToByte(rdr["Number"]), Convert.ToInt32(rdr["ZoneBaseAddress"]), rdr["Name"].ToString()));
				}
			}
			this.zone_id = _zone_id;

			// The address column takes a third of the width and the text column the rest less a
			// scroll bar and a pixel: a 300-pixel list with a 17-pixel bar gives 100 and 182.
			cdrAddress.Width = lvwSource.Width / 3;
			cdrText.Width = lvwSource.Width - cdrAddress.Width - SystemInformation.VerticalScrollBarWidth - 1;
			cdrDestAddress.Width = lvwDest.Width / 3;
			cdrDestText.Width = lvwDest.Width - cdrAddress.Width - SystemInformation.VerticalScrollBarWidth - 1;
			cbxSource.DataSource = src_zones;
			cbxDest.DataSource = dst_zones;
			initialised = true;
			// Open on the requested zone; if it is not on this loop, fall back to the first zone.
			cbxSource.SelectedValue = zone_id;
			if (cbxSource.SelectedIndex < 0) cbxSource.SelectedIndex = 0;
			cbxDest.SelectedIndex = 0;
			// Binding happened before initialised was set, so both views are filled here.
			cbxSource_SelectedIndexChanged(null, null);
			cbxDest_SelectedIndexChanged(null, null);
		}

		private void cbxSource_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!initialised) return;
			if (cbxSource.SelectedValue == null) return;
			lvwSource.Items.Clear();
			using (IDbCommand cmd = Utils.Database.CreateCommand(
				@"SELECT ZonedDeviceID, DeviceText, Address
						FROM tblZonedDevice
						WHERE zoneid = ?
						ORDER BY address", TSite.DB))
			{
				Utils.Database.AddParameter(cmd, "zdid", cbxSource.SelectedValue);
				using (IDataReader rdr = cmd.ExecuteReader())
				while (rdr.Read())
				{
					ListViewItem lvi = new ListViewItem(rdr["Address"].ToString());
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rdr["DeviceText"].ToString()));
					// The third column carries ZonedDeviceID, which the move handlers read back as
					// SubItems[2].
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rdr["ZonedDeviceID"].ToString()));
					lvwSource.Items.Add(lvi);
				}
			}
		}

		private void cbxDest_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!initialised) return;
			if (cbxDest.SelectedValue == null) return;
			lvwDest.Items.Clear();
			using (IDbCommand cmd = Utils.Database.CreateCommand(
				@"SELECT ZonedDeviceID, DeviceText, Address
						FROM tblZonedDevice
						WHERE zoneid = ?
						ORDER BY address", TSite.DB))
			{
				Utils.Database.AddParameter(cmd, "zdid", cbxDest.SelectedValue);
				using (IDataReader rdr = cmd.ExecuteReader())
				while (rdr.Read())
				{
					ListViewItem lvi = new ListViewItem(rdr["Address"].ToString());
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rdr["DeviceText"].ToString()));
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rdr["ZonedDeviceID"].ToString()));
					lvwDest.Items.Add(lvi);
				}
			}
		}
		/// <summary>
		/// A drop on either list runs the add path.
		/// </summary>
		private void lvwSource_DragDrop(object sender, DragEventArgs e)
		{
			butAddSingle_Click(sender, new EventArgs());
		}

		private void lvwSource_DragEnter(object sender, DragEventArgs e)
		{
			// Shared by both list views; a drop is accepted only when the drag carries text.
			e.Effect = e.Data.GetDataPresent(DataFormats.Text) ? DragDropEffects.Copy : DragDropEffects.None;
		}

		private void lvwDest_DragDrop(object sender, DragEventArgs e)
		{
			butAddSingle_Click(sender, new EventArgs());
		}

		private void butAddSingle_Click(object sender, EventArgs e)
		{
			// All updates for one click share a transaction; on any failure all are rolled back,
			// the error is shown and the views are not reloaded.
			IDbTransaction trans = TSite.DB.BeginTransaction();
			try
			{
				using (IDbCommand cmd = Utils.Database.CreateCommand(
					@"UPDATE tblZonedDevice
						SET zoneid = ?
					WHERE zoneddeviceid = ?", TSite.DB, trans))
				{
					foreach (ListViewItem i in lvwSource.SelectedItems)
					{
						// The command is reused for each device, so parameters are added in
						// placeholder order, zone then device, and cleared after each run so they
						// do not accumulate.
						Utils.Database.AddParameter(cmd, "zone", cbxDest.SelectedValue);
						Utils.Database.AddParameter(cmd, "dev", i.SubItems[2].Text);
						cmd.ExecuteNonQuery();
						cmd.Parameters.Clear();
					}
				}
				trans.Commit();
				// Reload both views so moved devices leave one list and appear in the other.
				cbxSource_SelectedIndexChanged(cbxSource, e);
				cbxDest_SelectedIndexChanged(cbxDest, e);
			}
			catch (Exception ex)
			{
				trans.Rollback();
				MessageBox.Show(ex.Message);
			}
		}

		private void butAddAll_Click(object sender, EventArgs e)
		{
			// Selecting every row makes the single-move path move the whole source zone.
			foreach (ListViewItem i in lvwSource.Items)
				i.Selected = true;
			butAddSingle_Click(sender, e);
		}

		private void butRemoveSingle_Click(object sender, EventArgs e)
		{
			// Selected destination devices are given the source zone's id.
			IDbTransaction trans = TSite.DB.BeginTransaction();
			try
			{
				using (IDbCommand cmd = Utils.Database.CreateCommand(
					@"UPDATE tblZonedDevice
						SET zoneid = ?
					WHERE zoneddeviceid = ?", TSite.DB, trans))
				{
					foreach (ListViewItem i in lvwDest.SelectedItems)
					{
						Utils.Database.AddParameter(cmd, "zone", cbxSource.SelectedValue);
						Utils.Database.AddParameter(cmd, "dev", i.SubItems[2].Text);
						cmd.ExecuteNonQuery();
						cmd.Parameters.Clear();
					}
				}
				trans.Commit();
				cbxSource_SelectedIndexChanged(cbxSource, e);
				cbxDest_SelectedIndexChanged(cbxDest, e);
			}
			catch (Exception ex)
			{
				trans.Rollback();
				MessageBox.Show(ex.Message);
			}
		}

		private void butRemoveAll_Click(object sender, EventArgs e)
		{
			// Selecting every row moves the whole destination zone to the source zone.
			foreach (ListViewItem i in lvwDest.Items) i.Selected = true;
			butRemoveSingle_Click(sender, e);
		}
	}
}
