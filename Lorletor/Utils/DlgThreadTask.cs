/*
 * Runs a ThreadedTask behind a progress dialog. When the form is shown it starts the task and the
 * update timer. Each timer tick reads the task's status, moves its pending log entries into the
 * read-only output box and refreshes the step and stage bars. Once the task is no longer busy, the
 * tick stops the timer and sets DialogResult from the result's FailureResult. Cancel and closing
 * call Stop on a busy task, while OK only requests a successful stop and leaves the tick to finish
 * up.
 */
using System;
using System.Windows.Forms;
using Lorletor.Utils.Properties;
using System.Drawing;

namespace Lorletor.Utils
{
    /// <summary>
    /// Provides a dialog and threading services to run a specific threaded task.
    /// </summary>
    public partial class DlgThreadTask : Form
    {
        private ThreadedTask mTask;
        private bool mOKClicked;
        /// <summary>
        /// Status from the previous tick, used to detect a stage change or a reset; it is null on
        /// the first tick.
        /// </summary>
        private ThreadedTask.CurrentStatus mCurrentStatus;

        /// <summary>
        /// Gets or sets the title of this dialog
        /// </summary>
        public string Title { get { return Text; } set { Text = lblTitle.Text = value; } }

        /// <summary>
        /// Gets or sets the icon that is displayed in the top right hand corner
        /// </summary>
        public Image TaskIcon { get { return imgIcon.Image; } set { imgIcon.Image = value; } }

        /// <summary>
        /// Set by every appended line and cleared by xFinishedAppending, so the box scrolls at most
        /// once per tick however many lines arrive.
        /// </summary>
        bool mMoveToEndReq = true;

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            ThreadedTask.CurrentStatus previousStatus = mCurrentStatus;
            mCurrentStatus = mTask.Status;
            lblStatus.Text = mCurrentStatus.ToString();
          
            try
            {
                foreach (ThreadedTask.LogEntry e1 in mTask.TakeLogs)
                {
                    xAppendLogEntry(e1.ToString());
                }

                // The bars are moved only when step visibility changes: the stage bar drops to 34
                // to make room for the step bar, and returns to 5 without it.
                if (progStep.Visible != mCurrentStatus.ShowSteps)
                {
                    if (mCurrentStatus.ShowSteps)
                    {
                        lblStage.Top = 34; progStage.Top = 34;
                        lblStep.Visible = true;
                        progStep.Visible = true;
                    }
                    else
                    {
                        lblStep.Visible = false;
                        progStep.Visible = false;
                        lblStage.Top = 5; progStage.Top = 5;
                    }
                }

                // If the stage ID changed, or the stage total changed or its done count went
                // backwards while the bar wasn't full, both bars are filled and the tick returns
                // early, so finished work shows 100% first. Example: stage at 3 of 5 and new
                // status 0 of 8 shows 100% now and 0 of 8 on the next tick.
                bool recalled = false;
                if (previousStatus != null)
                {
                    if (mCurrentStatus.CurrentStageID != previousStatus.CurrentStageID)
                    {
                        if (progStep.Value < progStep.Maximum)
                        {
                            progStep.Value = progStep.Maximum;
                            recalled = true;
                        }
                    }
                    if (progStage.Value < progStage.Maximum)
                    {
                        if (mCurrentStatus.StageTotal != progStage.Maximum || mCurrentStatus.StageDone < progStage.Value)
                        {
                            progStep.Value = progStep.Maximum;
                            progStage.Value = progStage.Maximum;
                            recalled = true;
                        }
                    }
                }
                if (recalled) { xUpdateStepStageText(); return; }

                // Maximum is set before Value so the new Value is checked against the new range;
                // ProgressBar throws for a Value outside it.
                progStep.Maximum = mCurrentStatus.StepTotal;
                progStep.Value = mCurrentStatus.StepDone;
                progStage.Maximum = mCurrentStatus.StageTotal;
                progStage.Value = mCurrentStatus.StageDone;

                xUpdateStepStageText();

                // mOKClicked keeps the button from reappearing after it has been pressed once.
                if (mCurrentStatus.SuccessfulActive && !btOK.Visible && !mOKClicked)
                {
                    btOK.Visible = true;
                    btOK.Enabled = true;
                }

                // Checking Enabled keeps the constructor's tick, made before the task starts and
                // so while it isn't busy, from being taken as completion.
                if (!mTask.IsBusy && tmrUpdate.Enabled)
                {
                    // task has finished
                    tmrUpdate.Stop();
                    xAppendLogEntry(Properties.Resources.Complete);
                    // A string FailureResult is shown as a warning and gives Cancel; any other
                    // value, null included, gives OK.
                    if (mTask.Result.FailureResult is string)
                    {
                        MessageBox.Show(this, mTask.Result.FailureResult as string, Resources.TransferFailed, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        DialogResult = DialogResult.Cancel;
                    }
                    else
                    {
                        DialogResult = DialogResult.OK;
                    }
                }
            }
            finally
            {
                // Runs on the early return too, so lines appended in this tick are scrolled into
                // view.
                xFinishedAppending();
            }
        }

