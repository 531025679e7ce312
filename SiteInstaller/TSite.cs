/*
 * Keeps the open site database connection and its data source name as shared static state, along
 * with the operations on that database. Load sets both, then runs a fixed data update,
 * sanity-checks every panel and resolves zone names. Close prunes debug rows, closes and compacts
 * the file. AddDevice writes a device with its tone, inputs, outputs and stages in one
 * transaction. The nested comms class checks the COM port, then runs upload or download jobs
 * through a modal PleaseWait dialog; a download saves into the database and then calls Load again
 * on the same connection. Members that use DB depend on Load having set the connection first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Resources;
using Site_Installer.Properties;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Reports;
using Lorletor.Utils;
using Database = Lorletor.Utils.Database;

namespace Site_Installer
{
    /// <summary>
    /// Main system class
    /// </summary>
    class TSite
    {
        /// <summary>
        /// Data source of the open site, set by Load; empty until the first load.
        /// </summary>
        static string filename = "";

        /// <summary>
        /// Communications wrapper class
        /// </summary>
        public class comms
        {
            /// <summary>
            /// Prepare for and send config data to panel
            /// </summary>
            /// <param name="panelid">ID of panel to send</param>
            /// <param name="repeater">is the correct config for a repeater</param>
            public static void SetConfig(Control parent, int panelid, bool repeater)
            {
                // Returns without sending anything when the COM port check fails.
                if (!TfrmComSetup.ValidateComPort())
                    return;

                // Check that only one panel has this address
                int address_counter = 0;
                // Self-join counting the tblPanel rows that share this panel's address, the panel
                // itself included. If panels 5 and 7 both use address 3, the count for panel 5 is
                // 2; 1 means the address is unique, and 0 (an unknown panel ID) falls through both
                // branches below with no message.
                using (IDbCommand cmd = Database.CreateCommand(
                    "SELECT COUNT(*)\r\n" +
                    "\t\t\t\t\tFROM tblPanel me, tblPanel you\r\n" +
                    "\t\t\t\t\tWHERE me.address = you.address\r\n" +
                    "\t\t\t\t\tAND me.panelid = ?",
                    TSite.DB))
                {
                    Database.AddParameter(cmd, "pid", panelid);
                    // Convert.ToInt32 accepts whichever numeric type the provider returns for
                    // COUNT(*).
                    address_counter = Convert.ToInt32(cmd.ExecuteScalar());
                } 

                // Send a single panel main operation
                if (address_counter == 1)
                {
                    SendLoadedPanelConfig p = new SendLoadedPanelConfig();
                    p.LoadFromDatabase(TSite.DB, panelid, repeater);

                    // Now check validity of config
                    List<CheckBase> fails = new List<CheckBase>();
                    List<CheckBase> warnings = new List<CheckBase>();
                    p.SanityCheck(Program.GermanZoneViewEnabled, fails, warnings);
                    // The loop calculation check is given only the warnings list, so its findings
                    // can prompt for confirmation but cannot block the send by themselves.
                    Site_Installer.LoopCalc.PnlLoopCalc.sSanityCheck(panelid, null, warnings);

                    // Any failure blocks the send outright; with warnings only, any answer other
                    // than Yes cancels it.
                    if (fails.Count > 0)
                    {
                        MessageBox.Show(Site_Installer.Properties.Resources.CommissionFailErrors, Properties.Resources.CommissionFail, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (warnings.Count > 0 && MessageBox.Show(Resources.CommissionCheckWarnings, Resources.CommissionCheck, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                        return;
                    
                    if ((p.panel.PanelData != null) && (p.panel.PanelData.Count) > 0)
                    {
                        // In Ask mode, Cancel abandons the whole send, No strips the panel data
                        // and sends the rest, and Yes keeps it. AlwaysNever always strips it, and
                        // any other mode leaves it as loaded.
                        switch (p.panel.SendPanelData)
                        {
                            case PanelConfig.Panel.SendPanelDataMode.Ask:
                                switch (MessageBox.Show(parent,
                                    Site_Installer.Properties.Resources.SendPanelDataMsg,
                                    Site_Installer.Properties.Resources.PleaseConfirm,
                                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                                {
                                    case DialogResult.Cancel: return;
                                    case DialogResult.No: p.panel.PanelData.Clear(); break;
                                }
                                break;
                            case PanelConfig.Panel.SendPanelDataMode.AlwaysNever:
                                p.panel.PanelData.Clear();
                                break;
                        }
                    }

                    // Repeater sends switch the job to ASCII encoding; otherwise the encoding is
                    // left as PanelConfig sets it.
                    if (repeater)
                    {
                        p.Encoding = Encoding.ASCII;
                    }

                    // The job is handed to the modal PleaseWait dialog, with serial logging
                    // following the SerialLog setting.
                    using (PleaseWait wait = new PleaseWait(p))
                    {
                        wait.EnabledLogWriting = Site_Installer.Properties.Settings.Default.SerialLog;
                        wait.JobIcon = Properties.Resources.arrow_green_up;
                        wait.ShowDialog(parent);
                    }
                }
                // More than one panel has this address
                else if (address_counter > 1)
                {
                    MessageBox.Show(parent,
                        Site_Installer.Properties.Resources.ErrorDuplicatePanelAddresses,
                        Site_Installer.Properties.Resources.DualPanelAddress,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            /// <summary>
            /// Job class to get panel configuration
            /// </summary>
            public class GetPanelConfigAndSaveIt : PanelConfig, IWriteLogFiles
            {
                /// <summary>
                /// Database ID from SaveToDatabase; stays 0 if Begin stops before saving, and
                /// GetConfig returns it.
                /// </summary>
                public int ID;

                public override string JobName
                {
                    get { return Properties.Resources.PanelConfigDownload; }
                }

                /// <summary>
                /// Downloads over the configured serial port, then saves. If the download throws,
                /// nothing is saved and ID keeps its previous value.
                /// </summary>
                public override void Begin()
                {
                    DownloadFromPanel(Properties.Settings.Default.SerialPort);
                    ID = SaveToDatabase(TSite.DB);
                }

                /// <summary>
                /// Log file name reported through IWriteLogFiles for download jobs.
                /// </summary>
                public string LogFileName()
                {
                    return Properties.Resources.LogFileDownload;
                }
            }

            /// <summary>
            /// Class to send a loaded panel config
            /// </summary>
            public class SendLoadedPanelConfig : PanelConfig, IWriteLogFiles
            {
                public override string JobName
                {
                    get { return Properties.Resources.PanelConfigUpload; }
                }

                /// <summary>
                /// The success message is shown from inside the job, so it appears only after
                /// SaveToPanel returns without throwing.
                /// </summary>
                public override void Begin()
                {
                    // Run the single panel job
                    SaveToPanel(Properties.Settings.Default.SerialPort);

                    MessageBox.Show(Properties.Resources.Success, JobName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                /// <summary>
                /// Log file name reported through IWriteLogFiles for upload jobs.
                /// </summary>
                public string LogFileName()
                {
                    return Properties.Resources.LogFileUpload;
                }
            }

            /// <summary>
            /// Get the configuration from a panel
            /// </summary>
            /// <param name="form">form object to use as caller</param>
            public static int GetConfig(Form form)
            {
                // A failed port check returns 0, the same value as a download that saved nothing.
                if (!TfrmComSetup.ValidateComPort())
                    return 0;

                comms.GetPanelConfigAndSaveIt j = new comms.GetPanelConfigAndSaveIt();
                using (PleaseWait wait = new PleaseWait(j))
                {
                    wait.EnabledLogWriting = Properties.Settings.Default.SerialLog;
                    wait.JobIcon = Properties.Resources.arrow_green_down;
                    wait.ShowDialog();
                }

                // Check the config if the download succeeded
                if (j.panel != null) TSite.SanityCheck(j);
                // Reloading reruns the post-load fix, the all-panel checks and zone-name
                // resolution on the current connection, so the newly saved panel is included; a
                // downloaded panel is therefore checked twice, once above and once here.
                TSite.Load(connection, form);

                return j.ID;
            }
        }

        /// <summary>
        /// Shared by every member through DB; only Load assigns it, and Close closes it without
        /// clearing the field.
        /// </summary>
        static IDbConnection connection;

        /// <summary>
        /// Database connection property
        /// </summary>
        public static IDbConnection DB
        {
            // Read-only property
            get { return connection; }
        }

        /// <summary>
        /// Name of Site file
        /// </summary>
        public static string FileName
        {
            // Read-only property
            get { return filename; }
        }

        /// <summary>
        /// Builds a named parameter from the command but does not add it to cmd.Parameters; the
        /// caller must do that.
        /// </summary>
        static public IDbDataParameter CreateParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter p = cmd.CreateParameter();
            p.ParameterName = name;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// Run a query and fill a datatable
        /// </summary>
        /// <param name="sql">query to run</param>
        /// <param name="the_table">datatable to fill</param>
        static public bool FillTable(string sql, DataTable the_table)
        {
            // Same as the three-argument overload, run outside any transaction.
            return FillTable(sql, the_table, null);
        }

        /// <summary>
        /// Run a query and fill a datatable
        /// </summary>
        /// <param name="sql">query to run</param>
        /// <param name="the_table">datatable to fill</param>
        /// <param name="tx">transaction database object to use</param>
        static public bool FillTable(string sql, DataTable the_table, IDbTransaction tx)
        {
            bool retval;

            try
            {
                // Clearing first means a failed query leaves the table without its old rows,
                // possibly with some new ones.
                the_table.Clear();

                IDbCommand cmd = connection.CreateCommand();
                cmd.CommandText = sql;
                cmd.Transaction = tx;
                // The command runs in the given transaction, which may be null, and all rows from
                // the reader are loaded into the table.
                the_table.Load(cmd.ExecuteReader());
                retval = true;
            }
            catch (Exception e)
            {
                // Errors are shown as the full exception text and reported through the false
                // result instead of being thrown.
                MessageBox.Show(e.ToString());
                retval = false;
            }

            return retval;
        }

        public enum InputOption
        {
            /// <summary>
            /// None is -1, outside the 0 to 11 range used by the real options.
            /// </summary>
            None      = -1,
            Fire      = 0,
            Fault     = 1,
            Reset     = 2,
            Silence   = 3,
            IsolateZones = 4,
            IsolateAddresses = 5,
            PreAlarm  = 6,
            Evacuate  = 7,
            FireAndExtActivate = 8,
            FREActivate = 9,
            NoneFire = 10,
            TestMode = 11
        } ;

        /// <summary>
        /// Add a device into the opened Site database
        /// </summary>
        /// <param name="zone_id">zone id to place device into</param>
        /// <param name="addr">network addess of new device</param>
        /// <param name="device_id">device id to use</param>
        /// <param name="qty_inputs">how many inputs</param>
        /// <param name="qty_outputs">how many outputs</param>
        /// <param name="has_tone_vol">has tone/volume attributes</param>
        /// <param name="tone">tone to default to</param>
        /// <param name="volume">volume to default to</param>
        /// <param name="loc_txt">location text to use</param>
        static public int AddDevice(int zone_id, byte addr, int device_id,
            int qty_inputs, int qty_outputs,
            bool has_tone_vol, string tone, string volume,
            string loc_txt
        )
        {
            // The volume goes into the Sensitivity column; devices without tone and volume get
            // "0". With has_tone_vol true, a null volume throws here, before any transaction
            // starts.
            string the_volume    = has_tone_vol ? volume.ToString() : "0";
            // Every insert below runs in this transaction, so the device and all its rows are
            // committed together or rolled back together.
            IDbTransaction txn = DB.BeginTransaction();

            try
            {
                // Parameters bind to the ? placeholders in the order they are added, so the
                // AddParameter calls must follow the column order.
                using (IDbCommand cmd = Database.CreateCommand(
                    "INSERT INTO tblZonedDevice(ZoneID, DeviceID, DeviceText, Address, Sensitivity,\r\n" +
						"\t\t\t\t\t\tFirstUse, LastIntervention, Comment)\r\n" +
						"\t\t\t\t\tVALUES(?, ?, ?, ?, ?, NULL, NULL, '')", TSite.DB, txn))
                {
                    Database.AddParameter(cmd, "zone_id", zone_id);
                    Database.AddParameter(cmd, "dev_id", device_id);
                    Database.AddParameter(cmd, "text", loc_txt);
                    Database.AddParameter(cmd, "addr", addr);
                    Database.AddParameter(cmd, "sens", the_volume);
                    cmd.ExecuteNonQuery();
                }
                {
                    // Now for the associated rows to add - inputs, outputs and output stages
                    int id = Database.GetLastUsedID(TSite.DB, txn);
                    // The id just read is the new device's row ID; it is taken right after the
                    // device insert inside the same transaction, and it links the tone, input and
                    // output rows. A tone row is added only for devices with tone and volume.
                    if (has_tone_vol)
                    {
                        using (IDbCommand cmd = Database.CreateCommand(
                            "INSERT INTO tblTone (ZonedDeviceID,Tone) VALUES(?, ?)", TSite.DB, txn))
                        {
                            Database.AddParameter(cmd, "zd_id", id);
                            Database.AddParameter(cmd, "tone", tone);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    using (IDbCommand cmd = Database.CreateCommand(
                        "INSERT INTO tblZonedDeviceInputs(ZonedDeviceID, InputIndex, inputTriggerActionID,\r\n" +
						"\t\t\t\t\t\tDayNight, NonLatching)\r\n" +
						"\t\t\t\t\tVALUES(?, ?, 0, 0, 0)", TSite.DB, txn))
                    {
                        // Inputs are numbered from 1, so qty_inputs 2 gives InputIndex 1 and 2,
                        // and 0 or less adds none. Clearing the parameters each pass lets the next
                        // pair bind to the same two placeholders.
                        for (int i = 1; i <= qty_inputs; i++)
                        {
                            Database.AddParameter(cmd, "zd_id", id);
                            Database.AddParameter(cmd, "i", i);
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                        }
                    }
                    using (IDbCommand cmd = Database.CreateCommand(
                        "INSERT INTO tblDeviceOutputs(ZonedDeviceID, OutputIndex)\r\n" +
							"\t\t\t\t\tVALUES(?, ?)", TSite.DB, txn))
                    using (IDbCommand s = Database.CreateCommand(
                        "INSERT INTO tblZonedDeviceStages(DeviceOutputID, DayNight, DelayOverride, DelayValue,\r\n" +
						"\t\t\t\t\t\t\tDoubleKnock, Pulsing, Continuous, Address, [Zone], Panel, [Global], Stage,\r\n" +
						"\t\t\t\t\t\t\tPulseOnDuration, PulseOffDuration, T1T2Dependent, ExcludeFromEvac)\r\n" +
						"\t\t\t\t\t\tVALUES(?, 0, 0, 0, 0, 0, 1, 0, 0, 0, 1, 1, 0, 0, 1, 0)", TSite.DB, txn))
                    {
                        // Each output gets exactly one stage row: qty_outputs 2 gives two outputs
                        // and two stages. Each stage is continuous, global, stage 1 and
                        // T1T2-dependent, with every other flag and delay set to 0.
                        for (int i = 1; i <= qty_outputs; i++)
                        {
                            Database.AddParameter(cmd, "zd_id", id);
                            Database.AddParameter(cmd, "i", i);
                            cmd.ExecuteNonQuery();
                            cmd.Parameters.Clear();
                            // This must come straight after the output insert, so that the
                            // last-used ID is the new output's and not an earlier row's.
                            int opid = Database.GetLastUsedID(TSite.DB, txn);
                            Database.AddParameter(s, "i", opid);
                            s.ExecuteNonQuery();
                            s.Parameters.Clear();
                        }
                    }

                    // Commits only after every row is written, then returns the device's ID rather
                    // than the last output's.
                    txn.Commit();

                    return id;
                }
            }
            catch
            {
                // Any failure undoes every row written, the device included, then rethrows to the
                // caller.
                txn.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Load a Site database
        /// </summary>
        /// <param name="db">connection to the Site database</param>
        /// <param name="form">form object to use as caller</param>
        static public void Load(IDbConnection db, Form form)
        {
            // The connection is stored first because the fixes, checks and zone-name resolution
            // that follow all reach the database through DB.
            connection = db;
            // The connection string is only parsed to read its Data Source value; the builder
            // opens no connection.
            filename = new System.Data.SqlClient.SqlConnectionStringBuilder(db.ConnectionString).DataSource;
            DoPostLoadDBFixes();
            SanityCheckAll(form);
            ZoneNameResolve.DoGlobalZoneNameResolve(form);
        }

        /// <summary>
        /// Carry out a sanity check on a PanelConfig object
        /// </summary>
        /// <param name="pc"></param>
        public static void SanityCheck(PanelConfig pc)
        {
            List<CheckBase> fails    = new List<CheckBase>();
            List<CheckBase> warnings = new List<CheckBase>();
            // Fresh lists are used, so only this panel's results are reported.
            pc.SanityCheck(Program.GermanZoneViewEnabled, fails, warnings);
            
            Site_Installer.LoopCalc.PnlLoopCalc.sSanityCheck(pc.PanelID, null, warnings);
            // Shows at most one summary message, with failures taking precedence over warnings;
            // unlike SetConfig, nothing is blocked here.
            if (fails.Count > 0)
            {
                MessageBox.Show(Properties.Resources.CommissionFailErrors, Properties.Resources.CommissionCheck, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (warnings.Count > 0)
            {
                MessageBox.Show(Properties.Resources.CommissionCheckWarnings, Properties.Resources.CommissionCheck, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Close this Site file
        /// </summary>
        static public void Close()
        {
            // Delete orphaned debug log rows
            using (IDbCommand c = Database.CreateCommand("DELETE FROM tblDebugLog WHERE logid NOT IN (SELECT logid FROM tblDebugLogEntry)", TSite.DB))
                c.ExecuteNonQuery();

            // The connection string is kept before closing because compacting needs it and works
            // on the closed file.
            String c_string = TSite.DB.ConnectionString;
            TSite.DB.Close();

            // Any compaction error is swallowed, so Close still completes after the connection is
            // closed.
            try { Database.Compact(c_string); }
            // Don't worry if Access is still using the file
            catch { }
        }

        /// <summary>
        /// Do not call directly
        /// This is part of Load but separate so that it can be called from Site design itself
        /// </summary>
        static void DoPostLoadDBFixes()
        {
            // Data fix for supported device 23
            using (IDbCommand cmd = Database.CreateCommand(
                "UPDATE tblSupportedDevice SET\r\n" +
					"\t\t\t\t\tMaxOutputs = 3,\r\n" +
					"\t\t\t\t\tFixedIOQty = 0\r\n" +
				"\t\t\t\tWHERE DeviceID = 23", TSite.DB)) {
                // Runs on every Load; it sets fixed values, so running it again leaves an updated
                // row as it was.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Run the sanity checks on every panel in the database
        /// </summary>
        static void SanityCheckAll(Form form)
        {
            // The lists are shared across all panels, so one dialog reports every panel's results
            // together.
            List<CheckBase> fails    = new List<CheckBase>();
            List<CheckBase> warnings = new List<CheckBase>();

            using (IDbCommand cmd = Database.CreateCommand("SELECT panelid FROM tblPanel", TSite.DB))
            using (IDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    PanelConfig pc = new PanelConfig();
                    // Each panel is loaded as a non-repeater config, and its ID is read from the
                    // reader for both checks.
                    pc.LoadFromDatabase(TSite.DB, dr.GetInt32(0), false);
                    pc.SanityCheck(Program.GermanZoneViewEnabled, fails, warnings);
                    Site_Installer.LoopCalc.PnlLoopCalc.sSanityCheck(dr.GetInt32(0), null, warnings);
                }
            }

            // Show exceptions
            if (fails.Count > 0 || warnings.Count > 0)
            {
                // The results dialog appears only when something was found, and its Cancel button
                // is hidden.
                using (ConfigCheckResults ccr = new ConfigCheckResults(fails, warnings))
                {
                    ccr.ShowCancel = false;
                    ccr.ShowDialog(form);
                }
            }
        }
    }
}
