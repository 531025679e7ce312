/*
 * Edits the alarm tone and volume for a range of sounder addresses on one loop, starting from a
 * single zoned device. The constructor fills the two option lists and loads that device's current
 * volume, tone, address and its panel type's device limit. On OK, every device type id from 1 to
 * 254 that Lorletor reports as a sounder is passed to doUpdatesForDeviceType inside one
 * transaction. That method writes the selected list indexes to every device of that type whose
 * address is in the chosen range, in any zone on the same loop as the starting device.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Lorletor;
using Lorletor.Utils;
using Site_Installer;

namespace Site_Installer
{
	public partial class TfrmSdrSettings : Form
	{
		/// <summary>
		/// Zoned device id given by the caller; it both selects the row to load and fixes which
		/// loop the updates reach.
		/// </summary>
		int zdevice_id;

		public TfrmSdrSettings(int _zdevice_id)
		{
			InitializeComponent();
			zdevice_id = _zdevice_id;

			cbxTone.Items.Clear();
			cbxTone.Items.Add(Properties.Resources.ToneContinuous);
			cbxTone.Items.Add(Properties.Resources.ToneTwoTone);
			cbxTone.Items.Add(Properties.Resources.ToneSlowWhoop);

			cbxVol.Items.Clear();
			cbxVol.Items.Add(Properties.Resources.VolumeLow);
			cbxVol.Items.Add(Properties.Resources.VolumeMed);
			cbxVol.Items.Add(Properties.Resources.VolumeHigh);

			// COALESCE turns a missing sensitivity or missing tblTone row (left join) into index
			// 0, the first list entry.
			using (IDbCommand cmd = Database.CreateCommand("SELECT COALESCE(sensitivity, 0) as Volume, COALESCE(tone, 0) AS Tone, zd.address, pt.maxdevices\r\n" +
				"FROM tblZonedDevice zd LEFT OUTER JOIN tblTone t ON zd.zoneddeviceid = t.zoneddeviceid,\r\n" +
					"tblZone z, tblLoop l, tblPanel p, tblPanelType pt\r\n" +
				"WHERE zd.zoneddeviceid  = ?\r\n" +
				"AND z.zoneid = zd.zoneid\r\n" +
				"AND z.loopid = l.loopid\r\n" +
				"AND p.panelid = l.panelid\r\n" +
				"AND p.paneltypeid = pt.paneltypeid", TSite.DB))
			{
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", zdevice_id));

				using (IDataReader rdr = cmd.ExecuteReader())

				while (rdr.Read())
				{
					// Clamping keeps a stored value past the three entries valid, e.g. a stored 5
					// becomes Math.Min(2, 5) = 2.
					cbxVol.SelectedIndex = Math.Min(cbxVol.Items.Count - 1, Convert.ToInt32(rdr.GetInt32(0)));
					cbxTone.SelectedIndex = Math.Min(cbxTone.Items.Count - 1, Convert.ToInt32(rdr.GetInt32(1)));
					// Maximum is raised to the panel's device limit before Value is set, because
					// NumericUpDown rejects a value above its current maximum.
					tbxFrom.Maximum = rdr.GetInt32(3);
					tbxTo.Maximum = rdr.GetInt32(3);
					tbxFrom.Value = rdr.GetInt32(2);
					tbxTo.Value = rdr.GetInt32(2);
				}
			}
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			IDbTransaction tx = TSite.DB.BeginTransaction();

			try
			{
				// Each type id is probed through Device.Create, and only sounder types get the
				// updates.
				for (byte b = 1; b < 255; b++)
				{
					if (Lorletor.Device.Create(b, typeof(Lorletor.FireDevice)) is Lorletor.Device.SounderType)
					{
						doUpdatesForDeviceType(TSite.DB, tx, b);
					}
				}

				// All types commit together; any exception shows its message and rolls back every
				// update made so far.
				tx.Commit();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				tx.Rollback();
			}
		}

		private void doUpdatesForDeviceType(IDbConnection db, IDbTransaction tx, byte deviceID)
		{
			using (IDbCommand cmd = Database.CreateCommand("UPDATE tblZonedDevice SET\r\n" +
					"sensitivity = ?\r\n" +
				"WHERE zoneid IN (SELECT ot.zoneid\r\n" +
					"FROM tblZone me, tblZone ot, tblZonedDevice zd\r\n" +
					"WHERE me.loopid = ot.loopid\r\n" +
					"AND me.zoneid = zd.zoneid\r\n" +
					"AND zd.zoneddeviceid = ?)\r\n" +
				"AND deviceid = ?\r\n" +
				"AND address BETWEEN ? AND ?",
				db, tx))
			{
				// Volume and tone are stored as the selected list index, matching how the
				// constructor reads them back.
				Database.AddParameter(cmd, "sens", cbxVol.SelectedIndex);
				Database.AddParameter(cmd, "dev", zdevice_id);
				Database.AddParameter(cmd, "devtype", deviceID);
				// From and To may be in either order: From 10 and To 3 give the range 3 to 10.
				Database.AddParameter(cmd, "addrMin", Math.Min(tbxFrom.Value, tbxTo.Value));
				Database.AddParameter(cmd, "addrMax", Math.Max(tbxFrom.Value, tbxTo.Value));
				cmd.ExecuteNonQuery();
			}

			// Creates a tone row, with tone 0, for each matching device that has none, so the
			// following tone update has a row to change.
			using (IDbCommand cmd = Database.CreateCommand("INSERT INTO tblTone(zoneddeviceid, tone)\r\n" +
				"SELECT zd.zoneddeviceid, 0\r\n" +
				"FROM tblZonedDevice zd left outer join tblTone t ON zd.zoneddeviceid = t.zoneddeviceid\r\n" +
				"WHERE zoneid IN (SELECT ot.zoneid\r\n" +
					"FROM tblZone me, tblZone ot, tblZonedDevice zd\r\n" +
					"WHERE me.loopid = ot.loopid\r\n" +
					"AND me.zoneid = zd.zoneid\r\n" +
					"AND zd.zoneddeviceid = ?)\r\n" +
				"AND deviceid = ?\r\n" +
				"AND address BETWEEN ? AND ?\r\n" +
				"AND t.zoneddeviceid IS NULL",
				db, tx))
			{
				Database.AddParameter(cmd, "dev", zdevice_id);
				Database.AddParameter(cmd, "devtype", deviceID);
				Database.AddParameter(cmd, "addrMin", Math.Min(tbxFrom.Value, tbxTo.Value));
				Database.AddParameter(cmd, "addrMax", Math.Max(tbxFrom.Value, tbxTo.Value));

				cmd.ExecuteNonQuery();
			}

			// Must run after the insert above, or devices without a tblTone row keep no tone
			// setting.
			using (IDbCommand cmd = Database.CreateCommand("UPDATE tblTone SET\r\n" +
					"tone = ?\r\n" +
				"WHERE zoneddeviceid IN (\r\n" +
					"SELECT zoneddeviceid\r\n" +
					"FROM tblZonedDevice\r\n" +
					"WHERE zoneid IN (SELECT ot.zoneid\r\n" +
						"FROM tblZone me, tblZone ot, tblZonedDevice zd\r\n" +
						"WHERE me.loopid = ot.loopid\r\n" +
						"AND me.zoneid = zd.zoneid\r\n" +
						"AND zd.zoneddeviceid = ?)\r\n" +
					"AND deviceid = ?\r\n" +
					"AND address BETWEEN ? AND ?)",
				db, tx))
			{
				Database.AddParameter(cmd, "tone", cbxTone.SelectedIndex);
				Database.AddParameter(cmd, "dev", zdevice_id);
				Database.AddParameter(cmd, "devtype", deviceID);
				Database.AddParameter(cmd, "addrMin", Math.Min(tbxFrom.Value, tbxTo.Value));
				Database.AddParameter(cmd, "addrMax", Math.Max(tbxFrom.Value, tbxTo.Value));
				cmd.ExecuteNonQuery();
			}
		}
	}
}
