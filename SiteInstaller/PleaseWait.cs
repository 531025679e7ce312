using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Lorletor.Utils;

namespace Site_Installer
{
    /// <summary>
    /// Modal dialog that runs a job's Begin on a worker thread once it is shown, and closes when
    /// Begin returns. It is the job's progress, stage, log and popup provider; the worker only
    /// records what it is told and a timer shows it, so the job never touches the controls.
    /// </summary>
    public partial class PleaseWait : Form, IShowProgressBars, IDisplayStageMessages, IHandleLogFiles, IDisplayPopupMessages
    {
        /// <summary>
        /// Running until Begin ends; then Success, Failed (Begin threw) or Cancelled (the user
        /// cancelled, whatever Begin then did).
        /// </summary>
        public enum TaskStatus { Running, Success, Failed, Cancelled }

        private LongRunningTask mJob;
        private Thread mWorker;
        private LogFile mLog;
        private Exception mError;
        private bool mCancelRequested;
        private TaskStatus mStatus = TaskStatus.Running;

        // Written by the worker, read by the timer, both under mLock.
        private readonly object mLock = new object();
        private List<string> mStages = new List<string>();
        /// <summary>
        /// One {value, maximum} pair per progress bar, the innermost last.
        /// </summary>
        private List<int[]> mBars = new List<int[]>();

        public PleaseWait(LongRunningTask job)
        {
            InitializeComponent();

            mJob = job;
            Text = lblJob.Text = job.JobName;
            // Only a job that can be told to stop gets a Cancel button.
            btCancel.Enabled = job is IAmCancellable;

            job.progBar = this;
            job.stageMessages = this;
            job.logFileHandler = this;
            job.popupMessages = this;
        }

        /// <summary>
        /// The picture shown beside the job's name.
        /// </summary>
        public Image JobIcon { get { return imgIcon.Image; } set { imgIcon.Image = value; } }

        /// <summary>
        /// When set before the dialog is shown, a job that names a log file (IWriteLogFiles) has
        /// its log events written to that file in the Logs folder of the user's application data.
        /// </summary>
        public bool EnabledLogWriting { get; set; }

        public TaskStatus Status { get { lock (mLock) return mStatus; } }

        private void PleaseWait_Shown(object sender, EventArgs e)
        {
            IWriteLogFiles logged = mJob as IWriteLogFiles;
            if (EnabledLogWriting && logged != null)
            {
                mLog = new LogFile(logged.LogFileName(), Path.Combine(Application.UserAppDataPath, "Logs"));
                mLog.CreateDirIfReq();
            }

            mWorker = new Thread(xRun);
            mWorker.IsBackground = true;
            // Some jobs show message boxes from Begin.
            mWorker.SetApartmentState(ApartmentState.STA);
            mWorker.Start();
            tmrUpdate.Start();
        }

        private void xRun()
        {
            TaskStatus status;
            try
            {
                mJob.Begin();
                status = TaskStatus.Success;
            }
            catch (Exception ex)
            {
                // A job that fails (a port that times out, a panel that refuses) ends here, not in
                // an unhandled exception.
                mError = ex;
                status = TaskStatus.Failed;
            }
            lock (mLock)
                mStatus = mCancelRequested ? TaskStatus.Cancelled : status;
        }

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            string[] stages;
            int[] total = null, step = null;
            lock (mLock)
            {
                stages = mStages.ToArray();
                if (mBars.Count > 0)
                    total = (int[])mBars[0].Clone();
                if (mBars.Count > 1)
                    step = (int[])mBars[mBars.Count - 1].Clone();
            }

            // NewStage adds a line, UpdateStage rewrites the last one.
            for (int i = 0; i < stages.Length; i++)
                if (i >= lstStages.Items.Count)
                    lstStages.Items.Add(stages[i]);
                else if ((string)lstStages.Items[i] != stages[i])
                    lstStages.Items[i] = stages[i];
            if (lstStages.Items.Count > 0)
                lstStages.TopIndex = lstStages.Items.Count - 1;

            xShowBar(progTotal, total);
            xShowBar(progStep, step);

            if (!mWorker.IsAlive)
            {
                tmrUpdate.Stop();
                if (Status == TaskStatus.Failed)
                    MessageBox.Show(this, mError.Message, mJob.JobName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                DialogResult = Status == TaskStatus.Success ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        private static void xShowBar(ProgressBar bar, int[] values)
        {
            bar.Visible = values != null;
            if (values == null)
                return;
            // Maximum first: Value must stay within the range.
            bar.Maximum = Math.Max(values[1], 0);
            bar.Value = Math.Min(Math.Max(values[0], 0), bar.Maximum);
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // The dialog closes once Begin has returned.
            lock (mLock)
                mCancelRequested = true;
            btCancel.Enabled = false;
            ((IAmCancellable)mJob).Cancel();
        }

        private void PleaseWait_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The job may not be left running behind a closed dialog.
            if (mWorker != null && mWorker.IsAlive)
                e.Cancel = true;
        }

        private void PleaseWait_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mLog != null)
                mLog.Dispose();
        }

        #region Job providers (called on the worker thread)

        public void AddProgressBar(int steps)
        {
            lock (mLock)
                mBars.Add(new int[] { 0, steps });
        }

        public void ProgressMade(int step)
        {
            lock (mLock)
            {
                if (mBars.Count == 0)
                    return;
                int[] bar = mBars[mBars.Count - 1];
                bar[0] = step;
                // A nested bar that reaches its end is done, and the one it was added under
                // carries on.
                if (step >= bar[1] && mBars.Count > 1)
                    mBars.RemoveAt(mBars.Count - 1);
            }
        }

        public void ProgressTick()
        {
            lock (mLock)
                if (mBars.Count > 0)
                    ProgressMade(mBars[mBars.Count - 1][0] + 1);
        }

        public void NewStage(string stage)
        {
            lock (mLock)
                mStages.Add(stage);
        }

        public void UpdateStage(string stage)
        {
            lock (mLock)
                if (mStages.Count == 0)
                    mStages.Add(stage);
                else
                    mStages[mStages.Count - 1] = stage;
        }

        public void WriteLogEvent(string format, params object[] args)
        {
            // Some jobs pass ready-made text, which may hold braces.
            if (mLog != null)
                mLog.PrintBasic(mJob.JobName, args.Length == 0 ? format : string.Format(format, args));
        }

        public void PopupMessage(string message, string caption)
        {
            // The job waits until the message is acknowledged.
            Invoke((MethodInvoker)delegate { MessageBox.Show(this, message, caption); });
        }

        #endregion
    }
}
