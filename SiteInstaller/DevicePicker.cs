/*
 * Lets the user pick a device in three steps: panel, then loop, then device address. Each
 * drop-down lists only devices that rows of a configurable table reference through a configurable
 * column. The constructor fills the panel list, choosing a panel queries its loops, choosing a
 * loop queries its addresses, and choosing an address raises OnChange. The constructor runs before
 * any caller can set TableName or TableColumn, so the panel list uses their initial values, while
 * later queries use whatever is set when they run.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Site_Installer
{
	public partial class DevicePicker : UserControl
	{
		/// <summary>
		/// Getters return the bound value column rather than the row, so Panel is the panel's
		/// address and Loop its loop number; Convert.ToInt32 turns a null SelectedValue into 0.
		/// </summary>
		public int Panel { get { return Convert.ToInt32(lstPanel.SelectedValue); } set { lstPanel.SelectedValue = value; } }
		public int Loop { get { return Convert.ToInt32(lstLoop.SelectedValue); } set { lstLoop.SelectedValue = value; } }
		public int Address { get { return Convert.ToInt32(lstAddress.SelectedValue); } set { lstAddress.SelectedValue = value; } }
		/// <summary>
		/// Backing delegate for OnChange; null while nobody is subscribed.
		/// </summary>
		private EventHandler onChange;
		public event EventHandler OnChange
		{
			add
			{
				onChange += value;
			}
			remove
			{
				onChange -= value;
			}
		}
		private String tblName = "tblZonedDevice";
		public String TableName { get { return tblName; } set { tblName = value; } }
		private String tblColumn = "ZonedDeviceID";
		public String TableColumn { get { return tblColumn; } set { tblColumn = value; } }

		public DevicePicker()
		{
			InitializeComponent();
			// With no database open the panel list stays empty.
			if (TSite.DB != null)
			{
				using (IDbCommand cmd = TSite.DB.CreateCommand())
				{
					// Table and column names go into the SQL as text, so they pass through
					// SafeName first; a panel named Main at address 3 shows as "Main (3)".
					cmd.CommandText = string.Format(
@"SELECT DISTINCT p.address, p.name + ' (' + ltrim(str(p.address)) + ')' AS name
						FROM {0} o, tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p
						WHERE o.{1} = zd.zoneddeviceid
						AND zd.zoneid = z.zoneid
						AND z.loopid = l.loopid
						AND l.panelid = p.panelid", SafeName(tblName), SafeName(tblColumn));
					DataTable dt = new DataTable();
					dt.Load(cmd.ExecuteReader());
					lstPanel.DataSource = dt;
				}
			}
		}

		/// <summary>
		/// Keeps only letters, digits and underscores, so "tbl Zoned-Device" becomes
		/// "tblZonedDevice"; null gives an empty string.
		/// </summary>
		private static string SafeName(string name)
		{
			if (name == null) return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (char c in name)
				if (char.IsLetterOrDigit(c) || c == '_') sb.Append(c);
			return sb.ToString();
		}

		private void lstPanel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstPanel.SelectedValue == null) return;
			// Unlike the constructor, this expects TSite.DB to be open.
			using (IDbCommand cmd = TSite.DB.CreateCommand())
			{
				cmd.CommandText = string.Format(
					@"SELECT DISTINCT l.loopnumber
						FROM {0} o, tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p
						WHERE o.{1} = zd.zoneddeviceid
						AND zd.zoneid = z.zoneid
						AND z.loopid = l.loopid
						AND l.panelid = p.panelid
						AND p.address = ?", SafeName(tblName), SafeName(tblColumn));
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "address", lstPanel.SelectedValue));
				DataTable dt = new DataTable();
				dt.Load(cmd.ExecuteReader());
				lstLoop.DataSource = dt;
			}
		}

		private void lstLoop_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lstPanel.SelectedValue == null || lstLoop.SelectedValue == null) return;
			using (IDbCommand cmd = TSite.DB.CreateCommand())
			{
				cmd.CommandText = string.Format(
					@"SELECT DISTINCT zd.address, zd.devicetext
						FROM {0} o, tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p
						WHERE o.{1} = zd.zoneddeviceid
						AND zd.zoneid = z.zoneid
						AND l.panelid = p.panelid
						AND z.loopid = l.loopid
						AND p.address = ?
						AND l.loopnumber = ?", SafeName(tblName), SafeName(tblColumn));
				// The ? markers are filled in the order parameters are added, so the panel address
				// must come before the loop number.
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "address", lstPanel.SelectedValue));
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "loopno", lstLoop.SelectedValue));
				DataTable dt = new DataTable();
				dt.Load(cmd.ExecuteReader());
				lstAddress.DataSource = dt;
			}
		}

		private void lstAddress_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Passes the address combo box and its event arguments on to subscribers.
			if (onChange != null) onChange(sender, e);
		}
	}
}
