/*
 * Edits the stages of one device output, held as rows in tblZonedDeviceStages, through up to three
 * DeviceStage controls and two checkboxes. Setting a positive DeviceOutputID loads those rows into
 * the stage controls. Changing the stage count inserts or deletes rows and then reloads, so the
 * controls always reflect the database. The two checkboxes write their value to every stage row of
 * the output, and ignoreT1T2Changes suppresses those writes while the code sets the boxes itself.
 * The pass-through properties read from stage1 and copy their values to the stage controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Lorletor.Utils;
using Lorletor.Panel.ConfigTransfer.UK;

namespace Site_Installer
{
    public class DeviceOutput : UserControl
    {
        /// <summary>
        /// Key of the row in tblDeviceOutputs being edited; zero means nothing has been loaded.
        /// </summary>
        private int deviceOutputID;
        /// <summary>
        /// Highest stage number read by the last loadStages; numStages_ValueChanged compares it
        /// with the new count to decide between inserting and deleting.
        /// </summary>
        private int currentStages = 0;
        /// <summary>
        /// Gets and sets the minimum number of stages.
        /// </summary>
        public int MinStages
        {
            get
            {
                // Only the minimum is exposed; the maximum of 3 is fixed in InitializeComponent,
                // matching the three stage controls.
                return (int)this.numStages.Minimum;
            }
            set
            {
                this.numStages.Minimum = value;
            }
        }

        /// <summary>
        /// Gets and sets whether or not sounders are allowed to be pulsed.
        /// </summary>
        public bool AllowPulsing
        {
            get
            {
                // The getter reports stage1 alone; the setter writes the value to all three stages
                // through the dictionary.
                return stage1.AllowPulsing;
            }
            set
            {
                foreach (var st in stage.Values)
                {
                    st.AllowPulsing = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets whether or not any device in zone 2 can trigger an output.
        /// </summary>
        public bool AllowAnyZone2Devices
        {
            get
            {
                return stage1.AllowAnyZone2Devices;
            }
            set
            {
                this.stage1.AllowAnyZone2Devices = value;
                this.stage2.AllowAnyZone2Devices = value;
                this.stage3.AllowAnyZone2Devices = value;
            }
        }

        /// <summary>
        /// Gets and sets the way the user can enter installation devices.
        /// </summary>
        public TfrmAllocation.AllocationType AddressMode
        {
            get
            {
                return stage1.AddressMode;
            }
            set
            {
                stage1.AddressMode = value;
                stage2.AddressMode = value;
                stage3.AddressMode = value;
            }
        }

        /// <summary>
        /// Gets or sets the ID of the device output to configure.
        /// </summary>
        public int DeviceOutputID
        {
            get
            {
                return deviceOutputID;
            }
            set
            {
                deviceOutputID = value;
                // Zero or a negative ID is only stored, and the controls keep whatever they showed
                // before.
                if (value > 0)
                {
                    this.loadStages();
                }
            }
        }

        /// <summary>
        /// Maps stage numbers 1 to 3 to their controls; loadStages looks stages up by the database
        /// stage column, so any other stage number has no entry.
        /// </summary>
        private Dictionary<int, DeviceStage> stage = new Dictionary<int,DeviceStage>();

        public DeviceOutput()
        {
            InitializeComponent();
            stage.Add(1, stage1);
            stage.Add(2, stage2);
            stage.Add(3, stage3);
            stage1.StageNo = 1;
            // Each stage is given the other two as its OtherStages.
            stage1.OtherStages.Add(stage2);
            stage1.OtherStages.Add(stage3);
            stage2.StageNo = 2;
            stage2.OtherStages.Add(stage1);
            stage2.OtherStages.Add(stage3);
            stage3.StageNo = 3;
            stage3.OtherStages.Add(stage1);
            stage3.OtherStages.Add(stage2);
        }

        private void loadStages()
        {
            this.SuspendLayout();
            // Every stage is disabled first, and only stages that have a row are re-enabled in the
            // loop, so stages beyond the stored count stay disabled.
            this.stage1.Enabled = false;
            this.stage2.Enabled = false;
            this.stage3.Enabled = false;
            try
            {
                // The boxes are reset to their defaults with the flag set, so their handlers do
                // not write these defaults back; finally clears the flag even if setting a box
                // throws.
                ignoreT1T2Changes = true;
                chkT1T2Dependent.Checked = true;
                chkExcludeFromEvac.Checked = false;
            }
            finally
            {
                ignoreT1T2Changes = false;
            }
            // Stays 0 if the query returns no rows.
            this.currentStages = 0;
            using (IDbCommand cmd = TSite.DB.CreateCommand())
            {
                // Ordering by stage makes the last row read the highest stage.
                cmd.CommandText = @"SELECT stage, zoneddevicestageid, delayvalue, doubleknock, pulsing, delayoverride,
						address, zone, panel, global, do.zoneddeviceid, daynight, T1T2Dependent, ExcludeFromEvac
					FROM tblzoneddevicestages s, tblDeviceOutputs do
					WHERE do.deviceoutputid = ?
					AND do.deviceoutputid = s.deviceoutputid
					ORDER BY stage";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "doid", deviceOutputID));
                using (IDataReader r = cmd.ExecuteReader())
                while (r.Read())
                {
                    int stageNo = r.GetInt32(0);
                    DeviceStage stg = stage[stageNo];
                    stg.ZonedDeviceStageID = r.GetInt32(1);
                    stg.Delay = r.GetInt32(2);
                    stg.DoubleKnock = r.GetBoolean(3);
                    stg.Pulsing = r.GetBoolean(4);
                    stg.MCPOverride = r.GetBoolean(5);
                    stg.DependencyTypeC = r.GetBoolean(11);
                    stg.TriggerByAddress = r.GetBoolean(6);
                    // The zone and global columns combine into three exclusive triggers: zone
                    // alone gives TriggerByZone, global alone gives TriggerByGlobal, and both give
                    // TriggerByAnyZone2Devices; with neither set, all three are false.
                    stg.TriggerByZone = (r.GetBoolean(7) && !r.GetBoolean(9));
                    stg.TriggerByPanel = r.GetBoolean(8);
                    stg.TriggerByGlobal = (r.GetBoolean(9) && !r.GetBoolean(7));
                    stg.TriggerByAnyZone2Devices = (r.GetBoolean(7) && r.GetBoolean(9));
                    stg.Enabled = true;
                    // Both checkbox values are read from stage 1 only; the handlers write the same
                    // value to every row, so the rows agree.
                    if (stageNo == 1)
                    {
                        ignoreT1T2Changes = true;
                        try
                        {
                            chkT1T2Dependent.Checked = r.GetBoolean(12);
                            chkExcludeFromEvac.Checked = r.GetBoolean(13);
                        }
                        finally
                        {
                            ignoreT1T2Changes = false;
                        }
                    }
                    stg.ZonedDeviceID = r.GetInt32(10);
                    // After the loop this holds the stage number of the last row, which is the
                    // highest.
                    this.currentStages = r.GetInt32(0);
                }
            }
            // If this changes the value, ValueChanged fires; because currentStages already equals
            // it, the handler neither inserts nor deletes and only reloads, and that reload sets
            // the same value, so no further event fires.
            numStages.Value = currentStages;
            this.ResumeLayout();
        }

        private void numStages_ValueChanged(object sender, EventArgs e)
        {
            // Growing the count adds one row for each new stage up to the new value. Shrinking deletes every
            // stage above it; for example, going from 3 to 1 removes stages 2 and 3. Both paths
            // end in a reload so the controls match the database.
            if (currentStages < numStages.Value)
            {
                //add stages
                for (int s = currentStages + 1; s <= numStages.Value; s++)
                using (IDbCommand cmd = TSite.DB.CreateCommand())
                {
                    // New rows start with delay 0, no double knock, no pulsing, continuous,
                    // triggered globally only, and pulse durations of 0; the two checkbox values
                    // are copied so that every row agrees. For example, going from 1 to 3 stages
                    // inserts stages 2 and 3 with these values.
                    cmd.CommandText = @"INSERT INTO tblZonedDeviceStages(deviceoutputid, daynight, delayoverride, delayvalue, doubleknock,
							pulsing, continuous, address, zone, panel, global, pulseonduration, pulseoffduration, T1T2Dependent,
                            ExcludeFromEvac, stage)
						VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "doid", this.deviceOutputID));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "dn", false));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "do", false)); //delay override
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "dv", 0)); //delay value
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "dk", false));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "pu", false));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "co", true));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "ad", false));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "zo", false));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "pa", false));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "gl", true));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "pon", 0)); //on duration
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "pof", 0)); //off duration
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "t1t2dep", this.chkT1T2Dependent.Checked));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "efe", this.chkExcludeFromEvac.Checked));
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "stage", s));
                    cmd.ExecuteNonQuery();
                }
            }
            if (currentStages > numStages.Value)
            {
                using (IDbCommand cmd = TSite.DB.CreateCommand())
                {
                    cmd.CommandText = @"DELETE FROM tblZonedDeviceStages
						WHERE deviceoutputid = ?
						AND stage > ?";
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "doid", deviceOutputID));
                    // The NumericUpDown value is passed as a decimal; every row whose stage is
                    // above it is removed.
                    cmd.Parameters.Add(TSite.CreateParameter(cmd, "stage", this.numStages.Value));
                    cmd.ExecuteNonQuery();
                }
            }
            // The reload also refreshes currentStages, which the next change is compared against.
            loadStages();
        }

        /// <summary>
        /// Shared by both checkbox handlers; true only while loadStages sets the boxes itself.
        /// </summary>
        private bool ignoreT1T2Changes = false;
        private void chkT1T2Dependent_CheckedChanged(object sender, EventArgs e)
        {
            if(ignoreT1T2Changes)
            {
                return;
            }
            using (IDbCommand cmd = TSite.DB.CreateCommand())
            {
                // Every stage row of this output is updated, not only stage 1, keeping all rows
                // equal to what loadStages reads from stage 1.
                cmd.CommandText = @"UPDATE tblZonedDeviceStages
                      SET T1T2Dependent = ?
					WHERE deviceoutputid = ?";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "t1t2dep", this.chkT1T2Dependent.Checked ? 1 : 0));
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "doid", deviceOutputID));
                cmd.ExecuteNonQuery();
            }
        }

        private void chkExcludeFromEvac_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreT1T2Changes)
            {
                return;
            }
            using (IDbCommand cmd = TSite.DB.CreateCommand())
            {
                // Same pattern as the T1T2Dependent handler, applied to ExcludeFromEvac.
                cmd.CommandText = @"UPDATE tblZonedDeviceStages
                      SET ExcludeFromEvac = ?
					WHERE deviceoutputid = ?";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "efe", this.chkExcludeFromEvac.Checked ? 1 : 0));
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "doid", deviceOutputID));
                cmd.ExecuteNonQuery();
            }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceOutput));
            this.numStages = new System.Windows.Forms.NumericUpDown();
            this.lblStages = new System.Windows.Forms.Label();
            this.pnlStageCount = new System.Windows.Forms.Panel();
            this.chkT1T2Dependent = new System.Windows.Forms.CheckBox();
            this.stage3 = new Site_Installer.DeviceStage();
            this.stage2 = new Site_Installer.DeviceStage();
            this.stage1 = new Site_Installer.DeviceStage();
            this.chkExcludeFromEvac = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.numStages)).BeginInit();
            this.pnlStageCount.SuspendLayout();
            this.SuspendLayout();
            // 
            // numStages
            // 
            this.numStages.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numStages.CausesValidation = false;
            resources.ApplyResources(this.numStages, "numStages");
            this.numStages.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numStages.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStages.Name = "numStages";
            this.numStages.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStages.ValueChanged += new System.EventHandler(this.numStages_ValueChanged);
            // 
            // lblStages
            // 
            this.lblStages.CausesValidation = false;
            resources.ApplyResources(this.lblStages, "lblStages");
            this.lblStages.Name = "lblStages";
            // 
            // pnlStageCount
            // 
            this.pnlStageCount.CausesValidation = false;
            this.pnlStageCount.Controls.Add(this.chkExcludeFromEvac);
            this.pnlStageCount.Controls.Add(this.chkT1T2Dependent);
            this.pnlStageCount.Controls.Add(this.numStages);
            this.pnlStageCount.Controls.Add(this.lblStages);
            resources.ApplyResources(this.pnlStageCount, "pnlStageCount");
            this.pnlStageCount.Name = "pnlStageCount";
            // 
            // chkT1T2Dependent
            // 
            resources.ApplyResources(this.chkT1T2Dependent, "chkT1T2Dependent");
            this.chkT1T2Dependent.CausesValidation = false;
            this.chkT1T2Dependent.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkT1T2Dependent.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkT1T2Dependent.Name = "chkT1T2Dependent";
            this.chkT1T2Dependent.UseVisualStyleBackColor = true;
            this.chkT1T2Dependent.CheckedChanged += new System.EventHandler(this.chkT1T2Dependent_CheckedChanged);
            // 
            // stage3
            // 
            this.stage3.AddressMode = TfrmAllocation.AllocationType.Address;
            this.stage3.AllowAnyZone2Devices = true;
            this.stage3.AllowPulsing = true;
            this.stage3.CausesValidation = false;
            this.stage3.Continuous = true;
            this.stage3.Delay = 0;
            this.stage3.DelayAllowed = false;
            this.stage3.DependencyTypeC = false;
            resources.ApplyResources(this.stage3, "stage3");
            this.stage3.DoubleKnock = false;
            this.stage3.MCPOverride = false;
            this.stage3.Name = "stage3";
            this.stage3.Pulsing = false;
            this.stage3.StageNo = 0;
            this.stage3.TriggerByAddress = false;
            this.stage3.TriggerByAnyZone2Devices = false;
            this.stage3.TriggerByGlobal = true;
            this.stage3.TriggerByPanel = false;
            this.stage3.TriggerByZone = false;
            // 
            // stage2
            // 
            this.stage2.AddressMode = TfrmAllocation.AllocationType.Address;
            this.stage2.AllowAnyZone2Devices = true;
            this.stage2.AllowPulsing = true;
            this.stage2.CausesValidation = false;
            this.stage2.Continuous = true;
            this.stage2.Delay = 0;
            this.stage2.DelayAllowed = false;
            this.stage2.DependencyTypeC = false;
            resources.ApplyResources(this.stage2, "stage2");
            this.stage2.DoubleKnock = false;
            this.stage2.MCPOverride = false;
            this.stage2.Name = "stage2";
            this.stage2.Pulsing = false;
            this.stage2.StageNo = 0;
            this.stage2.TriggerByAddress = false;
            this.stage2.TriggerByAnyZone2Devices = false;
            this.stage2.TriggerByGlobal = true;
            this.stage2.TriggerByPanel = false;
            this.stage2.TriggerByZone = false;
            // 
            // stage1
            // 
            this.stage1.AddressMode = TfrmAllocation.AllocationType.Address;
            this.stage1.AllowAnyZone2Devices = true;
            this.stage1.AllowPulsing = true;
            this.stage1.CausesValidation = false;
            this.stage1.Continuous = true;
            this.stage1.Delay = 0;
            this.stage1.DelayAllowed = true;
            this.stage1.DependencyTypeC = false;
            resources.ApplyResources(this.stage1, "stage1");
            this.stage1.DoubleKnock = false;
            this.stage1.MCPOverride = false;
            this.stage1.Name = "stage1";
            this.stage1.Pulsing = false;
            this.stage1.StageNo = 0;
            this.stage1.TriggerByAddress = false;
            this.stage1.TriggerByAnyZone2Devices = false;
            this.stage1.TriggerByGlobal = true;
            this.stage1.TriggerByPanel = false;
            this.stage1.TriggerByZone = false;
            // 
            // chkExcludeFromEvac
            // 
            resources.ApplyResources(this.chkExcludeFromEvac, "chkExcludeFromEvac");
            this.chkExcludeFromEvac.CausesValidation = false;
            this.chkExcludeFromEvac.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkExcludeFromEvac.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkExcludeFromEvac.Name = "chkExcludeFromEvac";
            this.chkExcludeFromEvac.UseVisualStyleBackColor = true;
            this.chkExcludeFromEvac.CheckedChanged += new System.EventHandler(this.chkExcludeFromEvac_CheckedChanged);
            // 
            // DeviceOutput
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.stage3);
            this.Controls.Add(this.stage2);
            this.Controls.Add(this.stage1);
            this.Controls.Add(this.pnlStageCount);
            this.Name = "DeviceOutput";
            ((System.ComponentModel.ISupportInitialize)(this.numStages)).EndInit();
            this.pnlStageCount.ResumeLayout(false);
            this.pnlStageCount.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private NumericUpDown numStages;
        private Label lblStages;
        private DeviceStage stage1;
        private DeviceStage stage2;
        private DeviceStage stage3;
        private Panel pnlStageCount;
        private CheckBox chkT1T2Dependent;
        private CheckBox chkExcludeFromEvac;
    }
}
