using System;
using System.IO;
using System.Runtime.InteropServices;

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

        public readonly string PortName;
        public readonly FileStream Master;

        public Pty()
        {
            Master = new FileStream("/dev/ptmx", FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            int fd = (int)Master.SafeFileHandle.DangerousGetHandle();
            if (grantpt(fd) != 0 || unlockpt(fd) != 0)
                throw new IOException("No pseudo-terminal");
            PortName = Marshal.PtrToStringAnsi(ptsname(fd));
        }

        public byte[] Read(int count)
        {
            byte[] b = new byte[count];
            for (int n = 0; n < count; )
                n += Master.Read(b, n, count - n);
            return b;
        }

        public void Write(byte[] b) { Master.Write(b, 0, b.Length); Master.Flush(); }

        public void Dispose() { Master.Dispose(); }
    }
}
