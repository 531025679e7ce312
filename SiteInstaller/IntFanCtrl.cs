/*
 * Shows one integrated fan controller row of tblIntegratedFanControllers as a group box holding
 * its editable controller index and a flow panel of its inputs, which are loaded through
 * IntFanCtrlInput. The static methods insert a new row for a panel and build one control per
 * existing row. Each control then keeps its row in step: changing numIdx writes CtrlrIndex back,
 * and the context menu either adds an input and reloads the list, or deletes the row and detaches
 * the control. All commands go through the connection passed in, with positional ? parameters
 * built by TSite.CreateParameter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Site_Installer.Properties;

namespace Site_Installer
{
    public class IntFanCtrl : UserControl
    {
        /// <summary>
        /// IfcID of the row this control edits, used as the key in every update, delete and input
        /// lookup.
        /// </summary>
        public readonly int IFC;

        private readonly IDbConnection db;

        private GroupBox grpIFC;
        private ContextMenuStrip cmsIFC;
        private ToolStripMenuItem cmsIFC_AddInput;
        private ToolStripMenuItem cmsIFC_Remove;
        private Panel pnlFlowContainer;
        private FlowLayoutPanel flowInputs;
        private Panel panel1;
        private NumericUpDown numIdx;

        private IContainer components;

        public IntFanCtrl(IDbConnection db, int ifcid, int idx)
        {
            InitializeComponent();
            IFC = ifcid;
            // idx must lie within numIdx's range (Maximum is 12), or the NumericUpDown Value
            // setter throws.
            numIdx.Value = idx;

            this.db = db;

            this.SuspendLayout();

            flowInputs.Controls.AddRange(IntFanCtrlInput.LoadForIFC(db, IFC).ToArray());

            this.ResumeLayout();

            // Subscribed only after numIdx.Value is set, so the initial load does not write back
            // to the database.
            numIdx.ValueChanged += updateDatabase;
        }

        public static void AddNewToPanel(IDbConnection db, int panelid)
        {
            using (IDbCommand cmd = db.CreateCommand())
            {
                // The next index is one past the panel's highest. With no controllers MAX is null,
                // so COALESCE gives -1 + 1 = 0. A panel whose highest index is 3 gets 4.
                cmd.CommandText = @"SELECT COALESCE(MAX(CtrlrIndex), -1) + 1
					FROM tblIntegratedFanControllers
					WHERE PanelID = ?";

                cmd.Parameters.Add(TSite.CreateParameter(cmd, "pid1", panelid));

                int idx = Convert.ToInt32(cmd.ExecuteScalar());

                using (IDbCommand cmd2 = db.CreateCommand())
                {
                    cmd2.CommandText = @"INSERT INTO tblIntegratedFanControllers(PanelID, CtrlrIndex)
						VALUES(?, ?)";
                    cmd2.Parameters.Add(TSite.CreateParameter(cmd2, "pid1", panelid));
                    cmd2.Parameters.Add(TSite.CreateParameter(cmd2, "idx", idx));
                    cmd2.ExecuteNonQuery();
                }
            }
        }

        public static List<IntFanCtrl> LoadForPanel(IDbConnection db, int panelid)
        {
            List<IntFanCtrl> ifcs = new List<IntFanCtrl>();

            using (IDbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = @"SELECT IfcID, CtrlrIndex
					FROM tblIntegratedFanControllers
					WHERE PanelID = ?
					ORDER BY CtrlrIndex DESC";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "pid", panelid));

                using (IDataReader rdr = cmd.ExecuteReader())
                {
                    while (rdr.Read())
                    {
                        // Rows arrive highest index first, so the returned list is in descending
                        // CtrlrIndex order.
                        ifcs.Add(new IntFanCtrl(db, rdr.GetInt32(0), rdr.GetInt32(1)));
                    }
                }
            }

            return ifcs;
        }

        private void cmsIFC_AddInput_Click(object sender, EventArgs e)
        {
            IntFanCtrlInput.AddNewToIFC(db, IFC);

            this.SuspendLayout();

            // The whole input list is rebuilt from the database instead of appending, so the new
            // input appears in the order LoadForIFC returns.
            flowInputs.Controls.Clear();
            flowInputs.Controls.AddRange(IntFanCtrlInput.LoadForIFC(db, IFC).ToArray());

            this.ResumeLayout();
        }

        private void cmsIFC_Remove_Click(object sender, EventArgs e)
        {
            using (IDbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = "DELETE FROM tblIntegratedFanControllers WHERE IfcID = ?";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "ifc", IFC));
                cmd.ExecuteNonQuery();
            }

            // Detaches the control from its parent after the row is deleted; the control itself is
            // not disposed here.
            Parent.Controls.Remove(this);
        }

        private void flowInputs_Resize(object sender, EventArgs e)
        {
            // Container height follows the flow panel, while pnlFlowContainer_Resize pushes width
            // the other way, so the flow panel wraps to the container's width and the container
            // grows to fit its content.
            pnlFlowContainer.Height = flowInputs.Height;
        }

        private void pnlFlowContainer_Resize(object sender, EventArgs e)
        {
            flowInputs.Width = pnlFlowContainer.Width;
        }

        void IntFanCtrl_Resize(object sender, EventArgs e)
        {
            // Keeps equal margins on both sides: a 300-wide control with the group at Left 6 gives
            // a 288-wide group.
            grpIFC.Width = Width - grpIFC.Left * 2;
        }

        void updateDatabase(object sender, EventArgs e)
        {
            using (IDbCommand cmd = db.CreateCommand())
            {
                cmd.CommandText = @"UPDATE tblIntegratedFanControllers SET
						CtrlrIndex = ?
					WHERE IfcID = ?";

                // numIdx.Value is a decimal and is passed unchanged as the new CtrlrIndex.
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "idx", numIdx.Value));
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "ifc", IFC));

                cmd.ExecuteNonQuery();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntFanCtrl));
            this.grpIFC = new System.Windows.Forms.GroupBox();
            this.cmsIFC = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsIFC_AddInput = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsIFC_Remove = new System.Windows.Forms.ToolStripMenuItem();
            this.pnlFlowContainer = new System.Windows.Forms.Panel();
            this.flowInputs = new System.Windows.Forms.FlowLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.numIdx = new System.Windows.Forms.NumericUpDown();
            this.grpIFC.SuspendLayout();
            this.cmsIFC.SuspendLayout();
            this.pnlFlowContainer.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIdx)).BeginInit();
            this.SuspendLayout();
            // 
            // grpIFC
            // 
            resources.ApplyResources(this.grpIFC, "grpIFC");
            this.grpIFC.ContextMenuStrip = this.cmsIFC;
            this.grpIFC.Controls.Add(this.pnlFlowContainer);
            this.grpIFC.Controls.Add(this.panel1);
            this.grpIFC.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.grpIFC.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpIFC.Name = "grpIFC";
            this.grpIFC.TabStop = false;
            // 
            // cmsIFC
            // 
            this.cmsIFC.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsIFC_AddInput,
            this.cmsIFC_Remove});
            this.cmsIFC.Name = "cmsIFC";
            resources.ApplyResources(this.cmsIFC, "cmsIFC");
            // 
            // cmsIFC_AddInput
            // 
            this.cmsIFC_AddInput.Name = "cmsIFC_AddInput";
            resources.ApplyResources(this.cmsIFC_AddInput, "cmsIFC_AddInput");
            this.cmsIFC_AddInput.Click += new System.EventHandler(this.cmsIFC_AddInput_Click);
            // 
            // cmsIFC_Remove
            // 
            this.cmsIFC_Remove.Name = "cmsIFC_Remove";
            resources.ApplyResources(this.cmsIFC_Remove, "cmsIFC_Remove");
            this.cmsIFC_Remove.Click += new System.EventHandler(this.cmsIFC_Remove_Click);
            // 
            // pnlFlowContainer
            // 
            this.pnlFlowContainer.Controls.Add(this.flowInputs);
            resources.ApplyResources(this.pnlFlowContainer, "pnlFlowContainer");
            this.pnlFlowContainer.Name = "pnlFlowContainer";
            this.pnlFlowContainer.Resize += new System.EventHandler(this.pnlFlowContainer_Resize);
            // 
            // flowInputs
            // 
            resources.ApplyResources(this.flowInputs, "flowInputs");
            this.flowInputs.Name = "flowInputs";
            this.flowInputs.Resize += new System.EventHandler(this.flowInputs_Resize);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.numIdx);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // numIdx
            // 
            resources.ApplyResources(this.numIdx, "numIdx");
            this.numIdx.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numIdx.Name = "numIdx";
            // 
            // IntFanCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.ContextMenuStrip = this.cmsIFC;
            this.Controls.Add(this.grpIFC);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "IntFanCtrl";
            this.Resize += new System.EventHandler(this.IntFanCtrl_Resize);
            this.grpIFC.ResumeLayout(false);
            this.cmsIFC.ResumeLayout(false);
            this.pnlFlowContainer.ResumeLayout(false);
            this.pnlFlowContainer.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numIdx)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
