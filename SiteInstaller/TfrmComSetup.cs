/*
 * A modal dialog for choosing the serial port and editing other shared application settings.
 * ValidateComPort opens it only when the saved port is missing from the system's port list. The
 * constructor and a one-second timer keep the combo box in step with the ports present, and
 * portChoice remembers the user's pick so each rescan can restore it. OK saves every setting,
 * while Cancel reloads them and discards edits the bound controls made live.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Site_Installer
{
    public partial class TfrmComSetup : Form
    {
        private string portChoice;
        public TfrmComSetup()
        {
            InitializeComponent();
            portChoice = Properties.Settings.Default.SerialPort;
            cbxPort.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            if (cbxPort.Items.Contains(portChoice))
                cbxPort.SelectedItem = portChoice;
            else if (cbxPort.Items.Count > 0)
                cbxPort.SelectedIndex = 0;
            // Disabling OK when no ports exist stops an empty port name from being saved.
            butOk.Enabled = cbxPort.Items.Count > 0;
        }
        public static bool ValidateComPort()
        {
            if (!new List<string>(System.IO.Ports.SerialPort.GetPortNames()).Contains(Properties.Settings.Default.SerialPort))
                using (var frmSetPort = new TfrmComSetup())
                    return frmSetPort.ShowDialog() == DialogResult.OK;
            else
            {
                // If reading SerialLog throws, the setting is reset to false so later reads
                // succeed.
                try
                {
                    // ReSharper disable once UnusedVariable
                    var serlog = Properties.Settings.Default.SerialLog;
                }
                catch
                {
                    Properties.Settings.Default.SerialLog = false;
                }
                return true;
            }
        }
        private void butOk_Click(object sender, EventArgs e)
        {
            // With DropDownList style, Text is the selected port name.
            Properties.Settings.Default.SerialPort = cbxPort.Text;
            Properties.Settings.Default.Save();
        }

        private void butCancel_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.Reload();
        }

        private void timerPortScan_Tick(object sender, EventArgs e)
        {
            foreach (string portname in System.IO.Ports.SerialPort.GetPortNames())
                if (!cbxPort.Items.Contains(portname))
                    cbxPort.Items.Add(portname);
            // use a 'for' loop because we're modifying the collection during iteration
            var ports = new List<string>(System.IO.Ports.SerialPort.GetPortNames());
            for (int index = 0; index < cbxPort.Items.Count; index++)
                if (!ports.Contains(cbxPort.Items[index].ToString()))
                {
                    cbxPort.Items.RemoveAt(index);
                    index--; // decrement index to account for the removed item
                }
            // Selection is restored only while the list is closed, so a rescan does not move it
            // under the user.
            if(!cbxPort.DroppedDown)
            {
                if (cbxPort.Items.Contains(portChoice))
                    cbxPort.SelectedItem = portChoice;
                else if (cbxPort.Items.Count > 0)
                    cbxPort.SelectedIndex = 0;
            }
            butOk.Enabled = cbxPort.Items.Count > 0;
        }

        private void cbxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The timer's own selections also land here. For example, if the chosen port
            // disappears, index 0 is selected and becomes the new portChoice.
            portChoice = cbxPort.Text;
        }

        private void lnkColor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The form's BackColor is bound to this setting, so the change shows at once but
            // persists only when OK saves.
            if (colorBackground.ShowDialog(this) == DialogResult.OK)
                Properties.Settings.Default.BackgroundColour = colorBackground.Color;
        }
    }
}