        private void xUpdateStepStageText()
        {
            // A zero maximum shows the "none" text, which also keeps xToPercent from dividing by
            // zero.
            if (progStep.Maximum == 0)
                lblStep.Text = Properties.Resources.CurrentRecordPercentNone;
            else
                lblStep.Text = string.Format(Properties.Resources.CurrentRecordPercent, xToPercent(progStep.Value, progStep.Maximum));

            if (progStage.Maximum == 0)
                lblStage.Text = Properties.Resources.TotalRecordsPercentNone;
            else
                lblStage.Text = string.Format(Properties.Resources.TotalRecordsPercent, xToPercent(progStage.Value, progStage.Maximum));
        }

        private void xAppendLogEntry(string line)
        {
            txtOutput.AppendText(line + Environment.NewLine);
            mMoveToEndReq = true;
        }
        private void xFinishedAppending()
        {
            if (mMoveToEndReq)
            {
                mMoveToEndReq = false;
                txtOutput.SelectionStart = txtOutput.Text.Length;
                txtOutput.ScrollToCaret();
            }
        }

        private decimal xToPercent(int value, int max)
        {
            // Decimal rounding here goes to even: 1 of 40 is 2.5 and shows 2, while 1 of 3 shows
            // 33.
            return Math.Round((decimal)value / (decimal)max * 100, 0);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="title"></param>
        /// <param name="icon"></param>
        /// <param name="task"></param>
        public DlgThreadTask(string title, Image icon, ThreadedTask task)
        {
            InitializeComponent();

            Title = title;
            TaskIcon = icon;
            mTask = task;
            lblStatus.Text = "";
            // Fills the labels before the dialog appears; the task itself only starts in
            // DlgThreadTask_Shown.
            tmrUpdate_Tick(null, null);
        }

        void btCancel_Click(object sender, EventArgs e)
        {
            if (mTask.IsBusy)
            {
                mTask.Stop(ThreadedTask.STOPREASON.Cancel);
                // Stopping the timer keeps a later tick from replacing the Cancel result.
                tmrUpdate.Stop();
            }
            DialogResult = DialogResult.Cancel;
        }

        private void DlgThreadTask_Shown(object sender, EventArgs e)
        {
            mTask.Start();
            tmrUpdate.Start();
        }

        private void DlgThreadTask_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mTask.IsBusy)
            {
                mTask.Stop(ThreadedTask.STOPREASON.Cancel);
                tmrUpdate.Stop();
                DialogResult = DialogResult.Cancel;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // Only requests the stop; the timer keeps polling until the task ends and then sets
            // DialogResult.
            mTask.StopAsync(ThreadedTask.STOPREASON.Success);
            mOKClicked = true;
            btOK.Enabled = false;
        }
    }
}
