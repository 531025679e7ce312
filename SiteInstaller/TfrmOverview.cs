using System;
using System.Data;
using System.Windows.Forms;
using static Lorletor.Panel.ConfigTransfer.UK.PanelConfig;
using Lorletor.Utils;

namespace Site_Installer
{
	/// <summary>
	/// Displays a tree view of the site currently loaded
	/// </summary>
	public partial class TfrmOverview : UserControl
	{
		/// <summary>
		/// Provides an interface for SITreeNode to report that it has been selected
		/// </summary>
		/// <param name="element">The element that was selected</param>
		public delegate void NodeSelectionHandler(Control element);

		/// <summary>
		/// Fires when any element in the tree is selected
		/// </summary>
		public event NodeSelectionHandler selection_handler;

		public TfrmOverview()
		{
			InitializeComponent();

			// The nested node classes cannot reach this instance's fields, so SIZoneNode reads
			// this static copy. It must be set before any tree is built. Every new TfrmOverview
			// overwrites it, so all zone nodes use the menu of the most recently constructed
			// overview.
			cmsZone = cmsZoneText;
		}

		/// <summary>
		/// Selects the element of the specified type and ID in the tree view
		/// </summary>
		/// <typeparam name="NodeType">The type of the node to select</typeparam>
		/// <param name="id">The ID of the node to select (e.g. PanelID or LoopID)</param>
		public void GotoNode<NodeType>(int id)
		{
			GotoNode(id, typeof(NodeType));
		}

		/// <summary>
		/// Selects the element of the specified type and ID in the tree view
		/// </summary>
		/// <param name="id">The ID of the node to select (e.g. PanelID or LoopID)</param>
		/// <param name="t">The type of the node to select</param>
		public void GotoNode(int id, Type t)
		{
			GotoNode(id, t, trvTree.Nodes);
		}


		/// <summary>
		/// Selects the parent of the lowest node of any specified type
		/// </summary>
		/// <typeparam name="NodeType">The type of the node *under* the parent to select</typeparam>
		public void GotoParent<NodeType>()
		{
			// Stops on the nearest NodeType node, which may be the current selection itself. It
			// also stops on a site node, because roots are always site nodes and
			// MoveToParentTreeNode does nothing at the root. Each step fires AfterSelect and
			// builds an editor.
			while ((!(trvTree.SelectedNode is NodeType)) && (!(trvTree.SelectedNode is SISiteNode)))
				MoveToParentTreeNode();
		}

		/// <summary>
		/// Selects the closest parent node for "SISiteNode" tree node
		/// </summary>
		/// <remarks>
		/// This method is intended to be used when
		/// user has chosen to edit a SISiteNode and another
		/// form has a digit-on-entry textbox in it and the
		/// on-entry evaluation failed, the tree-node selection
		/// would have changed to a different node (form).
		/// This method can be used to restore the SiteNode
		/// selection (form).
		/// </remarks>
		public void SelectSiteNode()
		{
			GotoParent<SISiteNode>(); 
		}
		/// <summary>
		/// Gets or sets the selected site tree node.
		/// </summary>
		public SITreeNode SelectedNode
		{
			get { return trvTree.SelectedNode as SITreeNode; }
			set
			{
				if (value != null)
				{
					GotoNode(value.ID, value.GetType());
				}
			}
		}

		/// <summary>
		/// Selects the parent of the current tree node
		/// </summary>
		public void MoveToParentTreeNode()
		{
			trvTree.Select();

			// With no selection the first root is chosen. This throws if the tree has no nodes at
			// all.
			if (trvTree.SelectedNode == null)
			{
				//selection is null => nothing was selected, so force selection of the root
				trvTree.SelectedNode = trvTree.Nodes[0];
			}
			else
			{	//else selected isn't null

				//check if we are at the root
				if (trvTree.SelectedNode != trvTree.Nodes[0])
				{	//not at root

					//move to the parent
					trvTree.SelectedNode = trvTree.SelectedNode.Parent;
				}
				//we are at the root, do nothing 
			}
		}

