/*
 * Counts login failures per remote address and reports an address as blocked once its count
 * reaches MaxFails. An entry expires FailMemoryTimeMS after its last failure while it is under the
 * limit, and BlockTimeMS after its last failure once it has reached the limit. Each public call
 * that touches the map locks the instance and prunes expired entries first. The file also defines
 * an exception for ending a thread.
 */
using System;
using System.Net;
using System.Collections.Generic;

namespace Lorletor.Utils
{
	public class Exception_ThreadShouldEnd : Exception
	{
		public Exception_ThreadShouldEnd()
		{
		}

		public Exception_ThreadShouldEnd(string message)
			: base(message)
		{
		}
	}

	public class Antihammering : IThreadSafe
	{
		public class State
		{
			public DateTime LastFailure = DateTime.Now;
			/// <summary>
			/// A new entry already counts the failure that created it.
			/// </summary>
			public int Failures = 1;
		}
		
		private Dictionary<IPAddress, State> mIPs = new Dictionary<IPAddress, State>();
		
		public int BlockTimeMS = 600000;
		public int FailMemoryTimeMS = 60000;
		public int MaxFails = 5;
		public bool IgnoreLocalConnections = true;

        public Antihammering()
        { }

        public Antihammering(bool ignoreLocalConnections)
        {
            IgnoreLocalConnections = ignoreLocalConnections;
        }

        public Antihammering(bool ignoreLocalConnections, int blockTimeMS, int failMemoryTimeMS, int maxFails)
        {
            BlockTimeMS = blockTimeMS;
            FailMemoryTimeMS = failMemoryTimeMS;
            MaxFails = maxFails;
            IgnoreLocalConnections = ignoreLocalConnections;
        }

		public void LogLoginFailure(IPAddress localIP, IPAddress remoteIP)
		{
			// Local traffic is detected by comparing the two addresses, not by checking for a
			// loopback address.
			bool isLoopBack = localIP.Equals(remoteIP);

			lock (this)
			{
				// Pruning first means a failure after an entry has expired starts the count again
				// at 1.
				xRemoveOld();

				if (isLoopBack && IgnoreLocalConnections) return;
				
				if (mIPs.ContainsKey(remoteIP))
				{
					mIPs[remoteIP].LastFailure = DateTime.Now;
					// Each failure resets the clock, so with the defaults five failures spaced
					// under 60 s apart block the address for 10 minutes after its latest failure.
					mIPs[remoteIP].Failures++;
				}
				else
				{
					mIPs[remoteIP] = new State();
				}
			}
		}

		public void LogLoginSuccess(IPAddress localIP, IPAddress remoteIP)
		{
		}
		
		public bool IsIPBlocked(IPAddress localIP, IPAddress remoteIP)
		{
			lock (this)
			{
				xRemoveOld();
                State state;
                if (!mIPs.TryGetValue(remoteIP, out state))
                    return false;
                else
                    return state.Failures >= MaxFails;
			}
		}
		
		private void xRemoveOld()
		{
			List<IPAddress> toRem = new List<IPAddress>();
			int ms;
			foreach (KeyValuePair<IPAddress, State> kvp in mIPs)
			{
				ms = (int)(DateTime.Now - kvp.Value.LastFailure).TotalMilliseconds;
				if (kvp.Value.Failures >= MaxFails)
				{
					if (ms >= BlockTimeMS)
						toRem.Add(kvp.Key);
				}
				else
				{
					if (ms >= FailMemoryTimeMS)
						toRem.Add(kvp.Key);
				}
			}
			
			foreach (IPAddress ip in toRem)
				mIPs.Remove(ip);
		}
	}
}
