/*
 * A user control for choosing which zones belong to one zone group. The left list holds zones
 * still available and the right list holds zones already assigned; ShowAllocateByPanelZone builds
 * both from the site database. Each list item keeps an Entry in its Tag. The candidates come from
 * zones on panel loops, from rows already stored for the group, and from generated address-0
 * entries. Every add or remove moves items between the lists, then SaveToDB rewrites the group's
 * stored rows from the right list. The two reset buttons replace stored rows with one address-0
 * row per group and reload the lists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
	public class PnlZoneGroup : UserControl
	{
		#region Private variables
		/// <summary>
		/// Database key of the zone group being edited. Every read and write of tblZoneGroupZones
		/// in this control, except reset-all, is filtered by it.
		/// </summary>
		private int       mZoneGroupID;
		/// <summary>
		/// Group number. It sets the header text, forces an address-0 entry with the same zone
		/// number to be offered, and is the zone number that the single reset writes.
		/// </summary>
		private int       mGroupNumber;
        /// <summary>
        /// Panel whose zone groups are all rewritten by the reset-all button.
        /// </summary>
        private int      mPanelID;
        private int      mPanelAddress;
        #endregion


        #region Constructors
        public PnlZoneGroup(int zoneGroupID, int number, int panelID, int panelAddress)
		{
			InitializeComponent();

            mZoneGroupID   = zoneGroupID;
            mGroupNumber   = number;
            mPanelID        = panelID;
            mPanelAddress   = panelAddress;

			// Both calls read the fields assigned above, so they must stay after the assignments.
			TranslateAndScaleUI();
			ShowAllocationChoices();
		}
		#endregion


		#region UI translation
		private void TranslateAndScaleUI()
		{
			txtZoneGroup.Text = Lorletor.Panel.ConfigTransfer.UK.PanelConfig.ZoneGroup.sToString(mGroupNumber);

			colSrcNo.Text   = Properties.Resources.Zone;
			colSrcText.Text = Properties.Resources.ZoneName;
		}
		#endregion


		#region Show allocation choices
		/// <summary>
		/// One candidate zone, carried in a list item's Tag. Its identity is PanelAddress plus
		/// ZoneNumber; ZoneBaseAddress only changes the number shown.
		/// </summary>
		private class Entry
		{
			public int    PanelAddress    = 0;
            public int    ZoneBaseAddress = 0;
			public int    ZoneNumber      = 0;
			public string PanelName       = Properties.Resources.Unknown;
			public string ZoneName        = Properties.Resources.Unknown;

            /// <summary>
            /// Worked example: ZoneNumber 5 on a panel with base 101 gives 5 + 101 - 1 = 105. A
            /// base of 1 leaves the number unchanged.
            /// </summary>
            public int RealZoneNumber { get { return ZoneNumber + ZoneBaseAddress - 1; } }

            /// <summary>
            /// Base and names are ignored here, so entries with the same address and raw number
            /// count as one zone whatever their base.
            /// </summary>
            public bool IsMatch(int panelAddress, int zoneNumber)
            {
                return (panelAddress == PanelAddress) && (zoneNumber == ZoneNumber);
            }
		}

        /// <summary>
        /// Puts an item in the right list when mDest holds an entry with the same address and raw
        /// number, otherwise in the left list. mDest reflects stored rows at load time, so this
        /// placement is only meaningful while the lists are being rebuilt.
        /// </summary>
        private void addToCorrectList(ListViewItem lvi)
        {
            Entry rEntry = (Entry)lvi.Tag;

            bool bFoundInDestList = false;
            foreach (var entry in mDest)
            {
                if (entry.IsMatch(rEntry.PanelAddress, rEntry.ZoneNumber))
                {
                    bFoundInDestList = true;
                    break;
                }
            }

            if (bFoundInDestList)
                lvwDest.Items.Add(lvi);
            else
                lvwSource.Items.Add(lvi);
        }


        /// <summary>
        /// Entries read from tblZoneGroupZones for this group. The list is cleared and refilled on
        /// each reload and is not updated when buttons move items.
        /// </summary>
        private List<Entry> mDest = new List<Entry>();
		/// <summary>
		/// Builds both lists in four steps: load loop zones, load stored rows, add generated
		/// address-0 entries, then place each entry in a list.
		/// </summary>
		private void ShowAllocateByPanelZone()
		{
			lvwDest.Items.Clear();    
			lvwSource.Items.Clear();

            mDest.Clear();

			var rEntries = new List<Entry>();
            using (var rCmd = TSite.DB.CreateCommand())
			{
                // Grouping by address, base and number merges the same zone number found on
                // several loops of one panel into a single row. MIN picks one panel name and one
                // zone name for it.
                rCmd.CommandText = "SELECT p.Address, p.ZoneBaseAddress, z.Number, MIN(p.Name) AS PanelName, MIN(z.Name) AS ZoneName\r\n" +
								   "\t\t\t\t\t  FROM tblZone z\r\n" +
								   "                      INNER JOIN tblLoop l ON l.LoopID = z.LoopID\r\n" +
								   "                      INNER JOIN tblPanel p ON p.PanelID = l.PanelID\r\n" +
								   "\t\t\t\t\t  GROUP BY p.Address, p.ZoneBaseAddress, z.Number\r\n" +
								   "\t\t\t\t\t  ORDER BY p.Address, p.ZoneBaseAddress, z.Number";
                var rRdr = rCmd.ExecuteReader();
				while (rRdr.Read())
				{
					var rEntry = new Entry();

					rEntry.PanelAddress    = Convert.ToInt32(rRdr["Address"]);
                    rEntry.ZoneBaseAddress = Convert.ToInt32(rRdr["ZoneBaseAddress"]);
					rEntry.ZoneNumber      = Convert.ToInt32(rRdr["Number"]);
					rEntry.PanelName       = Convert.ToString(rRdr["PanelName"]);
					rEntry.ZoneName        = Convert.ToString(rRdr["ZoneName"]);

					rEntries.Add(rEntry);
				}
			}

            // Get existing panel zonegroup entries
            var mapPanelZoneBase = new Dictionary<int, int>();
            // Maps each panel address to its zone base, so that stored rows, which hold only
            // address and number, can show a real zone number. If an address repeats, the last row
            // read wins.
            using (var rCmd = TSite.DB.CreateCommand())
            {
                rCmd.CommandText =    "SELECT Address, ZoneBaseAddress\r\n" +
                                      "\t\t\t\t\t  FROM tblPanel";
                var rRdr = rCmd.ExecuteReader();
                while (rRdr.Read())
                {
                    mapPanelZoneBase[Convert.ToInt32(rRdr["Address"])] = Convert.ToInt32(rRdr["ZoneBaseAddress"]);
                }
            }
            using (var rCmd = TSite.DB.CreateCommand())
            {
                rCmd.CommandText =    "SELECT PanelAddress, ZoneNumber\r\n" +
                                      "                      FROM tblZoneGroupZones\r\n" +
                                      "                      WHERE ZoneGroupID = ?\r\n" +
                                      "                      ORDER BY PanelAddress, ZoneNumber";
                rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "val", mZoneGroupID));
                var rRdr = rCmd.ExecuteReader();
                while (rRdr.Read())
                {
                    var rEntry = new Entry();
                    rEntry.PanelAddress = Convert.ToInt32(rRdr["PanelAddress"]);
                    rEntry.ZoneNumber = Convert.ToInt32(rRdr["ZoneNumber"]);
                    // An address missing from tblPanel falls back to base 1, so its shown number
                    // equals the stored one (stored zone 7 shows as 7).
                    rEntry.ZoneBaseAddress = mapPanelZoneBase.ContainsKey(rEntry.PanelAddress) ? mapPanelZoneBase[rEntry.PanelAddress] : 1;

                    // Addresses of zero or below get the all-panels text; positive addresses get a
                    // formatted panel number.
                    if (rEntry.PanelAddress > 0)
                        rEntry.PanelName = string.Format(Properties.Resources.PanelNumber, rEntry.PanelAddress);
                    else
                        rEntry.PanelName = Properties.Resources.AllPanels;

                    rEntry.ZoneName = string.Format(Properties.Resources.ZoneNumberVal, rEntry.RealZoneNumber);

                    // Every stored row goes into mDest, even when it is not added to rEntries
                    // below, so a matching item always lands in the right list.
                    mDest.Add(rEntry);

                    // don't add in duplicates on source view
                    bool bFound = true;
                    foreach (var rEntry2 in rEntries)
                    {
                        if (rEntry2.IsMatch(rEntry.PanelAddress, rEntry.ZoneNumber))
                        {
                            bFound = false;
                            break;
                        }
                    }
                    if (bFound)
                        rEntries.Add(rEntry);
                }
            }

			// For each number from 1 to 249, an address-0 entry is added when the number is the
			// group's own number, or equals any entry's raw or real zone number, and no address-0
			// entry for it exists yet. Example: group 3 plus a zone 5 on base 101 yields address-0
			// entries 3, 5 and 105. Numbers from 250 up never get one.
			for(int i = 1; i < 250; i++)
			{
                bool bIsCurrentBin = (i == mGroupNumber);
                bool bAllPanelZoneNotExist = true;
				foreach(var rEntry in rEntries)
				{
					if ((rEntry.ZoneNumber == i) || (rEntry.RealZoneNumber == i))
						bIsCurrentBin = true;

                    // An address-0 entry for this number already exists, either stored or from a
                    // loop query, so none is generated.
                    if (rEntry.IsMatch(0, i))
                        bAllPanelZoneNotExist = false;
				}

				if (bIsCurrentBin && bAllPanelZoneNotExist)
				{
					var rEntry        = new Entry();
					rEntry.PanelAddress = 0;
					rEntry.ZoneBaseAddress = 1;
					rEntry.ZoneNumber = i;
					rEntry.PanelName  = Properties.Resources.AllPanels;
					rEntry.ZoneName   = string.Format(Properties.Resources.ZoneNumberVal, rEntry.RealZoneNumber);
					rEntries.Add(rEntry);
				}
			}
			
			foreach(var rEntry in rEntries)
			{
                // The displayed address uses RealZoneNumber, while matching and saving use the raw
                // ZoneNumber.
                var strAddress = rEntry.PanelAddress > 0 ? 
                                    string.Format(Properties.Resources.PanelZoneAddress, rEntry.PanelAddress, rEntry.RealZoneNumber) : 
                                    string.Format(Properties.Resources.AnyPanelZoneAddress, rEntry.RealZoneNumber);
                var rItem = new ListViewItem(strAddress);
				rItem.SubItems.Add( new ListViewItem.ListViewSubItem(rItem, rEntry.ZoneName));
				rItem.Tag = rEntry;

				addToCorrectList(rItem);
			}
		}

		/// <summary>
		/// Sets the list captions and rebuilds both lists. It is called by the constructor and
		/// after each reset.
		/// </summary>
		private void ShowAllocationChoices()
		{
			lvwSource.Items.Clear();    
			lvwDest.Items.Clear();

			lblSource.Text = Properties.Resources.AvailableZones;
			lblDest.Text   = Properties.Resources.AssignedZones;

			ShowAllocateByPanelZone();
		}
		#endregion


		#region Save to database
		/// <summary>
		/// Replaces the group's stored rows with one row per item in the right list, with the
		/// delete and the inserts in one transaction. On any failure it rolls back and rethrows,
		/// and the on-screen lists stay as moved.
		/// </summary>
		private void SaveToDB()
		{
			var rData = TSite.DB.BeginTransaction();
			try
			{
                using (var rCmd = TSite.DB.CreateCommand())
				{
					rCmd.CommandText = "DELETE FROM tblZoneGroupZones\r\n" +
										"                                        WHERE ZoneGroupID = ?";
					rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "val", mZoneGroupID));
					rCmd.ExecuteNonQuery();
				}

				using (var rCmd = TSite.DB.CreateCommand())
				{
					rCmd.CommandText = "INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber)" +
					                   "\r\n                                        VALUES(?, ?, ?)";

				    foreach(var rItem in lvwDest.Items)
					{
					    var rEntry = (Entry)((ListViewItem)rItem).Tag;
						// Parameters are added fresh on each pass and cleared after executing, so
						// each insert binds exactly these three positional values in order.
						rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "id", mZoneGroupID));
                        // The raw ZoneNumber is stored, not RealZoneNumber; the panel's base is
                        // applied again when the lists are rebuilt.
                        rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "pa", rEntry.PanelAddress));
						rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "zn", rEntry.ZoneNumber));
						rCmd.ExecuteNonQuery();
						rCmd.Parameters.Clear();
					}
				}

				rData.Commit();
			}
			catch
			{
				rData.Rollback();
				throw;
			}
		}
		#endregion


		#region Component events
		/// <summary>
		/// Selecting every available item and reusing the single-add handler moves them all with a
		/// single save.
		/// </summary>
		private void butAddAll_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem rItem in lvwSource.Items)
			{
				rItem.Selected = true;
			}
			butAddSingle_Click(sender, e);
		}

		private void butRemoveAll_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem rItem in lvwDest.Items)
			{
				rItem.Selected = true;
			}
			butRemoveSingle_Click(sender, e);
		}

		/// <summary>
		/// Selected items move at once and the change is saved straight away; there is no separate
		/// save step.
		/// </summary>
		private void butAddSingle_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem rItem in lvwSource.SelectedItems)
			{
				lvwSource.Items.Remove(rItem);
				lvwDest.Items.Add(rItem);
			}
			SaveToDB();
		}

		private void butRemoveSingle_Click(object sender, EventArgs e)
		{
			foreach(ListViewItem rItem in lvwDest.SelectedItems)
			{
				lvwDest.Items.Remove(rItem);
				lvwSource.Items.Add(rItem);
			}
			SaveToDB();
		}

		/// <summary>
		/// Only the source headers get text in TranslateAndScaleUI, so the dest headers copy it
		/// here. Width example: a 400-pixel list with a 17-pixel scroll bar gives a number column
		/// of 200 and a text column of 400 - 200 - 17 - 1 = 182.
		/// </summary>
		private void PnlZoneGroup_Resize(object sender, EventArgs e)
		{
			colDestNo.Text   = colSrcNo.Text;
			colDestText.Text = colSrcText.Text;

			colSrcNo.Width = lvwSource.Width / 2;
			colSrcText.Width = lvwSource.Width - colSrcNo.Width - SystemInformation.VerticalScrollBarWidth - 1;

			colDestNo.Width = lvwDest.Width / 2;
			colDestText.Width = lvwDest.Width - colDestNo.Width - SystemInformation.VerticalScrollBarWidth - 1;

		}
		#endregion

		/// <summary>
		/// Replaces the group's rows with a single address-0 row whose zone number is the group
		/// number; group 12 becomes (group id, 0, 12). The lists are then reloaded from the
		/// database.
		/// </summary>
		private void btReset_Click(object sender, EventArgs e)
		{
			var rData = TSite.DB.BeginTransaction();
			try
			{
				using (var rCmd = TSite.DB.CreateCommand())
				{
					rCmd.CommandText = "DELETE FROM tblZoneGroupZones\r\n" +
										"                                        WHERE ZoneGroupID = ?";
					rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "val", mZoneGroupID));
					rCmd.ExecuteNonQuery();
				}

				using (var rCmd = TSite.DB.CreateCommand())
				{
					rCmd.CommandText = "INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber)" +
					                   "\r\n                                        VALUES(?, ?, ?)";
				    rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "id", mZoneGroupID));
                    rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "pa", 0));
                    rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "zn", mGroupNumber));
					rCmd.ExecuteNonQuery();
				}

				rData.Commit();

				ShowAllocationChoices();
			}
			catch
			{
				rData.Rollback();
				throw;
			}
		}

		/// <summary>
		/// After confirmation, every zone group of mPanelID loses its rows and gets one address-0
		/// row numbered after that group. All of this happens in one transaction, and then this
		/// control reloads.
		/// </summary>
		private void btResetAll_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(this, Properties.Resources.ResetAllZoneGroupsMsg, Properties.Resources.PleaseConfirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				return; 

			var rData = TSite.DB.BeginTransaction();
			try
			{
				using (var rCmd = TSite.DB.CreateCommand())
				{
					// The subquery collects the row ids of zone groups belonging to the panel,
					// because tblZoneGroupZones is filtered here by its own id rather than by
					// panel.
					rCmd.CommandText = "DELETE FROM tblZoneGroupZones\r\n" +
										"                                        WHERE ZoneGroupZoneID IN(\r\n" +
										"\t                                        SELECT ZoneGroupZoneID\r\n" +
										"\t                                        FROM tblzonegroupzones zgz\r\n" +
										"\t                                        INNER JOIN tblzonegroups zg ON zg.ZoneGroupID = zgz.ZoneGroupID\r\n" +
										"\t                                        WHERE PanelID = ?)";
					rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "pid", mPanelID));
					rCmd.ExecuteNonQuery();
				}

				using (var rCmd = TSite.DB.CreateCommand())
				{
					rCmd.CommandText = "SELECT ZoneGroupID, Number\r\n" +
                                       "                                          FROM tblzonegroups zg\r\n" +
                                       "                                          WHERE PanelID = ?";
					rCmd.Parameters.Add(TSite.CreateParameter(rCmd, "pid", mPanelID));
					using (var rRdr = rCmd.ExecuteReader())
					{
						while(rRdr.Read())
						{						
							// One insert command is built per group row, while the outer reader is
							// still open.
							using (var rCmd2 = TSite.DB.CreateCommand())
							{
								rCmd2.CommandText = "INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber)" +
					                               "\r\n                                        VALUES(?, ?, ?)";
							    rCmd2.Parameters.Clear();
								rCmd2.Parameters.Add(TSite.CreateParameter(rCmd2, "id", Convert.ToInt32(rRdr["ZoneGroupID"])));
								rCmd2.Parameters.Add(TSite.CreateParameter(rCmd2, "pa", 0));
                                rCmd2.Parameters.Add(TSite.CreateParameter(rCmd2, "zn", Convert.ToInt32(rRdr["Number"])));
								rCmd2.ExecuteNonQuery();
							}
						}
					}
				}

				rData.Commit();

				ShowAllocationChoices();
			}
			catch
			{
				rData.Rollback();
				throw;
			}
		}


		#region Component designer
		/// <summary>
		/// Container disposed in Dispose when it is not null.
		/// </summary>
		private IContainer components = null;
		private TableLayoutPanel tableLayoutPanel2;
		private TableLayoutPanel tableButtons;
		private Button butRemoveAll;
		private Button butAddSingle;
		private Button butAddAll;
		private Button butRemoveSingle;
		private ListView lvwDest;
		private ColumnHeader colDestNo;
		private ColumnHeader colDestText;
		private ListView lvwSource;
		private ColumnHeader colSrcNo;
		private ColumnHeader colSrcText;
		private Label lblSource;
		private Label lblDest;
		private Button btReset;
		private Panel panel1;
		private TextBox txtZoneGroup;
		private Label label2;
		private Panel panel2;
		private Button btResetAll;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out a grid: a header panel spanning row 0, captions in row 1, the source list, the
		/// move buttons and the dest list across row 2, and the reset buttons under the dest list.
		/// Button styles and the back colour are bound to application settings, and Resize is
		/// hooked to size the columns.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(PnlZoneGroup));
			this.tableLayoutPanel2 = new TableLayoutPanel();
			this.tableButtons = new TableLayoutPanel();
			this.butRemoveAll = new Button();
			this.butAddSingle = new Button();
			this.butAddAll = new Button();
			this.butRemoveSingle = new Button();
			this.lvwDest = new ListView();
			this.colDestNo = new ColumnHeader();
			this.colDestText = new ColumnHeader();
			this.lvwSource = new ListView();
			this.colSrcNo = new ColumnHeader();
			this.colSrcText = new ColumnHeader();
			this.lblSource = new Label();
			this.lblDest = new Label();
			this.panel1 = new Panel();
			this.txtZoneGroup = new TextBox();
			this.label2 = new Label();
			this.panel2 = new Panel();
			this.btResetAll = new Button();
			this.btReset = new Button();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableButtons.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.tableButtons, 1, 2);
			this.tableLayoutPanel2.Controls.Add(this.lvwDest, 2, 2);
			this.tableLayoutPanel2.Controls.Add(this.lvwSource, 0, 2);
			this.tableLayoutPanel2.Controls.Add(this.lblSource, 0, 1);
			this.tableLayoutPanel2.Controls.Add(this.lblDest, 2, 1);
			this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.panel2, 2, 3);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// tableButtons
			// 
			resources.ApplyResources(this.tableButtons, "tableButtons");
			this.tableButtons.Controls.Add(this.butRemoveAll, 0, 3);
			this.tableButtons.Controls.Add(this.butAddSingle, 0, 0);
			this.tableButtons.Controls.Add(this.butAddAll, 0, 1);
			this.tableButtons.Controls.Add(this.butRemoveSingle, 0, 2);
			this.tableButtons.Name = "tableButtons";
			// 
			// butRemoveAll
			// 
			this.butRemoveAll.DataBindings.Add(new Binding("FlatStyle", Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butRemoveAll, "butRemoveAll");
			this.butRemoveAll.FlatStyle = Properties.Settings.Default.ButtonFlatStyle;
			this.butRemoveAll.Name = "butRemoveAll";
			this.butRemoveAll.UseVisualStyleBackColor = true;
			this.butRemoveAll.Click += new EventHandler(this.butRemoveAll_Click);
			// 
			// butAddSingle
			// 
			this.butAddSingle.DataBindings.Add(new Binding("FlatStyle", Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butAddSingle, "butAddSingle");
			this.butAddSingle.FlatStyle = Properties.Settings.Default.ButtonFlatStyle;
			this.butAddSingle.Name = "butAddSingle";
			this.butAddSingle.UseVisualStyleBackColor = true;
			this.butAddSingle.Click += new EventHandler(this.butAddSingle_Click);
			// 
			// butAddAll
			// 
			this.butAddAll.DataBindings.Add(new Binding("FlatStyle", Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butAddAll, "butAddAll");
			this.butAddAll.FlatStyle = Properties.Settings.Default.ButtonFlatStyle;
			this.butAddAll.Name = "butAddAll";
			this.butAddAll.UseVisualStyleBackColor = true;
			this.butAddAll.Click += new EventHandler(this.butAddAll_Click);
			// 
			// butRemoveSingle
			// 
			this.butRemoveSingle.DataBindings.Add(new Binding("FlatStyle", Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.butRemoveSingle, "butRemoveSingle");
			this.butRemoveSingle.FlatStyle = Properties.Settings.Default.ButtonFlatStyle;
			this.butRemoveSingle.Name = "butRemoveSingle";
			this.butRemoveSingle.UseVisualStyleBackColor = true;
			this.butRemoveSingle.Click += new EventHandler(this.butRemoveSingle_Click);
			// 
			// lvwDest
			// 
			this.lvwDest.BorderStyle = BorderStyle.FixedSingle;
			this.lvwDest.Columns.AddRange(new ColumnHeader[] {
				this.colDestNo,
				this.colDestText});
			resources.ApplyResources(this.lvwDest, "lvwDest");
			this.lvwDest.FullRowSelect = true;
			this.lvwDest.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lvwDest.Name = "lvwDest";
			this.lvwDest.UseCompatibleStateImageBehavior = false;
			this.lvwDest.View = View.Details;
			// 
			// lvwSource
			// 
			this.lvwSource.BorderStyle = BorderStyle.FixedSingle;
			this.lvwSource.Columns.AddRange(new ColumnHeader[] {
				this.colSrcNo,
				this.colSrcText});
			resources.ApplyResources(this.lvwSource, "lvwSource");
			this.lvwSource.FullRowSelect = true;
			this.lvwSource.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lvwSource.Name = "lvwSource";
			this.lvwSource.UseCompatibleStateImageBehavior = false;
			this.lvwSource.View = View.Details;
			// 
			// colSrcNo
			// 
			resources.ApplyResources(this.colSrcNo, "colSrcNo");
			// 
			// lblSource
			// 
			resources.ApplyResources(this.lblSource, "lblSource");
			this.lblSource.Name = "lblSource";
			// 
			// lblDest
			// 
			resources.ApplyResources(this.lblDest, "lblDest");
			this.lblDest.Name = "lblDest";
			// 
			// panel1
			// 
			this.tableLayoutPanel2.SetColumnSpan(this.panel1, 3);
			this.panel1.Controls.Add(this.txtZoneGroup);
			this.panel1.Controls.Add(this.label2);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// txtZoneGroup
			// 
			resources.ApplyResources(this.txtZoneGroup, "txtZoneGroup");
			this.txtZoneGroup.BackColor = Color.LightSteelBlue;
			this.txtZoneGroup.BorderStyle = BorderStyle.FixedSingle;
			this.txtZoneGroup.Name = "txtZoneGroup";
			this.txtZoneGroup.ReadOnly = true;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btResetAll);
			this.panel2.Controls.Add(this.btReset);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// btResetAll
			// 
			resources.ApplyResources(this.btResetAll, "btResetAll");
			this.btResetAll.DataBindings.Add(new Binding("FlatStyle", Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.btResetAll.FlatStyle = Properties.Settings.Default.ButtonFlatStyle;
			this.btResetAll.Name = "btResetAll";
			this.btResetAll.UseVisualStyleBackColor = true;
			this.btResetAll.Click += new EventHandler(this.btResetAll_Click);
			// 
			// btReset
			// 
			resources.ApplyResources(this.btReset, "btReset");
			this.btReset.DataBindings.Add(new Binding("FlatStyle", Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.btReset.FlatStyle = Properties.Settings.Default.ButtonFlatStyle;
			this.btReset.Name = "btReset";
			this.btReset.UseVisualStyleBackColor = true;
			this.btReset.Click += new EventHandler(this.btReset_Click);
			// 
			// PnlZoneGroup
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Properties.Settings.Default.BackgroundColour;
			this.Controls.Add(this.tableLayoutPanel2);
			this.DataBindings.Add(new Binding("BackColor", Properties.Settings.Default, "BackgroundColour", true, DataSourceUpdateMode.OnPropertyChanged));
			this.Name = "PnlZoneGroup";
			this.Resize += new EventHandler(this.PnlZoneGroup_Resize);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableButtons.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
    }
}
