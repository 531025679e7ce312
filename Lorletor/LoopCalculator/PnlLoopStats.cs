using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace Lorletor.LoopCalculator
{
    /// <summary>
    /// Results of one loop: device counts, cable length, voltage drops and currents, and whether
    /// the loop keeps within its panel's limits.
    /// </summary>
    public partial class PnlLoopStats : UserControl
    {
        private const int VOLT_DECIMAL_PLACES = 2;
        private const int AMP_DECIMAL_PLACES = 4;
        private Panel mPanel;
        private Loop mLoop;

        #region CONSTRUCTORS
        public PnlLoopStats(Panel panel, Loop loop)
        {
            mPanel = panel;
            mLoop = loop;

            InitializeComponent();

            Title = mLoop.ToString();
            UpdateState(true, "");
        }
        #endregion

        #region PROPERTIES
        public string Title
        {
            get { return grpTitle.Text; }
            set { grpTitle.Text = value; }
        }

        /// <summary>
        /// The loop being edited is highlighted.
        /// </summary>
        public bool IsActive
        {
            get { return grpTitle.BackColor == Color.LightYellow; }
            set { grpTitle.BackColor = value ? Color.LightYellow : Color.Empty; }
        }

        public bool LoopEnabled
        {
            get { return mLoop.Enabled; }
        }

        public Loop LoopSettings
        {
            get { return mLoop; }
        }

        public int DeviceCount
        {
            get { return Convert.ToInt32(txtDeviceCount.Text); }
            set { txtDeviceCount.Text = value.ToString(); }
        }

        public int SounderDeviceCount
        {
            get { return Convert.ToInt32(txtSounderDeviceCount.Text); }
            set { txtSounderDeviceCount.Text = value.ToString(); }
        }

        public int IODeviceCount
        {
            get { return Convert.ToInt32(txtIODeviceCount.Text); }
            set { txtIODeviceCount.Text = value.ToString(); }
        }

        public int ZMUDeviceCount
        {
            get { return Convert.ToInt32(txtZMUDeviceCount.Text); }
            set { txtZMUDeviceCount.Text = value.ToString(); }
        }

        /// <summary>
        /// Metres of cable from the panel, through every device, back to the panel.
        /// </summary>
        public int CableLength
        {
            get { return Convert.ToInt32(txtCableLength.Text); }
            set { txtCableLength.Text = value.ToString(); }
        }

        /// <summary>
        /// Largest drop on the loop in idle
        /// </summary>
        public decimal VoltageDropNormal
        {
            get { return Convert.ToDecimal(txtVoltageDropNormal.Text); }
            set { txtVoltageDropNormal.Text = value.ToString(); }
        }

        /// <summary>
        /// Largest drop on the loop in alarm
        /// </summary>
        public decimal VoltageDropAlarm
        {
            get { return Convert.ToDecimal(txtVoltageDropAlarm.Text); }
            set { txtVoltageDropAlarm.Text = value.ToString(); }
        }

        /// <summary>
        /// Drop the loop may have: loop voltage less the highest minimum voltage of its devices.
        /// </summary>
        public decimal VoltageDropMax
        {
            get { return Convert.ToDecimal(txtVoltageDropMax.Text); }
            set { txtVoltageDropMax.Text = value.ToString(); }
        }

        public decimal CurrentNormal
        {
            get { return Convert.ToDecimal(txtCurrentNormal.Text); }
            set { txtCurrentNormal.Text = value.ToString(); }
        }

        public decimal CurrentAlarm
        {
            get { return Convert.ToDecimal(txtCurrentAlarm.Text); }
            set { txtCurrentAlarm.Text = value.ToString(); }
        }

        public bool IsOK
        {
            get { return lblStatus.BackColor == Color.LimeGreen; }
        }

        public string Message
        {
            get { return lblStatus.Text; }
        }
        #endregion

        public void UpdateState(bool ok, string notOKReason)
        {
            if (ok)
            {
                lblStatus.BackColor = Color.LimeGreen;
                lblStatus.Text = Properties.Resources.OK;
                lblStatus.Font = new Font("Microsoft Sans Serif", 18, FontStyle.Bold);
            }
            else
            {
                lblStatus.BackColor = Color.Red;
                lblStatus.Text = notOKReason;
                lblStatus.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Works out each device's currents and the voltage drop to it, idle and alarm, and stores
        /// them in the device's Results. The loop is taken as fed from the panel's first end only,
        /// as it is when broken at the far end: each length of cable carries the current of every
        /// device after it, out on one conductor and back on the other. In alarm the LEDs of the
        /// LEDsIlluminated devices furthest from the panel light. A unit with a spur also draws
        /// the spur's devices and end node, which sit at the spur's far end; a device without a spur
        /// gets a spur drop of -1.
        /// </summary>
        /// <returns>One result per device, in the loop's device order</returns>
        public List<DeviceResult> Calculate()
        {
            // Ohms per metre of cable, both conductors
            decimal ohmsPerMetre = 2 * mLoop.CableType.Impedance / 1000;
            List<DeviceResult> results = new List<DeviceResult>();
            int devices = 0, sounders = 0, ios = 0, zmus = 0;
            int ledsLeft = mLoop.LEDsIlluminated;
            decimal highestVoltageLow = 0;
            decimal currentIdle = 0, currentAlarm = 0;

            for (int i = mLoop.Devices.Count - 1; i >= 0; i--)
            {
                Device d = mLoop.Devices[i];
                int leds = Math.Min(d.Count, ledsLeft);
                ledsLeft -= leds;
                decimal idle = d.IdleCurrent * d.Count;
                decimal alarm = d.AlarmCurrent * d.Count + d.LEDExtraCurrent * leds;
                decimal spurIdle = 0, spurAlarm = 0;
                if (d.IsZMU)
                {
                    spurIdle = d.SpurEndNodeCurrent;
                    spurAlarm = d.SpurEndNodeCurrent;
                    foreach (Device spur in d.SpurDevices)
                    {
                        spurIdle += spur.IdleCurrent * spur.Count;
                        spurAlarm += spur.AlarmCurrent * spur.Count;
                    }
                }
                DeviceResult r = new DeviceResult(d, idle + spurIdle, alarm + spurAlarm);
                r.SpurVoltageDropIdle = d.IsZMU ? spurIdle * d.SpurCableLength * ohmsPerMetre : -1;
                r.SpurVoltageDropAlarm = d.IsZMU ? spurAlarm * d.SpurCableLength * ohmsPerMetre : -1;
                d.Results = r;
                results.Insert(0, r);
                currentIdle += r.CurrentIdle;
                currentAlarm += r.CurrentAlarm;

                devices += d.Count;
                if (d.IsSounder) sounders += d.Count;
                if (d.IsIO) ios += d.Count;
                if (d.IsZMU) zmus += d.Count;
                highestVoltageLow = Math.Max(highestVoltageLow, d.VoltageLow);
            }

            // Walk out from the panel: the cable before each device carries that device's current
            // and that of all devices after it.
            decimal downstreamIdle = currentIdle, downstreamAlarm = currentAlarm;
            decimal dropIdle = 0, dropAlarm = 0, maxDropIdle = 0, maxDropAlarm = 0;
            int length = mLoop.LengthToFirst;
            int segment = mLoop.LengthToFirst;
            foreach (DeviceResult r in results)
            {
                dropIdle += downstreamIdle * segment * ohmsPerMetre;
                dropAlarm += downstreamAlarm * segment * ohmsPerMetre;
                r.VoltageDropIdle = dropIdle;
                r.VoltageDropAlarm = dropAlarm;
                // A spur's drop is counted from the panel to the spur's far end.
                if (r.SpurVoltageDropIdle >= 0)
                {
                    r.SpurVoltageDropIdle += dropIdle;
                    r.SpurVoltageDropAlarm += dropAlarm;
                }
                maxDropIdle = Math.Max(maxDropIdle, Math.Max(dropIdle, r.SpurVoltageDropIdle));
                maxDropAlarm = Math.Max(maxDropAlarm, Math.Max(dropAlarm, r.SpurVoltageDropAlarm));
                downstreamIdle -= r.CurrentIdle;
                downstreamAlarm -= r.CurrentAlarm;
                segment = r.Device.LengthToNext;
                length += segment;
            }

            DeviceCount = devices;
            SounderDeviceCount = sounders;
            IODeviceCount = ios;
            ZMUDeviceCount = zmus;
            CableLength = length;
            VoltageDropNormal = Math.Round(maxDropIdle, VOLT_DECIMAL_PLACES);
            VoltageDropAlarm = Math.Round(maxDropAlarm, VOLT_DECIMAL_PLACES);
            VoltageDropMax = Math.Round(mLoop.Voltage - highestVoltageLow, VOLT_DECIMAL_PLACES);
            CurrentNormal = Math.Round(currentIdle, AMP_DECIMAL_PLACES);
            CurrentAlarm = Math.Round(currentAlarm, AMP_DECIMAL_PLACES);

            // Check; the first limit broken gives the message
            if (devices > mLoop.MaxDevices)
                UpdateState(false, Properties.Resources.TooManyDevices);
            else if (sounders > mLoop.MaxSounders)
                UpdateState(false, Properties.Resources.TooManySounders);
            else if (ios > mLoop.MaxIOs)
                UpdateState(false, Properties.Resources.TooManyIOs);
            else if (zmus > mLoop.MaxZMUDevices)
                UpdateState(false, Properties.Resources.TooManyZMUs);
            else if (Math.Max(currentIdle, currentAlarm) > mPanel.MaxCurrentPerLoop)
                UpdateState(false, Properties.Resources.LoopCurrentTooHigh);
            else if (mPanel.MaxLoopLength > 0 && length > mPanel.MaxLoopLength)
                UpdateState(false, Properties.Resources.LoopTooLong);
            else if (Math.Max(maxDropIdle, maxDropAlarm) > mLoop.Voltage - highestVoltageLow)
                UpdateState(false, Properties.Resources.VoltageDropTooHigh);
            else
                UpdateState(true, null);

            return results;
        }
    }
}
