/*
 * Edits how each input of one zoned device behaves, stored as rows of tblZonedDeviceInputs: its
 * trigger action, day/night flag and non-latching flag. The constructor binds the action list and
 * the device's inputs, and Load selects the first input, which makes RefreshInput copy that row
 * into the controls. After that, each checkbox or action change writes all three columns back at
 * once through SaveChanges. The shared initialising flag keeps control updates made by code from
 * saving or prompting. The action combo's Tag holds the last committed action. On closing, the
 * device is checked against the panel configuration, and the user may cancel the close.
 */
namespace Site_Installer
{
    using Lorletor.Panel.ConfigTransfer.UK;
    using Lorletor.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class TfrmDeviceInput : Form
    {
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private Button butOk;
        private Label label1;
        private ComboBox cbxInputOptions;
        private CheckBox chkNonLatching;
        private CheckBox chkDayNight;
        private Button butIsolate;
        private TableLayoutPanel tableLayoutPanel7;
        private Label label4;
        private ComboBox cbxInput;
        /// <summary>
        /// Shared by every instance as the action combo's DataSource; with ValueMember "ID",
        /// SelectedValue is a TSite.InputOption.
        /// </summary>
        private static List<TInputAction> lst_action;
        /// <summary>
        /// While true, SaveChanges writes nothing and the action-change handler does nothing; it is
        /// true from construction until Load has selected the first input.
        /// </summary>
        private bool initialising;
        private int PanelID;
        private int ZDeviceID;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(TfrmDeviceInput));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.butOk = new Button();
            this.butIsolate = new Button();
            this.label1 = new Label();
            this.chkDayNight = new CheckBox();
            this.chkNonLatching = new CheckBox();
            this.cbxInputOptions = new ComboBox();
            this.tableLayoutPanel7 = new TableLayoutPanel();
            this.label4 = new Label();
            this.cbxInput = new ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            base.SuspendLayout();
            manager.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.butOk, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.butIsolate, 0x2, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkDayNight, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkNonLatching, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cbxInputOptions, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel7, 0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.butOk.DataBindings.Add(new Binding("FlatStyle", Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
            this.butOk.DialogResult = DialogResult.OK;
            manager.ApplyResources(this.butOk, "butOk");
            this.butOk.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butOk.Name = "butOk";
            this.butOk.UseVisualStyleBackColor = true;
            manager.ApplyResources(this.butIsolate, "butIsolate");
            this.butIsolate.Name = "butIsolate";
            this.tableLayoutPanel1.SetRowSpan(this.butIsolate, 2);
            this.butIsolate.UseVisualStyleBackColor = true;
            this.butIsolate.Click += new EventHandler(this.butIsolate_Click);
            manager.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            manager.ApplyResources(this.chkDayNight, "chkDayNight");
            this.tableLayoutPanel1.SetColumnSpan(this.chkDayNight, 3);
            this.chkDayNight.DataBindings.Add(new Binding("FlatStyle", Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chkDayNight.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkDayNight.Name = "chkDayNight";
            this.chkDayNight.UseVisualStyleBackColor = true;
            this.chkDayNight.CheckedChanged += new EventHandler(this.chkDayNight_CheckedChanged);
            manager.ApplyResources(this.chkNonLatching, "chkNonLatching");
            this.tableLayoutPanel1.SetColumnSpan(this.chkNonLatching, 3);
            this.chkNonLatching.DataBindings.Add(new Binding("FlatStyle", Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, DataSourceUpdateMode.OnPropertyChanged));
            this.chkNonLatching.FlatStyle = Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkNonLatching.Name = "chkNonLatching";
            this.chkNonLatching.UseVisualStyleBackColor = true;
            this.chkNonLatching.CheckedChanged += new EventHandler(this.chkNonLatching_CheckedChanged);
            this.cbxInputOptions.DisplayMember = "Text";
            manager.ApplyResources(this.cbxInputOptions, "cbxInputOptions");
            this.cbxInputOptions.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxInputOptions.FormattingEnabled = true;
            this.cbxInputOptions.Name = "cbxInputOptions";
            this.cbxInputOptions.ValueMember = "ID";
            this.cbxInputOptions.SelectedIndexChanged += new EventHandler(this.cbxInputOptions_SelectedIndexChanged);
            this.tableLayoutPanel7.BackColor = Color.Transparent;
            manager.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel7, 3);
            this.tableLayoutPanel7.Controls.Add(this.label4, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.cbxInput, 3, 0);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            manager.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            this.cbxInput.DisplayMember = "InputIndex";
            manager.ApplyResources(this.cbxInput, "cbxInput");
            this.cbxInput.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbxInput.FormattingEnabled = true;
            this.cbxInput.Name = "cbxInput";
            this.cbxInput.ValueMember = "ZonedDeviceInputID";
            this.cbxInput.SelectedIndexChanged += new EventHandler(this.cbxInput_SelectedIndexChanged);
            manager.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DataBindings.Add(new Binding("BackColor", Site_Installer.Properties.Settings.Default, "BackgroundColour", true, DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new Binding("Opacity", Site_Installer.Properties.Settings.Default, "PopupOpacity", true, DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "TfrmDeviceInput";
            this.Opacity = Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            base.Load += new EventHandler(this.TfrmDeviceInput_Load);
            base.FormClosing += new FormClosingEventHandler(this.TfrmDeviceInput_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Builds the actions in display order once per process, before any form binds to them.
        /// </summary>
        static TfrmDeviceInput()
        {
            lst_action = new List<TInputAction>();
            lst_action.Add(new TInputAction(Properties.Resources.InputFire, TSite.InputOption.Fire));
            lst_action.Add(new TInputAction(Properties.Resources.InputFault, TSite.InputOption.Fault));
            lst_action.Add(new TInputAction(Properties.Resources.InputReset, TSite.InputOption.Reset));
            lst_action.Add(new TInputAction(Properties.Resources.InputSilence, TSite.InputOption.Silence));
            lst_action.Add(new TInputAction(Properties.Resources.InputPreAlarm, TSite.InputOption.PreAlarm));
            lst_action.Add(new TInputAction(Properties.Resources.InputEvac, TSite.InputOption.Evacuate));
            lst_action.Add(new TInputAction(Properties.Resources.FireAndExtActivate, TSite.InputOption.FireAndExtActivate));
            lst_action.Add(new TInputAction(Properties.Resources.FREActivate, TSite.InputOption.FREActivate));
            lst_action.Add(new TInputAction(Properties.Resources.NoneFire, TSite.InputOption.NoneFire));
            lst_action.Add(new TInputAction(Properties.Resources.TestMode, TSite.InputOption.TestMode));
            // Separator row in the drop-down, carrying InputOption.None.
            lst_action.Add(new TInputAction("--------------------------------", TSite.InputOption.None));
            lst_action.Add(new TInputAction(Properties.Resources.InputIsoZones, TSite.InputOption.IsolateZones));
            lst_action.Add(new TInputAction(Properties.Resources.InputIsoAddrs, TSite.InputOption.IsolateAddresses));
        }

        public TfrmDeviceInput(int zdevice_id, int panelid)
        {
            // Set the panel id and zoned device id & init the form
            this.PanelID = panelid;
            this.ZDeviceID = zdevice_id;
            // initialising is set after the controls exist and before any DataSource is bound, so
            // selection events raised by binding cannot reach the database.
            this.InitializeComponent();
            this.initialising = true;

            // Populate the combo box
            this.cbxInputOptions.DataSource = lst_action;

            // Fill the list of inputs
            using (IDbCommand cmd = Lorletor.Utils.Database.CreateCommand("SELECT ZonedDeviceInputID, InputIndex " +
                                                                        "FROM tblZonedDeviceInputs " +
                                                                        "WHERE ZonedDeviceID = ? " +
                                                                        "ORDER BY InputIndex", TSite.DB))
            {
                // Fills the single ? placeholder, restricting the list to this device's inputs.
                Lorletor.Utils.Database.AddParameter(cmd, "zid", this.ZDeviceID);

                var dt = new DataTable();
                dt.Load(cmd.ExecuteReader());
                // Binding can raise cbxInput's SelectedIndexChanged, which calls RefreshInput;
                // since initialising is still true, the control values it sets are not saved.
                this.cbxInput.DataSource = dt;
            }
        }

        /// <summary>
        /// Saves the current input state to the database
        /// </summary>
        private void SaveChanges()
        {
            // Skips the write while controls are being filled by code, so loading an input never
            // rewrites its own row.
            if (!this.initialising)
            {
                // Save the input
                using (IDbCommand cmd = Lorletor.Utils.Database.CreateCommand("UPDATE tblZonedDeviceInputs SET " +
                                                                            "inputTriggerActionID = ?," +
                                                                            "daynight = ?," +
                                                                            "nonlatching = ? " +
                                                                            "WHERE ZonedDeviceInputID = ?", TSite.DB))
                {
                    // The four parameters are added in the same order as the ? placeholders:
                    // action, day/night, non-latching, then the input's ID.
                    Lorletor.Utils.Database.AddParameter(cmd, "t", this.cbxInputOptions.SelectedValue);
                    Lorletor.Utils.Database.AddParameter(cmd, "dn", this.chkDayNight.Checked);
                    Lorletor.Utils.Database.AddParameter(cmd, "nl", this.chkNonLatching.Checked);
                    Lorletor.Utils.Database.AddParameter(cmd, "id", this.cbxInput.SelectedValue);

                    cmd.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Updates the selected input
        /// </summary>
        private void RefreshInput()
        {
            // Get the id
            int res = Convert.ToInt32(this.cbxInput.SelectedValue);

            // Query the selected input
            using (IDbCommand cmd = Lorletor.Utils.Database.CreateCommand("SELECT COALESCE(inputtriggeractionid, 0) AS action," +
                                                                        "COALESCE(daynight, 0) AS dn," +
                                                                        "COALESCE(nonlatching, 0) AS nl " +
                                                                        "FROM tblZonedDeviceInputs " +
                                                                        "WHERE ZonedDeviceInputID = ?", TSite.DB))
            {
                // The SelectedValue of the inputs combo is the ZonedDeviceInputID of the chosen
                // row.
                Lorletor.Utils.Database.AddParameter(cmd, "zdiid", res);

                IDataReader dr = cmd.ExecuteReader();
                // Stays Fire if no row matches, which also leaves the isolate button disabled.
                TSite.InputOption input_action = TSite.InputOption.Fire;
                bool init = this.initialising;
                // The previous flag is saved and then forced to true, so setting the combo and
                // checkboxes below neither saves nor shows the isolation prompt; it is restored at
                // the end.
                this.initialising = true;
                while (dr.Read())
                {
                    input_action = (TSite.InputOption)Convert.ToInt32(dr["action"]);
                    this.cbxInputOptions.SelectedValue = input_action;
                    // Records the action as committed, so the change handler can tell which action
                    // the user is leaving.
                    this.cbxInputOptions.Tag = input_action;
                    this.chkNonLatching.Checked = Convert.ToBoolean(dr["nl"]);
                    this.chkDayNight.Checked = Convert.ToBoolean(dr["dn"]);
                }

                // enable the isolate button if set to Isolate
                this.butIsolate.Enabled = input_action == TSite.InputOption.IsolateAddresses || input_action == TSite.InputOption.IsolateZones;
                // Isolation actions use the isolate button instead of the flags. For example,
                // IsolateZones enables the button and disables both checkboxes, while Fault does
                // the reverse.
                this.chkNonLatching.Enabled = !this.butIsolate.Enabled;
                this.chkDayNight.Enabled = this.chkNonLatching.Enabled;
                this.initialising = init;
            }
        }

        /// <summary>
        /// Selecting index 0 loads the first input's settings; when the device has no inputs,
        /// nothing is selected.
        /// </summary>
        private void TfrmDeviceInput_Load(object sender, EventArgs e)
        {
            // Select the first input
            if (this.cbxInput.Items.Count >= 1)
                this.cbxInput.SelectedIndex = 0;
            // From here on, user edits are written straight to the database.
            this.initialising = false;
        }

        /// <summary>
        /// IsolateZones opens the allocation dialog in Zone mode; any other action, in practice
        /// IsolateAddresses, opens it in Address mode.
        /// </summary>
        private void butIsolate_Click(object sender, EventArgs e)
        {
            // Determine the type of allocations being made.
            var allocType = (TSite.InputOption)this.cbxInputOptions.SelectedValue == TSite.InputOption.IsolateZones ? TfrmAllocation.AllocationType.Zone :
                                                                                                                                TfrmAllocation.AllocationType.Address;
            // The dialog edits tblIsolateZoneDevice rows linked to the selected input, which is
            // the same table cleared when the action changes.
            using (TfrmAllocation talloc = new TfrmAllocation(this.ZDeviceID, "tblIsolateZoneDevice", "ID", "ZonedDeviceInputID", Convert.ToInt32(this.cbxInput.SelectedValue), "AddressZone", allocType))
            {
                talloc.ShowDialog();
            }
        }

        private void cbxInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each change of input reloads all controls from that input's row.
            this.RefreshInput();
        }

        private void chkNonLatching_CheckedChanged(object sender, EventArgs e)
        {
            // Each toggle saves immediately, so no separate save step exists.
            this.SaveChanges();
        }

        private void chkDayNight_CheckedChanged(object sender, EventArgs e)
        {
            this.SaveChanges();
        }

        /// <summary>
        /// When the type has changed, we have to remove all isolations
        /// </summary>
        private void cbxInputOptions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores selections made by code, including the revert further down.
            if (!initialising)
            {
                // With no committed action recorded yet, the old value is treated as Fire.
                TSite.InputOption old_val = this.cbxInputOptions.Tag != null ? (TSite.InputOption)this.cbxInputOptions.Tag : TSite.InputOption.Fire;
                TSite.InputOption new_val = (TSite.InputOption)this.cbxInputOptions.SelectedValue;
                // Despite its name, this is true when the action being left is an isolate action.
                bool isolatechanged = old_val == TSite.InputOption.IsolateAddresses
                                      || old_val == TSite.InputOption.IsolateZones;
                bool isolateset = new_val == TSite.InputOption.IsolateAddresses
                                      || new_val == TSite.InputOption.IsolateZones;

                // Blocks saves while the checkboxes are cleared below, and also blocks re-entry
                // when the value is reverted.
                this.initialising = true;
                // Confirmation is asked only when leaving an isolate action. IsolateZones to Fire
                // prompts, while Fire to Fault goes straight to the delete and save.
                if (!isolatechanged || MessageBox.Show(Site_Installer.Properties.Resources.InputChanged,
                                                       Site_Installer.Properties.Resources.NewSetting,
                                                       MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Delete old zones
                    using (IDbCommand cmd = Lorletor.Utils.Database.CreateCommand("DELETE FROM tblIsolateZoneDevice " +
                                                                                "WHERE zoneddeviceinputid = ?", TSite.DB))
                    {
                        // Removes every isolation allocation of the current input, whatever the
                        // old action was.
                        Lorletor.Utils.Database.AddParameter(cmd, "zdiid", this.cbxInput.SelectedValue);

                        cmd.ExecuteNonQuery();
                    }

                    this.butIsolate.Enabled = isolateset;
                    this.chkDayNight.Enabled = !isolateset;
                    this.chkNonLatching.Enabled = !isolateset;
                    if (isolateset)
                    {
                        // Isolation actions store both flags as false.
                        this.chkDayNight.Checked = false;
                        this.chkNonLatching.Checked = false;
                    }

                    // The new action becomes the committed one, and initialising is cleared so the
                    // following SaveChanges actually writes.
                    this.cbxInputOptions.Tag = new_val;
                    this.initialising = false;

                    // Make sure to save it
                    this.SaveChanges();
                }
                else
                {
                    // When the user answers No, the previous action is restored. This re-enters
                    // the handler, but initialising is still true, so it returns at once and Tag
                    // stays unchanged.
                    this.cbxInputOptions.SelectedValue = old_val;
                    this.initialising = false;
                }
            }
        }

        /// <summary>
        /// Check configuration on close
        /// </summary>
        private void TfrmDeviceInput_FormClosing(object sender, FormClosingEventArgs e)
        {
            var pc = new PanelConfig();
            // Reloads the whole panel from the database, so the check sees the rows this form has
            // already saved.
            pc.LoadFromDatabase(TSite.DB, this.PanelID, false);
            // One handler serves all three callbacks. It shows the results with a Cancel option,
            // and choosing Cancel keeps this form open.
            PanelConfig.InsanityHandler SanityCheckFks = (errs, warns) =>
            {
                // Show results in a view, and if it's cancelled, don't close the configuration window.
                using (var ccr = new ConfigCheckResults(errs, warns))
                {
                    ccr.ShowCancel = true;
                    if (ccr.ShowDialog(this) == DialogResult.Cancel)
                        e.Cancel = true;
                }
            };
            // Check FKs
            foreach (var lp in pc.panel.Loops.Values)
            {
                // Only devices matching this zoned device are checked, across every loop of the
                // panel.
                foreach (var dev in lp.Devices.Values)
                    if (dev.ZonedDeviceID == this.ZDeviceID)
                        PanelConfig.CheckComponent(Program.GermanZoneViewEnabled, dev, SanityCheckFks, SanityCheckFks, SanityCheckFks);
            }
        }

        /// <summary>
        /// Immutable text/action pair; the combo shows Text through DisplayMember and returns ID
        /// through ValueMember.
        /// </summary>
        private class TInputAction
        {
            private string txt;
            private TSite.InputOption id;

            public string Text
            {
                get
                {
                    return this.txt;
                }
            }
            public TSite.InputOption ID
            {
                get
                {
                    return this.id;
                }
            }
            public TInputAction(string _txt, TSite.InputOption _id)
            {
                this.txt = _txt;
                this.id = _id;
            }
        }
    }
}
