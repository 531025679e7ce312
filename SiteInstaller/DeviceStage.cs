using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Security;

namespace Site_Installer
{
    public partial class DeviceStage : UserControl
    {
        /// <summary>
        /// This is the last checked trigger radio, used to put the selection back when the user
        /// declines to drop allocations.
        /// </summary>
        private RadioButton prevTrig;
        private bool delayAllowed;
        private int stageNo;
        public int ZonedDeviceStageID;
        public int ZonedDeviceID;

        public DeviceStage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Update the database when mode changes between Delay/MCP/Dependency C
        /// </summary>
        private void chkDepC_CheckedChanged(object sender, EventArgs e)
        {
            if (chkDepC.Checked)
            {
                // This goes through triggerChanged, so it can ask to drop existing allocations and
                // save separately from the final optionChanged below.
                radTrigZoneGroup.Checked = true;
                if (!radTrigZoneGroup.Checked)
                {
                    chkDepC.Checked = false;
                    return;
                }
                chkDoubleKnock.Checked = false;
                numDelay.Value = 0;
            }

            chkDoubleKnock.Enabled = !chkDepC.Checked;
            radTrigPanel.Enabled = !chkDepC.Checked;
            radTrigAddress.Enabled = !chkDepC.Checked;
            radTrigGlobal.Enabled = !chkDepC.Checked;
            radTrigAnyZone2Dev.Enabled = !chkDepC.Checked;
            // The permission comes from the delayAllowed field, not numDelay.Enabled. This line
            // overwrites numDelay.Enabled, and unchecking dependency type C must restore the
            // original permission.
            numDelay.Enabled = delayAllowed && !chkDepC.Checked;

            optionChanged(sender, e);
        }