		/// <summary>
		/// Refreshes the tree then reselects the previously selected node
		/// </summary>
		public void RefreshTree()
		{
			// The reference is captured before the rebuild, which clears the selection. It is only
			// used for its ID and type, because the rebuild creates new node instances. If nothing
			// was selected, the setter ignores null and nothing gets reselected.
			SITreeNode lastSelectedNode = SelectedNode;

			refreshTree();

			SelectedNode = lastSelectedNode;
		}

		/// <summary>
		/// Refreshes the tree then selects the specified node
		/// </summary>
		/// <typeparam name="NodeType">The type of the node to select</typeparam>
		/// <param name="id">The ID of the node to select (e.g. PanelID or LoopID)</param>
		public void RefreshTreeGoto<NodeType>(int id)
		{
			refreshTree();

			GotoNode<NodeType>(id);
		}

		/// <summary>
		/// Actually refreshes the tree
		/// </summary>
		private void refreshTree()
		{
			// Suppresses repainting while the whole tree is cleared and rebuilt.
			trvTree.BeginUpdate();

			trvTree.Nodes.Clear();

			using (IDbCommand c = Database.CreateCommand("SELECT siteid, name FROM tblSite", TSite.DB))
				using (IDataReader r = c.ExecuteReader())
				while (r.Read())
					trvTree.Nodes.Add(new SISiteNode(r.GetInt32(0), r.GetString(1)));

			trvTree.EndUpdate();
		}

		/// <summary>
		/// Recursively searches for and focuses the specified node
		/// </summary>
		/// <param name="id">The ID of the node to focus (e.g. PanelID or LoopID)</param>
		/// <param name="t">The type of the node to focus</param>
		/// <param name="c">The list of nodes to search</param>
		void GotoNode(int id, Type t, TreeNodeCollection c)
		{
			// Searches depth-first. Every node in the tree must be an SITreeNode, or the foreach
			// cast throws. Both the type and the ID are compared, so a panel and its zone-groups
			// node can share an ID without clashing.
			foreach (SITreeNode n in c)
			{
				if ((n.GetType() == t) && (n.ID == id))
				{
					// Setting SelectedNode fires AfterSelect, which opens the detail editor.
					trvTree.SelectedNode = n;

					n.Expand();

					// Ends the search at this level only. The children of the match are not
					// searched.
					break;
				}

				GotoNode(id, t, n.Nodes);
			}
		}

		#region GUI Events

		private void trvTree_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// Each selection builds a fresh editor control. Unsupported panels and the group
			// parent nodes return null, and subscribers receive that null.
			selection_handler((trvTree.SelectedNode as SITreeNode).OnClick(this));

			// Delete is also enabled for loops and zones. butDelete_Click walks up to the owning
			// panel and deletes that panel.
			butDelete.Enabled = (trvTree.SelectedNode is SIPanelNode) || (trvTree.SelectedNode is SILoopNode) || (trvTree.SelectedNode is SIZoneNode);
		}

		private void butAdd_Click(object sender, EventArgs e)
		{
			using (TfrmAddPanel f = new TfrmAddPanel())
			{
				if (f.ShowDialog() == DialogResult.OK)
					RefreshTreeGoto<SIPanelNode>(f.AddedPanelID);
			}
		}

		public abstract class SITreeNode : TreeNode
		{
			/// <summary>
			/// The ID associated with this node. This is used by RefreshTreeGoto
			/// </summary>
			public abstract int ID { get; }

			/// <summary>
			/// Provides a control to be displayed for this element
			/// </summary>
			/// <param name="o">The TfrmOverview control in which this node is being interacted</param>
			/// <returns></returns>
			public abstract Control OnClick(TfrmOverview o);
			public abstract Form GetTextManager();

			/// <summary>
			/// The same key is used for both states, so the icon does not change when the node is
			/// selected. Keys must match the names set on imgList.
			/// </summary>
			public SITreeNode(string label, string ikey) : base(label) { ImageKey = ikey; SelectedImageKey = ikey; }

			public virtual void Refresh() { }
		}

