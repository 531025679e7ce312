/*
 * Shows a dialog for adding a panel to the site. It lists the panel types allowed for the licensed
 * edition, suggests a name from the chosen type, and offers the network addresses not yet in use,
 * up to the type's panel limit. When OK is pressed, one transaction inserts the panel row and then
 * its default outputs, NACs, relays, inputs, zone groups and loops. Any exception rolls all of
 * that back. Callers read AddedPanelID after the dialog closes. The flags mManualName and
 * mGeneratingName let a change of type overwrite the name until the user types a name of their
 * own.
 */
using Lorletor.Utils;
using Utils = Lorletor.Utils;
using Site_Installer.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
	public class TfrmAddPanel : Form
	{

		#region Designer Generated Code 

		//Form overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.ListView lvwPanelType;
		private System.Windows.Forms.ListBox lbxNetAddr;
		private System.Windows.Forms.TextBox tbxName;
		private System.Windows.Forms.CheckBox cbxNetworked;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ImageList imlPanel;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmAddPanel));
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.lbxNetAddr = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cbxNetworked = new System.Windows.Forms.CheckBox();
			this.lvwPanelType = new System.Windows.Forms.ListView();
			this.imlPanel = new System.Windows.Forms.ImageList(this.components);
			this.tbxName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.butCancel = new System.Windows.Forms.Button();
			this.butOK = new System.Windows.Forms.Button();
			this.tableLayoutPanel1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			//
			//tableLayoutPanel1
			//
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.lbxNetAddr, 3, 2);
			this.tableLayoutPanel1.Controls.Add(this.label1, 3, 1);
			this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cbxNetworked, 3, 0);
			this.tableLayoutPanel1.Controls.Add(this.lvwPanelType, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.tbxName, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			//
			//lbxNetAddr
			//
			this.lbxNetAddr.BorderStyle = System.Windows.Forms.BorderStyle.None;
			resources.ApplyResources(this.lbxNetAddr, "lbxNetAddr");
			this.lbxNetAddr.FormattingEnabled = true;
			this.lbxNetAddr.Name = "lbxNetAddr";
			this.lbxNetAddr.SelectedIndexChanged += new System.EventHandler(this.lbxNetAddr_SelectedIndexChanged);
			//
			//label1
			//
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			//
			//label3
			//
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			//
			//cbxNetworked
			//
			resources.ApplyResources(this.cbxNetworked, "cbxNetworked");
			this.cbxNetworked.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cbxNetworked.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.cbxNetworked.Name = "cbxNetworked";
			this.cbxNetworked.UseVisualStyleBackColor = true;
			this.cbxNetworked.CheckedChanged += new System.EventHandler(this.cbxNetworked_CheckedChanged);
			//
			//lvwPanelType
			//
			this.lvwPanelType.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.tableLayoutPanel1.SetColumnSpan(this.lvwPanelType, 2);
			resources.ApplyResources(this.lvwPanelType, "lvwPanelType");
			this.lvwPanelType.HideSelection = false;
			this.lvwPanelType.LargeImageList = this.imlPanel;
			this.lvwPanelType.MultiSelect = false;
			this.lvwPanelType.Name = "lvwPanelType";
			this.lvwPanelType.SmallImageList = this.imlPanel;
			this.lvwPanelType.UseCompatibleStateImageBehavior = false;
			this.lvwPanelType.SelectedIndexChanged += new System.EventHandler(this.lvwPanelType_SelectedIndexChanged);
			this.lvwPanelType.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lvwPanelType_MouseUp);
			this.lvwPanelType.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvwPanelType_ItemSelectionChanged);
			this.lvwPanelType.KeyUp += new System.Windows.Forms.KeyEventHandler(this.lvwPanelType_KeyUp);
			//
			//imlPanel
			//
			this.imlPanel.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imlPanel.ImageStream");
			this.imlPanel.TransparentColor = System.Drawing.Color.Transparent;
			this.imlPanel.Images.SetKeyName(0, "panel.gif");
			//
			//tbxName
			//
			resources.ApplyResources(this.tbxName, "tbxName");
			this.tbxName.MaxLength = Settings.Default.MaxTextLength;
			this.tbxName.Name = "tbxName";
			this.tbxName.TextChanged += new System.EventHandler(this.tbxName_TextChanged);
			//
			//label2
			//
			resources.ApplyResources(this.label2, "label2");
			this.tableLayoutPanel1.SetColumnSpan(this.label2, 2);
			this.label2.Name = "label2";
			//
			//tableLayoutPanel2
			//
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 4);
			this.tableLayoutPanel2.Controls.Add(this.butCancel, 3, 0);
			this.tableLayoutPanel2.Controls.Add(this.butOK, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			//
			//butCancel
			//
			this.butCancel.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.butCancel, "butCancel");
			this.butCancel.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.butCancel.Name = "butCancel";
			this.butCancel.UseVisualStyleBackColor = true;
			//
			//butOK
			//
			this.butOK.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.butOK, "butOK");
			this.butOK.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.butOK.Name = "butOK";
			this.butOK.UseVisualStyleBackColor = true;
			this.butOK.Click += new System.EventHandler(this.butOK_Click);
			//
			//TfrmAddPanel
			//
			this.AcceptButton = this.butOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = Settings.Default.BackgroundColour;
			this.CancelButton = this.butCancel;
			this.ControlBox = false;
			this.Controls.Add(this.tableLayoutPanel1);
			this.DataBindings.Add(new Binding("BackColor", Settings.Default, "BackgroundColour", true, DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new Binding("Opacity", Settings.Default, "PopupOpacity", true, DataSourceUpdateMode.OnPropertyChanged));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TfrmAddPanel";
			this.Opacity = Settings.Default.PopupOpacity;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region Public Interface

		/// <summary>
		/// Holds -1 until the OK transaction commits, then holds the new PanelID, so -1 after the
		/// dialog means nothing was saved.
		/// </summary>
		public int AddedPanelID
		{
			get { return addedPanelID; }
		}

		#endregion

		/// <summary>
		/// Last address picked in lbxNetAddr, or 0 when none is picked; AddNetworkAddresses tries
		/// to reselect it after rebuilding the list.
		/// </summary>
		private int selected_addr = 0;
		private int addedPanelID = -1;

		// List of all network addresses already in use at this site
		private List<int> panelAddrs = new List<int>();

		/// <summary>
		/// Becomes true on the first name change that did not come from
		/// lvwPanelType_SelectedIndexChanged; from then on, changing the type keeps the typed name.
		/// </summary>
		private bool mManualName = false;
		/// <summary>
		/// Set only around the programmatic name assignment, so tbxName_TextChanged does not count
		/// that assignment as a manual edit.
		/// </summary>
		private bool mGeneratingName = false;

		/// <summary>
		/// Assigned from every row of the site query in the constructor, so the value from the last
		/// row read is the one that remains.
		/// </summary>
		public readonly int SiteID;

		public TfrmAddPanel()
		{
			InitializeComponent();

			lvwPanelType.BeginUpdate();
			lvwPanelType.Clear();

			// Each item keeps the type name as its text, PanelTypeID in sub-item 1 and MaxPanels
			// in sub-item 2; AddNetworkAddresses and AddNewPanel read those indices.
			using (IDbCommand cmd = Utils.Database.CreateCommand(
				@"SELECT pt.name, pt.paneltypeid, pt.maxpanels
				FROM tblPanelType pt, tblSiteInstallerEditionPanelTypes siept
				WHERE siept.PanelTypeID = pt.PanelTypeID
				AND siept.sieid = ?", TSite.DB))
			{
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "sieid", TLicenseForm.TLicenseSecurity.Edition));

				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					ListViewItem lvi = new ListViewItem(reader["Name"].ToString());
					lvi.ImageIndex = 0;	// panel.gif
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, reader["PanelTypeID"].ToString()));
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, reader["MaxPanels"].ToString()));
					lvwPanelType.Items.Add(lvi);
				}
			}

			// Selecting the first type gives the dialog a default type, so OK can be used without
			// clicking the list.
			if (lvwPanelType.Items.Count > 0)
			{
				lvwPanelType.Items[0].Selected = true;
			}

			// Find existing network addresses
			using (IDbCommand cmd = Utils.Database.CreateCommand(
				@"SELECT p.address, s.siteid
				FROM tblSite s LEFT OUTER JOIN tblPanel p
					ON p.siteid = s.siteid", TSite.DB))
			{
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					// The outer join yields a row with a null address for a site with no panels;
					// that row still supplies the site id.
					if (!reader.IsDBNull(0))
						panelAddrs.Add(reader.GetInt32(0));

					this.SiteID = reader.GetInt32(1);
				}
			}

			lvwPanelType.EndUpdate();
		}

		/// <summary>
		/// Rebuilds the address list as 1..MaxPanels for the selected type, then drops taken
		/// addresses. For example, MaxPanels 4 with panelAddrs {2} leaves 1, 3 and 4. With no type
		/// selected, the list stays empty.
		/// </summary>
		private void AddNetworkAddresses()
		{
			lbxNetAddr.BeginUpdate();
			lbxNetAddr.Items.Clear();

			if (lvwPanelType.SelectedItems.Count > 0)
			{
				// Add the maximum number of panels available
				int nMax = Convert.ToInt32(lvwPanelType.SelectedItems[0].SubItems[2].Text);
				for (int i = 1; i <= nMax; i++)
					lbxNetAddr.Items.Add(i);

				// The earlier choice is restored before taken addresses are removed. If it was
				// removed, or was 0, nothing is selected, and the check below picks the first free
				// address while networking is on.
				lbxNetAddr.SelectedItem = selected_addr;

				// Remove already taken addresses
				foreach (int a in panelAddrs)
					lbxNetAddr.Items.Remove(a);
			}

			lbxNetAddr.Enabled = cbxNetworked.Checked;
			if (lbxNetAddr.Enabled && lbxNetAddr.SelectedItem == null && lbxNetAddr.Items.Count > 0)
				lbxNetAddr.SelectedIndex = 0;

			lbxNetAddr.EndUpdate();
		}

		/// <summary>
		/// Must run after AddNewPanel in the same transaction, because the loop count is found
		/// through the new tblPanel row joined to its type.
		/// </summary>
		private void AddNewPanelLoops(int panel_id, IDbTransaction tx)
		{
			IDbCommand cmdMaxLoops = TSite.DB.CreateCommand();
			cmdMaxLoops.Transaction = tx;
			cmdMaxLoops.CommandText =
				@"SELECT maxloops
				FROM tblPanelType pt, tblPanel p
				WHERE pt.panelTypeID = p.panelTypeID
				AND p.panelID = ?";

			cmdMaxLoops.Parameters.Add(TSite.CreateParameter(cmdMaxLoops, "pid", panel_id));

			// If no row matches, ExecuteScalar returns null, Convert.ToInt32 gives 0, and no loops
			// are inserted.
			int nMaxLoops = Convert.ToInt32(cmdMaxLoops.ExecuteScalar());

			IDbCommand cmd = TSite.DB.CreateCommand();
			cmd.Transaction = tx;
			cmd.CommandText =
				@"INSERT INTO tblLoop(PanelID, LoopNumber)
				VALUES(?, ?)";

			// Loop numbers run from 1 to maxloops. Parameters are added fresh each pass and
			// cleared after it, so every execution carries exactly two positional values.
			for (int i = 1; i <= nMaxLoops; i++)
			{
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "pid", panel_id));
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "loopno", i));
				cmd.ExecuteNonQuery();
				cmd.Parameters.Clear();
			}
		}

		/// <summary>
		/// The default outputs are copied in a single INSERT...SELECT from the type's
		/// tblPanelDefaultOutputs rows. The type's NAC, relay and input counts then drive numbered
		/// inserts starting at 1.
		/// </summary>
		private void AddNewPanelComponents(int panel_id, IDbTransaction tx)
		{
			// Create default panel outputs for this panel
			using (IDbCommand cmd = TSite.DB.CreateCommand())
			{
				cmd.Transaction = tx;
				cmd.CommandText =
					@"INSERT INTO tblPanelOutputs(panelOutputTypeID, panelID)
					SELECT pdo.panelOutputTypeID, p.panelID
					FROM tblPanel p, tblPanelDefaultOutputs pdo
					WHERE p.panelTypeID = pdo.panelTypeID
					AND p.panelID = ?";

				cmd.Parameters.Add(TSite.CreateParameter(cmd, "pid", panel_id));
				cmd.ExecuteNonQuery();
			}

			// Create default relays and NAC
			{
				int nacs = 0, relays = 0, panel_inputs = 0;

				// Create default NACs
				using (IDbCommand cmd = Utils.Database.CreateCommand(
					@"SELECT NACs, Relays, PanelInputs
				FROM tblPanel p, tblPanelType pt
				WHERE p.paneltypeid = pt.paneltypeid
				AND p.panelid = ?", TSite.DB, tx))
				{
					Utils.Database.AddParameter(cmd, "pid", panel_id);

					using (IDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							// If no row is read, all three counts stay 0 and the insert loops
							// below do nothing.
							nacs = Convert.ToInt32(reader["NACs"]);
							relays = Convert.ToInt32(reader["Relays"]);
							panel_inputs = Convert.ToInt32(reader["PanelInputs"]);
						}
					}
				}

				using (IDbCommand cmd = Utils.Database.CreateCommand(
					@"INSERT INTO tblPanelNAC([panelID], [number], [silence], [fire], [aux], [supervisory], [cadence])
				VALUES (?, ?, ?, ?, ?, ?, ?)", TSite.DB, tx))
				{
					for (int i = 1; i <= nacs; i++)
					{
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "pid", panel_id));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "n", i));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "s", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "f", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "a", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "sv", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "c", 0x5B));	// 1, 3, 3
						cmd.ExecuteNonQuery();
						cmd.Parameters.Clear();
					}
				}

				// Create default relays
				using (IDbCommand cmd = Utils.Database.CreateCommand(
					@"INSERT INTO tblPanelRelays([panelID], [number], [silence], [fire], [supervisory], [trouble])
				VALUES (?, ?, ?, ?, ?, ?)", TSite.DB, tx))
				{
					for (int i = 1; i <= relays; i++)
					{
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "pid", panel_id));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "r", i));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "s", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "f", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "sv", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "t", false));
						cmd.ExecuteNonQuery();
						cmd.Parameters.Clear();
					}
				}

				// Create default panel inputs
				using (IDbCommand cmd = Utils.Database.CreateCommand(
					@"INSERT INTO tblPanelInputs (PanelinputTypeID, PanelID, Fire, Fault, Reset, Silence, PreAlarm, Evacuate, Isolate, DayNight)
				VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", TSite.DB, tx))
				{
					for (int i = 1; i <= panel_inputs; i++)
					{
						// The loop counter is used as PanelInputTypeID, so the input types
						// inserted are 1..PanelInputs. Of the eight flags, only the first (Fire)
						// is true.
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "id", i));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "pid", panel_id));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p1", true));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p2", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p3", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p4", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p5", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p6", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p7", false));
						cmd.Parameters.Add(TSite.CreateParameter(cmd, "p8", false));
						cmd.ExecuteNonQuery();
						cmd.Parameters.Clear();
					}
				}

				// Create default zone group
				using (IDbCommand cmdZoneGroup = Utils.Database.CreateCommand(
					@"INSERT INTO tblZoneGroups(PanelID, Number)
				  VALUES(?, ?)", TSite.DB, tx))
				{
					using (IDbCommand cmdZone = Utils.Database.CreateCommand(
						@"INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber)
				      VALUES(?, ?, ?)", TSite.DB, tx))
					{
						// Automatically create 250 zone groups, one zone each
						for (int i = 0; i < 250; i++)
						{
							cmdZoneGroup.Parameters.Add(TSite.CreateParameter(cmdZoneGroup, "pid", panel_id));
							cmdZoneGroup.Parameters.Add(TSite.CreateParameter(cmdZoneGroup, "number", i + 1));
							cmdZoneGroup.ExecuteNonQuery();
							cmdZoneGroup.Parameters.Clear();

							// Reads the id of the group just inserted within the transaction. It
							// must come after the group insert and before the zone insert that
							// references it, so that group i+1 gets zone i+1 at panel address 0.
							int n = Utils.Database.GetLastUsedID(TSite.DB, tx);

							cmdZone.Parameters.Add(TSite.CreateParameter(cmdZone, "gid", n));
							cmdZone.Parameters.Add(TSite.CreateParameter(cmdZone, "paneladdress", 0));
							cmdZone.Parameters.Add(TSite.CreateParameter(cmdZone, "zonenumber", i + 1));
							cmdZone.ExecuteNonQuery();
							cmdZone.Parameters.Clear();
						}
					}
				}

				// But don't create any local zones
			}
		}

		/// <summary>
		/// A selected type is required; butOK is enabled only when one exists. Any throw here is
		/// caught in butOK_Click and rolls back.
		/// </summary>
		private int AddNewPanel(IDbTransaction tx)
		{
			string name = tbxName.Text.Trim();
			// If networking is on but no address is selected, Convert.ToInt32(null) yields 0, the
			// same value used for a non-networked panel.
			int network_address = cbxNetworked.Checked ? Convert.ToInt32(lbxNetAddr.SelectedItem) : 0;

			using (IDbCommand cmd = Utils.Database.CreateCommand(
				@"INSERT INTO tblPanel (PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart)
				VALUES(?, ?, ?, ?, ?, 0, 0)", TSite.DB, tx))
			{
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "ptype", lvwPanelType.SelectedItems[0].SubItems[1].Text));
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "sid", this.SiteID));
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "name", name));
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "netaddr", network_address));
				// The trimmed name is stored both as Name and as PanelText.
				cmd.Parameters.Add(TSite.CreateParameter(cmd, "text", name));

				cmd.ExecuteNonQuery();

			}

			// Return the PanelID added
			return Utils.Database.GetLastUsedID(TSite.DB, tx);
		}

		/// <summary>
		/// Only an automatic name is replaced, so a name the user typed survives changes of type.
		/// </summary>
		private void lvwPanelType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mManualName && lvwPanelType.SelectedItems.Count > 0)
			{
				mGeneratingName = true;
				tbxName.Text = lvwPanelType.SelectedItems[0].SubItems[0].Text;
				mGeneratingName = false;
			}

			AddNetworkAddresses();

			// Automatically enable network, if addresses available
			cbxNetworked.Checked = true;
			// Checked may already be true, and then setting it raises no CheckedChanged, so the
			// handler is called directly to reselect the first free address in the rebuilt list.
			cbxNetworked_CheckedChanged(sender, e);
		}

		/// <summary>
		/// After a type is picked, focus moves to the name box with the caret at the end, so typing
		/// continues the suggested name.
		/// </summary>
		private void lvwPanelType_MouseUp(object sender, MouseEventArgs e)
		{
			// Move focus to textbox and set caret at the end
			tbxName.SelectionStart = tbxName.Text.Length;
			tbxName.SelectionLength = 0;
			tbxName.Focus();
		}

		private void lvwPanelType_KeyUp(object sender, KeyEventArgs e)
		{
			// Tab is excluded so that keyboard navigation between controls still works.
			if (e.KeyCode != Keys.Tab)
			{
				// And again
				tbxName.SelectionStart = tbxName.Text.Length;
				tbxName.SelectionLength = 0;
				tbxName.Focus();
			}
		}

		/// <summary>
		/// Turning networking off clears the selection, which through
		/// lbxNetAddr_SelectedIndexChanged resets selected_addr to 0.
		/// </summary>
		private void cbxNetworked_CheckedChanged(object sender, EventArgs e)
		{
			lbxNetAddr.Enabled = cbxNetworked.Checked;
			if (lbxNetAddr.Enabled)
			{
				// Find the first available network address
				if (lbxNetAddr.Items.Count > 0)
					lbxNetAddr.SelectedIndex = 0;
				else
					lbxNetAddr.SelectedItem = null;
			}
			else
				lbxNetAddr.SelectedItem = null;
		}

		private void butOK_Click(object sender, EventArgs e)
		{
			// The panel is inserted first because every other insert needs its id; the later
			// inserts run in this order inside the transaction.
			IDbTransaction tx = TSite.DB.BeginTransaction();

			try
			{
				int panelID = AddNewPanel(tx);

				AddNewPanelComponents(panelID, tx);
				AddNewPanelLoops(panelID, tx);

				tx.Commit();
				this.addedPanelID = panelID;

				// AddedPanelID is set only after Commit succeeds, so a failed commit leaves it at
				// -1.
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// On any exception the whole panel is rolled back, Abort becomes the dialog
				// result, and the message is shown.
				tx.Rollback();
				this.DialogResult = System.Windows.Forms.DialogResult.Abort;

				MessageBox.Show(ex.Message);
			}
		}

		private void tbxName_TextChanged(object sender, EventArgs e)
		{
			// OK needs both a non-blank trimmed name and a selected type.
			butOK.Enabled = tbxName.Text.Trim().Length > 0 && lvwPanelType.SelectedItems.Count > 0;

			if (! mGeneratingName)
				mManualName = true;
		}

		private void lvwPanelType_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			// ItemSelectionChanged is raised for deselection as well, so clearing the type
			// disables OK.
			butOK.Enabled = tbxName.Text.Trim().Length > 0 && lvwPanelType.SelectedItems.Count > 0;

			// Automaticall select an address, if there is one
			if (lvwPanelType.SelectedItems.Count > 0 && cbxNetworked.Checked && lbxNetAddr.SelectedItem == null && lbxNetAddr.Items.Count > 0)
				lbxNetAddr.SelectedIndex = 0;
		}

		private void lbxNetAddr_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Records 0 when nothing is selected, matching the initial value of selected_addr.
			selected_addr = lbxNetAddr.SelectedItem == null ? 0 : Convert.ToInt32(lbxNetAddr.SelectedItem);
		}
	}

}
