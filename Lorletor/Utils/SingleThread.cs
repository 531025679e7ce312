using System;
using System.Threading;
using Lorletor.Utils.Properties;

namespace Lorletor.Utils
{
    /// <summary>
    /// Provides a single thread that can execute its own method, and handle errors.  The thread can be aborted
    /// in the case of errors.
    /// </summary> 
    public abstract class SingleThread: IDisposable
    {
        /// <summary>
        /// Stop blocks its caller for up to this long before aborting the thread.
        /// </summary>
        private const Int32 MAX_WAIT_TIME_MS = 3600000; // 1 hour
        /// <summary>
        /// The reasons why a thread might have stopped
        /// </summary>
        public enum STOPREASON
        {
            /// <summary>The thread was aborted</summary>
            Cancel = 1,
            /// <summary>The thread successfully finished()</summary>
            Success = 2
        }
        /// <summary>
        /// Provides an exception which describes that the thread has been stopped.
        /// </summary>
        protected class ExceptionStopped : Exception
        {
            /// <summary>Why the thread stopped</summary>
            public readonly STOPREASON Reason;
            /// <summary>Creates an exception from a reason</summary>
            /// <param name="reason"></param>
            public ExceptionStopped(STOPREASON reason) : base(Resources.UserCancelled) { Reason = reason; }
        }
        private Thread mThread;

        /// <summary>
        /// 0 means keep running. Otherwise it holds the STOPREASON value, which is always greater
        /// than 0.
        /// </summary>
        private Int32 mShouldEnd = 0;

        /// <summary>
        /// The code that is run within the thread.
        /// </summary> 
        protected abstract void xProcess();

        /// <summary>
        /// Tells you whether the thread is still running.
        /// </summary>
        public bool IsBusy { get { return mThread != null && mThread.IsAlive; } }

        private DateTime mStartTime = DateTime.Now;

        /// <summary>
        /// Begins the thread, clearing existing logs and stopping other processing as required.
        /// </summary>
        public virtual void Start()
        {
            // Any earlier run is stopped and waited for first. Stop also clears the flag, so the
            // new thread does not start already stopped.
            Stop(STOPREASON.Cancel);
            mThread = new Thread(xProcess);
            mStartTime = DateTime.Now;
            mThread.Start();
        }
        /// <summary>
        /// Tells the thread to stop as soon as it can, with the given reason.
        /// The reason given is the exception used if the thread needs to be aborted.
        /// </summary>
        /// <param name="reason">The reason for the stopping.</param>
        public virtual void StopAsync(STOPREASON reason)
        {
            // The flag is not cleared here. It stays set until Stop or Start runs.
            Interlocked.Exchange(ref mShouldEnd, (Int32)reason);
        }

        /// <summary>
        /// Tells the thread to stop, and waits for it to stop.
        /// </summary>
        /// <param name="reason">The reason for the stopping.</param>
        public virtual void Stop(STOPREASON reason)
        {
            if (mThread == null) return;
            Interlocked.Exchange(ref mShouldEnd, (Int32)reason);
            if (!mThread.Join(MAX_WAIT_TIME_MS))
            {
                // Abort raises ThreadAbortException inside xProcess.
                mThread.Abort();
            }
            // Cleared only after the thread has ended, so the next Start begins clean.
            mShouldEnd = 0;
        }

        /// <summary>
        /// Releases references to anything that the thread may have been using.
        /// </summary>
        public virtual void Dispose()
        {
            // Disposing waits for the thread just as Stop does.
            Stop(STOPREASON.Cancel);
        }

        /// <summary>
        /// Provides information about whether the thread has been instructed to stop or not.
        /// </summary>
        protected bool xShouldEnd { get { return mShouldEnd > 0; } }
        /// <summary>
        /// Provides information about whether the thread has not been instructed to stop.
        /// </summary>
        protected bool xShouldContinue { get { return mShouldEnd == 0; } }

        /// <summary>
        /// Whether the thread has been instructed to stop, and if so, will throw an exception
        /// will be thrown.  The ID of the exception will be the same as the reason given
        /// for the thread stopping.
        /// </summary>
        protected void xEnsureShouldContinue()
        {
            if (mShouldEnd > 0)
            {
                // The stored reason travels with the exception so handlers can tell cancel from
                // success.
                throw new ExceptionStopped((STOPREASON)mShouldEnd);
            }
        }

        /// <summary>
        /// The time that the tread was started
        /// </summary>
        /// <returns></returns>
        protected DateTime xStartTime() { return mStartTime; }
    }    
}