		public class SISiteNode : SITreeNode
		{
			public readonly int SiteID;

			public override int ID { get { return SiteID; } }

			public SISiteNode(int siteid, string sitename)
				: base(sitename, "site")
			{
				SiteID = siteid;
				// Builds the whole subtree eagerly, because the panel and loop constructors
				// refresh their own children.
				Refresh();
				Expand();
			}

			public override Control OnClick(TfrmOverview o) { return new TfrmSiteDetails(o); }

			public override void Refresh()
			{
				Nodes.Clear();

				// When enabled, the German zone node is added first, ahead of all panels.
				if (Program.GermanZoneViewEnabled)
					Nodes.Add(new SIDEZoneParent());


				// Through the LEFT JOIN, Supported is 0 when the panel type is not licensed for
				// the current edition. The parameters bind in the order of the ? placeholders, so
				// keep the two AddParameter calls in this order.
				using (IDbCommand c = Database.CreateCommand(
                      "SELECT p.PanelID, p.Address, pt.Name, COALESCE(siept.SIEID, 0) AS Supported,\r\n" +
                      "                             p.name, p.ZoneBaseAddress\t\t\t\t\t\r\n" +
					  "\t\t\t\t\tFROM tblPanel p\r\n" +
                      "                    LEFT OUTER JOIN tblSiteInstallerEditionPanelTypes siept\r\n" +
					  "\t\t\t\t\t\tON siept.PanelTypeID = p.PanelTypeID\r\n" +
					  "\t\t\t\t\t\tAND siept.SIEID = ?, tblPanelType pt\r\n" +
					  "\t\t\t\t\tWHERE SiteID = ?\r\n" +
					  "\t\t\t\t\tAND pt.paneltypeid = p.paneltypeid\r\n" +
					  "\t\t\t\t\tORDER BY p.Address, p.PanelID", 
					  TSite.DB
					)
				)
				{
					Database.AddParameter(c, "sieid", TLicenseForm.TLicenseSecurity.Edition);
					Database.AddParameter(c, "sid", SiteID);

					using (IDataReader r = c.ExecuteReader())
						while (r.Read())
							Nodes.Add(new SIPanelNode(r.GetInt32(0), r.GetInt32(1), r.GetString(2), r.GetInt32(3) != 0, r.GetString(4), r.GetInt32(5)));
				}
			}

			public override Form GetTextManager() { return TfrmTextMgr.BySite(SiteID); }
		}

		public class SIPanelNode : SITreeNode
		{
			public readonly int PanelID;
			public readonly int PanelAddress;
			public readonly int ZoneBaseAddress;
			public readonly Boolean Supported;

			public override int ID { get { return PanelID; } }

			public SIPanelNode(int panelid, int address, string type, Boolean supported, string name, int zoneBaseAddress)
				: base(string.Format("{0:000}: {1} ({2})", address, name, type), "panel")
			{
				PanelID = panelid;
				PanelAddress = address;
				ZoneBaseAddress = zoneBaseAddress;
				Supported = supported;

				Refresh();
			}

			public override Control OnClick(TfrmOverview o)
			{
				// An unsupported panel gets no editor, and its Refresh adds no children.
				if (!Supported)
					return null;

				return new TfrmPanelDetails(o, PanelID);
			}

			public override void Refresh()
			{
				if (Supported)
				{
					using (IDbCommand c = Database.CreateCommand("SELECT loopid, loopnumber FROM tblLoop WHERE panelid = ? ORDER BY loopnumber", TSite.DB))
					{
						Database.AddParameter(c, "pid", PanelID);
						using (IDataReader r = c.ExecuteReader())
							while (r.Read())
								Nodes.Add(new SILoopNode(r.GetInt32(0), r.GetInt32(1), ZoneBaseAddress));
					}

					// Added after the loops, so it is always the panel's last child.
					Nodes.Add(new SIZoneGroupsParent(PanelID, PanelAddress));
				}
			}

			public override Form GetTextManager()
			{
				if (!Supported)
					return null;

				return TfrmTextMgr.ByPanel(PanelID);
			}
		}

