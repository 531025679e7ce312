using System.Diagnostics;
using System.IO;
using System.Text;
using Lorletor.Utils;
using Xunit;

// The serial jobs against the panel stand-in (stubs/PanelStandIn) on a pseudo-terminal linked as
// /dev/ttyS<N>, N from the process id so that test runs side by side keep apart. The test host runs
// with the serial shim preloaded (Tests.csproj), as the program must.
public class SerialTests
{
    [Fact]
    public void EventLogDownloadsByXModem()
    {
        string dir = Path.GetDirectoryName(typeof(SerialTests).Assembly.Location);
        int n = 100 + Process.GetCurrentProcess().Id % 900;
        ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "PanelStandIn.exe") + "\" " + n)
        {
            UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true
        };
        psi.EnvironmentVariables.Remove("LD_PRELOAD");
        using (Process panel = Process.Start(psi))
        {
            try
            {
                Assert.Contains("ready", panel.StandardOutput.ReadLine());
                SerialOld.XModemRecvOld job = new SerialOld.XModemRecvOld("/dev/ttyS" + n);
                job.Begin();
                string log = Encoding.UTF8.GetString(job.Content);
                Assert.StartsWith("<html>", log);
                Assert.Contains("<td>Power on</td>", log);
                Assert.Equal(0, job.Content.Length % 128);

                // The first block's ACK lost on the line: the block comes again and is kept once.
                panel.StandardInput.WriteLine("noise");
                while (panel.StandardOutput.ReadLine() != "noise") { }
                SerialOld.XModemRecvOld again = new SerialOld.XModemRecvOld("/dev/ttyS" + n);
                again.Begin();
                Assert.Equal(job.Content, again.Content);
            }
            finally
            {
                panel.StandardInput.WriteLine("quit");
                if (!panel.WaitForExit(5000))
                    panel.Kill();
            }
        }
    }
}
