/*
 * Opens a serial port at 38400 baud for one panel, creates a row in tblDebugLog for the session
 * and records each received text line in tblDebugLogEntry under that session's ID, showing it in a
 * read-only grid as well. The constructor inserts the log row and reads its ID before it opens the
 * port. Lines arrive on the port's worker thread and are written to the database there, then
 * handed to the GUI thread for display. The port is disposed with the form's components and closed
 * once the form has closed, and closing asks the user to confirm first.
 */
using Lorletor.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO.Ports;
using System.Windows.Forms;

namespace Site_Installer
{
    public class DebugLog : Form
    {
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Site_Installer.DebugLog));
            this.gridLog = new System.Windows.Forms.DataGridView();
            this.gridLogText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridLog)).BeginInit();
            this.SuspendLayout();
            // 
            // gridLog
            // 
            this.gridLog.AllowUserToAddRows = false;
            this.gridLog.AllowUserToDeleteRows = false;
            this.gridLog.AllowUserToOrderColumns = true;
            this.gridLog.AllowUserToResizeColumns = false;
            this.gridLog.AllowUserToResizeRows = false;
            this.gridLog.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridLog.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridLogText});
            resources.ApplyResources(this.gridLog, "gridLog");
            this.gridLog.Name = "gridLog";
            this.gridLog.RowHeadersVisible = false;
            this.gridLog.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // gridLogText
            // 
            this.gridLogText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.gridLogText, "gridLogText");
            this.gridLogText.Name = "gridLogText";
            this.gridLogText.ReadOnly = true;
            // 
            // DebugLog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridLog);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "DebugLog";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DebugLog_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DebugLog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.gridLog)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DataGridView gridLog;
        private DataGridViewTextBoxColumn gridLogText;
        private SerialPort sp;
        /// <summary>
        /// Created once in the constructor and reused for every received line, so only its
        /// parameters change between inserts.
        /// </summary>
        private IDbCommand insLogEntry;

        /// <summary>
        /// Gets the database log ID that has been created for this session.
        /// </summary>
        public readonly int logID;

        public DebugLog(string port, int panelid)
        {
            InitializeComponent();
            // The log row is inserted and its ID read before the port is opened, so every entry
            // can carry logID as its logid.
            using (IDbCommand cmd = Database.CreateCommand("INSERT INTO tblDebugLog(panelid) VALUES(?)",
                TSite.DB))
            {
                Database.AddParameter(cmd, "pid", panelid);
                cmd.ExecuteNonQuery();
                this.logID = Database.GetLastUsedID(TSite.DB);
            }
            // Only the port name and baud rate are set; parity, data bits, stop bits and NewLine
            // keep SerialPort's defaults, and ReadLine splits lines on that NewLine.
            this.sp = new SerialPort(port, 38400);
            this.sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
            this.sp.Open();
            // InitializeComponent creates no container here, so one is made; adding the port means
            // Dispose(bool) disposes it together with the form.
            if (this.components == null)
            {
                this.components = new Container();
            }
            this.components.Add(this.sp);
            // GETDATE() stamps each entry with the database server's clock, not the local clock.
            this.insLogEntry = Database.CreateCommand("INSERT INTO tblDebugLogEntry(stamp, logid, message) VALUES(GETDATE(), ?, ?)",
                TSite.DB);
        }

        /// <summary>
        /// SerialPort raises this on a worker thread, so the grid is updated through BeginInvoke. Any
        /// failure drops that line and logging carries on. Blank lines are never stored.
        /// </summary>
        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                // ReadLine blocks until a full line arrives; Trim also removes a trailing carriage
                // return left when lines end in CR LF.
                string entry = sp.ReadLine().Trim();
                if (entry.Length > 0)
                {
                    // The positional parameters are added fresh for each line. Without clearing,
                    // they would pile up on the reused command, also after a failed insert.
                    insLogEntry.Parameters.Clear();
                    Database.AddParameter(insLogEntry, "lid", this.logID);
                    Database.AddParameter(insLogEntry, "msg", entry);
                    insLogEntry.ExecuteNonQuery();
                    // BeginInvoke queues the update without waiting, so the serial thread does not
                    // block on the GUI.
                    this.gridLog.BeginInvoke((MethodInvoker)delegate() { this.logToWindow(entry); });
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// This runs on the GUI thread
        /// </summary>
        private void logToWindow(string entry)
        {
            try
            {
                // Rows.Add returns the new row's index; making its first cell current scrolls the
                // grid to the newest line.
                int newRow = this.gridLog.Rows.Add(entry);
                this.gridLog.CurrentCell = this.gridLog[0, newRow];
            }
            catch
            {
            }
        }

        private void DebugLog_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.sp.Close();
        }

        private void DebugLog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any answer other than Yes cancels the close, and logging keeps running.
            if (MessageBox.Show(Site_Installer.Properties.Resources.AreYouSure, Site_Installer.Properties.Resources.StopLoggingQuestion,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }
        }
    }
}
