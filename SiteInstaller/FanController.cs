/*
 * Shows and edits the fan-controller panels and channels of one zoned device. FillTree rebuilds a
 * three-level tree from the database. The root node is the device, its children are panels tagged
 * with a Panel copy of their row, and the grandchildren are channels tagged with their int row ID.
 * The add and remove buttons change the panel tables inside a transaction and then call FillTree
 * again. Selecting a node swaps the editor shown in pnlConfig according to the type of the node's
 * Tag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Lorletor.Utils;

namespace Site_Installer
{
	/// <summary>
	/// Summary description for FanController.
	/// </summary>
	public class FanController : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Its node Tags decide what each node is: null for the root, Panel for a panel and int for
		/// a channel; btnRemoveSlave_Click and treeComps_AfterSelect both branch on this.
		/// </summary>
		private System.Windows.Forms.TreeView treeComps;
		private System.Windows.Forms.Button btnRemoveSlave;
		private System.Windows.Forms.Button btnAddSlave;
		/// <summary>
		/// In-memory copy of one tblFanControllerPanel row, held in a panel node's Tag;
		/// treeComps_AfterSelect refreshes it from the editor because the tree is not reloaded
		/// after edits.
		/// </summary>
		private class Panel
		{
			public int ControllerID;
			public int ZonedDeviceID;
			public int PanelType;
			public int Address;
			public string Password2;
			public string Password3;
			public string Text;
		}
		/// <summary>
		/// Every query and insert here is scoped by this value; the parameterless constructor
		/// leaves it 0 and never fills the tree.
		/// </summary>
		public readonly int ZonedDeviceID;
		private System.Windows.Forms.Panel pnlConfig;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FanController));
            this.treeComps = new System.Windows.Forms.TreeView();
            this.btnRemoveSlave = new System.Windows.Forms.Button();
            this.btnAddSlave = new System.Windows.Forms.Button();
            this.pnlConfig = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // treeComps
            // 
            resources.ApplyResources(this.treeComps, "treeComps");
            this.treeComps.Name = "treeComps";
            this.treeComps.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeComps_AfterSelect);
            // 
            // btnRemoveSlave
            // 
            this.btnRemoveSlave.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnRemoveSlave.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            resources.ApplyResources(this.btnRemoveSlave, "btnRemoveSlave");
            this.btnRemoveSlave.Name = "btnRemoveSlave";
            this.btnRemoveSlave.UseVisualStyleBackColor = true;
            this.btnRemoveSlave.Click += new System.EventHandler(this.btnRemoveSlave_Click);
            // 
            // btnAddSlave
            // 
            this.btnAddSlave.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btnAddSlave.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            resources.ApplyResources(this.btnAddSlave, "btnAddSlave");
            this.btnAddSlave.Name = "btnAddSlave";
            this.btnAddSlave.UseVisualStyleBackColor = true;
            this.btnAddSlave.Click += new System.EventHandler(this.btnAddSlave_Click);
            // 
            // pnlConfig
            // 
            resources.ApplyResources(this.pnlConfig, "pnlConfig");
            this.pnlConfig.Name = "pnlConfig";
            // 
            // FanController
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.pnlConfig);
            this.Controls.Add(this.btnAddSlave);
            this.Controls.Add(this.btnRemoveSlave);
            this.Controls.Add(this.treeComps);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FanController";
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Only builds the controls; no data is loaded, so the tree stays empty.
		/// </summary>
		public FanController()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// The ID must be set before FillTree, whose queries all filter on it.
		/// </summary>
		public FanController(int zonedDeviceID)
		{
			ZonedDeviceID = zonedDeviceID;
			InitializeComponent();
			FillTree();
		}

		private void btnAddSlave_Click(object sender, System.EventArgs e)
		{
			IDbTransaction dbTran = TSite.DB.BeginTransaction();
            try
            {
                using(IDbCommand cmd = TSite.DB.CreateCommand())
                {
                    cmd.Transaction = dbTran;
                    cmd.CommandText = "INSERT INTO tblFanControllerPanel(ZonedDeviceID, PanelType, Address, Password2, Password3)\r\n\t\t\t\t\t\tVALUES(?, ?, ?, ?, ?)";
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", ZonedDeviceID));
                    // The first panel added becomes type 0 and later ones type 1, decided by the
                    // current child count of the root. For example, with no panels it inserts 0;
                    // with one panel already present it inserts 1. Type 0 is the panel that
                    // btnRemoveSlave_Click refuses to delete.
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "pt", treeComps.Nodes[0].Nodes.Count == 0 ? 0 : 1));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "addr", 0));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "p2", ""));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "p3", ""));
                    cmd.ExecuteNonQuery();                
                }

                // Read immediately after the panel insert, before the output inserts below change
                // the last used ID.
                int controllerID = Database.GetLastUsedID(dbTran);

                using(IDbCommand insertDeviceOutput = TSite.DB.CreateCommand())
                using(IDbCommand insertFanControllerChannel = TSite.DB.CreateCommand())
                {
                    insertDeviceOutput.Transaction = dbTran;
                    insertDeviceOutput.CommandText = "INSERT INTO tblDeviceOutputs(ZonedDeviceID, OutputIndex)\r\n\t\t\t\t\t\t\tVALUES(?, ?)";

                    insertFanControllerChannel.Transaction = dbTran;
                    insertFanControllerChannel.CommandText = "INSERT INTO tblFanControllerChannel(FanCtrlrID, Channel, Text, DeviceOutputID, Enabled)\r\n\t\t\t\t\t\t\tVALUES(?, ?, ?, ?, ?)";



                    // Each new panel gets six channels, numbered 1 to 6, each disabled with empty
                    // text and linked to its own new tblDeviceOutputs row with output index 0.
                    for (int i = 0; i < 6; i++)
                    {
                        // The same command objects are reused each pass, so the parameters from
                        // the previous pass are removed first.
                        insertDeviceOutput.Parameters.Clear();
                        insertDeviceOutput.Parameters.Add(TSite.CreateParameter(insertDeviceOutput, "zdid", ZonedDeviceID));
                        insertDeviceOutput.Parameters.Add(TSite.CreateParameter(insertDeviceOutput, "outidx", 0));
                        insertDeviceOutput.ExecuteNonQuery();
                        // Must be taken before the channel insert, because that insert takes this
                        // output's ID.
                        int deviceOutputID = Database.GetLastUsedID(dbTran);


                        insertFanControllerChannel.Parameters.Clear();
                        insertFanControllerChannel.Parameters.Add(TSite.CreateParameter(insertFanControllerChannel, "fcid", controllerID));
                        insertFanControllerChannel.Parameters.Add(TSite.CreateParameter(insertFanControllerChannel, "ch", i + 1));
                        insertFanControllerChannel.Parameters.Add(TSite.CreateParameter(insertFanControllerChannel, "text", ""));
                        insertFanControllerChannel.Parameters.Add(TSite.CreateParameter(insertFanControllerChannel, "doid", deviceOutputID));
                        insertFanControllerChannel.Parameters.Add(TSite.CreateParameter(insertFanControllerChannel, "en", false));
                        insertFanControllerChannel.ExecuteNonQuery();
                    }
                }

                // Nothing is visible until this commit; on any exception the catch rolls back the
                // transaction and the tree keeps its old contents.
                dbTran.Commit();

                // Rebuilding from the database picks up the new panel's ID and its six channel
                // nodes.
                this.FillTree();
            }
            catch
            {
                dbTran.Rollback();
            }
		}

		private void btnRemoveSlave_Click(object sender, System.EventArgs e)
		{
			// Only panel nodes can be removed; the root node (null Tag) and channel nodes (int
			// Tag) fail the cast and return.
			if(treeComps.SelectedNode == null)
				return;
			
			Panel p = treeComps.SelectedNode.Tag as Panel;
			if(p == null)
				return;
            
			// Type 0 is the first panel created by btnAddSlave_Click and is kept.
			if(p.PanelType == 0)
			{
				MessageBox.Show(Site_Installer.Properties.FanController.CannotDeleteMaster,
					Site_Installer.Properties.FanController.RemoveSlave,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
			}

            IDbTransaction dbTran = TSite.DB.BeginTransaction();
            try
            {
                using (IDbCommand cmdUpdateChildReferenceForeignKey = TSite.DB.CreateCommand())
                {
                    cmdUpdateChildReferenceForeignKey.Transaction = dbTran;
                    // The outputs are found through the controller's channel rows, so this must
                    // run while those rows and the panel still exist, before the panel delete
                    // below.
                    cmdUpdateChildReferenceForeignKey.CommandText = "DELETE FROM tblDeviceOutputs\r\n\t\t\t\t\t\t\tWHERE DeviceOutputID IN (\r\n\t\t\t\t\t\t\t\tSELECT DeviceOutputID\r\n\t\t\t\t\t\t\t\tFROM tblFanControllerChannel\r\n\t\t\t\t\t\t\t\tWHERE FanCtrlrID = ?)";
                    cmdUpdateChildReferenceForeignKey.Parameters.Add(TSite.CreateParameter(cmdUpdateChildReferenceForeignKey, "id", p.ControllerID));
                    cmdUpdateChildReferenceForeignKey.ExecuteNonQuery();
                }

                using (IDbCommand cmdDeletePanelControllerSlave = TSite.DB.CreateCommand())
                {
                    cmdDeletePanelControllerSlave.Transaction = dbTran;
                    cmdDeletePanelControllerSlave.CommandText = "DELETE FROM tblFanControllerPanel\r\n\t\t\t\t\t\t\tWHERE FanCtrlrID = ?";
                    cmdDeletePanelControllerSlave.Parameters.Add(TSite.CreateParameter(cmdDeletePanelControllerSlave, "id", p.ControllerID));
                    cmdDeletePanelControllerSlave.ExecuteNonQuery();
                }

                dbTran.Commit();

                // The editor may still show the panel that was just removed, so it is cleared
                // before the tree is rebuilt.
                pnlConfig.Controls.Clear();
                FillTree();
            }
            catch
            {
                dbTran.Rollback();
            }
        }

        private void FillTree()
        {
            // The tree is rebuilt from scratch, which drops any selection and any Panel copies
            // held in the old nodes.
            treeComps.Nodes.Clear();

            TreeNode rootNode = new TreeNode();
            using (IDbCommand cmd = TSite.DB.CreateCommand())
            {
                cmd.CommandText = "SELECT DeviceText FROM tblZonedDevice WHERE ZonedDeviceID = ?";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", ZonedDeviceID));
                // The device's DeviceText becomes the root label.
                rootNode.Text = cmd.ExecuteScalar().ToString();
            }

            using (IDbCommand cmd = TSite.DB.CreateCommand())
            {
                // Panels are listed by address.
                cmd.CommandText = "SELECT fanctrlrid, paneltype, address, password2, password3, text\r\n\t\t\t\t\tFROM tblFanControllerPanel\r\n\t\t\t\t\tWHERE zoneddeviceid = ?\r\n\t\t\t\t\tORDER BY address";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", ZonedDeviceID));
                using (IDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    // Empty or null text falls back to a default label formatted with the address,
                    // choosing the master label for type 0 and the slave label otherwise. For
                    // example, a type 1 panel at address 3 with no text gets the slave label
                    // filled with 3.
                    TreeNode node = new TreeNode(
                        ((reader.IsDBNull(5) || reader.GetString(5).Length == 0) ?
                            String.Format(reader.GetInt32(1) == 0 ?
                                Properties.FanController.DefaultMasterPanelLabel : 
                                Properties.FanController.DefaultSlavePanelLabel, reader.GetInt32(2)) :
                            reader.GetString(5)));

                    Panel fc = new Panel();
                    fc.ControllerID = reader.GetInt32(0);
                    fc.ZonedDeviceID = ZonedDeviceID;
                    fc.PanelType = reader.GetInt32(1);
                    fc.Address = reader.GetInt32(2);
                    fc.Password2 = reader.GetString(3);
                    fc.Password3 = reader.GetString(4);
                    // Convert.ToString turns a DBNull text into an empty string, which the editor
                    // then receives as its label.
                    fc.Text = Convert.ToString(reader["text"]);
                    node.Tag = fc;

                    rootNode.Nodes.Add(node);
                }
            }

            treeComps.Nodes.Add(rootNode);

            using (IDbCommand cmd = TSite.DB.CreateCommand())
            {
                // One query returns the channels (up to channel 6) for every panel of the device,
                // ordered by channel number; each row is attached to its panel in the loop below.
                cmd.CommandText = "SELECT c.fanctrlrid, c.fanctrlrchid, c.text, c.channel\r\n\t\t\t\t\tFROM tblFanControllerPanel p, tblFanControllerChannel c\r\n\t\t\t\t\tWHERE p.zoneddeviceid = ?\r\n\t\t\t\t\tAND c.fanctrlrid = p.fanctrlrid\r\n\t\t\t\t\tAND c.channel <= 6\r\n\t\t\t\t\tORDER BY channel";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", ZonedDeviceID));
                using (IDataReader reader = cmd.ExecuteReader())
                while (reader.Read())
                {
                    foreach (TreeNode node in rootNode.Nodes)
                    {
                        // Each channel row is matched to its parent by scanning all panel nodes
                        // for an equal ControllerID.
                        if ((node.Tag as Panel).ControllerID == reader.GetInt32(0))
                        {
                            TreeNode channelNode = new TreeNode(
                                ((reader.IsDBNull(2) || reader.GetString(2).Length == 0) ?
                                    String.Format(Properties.FanController.DefaultChannelLabel, reader.GetInt32(3)) :
                                    reader.GetString(2)));
                            // The int Tag is the channel row ID, which treeComps_AfterSelect
                            // passes to FanControllerChannel.
                            channelNode.Tag = (int)reader.GetInt32(1);
                            node.Nodes.Add(channelNode);
                        }
                    }
                }
            }

            // The tree is expanded fully, so every panel and channel is visible after each reload.
            treeComps.ExpandAll();
        }

		private void treeComps_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{			
			// Layout is paused while the old editor is removed and the new one docked; it resumes
			// at the end.
			pnlConfig.SuspendLayout();
			
			// The panel editor writes straight to the database; the copy in its node is brought up
			// to date before the editor goes, so that the node shows the saved values when selected
			// again.
			foreach(Control old in pnlConfig.Controls)
			{
				FanControllerPanel op = old as FanControllerPanel;
				if(op != null && op.component.Tag is Panel)
				{
					Panel p = op.component.Tag as Panel;
					p.PanelType = op.Type;
					p.Address = op.Address;
					p.Password2 = op.Password2;
					p.Password3 = op.Password3;
					p.Text = op.Label;
				}
			}

			pnlConfig.Controls.Clear();

			// A panel node gets a FanControllerPanel loaded from its Panel copy. component is set
			// to the node so the copy can be found again when the editor is replaced.
			if(e.Node.Tag is Panel)
			{
				Panel p = e.Node.Tag as Panel;

				FanControllerPanel c = new FanControllerPanel();
				c.component = e.Node;
				c.FanControllerID = p.ControllerID;
				c.Type = p.PanelType;
				c.ZonedDeviceID = p.ZonedDeviceID;
				c.Password2 = p.Password2;
				c.Password3 = p.Password3;
				c.Address = p.Address;
				c.Label = p.Text;
				c.Dock = DockStyle.Top;
				pnlConfig.Controls.Add(c);
			
			}
			else if(e.Node.Tag is int)
			{
				FanControllerChannel fc = new FanControllerChannel();
				fc.ChannelID = (int)e.Node.Tag;
				fc.component = e.Node;
				fc.Dock = DockStyle.Top;
				pnlConfig.Controls.Add(fc);
			}

			pnlConfig.ResumeLayout();
		}
    }//end class
}//end namespace
