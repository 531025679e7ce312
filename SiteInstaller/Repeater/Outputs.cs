/*
 * A Windows Forms dialog that edits the output rules of one repeater, stored as rows of
 * tblRepeaterOutputs keyed by RepeaterID and Channel. The constructor caches the possible rule
 * sources (panels, loops, zones, devices) from the database, fills the type combo by reflection,
 * then builds a tree with one node per output. Selecting a node reloads the rule grid for that
 * channel, and every change ends with fillTree so tree and grid match the database again. The
 * mIgnoreLogicChange and mIgnoreTypeChange flags stop database writes while the code itself sets
 * the radio buttons or the combo. Closing is refused while any channel holds more rules than the
 * selected type allows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorletor.LoopBase;
using Lorletor.Reports;
using Lorletor.Utils;
using Site_Installer.Properties;

namespace Site_Installer.Repeater
{
	public class Outputs
		: Form
	{
		private IContainer components;

		private TreeView tvMain;

		private Button cmdAdd;

		private Button cmdDelete;

		private Button cmdEdit;

		private Button cmdClear;

		private Button cmdAllZones;

		private ComboBox lstType;

		private Label lblRepeaterType;

		private GroupBox grpDetail;

		private ListView lstRules;

		private ColumnHeader chSource;

		private ColumnHeader chInputType;

		private System.Windows.Forms.Panel pnlLogic;

		private RadioButton radAND;

		private RadioButton radOR;

		private Label lblLogic;

		private ColumnHeader chLogic;

		/// <summary>
		/// Maps each grid row to its RuleID. fillGrid rebuilds it together with the list, and Edit
		/// and Delete look up the selected row here.
		/// </summary>
		private Dictionary<ListViewItem, int> mRuleIDs = new Dictionary<ListViewItem, int>();

		private Button cmdClearAll;

		/// <summary>
		/// The four source lists are filled once by xGenerateSources. They are handed to the Rule
		/// dialog and searched by fillGrid to label stored rules.
		/// </summary>
		private List<RuleSource> mPanels = new List<RuleSource>();

		private List<RuleSource> mZones = new List<RuleSource>();

		private List<RuleSource> mDevices = new List<RuleSource>();

		private List<RuleSource> mLoops = new List<RuleSource>();

		public readonly int RepeaterID;

		public readonly int PanelID;

		/// <summary>
		/// When nothing is selected but items exist, the getter selects the first item as a side
		/// effect, which raises SelectedIndexChanged. It returns null only when the combo is empty.
		/// </summary>
		public RepeaterType Repeater
		{
			get
			{
				if (lstType.SelectedItem == null && lstType.Items.Count > 0)
				{
					lstType.SelectedItem = lstType.Items[0];
				}
				if (lstType.SelectedItem != null)
				{
					return lstType.SelectedItem as RepeaterType;
				}
				return null;
			}
		}

		/// <summary>
		/// The root node carries Tag 0, so 0 means either the root or no selection. fillGrid treats
		/// 0 as "no output chosen".
		/// </summary>
		public int SelectedOutput
		{
			get
			{
				if (tvMain.SelectedNode == null)
				{
					return 0;
				}
				return Convert.ToInt32(tvMain.SelectedNode.Tag);
			}
		}

		/// <summary>
		/// Element i-1 holds the node for output i. FormClosing uses it to jump to a channel that
		/// holds too many rules.
		/// </summary>
		private TreeNode[] mRelayNodes;

		/// <summary>
		/// Set while code, not the user, changes the radio buttons, so that xSetLogic returns
		/// without writing.
		/// </summary>
		private bool mIgnoreLogicChange = false;

		/// <summary>
		/// The type last written to tblRepeaters. It lets the type handler tell a real change from
		/// a repeat and restore the combo on cancel.
		/// </summary>
		private RepeaterType mLastType;

		/// <summary>
		/// Starts true so that selections made before xGenerateTypes finishes never reach the
		/// database.
		/// </summary>
		private bool mIgnoreTypeChange = true;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Outputs));
			this.tvMain = new TreeView();
			this.cmdAdd = new Button();
			this.cmdDelete = new Button();
			this.cmdEdit = new Button();
			this.cmdClear = new Button();
			this.cmdAllZones = new Button();
			this.lstType = new ComboBox();
			this.lblRepeaterType = new Label();
			this.grpDetail = new GroupBox();
			this.pnlLogic = new System.Windows.Forms.Panel();
			this.radAND = new RadioButton();
			this.radOR = new RadioButton();
			this.lblLogic = new Label();
			this.lstRules = new ListView();
			this.chSource = new ColumnHeader();
			this.chInputType = new ColumnHeader();
			this.chLogic = new ColumnHeader();
			this.cmdClearAll = new Button();
			this.grpDetail.SuspendLayout();
			this.pnlLogic.SuspendLayout();
			base.SuspendLayout();
			componentResourceManager.ApplyResources(this.tvMain, "tvMain");
			this.tvMain.HideSelection = false;
			this.tvMain.Name = "tvMain";
			this.tvMain.AfterSelect += new TreeViewEventHandler(this.treeBoardsAndChannels_AfterSelect);
			componentResourceManager.ApplyResources(this.cmdAdd, "cmdAdd");
			this.cmdAdd.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cmdAdd.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.UseVisualStyleBackColor = true;
			this.cmdAdd.Click += new EventHandler(this.cmdAdd_Click);
			componentResourceManager.ApplyResources(this.cmdDelete, "cmdDelete");
			this.cmdDelete.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cmdDelete.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.UseVisualStyleBackColor = true;
			this.cmdDelete.Click += new EventHandler(this.cmdDelete_Click);
			componentResourceManager.ApplyResources(this.cmdEdit, "cmdEdit");
			this.cmdEdit.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cmdEdit.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.UseVisualStyleBackColor = true;
			this.cmdEdit.Click += new EventHandler(this.cmdEdit_Click);
			componentResourceManager.ApplyResources(this.cmdClear, "cmdClear");
			this.cmdClear.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cmdClear.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.cmdClear.Name = "cmdClear";
			this.cmdClear.UseVisualStyleBackColor = true;
			this.cmdClear.Click += new EventHandler(this.cmdClear_Click);
			componentResourceManager.ApplyResources(this.cmdAllZones, "cmdAllZones");
			this.cmdAllZones.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cmdAllZones.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.cmdAllZones.Name = "cmdAllZones";
			this.cmdAllZones.UseVisualStyleBackColor = true;
			this.cmdAllZones.Click += new EventHandler(this.cmdAllZones_Click);
			componentResourceManager.ApplyResources(this.lstType, "lstType");
			this.lstType.DisplayMember = "Value";
			this.lstType.DropDownStyle = ComboBoxStyle.DropDownList;
			this.lstType.FormattingEnabled = true;
			this.lstType.Name = "lstType";
			this.lstType.ValueMember = "Key";
			this.lstType.SelectedIndexChanged += new EventHandler(this.lstType_SelectedIndexChanged);
			componentResourceManager.ApplyResources(this.lblRepeaterType, "lblRepeaterType");
			this.lblRepeaterType.Name = "lblRepeaterType";
			componentResourceManager.ApplyResources(this.grpDetail, "grpDetail");
			this.grpDetail.Controls.Add(this.cmdClearAll);
			this.grpDetail.Controls.Add(this.pnlLogic);
			this.grpDetail.Controls.Add(this.lblLogic);
			this.grpDetail.Controls.Add(this.lstRules);
			this.grpDetail.Controls.Add(this.cmdAllZones);
			this.grpDetail.Controls.Add(this.cmdAdd);
			this.grpDetail.Controls.Add(this.cmdClear);
			this.grpDetail.Controls.Add(this.cmdDelete);
			this.grpDetail.Controls.Add(this.cmdEdit);
			this.grpDetail.Name = "grpDetail";
			this.grpDetail.TabStop = false;
			componentResourceManager.ApplyResources(this.pnlLogic, "pnlLogic");
			this.pnlLogic.Controls.Add(this.radAND);
			this.pnlLogic.Controls.Add(this.radOR);
			this.pnlLogic.Name = "pnlLogic";
			componentResourceManager.ApplyResources(this.radAND, "radAND");
			this.radAND.Name = "radAND";
			this.radAND.TabStop = true;
			this.radAND.UseVisualStyleBackColor = true;
			this.radAND.CheckedChanged += new EventHandler(this.radAND_CheckedChanged);
			componentResourceManager.ApplyResources(this.radOR, "radOR");
			this.radOR.Name = "radOR";
			this.radOR.TabStop = true;
			this.radOR.UseVisualStyleBackColor = true;
			this.radOR.CheckedChanged += new EventHandler(this.radOR_CheckedChanged);
			componentResourceManager.ApplyResources(this.lblLogic, "lblLogic");
			this.lblLogic.Name = "lblLogic";
			componentResourceManager.ApplyResources(this.lstRules, "lstRules");
			this.lstRules.Columns.AddRange(new ColumnHeader[]
			{
				this.chSource,
				this.chInputType,
				this.chLogic
			});
			this.lstRules.FullRowSelect = true;
			this.lstRules.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.lstRules.HideSelection = false;
			this.lstRules.MultiSelect = false;
			this.lstRules.Name = "lstRules";
			this.lstRules.UseCompatibleStateImageBehavior = false;
			this.lstRules.View = View.Details;
			this.lstRules.DoubleClick += new EventHandler(this.lstRules_DoubleClick);
			componentResourceManager.ApplyResources(this.chSource, "chSource");
			componentResourceManager.ApplyResources(this.chInputType, "chInputType");
			componentResourceManager.ApplyResources(this.chLogic, "chLogic");
			componentResourceManager.ApplyResources(this.cmdClearAll, "cmdClearAll");
			this.cmdClearAll.DataBindings.Add(new Binding("FlatStyle", Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
			this.cmdClearAll.FlatStyle = Settings.Default.ButtonFlatStyle;
			this.cmdClearAll.Name = "cmdClearAll";
			this.cmdClearAll.UseVisualStyleBackColor = true;
			this.cmdClearAll.Click += new EventHandler(this.cmdClearAll_Click);
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Settings.Default.BackgroundColour;
			base.Controls.Add(this.grpDetail);
			base.Controls.Add(this.lblRepeaterType);
			base.Controls.Add(this.lstType);
			base.Controls.Add(this.tvMain);
			base.DataBindings.Add(new Binding("BackColor", Settings.Default, "BackgroundColour", true, DataSourceUpdateMode.OnPropertyChanged));
			base.DataBindings.Add(new Binding("Opacity", Settings.Default, "PopupOpacity", true, DataSourceUpdateMode.OnPropertyChanged));
			this.MinimizeBox = false;
			base.Name = "Outputs";
			this.Opacity = Settings.Default.PopupOpacity;
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.FormClosing += new FormClosingEventHandler(this.Outputs_FormClosing);
			this.grpDetail.ResumeLayout(false);
			this.grpDetail.PerformLayout();
			this.pnlLogic.ResumeLayout(false);
			this.pnlLogic.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		/// <summary>
		/// Order matters here: fillTree reads Repeater.MaxOutputs, so the types must be loaded
		/// first, and fillGrid labels rules from the source lists, so those must be filled before
		/// it runs.
		/// </summary>
		public Outputs(int repeaterid, int repeaterType, int panelID)
		{
			this.InitializeComponent();
			this.RepeaterID = repeaterid;
			this.PanelID = panelID;
			this.xGenerateSources();
			this.xGenerateTypes(repeaterType);
			this.fillTree();
		}

		/// <summary>
		/// Looks up the repeater row linked to a zoned device. When there is none, it inserts one
		/// with type 3 and takes the new id from GetLastUsedID before opening the form.
		/// </summary>
		public static Outputs CreateForDevice(int ZonedDeviceID, int panelID)
		{
			using (IDbCommand dbCommand = Database.CreateCommand("SELECT repeaterid, Type FROM tblRepeaters WHERE ZonedDeviceID = ?", TSite.DB))
			{
				Database.AddParameter(dbCommand, "zid", ZonedDeviceID);
				int repeaterID;
				int repeaterType;
				using (IDataReader dataReader = dbCommand.ExecuteReader())
				{
					if (!dataReader.Read())
					{
						using (IDbCommand dbCommand2 = Database.CreateCommand("INSERT INTO tblRepeaters(ZonedDeviceID, Type) VALUES(?, 3)", TSite.DB))
						{
							Database.AddParameter(dbCommand2, "zid", ZonedDeviceID);
							dbCommand2.ExecuteNonQuery();
							repeaterID = Database.GetLastUsedID(TSite.DB);
							repeaterType = 3;
						}
					}
					else
					{
						repeaterID = Convert.ToInt32(dataReader["repeaterid"]);
						repeaterType = Convert.ToInt32(dataReader["Type"]);
					}
				}
				return new Outputs(repeaterID, repeaterType, panelID);
			}
		}

		private void fillTree()
		{
			this.tvMain.BeginUpdate();
			try
			{
				// Remembers the selected output number so the same output stays selected after the
				// rebuild. For example, if output 5 was selected and the new type has only 4
				// outputs, nothing is selected and the grid is disabled.
				int selectNode = (this.tvMain.SelectedNode == null) ? 0 : Convert.ToInt32(this.tvMain.SelectedNode.Tag);
				this.tvMain.Nodes.Clear();
				// MaxOutputs is read again on each use, so the array size and the loop bound must
				// come from the same selected type.
				this.mRelayNodes = new TreeNode[this.Repeater.MaxOutputs];
				TreeNode treeNode = new TreeNode(Resources.Outputs);
				treeNode.Tag = 0;
				this.tvMain.Nodes.Add(treeNode);
				for (int i = 1; i <= this.Repeater.MaxOutputs; i++)
				{
					TreeNode treeNode2 = new TreeNode(string.Format(LEDRepeater.OutputN, i));
					treeNode2.Tag = i;
					treeNode.Nodes.Add(treeNode2);
					this.mRelayNodes[i - 1] = treeNode2;
					if (i == selectNode)
					{
						this.tvMain.SelectedNode = treeNode2;
					}
				}
				treeNode.ExpandAll();
			}
			finally
			{
				this.tvMain.EndUpdate();
			}
			if (this.Repeater.LogicSupported)
			{
				try
				{
					this.mIgnoreLogicChange = true;
					this.pnlLogic.Visible = true;
					this.lblLogic.Visible = true;
					// With logic support, the list stops 5 pixels above the AND/OR panel. Without
					// it, the list grows down to the panel's bottom edge and takes the hidden
					// panel's space.
					this.lstRules.Height = this.pnlLogic.Top - this.lstRules.Top - 5;
				}
				finally
				{
					this.mIgnoreLogicChange = false;
				}
			}
			else
			{
				this.pnlLogic.Visible = false;
				this.lblLogic.Visible = false;
				this.lstRules.Height = this.pnlLogic.Bottom - this.lstRules.Top;
			}
			this.fillGrid();
		}

		/// <summary>
		/// Rebuilds the rule grid for the selected output. Each stored row becomes a RuleSource,
		/// gets a label from the cached source of the same kind and the same address, and shows its
		/// input type and, where supported, its AND/OR logic.
		/// </summary>
		private void fillGrid()
		{
			this.mRuleIDs.Clear();
			this.lstRules.Items.Clear();
			int selectedOutput = this.SelectedOutput;
			// No real output is selected, so the detail controls are disabled and the grid stays
			// empty.
			if (selectedOutput == 0)
			{
				this.grpDetail.Enabled = false;
				return;
			}
			this.grpDetail.Enabled = true;
			this.lstRules.BeginUpdate();
			try
			{
				bool? flag = null;
				using (IDbCommand dbCommand = Database.CreateCommand("SELECT networkaddress, loop, address, zone, triggeron, ruleid, logic\r\n\t\t\t\t    FROM tblRepeaterOutputs \r\n\t\t\t\t    WHERE RepeaterID = ?\r\n\t\t\t\t    AND Channel = ?\r\n\t\t\t\t    ORDER BY networkaddress, loop, address, zone, triggeron", TSite.DB))
				{
					Database.AddParameter(dbCommand, "rid", this.RepeaterID);
					Database.AddParameter(dbCommand, "ch", selectedOutput);
					using (IDataReader dataReader = dbCommand.ExecuteReader())
					{
						while (dataReader.Read())
						{
							// The reader columns are 0 networkaddress, 1 loop, 2 address, 3 zone,
							// 4 triggeron, 5 ruleid and 6 logic. A NULL column becomes 0 before it
							// is passed to sCreate in the order address, loop, zone, network
							// address.
							RuleSource.INPUTTYPE iNPUTTYPE = RuleSource.sConvert((dataReader.IsDBNull(4) ? 0 : dataReader.GetInt32(4)));
							RuleSource ruleSource = RuleSource.sCreate(iNPUTTYPE, dataReader.IsDBNull(2) ? 0 : dataReader.GetInt32(2), dataReader.IsDBNull(1) ? 0 : dataReader.GetInt32(1), dataReader.IsDBNull(3) ? 0 : dataReader.GetInt32(3), dataReader.IsDBNull(0) ? 0 : dataReader.GetInt32(0));
							ruleSource.DisplayText = null;
							if (ruleSource is RuleSource.Global)
							{
								ruleSource.DisplayText = Resources.Global;
							}
							else
							{
								if (ruleSource is RuleSource.ByAddress)
								{
									foreach (RuleSource current in this.mDevices)
									{
										if (current.IsSameAddress(ruleSource))
										{
											ruleSource.DisplayText = current.DisplayText;
											break;
										}
									}
								}
								else
								{
									if (ruleSource is RuleSource.ByLoop)
									{
										foreach (RuleSource current2 in this.mLoops)
										{
											if (current2.IsSameAddress(ruleSource))
											{
												ruleSource.DisplayText = current2.DisplayText;
												break;
											}
										}
									}
									else
									{
										if (ruleSource is RuleSource.ByPanel)
										{
											foreach (RuleSource current3 in this.mPanels)
											{
												if (current3.IsSameAddress(ruleSource))
												{
													ruleSource.DisplayText = current3.DisplayText;
													break;
												}
											}
										}
										else
										{
											if (ruleSource is RuleSource.ByZone)
											{
												foreach (RuleSource current4 in this.mZones)
												{
													if (current4.IsSameAddress(ruleSource))
													{
														ruleSource.DisplayText = current4.DisplayText;
														break;
													}
												}
											}
										}
									}
								}
							}
							// A rule that matches no cached source is shown as Manual, with its
							// raw zone, panel, loop and device numbers put into the description.
							if (ruleSource.DisplayText == null)
							{
								if (!(ruleSource is RuleSource.Manual))
								{
									ruleSource = new RuleSource.Manual(ruleSource.DeviceAddress, ruleSource.LoopNumber, ruleSource.ZoneNumber, ruleSource.PanelAddress);
								}
								ruleSource.DisplayText = string.Format(LEDRepeater.ManualDescription, new object[]
								{
									ruleSource.ZoneNumber,
									ruleSource.PanelAddress,
									ruleSource.LoopNumber,
									ruleSource.DeviceAddress
								});
							}
							string text = ruleSource.TypeName;
							if (!(ruleSource is RuleSource.Global))
							{
								text = string.Format(Resources.GenericLabelDetail, ruleSource.TypeName, ruleSource.DisplayText);
							}
							// The logic setting comes from the first row only and is applied to
							// every row of the output. A NULL or 0 value means OR (flag true) and
							// any other value means AND. For example, if the first row's logic is
							// 1, every non-FRE row shows AND.
							if (!flag.HasValue)
							{
								flag = new bool?(true);
								if (!dataReader.IsDBNull(dataReader.GetOrdinal("logic")))
								{
									flag = new bool?(Convert.ToInt32(dataReader["logic"]) == 0);
								}
							}
							ListViewItem listViewItem = new ListViewItem(text);
							listViewItem.SubItems.Add(RuleSource.sToString(iNPUTTYPE));
							if (this.Repeater.LogicSupported)
							{
								// FRE inputs are always shown as Required, whatever the output's
								// AND/OR setting.
								if (iNPUTTYPE == RuleSource.INPUTTYPE.FRE)
								{
									listViewItem.SubItems.Add(Resources.Required);
								}
								else
								{
									if (flag.Value)
									{
										listViewItem.SubItems.Add(Resources.ORLogic);
									}
									else
									{
										listViewItem.SubItems.Add(Resources.ANDLogic);
									}
								}
							}
							this.lstRules.Items.Add(listViewItem);
							this.mRuleIDs[listViewItem] = Convert.ToInt32(dataReader[5]);
						}
					}
				}
				// The AND/OR choice can only be changed while the output has at least one rule.
				this.radOR.Enabled = (this.radAND.Enabled = (this.lstRules.Items.Count > 0));
				if (this.Repeater.LogicSupported)
				{
					try
					{
						this.mIgnoreLogicChange = true;
						// An output with no rows leaves the flag null and defaults the display to
						// OR.
						if (flag.HasValue)
						{
							this.radAND.Checked = !flag.Value;
							this.radOR.Checked = flag.Value;
						}
						else
						{
							this.radAND.Checked = false;
							this.radOR.Checked = true;
						}
					}
					finally
					{
						this.mIgnoreLogicChange = false;
					}
				}
			}
			finally
			{
				this.lstRules.EndUpdate();
			}
		}

		/// <summary>
		/// Inserts a placeholder rule with TriggerOn 1 inside a transaction and passes its new id
		/// and the transaction to the Rule dialog. OK commits, while Cancel rolls back and so also
		/// removes the placeholder row.
		/// </summary>
		private void cmdAdd_Click(object sender, EventArgs e)
		{
			IDbTransaction trans = TSite.DB.BeginTransaction();
			using (IDbCommand dbCommand = Database.CreateCommand("INSERT INTO tblRepeaterOutputs(RepeaterID, Channel, TriggerOn) VALUES(?, ?, 1)", TSite.DB, trans))
			{
				Database.AddParameter(dbCommand, "rid", this.RepeaterID);
				Database.AddParameter(dbCommand, "ch", this.SelectedOutput);
				dbCommand.ExecuteNonQuery();
				int lastUsedID = Database.GetLastUsedID(TSite.DB, trans);
				using (Rule rule = new Rule(this.Repeater, lastUsedID, trans, this.mZones, this.mDevices, this.mPanels, this.mLoops))
				{
					if (rule.ShowDialog(this) == DialogResult.OK)
					{
						trans.Commit();
						this.fillTree();
					}
					else
					{
						trans.Rollback();
					}
				}
			}
		}

		/// <summary>
		/// Deletes every rule of the selected output after confirmation. It runs without a
		/// transaction and then rebuilds the view.
		/// </summary>
		private void cmdClear_Click(object sender, EventArgs e)
		{
			if (this.lstRules.Items.Count > 0 && MessageBox.Show(LEDRepeater.ClearTheseRules, Resources.AreYouSure, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				using (IDbCommand dbCommand = Database.CreateCommand("DELETE FROM tblRepeaterOutputs WHERE RepeaterID = ? AND Channel = ?", TSite.DB))
				{
					Database.AddParameter(dbCommand, "rid", this.RepeaterID);
					Database.AddParameter(dbCommand, "ch", this.SelectedOutput);
					dbCommand.ExecuteNonQuery();
				}
				this.fillTree();
			}
		}

		/// <summary>
		/// Deletes the rules of all outputs of this repeater. The confirmation is only offered when
		/// the currently shown output has rows.
		/// </summary>
		private void cmdClearAll_Click(object sender, EventArgs e)
		{
			if (this.lstRules.Items.Count > 0 && MessageBox.Show(LEDRepeater.ClearAllRules, Resources.AreYouSure, MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				using (IDbCommand dbCommand = Database.CreateCommand("DELETE FROM tblRepeaterOutputs WHERE RepeaterID = ?", TSite.DB))
				{
					Database.AddParameter(dbCommand, "rid", this.RepeaterID);
					dbCommand.ExecuteNonQuery();
				}
				this.fillTree();
			}
		}

		/// <summary>
		/// Uses the same transaction pattern as Add but edits the existing rule id of the selected
		/// row; only OK in the dialog commits the changes.
		/// </summary>
		private void cmdEdit_Click(object sender, EventArgs e)
		{
			if (this.lstRules.SelectedItems.Count > 0)
			{
				IDbTransaction trans = TSite.DB.BeginTransaction();
				using (Rule rule = new Rule(this.Repeater, this.mRuleIDs[this.lstRules.SelectedItems[0]], trans, this.mZones, this.mDevices, this.mPanels, this.mLoops))
				{
					if (rule.ShowDialog(this) == DialogResult.OK)
					{
						trans.Commit();
						this.fillTree();
					}
					else
					{
						trans.Rollback();
					}
				}
			}
		}

		/// <summary>
		/// Deletes the selected rule by its id at once, with no confirmation.
		/// </summary>
		private void cmdDelete_Click(object sender, EventArgs e)
		{
			if (this.lstRules.SelectedItems.Count > 0)
			{
				using (IDbCommand dbCommand = Database.CreateCommand("DELETE FROM tblRepeaterOutputs WHERE RuleID = ?", TSite.DB))
				{
					Database.AddParameter(dbCommand, "rid", this.mRuleIDs[this.lstRules.SelectedItems[0]]);
					dbCommand.ExecuteNonQuery();
				}
				this.fillTree();
			}
		}

		/// <summary>
		/// Maps zone N to output N. The highest zone number among the cached zones must not exceed
		/// MaxOutputs. Rows made by an earlier run (Zone equal to Channel, no Loop or Address,
		/// TriggerOn 1) are removed, then one row is inserted per distinct zone number and panel
		/// address. For example, zones 1 to 8 on two panels give 16 rows, two on each channel 1 to
		/// 8.
		/// </summary>
		private void cmdAllZones_Click(object sender, EventArgs e)
		{
			int num = 0;
			foreach (RuleSource current in this.mZones)
			{
				// The any-panel zone entries reuse the same zone numbers, so they do not change
				// this maximum.
				num = Math.Max(current.ZoneNumber, num);
			}
			if (num > this.Repeater.MaxOutputs)
			{
				MessageBox.Show(this, LEDRepeater.MoreZonesThanOutputs, Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			IDbTransaction dbTransaction = TSite.DB.BeginTransaction();
			IDbCommand dbCommand;
			try
			{
				dbCommand = Database.CreateCommand("DELETE FROM tblRepeaterOutputs\r\n\t\t\t\t\tWHERE RepeaterID = ?\r\n\t\t\t\t\tAND Zone = Channel\r\n\t\t\t\t\tAND Loop IS NULL\r\n\t\t\t\t\tAND Address IS NULL\r\n\t\t\t\t\tAND TriggerOn = 1", TSite.DB, dbTransaction);
				try
				{
					Database.AddParameter(dbCommand, "rid", this.RepeaterID);
					dbCommand.ExecuteNonQuery();
				}
				finally
				{
					if (dbCommand != null)
					{
						dbCommand.Dispose();
					}
				}
				// RepeaterID is an int and is formatted straight into the SQL text instead of
				// being passed as a parameter.
				dbCommand = Database.CreateCommand(string.Format("INSERT INTO tblRepeaterOutputs(RepeaterID, Channel, NetworkAddress, Zone, TriggerOn)\r\n\t\t\t\t\tSELECT DISTINCT {0}, z.number, p.address, z.number, 1\r\n\t\t\t\t\tFROM tblPanel p, tblLoop l, tblZone z\r\n\t\t\t\t\tWHERE p.panelid = l.panelid\r\n\t\t\t\t\tAND l.loopid = z.loopid", this.RepeaterID), TSite.DB, dbTransaction);
				try
				{
					dbCommand.ExecuteNonQuery();
				}
				finally
				{
					if (dbCommand != null)
					{
						dbCommand.Dispose();
					}
				}
				dbTransaction.Commit();
				this.fillTree();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				dbTransaction.Rollback();
			}
		}

		/// <summary>
		/// Every tree selection change rebuilds the grid for the newly selected output.
		/// </summary>
		private void treeBoardsAndChannels_AfterSelect(object sender, TreeViewEventArgs e)
		{
			this.fillGrid();
		}

		/// <summary>
		/// Finds each channel with more than MaxRulesPerRelay rows and cancels closing. Only the
		/// first channel in range is selected in the tree, because e.Cancel is false only on the
		/// first pass, but each channel gets its own message. For example, with a limit of 4 and 6
		/// rules on channel 3, output 3 is selected and the message reports 3 and 6.
		/// </summary>
		private void Outputs_FormClosing(object sender, FormClosingEventArgs e)
		{
			using (IDbCommand dbCommand = Database.CreateCommand("SELECT COUNT(*), channel\r\n\t\t\t\tFROM tblRepeaterOutputs\r\n\t\t\t\tWHERE repeaterid = ?\r\n\t\t\t\tGROUP BY channel\r\n\t\t\t\tHAVING COUNT(*) > ?", TSite.DB))
			{
				Database.AddParameter(dbCommand, "rid", this.RepeaterID);
				Database.AddParameter(dbCommand, "max", this.Repeater.MaxRulesPerRelay);
				using (IDataReader dataReader = dbCommand.ExecuteReader())
				{
					while (dataReader.Read())
					{
						int @int = dataReader.GetInt32(1);
						if (!e.Cancel && @int > 0 && @int <= this.Repeater.MaxOutputs)
						{
							this.tvMain.SelectedNode = this.mRelayNodes[@int - 1];
						}
						e.Cancel = true;
						MessageBox.Show(string.Format(LEDRepeater.TooManyRules, @int, dataReader.GetInt32(0)), Resources.ConfigCheck);
					}
				}
			}
		}

		/// <summary>
		/// Fills the four source lists from three queries. Loop rows create one ByPanel per
		/// distinct panel address (found with Find) and one ByLoop per loop. Zone rows create one
		/// ByZone per panel and zone, plus extra any-panel entries. Device rows create one
		/// ByAddress per zoned device, labelled panel / loop / device.
		/// </summary>
		private void xGenerateSources()
		{
			using (IDbCommand dbCommand = Database.CreateCommand("select l.loopNumber as loopNumber, p.Address as panelAddress, p.Name as panelName, p.PanelID\r\n                  from tblLoop l\r\n                  inner join tblPanel p on p.PanelID = l.PanelID", TSite.DB))
			{
				using (IDataReader dataReader = dbCommand.ExecuteReader())
				{
					while (dataReader.Read())
					{
						int pAddress = Convert.ToInt32(dataReader["panelAddress"]);
						RuleSource ruleSource = this.mPanels.Find((RuleSource rw) => rw.PanelAddress == pAddress);
						if (ruleSource == null)
						{
							RuleSource.ByPanel byPanel = new RuleSource.ByPanel(pAddress);
							byPanel.DisplayText = string.Format(Resources.GenericTextValue, Convert.ToString(dataReader["panelName"]), pAddress);
							this.mPanels.Add(byPanel);
							ruleSource = byPanel;
						}
						int num = Convert.ToInt32(dataReader["loopNumber"]);
						RuleSource ruleSource2 = new RuleSource.ByLoop(pAddress, num);
						ruleSource2.DisplayText = ruleSource.DisplayText + " / " + string.Format(Resources.LoopNumber, num);
						this.mLoops.Add(ruleSource2);
					}
				}
			}
			using (IDbCommand dbCommand = Database.CreateCommand("select distinct z.Number as ZoneNumber, z.Name as ZoneName, p.Address as panelAddress,\r\n                                  p.Name as panelName, (z.Number+p.ZoneBaseAddress-1) as RealZoneNumber\r\n                  from tblZone z\r\n                  inner join tblLoop l on z.LoopID = l.LoopID\r\n                  inner join tblPanel p on l.PanelID = p.PanelID\r\n                  order by p.Address, (z.Number+p.ZoneBaseAddress-1)", TSite.DB))
			{
				using (IDataReader dataReader2 = dbCommand.ExecuteReader())
				{
					Dictionary<int, string> dictionary = new Dictionary<int, string>();
					while (dataReader2.Read())
					{
						int num2 = Convert.ToInt32(dataReader2["ZoneNumber"]);
						int num3 = Convert.ToInt32(dataReader2["panelAddress"]);
						// The label shows Number + ZoneBaseAddress - 1. For example, zone 3 on a
						// panel with base 101 is displayed as 103, while the ByZone itself keeps
						// the number 3.
						int num4 = Convert.ToInt32(dataReader2["RealZoneNumber"]);
						string text = Convert.ToString(dataReader2["panelName"]);
						string text2 = Convert.ToString(dataReader2["ZoneName"]);
						RuleSource.ByZone byZone = new RuleSource.ByZone(num3, num2);
						byZone.DisplayText = string.Format(Resources.GenericTextValue, text, num3) + " / " + string.Format(Resources.GenericTextValue, text2, num4);
						this.mZones.Add(byZone);
						// For each zone number, keeps the last name read, in the order panel
						// address then real zone number. That name labels the any-panel entry
						// added below.
						dictionary[num2] = text2;
					}
					foreach (int current in dictionary.Keys)
					{
						// Each distinct zone number gets one more ByZone with panel address 0,
						// labelled with the AnyPanel text.
						RuleSource.ByZone byZone2 = new RuleSource.ByZone(0, current);
						byZone2.DisplayText = Resources.AnyPanel + " / " + string.Format(Resources.GenericTextValue, dictionary[current], current);
						this.mZones.Add(byZone2);
					}
				}
			}
			using (IDbCommand dbCommand = Database.CreateCommand("select d.Address as deviceAddress, d.DeviceText, l.LoopNumber,\r\n                         p.Address as panelAddress, p.Name as panelName\r\n                  from tblZonedDevice d\r\n                  inner join tblZone z on d.ZoneID = z.ZoneID\r\n                  inner join tblLoop l on z.LoopID = l.LoopID\r\n                  inner join tblPanel p on l.PanelID = p.PanelID", TSite.DB))
			{
				using (IDataReader dataReader3 = dbCommand.ExecuteReader())
				{
					while (dataReader3.Read())
					{
						int pAddress2 = Convert.ToInt32(dataReader3["panelAddress"]);
						int num5 = Convert.ToInt32(dataReader3["LoopNumber"]);
						int num6 = Convert.ToInt32(dataReader3["deviceAddress"]);
						string text3 = Convert.ToString(dataReader3["panelName"]);
						string text4 = Convert.ToString(dataReader3["DeviceText"]);
						RuleSource.ByAddress byAddress = new RuleSource.ByAddress(pAddress2, num5, num6);
						byAddress.DisplayText = string.Format(Resources.GenericTextValue, text3, pAddress2) + " / " + string.Format(Resources.LoopNumber, num5) + " / " + string.Format(Resources.GenericTextValue, text4, num6);
						this.mDevices.Add(byAddress);
					}
				}
			}
		}

		/// <summary>
		/// Builds one instance of each concrete RepeaterType implementor through its parameterless
		/// constructor. It selects the instance whose TypeID matches and records it as mLastType.
		/// If nothing matches, no item is selected until the Repeater getter picks the first one.
		/// </summary>
		private void xGenerateTypes(int selectType)
		{
			this.mIgnoreTypeChange = true;
			this.lstType.Items.Clear();
			List<Type> list = Reflection.ImplementorsOf(new Type[] { typeof(RepeaterType) });
			foreach (Type current in list)
			{
				if (!current.IsAbstract && !current.IsInterface)
				{
					RepeaterType repeaterType = current.GetConstructor(new Type[0]).Invoke(null) as RepeaterType;
					if (repeaterType != null)
					{
						this.lstType.Items.Add(repeaterType);
						if (repeaterType.TypeID == selectType)
						{
							this.lstType.SelectedItem = repeaterType;
							this.mLastType = this.Repeater;
						}
					}
				}
			}
			this.mIgnoreTypeChange = false;
		}

		/// <summary>
		/// On a real type change with existing rules, the user must confirm, and then every rule of
		/// the repeater is deleted. The new TypeID is then saved and the tree rebuilt for the new
		/// output count.
		/// </summary>
		private void lstType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.mIgnoreTypeChange)
			{
				return;
			}
			if (this.mLastType != null && this.mLastType != this.Repeater)
			{
				int num = 0;
				using (IDbCommand dbCommand = Database.CreateCommand("SELECT COUNT(*) FROM tblRepeaterOutputs WHERE RepeaterID = ?", TSite.DB))
				{
					Database.AddParameter(dbCommand, "rid", this.RepeaterID);
					num = Convert.ToInt32(dbCommand.ExecuteScalar());
				}
				if (num > 0)
				{
					if (MessageBox.Show(this, LEDRepeater.CheckChangeTypeMsg, Resources.PleaseConfirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
					{
						// Restoring the old item raises this handler again. Because mLastType then
						// equals Repeater, that pass skips the prompt, writes the unchanged type
						// back and refreshes.
						this.lstType.SelectedItem = this.mLastType;
						return;
					}
					using (IDbCommand dbCommand2 = Database.CreateCommand("DELETE FROM tblRepeaterOutputs WHERE RepeaterID = ?", TSite.DB))
					{
						Database.AddParameter(dbCommand2, "rid", this.RepeaterID);
						dbCommand2.ExecuteNonQuery();
					}
				}
			}
			using (IDbCommand dbCommand3 = Database.CreateCommand("UPDATE tblRepeaters SET Type = ? WHERE RepeaterID = ?", TSite.DB))
			{
				Database.AddParameter(dbCommand3, "type", this.Repeater.TypeID);
				Database.AddParameter(dbCommand3, "rid", this.RepeaterID);
				dbCommand3.ExecuteNonQuery();
			}
			this.mLastType = this.Repeater;
			this.fillTree();
		}

		private void lstRules_DoubleClick(object sender, EventArgs e)
		{
			this.cmdEdit_Click(sender, e);
		}

		private void radOR_CheckedChanged(object sender, EventArgs e)
		{
			this.xSetLogic(true);
		}

		private void radAND_CheckedChanged(object sender, EventArgs e)
		{
			this.xSetLogic(false);
		}

		/// <summary>
		/// Writes the chosen logic to every rule of the selected output in one transaction.
		/// fillTree then reloads the grid, which sets the radios under mIgnoreLogicChange so that
		/// setting them causes no further write.
		/// </summary>
		private void xSetLogic(bool orMode)
		{
			if (this.mIgnoreLogicChange || !this.Repeater.LogicSupported)
			{
				return;
			}
			IDbTransaction dbTransaction = TSite.DB.BeginTransaction();
			try
			{
				using (IDbCommand dbCommand = Database.CreateCommand("UPDATE tblRepeaterOutputs SET Logic = ? WHERE Channel = ? AND RepeaterID = ?", TSite.DB, dbTransaction))
				{
					Database.AddParameter(dbCommand, "type", orMode ? RepeaterType.MimicRR.LOGIC.Or : RepeaterType.MimicRR.LOGIC.And);
					Database.AddParameter(dbCommand, "chn", this.SelectedOutput);
					Database.AddParameter(dbCommand, "rid", this.RepeaterID);
					dbCommand.ExecuteNonQuery();
				}
				dbTransaction.Commit();
				this.fillTree();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				dbTransaction.Rollback();
			}
		}
	}
}
