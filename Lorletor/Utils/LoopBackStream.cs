/*
 * Connects two in-memory Stream endpoints so that bytes written to one can be read from the other,
 * in both directions. Each direction is a byte queue paired with a semaphore whose count tracks
 * the queued bytes. Write enqueues and then releases the semaphore, and reads wait on it once per
 * byte before dequeuing. TimeOut is shared by both endpoints and bounds each wait in milliseconds;
 * -1 waits forever.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;

namespace Lorletor.Utils {
	public class LoopBackStream {
		public int TimeOut=-1;

		private LoopBackEndPoint a;
		private LoopBackEndPoint b;

		public Stream EndPointA { get { return a; } }
		public Stream EndPointB { get { return b; } }

		private class LoopBackEndPoint : Stream {
			private Queue<byte> writeBuf;
			private Semaphore writeSem;
			private Queue<byte> readBuf;
			private Semaphore readSem;
			private LoopBackStream parent;

			public LoopBackEndPoint(Queue<byte> writebuf, Queue<byte> readbuf, Semaphore ws, Semaphore rs, LoopBackStream par) {
				writeBuf = writebuf;
				writeSem = ws;
				readBuf = readbuf;
				readSem = rs;
				parent = par;
			}

			public override bool CanRead { get { return true; } }
			public override bool CanSeek { get { return false; } }
			public override bool CanWrite { get { return true; } }

			public override void Flush() {}
			/// <summary>
			/// Length, Position, Seek and SetLength throw; the Obsolete error flag only rejects
			/// calls made through the endpoint type, while calls through Stream compile and throw
			/// at run time.
			/// </summary>
			[Obsolete("Not implemented.", true)]
			public override long Length { get { throw new Exception("The method or operation is not implemented."); } }
			[Obsolete("Not implemented.", true)]
			public override long Position {
				get { throw new Exception("The method or operation is not implemented."); }
				set { throw new Exception("The method or operation is not implemented."); }
			}

			public override int Read(byte[] buffer, int offset, int count) {
				// Only bytes already queued are read, but when nothing is waiting the call
				// blocks for at least one byte.
				lock (readBuf) count = Math.Min(count, Math.Max(readBuf.Count, 1));
				int i = 0;
				// Each byte waits up to TimeOut; with three bytes queued a request for ten returns
				// 3, and if the first wait times out the result is 0.
				for (; i < count && readSem.WaitOne(parent.TimeOut); i++)
					lock (readBuf) buffer[offset + i] = readBuf.Dequeue();
				return i;
			}

			[Obsolete("Not implemented.", true)]
			public override long Seek(long offset, SeekOrigin origin) {
				throw new Exception("The method or operation is not implemented.");
			}

			[Obsolete("Not implemented.", true)]
			public override void SetLength(long value) {
				throw new Exception("The method or operation is not implemented.");
			}

			/// <summary>
			/// All bytes are enqueued under the lock before a single Release of count, so the
			/// semaphore never admits a reader before its byte is queued.
			/// </summary>
			public override void Write(byte[] buffer, int offset, int count) {
				lock (writeBuf) {
					for (int i = 0; i < count; ++i)
						writeBuf.Enqueue(buffer[offset + i]);
					writeSem.Release(count);
				}
			}

			static Random r = new Random(0);
			public override int ReadByte() {
					// Unlike Read, a timed-out wait here raises IOException rather than returning
					// a short count.
					if (readSem.WaitOne(parent.TimeOut)) {
						lock (readBuf) {
							int ret = readBuf.Dequeue();
							return ret;
						}
					} else throw new IOException("Timedout");
			}
		}

		private Queue<byte> aToB = new Queue<byte>();
		private Semaphore sAtoB = new Semaphore(0, int.MaxValue);
		private Queue<byte> bToA = new Queue<byte>();
		private Semaphore sBtoA = new Semaphore(0, int.MaxValue);

		/// <summary>
		/// A writes into aToB, which B reads, and B writes into bToA, which A reads, so each
		/// endpoint's write side is the other's read side.
		/// </summary>
		public LoopBackStream() {
			a = new LoopBackEndPoint(aToB, bToA, sAtoB, sBtoA, this);
			b = new LoopBackEndPoint(bToA, aToB, sBtoA, sAtoB, this);
		}
	}
}
