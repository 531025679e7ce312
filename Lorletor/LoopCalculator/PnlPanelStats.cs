/*
 * Shows a panel's power budget. Calculate sums the panel's base, loop, auxiliary board and
 * conventional sounder currents for idle and alarm, works out the battery power needed, writes
 * each figure into a label and then sets the status banner. Each numeric property keeps its value
 * only as label text, so its getter parses the shown text back, rounding included. The constructor
 * runs InitializeComponent before touching any property, because the labels exist only after it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Lorletor.LoopCalculator;

namespace Lorletor.LoopCalculator
{
    public partial class PnlPanelStats : UserControl
    {
        /// <summary>
        /// Digits kept by Math.Round for battery power, battery maximum and sounder current; with
        /// the default midpoint rule 1.2345 becomes 1.234.
        /// </summary>
        private const int DECIMAL_PLACES = 3;
        private Panel mPanel;
        
        private int mBatteryStandbyTimeHours;
        private int mBatteryAlarmTimeMins;

        #region CONSTRUCTORS
        public PnlPanelStats(Panel p)
        {
            // Stored first because Title and Calculate both read the panel; a null panel fails at
            // the Title assignment.
            mPanel = p;

            InitializeComponent();

            // The zero assignments below give the parsing getters numeric text to read before
            // Calculate first runs.
            Title = mPanel.Name;
            BatteryPower = 0;
            BatteryMax = 0;
            ConvSounderCurrent = 0;            
            // Starts in the OK state, which sets the LimeGreen colour that IsOK tests for.
            UpdateState(true, "");
        }
        #endregion

        #region PROPERTIES
        public string Title
        {
            get { return grpTitle.Text; }
            set { grpTitle.Text = value; }
        }

        public decimal BatteryPower
        {
            // Returns the value as ToString wrote it into the label; text that is not a number
            // makes Convert.ToDecimal throw.
            get { return Convert.ToDecimal(txtBatteryPower.Text); }
            set { txtBatteryPower.Text = value.ToString(); }
        }

        public decimal BatteryMax
        {
            get { return Convert.ToDecimal(txtBatteryMax.Text); }
            set { txtBatteryMax.Text = value.ToString(); }
        }

        /// <summary>
        /// Filled from the panel settings by Calculate; setting it changes nothing on screen.
        /// </summary>
        public int BatteryStandbyTimeHours
        {
            get { return mBatteryStandbyTimeHours; }
            set
            {
                mBatteryStandbyTimeHours = value;
            }
        }

        public int BatteryAlarmTimeMins
        {
            get { return mBatteryAlarmTimeMins; }
            set
            {
                mBatteryAlarmTimeMins = value;
            }
        }

        /// <summary>
        /// Total loop plus base unit idle current
        /// </summary>
        public decimal CurrentTotalIdle
        {
            get { return Convert.ToDecimal(txtTotalCurrentIdle.Text); }
            set { txtTotalCurrentIdle.Text = value.ToString(); }
        }

        /// <summary>
        /// Base unit only 
        /// </summary>
        public decimal CurrentPanelIdle
        {
            get { return Convert.ToDecimal(txtPanelCurrentIdle.Text); }
            set { txtPanelCurrentIdle.Text = value.ToString(); }
        }

        public decimal CurrentAuxBoardIdle
        {
            get { return Convert.ToDecimal(txtAuxBoardCurrentIdle.Text); }
            set { txtAuxBoardCurrentIdle.Text = value.ToString(); }
        }

        /// <summary>
        /// Loops only
        /// </summary>
        public decimal CurrentLoopsIdle
        {
            get { return Convert.ToDecimal(txtLoopsCurrentIdle.Text); }
            set { txtLoopsCurrentIdle.Text = value.ToString(); }
        }

        /// <summary>
        /// Total loop plus base unit alarm current
        /// </summary>
        public decimal CurrentTotalAlarm
        {
            get { return Convert.ToDecimal(txtTotalCurrentAlarm.Text); }
            set { txtTotalCurrentAlarm.Text = value.ToString(); }
        }

        /// <summary>
        /// Base unit only
        /// </summary>
        public decimal CurrentPanelAlarm
        {
            get { return Convert.ToDecimal(txtPanelCurrentAlarm.Text); }
            set { txtPanelCurrentAlarm.Text = value.ToString(); }
        }

        public decimal CurrentAuxBoardAlarm
        {
            get { return Convert.ToDecimal(txtAuxBoardCurrentAlarm.Text); }
            set { txtAuxBoardCurrentAlarm.Text = value.ToString(); }
        }

        /// <summary>
        /// Loops only
        /// </summary>
        public decimal CurrentLoopsAlarm
        {
            get { return Convert.ToDecimal(txtLoopsCurrentAlarm.Text); }
            set { txtLoopsCurrentAlarm.Text = value.ToString(); }
        }

        public decimal ConvSounderCurrent
        {
            get { return Convert.ToDecimal(txtConvSounderCurrent.Text); }
            set { txtConvSounderCurrent.Text = value.ToString(); }
        }

        public bool IsOK
        {
            // True only for the exact colour UpdateState sets on success; the red failure colour
            // or any other background counts as not OK.
            get { return lblStatus.BackColor == Color.LimeGreen; }
        }

        public string Message
        {
            get { return lblStatus.Text; }
        }

        public Panel PanelSettings
        {
            get { return mPanel; }
        }

        #endregion

        /// <summary>
        /// Sets the status banner's colour, text and font, which IsOK and Message read back.
        /// </summary>
        public void UpdateState(bool ok, string notOKReason)
        {
            if (ok)
            {
                lblStatus.BackColor = Color.LimeGreen;
                lblStatus.ForeColor = Color.Black;
                // On success the reason argument is ignored and the OK resource text is shown, in
                // a larger font than failure messages.
                lblStatus.Text = Properties.Resources.OK;
                lblStatus.Font = new Font("Microsoft Sans Serif", 18, FontStyle.Bold);
            }
            else
            {
                lblStatus.BackColor = Color.Red;
                lblStatus.ForeColor = Color.Black;
                lblStatus.Text = notOKReason;
                lblStatus.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Calculates the power required for the panel
        /// </summary>
        public void Calculate(PnlLoopStats[] loopCalcs)
        {
            //// Idle values
            decimal PanelIdle = mPanel.AmpsRequirementStandby;
            // Each loop control adds its normal current; an empty array gives zero, while a null
            // array throws in the foreach.
            decimal LoopsIdle = 0; foreach (PnlLoopStats s in loopCalcs) { LoopsIdle += s.CurrentNormal; }
            int SounderCount = 0;
            decimal SounderCurrentTotal = 0;
            // Sounder current counts only toward the alarm total, each entry weighted by its
            // Count.
            foreach (Device d in mPanel.ConvSounders)
            {
                SounderCount += d.Count;
                SounderCurrentTotal += d.AlarmCurrent * d.Count;
            }
            decimal ATBCurrentIdle = 0;
            decimal ATBCurrentAlarm = 0;
            foreach (Device d in mPanel.AuxBoards)
            {
                // Auxiliary boards draw current in both states, so they feed both totals; two
                // boards at 0.05 idle add 0.1.
                ATBCurrentIdle += d.IdleCurrent * d.Count;
                ATBCurrentAlarm += d.AlarmCurrent * d.Count;
            }
            decimal IdleTotal = PanelIdle + LoopsIdle + ATBCurrentIdle;

            //// Alarm values
            decimal PanelAlarm = mPanel.AmpsRequirementAlarm;
            decimal LoopsAlarm = 0; foreach (PnlLoopStats s in loopCalcs) { LoopsAlarm += s.CurrentAlarm; }
            decimal AlarmTotal = PanelAlarm + LoopsAlarm + ATBCurrentAlarm + SounderCurrentTotal;

            // Idle total times standby hours, divided by one hundredth of the battery capacity,
            // which is first clamped to at least 1.
            decimal BatteryStandbyPower = (1 / (Math.Max(1, mPanel.BatteryCapacity) / 100)) * IdleTotal * (decimal)mPanel.BatteryStandbyTimeHours;
            // Minutes are cast to decimal before dividing by 60 so part hours survive: 30 minutes
            // at an alarm total of 2 gives 1.75 × 2 × 0.5 = 1.75.
            decimal BatteryAlarmPower = 1.75m * AlarmTotal * ((decimal)mPanel.BatteryAlarmTimeMins / 60);

            // Update properties
            BatteryStandbyTimeHours = mPanel.BatteryStandbyTimeHours;
            BatteryAlarmTimeMins = mPanel.BatteryAlarmTimeMins;
            // BatteryPower and BatteryMax are rounded here and read back from label text in the
            // check below, so the comparison uses the shown three-decimal values.
            BatteryPower = Math.Round(BatteryStandbyPower + BatteryAlarmPower, DECIMAL_PLACES);
            BatteryMax = Math.Round(mPanel.MaxBatteryPower, DECIMAL_PLACES);
            ConvSounderCurrent = Math.Round(SounderCurrentTotal, DECIMAL_PLACES);

            // These currents are shown unrounded, unlike the three values above.
            CurrentPanelIdle = PanelIdle;
            CurrentAuxBoardIdle = ATBCurrentIdle;
            CurrentLoopsIdle = LoopsIdle;
            CurrentTotalIdle = IdleTotal;
            CurrentPanelAlarm = PanelAlarm;
            CurrentAuxBoardAlarm = ATBCurrentAlarm;
            CurrentLoopsAlarm = LoopsAlarm;
            CurrentTotalAlarm = AlarmTotal;

            // Check
            if (SounderCurrentTotal > mPanel.MaxCurrentSounders)
            {
                // Sounder overload is tested first, so when both limits are exceeded only its
                // message appears.
                UpdateState(false, Properties.Resources.SoundersCurrentTooHigh);
            }
            else if (BatteryPower > BatteryMax)
            {
                UpdateState(false, Properties.Resources.BatteryPowerTooHigh);
            }
            else
            {
                // Null is fine here because the success branch never reads the reason.
                UpdateState(true, null);
            }
        }
    }
}