		public class SILoopNode : SITreeNode
		{
			public readonly int LoopID;
            public readonly int ZoneBaseAddress;

            public override int ID { get { return LoopID; } }

			public SILoopNode(int loopid, int loopno, int zoneBaseAddress)
				: base(string.Format(Site_Installer.Properties.Resources.LoopNumber, loopno), "loop")
			{
				LoopID = loopid;
				ZoneBaseAddress = zoneBaseAddress;
				Refresh();
			}

			public override Control OnClick(TfrmOverview o) { return new TfrmLpDetails(o, LoopID, 0); }

			public override void Refresh()
			{
				using (IDbCommand c = Database.CreateCommand("SELECT zoneid, number, name FROM tblZone WHERE loopid = ? ORDER BY number", TSite.DB))
				{
					Database.AddParameter(c, "lid", LoopID);
					using (IDataReader r = c.ExecuteReader())
						while (r.Read())
                            Nodes.Add(new SIZoneNode(r.GetInt32(0), r.GetInt32(1), LoopID, r.GetString(2), ZoneBaseAddress));
				}
			}

			public override Form GetTextManager() { return TfrmTextMgr.ByLoop(LoopID); }
		}

		public class SIZoneNode : SITreeNode
		{
			public readonly int ZoneID;
			public readonly int LoopID;

			public override int ID { get { return ZoneID; } }

            public SIZoneNode(int zoneid, int zoneno, int loopid, string zonename, int zoneBaseAddress)
                : base(string.Format("{0:00000}: {1}", (zoneno + zoneBaseAddress - 1), zonename), "zone")
            {
                ZoneID = zoneid;
                LoopID = loopid;
                // Only zone nodes carry the rename menu, so tsmZoneText_Click can treat the
                // selection as an SIZoneNode.
                ContextMenuStrip = cmsZone;
            }

			public override Control OnClick(TfrmOverview o) { return new TfrmLpDetails(o, LoopID, ZoneID); }

			public override Form GetTextManager() { return TfrmTextMgr.ByZoneID(ZoneID); }
		}

		public class SIDEZoneParent : SITreeNode
		{
			public override int ID { get { return 0; } }

			public SIDEZoneParent()
				: base (Site_Installer.Properties.Resources.ZoneSettings, "zone")
			{
				Refresh();
			}

			public override Control OnClick(TfrmOverview o) {return null;}

			public override void Refresh()
			{
				Nodes.Clear();

				// Zones from different panels that share a real zone number merge into one node.
				// MIN picks a single name for that node.
				using (IDbCommand c = Database.CreateCommand(
                      "SELECT (z.number + p.ZoneBaseAddress - 1) AS RealZone, MIN(z.name) as name\r\n" +
                      "                      FROM tblZone z\r\n" +
                      "                      INNER JOIN tblLoop l ON l.LoopID = z.LoopID\r\n" +
                      "                      INNER JOIN tblPanel p ON p.PanelID = l.PanelID\r\n" +
                      "                      GROUP BY (z.number + p.ZoneBaseAddress - 1)\r\n" +
                      "                      ORDER BY (z.number + p.ZoneBaseAddress - 1)",
                      TSite.DB)
                    )
				{
					using (IDataReader r = c.ExecuteReader())

						while (r.Read())
							Nodes.Add(new SIDEZoneNode(r.GetInt32(0), r.GetString(1)));
				}
			}

			public override Form GetTextManager() { return null; }
		}


		public class SIDEZoneNode : SITreeNode
		{
			public readonly int RealZoneNo;
			public override int ID { get { return RealZoneNo; } }

			public SIDEZoneNode(int realZoneNo, string zonename)
				: base(string.Format("{0:00000}: {1}", realZoneNo, zonename), "zone")
			{
				RealZoneNo = realZoneNo;
			}

			public override Control OnClick(TfrmOverview o) { return new TGmnZoneSettings(o, RealZoneNo); }

			public override Form GetTextManager() { return TfrmTextMgr.ByRealZoneNumber(RealZoneNo); }
		}

