using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Lorletor;
using Lorletor.Utils;
using Lorletor.Reports;

namespace Site_Installer
{
	/// <summary>
	/// Summary description for frmText.
	/// </summary>
	public class TfrmTextMgr : System.Windows.Forms.Form
	{
		string idColumn;
		int id;
		/// <summary>
		/// While set, CellValueChanged does nothing; it is set around programmatic writes that must
		/// not flag rows or propagate names.
		/// </summary>
		bool ignoreCellChanges;
		ReportConfiguration reportConfig;

		#region Class data
		public readonly string Description;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblTitle;
        private DataGridView grdText;
        private Button btnClose;
        private Button btnPaste;
        private GroupBox grpSort;
	    private System.Windows.Forms.ComboBox cmbSort;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button butReport;
        private List<DataGridViewColumn> editable = new List<DataGridViewColumn>();

		/// <summary>
		/// One sort choice: Label is shown in the combo box, and SQL is appended to the ORDER BY
		/// clause in fillGrid.
		/// </summary>
		private class SortItem
		{
			readonly string lbl, sql;

			public string Label { get { return lbl; } }
			public string SQL { get { return sql; } }

			public SortItem(string lbl, string sql)
			{
				this.lbl = lbl;
                this.sql = sql;
			}
		}
        private DataGridViewTextBoxColumn colID;
        private DataGridViewTextBoxColumn colPanelID;
        private DataGridViewCheckBoxColumn colChanged;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colPanelAddr;
        private DataGridViewTextBoxColumn colPanelName;
        private DataGridViewTextBoxColumn colLoop;
        private DataGridViewTextBoxColumn colAddress;
        private DataGridViewTextBoxColumn colRealZoneNo;
        private DataGridViewTextBoxColumn colRealZoneNoOrig;
        private DataGridViewTextBoxColumn colZA;
        private DataGridViewTextBoxColumn colZone;
        private DataGridViewTextBoxColumn colText;
        private DataGridViewTextBoxColumn colDateFirstUse;
        private DataGridViewTextBoxColumn colIntervention;
        private DataGridViewTextBoxColumn colComment;
		#endregion

		#region Class properties
		/// <summary>
		/// Gets the DataGridView control holding the devices.
		/// </summary>
		public DataGridView Devices { get { return grdText; } }

		/// <summary>
		/// Gets the Type column index. Zero-based.
		/// </summary>
		public int ColIndexDeviceName { get { return colType.Index; } }

		/// <summary>
		/// Gets the Panel address column index. Zero-based.
		/// </summary>
		public int ColIndexPanelAddress { get { return colPanelAddr.Index; } }

		/// <summary>
		/// Gets the panel name column index. Zero-based.
		/// </summary>
		public int ColIndexPanelName { get { return colPanelName.Index; } }

		/// <summary>
		/// Gets the Loop column index. Zero-based.
		/// </summary>
		public int ColIndexLoopNumber { get { return colLoop.Index; } }

		/// <summary>
		/// Gets the device address column index. Zero-based.
		/// </summary>
		public int ColIndexDeviceAddress { get { return colAddress.Index; } }

		/// <summary>
		/// Gets the real zone no column index. Zero-based.
		/// </summary>
		public int ColIndexRealZoneNumber { get { return colRealZoneNo.Index; } }

		/// <summary>
		/// Gets the zone address column index. Zero-based.
		/// </summary>
		public int ColIndexZoneAddress { get { return colZA.Index; } }

		/// <summary>
		/// Gets the Zone column index. Zero-based.
		/// </summary>
		public int ColIndexZoneText { get { return colZone.Index; } }

		/// <summary>
		/// Gets the device column index. Zero-based.
		/// </summary>
		public int ColIndexDeviceText { get { return colText.Index; } }

		/// <summary>
		/// Gets the Date first use column index. Zero-based.
		/// </summary>
		public int ColIndexDateFirstUse { get { return colDateFirstUse.Index; } }

		/// <summary>
		/// Gets the Last intervention column index. Zero-based.
		/// </summary>
		public int ColIndexIntervention { get { return colIntervention.Index; } }

		/// <summary>
		/// Gets the Comment column index. Zero-based.
		/// </summary>
		public int ColIndexComment { get { return colComment.Index; } }
		#endregion