        /// <summary>
        /// Update the database when the trigger mode has changed
        /// </summary>
        private void triggerChanged(object sender, EventArgs e)
        {
            RadioButton sendRadioButton = sender as RadioButton;

            // CheckedChanged fires for both the button being unchecked and the one being checked.
            // Acting only on the checked one means the database work runs once per switch.
            if (sendRadioButton.Checked)
            {
                // Only update the database when using the UI, not during loading
                if (Enabled && Parent != null)
                {
                    // Leaving the global trigger skips the delete and the prompt. The Configure
                    // button is disabled for global, so no allocation list is edited under it.
                    if (prevTrig != radTrigGlobal)
                    {
                        // Open a transaction in place of doing Added,Changed,Deleted
                        // Commit or rollback depending on user choice.
                        IDbTransaction trans = TSite.DB.BeginTransaction();

                        using (IDbCommand delAlloc = TSite.DB.CreateCommand())
                        {
                            delAlloc.Transaction = trans;
                            delAlloc.CommandText = "DELETE FROM tblAllocatedDeviceList WHERE zoneddevicestageid = ?";
                            delAlloc.Parameters.Add(TSite.CreateParameter(delAlloc, "doid", ZonedDeviceStageID));

                            // If the delete removed no rows, the short-circuit commits straight
                            // away with no prompt. Otherwise the user is asked, and only Yes keeps
                            // the deletion.
                            if ((delAlloc.ExecuteNonQuery() == 0) || (MessageBox.Show(Properties.Resources.OutputTriggerChangeMessage, Properties.Resources.OutputTriggerChangeCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes))
                            {
                                trans.Commit();
                                optionChanged(sender, e);
                            }
                            else
                            {
                                // Detach the handler while restoring the previous radio button.
                                // Otherwise re-checking it would re-enter this method, open a
                                // second transaction and prompt again. Checking it also unchecks
                                // the sender, which only reaches the enable logic below.
                                prevTrig.CheckedChanged -= triggerChanged;
                                prevTrig.Checked = true;
                                prevTrig.CheckedChanged += triggerChanged;
                                // Rollback comes after the radio is restored, so the allocation
                                // rows and the visible trigger end up back in their original state
                                // together.
                                trans.Rollback();
                                return;
                            }
                        }
                    }
                    else
                    {
                        optionChanged(sender, e);
                    }

                    // If allocated devices are already open, update them to reflect new trigger option
                    if (!radTrigGlobal.Checked)
                    {
                        // After any change to a non-global trigger, the allocation dialog opens so
                        // devices can be picked for the new trigger type.
                        btnAllocDevs_Click(sender, e);
                    }
                }

                // This is set even during load, outside the Enabled/Parent check, so the first
                // user change knows which trigger was loaded.
                prevTrig = sendRadioButton;
            }

            // 'Configure' button will be disabled for global outputs as it's not needed.
            btnAllocDevs.Enabled = !TriggerByGlobal;

            // Double knock only available for non-panel outputs.
            chkDoubleKnock.Enabled = !TriggerByPanel;
        }          

        /// <summary>
        /// Update the database when the double knock value changes
        /// </summary>
        private void chkDoubleKnock_CheckedChanged(object sender, EventArgs e)
        {
            // If switching to double-knock mode, disable panel-triggered output, as not applicable.
            radTrigPanel.Enabled = !chkDoubleKnock.Checked;
            optionChanged(sender, e);
        }

        /// <summary>
        /// Update the database based on the value of other controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void optionChanged(object sender, EventArgs e)
        {
            // Do not notify database of changes during load, or when no zone is selected
            if (Enabled && Parent != null)
            {
                updateDatabase();
            }            
        }

        /// <summary>
        /// Update the database
        /// </summary>
        private void updateDatabase()
        {
            // Update the value of the 'Stage' without incrementing ModCount or inserting a NeedUpdate row.  
            // Could be done with TSite.DB.ExecuteNonQuery, but then have to create a parameter for every single database value in use.
            using (IDbCommand upd = TSite.DB.CreateCommand())
            {
                upd.CommandText = "UPDATE tblZonedDeviceStages SET\r\n"+
                    "\t\t\t\t\t\tdelayoverride = ?,\r\n"+
                    "\t\t\t\t\t\tdelayvalue = ?,\r\n"+
                    "\t\t\t\t\t\tdoubleknock = ?,\r\n"+
                    "\t\t\t\t\t\tdaynight = ?,\r\n"+
                    "\t\t\t\t\t\tpulsing = ?,\r\n"+
                    "\t\t\t\t\t\tcontinuous = ?,\r\n"+
                    "\t\t\t\t\t\taddress = ?,\r\n"+
                    "\t\t\t\t\t\tzone = ?,\r\n"+
                    "\t\t\t\t\t\tpanel = ?,\r\n"+
                    "\t\t\t\t\t\tglobal = ?\r\n"+
                    "\t\t\t\t\tWHERE zoneddevicestageid = ?";

                // The parameters are positional '?' markers, so their order must match the SET
                // column order; the names play no part. Here delayoverride receives MCPOverride
                // and daynight receives DependencyTypeC.
                upd.Parameters.Add(TSite.CreateParameter(upd, "do", MCPOverride));
                // Delay reads 0 whenever the delay box is disabled, so 0 is stored when delay is
                // not allowed or dependency type C is checked.
                upd.Parameters.Add(TSite.CreateParameter(upd, "dv", Delay));
                upd.Parameters.Add(TSite.CreateParameter(upd, "dk", DoubleKnock));
                upd.Parameters.Add(TSite.CreateParameter(upd, "tc", DependencyTypeC));
                upd.Parameters.Add(TSite.CreateParameter(upd, "pu", Pulsing));
                upd.Parameters.Add(TSite.CreateParameter(upd, "co", Continuous));
                upd.Parameters.Add(TSite.CreateParameter(upd, "ad", TriggerByAddress));
                // Any-two-devices-in-zone has no column of its own. It is stored as zone = true
                // and global = true together, with address = false and panel = false.
                upd.Parameters.Add(TSite.CreateParameter(upd, "zo", TriggerByZone || TriggerByAnyZone2Devices));
                upd.Parameters.Add(TSite.CreateParameter(upd, "pa", TriggerByPanel));
                upd.Parameters.Add(TSite.CreateParameter(upd, "gl", TriggerByGlobal || TriggerByAnyZone2Devices));
                upd.Parameters.Add(TSite.CreateParameter(upd, "id", ZonedDeviceStageID));

                upd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Open a new DeviceStageAllocation window for this stage
        /// </summary>
        private void btnAllocDevs_Click(object sender, EventArgs e)
        {
            using (TfrmAllocation allocDevs = new TfrmAllocation(
                ZonedDeviceID,
                "tblAllocatedDeviceList",
                "AllocatedDeviceListID",
                "ZonedDeviceStageID",
                ZonedDeviceStageID,
                TriggerType == TfrmAllocation.AllocationType.GlobalAddress ? "AddressZonePanel,Loop,Address" : "AddressZonePanel",
                TriggerType))
            {         
                // The dialog is modal, so this returns only once it closes, and the using block
                // disposes it.
                allocDevs.ShowDialog();
            }
        }

        #region IDisposable
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Used to populate stage title for ALARM/FAULT/DISABLEMENT/TEST/SERVICE
        /// Default is ALARM stage
        /// </summary>
        public int StageNo
        {
            get
            {
                return stageNo;
            }
            set
            {
                stageNo = value;
            }
        }

        /// <summary>
        /// Specify the 'header' text for this stage, currently either Alarm/Fault/Disablement
        /// </summary>
        [Localizable(true)]
        public string HeaderText
        {
            get
            {
                return grpDevStage.Text;
            }
            set
            {
                grpDevStage.Text = value;
            }
        }        

        /// <summary>
        /// If pulsing mode is available and set to pulsing, returns false.
        /// </summary>
        public bool Continuous
        {
            get
            {
                // When the continuous/pulsing choice is unavailable this reports continuous, and
                // Pulsing reports false. Exactly one of the two is therefore true.
                return !grpContPulse.Enabled || radCont.Checked;
            }
            set
            {
                // Both radios are set explicitly so that assigning false selects the other mode
                // rather than leaving neither checked.
                radCont.Checked = value;
                radPulsing.Checked = !value;
            }
        }
        /// <summary>
        /// Enable or disable ability to select continuous mode vs pulsing mode
        /// </summary>
        public bool AllowPulsing
        {
            get
            {
                return grpContPulse.Enabled;
            }
            set
            {
                grpContPulse.Enabled = value;
            }
        }

        /// <summary>
        /// Shortcut property for when pulsing mode is selected
        /// </summary>
        public bool Pulsing
        {
            get
            {
                return grpContPulse.Enabled && radPulsing.Checked;
            }
            set
            {
                radCont.Checked = !value;
                radPulsing.Checked = value;
            }
        }

        /// <summary>
        /// True if double knock is checked
        /// </summary>
        public bool DoubleKnock
        {
            get
            {
                return chkDoubleKnock.Checked;
            }
            set
            {
                chkDoubleKnock.Checked = value;
            }
        }

        /// <summary>
        /// The delay value for this stage, in seconds.  
        /// Returns 0 if the delay is not enabled
        /// </summary>        
        public int Delay
        {
            get
            {
                // The designer limits numDelay to 0..15, so the value fits an int and never needs
                // rounding beyond the decimal conversion.
                return (numDelay.Enabled) ? Convert.ToInt32(numDelay.Value) : 0;    
            }
            set
            {
                numDelay.Value = value;
            }
        }

        /// <summary>
        /// Enable or disable ability to select a pre-alarm (delay) value
        /// </summary>
        public bool DelayAllowed
        {
            get
            {
                return numDelay.Enabled;
            }
            set            
            {
                numDelay.Enabled = value;
                // Kept apart from numDelay.Enabled so that chkDepC_CheckedChanged can re-enable
                // the delay only where it was allowed.
                delayAllowed = value;
            }
        }

        /// <summary>
        /// True if MCP override is checked
        /// </summary>
        public bool MCPOverride
        {
            get
            {
                return chkMCP.Checked;
            }
            set
            {
                chkMCP.Checked = value;
            }
        }

        /// <summary>
        /// True if dependency type C is checked
        /// </summary>
        public bool DependencyTypeC
        {
            get
            {
                return chkDepC.Checked;
            }
            set
            {
                chkDepC.Checked = value;
            }
        }

        /// <summary>
        /// True if trigger options is set to any device in panel
        /// </summary>
        public bool TriggerByPanel
        {
            get
            {
                return radTrigPanel.Checked;
            }
            set
            {
                // Assigning false is ignored. A trigger is cleared only by setting another one
                // true, since the trigger radios share one container and are mutually exclusive.
                if (value) radTrigPanel.Checked = true;
            }
        }

        /// <summary>
        /// True if trigger option is loop/address, regardless of whether it's zone-local or panel-global
        /// </summary>
        public bool TriggerByAddress
        {
            get
            {
                return radTrigAddress.Checked;
            }
            set
            {
                if (value) radTrigAddress.Checked = true;
            }
        }

        /// <summary>
        /// True if the trigger option is zone group
        /// </summary>
        public bool TriggerByZone
        {
            get
            {
                return radTrigZoneGroup.Checked;
            }
            set
            {
                if (value) radTrigZoneGroup.Checked = true;
            }
        }

        /// <summary>
        /// True if the trigger option is to any input device anywhere
        /// </summary>
        public bool TriggerByGlobal
        {
            get
            {
                return radTrigGlobal.Checked;
            }
            set
            {
                if (value) radTrigGlobal.Checked = true;
            }
        }

        /// <summary>
        /// True if the trigger option is to any two devices in a zone
        /// </summary>
        public bool TriggerByAnyZone2Devices
        {
            get
            {
                return radTrigAnyZone2Dev.Checked;
            }
            set
            {
                if (value) radTrigAnyZone2Dev.Checked = true;
            }
        }

        /// <summary>
        /// Specify whether to allow choice of 'any two devices in single zone' option (as opposed to panel/address).
        /// </summary>
        public bool AllowAnyZone2Devices
        {
            get
            {
                return radTrigAnyZone2Dev.Enabled;
            }
            set
            {
                radTrigAnyZone2Dev.Enabled = value;
            }
        }


        /// <summary>
        /// This property specifies the correct allocation type for 'Address' or 'GlobalAddress', the two options which 
        /// require loop information in the allocations screen.
        /// </summary>
        public TfrmAllocation.AllocationType AddressMode
        {
            get
            {
                return addressMode;
            }
            set
            {
                // Only Address and GlobalAddress are accepted; any other value throws
                // ArgumentException and leaves addressMode unchanged.
                if (value != TfrmAllocation.AllocationType.Address && value != TfrmAllocation.AllocationType.GlobalAddress)
                    throw new ArgumentException();

                addressMode = value;
            }
        }
        private TfrmAllocation.AllocationType addressMode = TfrmAllocation.AllocationType.Address;

        /// <summary>
        /// This returns an ENUM value based on the allocations required for an allocation screen.
        /// </summary>
        public TfrmAllocation.AllocationType TriggerType
        {
            get
            {
                // Checks run in order: panel, address, global. Zone group and
                // any-two-devices-in-zone both fall through to ZoneGroup.
                if (TriggerByPanel)
                {
                    return TfrmAllocation.AllocationType.Panel;
                }
                else if (TriggerByAddress)
                {
                    return AddressMode;
                }
                else if (TriggerByGlobal)
                {
                    return TfrmAllocation.AllocationType.Global;
                }
                else
                {
                    return TfrmAllocation.AllocationType.ZoneGroup;
                }
            }
        }

        /// <summary>
        /// This list provides a reference to all other stages within this zone
        /// </summary>
        public readonly List<DeviceStage> OtherStages = new List<DeviceStage>();
        
        #endregion
    }
}
