/*
 * Shows and edits one tblPanel row in the site database, picked by panel_id, together with its
 * per-loop summaries, panel outputs, UL relays, NACs, integrated fan controllers and debug logs.
 * The two-argument constructor fills the controls through RefreshData with initialising set, so
 * the change handlers skip their database writes during the load. It then lists the debug logs and
 * builds a PanelBase for the loop calculator tab. After load, each edited field is written
 * straight back to the database by its change handler, and most of these handlers also rewrite the
 * text of the overview tree's selected node.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using NumericUpDown = System.Windows.Forms.NumericUpDown;
using TabPage = System.Windows.Forms.TabPage;
using TextBox = System.Windows.Forms.TextBox;
using Panel = Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel;

using System.Linq;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Utils;
using Database = Lorletor.Utils.Database;
using Lorletor.Panels.UK;
using Lorletor;

namespace Site_Installer
{
	public partial class TfrmPanelDetails : UserControl
	{
		/// <summary>
		/// True while RefreshData fills the controls. Every handler that writes to the database
		/// checks it, so values set during loading are not written back as if the user had edited
		/// them.
		/// </summary>
		private bool initialising;
		/// <summary>
		/// Key of the tblPanel row this control edits. Every query here filters on it.
		/// </summary>
		private int panel_id;
		/// <summary>
		/// Built by xCreatePanelBase from the panel's type id. It is null if building failed and in
		/// the parameterless constructor; the loop calculator and the logo button depend on it.
		/// </summary>
		private PanelBase panel;
		/// <summary>
		/// Panel type name read by RefreshGeneralPanelSettings, used in the tree node caption after
		/// edits.
		/// </summary>
		private string ptypename;
		private TfrmOverview frm_tree;

		/// <summary>
		/// Stays null when no PanelBase could be built, which tabPanel_SelectedIndexChanged checks
		/// before use.
		/// </summary>
		private LoopCalc.PnlLoopCalc mLoopCalc;
		/// <summary>
		/// Set only while numAddress_ValueChanged puts the old address back after Cancel, so that
		/// reset does not re-enter the handler and start a second transaction.
		/// </summary>
		private bool mIgnoreAddressChanges;

		/// <summary>
		/// Builds the controls and send-mode choices only: panel_id stays 0, frm_tree stays null
		/// and no data is loaded.
		/// </summary>
		public TfrmPanelDetails()
		{
			InitializeComponent();
			LoadSendOptions();
		}

		public TfrmPanelDetails(TfrmOverview _frm_tree, int _panel_id)
		{
			frm_tree = _frm_tree;
			panel_id = _panel_id;

			InitializeComponent();
			LoadSendOptions();

			// Loop captions come from the resource string plus the loop number, e.g. "Loop 3" for
			// lblLoop3.
			lblLoop1.Text = Properties.Resources.Loop + " 1";
			lblLoop2.Text = Properties.Resources.Loop + " 2";
			lblLoop3.Text = Properties.Resources.Loop + " 3";
			lblLoop4.Text = Properties.Resources.Loop + " 4";

			this.RefreshData();
			this.refreshLogList();

			// The loop calculator is added only when a PanelBase was built; otherwise pnlLoopCalc
			// stays empty and mLoopCalc null.
			this.xCreatePanelBase(panel_id);
			if (this.panel != null)
			{
				this.mLoopCalc = new LoopCalc.PnlLoopCalc(this.panel, false);
				this.mLoopCalc.Dock = DockStyle.Fill;
				this.pnlLoopCalc.Controls.Add(this.mLoopCalc);
			}
		}

		/// <summary>
		/// Reloads every field from the database. Layout of the outputs panel is suspended while
		/// its child controls are rebuilt.
		/// </summary>
		public void RefreshData()
		{
			initialising = true;
			pnlPanelOutputs.SuspendLayout();

			this.RefreshSummary();
			this.RefreshGeneralPanelSettings();

			this.RefreshPanelOutputs();

			// Reads the panel type's limits. Fan controllers can only be added when the type
			// supports them, and the highest selectable address is the type's panel count.
			using (IDbCommand cmd = Database.CreateCommand(@"SELECT SupportsIfc, MaxPanels
				FROM tblPanelType pt, tblPanel p
				WHERE pt.paneltypeid = p.paneltypeid
				AND p.panelid = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "p", this.panel_id);
				IDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					this.cmsPanelOutputs_AddIFC.Enabled = Convert.ToBoolean(dr["SupportsIfc"]);
					// This runs after RefreshGeneralPanelSettings has set the address. If
					// MaxPanels is lower, NumericUpDown clamps Value down to it, and since
					// initialising is still true that clamped value is not saved.
					this.numAddress.Maximum = (decimal)Convert.ToInt32(dr["MaxPanels"]);
				}
			}

			pnlPanelOutputs.ResumeLayout();
			initialising = false;
		}

		/// <summary>
		/// Reads the panel's type id and address and asks Reflection.CreateObjectFor for the
		/// PanelBase registered for that type id. If no row is found, panel is left as it was.
		/// </summary>
		private void xCreatePanelBase(int panelID)
		{
			using (IDbCommand cmd = Database.CreateCommand(@"SELECT Address, PanelTypeID
				  FROM tblPanel
				  WHERE panelid = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "pid", this.panel_id);

				IDataReader dr = cmd.ExecuteReader();
				if (dr.Read())
				{
					try
					{
						this.panel = Reflection.CreateObjectFor<PanelBase, byte>("typeID", Convert.ToByte(dr["paneltypeid"]));
						this.panel.ID = this.panel_id;
						this.panel.NetworkAddress = Convert.ToByte(dr["Address"]);
					}
					catch (Exception ex)
					{
						// Any failure, such as an unknown type id, shows a warning and leaves
						// panel null, which disables the loop calculator.
						MessageBox.Show(this, ex.Message, "Unknown Panel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
						this.panel = null;
					}
				}
			}
		}

		/// <summary>
		/// Appends "zones: n" to the text box of each loop. The query makes LoopNumber zero-based,
		/// so loop 1 goes to index 0; loops numbered outside 1..4 are skipped.
		/// </summary>
		private void AddLoopZoneTotalsToSummary(TextBox[] tbx_summary)
		{
			IDbCommand db = Database.CreateCommand(@"SELECT (l.LoopNumber - 1) AS [LoopNo],
					COUNT(*) AS [ZoneQty]
				FROM tblZone z, tblLoop l
				WHERE z.loopid = l.loopid
				AND l.panelid = ?
				GROUP BY l.LoopNumber
				ORDER BY l.LoopNumber", TSite.DB);
			Database.AddParameter(db, "panel", this.panel_id);

			using (IDataReader dr = db.ExecuteReader())
			{
				while (dr.Read())
				{
					int lp = Convert.ToInt32(dr["LoopNo"]);
					if (lp >= 0 && lp < tbx_summary.Length)
					{
						// Adds a blank line between this count and any lines the earlier summary
						// steps wrote.
						if (tbx_summary[lp].Text != "")
						{
							tbx_summary[lp].Text += Environment.NewLine;
						}

						tbx_summary[lp].Text += String.Format("{0} {1}{2}",
							Properties.Resources.NumberOfZones, dr["ZoneQty"], Environment.NewLine);
					}
				}
			}
		}

		/// <summary>
		/// Writes one "type name: count" line per device type on each loop, with each line ending
		/// in a newline. RefreshSummary calls it first, so these lines come first in each box.
		/// </summary>
		private void AddLoopDeviceTypeTotalsToSummary(TextBox[] tbx_summary)
		{
			IDbCommand db = Database.CreateCommand(@"SELECT (l.LoopNumber - 1) AS [LoopNo],
					zd.DeviceID AS [Type],
					COUNT(zd.DeviceID) AS [Qty]
				FROM tblZonedDevice zd, tblZone z, tblLoop l
				WHERE zd.zoneid = z.zoneid
				AND z.loopid = l.loopid
				AND l.panelid = ?
				GROUP BY l.LoopNumber, zd.DeviceID
				ORDER BY l.LoopNumber, zd.DeviceID", TSite.DB);
			Database.AddParameter(db, "panel", this.panel_id);

			using (var dr = db.ExecuteReader())
			{
				while (dr.Read())
				{
					int lp;
					if (int.TryParse(dr["LoopNo"].ToString(), out lp) && lp >= 0 && lp < tbx_summary.Length)
					{
						// Turns the stored device id into its display name by creating a
						// FireDevice-based Device for that id.
						String s = Device.Create(Convert.ToByte(dr["Type"]), typeof(FireDevice)).DeviceTypeName;
						tbx_summary[lp].Text += (s + ": " + dr["Qty"].ToString() + Environment.NewLine);
					}
				}
			}
		}

		/// <summary>
		/// Adds the total device count of each loop after the per-type lines, separated from them
		/// by a blank line.
		/// </summary>
		private void AddLoopDeviceTotalsToSummary(TextBox[] tbx_summary)
		{
			IDbCommand db = Database.CreateCommand(@"SELECT (tblLoop.LoopNumber - 1) AS [LoopNo],
					COUNT(tblZonedDevice.DeviceID) AS [DeviceQty]
				FROM tblZonedDevice, tblZone, tblLoop
				WHERE tblZonedDevice.zoneid = tblZone.zoneid
				AND tblZone.loopid = tblLoop.loopid
				AND tblLoop.panelid = ?
				GROUP BY tblLoop.LoopNumber
				ORDER BY tblLoop.LoopNumber", TSite.DB);
			Database.AddParameter(db, "panel", this.panel_id);

			using (IDataReader dr = db.ExecuteReader())
			{
				while (dr.Read())
				{
					int lp = Convert.ToInt32(dr["LoopNo"]);
					if (lp >= 0 && lp < tbx_summary.Length)
					{
						if (tbx_summary[lp].Text != "")
						{
							tbx_summary[lp].Text += Environment.NewLine;
						}

						tbx_summary[lp].Text += String.Format("{0} {1}", Properties.Resources.NumberOfDevices, dr["DeviceQty"]);
					}
				}
			}
		}

		/// <summary>
		/// Item type of cboSendMode. The combo box shows Text and uses Value as its value member,
		/// and ToString also returns Text.
		/// </summary>
		public class SendOption
		{
			public Panel.SendPanelDataMode Value;
			public String Text = String.Empty;

			public override string ToString()
			{
				return this.Text;
			}
		}

		/// <summary>
		/// Fills cboSendMode once per constructor, before any data is loaded.
		/// RefreshGeneralPanelSettings later picks the item whose Value matches the stored
		/// SendPanelData.
		/// </summary>
		private void LoadSendOptions() {
			foreach (Panel.SendPanelDataMode mode in Panel.sGetSendOptions())
			{

				SendOption sendOption = new SendOption();
				sendOption.Value = mode;
				sendOption.Text = Panel.sToStringSendMode(mode);
				this.cboSendMode.Items.Add(sendOption);
			}
		}

		/// <summary>
		/// Rebuilds the four loop summaries from scratch. The step order sets the text layout:
		/// per-type lines, then the device total, then the zone count. For example, loop 1 with 3
		/// of one type and 2 of another in 4 zones reads: two type lines, blank, "devices 5",
		/// blank, "zones 4".
		/// </summary>
		private void RefreshSummary()
		{
			TextBox[] tbx_summary = { tbxLp1, tbxLp2, tbxLp3, tbxLp4 };
			foreach (TextBox tbx in tbx_summary)
			{
				tbx.Clear();
			}

			this.AddLoopDeviceTypeTotalsToSummary(tbx_summary);
			this.AddLoopDeviceTotalsToSummary(tbx_summary);
			this.AddLoopZoneTotalsToSummary(tbx_summary);
		}

		/// <summary>
		/// Clears and rebuilds the outputs list: first the panel outputs whose type has an
		/// SIconfigPos, then relays, NACs and fan controllers, all docked to the top. With Dock
		/// Top, controls added later stack above earlier ones, so the descending ORDER BY shows
		/// each group in ascending order. The method always returns true.
		/// </summary>
		private bool RefreshPanelOutputs()
		{
			this.pnlPanelOutputs.Controls.Clear();
			using (IDbCommand cmd = Database.CreateCommand(@"SELECT po.*, opot.SupportPulsing, opot.SupportCoincidence, opot.SupportDkGlobal
					FROM tblPanelOutputs po, tblPanelOutputType opot 
					WHERE po.PanelOutputTypeID = opot.PanelOutputTypeID
					AND opot.SIconfigPos IS NOT NULL
					AND PanelID = ?
					ORDER BY opot.SIconfigPos DESC", TSite.DB))
			{
				Database.AddParameter(cmd, "p", this.panel_id);

				using (IDataReader dr = cmd.ExecuteReader())
				{
					while (dr.Read())
					{
						// The stored type id is cast straight to the enum, so a value with no
						// named member still goes through. The output's caption is looked up in
						// the PanelOutputs resources by the enum member's name.
						Panel.OutputTypeID outputTypeID = (Panel.OutputTypeID)dr["PanelOutputTypeID"];
						PanelOutput po = new PanelOutput(outputTypeID, Convert.ToInt32(dr["PanelOutputID"]));
						po.OutputName = Properties.PanelOutputs.ResourceManager.GetString(outputTypeID.ToString());

						po.SupportPulsing = Convert.ToBoolean(dr["SupportPulsing"]);
						po.SupportCoincidence = Convert.ToBoolean(dr["SupportCoincidence"]);
						po.SupportDoubleGlobal = Convert.ToBoolean(dr["SupportDkGlobal"]);

						// Continuous takes precedence: Pulsing is read only when Continuous is
						// NULL.
						if (dr["Continuous"] != DBNull.Value)
						{
							po.Continuous = Convert.ToBoolean(dr["Continuous"]);
						}
						else if (dr["Pulsing"] != DBNull.Value)
						{
							po.Pulsing = Convert.ToBoolean(dr["Pulsing"]);
						}

						if (dr["DoubleKnock"] != DBNull.Value)
						{
							po.DoubleKnock = Convert.ToBoolean(dr["DoubleKnock"]);
						}

						if (dr["byZone"] != DBNull.Value)
						{
							po.DoubleKnockByZone = Convert.ToBoolean(dr["byZone"]);
						}

						if (dr["Coincidence"] != DBNull.Value)
						{
							po.Coincidence = Convert.ToBoolean(dr["Coincidence"]);
						}

						if (dr["DelayValue"] != DBNull.Value)
						{
							po.Delay = Convert.ToInt32(dr["DelayValue"]);
						}

						pnlPanelOutputs.Controls.Add(po);
						po.Dock = DockStyle.Top;

						// Each option change on an output is saved at once by
						// SavePanelOutputSettings. Opening its zone list opens the device
						// allocation dialog.
						po.OptionsChanged += new PanelOutput.OptionsChangedEventHandler(this.SavePanelOutputSettings);
						po.ZoneListOpened += new EventHandler(this.allocateDevicesToPanelOutput);
					}
				}
			}

			using (IDbCommand cmd = Database.CreateCommand(@"SELECT pr.*
					FROM tblPanelRelays pr
					WHERE PanelID = ?
					ORDER BY pr.number DESC", TSite.DB))
			{
				Database.AddParameter(cmd, "p", this.panel_id);

				using (var dr = cmd.ExecuteReader())
				{
					while (dr.Read())
					{
						PanelUlRelay relay = new PanelUlRelay(Convert.ToInt32(dr["Number"]));
						relay.Silence = Convert.ToBoolean(dr["Silence"]);
						relay.Fire = Convert.ToBoolean(dr["Fire"]);
						relay.Supervisory = Convert.ToBoolean(dr["Supervisory"]);
						relay.Trouble = Convert.ToBoolean(dr["Trouble"]);

						pnlPanelOutputs.Controls.Add(relay);
						relay.Dock = DockStyle.Top;

						relay.OptionsChanged += new PanelUlRelay.OptionsChangedEventHandler(this.SavePanelUlRelaySettings);
					}

					dr.Close();
				}
			}

			using (IDbCommand cmd = Database.CreateCommand(@"SELECT pn.*
					FROM tblPanelNAC pn
					WHERE PanelID = ?
					ORDER BY pn.number DESC", TSite.DB))
			{
				Database.AddParameter(cmd, "p", this.panel_id);

				using (var dr = cmd.ExecuteReader())
				{
					while (dr.Read())
					{
						PanelUlNac relay = new PanelUlNac(Convert.ToInt32(dr["Number"]));
						relay.Silence = Convert.ToBoolean(dr["Silence"]);
						relay.Fire = Convert.ToBoolean(dr["Fire"]);
						relay.Aux = Convert.ToBoolean(dr["Aux"]);
						relay.Supervisory = Convert.ToBoolean(dr["Supervisory"]);
						relay.Cadence = (PanelUlNac.CadenceTypes)dr["Cadence"];

						pnlPanelOutputs.Controls.Add(relay);
						relay.Dock = DockStyle.Top;

						relay.OptionsChanged += new PanelUlNac.OptionsChangedEventHandler(this.SavePanelUlNacSettings);
					}

					dr.Close();
				}
			}

			// Fan controllers come from IntFanCtrl.LoadForPanel and are added in one batch, so
			// they were not docked when added.
			pnlPanelOutputs.Controls.AddRange(IntFanCtrl.LoadForPanel(TSite.DB, this.panel_id).ToArray());

			// Docks every child, including the fan controllers just added.
			foreach (Control c in pnlPanelOutputs.Controls)
			{
				c.Dock = DockStyle.Top;
			}

			// The whole outputs group is hidden when the panel has no outputs, relays, NACs or fan
			// controllers.
			this.grpPanelOutputs.Visible = (pnlPanelOutputs.Controls.Count != 0);

			return true;
		}

		/// <summary>
		/// Loads name, address, zone base address, send mode and RF settings. The outer joins to
		/// loops, zones and devices return one row per device, so everything is grouped by panel
		/// and reduced with MIN. COUNT gives the device total, and Dupe is non-null when another
		/// panel shares this address. A panel with no name shows its type name, and missing RF
		/// values read as 0.
		/// </summary>
		private void RefreshGeneralPanelSettings() {
			using (IDbCommand cmd = Database.CreateCommand(@"SELECT MIN(COALESCE(p.name, pt.name)) AS Name,
					MIN(p.Address) AS Address,
                    MIN(p.ZoneBaseAddress) AS ZoneBaseAddress,
                    MIN(p.SendPanelData) AS SendPanelData,
					MIN(CAST(pt.RFPanel AS INTEGER)) AS RFPanel,
					MIN(COALESCE(p.RFSerialNo, 0)) AS RFSerialNo,
					MIN(COALESCE(p.RFFreqCh, 0)) AS RFFreqCh,
					MIN(COALESCE(p.RFSystemID, 0)) AS RFSystemID,
					COUNT(zd.zoneddeviceid) AS DeviceCount,
					MIN(op.panelid) AS Dupe,
					MIN(pt.PanelTypeID) AS PanelTypeID,
					MIN(pt.Name) AS PanelTypeName
				FROM tblPanelType pt, tblPanel p
					LEFT OUTER JOIN tblPanel op ON op.address = p.address AND op.panelid != p.panelid
					LEFT OUTER JOIN tblLoop l on l.panelid = p.panelid
					LEFT OUTER JOIN tblZone z ON l.loopid = z.loopid
					LEFT OUTER JOIN tblZonedDevice zd on zd.zoneid = z.zoneid
				WHERE pt.paneltypeid = p.paneltypeid
				AND p.panelid = ?
				GROUP BY p.panelid", TSite.DB))
			{
				Database.AddParameter(cmd, "pid", this.panel_id);

				IDataReader dr = cmd.ExecuteReader();
				while (dr.Read())
				{
					bool rfPanel = Convert.ToBoolean(dr["RFPanel"]);
					this.tbxPanelName.Text = Convert.ToString(dr["Name"]);
					this.ptypename = Convert.ToString(dr["PanelTypeName"]);
					// An address of 0 or below is shown as 1.
					this.numAddress.Value = Math.Max(Convert.ToInt32(dr["Address"]), 1);
					// Setting Value outside 1..65280 throws. The catch clamps it instead: 70000
					// becomes 65280, and 0 or a negative value becomes 1.
					try
					{
						this.numZoneBaseAddress.Value = Math.Max(Convert.ToInt32(dr["ZoneBaseAddress"]), 1);
					}
					catch
					{
						int zoneBaseAddress = Math.Max(Convert.ToInt32(dr["ZoneBaseAddress"]), 1);
						if (zoneBaseAddress > numZoneBaseAddress.Maximum)
						{
							numZoneBaseAddress.Value = numZoneBaseAddress.Maximum;
						}
						else
						{
							numZoneBaseAddress.Value = numZoneBaseAddress.Minimum;
						}
					}
					// Selects the send mode whose numeric value equals the stored one. If none
					// matches, the first option is selected.
					bool isValid = false;
					int index = Convert.ToInt32(dr["SendPanelData"]);

					foreach (SendOption mode in cboSendMode.Items) {
						if ((int)mode.Value == index) {
							cboSendMode.SelectedItem = mode;
							isValid = true;
							break;
						}
					}
					if (!isValid)
						cboSendMode.SelectedIndex = 0;

					// RF values are only loaded for RF panels. For other panels these controls
					// keep their previous values and are hidden below.
					if (rfPanel)
					{
						this.tbxSerialNo.Value = Convert.ToInt32(dr["RFSerialNo"]);
						this.tbxFreqCh.Value = Convert.ToInt32(dr["RFFreqCh"]);
						this.tbxSysID.Value = Convert.ToInt32(dr["RFSystemID"]);
					}
					// Red marks an address that is also used by another panel in the site.
					this.numAddress.BackColor = (dr.IsDBNull(dr.GetOrdinal("Dupe")) ? SystemColors.Window : Color.Red);
					int deviceCount = Convert.ToInt32(dr["DeviceCount"]);

					// The RF identity fields lock once any device is allocated to the panel's
					// loops, and unlock when the count returns to 0.
					this.tbxSerialNo.Enabled = (deviceCount == 0);
					this.tbxFreqCh.Enabled = (deviceCount == 0);
					this.tbxSysID.Enabled = (deviceCount == 0);

					this.lblSerialNo.Visible = rfPanel;
					this.tbxSerialNo.Visible = rfPanel;

					this.lblFreqCh.Visible = rfPanel;
					this.tbxFreqCh.Visible = rfPanel;

					this.lblSysID.Visible = rfPanel;
					this.tbxSysID.Visible = rfPanel;

					// Shown only when a PanelBase exists and reports logo support.
					this.butSetLogo.Visible = (this.panel != null && this.panel.SupportLogo);
					// Collapses the logo button's column when the button is hidden for panels
					// that take no logo.
					this.tlpPDetails.ColumnStyles[2].Width = (butSetLogo.Visible ? 25f : 0f);
				}
			}
		}

		/// <summary>
		/// Lists this panel's debug logs, each labelled with the time of its earliest entry.
		/// Because of the inner join, a log with no entries is not listed.
		/// </summary>
		private void refreshLogList()
		{
			using (IDbCommand cmd = Database.CreateCommand(@"SELECT l.logid, MIN(stamp) AS stamp
				FROM tblDebugLog l, tblDebugLogEntry le
				WHERE l.logid = le.logid
				AND l.panelid = ?
				GROUP BY l.logid
				ORDER BY l.logid", TSite.DB))
			{
				Database.AddParameter(cmd, "pid", this.panel_id);

				DataTable dt = new DataTable();
				dt.Load(cmd.ExecuteReader());
				// Binding a new data source can change the selection, which runs
				// lstLogs_SelectedIndexChanged and reloads the grid.
				this.lstLogs.DataSource = dt;
			}
		}

		/// <summary>
		/// Saves every option of one output. The ? placeholders are positional, so the parameters
		/// must be added in the same order as the SET and WHERE columns. Delay and byAddress are
		/// always written as false.
		/// </summary>
		private void SavePanelOutputSettings(PanelOutput po)
		{
			using (IDbCommand db = TSite.DB.CreateCommand())
			{
				db.CommandText = @"UPDATE tblPanelOutputs SET
						Continuous = ?,
						Pulsing = ?,
						DoubleKnock = ?,
						Delay = ?,
						DelayValue = ?,
						Global = ?,
						Coincidence = ?,
						byZone = ?,
						byAddress = ?
					WHERE PanelID = ?
					AND PanelOutputTypeID = ?";

				Database.AddParameter(db, "Continuous", po.Continuous);
				Database.AddParameter(db, "Pulsing", po.Pulsing);
				Database.AddParameter(db, "DoubleKnock", po.DoubleKnock);
				Database.AddParameter(db, "Delay", false);
				Database.AddParameter(db, "DelayValue", po.Delay);
				Database.AddParameter(db, "Global", po.DoubleKnockGlobal);
				Database.AddParameter(db, "Coincidence", po.Coincidence);
				Database.AddParameter(db, "byZone", po.DoubleKnockByZone);
				Database.AddParameter(db, "byAddress", false);
				Database.AddParameter(db, "panelid", this.panel_id);
				Database.AddParameter(db, "outputtype", (int)po.Type);

				db.ExecuteNonQuery();

				// && binds tighter than ||. The output's device allocations are removed when it
				// uses neither double knock nor coincidence, or when its double knock is global.
				// Double knock by zone with Global false keeps the list.
				if (!po.DoubleKnock && !po.Coincidence || (po.DoubleKnock && po.DoubleKnockGlobal))
				{
					using (IDbCommand db2 = TSite.DB.CreateCommand())
					{
						db2.CommandText = @"DELETE FROM tblAllocatedPanelOutputList
							WHERE PanelOutputID IN (SELECT PanelOutputID
								FROM tblPanelOutputs
								WHERE PanelID = ?
								AND PanelOutputTypeID = ?)";

						Database.AddParameter(db2, "panelid", this.panel_id);
						Database.AddParameter(db2, "outputtype", (int)po.Type);

						db2.ExecuteNonQuery();
					}
				}
			}
		}

		/// <summary>
		/// Saves one UL relay's four flags. The row is identified by panel and relay number, and
		/// the parameters follow the placeholder order.
		/// </summary>
		private void SavePanelUlRelaySettings(PanelUlRelay pr)
		{
			IDbCommand db = TSite.DB.CreateCommand();
			db.CommandText = @"UPDATE tblPanelRelays SET
					silence = ?, fire = ?, supervisory = ?, trouble = ?
				WHERE PanelID = ?
				AND number = ?";

			db.Parameters.Add(TSite.CreateParameter(db, "s", pr.Silence));
			db.Parameters.Add(TSite.CreateParameter(db, "f", pr.Fire));
			db.Parameters.Add(TSite.CreateParameter(db, "su", pr.Supervisory));
			db.Parameters.Add(TSite.CreateParameter(db, "t", pr.Trouble));
			db.Parameters.Add(TSite.CreateParameter(db, "p", this.panel_id));
			db.Parameters.Add(TSite.CreateParameter(db, "n", pr.Number));

			db.ExecuteNonQuery();
		}

		/// <summary>
		/// Saves one NAC's flags and cadence. The row is identified by panel and NAC number, and
		/// the parameters follow the placeholder order.
		/// </summary>
		private void SavePanelUlNacSettings(PanelUlNac n)
		{
			IDbCommand db = TSite.DB.CreateCommand();
			db.CommandText = @"UPDATE tblPanelNAC SET
					silence = ?, fire = ?, aux = ?, supervisory = ?, cadence = ?
				WHERE PanelID = ?
				AND number = ?";

			db.Parameters.Add(TSite.CreateParameter(db, "s", n.Silence));
			db.Parameters.Add(TSite.CreateParameter(db, "f", n.Fire));
			db.Parameters.Add(TSite.CreateParameter(db, "a", n.Aux));
			db.Parameters.Add(TSite.CreateParameter(db, "su", n.Supervisory));
			db.Parameters.Add(TSite.CreateParameter(db, "c", n.Cadence));
			db.Parameters.Add(TSite.CreateParameter(db, "p", this.panel_id));
			db.Parameters.Add(TSite.CreateParameter(db, "n", n.Number));

			db.ExecuteNonQuery();
		}

		/// <summary>
		/// Raised by a PanelOutput. Opens the dialog that allocates zone devices to that output,
		/// using the output's database id and caption.
		/// </summary>
		private void allocateDevicesToPanelOutput(object sender, EventArgs e)
		{
			using (TfrmIsolateZoneDevices frmid = new TfrmIsolateZoneDevices((sender as PanelOutput).OutputID, (sender as PanelOutput).OutputName))
			{
				frmid.ShowDialog();
			}
		}

		#region Protocol Commands
		/// <summary>
		/// Reads the configuration through the shared comms object and moves the overview tree to
		/// the panel node identified by the value GetConfig returns.
		/// </summary>
		private void butGetConfig_Click(object sender, EventArgs e)
		{
			frm_tree.RefreshTreeGoto<TfrmOverview.SIPanelNode>(TSite.comms.GetConfig(this.ParentForm));
		}

		private void butSetConfig_Click(object sender, EventArgs e)
		{
			TSite.comms.SetConfig(this, this.panel_id, false);
		}
		#endregion

		/// <summary>
		/// Opens the logo upload dialog. Nothing here is refreshed afterwards.
		/// </summary>
		private void butSetLogo_Click(object sender, EventArgs e)
		{
			using (Form frm = new frmImageUpload())
			{
				frm.ShowDialog();
			}
		}

		/// <summary>
		/// Changes the panel address inside one transaction. If the address did not actually
		/// change, nothing is written. Yes also moves zone group entries from the old address to
		/// the new one. No keeps those entries but still saves the address. Cancel rolls everything
		/// back and puts the old value back in the control.
		/// </summary>
		private void numAddress_ValueChanged(object sender, EventArgs e)
		{
			if (this.mIgnoreAddressChanges)
			{
				return;
			}

			if (this.initialising == false)
			{
				IDbTransaction transaction = TSite.DB.BeginTransaction();
				try
				{
					int oldAddress;

					using (IDbCommand cmd = Database.CreateCommand("SELECT Address FROM tblPanel WHERE PanelID = ?", TSite.DB, transaction))
					{
						Database.AddParameter(cmd, "id", this.panel_id);
						oldAddress = Convert.ToInt32(cmd.ExecuteScalar());
					}

					int newAddress = (int)this.numAddress.Value;
					if (oldAddress == newAddress)
					{
						transaction.Rollback();
						return;
					}

					using (IDbCommand cmd = Database.CreateCommand("UPDATE tblPanel SET address = ? WHERE PanelID = ?", TSite.DB, transaction))
					{
						Database.AddParameter(cmd, "addr", this.numAddress.Value);
						Database.AddParameter(cmd, "id", this.panel_id);
						cmd.ExecuteNonQuery();
					}

					DialogResult res = MessageBox.Show(this, Properties.Resources.UpdateZoneGroupAddressesMsg,
						Properties.Resources.AddressChanged, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

					if (res != DialogResult.Cancel)
					{
						if (res == DialogResult.Yes)
						{
							using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblZoneGroupZones
                                 SET PanelAddress = ?
                                 WHERE PanelAddress = ?", TSite.DB, transaction))
							{ 
							  
							  // The placeholders are filled in the order the values are added:
							  // the new address goes into SET and the old address into WHERE, so
							  // group entries move from the old panel address to the new one.
							  Database.AddParameter(cmd, "addrnew", newAddress); 
							  Database.AddParameter(cmd, "addrold", oldAddress); cmd.ExecuteNonQuery(); 
							} 
   
							// Moving entries can leave two rows with the same group, panel address
							// and zone. For each such set, one run deletes the row with the lowest
							// id.
							using (IDbCommand cmd = Database.CreateCommand(@"DELETE FROM tblZoneGroupZones
                                  WHERE ZoneGroupZoneID IN(
                                            SELECT MIN(zgz.ZoneGroupZoneID) as ZoneGroupZoneID
                                            FROM tblZoneGroupZones zgz
                                            RIGHT OUTER JOIN tblZoneGroups zg ON zg.ZoneGroupID = zgz.ZoneGroupID
                                            GROUP BY zg.ZoneGroupID, zgz.PanelAddress, zgz.ZoneNumber
                                            HAVING Count(ZoneNumber) > 1)", TSite.DB, transaction))
							{ 
							  
							  cmd.ExecuteNonQuery();						 
							}
						}
					}
					else
					{
						transaction.Rollback();
						// The guard stops the reset from re-entering this handler.
						this.mIgnoreAddressChanges = true;
						this.numAddress.Value = oldAddress;
						this.mIgnoreAddressChanges = false;
						return;
					}
					transaction.Commit();

					// Counts the panels at the new address after the commit. A count above 1
					// includes this panel and at least one other, so the field turns red.
					using (IDbCommand cmd = Database.CreateCommand("SELECT COUNT(*) FROM tblPanel WHERE address = ?", TSite.DB))
					{
						Database.AddParameter(cmd, "addr", newAddress);
						this.numAddress.BackColor = (Convert.ToInt32(cmd.ExecuteScalar()) > 1 ? Color.Red : SystemColors.Window);
					}

					// The caption is the address padded to three digits, then the name and the
					// type name: address 7, name "Main", type "T" gives "007: Main (T)".
					this.frm_tree.SelectedNode.Text = String.Format(@"{2:000}: {0} ({1})", this.tbxPanelName.Text, this.ptypename, numAddress.Value);
					this.frm_tree.RefreshTreeGoto<TfrmOverview.SIPanelNode>(this.panel_id);
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
		}

		/// <summary>
		/// Saves the name on every text change, then updates the tree caption in the same format as
		/// the address handler.
		/// </summary>
		private void tbxPanelName_TextChanged(object sender, EventArgs e)
		{
			if (this.initialising == false)
			{
				using (IDbCommand cmd = Database.CreateCommand("UPDATE tblPanel SET name = ? WHERE PanelID = ?", TSite.DB))
				{
					Database.AddParameter(cmd, "addr", this.tbxPanelName.Text);
					Database.AddParameter(cmd, "id", this.panel_id);
					cmd.ExecuteNonQuery();
				}
				this.frm_tree.SelectedNode.Text = String.Format(@"{2:000}: {0} ({1})", this.tbxPanelName.Text, this.ptypename, numAddress.Value);
			}
		}

		/// <summary>
		/// Draws the tab headers by hand. The strip to the right of the last tab and each tab
		/// rectangle are filled with the control's BackColor, and the title is centred in black,
		/// bold for the selected tab. The text box is moved 2 pixels down.
		/// </summary>
		private void tabPanel_DrawItem(object sender, DrawItemEventArgs e)
		{
			using (Graphics g = e.Graphics)
			{
				using (SolidBrush brush = new SolidBrush(this.BackColor))
				{
					Rectangle recTab = tabPanel.GetTabRect(e.Index);
					Rectangle recLastTab = tabPanel.GetTabRect(tabPanel.TabCount - 1);
					Rectangle clearRect = new Rectangle(recLastTab.Right, 0, tabPanel.Width - recLastTab.Right, recTab.Height);
					g.FillRectangle(brush, clearRect);
					g.FillRectangle(brush, recTab);
					using (Font tabFont = new Font(this.Font, e.State == DrawItemState.Selected ? FontStyle.Bold : FontStyle.Regular))
					{
						Rectangle tabBounds = new Rectangle(recTab.X, recTab.Y + 2, recTab.Width, recTab.Height - 2);
						TextRenderer.DrawText(e.Graphics, tabPanel.TabPages[e.Index].Text, tabFont, tabBounds, Color.Black, this.BackColor, TextFormatFlags.HorizontalCenter);
					}
				}
			}
		}

		/// <summary>
		/// Accepts only hex digits, upper or lower case because of ToUpper, and backspace (char 8).
		/// Setting Handled to true discards any other key.
		/// </summary>
		private void tbxSerialNo_KeyPress(object sender, KeyPressEventArgs e)
		{
			List<char> hex = new List<char>(new char[17] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', (char)8 });
			e.Handled = (hex.Contains(Char.ToUpper(e.KeyChar)) == false);
		}

		/// <summary>
		/// Saves the RF frequency channel, which the control limits to 0..15.
		/// </summary>
		private void tbxFreqCh_TextChanged(object sender, EventArgs e)
		{
			if (this.initialising == false)
			{
				using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblPanel
						SET RFFreqCh = ?
					WHERE PanelID = ?", TSite.DB))
				{
					Database.AddParameter(cmd, "freq", this.tbxFreqCh.Value);
					Database.AddParameter(cmd, "pid", this.panel_id);
					cmd.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Saves the RF serial number, which the hexadecimal control limits to 0..0xFFFFFF.
		/// </summary>
		private void tbxSerialNo_TextChanged(object sender, EventArgs e)
		{
			if (this.initialising == false)
			{
				using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblPanel
						SET RFSerialNo = ?
					WHERE PanelID = ?", TSite.DB))
				{
					Database.AddParameter(cmd, "ser", this.tbxSerialNo.Value);
					Database.AddParameter(cmd, "pid", this.panel_id);
					cmd.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Loads a fresh PanelConfig from the database rather than using the values on screen, then
		/// runs its checks and the loop calculator's check. The loop calculator check only adds
		/// warnings. Any exception during load or checking shows the load-failed message instead of
		/// results.
		/// </summary>
		private void btnSanity_Click(object sender, EventArgs e)
		{
			try
			{
				PanelConfig panel = new PanelConfig();
				panel.LoadFromDatabase(TSite.DB, this.panel_id, false);

				List<CheckBase> errors = new List<CheckBase>();
				List<CheckBase> warnings = new List<CheckBase>();

				panel.SanityCheck(Program.GermanZoneViewEnabled, errors, warnings);
				LoopCalc.PnlLoopCalc.sSanityCheck(this.panel, null, warnings);

				if (errors.Count > 0 || warnings.Count > 0)
				{
					new ConfigCheckResults(errors, warnings).ShowDialog(this);
				}
				else
				{
					MessageBox.Show(Properties.Resources.NoProblems, Properties.Resources.ConfigCheck, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				}
			}
			catch
			{
				MessageBox.Show(Properties.Resources.CommissionLoadFailed, Properties.Resources.ConfigCheck, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Adds a fan controller row for this panel, then rebuilds the outputs list so it appears.
		/// </summary>
		private void cmsAddIntegratedFanController_Click(object sender, EventArgs e)
		{
			IntFanCtrl.AddNewToPanel(TSite.DB, this.panel_id);
			this.RefreshPanelOutputs();
		}

		/// <summary>
		/// Saves the RF system id, which the control limits to 0..255.
		/// </summary>
		private void tbxSysID_TextChanged(object sender, EventArgs e)
		{
			if (this.initialising == false)
			{
				using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblPanel
						SET RFSystemID = ?
					WHERE PanelID = ?", TSite.DB))
				{
					Database.AddParameter(cmd, "id", this.tbxSysID.Value);
					Database.AddParameter(cmd, "pid", this.panel_id);
					cmd.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Loads the selected log's entries in the order they were recorded and enables delete and
		/// export. With no selection the grid is cleared but the buttons keep their current state.
		/// </summary>
		private void lstLogs_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.lstLogs.SelectedValue != null)
			{
				using (IDbCommand cmd = Database.CreateCommand(@"SELECT le.stamp, le.message
					FROM tblDebugLogEntry le
					WHERE le.logid = ?
					ORDER BY le.logentryid", TSite.DB))
				{
					Database.AddParameter(cmd, "lid", this.lstLogs.SelectedValue);
					DataTable dt = new DataTable();
					dt.Load(cmd.ExecuteReader());
					this.gridLogEntries.DataSource = dt;
				}

				this.btnDeleteLog.Enabled = true;
				this.btnExportLog.Enabled = true;
			}
			else
			{
				this.gridLogEntries.DataSource = null;
			}
		}

		private void btnNewLog_Click(object sender, EventArgs e)
		{
			// Stops before opening the capture dialog if the configured COM port does not
			// validate.
			if (!TfrmComSetup.ValidateComPort())
				return;

			using (Form frm = new DebugLog(Properties.Settings.Default.SerialPort, this.panel_id))
			{
				frm.ShowDialog();
			}

			// Reloads the list so a log captured in the dialog appears.
			this.refreshLogList();
		}

		/// <summary>
		/// After the user confirms, deletes the selected log's tblDebugLog row, clears the grid and
		/// reloads the list. Delete and export stay enabled only while any logs remain.
		/// </summary>
		private void btnDeleteLog_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(Properties.Resources.AreYouSure, Properties.Resources.DeleteLog, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
			{
				return;
			}

			using (IDbCommand cmd = Database.CreateCommand("DELETE FROM tblDebugLog WHERE LogID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "logid", this.lstLogs.SelectedValue);
				cmd.ExecuteNonQuery();
			}

			this.gridLogEntries.DataSource = null;
			this.refreshLogList();
			this.btnDeleteLog.Enabled = (this.lstLogs.Items.Count > 0);
			this.btnExportLog.Enabled = (this.lstLogs.Items.Count > 0);
		}

		/// <summary>
		/// Runs the "debuglog" report with its logid fixed to the selected log.
		/// </summary>
		private void btnExportLog_Click(object sender, EventArgs e)
		{
			using (TfrmReport frmEx = new TfrmReport("debuglog"))
			{
				frmEx.FixedVariables["logid"] = this.lstLogs.SelectedValue;
				frmEx.ShowDialog();
			}
		}

		/// <summary>
		/// The loop calculator is active only while its own tab is selected and is deactivated on
		/// every other tab change.
		/// </summary>
		private void tabPanel_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.mLoopCalc == null)
				return;

			if (this.tabPanel.SelectedTab == this.tabLoopCalc)
				this.mLoopCalc.BecomeActive();
			else
				this.mLoopCalc.BecomeDeactive();
		}

		/// <summary>
		/// Saves the zone base address in a transaction, then refreshes the tree. A failure while
		/// updating the tree is ignored after the commit, since the tree may have no selected node.
		/// </summary>
		private void numZoneBaseAddress_ValueChanged(object sender, EventArgs e)
		{
			if (this.initialising == false)
			{
				IDbTransaction transaction = TSite.DB.BeginTransaction();
				try
				{
					using (IDbCommand cmd = Database.CreateCommand("UPDATE tblPanel SET zonebaseaddress = ? WHERE PanelID = ?", TSite.DB, transaction))
					{
						Database.AddParameter(cmd, "addr", this.numZoneBaseAddress.Value);
						Database.AddParameter(cmd, "id", this.panel_id);
						cmd.ExecuteNonQuery();
					}

					transaction.Commit();

					try
					{
						//may have no SelectedNode...
						this.frm_tree.SelectedNode.Text = String.Format(@"{2:000}: {0} ({1})", this.tbxPanelName.Text, this.ptypename, numAddress.Value);
						this.frm_tree.RefreshTreeGoto<TfrmOverview.SIPanelNode>(this.panel_id);
					}
					catch { }
				}
				catch
				{
					transaction.Rollback();
					throw;
				}
			}
		}

		/// <summary>
		/// Stores the selected send mode's enum value as a byte, then refreshes the tree the same
		/// way as the zone base address handler.
		/// </summary>
		private void cboSendMode_SelectedIndexChanged(object sender, EventArgs e) {
			if (this.initialising == false) {
				IDbTransaction transaction = TSite.DB.BeginTransaction();
				try {
					using (IDbCommand cmd = Database.CreateCommand("UPDATE tblPanel SET SendPanelData = ? WHERE PanelID = ?", TSite.DB, transaction)) {
						Database.AddParameter(cmd, "SendPanelData", (byte)((SendOption)this.cboSendMode.SelectedItem).Value);
						Database.AddParameter(cmd, "id", this.panel_id);
						cmd.ExecuteNonQuery();
					}

					transaction.Commit();

					try {
						//may have no SelectedNode...
						this.frm_tree.SelectedNode.Text = String.Format(@"{2:000}: {0} ({1})", this.tbxPanelName.Text, this.ptypename, numAddress.Value);
						this.frm_tree.RefreshTreeGoto<TfrmOverview.SIPanelNode>(this.panel_id);
					}
					catch { }
				}
				catch {
					transaction.Rollback();
					throw;
				}
			}
		}
	}
}