		public class SIZoneGroupsParent : SITreeNode
		{
			public readonly int PanelID;
			public readonly int PanelAddress;

			public override int ID { get { return PanelID; } }

			public SIZoneGroupsParent(int panelID, int panelAddress)
				: base(Site_Installer.Properties.Resources.ZoneGroups, "zonegroups")
			{
				PanelID = panelID;
				PanelAddress = panelAddress;
				Refresh();
			}

			public override Control OnClick(TfrmOverview o) { return null; }

			public override void Refresh()
			{
				//Add the zone-group nodes of this panel
				using (IDbCommand c = Database.CreateCommand(
                      "SELECT ZoneGroupID, Number\r\n" +
                      "                      FROM tblZoneGroups\r\n" +
                      "                      WHERE panelid = ?\r\n" +
                      "                      ORDER BY Number", 
                      TSite.DB
                    )
				)
				{
					Database.AddParameter(c, "id", PanelID);

					using (IDataReader r = c.ExecuteReader())
						while (r.Read())
						{
							Nodes.Add(new SIZoneGroup(r.GetInt32(0), r.GetInt32(1), PanelID, PanelAddress));
						}
				}
			}

			public override Form GetTextManager()
			{
				return TfrmTextMgr.ByPanel(PanelID);
			}
		}

		public class SIZoneGroup : SITreeNode
		{
			public readonly int ZoneGroupID;
			public readonly int Number;
			public readonly int PanelID;
			public readonly int PanelAddress;

			public override int ID { get { return ZoneGroupID; } }

			public SIZoneGroup(int zoneGroupID, int number, int panelID, int panelAddress)
				: base(ZoneGroup.sToString(number), "zonegroups")
			{
				ZoneGroupID = zoneGroupID;
				Number = number;

				PanelID = panelID;
				PanelAddress = panelAddress;
			}

			public override Control OnClick(TfrmOverview o) { return new PnlZoneGroup(ZoneGroupID, Number, PanelID, PanelAddress); }

			public override Form GetTextManager() { return TfrmTextMgr.ByPanel(PanelID); }
		}


		private void trvTree_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				TreeNode node = this.trvTree.GetNodeAt(e.X, e.Y);

				// A right-click selects the node under the cursor before the context menu opens.
				// This lets the menu handler act on the clicked node. It also fires AfterSelect.
				if (node != null)
					this.trvTree.SelectedNode = node;
			}
		}

		/// <summary>
		/// Static so that the nested SIZoneNode can attach it. It holds null until the first
		/// TfrmOverview constructor runs.
		/// </summary>
		private static ContextMenuStrip cmsZone = null;
		private void tsmZoneText_Click(object sender, EventArgs e)
		{
			using (TChangeZoneText f = new TChangeZoneText((trvTree.SelectedNode as SIZoneNode).ZoneID, this))
			{
				f.ShowDialog(this);
			}
		}

		private void butDelete_Click(object sender, EventArgs e)
		{
			if (MessageBox.Show(
                string.Format("{0}\n{1}\n",
                  Site_Installer.Properties.Resources.WarnDeletePanel1, 
                  Site_Installer.Properties.Resources.WarnDeletePanel2), 
                Site_Installer.Properties.Resources.WarnDeletePanelCaption, 
                MessageBoxButtons.YesNo, 
                MessageBoxIcon.Exclamation 
                ) == DialogResult.Yes
            )
			{
				// Moves a loop or zone selection up to its panel, so the panel is the one deleted.
				GotoParent<SIPanelNode>();

				SIPanelNode n = trvTree.SelectedNode as SIPanelNode;

				using (IDbCommand c = Database.CreateCommand("DELETE FROM tblPanel WHERE PanelID = ?", TSite.DB))
				{
					Database.AddParameter(c, "pid", n.PanelID);
					c.ExecuteNonQuery();
				}

				// Reselects the site whose ID is 1. If no such site exists, nothing is selected.
				RefreshTreeGoto<SISiteNode>(1);
			}
		}
		#endregion
	}
}
