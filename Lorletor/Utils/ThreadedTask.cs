/*
 * Runs the subclass's xProcess on its own thread and lets other threads watch it. The worker
 * reports through the protected xRecord*, xStart* and result methods, which update a shared
 * status, a log list and a result under one lock; callers read copies through Status, TakeLogs and
 * Result. Cancellation is cooperative: Stop or StopAsync set a flag in mShouldEnd that the worker
 * checks through xEnsureShouldContinue, and Stop waits for the thread, aborting it only when the
 * wait runs out. Start calls Stop first, so a previous run is ended or aborted before a new thread
 * starts.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using Lorletor.Utils.Properties;

namespace Lorletor.Utils
{
    public abstract class ThreadedTask : IDisposable
    {
        /// <summary>
        /// 3,600,000 ms = 60 × 60 × 1000, one hour.
        /// </summary>
        protected const int MAX_WAIT_TIME_MS = 3600000;

        /// <summary>
        /// Cancel flag and reason shared by callers and the worker; Stop resets it after the thread
        /// ends.
        /// </summary>
        protected ThreadCom mShouldEnd = new ThreadCom();

        /// <summary>
        /// Lock used around reads and writes of mLogEntries, mStatus and mResult.
        /// </summary>
        private string mPublicGate = "";

        private Thread mThread;

        private List<LogEntry> mLogEntries = new List<LogEntry>();

        /// <summary>
        /// Starts as Idle, reported as done, with an empty Status text until a record call passes
        /// one.
        /// </summary>
        private CurrentStatus mStatus = new CurrentStatus(Resources.Idle, "", ActionDetail.ENTRYTYPE.StageDone);

        private TaskResult mResult;

        public bool IsBusy
        {
            // False before the first Start and once the worker has returned or been aborted.
            get { return mThread != null && mThread.IsAlive; }
        }

        public List<LogEntry> TakeLogs
        {
            get
            {
                // Swaps in a new list under the lock, so each entry is handed out once and the
                // caller owns the returned list; a second call with no new records returns an
                // empty list.
                lock (mPublicGate)
                {
                    List<LogEntry> logs = mLogEntries;
                    mLogEntries = new List<LogEntry>();
                    return logs;
                }
            }
        }

        public CurrentStatus Status
        {
            get
            {
                lock (mPublicGate)
                {
                    // A copy, so the caller's view can't change while the worker keeps updating
                    // mStatus.
                    return new CurrentStatus(mStatus);
                }
            }
        }

        public TaskResult Result
        {
            get
            {
                lock (mPublicGate)
                {
                    // Null from Start until the worker records a result.
                    return mResult;
                }
            }
        }

        protected abstract void xProcess();

        public ThreadedTask()
        {

        }

        public void Start()
        {
            // Waits for or aborts any running worker and resets the cancel flag, so the new thread
            // does not start already cancelled.
            Stop(STOPREASON.Cancel); // ensure we don't have another thread presently a-going

            mResult = null;
            mThread = new Thread(xProcess);
            mThread.Start();
        }

        public void StopAsync(STOPREASON reason)
        {
            // Only sets the flag; the worker ends at its next check, and the flag stays set until
            // the next Stop resets it.
            mShouldEnd.Cancel((int)reason);
        }

        public void Stop(STOPREASON reason)
        {
            if (mThread == null)
                return; // no op then

            // quick signal
            mShouldEnd.Cancel((int)reason);

            // this will wait 1 hour maximum before aborting the thread
            if (!mThread.Join(MAX_WAIT_TIME_MS))
                mThread.Abort();

            // reset so next iteration can be done properly
            mShouldEnd.Reset();
        }

        /// <summary>
        /// Cancels and waits like Stop, so disposing a busy task can block for up to an hour.
        /// </summary>
        public virtual void Dispose()
        {
            // Rough cleanup - Main thing is to avoid access violations...
            Stop(STOPREASON.Cancel);
        }

        protected bool xShouldEnd
        {
            get { return mShouldEnd.IsCancelled; }
        }

        protected bool xShouldContinue
        {
            get { return !mShouldEnd.IsCancelled; }
        }

        protected void xEnsureShouldContinue()
        {
            // The int given to Cancel comes back cast to the enum, so handlers can tell Cancel
            // from Success; the message is the UserCancelled text either way.
            if (mShouldEnd.IsCancelled)
                throw new ExceptionStopped((STOPREASON)mShouldEnd.CancelReason); // ensure thread aborts
        }

        protected class ExceptionStopped : Exception
        {
            public readonly STOPREASON Reason;
            public ExceptionStopped(STOPREASON reason) : base(Resources.UserCancelled) { Reason = reason; }
        }

        public enum STOPREASON : int
        {
            /// <summary>
            /// Passed through mShouldEnd as ints.
            /// </summary>
            Cancel = 1,
            Success = 2
        }

        /// <summary>
        /// Action text plus detail, and whether that action is in progress or finished.
        /// </summary>
        public class ActionDetail
        {
            public string Action;
            public string Detail;
            public ENTRYTYPE EntryType;

            public ActionDetail(string action, string detail, ENTRYTYPE entryType)
            {
                Action = action;
                Detail = detail;
                EntryType = entryType;
            }

            public ActionDetail(ActionDetail rhs)
            {
                Action = rhs.Action;
                Detail = rhs.Detail;
                EntryType = rhs.EntryType;
            }

            /// <summary>
            /// Action "Reading" with detail "file" gives "Reading: file" when done and "Reading:
            /// file..." while trying; an empty action gives "".
            /// </summary>
            public override string ToString()
            {
                if (String.IsNullOrEmpty(Action))
                    return "";

                if (EntryType == ENTRYTYPE.StageDone)
                {
                    if (String.IsNullOrEmpty(Detail))
                        return Action;
                    else
                        return Action + ": " + Detail;
                }
                else
                {
                    if (String.IsNullOrEmpty(Detail))
                        return Action + "...";
                    else
                        return Action + ": " + Detail + "...";
                }
            }

            public enum ENTRYTYPE : int
            {
                TryingStage,
                StageDone
            }
        }

        public class LogEntry : ActionDetail
        {
            public DateTime Time;

            public LogEntry(string action, string detail, ENTRYTYPE entryType)
                : base(action, detail, entryType)
            {
                // Stamped with local time when the entry is recorded.
                Time = DateTime.Now;
            }
        }

        /// <summary>
        /// Progress snapshot: the latest action and detail, a separate Status headline that changes
        /// only when a status text is passed, and stage and step counters.
        /// </summary>
        public class CurrentStatus : ActionDetail
        {
            public string Status = "";

            /// <summary>
            /// The step ID rises on every stage and step change, the stage ID on every stage
            /// change, so two snapshots with equal counts can still be told apart.
            /// </summary>
            private int mCurrentStepID;
            private int mCurrentStageID;

            private int mStepDone;
            private int mStepTotal;

            private int mStageDone;
            private int mStageTotal;

            public ENTRYTYPE StatusType;
            public bool ShowSteps = true;
            public bool SuccessfulActive;

            public CurrentStatus(string action, string detail, ENTRYTYPE entryType)
                : base(action, detail, entryType)
            {

            }

            /// <summary>
            /// Copies every field, so the copy shares no mutable state with the original.
            /// </summary>
            public CurrentStatus(CurrentStatus rhs)
                : base(rhs)
            {
                mCurrentStepID = rhs.mCurrentStepID;
                mCurrentStageID = rhs.mCurrentStageID;
                mStepDone = rhs.mStepDone;
                mStepTotal = rhs.mStepTotal;
                mStageDone = rhs.mStageDone;
                mStageTotal = rhs.mStageTotal;
                Status = rhs.Status;
                StatusType = rhs.StatusType;
                ShowSteps = rhs.ShowSteps;
                SuccessfulActive = rhs.SuccessfulActive;
            }

            public int StepDone { get { return mStepDone; } }
            public int StepTotal { get { return mStepTotal; } }
            public int StageDone { get { return mStageDone; } }
            public int StageTotal { get { return mStageTotal; } }

            public int CurrentStepID { get { return mCurrentStepID; } }
            public int CurrentStageID { get { return mCurrentStageID; } }

            /// <summary>
            /// Counts only; the IDs keep rising.
            /// </summary>
            public void ClearAllStages()
            {
                mStepDone = 0;
                mStepTotal = 0;
                mStageDone = 0;
                mStageTotal = 0;
            }

            /// <summary>
            /// Sets the totals and restarts both counts at zero, whatever they were.
            /// </summary>
            public void StartFirstStage(int totalSteps, int totalStages)
            {
                mCurrentStageID++;
                mCurrentStepID++; // so we won't get conflict with STAGE ID

                mStageDone = 0;
                mStageTotal = totalStages;

                mStepDone = 0;
                mStepTotal = totalSteps;
            }

            public void StartNextStage(int totalSteps)
            {
                // At stage 1 of 3 this starts stage 2 with the given step total.
                StartStage(mStageDone + 1, totalSteps);
            }

            public void StartStage(int stageDone, int totalSteps) // start a stage withint the current stage.
            {
                // Repeating the current stage number changes nothing, not even the step total.
                if (stageDone != mStageDone)
                {
                    mCurrentStageID++;
                    mCurrentStepID++; // so we won't get conflict with STAGE ID

                    mStageDone = stageDone;
                    // Clamped: with 3 stages, StartStage(5, 10) gives stage 3, and since that is
                    // the last stage the steps show 10 of 10.
                    if (mStageDone > mStageTotal)
                        mStageDone = mStageTotal;

                    mStepTotal = totalSteps;
                    if (mStageDone == mStageTotal)
                        mStepDone = mStepTotal;
                    else
                        mStepDone = 0;
                }
            }

            public void StartNextStep()
            {
                StartStep(mStepDone + 1);
            }

            public void StartStep(int stepDone)
            {
                // Repeating the current step is a no-op; a step past the total is clamped, so
                // StartNextStep at 4 of 4 stays at 4 but still raises the step ID.
                if (stepDone != mStepDone)
                {
                    mCurrentStepID++;

                    mStepDone = stepDone;
                    if (mStepDone > mStepTotal)
                        mStepDone = mStepTotal;
                }
            }

            public void CompleteAllStages()
            {
                mStepDone = mStepTotal;
                mStageDone = mStageTotal;
            }

            public override string ToString()
            {
                // Uses Status and StatusType rather than Action and EntryType, but the Detail of
                // the latest action; an empty Status gives "".
                if (String.IsNullOrEmpty(Status))
                    return "";

                if (StatusType == ENTRYTYPE.StageDone)
                {
                    if (String.IsNullOrEmpty(Detail))
                        return Status;
                    else
                        return Status + ": " + Detail;
                }
                else
                {
                    if (String.IsNullOrEmpty(Detail))
                        return Status + "...";
                    else
                        return Status + ": " + Detail + "...";
                }
            }
        }

        /// <summary>
        /// The constructor sets exactly one of the two fields; the other stays null.
        /// </summary>
        public class TaskResult
        {
            public readonly object SuccessResult;
            public readonly object FailureResult;
            public TaskResult(bool success, object result)
            {
                if (success)
                    SuccessResult = result;
                else
                    FailureResult = result;
            }
        }

        protected void xShowSteps(bool val)
        {
            lock (mPublicGate)
            {
                mStatus.ShowSteps = val;
            }
        }

        protected void xSetSuccessfulButStillActive()
        {
            lock (mPublicGate)
            {
                mStatus.SuccessfulActive = true;
            }
        }

        protected void xClearAllStages()
        {
            lock (mPublicGate)
            {
                mStatus.ClearAllStages();
            }
        }

        /// <summary>
        /// Each of these wrappers takes the lock before changing mStatus, because Status copies it
        /// from other threads.
        /// </summary>
        protected void xStartFirstStage(int totalSteps, int totalStages)
        {
            lock (mPublicGate)
            {
                mStatus.StartFirstStage(totalSteps, totalStages);
            }
        }

        protected void xStartNextStage(int totalSteps)
        {
            lock (mPublicGate)
            {
                mStatus.StartNextStage(totalSteps);
            }
        }

        protected void xStartStage(int stageDone, int totalSteps)
        {
            lock (mPublicGate)
            {
                mStatus.StartStage(stageDone, totalSteps);
            }
        }

        protected void xStartNextStep()
        {
            lock (mPublicGate)
            {
                mStatus.StartNextStep();
            }
        }

        protected void xStartStep(int stepDone)
        {
            lock (mPublicGate)
            {
                mStatus.StartStep(stepDone);
            }
        }

        protected void xCompleteAllStages()
        {
            lock (mPublicGate)
            {
                mStatus.CompleteAllStages();
            }
        }

        protected void xRecordTry(string action)
        {
            // Each xRecordTry and xRecordDone overload updates the status and appends a log entry,
            // each under its own lock, so a reader may briefly see one without the other.
            xRecordStatus(action, String.Empty, ActionDetail.ENTRYTYPE.TryingStage, null);
            xRecordLog(action, String.Empty, ActionDetail.ENTRYTYPE.TryingStage);
        }

        protected void xRecordTry(string action, string detail)
        {
            xRecordStatus(action, detail, ActionDetail.ENTRYTYPE.TryingStage, null);
            xRecordLog(action, detail, ActionDetail.ENTRYTYPE.TryingStage);
        }

        /// <summary>
        /// Passing status also replaces the Status headline; the shorter overloads pass null and
        /// leave it.
        /// </summary>
        protected void xRecordTry(string action, string detail, string status)
        {
            xRecordStatus(action, detail, ActionDetail.ENTRYTYPE.TryingStage, status);
            xRecordLog(action, detail, ActionDetail.ENTRYTYPE.TryingStage);
        }

        protected void xRecordDone(string action)
        {
            xRecordStatus(action, String.Empty, ActionDetail.ENTRYTYPE.StageDone, null);
            xRecordLog(action, String.Empty, ActionDetail.ENTRYTYPE.StageDone);
        }

        protected void xRecordDone(string action, string detail)
        {
            xRecordStatus(action, detail, ActionDetail.ENTRYTYPE.StageDone, null);
            xRecordLog(action, detail, ActionDetail.ENTRYTYPE.StageDone);
        }

        protected void xRecordDone(string action, string detail, string status)
        {
            xRecordStatus(action, detail, ActionDetail.ENTRYTYPE.StageDone, status);
            xRecordLog(action, detail, ActionDetail.ENTRYTYPE.StageDone);
        }

        /// <summary>
        /// Replaces any result recorded earlier in this run.
        /// </summary>
        protected void xRecordResultSuccess(object result)
        {
            lock (mPublicGate)
            {
                mResult = new TaskResult(true, result);
            }
        }

        /// <summary>
        /// SerialTransfer passes the exception message string here.
        /// </summary>
        protected void xRecordResultFailure(object result)
        {
            lock (mPublicGate)
            {
                mResult = new TaskResult(false, result);
            }
        }

        private void xRecordLogTry(string action, string detail)
        {
            xRecordLog(action, detail, ActionDetail.ENTRYTYPE.TryingStage);
        }

        private void xRecordLogDone(string action, string detail)
        {
            xRecordLog(action, detail, ActionDetail.ENTRYTYPE.StageDone);
        }

        private void xRecordLog(string action, string detail, ActionDetail.ENTRYTYPE type)
        {
            lock (mPublicGate)
            {
                // Entries pile up until TakeLogs is read.
                LogEntry newEntry = new LogEntry(action, detail, type);
                mLogEntries.Add(newEntry);
            }
        }

        private void xRecordStatusTry(string action, string detail, string status)
        {
            xRecordStatus(action, detail, ActionDetail.ENTRYTYPE.TryingStage, status);
        }

        private void xRecordStatusDone(string action, string detail, string status)
        {
            xRecordStatus(action, detail, ActionDetail.ENTRYTYPE.StageDone, status);
        }

        private void xRecordStatus(string action, string detail, ActionDetail.ENTRYTYPE type, string status)
        {
            lock (mPublicGate)
            {
                mStatus.Action = action;
                mStatus.Detail = detail;
                mStatus.EntryType = type;

                // Null leaves the headline text and its type as they were, so the headline can lag
                // behind the latest action.
                if (status != null)
                {
                    mStatus.Status = status;
                    mStatus.StatusType = type;
                }
            }
        }
    }
}
