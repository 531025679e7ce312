using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// A pseudo-terminal for a test that plays the far end of a serial link: the code under test
    /// opens <see cref="PortName"/> with SerialPort, the test reads and writes <see cref="Master"/>.
    /// </summary>
    internal sealed class Pty : IDisposable
    {
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);

        public readonly string PortName;
        public readonly FileStream Master;
        private readonly int mFd;

        public Pty()
        {
            Master = new FileStream("/dev/ptmx", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            mFd = (int)Master.SafeFileHandle.DangerousGetHandle();
            if (grantpt(mFd) != 0 || unlockpt(mFd) != 0)
                throw new IOException("No pseudo-terminal");
            PortName = Marshal.PtrToStringAnsi(ptsname(mFd));
        }

        public byte[] Read(int count)
        {
            byte[] b = new byte[count];
            for (int n = 0; n < count; )
                n += Master.Read(b, n, count - n);
            return b;
        }

        /// <summary>
        /// Waits until the code under test has opened the port: SerialPort.Open turns the line's
        /// echo off (c_lflag ECHO), which the master sees in the line's settings.
        /// </summary>
        public void WaitOpened()
        {
            byte[] termios = new byte[64];
            for (int i = 0; i < 1000; i++, Thread.Sleep(5))
                if (tcgetattr(mFd, termios) == 0 && (BitConverter.ToUInt32(termios, 12) & 8) == 0)
                    return;
            throw new TimeoutException("The port was not opened.");
        }

        public void Write(byte[] b) { Master.Write(b, 0, b.Length); Master.Flush(); }

        public void Dispose() { Master.Dispose(); }
    }
}