		#region Static methods
		/// <summary>
		/// Creates and gets an instance of this form, correctly placed for invoking from a
		/// double click on a panel in the main form's tree view.
		/// </summary>
		/// <param name="panelid">The panel ID from tblPanel.PanelID.</param>
		public static TfrmTextMgr ByPanel(int panelid)
		{
			// If the panel row is not found, the generic description is kept and the form still
			// opens.
			string desc = Properties.Resources.ByPanel;
			using (IDbCommand cmd = Database.CreateCommand("SELECT address, paneltext\r\n" +
																"                  FROM tblPanel\r\n" +
																"                  WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "id", panelid);
				using (IDataReader reader = cmd.ExecuteReader())
					if (reader.Read()) desc = string.Format(Properties.Report.TextEditByPanelDesc, Convert.ToString(reader["paneltext"]), Convert.ToInt32(reader["address"]));
			}

			TfrmTextMgr dlg = new TfrmTextMgr(desc);
            // idColumn is inserted as the left side of "{0} = ?" in fillGrid's WHERE clause, so it
            // must be a valid SQL expression over the aliases used there.
            dlg.idColumn = "p.panelid";
			dlg.id = panelid;
			dlg.fillGrid();

			return dlg;
		}

		/// <summary>
		/// Creates and gets an instance of this form, correctly placed for invoking from a
		/// double click on a site in the main form's tree view.
		/// </summary>
		/// <param name="siteid">The site id from tblSite.SiteID.</param>
		public static TfrmTextMgr BySite(int siteid)
		{
			string desc = Properties.Resources.ByPanel;
            using (IDbCommand cmd = Database.CreateCommand("SELECT name\r\n" +
														        "                  FROM tblSite\r\n" +
														        "                  WHERE SiteID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "id", siteid);
				using (IDataReader reader = cmd.ExecuteReader())
					if (reader.Read()) desc = string.Format(Properties.Report.TextEditBySite, Convert.ToString(reader["name"]));
			}

			TfrmTextMgr dlg = new TfrmTextMgr(desc);
            dlg.idColumn = "s.siteid";
			dlg.id = siteid;
			dlg.fillGrid();

			return dlg;
		}

		/// <summary>
		/// Creates and gets an instance of this form, correctly placed for invoking from a
		/// double click on a loop in the main form's tree view.
		/// </summary>
		/// <param name="loopid">The loop id from tblLoop.LoopID.</param>
		public static TfrmTextMgr ByLoop(int loopid)
		{
			string desc = Properties.Resources.ByPanel;
            using (IDbCommand cmd = Database.CreateCommand("SELECT p.address, p.paneltext, l.LoopNumber\r\n" +
																"                  FROM tblLoop l, tblPanel p\r\n" +
																"                  WHERE l.PanelID = p.PanelID AND\r\n" +
																"                        LoopID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "id", loopid);
				using (IDataReader reader = cmd.ExecuteReader())
					if (reader.Read()) desc = string.Format(Properties.Report.TextEditByLoopDesc, Convert.ToString(reader["paneltext"]), Convert.ToInt32(reader["address"]), Convert.ToInt32(reader["LoopNumber"]));
			}

			TfrmTextMgr dlg = new TfrmTextMgr(desc);
            dlg.idColumn = "l.loopid";
			dlg.id = loopid;
			dlg.fillGrid();

			return dlg;
		}

		/// <summary>
		/// Creates and gets an instance of this form, correctly placed for invoking from a
		/// double click on a zone in the main form's tree view.
		/// </summary>
		/// <param name="zoneid">The zone ID from tblZone.ZoneID.</param>
		public static TfrmTextMgr ByZoneID(int zoneid)
		{
			string desc = Properties.Resources.ByPanel;
            using (IDbCommand cmd = Database.CreateCommand("SELECT p.address, p.paneltext, l.LoopNumber, z.Name, z.Number\r\n" +
																"                  FROM tblZone z, tblLoop l, tblPanel p\r\n" +
																"                  WHERE z.LoopID = l.LoopID AND\r\n" +
																"                        l.PanelID = p.PanelID AND\r\n" +
																"                        ZoneID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "id", zoneid);
				using (IDataReader reader = cmd.ExecuteReader())
					if (reader.Read()) desc = string.Format(Properties.Report.TextEditByZone, Convert.ToString(reader["paneltext"]), Convert.ToInt32(reader["address"]), Convert.ToInt32(reader["LoopNumber"]), Convert.ToString(reader["Name"]), Convert.ToInt32(reader["Number"]));
			}

            TfrmTextMgr dlg = new TfrmTextMgr(desc);
            dlg.idColumn = "z.zoneid";
			dlg.id = zoneid;
			dlg.fillGrid();

			return dlg;
		}

		/// <summary>
		/// Creates and gets an instance of this form, correctly placed for invoking from a
		/// double click on a real zone number in the main form's tree view.
		/// </summary>
		/// <param name="realzonenumber">The real zone number.</param>
        public static TfrmTextMgr ByRealZoneNumber(int realzonenumber)
        {
            // No lookup is needed, because the description is built from the number itself.
            string desc = string.Format(Properties.Report.TextEditByZoneNumber, realzonenumber);

            TfrmTextMgr dlg = new TfrmTextMgr(desc);
            // The filter is an expression rather than a column, so fillGrid returns every device
            // whose real zone number, zone number + base - 1, equals id.
            dlg.idColumn = "(z.number+p.ZoneBaseAddress-1)";
            dlg.id = realzonenumber;
            dlg.fillGrid();

            return dlg;
        }
		#endregion

        /// <summary>
        /// Constructor.
        /// </summary>
		TfrmTextMgr(string description)
		{
			// The flag stays set while the designer builds the columns so CellValueChanged returns
			// early instead of flagging rows during setup.
			this.ignoreCellChanges = true;

			InitializeComponent();

			this.ignoreCellChanges = false;

			this.Text = string.Format(Properties.Resources.GenericLabelDetail, this.Text, description);
			this.Description = description;

			// The report config is matched by name, ignoring case. Without a match the report
			// button stays disabled.
			foreach (ReportConfiguration conf in ReportConfiguration.AvailableReports())
				if (conf.Name.Equals("TextEditor", StringComparison.InvariantCultureIgnoreCase))
				{
					this.reportConfig = conf;
					break;
				}
			if (this.reportConfig == null) this.butReport.Enabled = false;

			this.cmbSort.Items.Add(new SortItem(Properties.Resources.TextSortDefault, "p.address, l.loopnumber, zd.address"));
			this.cmbSort.Items.Add(new SortItem(Properties.Resources.TextSortZoneLocation, "(z.number+p.zonebaseaddress-1), p.address, l.loopnumber, zd.address"));
			if (Program.GermanZoneViewEnabled) this.cmbSort.Items.Add(new SortItem(Properties.Resources.TextSortZoneAddress, "(z.number+p.zonebaseaddress-1), zd.zoneaddress"));
			// This raises SelectedIndexChanged, but idColumn is still null, so the grid is not
			// filled here. Each factory sets idColumn and id and then calls fillGrid itself.
			this.cmbSort.SelectedIndex = 0;

			// Only these columns accept pasted or dropped values, and the yellow background marks
			// them as editable.
			this.editable.AddRange(new DataGridViewColumn[] { this.colZA, this.colRealZoneNo, this.colText, this.colZone, this.colDateFirstUse, this.colComment, this.colIntervention, this.colPanelName });
			foreach (DataGridViewColumn col in this.editable) col.DefaultCellStyle.BackColor = Color.LightYellow;
			// The zone address column only applies when the German zone view is enabled.
			colZA.Visible = Program.GermanZoneViewEnabled;
		}

		public void GotoDevice(int zdid)
		{
			foreach (DataGridViewRow row in grdText.Rows)
			{
				// Cells in this column hold boxed Int32 values from fillGrid, so Equals matches
				// only an int ID.
				if (row.Cells[colID.Index].Value.Equals(zdid)) 
				{
					grdText.CurrentCell = row.Cells[colText.Index];
					break;
				}
			}
		}

		#region Private methods
		/// <summary>
		/// Fills the grid with zoned device text data.
		/// </summary>
		void fillGrid()
		{
			// realnumber is the panel-wide zone number: zone 3 on a panel whose ZoneBaseAddress is
			// 101 gives 3 + 101 - 1 = 103. idColumn and the sort SQL are spliced into the text,
			// while id is bound as a parameter.
			using (IDbCommand cmd = Database.CreateCommand(string.Format("SELECT zd.zoneddeviceid, (z.number+p.ZoneBaseAddress-1) AS realnumber, l.loopnumber, zd.address,\r\n" +
																			"                         zd.deviceid, z.name, zd.zoneaddress,\r\n" +
																			"\t\t\t\t\t     zd.devicetext, zd.firstuse, zd.lastintervention, zd.comment,\r\n" +
																			"\t\t\t\t\t     p.address AS paddr, p.name AS pname, p.panelid\r\n" +
																			"\t\t\t\tFROM tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p, tblSite s\r\n" +
																			"\t\t\t\tWHERE zd.zoneid = z.zoneid\r\n" +
																			"\t\t\t\tAND z.loopid = l.loopid\r\n" +
																			"\t\t\t\tAND s.siteid = p.siteid\r\n" +
																			"\t\t\t\tAND {0} = ?\r\n" +
																			"\t\t\t\tAND l.panelid = p.panelid\r\n" +
																			"\t\t\t\tORDER BY {1}", idColumn, (cmbSort.SelectedItem as SortItem).SQL), TSite.DB))
			{
				Database.AddParameter(cmd, "id", id);
				using (IDataReader reader = cmd.ExecuteReader())
				{
					// Refilling discards unsaved edits. For that reason the sort box is disabled once
					// any cell changes.
					this.grdText.Rows.Clear();
					// Mono raises CellValueChanged for the cells Rows.Add fills; they are not changes.
					this.ignoreCellChanges = true;
					while (reader.Read())
					{
						object[] vals = new object[this.grdText.ColumnCount];
						vals[this.colID.Index] = Convert.ToInt32(reader["zoneddeviceid"]);
						vals[this.colChanged.Index] = false;
						vals[this.colRealZoneNo.Index] = Convert.ToInt32(reader["realnumber"]);
						// The loaded real zone number is kept beside the editable copy so saving can
						// tell whether the device must move to another zone.
						vals[this.colRealZoneNoOrig.Index] = Convert.ToInt32(reader["realnumber"]);
						vals[this.colLoop.Index] = Convert.ToByte(reader["loopnumber"]);
						vals[this.colAddress.Index] = Convert.ToByte(reader["address"]);
						vals[this.colZone.Index] = Convert.ToString(reader["name"]);
						vals[this.colText.Index] = Convert.ToString(reader["devicetext"]);
						// Dates that are NULL in the database leave the cell empty rather than holding
						// a default date.
						if (!reader.IsDBNull(reader.GetOrdinal("firstuse"))) vals[this.colDateFirstUse.Index] = Convert.ToDateTime(reader["firstuse"]);
						if (!reader.IsDBNull(reader.GetOrdinal("lastintervention"))) vals[this.colIntervention.Index] = Convert.ToDateTime(reader["lastintervention"]);
						vals[this.colComment.Index] = Convert.ToString(reader["comment"]);
						vals[this.colPanelID.Index] = Convert.ToInt32(reader["panelid"]);
						vals[this.colPanelAddr.Index] = Convert.ToByte(reader["paddr"]);
						vals[this.colPanelName.Index] = Convert.ToString(reader["pname"]);
						if (!reader.IsDBNull(reader.GetOrdinal("zoneaddress"))) vals[this.colZA.Index] = Convert.ToByte(reader["zoneaddress"]);

						vals[this.colType.Index] = Device.Create(Convert.ToByte(reader["deviceid"]), typeof(FireDevice)).DeviceTypeName;

						this.grdText.Rows.Add(vals);
					}
					this.ignoreCellChanges = false;
				}
			}

			// The length limit for text cells comes from settings and applies to typed input.
			this.colPanelName.MaxInputLength = Properties.Settings.Default.MaxTextLength;
			this.colZone.MaxInputLength = Properties.Settings.Default.MaxTextLength;
			this.colText.MaxInputLength = Properties.Settings.Default.MaxTextLength;
		}

		/// <summary>
		/// Processes the string text and fills data from there.
		/// </summary>
		/// <param name="text">The input text - one cell per line.</param>
		/// <param name="col_idx">The column to start filling from.</param>
		/// <param name="row_idx">The row to start filling from.</param>
		void importExternalText(int col_idx, int row_idx, string text)
		{
			List<List<string>> data = new List<List<string>>();

			// Only "\r\n" separates rows, and blank lines are dropped. Tabs separate cells, and
			// empty cells are kept so positions stay aligned.
			foreach (string row in text.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
				data.Add(new List<string>(row.Split(new string[] { "\t" }, StringSplitOptions.None)));

			if (data.Count == 0) return;

			// Match Excel header
			bool match = true;
			// Every cell of the first line must match a column header, ignoring case, before it is
			// treated as a header. One unknown cell sends the whole block down the positional path
			// below.
			foreach (string heading in data[0])
			{
				bool ih = false;
				foreach (DataGridViewColumn gc in grdText.Columns)
				{
					if (String.Compare(gc.HeaderText, heading, true) == 0)
					{
						ih = true;
						break;
					}
				}

				if (!ih)
				{
					match = false;
					break;
				}
			}

			if (match)
			{
				// Establish column mapping
				int[] coldef = new int[data[0].Count];
				List<int> find = new List<int>();

				for (int j = 0; j < data[0].Count; j++)
					foreach (DataGridViewColumn gc in grdText.Columns)
					{
						if (String.Compare(gc.HeaderText, data[0][j], true) == 0)
						{
							coldef[j] = gc.Index;
							if (!this.editable.Contains(gc))
								find.Add(j);
							break;
						}
					}

				// Search for rows to update
				if (find.Count > 0)
				{
					// Every pasted data row is resolved on its own: all grid rows start as
					// candidates and each key (non-editable) column narrows them by
					// case-insensitive text comparison, so pasting "Loop" and "Address" picks the
					// rows whose loop and address text match.
					for (int i = 1; i < data.Count; i++)
					{
						// Filter out the row in question
						List<int> rowidx = new List<int>(grdText.Rows.Count);
						for (int j = 0; j < grdText.Rows.Count; j++)
							rowidx.Add(j);

						foreach (int ii in find)
						{
							int j = 0;
							while (j < rowidx.Count)
								if (Convert.ToString(grdText[coldef[ii], rowidx[j]].Value).ToLower() == data[i][ii].ToLower()) j++;
								else rowidx.RemoveAt(j);
						}

						// Verify there's no ambiguity in data
						bool ambiguous = false;
						// A row counts as ambiguous when a non-empty, non-key value would land on
						// matched rows that currently hold different values in that column.
						// Matched rows that all hold the same value are updated together. With no
						// matching rows, nothing is written and no message appears.
						for (int j = 0; j < data[i].Count; j++)
						{
							if ((data[i][j].Length > 0) && (!find.Contains(j)))
							{
								List<string> distinct = new List<string>();
								foreach (int idx in rowidx)
								{
									string nv = Convert.ToString(grdText[coldef[j], idx].Value);
									if (!distinct.Contains(nv)) distinct.Add(nv);
								}

								if (distinct.Count > 1)
								{
									ambiguous = true;
									break;
								}
							}
						}
						if (ambiguous)
						{
							MessageBox.Show(String.Format("Filter is ambiguous for row with {0}", String.Join(", ", data[i].ToArray())));
							// This stops the whole import, but values already written for earlier
							// pasted rows stay in the grid.
							break;
						}

						// Update the rows
						for (int j = 0; j < data[i].Count; j++)
							foreach (int idx in rowidx)
								if ((data[i][j].Length > 0) && (!find.Contains(j))) grdText[coldef[j], idx].Value = data[i][j];
					}
				}
				else
				{
					// Don't search just do it, down to the grid's last row
					for (int i = 1; i < data.Count && row_idx + i - 1 < grdText.Rows.Count; i++)
						for (int j = 0; j < data[i].Count; j++)
							if (data[i][j].Length > 0)
								grdText[coldef[j], row_idx + i - 1].Value = data[i][j];
				}
			}
			else
			{
				// With no header, values land positionally from col_idx and row_idx. Only editable
				// columns are written, but an empty or skipped value still moves on to the next
				// column. Lines and cells past the grid's last row and column are dropped.
				foreach (List<string> row in data)
				{
					if (row_idx >= this.grdText.Rows.Count) break;
					int j = col_idx;
					foreach (string val in row)
					{
						if (j >= this.grdText.ColumnCount) break;
						if (val.Length > 0 && this.editable.Contains(this.grdText.Columns[j])) this.grdText[j, row_idx].Value = val;
						j++;
					}
					row_idx++;
				}
			}

			grdText.Refresh();
		}

		/// <summary>
		/// Given a unique zone device ID will return the base address of the panel.
		/// </summary>
		/// <param name="zoneDeviceID">The zone device id from tblZonedDevice.ZoneDeviceID.</param>
		/// <param name="baseAddress">Will be populated with the base address.</param>
		/// <returns>True if baseAddress was populated with a value, false otherwise.</returns>
		bool xGetZoneBaseAddress(int zoneDeviceID, ref int baseAddress)
		{
			// Returns false when the device has no row, leaving baseAddress unchanged.
			using (IDbCommand dbcmdSelect = Database.CreateCommand("SELECT p.ZoneBaseAddress\r\n" +
																        "\t\t\t\t  FROM tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p\r\n" +
																        "\t\t\t\t  WHERE zd.zoneid = z.zoneid\r\n" +
																        "\t\t\t          AND z.loopid = l.loopid\r\n" +
																        "\t\t\t          AND l.panelid = p.panelid\r\n" +
                                                                        "                      AND ZonedDeviceID = ?", TSite.DB))
			{
				Database.AddParameter(dbcmdSelect, "id", zoneDeviceID);

				using (IDataReader r = dbcmdSelect.ExecuteReader())
					if (r.Read())
					{
						baseAddress = Convert.ToInt32(r["ZoneBaseAddress"]);
						return true;
					}
			}

			return false;
		}

		/// <summary>
		/// Given a unique zone device ID will return the IDs of the parents.
		/// </summary>
		/// <param name="zoneDeviceID">The zone device id from tblZonedDevice.ZoneDeviceID.</param>
		/// <param name="siteID">Will be populated with the site ID.</param>
		/// <param name="panelID">Will be populated with the panel ID.</param>
		/// <param name="loopID">Will be populated with the loop ID.</param>
		/// <returns>True if parameters were populated with values, false otherwise.</returns>
		bool xGetID(int zoneDeviceID, ref int siteID, ref int panelID, ref int loopID)
		{
			using (IDbCommand cmd = Database.CreateCommand("SELECT l.LoopID, p.PanelID, p.SiteID\r\n" +
														      "\t\t\t\t  FROM tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p\r\n" +
														      "\t\t\t\t  WHERE zd.zoneid = z.zoneid\r\n" +
														      "\t\t\t          AND z.loopid = l.loopid\r\n" +
														      "\t\t\t          AND l.panelid = p.panelid\r\n" +
                                                              "                      AND ZonedDeviceID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "id", zoneDeviceID);

				using (IDataReader reader = cmd.ExecuteReader())
					if (reader.Read())
					{
						siteID = Convert.ToInt32(reader["SiteID"]);
						panelID = Convert.ToInt32(reader["PanelID"]);
						loopID = Convert.ToInt32(reader["LoopID"]);
						return true;
					}
			}

			return false;
		}

		/// <summary>
		/// Given a zone number this function will return the name from the database. It first checks for
		/// an entry in the exisitng edits on the display, then on the parent loop, then panel, then site.
		/// Finally if none are found it will generated a funky looking "zone 123" string.
		/// </summary>
		/// <param name="realZoneNo">The real zone number.</param>
		/// <param name="zoneDeviceID">The zone device id from tblZonedDevice.ZoneDeviceID.</param>
		/// <param name="ignoreRowIndex">The grid row to skip when looking at existing edits.</param>
		/// <returns>The zone name.</returns>
		string xGetZoneText(int realZoneNo, int zoneDeviceID, int ignoreRowIndex)
		{
			// Whilst editing we may have entered something in the grid that is not yet in the database.
			foreach (DataGridViewRow dgr in this.grdText.Rows)
			{
				// The edited row is skipped because its zone cell still holds the name from before
				// the number changed. Any other row already on the target number wins over the
				// database.
				if (dgr.Index != ignoreRowIndex && Convert.ToInt32(dgr.Cells[colRealZoneNo.Index].Value) == realZoneNo)
					return dgr.Cells[colZone.Index].Value as string ?? string.Empty;
			}

			int siteID = 0, panelID = 0, loopID = 0;
			// When the device's parents cannot be found, the result is empty and no database
			// search is made.
			if (!xGetID(zoneDeviceID, ref siteID, ref panelID, ref loopID)) return string.Empty;

			// No value in grid. See if we can look in the database.
			using (IDbCommand cmd = Database.CreateCommand("SELECT z.name\r\n" +
															    "\t\t\t\t  FROM tblZone z, tblLoop l, tblPanel p\r\n" +
															    "\t\t\t\t  WHERE z.loopid = l.loopid AND l.PanelID = p.PanelID\r\n" +
															    "                      AND l.LoopID = ?\r\n" +
															    "                      AND (z.Number+p.ZoneBaseAddress-1) = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "lid", loopID);
				Database.AddParameter(cmd, "realZoneNo", realZoneNo);

				using (IDataReader r = cmd.ExecuteReader())
					if (r.Read()) return Convert.ToString(r[0]);
			}

			// Look at panel level
			using (IDbCommand cmd = Database.CreateCommand("SELECT z.name\r\n" +
															    "\t\t\t\t  FROM tblZone z, tblLoop l, tblPanel p\r\n" +
															    "\t\t\t\t  WHERE z.loopid = l.loopid\r\n" +
															    "\t\t\t          AND l.PanelID = p.PanelID\r\n" +
															    "                      AND p.PanelID = ?\r\n" +
															    "                      AND (z.Number+p.ZoneBaseAddress-1) = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "pid", panelID);
				Database.AddParameter(cmd, "number", realZoneNo);

				using (IDataReader r = cmd.ExecuteReader())
					if (r.Read()) return Convert.ToString(r[0]);
			}

			// Look at site level
			using (IDbCommand cmd = Database.CreateCommand("SELECT z.name\r\n" +
															    "\t\t\t\t  FROM tblZone z, tblLoop l, tblPanel p\r\n" +
															    "\t\t\t\t  WHERE z.loopid = l.loopid\r\n" +
															    "\t\t\t          AND l.PanelID = p.PanelID\r\n" +
															    "                      AND p.SiteID = ?\r\n" +
															    "                      AND (z.Number+p.ZoneBaseAddress-1) = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "sid", siteID);
				Database.AddParameter(cmd, "number", realZoneNo);

				using (IDataReader r = cmd.ExecuteReader())
					if (r.Read()) return Convert.ToString(r[0]);
			}

			return string.Format(Properties.Resources.ZoneNumberVal, realZoneNo);
		}

		/// <summary>
		/// For integers, ensures the value in the grid is valid and changes the value in the grid 
		/// if necessary by clamping it between 1 & maxValue.
		/// </summary>
		/// <param name="colIndex">The column of the grid to check.</param>
		/// <param name="rowIndex">The row of the grid to check.</param>
		/// <param name="maxValue">The maximum value.</param>
		/// <param name="errorMsg">The error to report the value is clamped.</param>
		/// <returns>The value used to populate the cell.</returns>
		int xEnsureValidInt(int colIndex, int rowIndex, int maxValue, string errorMsg)
		{
			int val;
			try
			{
				// A typed cell holds a string, while a loaded or clamped cell holds an int, so
				// both forms are accepted. The result is clamped to 1..maxValue, and anything
				// unconvertible becomes 1 after a message.
				if (!int.TryParse(grdText[colIndex, rowIndex].Value as string, out val))
					val = Convert.ToInt32(grdText[colIndex, rowIndex].Value);

				if (val < 1) val = 1;
				else if (val > maxValue) val = maxValue;
			}
			catch
			{
				MessageBox.Show(this, errorMsg, Properties.Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				val = 1;
			}

			// Writing the clamped value back would otherwise re-enter CellValueChanged for the
			// same cell.
			ignoreCellChanges = true;
			grdText[colIndex, rowIndex].Value = val;
			ignoreCellChanges = false;

			return val;
		}

		/// <summary>
		/// For bytes, ensures the value in the grid is valid and changes the value in the grid 
		/// if necessary by clamping it between 1 & maxValue.
		/// </summary>
		/// <param name="colIndex">The column of the grid to check.</param>
		/// <param name="rowIndex">The row of the grid to check.</param>
		/// <param name="maxValue">The maximum value.</param>
		/// <param name="errorMsg">The error to report the value is clamped.</param>
		/// <returns>The value used to populate the cell.</returns>
		byte xEnsureValidByte(int colIndex, int rowIndex, byte maxValue, string errorMsg)
		{
			byte val;
			try
			{
				// Text above 255 fails TryParse and makes Convert.ToByte throw, so it ends up as 1
				// with the error message rather than being clamped to maxValue.
				if (!byte.TryParse(grdText[colIndex, rowIndex].Value as string, out val))
					val = Convert.ToByte(grdText[colIndex, rowIndex].Value);

				if (val < 1) val = 1;
				else if (val > maxValue) val = maxValue;
			}
			catch
			{
				MessageBox.Show(this, errorMsg, Properties.Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				val = 1;
			}

			ignoreCellChanges = true;
			grdText[colIndex, rowIndex].Value = val;
			ignoreCellChanges = false;

			return val;
		}
		#endregion

		#region Event handlers
        void butClose_Click(object sender, System.EventArgs e)
        {
            // All writes share one transaction so a failure on any row leaves the database as it
            // was.
            IDbTransaction transaction = TSite.DB.BeginTransaction();
            IDbCommand updPanel = Database.CreateCommand("UPDATE tblPanel SET name=? WHERE panelid=?", TSite.DB, transaction);
            IDbCommand updZone = Database.CreateCommand("UPDATE tblZone SET name=?\r\n" +
															        "                  WHERE zoneid in (SELECT z.zoneid\r\n" +
															        "                                   FROM tblZone z, tblLoop l, tblPanel p\r\n" +
															        "                                   WHERE z.LoopID = l.LoopID AND l.PanelID = p.PanelID AND\r\n" +
															        "                                         (z.Number+p.ZoneBaseAddress-1) = ?)", TSite.DB, transaction);
            IDbCommand updZonedDevice = Database.CreateCommand("UPDATE tblZonedDevice SET\r\n" +
																            "\t\t\t\t\tdevicetext=?, firstuse=?, lastintervention=?, comment=?, ZoneAddress=?\r\n" +
																            "\t\t\t\tWHERE zoneddeviceid=?", TSite.DB, transaction);
            IDbCommand selZone = Database.CreateCommand("SELECT z.ZoneID\r\n" +
															        "                  FROM tblZone z, tblLoop l, tblPanel p\r\n" +
															        "                  WHERE z.LoopID = l.LoopID AND l.PanelID = p.PanelID AND\r\n" +
															        "                        (z.Number+p.ZoneBaseAddress-1) = ? AND\r\n" +
															        "                        l.LoopID = ?", TSite.DB, transaction);
            IDbCommand insZone = Database.CreateCommand("INSERT INTO tblZone(LoopID,Name,Number) VALUES(?, ?, ?)", TSite.DB, transaction);
            IDbCommand insZonedDevice = Database.CreateCommand("UPDATE tblZonedDevice SET ZoneID=? WHERE zoneddeviceid=?", TSite.DB, transaction);
            IDbCommand selBase = Database.CreateCommand("SELECT p.ZoneBaseAddress\r\n" +
															        "                  FROM tblLoop l, tblPanel p\r\n" +
															        "                  WHERE l.PanelID = p.PanelID AND\r\n" +
															        "                        l.LoopID = ?", TSite.DB, transaction);

            try
            {
                foreach (DataGridViewRow r in grdText.Rows)
                {
                    // Only rows flagged by CellValueChanged are written, and other rows are never
                    // touched.
                    if (Convert.ToBoolean(r.Cells[colChanged.Index].Value))
                    {
                        // Update panel name
                        Database.AddParameter(updPanel, "name", r.Cells[colPanelName.Index].Value);
                        Database.AddParameter(updPanel, "panelid", r.Cells[colPanelID.Index].Value);
                        updPanel.ExecuteNonQuery();
                        // Parameters are cleared after each run because AddParameter appends, and
                        // the commands are reused for every row.
                        updPanel.Parameters.Clear();

                        int sid = 0, pid = 0, lid = 0;
                        int zdid = Convert.ToInt32(r.Cells[colID.Index].Value);
                        // If the device's parents are not found, only the panel name is saved for
                        // this row.
                        if (xGetID(zdid, ref sid, ref pid, ref lid))
                        {
                            // Change the real zone number
                            if (Convert.ToInt32(r.Cells[colRealZoneNo.Index].Value) != Convert.ToInt32(r.Cells[colRealZoneNoOrig.Index].Value))
                            {
                                int real = Convert.ToInt32(r.Cells[colRealZoneNo.Index].Value);
                                int zone = -1;

                                // Find existing zone to associate with
                                Database.AddParameter(selZone, "number", real);
                                Database.AddParameter(selZone, "lid", lid);
                                using (IDataReader reader = selZone.ExecuteReader())
                                {
                                    selZone.Parameters.Clear();
                                    if (reader.Read()) zone = Convert.ToInt32(reader[0]);
                                }

                                // Cannot find the zone so create a new one first
                                if (zone == -1)
                                {
                                    // Need to know where we're pointing to
                                    int basenum = -1;

                                    Database.AddParameter(selBase, "lid", lid);
                                    using (IDataReader reader = selBase.ExecuteReader())
                                    {
                                        selBase.Parameters.Clear();
                                        if (reader.Read()) basenum = Convert.ToInt32(reader[0]);
                                    }
                                    if (basenum == -1) throw new Exception("Cannot find base address for panel.");

                                    // The real number is turned back into a zone number on the
                                    // panel: real 105 with base 101 gives 105 - 101 + 1 = 5. Below
                                    // 1 throws, which rolls back every change.
                                    int zonenum = real - basenum + 1;
                                    if (zonenum < 1) throw new Exception(string.Format(Properties.Resources.ZoneNumberNotInRange, basenum, basenum + 250 - 1));

                                    Database.AddParameter(insZone, "lid", lid);
                                    Database.AddParameter(insZone, "name", r.Cells[colZone.Index].Value);
                                    Database.AddParameter(insZone, "number", zonenum);
                                    insZone.ExecuteNonQuery();
                                    // The new zone's ID is read within the same transaction so the
                                    // device can be pointed at it.
                                    zone = Database.GetLastUsedID(TSite.DB, transaction);
                                    insZone.Parameters.Clear();
                                }

                                // Update zoned device
                                Database.AddParameter(insZonedDevice, "zid", zone);
                                Database.AddParameter(insZonedDevice, "did", zdid);
                                insZonedDevice.ExecuteNonQuery();
                                insZonedDevice.Parameters.Clear();
                            }

                            // Update zone name
                            Database.AddParameter(updZone, "name", r.Cells[colZone.Index].Value);
                            Database.AddParameter(updZone, "number", r.Cells[colRealZoneNo.Index].Value);
                            updZone.ExecuteNonQuery();
                            updZone.Parameters.Clear();

                            // Update zoned device
                            Database.AddParameter(updZonedDevice, "text", r.Cells[colText.Index].Value);
                            Database.AddParameter(updZonedDevice, "fu", r.Cells[colDateFirstUse.Index].Value);
                            Database.AddParameter(updZonedDevice, "li", r.Cells[colIntervention.Index].Value);
                            Database.AddParameter(updZonedDevice, "com", r.Cells[colComment.Index].Value);
                            Database.AddParameter(updZonedDevice, "za", r.Cells[colZA.Index].Value);
                            Database.AddParameter(updZonedDevice, "zdid", r.Cells[colID.Index].Value);
                            updZonedDevice.ExecuteNonQuery();
                            updZonedDevice.Parameters.Clear();
                        }
                    }
                }

                transaction.Commit();
                // The main tree is refreshed only after a successful commit, and only when the
                // owner is the main form.
                if ((this.Owner != null) && (this.Owner is TfrmMain)) (this.Owner as TfrmMain).RefreshTree();
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception xc)
            {
                // On failure the dialog stays open with the edits still in the grid, so the user
                // can correct them and save again.
                transaction.Rollback();
                MessageBox.Show(xc.Message, this.Text);
            }

            // Only these three commands are disposed here.
            updPanel.Dispose();
            updZone.Dispose();
            updZonedDevice.Dispose();
        }

		void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// On drag and drop cells of the grid, change the value of the cell being droppd on.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void grdText_DragDrop(object sender, DragEventArgs e)
		{
			Point p = grdText.PointToClient(new Point(e.X, e.Y));
			DataGridView.HitTestInfo hit = grdText.HitTest(p.X, p.Y);

			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				string text = (string)e.Data.GetData(DataFormats.StringFormat);
				if (text == "")
				{
					e.Effect = DragDropEffects.None;
					return;
				}

				// Update all the cells
				if ((hit != null) && (hit.RowIndex >= 0))
				{
					e.Effect = DragDropEffects.Copy;
					// Dropped text starts at the device text column of the row under the cursor.
					this.importExternalText(this.colText.Index, hit.RowIndex, text);
				}
				else e.Effect = DragDropEffects.None;
			}
			else e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// On drag over, change the move cursor so it shows the drop is valid.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void grdText_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text))
			{
				Point p = grdText.PointToClient(new Point(e.X, e.Y));
				DataGridView.HitTestInfo hit = grdText.HitTest(p.X, p.Y);

				// Drops are offered over cells, but not over column headers or empty grid area.
				if ((hit.Type != DataGridViewHitTestType.None) && (hit.Type != DataGridViewHitTestType.ColumnHeader))
					e.Effect = DragDropEffects.Copy | DragDropEffects.Move;
				else e.Effect = DragDropEffects.None;
			}
			else e.Effect = DragDropEffects.None;
		}

		/// <summary>
		/// Handles cell value changing and nicely sets up other things.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void grdText_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (this.ignoreCellChanges) return;

			if (e.RowIndex >= 0)
			{
				// Flag as changed
				this.ignoreCellChanges = true;
				this.grdText[colChanged.Index, e.RowIndex].Value = true;
				this.ignoreCellChanges = false;

				// Kept as is; the sort order cannot be reapplied after edits.
				cmbSort.Enabled = false;	// It's too complex to reapply sort as it requires re-issuing a query which will lose changes!

				// Update zone name for devices on same real zone number
				if (e.ColumnIndex == this.colZone.Index)
				{
					this.ignoreCellChanges = true;
					// Zone names belong to a real zone number, so every row on the same number
					// gets the new name and is flagged for saving.
					foreach (DataGridViewRow r in this.grdText.Rows)
						if (Convert.ToInt32(r.Cells[colRealZoneNo.Index].Value) == Convert.ToInt32(grdText[colRealZoneNo.Index, e.RowIndex].Value))
						{
							r.Cells[colChanged.Index].Value = true;
							r.Cells[colZone.Index].Value = grdText[colZone.Index, e.RowIndex].Value;
						}
					this.ignoreCellChanges = false;
				}
				// Update panel name for devices on same panel
				else if (e.ColumnIndex == this.colPanelName.Index)
				{
					this.ignoreCellChanges = true;
					// Panel names are shared by every device on the panel, so all rows with the
					// same panel ID are updated and flagged.
					foreach (DataGridViewRow r in this.grdText.Rows)
						if (Convert.ToInt32(r.Cells[colPanelID.Index].Value) == Convert.ToInt32(grdText[colPanelID.Index, e.RowIndex].Value))
						{
							r.Cells[colChanged.Index].Value = true;
							r.Cells[colPanelName.Index].Value = grdText[colPanelName.Index, e.RowIndex].Value;
						}
					this.ignoreCellChanges = false;
				}
				// Ensure zone address is correct
				else if (e.ColumnIndex == this.colZA.Index)
				{
					// Zone addresses are kept within 1..250.
					xEnsureValidByte(e.ColumnIndex, e.RowIndex, 250, Properties.Resources.InvalidZA);
				}
				// Ensure zone number is correct
				else if (e.ColumnIndex == this.colRealZoneNo.Index)
				{
					// The number is clamped to 1..65535 first and then checked against the panel's
					// range. With a base of 101, the allowed range is 101..350, that is, zone
					// numbers 1..250.
					int val = xEnsureValidInt(e.ColumnIndex, e.RowIndex, 65535, Properties.Resources.InvalidZoneNumber);

					int id = Convert.ToInt32(this.grdText[colID.Index, e.RowIndex].Value);
					int lineno = 0;
					// The device row must exist to work out its panel's base, and an exception
					// here escapes the event handler.
					if (!xGetZoneBaseAddress(id, ref lineno)) throw new Exception("Unable to find base address.");

					int zonenum = val - lineno + 1;
					if ((zonenum < 1) || (zonenum > 250))
					{
						MessageBox.Show(this, string.Format(Properties.Resources.ZoneNumberNotInRange, lineno, lineno + 250 - 1), Properties.Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						// This write is not guarded, so the handler runs again with the base
						// value, which is in range as zone 1, and fills in that zone's name.
						this.grdText[colRealZoneNo.Index, e.RowIndex].Value = lineno;
						return;
					}

					this.ignoreCellChanges = true;
					grdText[colZone.Index, e.RowIndex].Value = xGetZoneText(val, id, e.RowIndex);
					this.ignoreCellChanges = false;
				}
			}
		}

		/// <summary>
		/// Handles event where the user clicks the paste button to paste in data.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event arguments.</param>
		private void btnPaste_Click(object sender, System.EventArgs e)
		{
			if (Clipboard.ContainsText())
			{
				// The grid selects whole rows one at a time. Pasting starts at the device text
				// column of the selected row.
				if (this.grdText.SelectedRows.Count <= 0) return;	// No rows selected

				// Update all the cells
				string txt = Clipboard.GetText();
				this.importExternalText(this.colText.Index, this.grdText.SelectedRows[0].Index, txt);
			}
		}

		/// <summary>
		/// Handles when sorting changes in the list - reorders the items.
		/// </summary>
		/// <param name="sender">The sender</param>
		/// <param name="e">The event arguments</param>
		private void cmbSort_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// During construction time we are not initialised
			if (this.cmbSort.SelectedIndex != -1 && this.idColumn != null)
				this.fillGrid();
		}

		/// <summary>
		/// On sorting manually we can no longer reapply the sort.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The event args.</param>
		private void grdText_Sorted(object sender, EventArgs e)
		{
			// Setting -1 blanks the box to show the database order no longer applies. The handler
			// ignores -1, so no refetch happens.
			this.cmbSort.SelectedIndex = -1;
		}
        private void butReport_Click(object sender, EventArgs e)
        {
            if (reportConfig == null) return;

            // The report is written next to the executable, with the extension swapped, so each
            // run replaces the previous file.
            string filename = System.IO.Path.ChangeExtension(Application.ExecutablePath, reportConfig.Extension);

            TextEditorReport report = new TextEditorReport();
            report.SetData(this);
            report.GenerateReport(this, reportConfig, filename);

            if (reportConfig.Open) Utility.Exec(filename, string.Empty);
        }
		#endregion

		#region Windows Forms Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmTextMgr));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblTitle = new System.Windows.Forms.Label();
            this.grdText = new System.Windows.Forms.DataGridView();
            this.btnPaste = new System.Windows.Forms.Button();
            this.grpSort = new System.Windows.Forms.GroupBox();
            this.cmbSort = new System.Windows.Forms.ComboBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.butReport = new System.Windows.Forms.Button();
            this.colID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPanelID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colChanged = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPanelAddr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPanelName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLoop = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRealZoneNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colRealZoneNoOrig = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colZone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDateFirstUse = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colIntervention = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colComment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdText)).BeginInit();
            this.grpSort.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.btnClose, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblTitle, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.grdText, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnPaste, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.grpSort, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.butReport, 4, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // btnClose
            // 
            this.btnClose.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.SetColumnSpan(this.lblTitle, 5);
            this.lblTitle.Name = "lblTitle";
            // 
            // grdText
            // 
            this.grdText.AllowDrop = true;
            this.grdText.AllowUserToAddRows = false;
            this.grdText.AllowUserToDeleteRows = false;
            this.grdText.AllowUserToOrderColumns = true;
            this.grdText.AllowUserToResizeRows = false;
            this.grdText.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells;
            this.grdText.BackgroundColor = System.Drawing.Color.White;
            this.grdText.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.grdText.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colID,
            this.colPanelID,
            this.colChanged,
            this.colType,
            this.colPanelAddr,
            this.colPanelName,
            this.colLoop,
            this.colAddress,
            this.colRealZoneNo,
            this.colRealZoneNoOrig,
            this.colZA,
            this.colZone,
            this.colText,
            this.colDateFirstUse,
            this.colIntervention,
            this.colComment});
            this.tableLayoutPanel1.SetColumnSpan(this.grdText, 5);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdText.DefaultCellStyle = dataGridViewCellStyle1;
            resources.ApplyResources(this.grdText, "grdText");
            this.grdText.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.grdText.MultiSelect = false;
            this.grdText.Name = "grdText";
            this.grdText.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdText.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grdText.RowHeadersVisible = false;
            this.grdText.RowTemplate.DefaultCellStyle.Font = new System.Drawing.Font("Arial Unicode MS", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grdText.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdText.ShowCellErrors = false;
            this.grdText.ShowCellToolTips = false;
            this.grdText.ShowEditingIcon = false;
            this.grdText.ShowRowErrors = false;
            this.grdText.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdText_CellValueChanged);
            this.grdText.Sorted += new System.EventHandler(this.grdText_Sorted);
            this.grdText.DragOver += new System.Windows.Forms.DragEventHandler(this.grdText_DragOver);
            this.grdText.DragDrop += new System.Windows.Forms.DragEventHandler(this.grdText_DragDrop);
            // 
            // btnPaste
            // 
            this.btnPaste.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.btnPaste, "btnPaste");
            this.btnPaste.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btnPaste.Name = "btnPaste";
            this.btnPaste.UseVisualStyleBackColor = true;
            this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
            // 
            // grpSort
            // 
            this.grpSort.Controls.Add(this.cmbSort);
            this.grpSort.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.grpSort, "grpSort");
            this.grpSort.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpSort.Name = "grpSort";
            this.grpSort.TabStop = false;
            // 
            // cmbSort
            // 
            this.cmbSort.DisplayMember = "Label";
            resources.ApplyResources(this.cmbSort, "cmbSort");
            this.cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort.FormattingEnabled = true;
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.ValueMember = "SQL";
            this.cmbSort.SelectedIndexChanged += new System.EventHandler(this.cmbSort_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // butReport
            // 
            this.butReport.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.butReport, "butReport");
            this.butReport.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butReport.Name = "butReport";
            this.butReport.UseVisualStyleBackColor = true;
            this.butReport.Click += new System.EventHandler(this.butReport_Click);
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            // 
            // colPanelID
            // 
            resources.ApplyResources(this.colPanelID, "colPanelID");
            this.colPanelID.Name = "colPanelID";
            this.colPanelID.ReadOnly = true;
            // 
            // colChanged
            // 
            resources.ApplyResources(this.colChanged, "colChanged");
            this.colChanged.Name = "colChanged";
            this.colChanged.ReadOnly = true;
            this.colChanged.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colChanged.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // colType
            // 
            resources.ApplyResources(this.colType, "colType");
            this.colType.Name = "colType";
            this.colType.ReadOnly = true;
            // 
            // colPanelAddr
            // 
            resources.ApplyResources(this.colPanelAddr, "colPanelAddr");
            this.colPanelAddr.Name = "colPanelAddr";
            this.colPanelAddr.ReadOnly = true;
            // 
            // colPanelName
            // 
            resources.ApplyResources(this.colPanelName, "colPanelName");
            this.colPanelName.Name = "colPanelName";
            // 
            // colLoop
            // 
            resources.ApplyResources(this.colLoop, "colLoop");
            this.colLoop.Name = "colLoop";
            this.colLoop.ReadOnly = true;
            // 
            // colAddress
            // 
            resources.ApplyResources(this.colAddress, "colAddress");
            this.colAddress.Name = "colAddress";
            this.colAddress.ReadOnly = true;
            // 
            // colRealZoneNo
            // 
            resources.ApplyResources(this.colRealZoneNo, "colRealZoneNo");
            this.colRealZoneNo.Name = "colRealZoneNo";
            // 
            // colRealZoneNoOrig
            // 
            resources.ApplyResources(this.colRealZoneNoOrig, "colRealZoneNoOrig");
            this.colRealZoneNoOrig.Name = "colRealZoneNoOrig";
            this.colRealZoneNoOrig.ReadOnly = true;
            // 
            // colZA
            // 
            resources.ApplyResources(this.colZA, "colZA");
            this.colZA.Name = "colZA";
            // 
            // colZone
            // 
            resources.ApplyResources(this.colZone, "colZone");
            this.colZone.Name = "colZone";
            // 
            // colText
            // 
            resources.ApplyResources(this.colText, "colText");
            this.colText.Name = "colText";
            // 
            // colDateFirstUse
            // 
            resources.ApplyResources(this.colDateFirstUse, "colDateFirstUse");
            this.colDateFirstUse.Name = "colDateFirstUse";
            // 
            // colIntervention
            // 
            resources.ApplyResources(this.colIntervention, "colIntervention");
            this.colIntervention.Name = "colIntervention";
            // 
            // colComment
            // 
            resources.ApplyResources(this.colComment, "colComment");
            this.colComment.Name = "colComment";
            // 
            // TfrmTextMgr
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimizeBox = false;
            this.Name = "TfrmTextMgr";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdText)).EndInit();
            this.grpSort.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
