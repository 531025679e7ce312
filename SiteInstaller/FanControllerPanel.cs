/*
 * Edits one row of tblFanControllerPanel: every change to the type, address, password or text
 * controls is written straight back to the database, and the linked tree node is renamed. The
 * constructor fills the type list with two fixed entries, ids 0 and 1, and the ZonedDeviceID
 * setter fills the address list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

using Lorletor.LoopBase;

namespace Site_Installer
{
	public partial class FanControllerPanel : UserControl
	{
		/// <summary>
		/// Key of the row that updateDatabase writes; it is also excluded when collecting addresses
		/// already taken.
		/// </summary>
		public int FanControllerID;

		/// <summary>
		/// Tree node whose text follows this panel's label; when null, no node is renamed.
		/// </summary>
		public TreeNode component;

		#region Properties

		public string Password2
		{
			get { return txtPass2.Text; }
			set { txtPass2.Text = value; }
		}

		public string Password3
		{
			get { return txtPass3.Text; }
			set { txtPass3.Text = value; }
		}

		public string Label
		{
			get { return txtText.Text; }
			set { txtText.Text = value; }
		}
		public int Type
		{
			get { return Convert.ToInt32(lstType.SelectedValue); }
			set { lstType.SelectedValue = value; }
		}
		public int Address
		{
			// Convert.ToInt32 turns a null selection into 0.
			get { return Convert.ToInt32(lstAddr.SelectedItem); }
			set { lstAddr.SelectedItem = value; }
		}

		/// <summary>
		/// Rebuilds the address list for the panel type already selected, so set Type before this.
		/// Addresses already held by the other panels with this zoned device ID are dropped, e.g.
		/// with 3 and 7 taken the list is 1–2, 4–6 and 8–40. Set FanControllerID before this.
		/// </summary>
		public int ZonedDeviceID { set
		{
			ComboBox.ObjectCollection choices = lstAddr.Items;
			choices.Clear();

			// A null selection converts to 0, so it is treated like type 0, which offers only
			// address 0 and locks the list.
			if (Convert.ToInt32(lstType.SelectedValue) > 0)
			{
				// can address from 1 to 40

				for (int i = 1; i <= 40; i++) choices.Add(i);

				using (IDbCommand com = TSite.DB.CreateCommand())
				{
					com.CommandText =
							"select address\r\n" +
							"from tblfancontrollerpanel\r\n" +
							"where zoneddeviceid = ? and fanctrlrid <> ?";
					com.Parameters.Add(TSite.CreateParameter(com, "zdid", value));
					com.Parameters.Add(TSite.CreateParameter(com, "id", FanControllerID));

					IDataReader rdr = com.ExecuteReader();
					while (rdr.Read())
					{
						choices.Remove(rdr.GetInt32(0));
					}
				}

				lstAddr.Enabled = true;
			}
			else
			{
				choices.Add(0);		// None
				// Setting the index raises SelectedIndexChanged, so when the control has a parent,
				// address 0 is saved at once.
				lstAddr.SelectedIndex = 0;
				lstAddr.Enabled = false;
			}

		} }

		#endregion Properties

		public FanControllerPanel()
		{
			InitializeComponent();

			// combo boxes

			DataTable ctrlr = new DataTable();
			ctrlr.Columns.Add("id", typeof(int));
			ctrlr.Columns.Add("text", typeof(string));

			ctrlr.Rows.Add(new object[] { 0, "DF6001" });
			ctrlr.Rows.Add(new object[] { 1, "DF6002" });

			lstType.DataSource = ctrlr;

		}

		private void updateDatabase(object sender, EventArgs e)
		{
			// Events raised before the control is added to a parent, such as those from filling
			// the lists, save nothing.
			if (Parent != null)
			{
				using (IDbCommand com = TSite.DB.CreateCommand())
				{
					com.CommandText =
						"UPDATE tblFanControllerPanel SET\r\n" +
						"		paneltype = ?,\r\n" +
						"		address = ?,\r\n" +
						"		password2 = ?,\r\n" +
						"		password3 = ?,\r\n" +
						"		text = ?\r\n" +
						"	WHERE fanctrlrid = ?";

					com.Parameters.Add(TSite.CreateParameter(com, "pt", lstType.SelectedValue));
					// While no address is selected, for example right after the list is cleared, 0
					// is stored.
					if (lstAddr.SelectedItem != null)
						com.Parameters.Add(TSite.CreateParameter(com, "ad", lstAddr.SelectedItem));
					else
						com.Parameters.Add(TSite.CreateParameter(com, "ad", 0) );
					com.Parameters.Add(TSite.CreateParameter(com, "p2", txtPass2.Text));
					com.Parameters.Add(TSite.CreateParameter(com, "p3", txtPass3.Text));
					com.Parameters.Add(TSite.CreateParameter(com, "tx", txtText.Text));
					com.Parameters.Add(TSite.CreateParameter(com, "id", FanControllerID));

					com.ExecuteNonQuery();
				}

				if (component != null)
				{
					// A blank label falls back to the DefaultMasterPanelLabel text for type 0, or
					// to DefaultSlavePanelLabel otherwise, formatted with the address; e.g. type 1
					// at address 5 uses the slave text with 5.
					if (txtText.Text.Length > 0)
					{
						component.Text = txtText.Text;
					}
					else
					{
						component.Text = string.Format(Type == 0 ? Properties.FanController.DefaultMasterPanelLabel : Properties.FanController.DefaultSlavePanelLabel, lstAddr.SelectedItem);
					}
				}
			}
		}
	}
}
