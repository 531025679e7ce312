using System;
using System.Threading;

namespace Lorletor.Utils
{
    /// <summary>
    /// A cancel flag shared between threads: 0 means keep running, otherwise it holds the
    /// reason given, which is always greater than 0.
    /// </summary>
    public class ThreadCom
    {
        private Int32 mReason = 0;

        public void Cancel(int reason) { Interlocked.Exchange(ref mReason, reason); }

        public void Reset() { Interlocked.Exchange(ref mReason, 0); }

        public bool IsCancelled { get { return Thread.VolatileRead(ref mReason) > 0; } }

        public int CancelReason { get { return Thread.VolatileRead(ref mReason); } }
    }
}
