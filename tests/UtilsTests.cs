/*
 * Drives utility classes from outside: threaded tasks with and without their dialog, a
 * single-thread worker's stop reasons, serial transfers through Pty, the byte-stuffing framer and
 * its daemon, context transfer over a loopback stream, RF serials, login antihammering, the
 * spreadsheet writer, the log file and a GUI feature. Each section subclasses the base it tests,
 * overriding the hook the base calls (xProcess, xTransfer, ProcessPacket, Begin, Call). A test
 * then starts the subclass and either polls IsBusy or joins a thread before it checks Result,
 * Status or the subclass's own fields. Pty gives the code a port name and gives the test Read and
 * Write for the far end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Lorletor.Utils;
using Xunit;

namespace Tests
{
    /// <summary>The parts of 008 that the program itself doesn't call, driven as a caller would.</summary>
    public class UtilsTests
    {
        // ---- ThreadedTask with DlgThreadTask

        class CountingTask : ThreadedTask
        {
            /// <summary>
            /// The last step finished: 3 after a full run, and still 0 if the first step throws.
            /// </summary>
            public int Steps;
            /// <summary>
            /// Makes every step throw before Steps is set.
            /// </summary>
            public bool Fail;
            protected override void xProcess()
            {
                try
                {
                    // Declares the stage with three steps before the loop; Status.StepDone reaches
                    // 3 after the last xStartStep.
                    xStartFirstStage(3, 1);
                    for (int i = 1; i <= 3; i++)
                    {
                        // Checked before each step, so a stop ends the run between steps.
                        xEnsureShouldContinue();
                        xRecordTry("Step", i.ToString());
                        // With Fail set the first step throws, and the catch records "broken" as
                        // FailureResult.
                        if (Fail) throw new Exception("broken");
                        Steps = i;
                        xStartStep(i);
                        Thread.Sleep(20);
                    }
                    // Success carries the step count, 3.
                    xRecordResultSuccess(Steps);
                }
                catch (Exception e)
                {
                    xRecordResultFailure(e.Message);
                }
            }
        }

        class BlockingTask : ThreadedTask
        {
            protected override void xProcess()
            {
                try
                {
                    // Loops until a stop is requested; the stop's exception reaches the catch,
                    // which records it as a failure.
                    while (true) { xEnsureShouldContinue(); Thread.Sleep(5); }
                }
                catch (Exception e) { xRecordResultFailure(e.Message); }
            }
        }

        [Fact]
        public void ThreadedTaskRunsInDialogAndReportsSteps()
        {
            var task = new CountingTask();
            // The dialog runs the task and closes with OK when the task succeeds.
            using (var dlg = new DlgThreadTask("Count", null, task))
            {
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
            }
            Assert.Equal(3, task.Result.SuccessResult);
            Assert.Equal(3, task.Status.StepDone);
        }

        [Fact]
        public void ThreadedTaskFailureAndCancel()
        {
            var failing = new CountingTask { Fail = true };
            // Started without a dialog; the loop below waits on IsBusy for the task's thread to
            // end.
            failing.Start();
            while (failing.IsBusy) Thread.Sleep(5);
            Assert.Equal("broken", failing.Result.FailureResult);

            var blocking = new BlockingTask();
            blocking.Start();
            Thread.Sleep(30);
            // IsBusy is already false right after Stop, and the cancel leaves a failure message.
            blocking.Stop(ThreadedTask.STOPREASON.Cancel);
            Assert.False(blocking.IsBusy);
            Assert.IsType<string>(blocking.Result.FailureResult);
        }

        // ---- SingleThread

        class Worker : SingleThread
        {
            public int Loops;
            /// <summary>
            /// The reason carried by ExceptionStopped; null until the first stop.
            /// </summary>
            public STOPREASON? Stopped;
            protected override void xProcess()
            {
                try
                {
                    // Loops counts passes until xEnsureShouldContinue throws on a stop.
                    while (true) { xEnsureShouldContinue(); Loops++; Thread.Sleep(5); }
                }
                catch (ExceptionStopped e) { Stopped = e.Reason; }
            }
        }

        [Fact]
        public void SingleThreadStopsWithItsReason()
        {
            var w = new Worker();
            w.Start();
            Thread.Sleep(30);
            Assert.True(w.IsBusy);
            // Stop with Success ends the loop, and the worker records that reason.
            w.Stop(SingleThread.STOPREASON.Success);
            Assert.False(w.IsBusy);
            Assert.Equal(SingleThread.STOPREASON.Success, w.Stopped);
            // A new start runs again, not already stopped.
            w.Start();
            Thread.Sleep(30);
            Assert.True(w.IsBusy);
            // Disposing a running worker stops it with Cancel.
            w.Dispose();
            Assert.Equal(SingleThread.STOPREASON.Cancel, w.Stopped);
        }

        // ---- SerialTransfer with SerialConfig

        class EchoTransfer : SerialTransfer
        {
            public byte[] Reply;
            /// <summary>
            /// Sends two bytes and then waits for two back; a read that gets nothing within
            /// TimeOutMS fails the run.
            /// </summary>
            protected override void xTransfer() { xSendBytes(new byte[] { 1, 2 }); Reply = xRecvBytes(2); }
        }

        [Fact]
        public void SerialTransferSendsAndReceives()
        {
            using (var far = new Pty())
            {
                var t = new EchoTransfer();
                // The transfer opens the Pty's port; the test plays the far end.
                t.SetPort(new SerialConfig { Port = far.PortName, TimeOutMS = 5000 });
                t.Start();
                // The far end reads the two bytes sent and answers with 3, 4.
                Assert.Equal(new byte[] { 1, 2 }, far.Read(2));
                far.Write(new byte[] { 3, 4 });
                while (t.IsBusy) Thread.Sleep(5);
                // A successful transfer leaves Result null and sets Status to TransferSuccess.
                Assert.Null(t.Result);
                Assert.Equal(new byte[] { 3, 4 }, t.Reply);
                Assert.Equal(Lorletor.Utils.Properties.Resources.TransferSuccess, t.Status.Status);
            }
            using (var silent = new Pty())
            {
                // The far end never answers: the read times out and the run fails.
                var t = new EchoTransfer();
                t.SetPort(new SerialConfig { Port = silent.PortName, TimeOutMS = 300 });
                t.Start();
                while (t.IsBusy) Thread.Sleep(5);
                Assert.IsType<string>(t.Result.FailureResult);
                Assert.Equal(Lorletor.Utils.Properties.Resources.TransferFailed, t.Status.Status);
            }
        }

        [Fact]
        public void SerialTransferFailsWithoutConfigOrPort()
        {
            var t = new EchoTransfer();
            // With no SetPort, the run fails at opening a port.
            t.Start();
            while (t.IsBusy) Thread.Sleep(5);
            Assert.Equal(Lorletor.Utils.Properties.Resources.CommunicationPortOpenFail, t.Result.FailureResult);

            // A port name with no device behind it fails the same way.
            t.SetPort(new SerialConfig { Port = "/dev/ttyS_none" });
            t.Start();
            while (t.IsBusy) Thread.Sleep(5);
            Assert.Equal(Lorletor.Utils.Properties.Resources.CommunicationPortOpenFail, t.Result.FailureResult);
        }

        // ---- ByteStuff (ByteStuffDaemon's framing)

        [Fact]
        public void ByteStuffFramesAndDropsCorruptPackets()
        {
            // Separate framers for sending and receiving, as at the two ends of a link.
            var tx = new ByteStuff();
            var rx = new ByteStuff();
            byte[] payload = { 0x02, 0x03, 0x10, 0x06, 0x41 };
            tx.EncodePacket(payload);
            byte[] frame = tx.GetTxPacket();
            // The frame is fed byte by byte; the packet is only complete once the last byte
            // arrives.
            foreach (byte b in frame) rx.OnRxByte(b);
            Assert.True(rx.RxPacket());
            Assert.Equal(payload, rx.GetRxPacket());
            rx.ClearRx();

            // An ack frame fed to the receiver counts as an ack and not as a packet.
            foreach (byte b in rx.GetAckPacket()) rx.OnRxByte(b);
            Assert.False(rx.RxPacket());
            Assert.True(rx.RxAck());

            // The same frame with one bit flipped is dropped, so it reports neither a packet nor
            // an ack.
            frame[frame.Length - 2] ^= 0x01; // damaged checksum
            foreach (byte b in frame) rx.OnRxByte(b);
            Assert.False(rx.RxPacket());
            Assert.False(rx.RxAck());
        }

        /// <summary>Answers packets that begin 0x02; others it takes without an answer.</summary>
        class Echoer : ByteStuffDaemon
        {
            public byte[] Got;
            /// <summary>
            /// Only packets starting with 0x02 get the 0x10, 0x99 answer; every packet is kept in
            /// Got.
            /// </summary>
            public override void ProcessPacket(byte[] packet) { Got = packet; if (packet[0] == 0x02) SendPacket(new byte[] { 0x10, 0x99 }); }
            /// <summary>
            /// Returning true lets Run end once nothing is queued to send, which the test waits for
            /// with Join.
            /// </summary>
            public override bool QueueEmptyShallIExit() { return true; }
        }

        [Fact]
        public void ByteStuffDaemonAcksAnswersAndExits()
        {
            using (var far = new Pty())
            {
                var daemon = new Echoer();
                Exception failed = null;
                // Run blocks, so it gets its own thread, and any exception is kept to be checked
                // at the end.
                var run = new Thread(() => { try { daemon.Run(far.PortName, 38400); } catch (Exception e) { failed = e; } });
                run.Start();
                var stuff = new ByteStuff();
                // The test waits for the daemon to open the port before it writes.
                far.WaitOpened();
                // A packet with no answer: acknowledged, and the daemon goes on.
                stuff.EncodePacket(new byte[] { 0x06, 0x41 });
                far.Write(stuff.GetTxPacket());
                // Each packet is answered with a three-byte ack frame.
                Assert.Equal(stuff.GetAckPacket(), far.Read(3));
                stuff.EncodePacket(new byte[] { 0x02, 0x41 });
                far.Write(stuff.GetTxPacket());
                Assert.Equal(stuff.GetAckPacket(), far.Read(3));
                // The answer arrives framed just as the test's own framer frames 0x10, 0x99;
                // acking it lets the daemon exit.
                stuff.EncodePacket(new byte[] { 0x10, 0x99 });
                Assert.Equal(stuff.GetTxPacket(), far.Read(stuff.GetTxPacket().Length));
                far.Write(stuff.GetAckPacket());
                Assert.True(run.Join(5000));
                Assert.Null(failed);
                Assert.Equal(new byte[] { 0x02, 0x41 }, daemon.Got);
            }
        }

        // ---- ContextTransfer over LoopBackStream

        class Sender : ContextTransfer
        {
            /// <summary>
            /// 0x01 matches the receiver's only handler; the rejection test sets 0x09.
            /// </summary>
            public byte DataId = 0x01;
            public Sender(Stream s) : base(Party.Sender) { conn = s; }
            public override string JobName { get { return "Send"; } }
            public override void Begin()
            {
                // Enters context 0xC0, offers three bytes, leaves it, then sends exit 0xff; the
                // receiver's daemon returns after this, as the join shows.
                offerContext(0xC0, true);
                offerData(DataId, true, new byte[] { 10, 20, 30 });
                exitContext(0xC0);
                exitContext(0xff);
            }
        }

        class Receiver : ContextTransfer
        {
            public byte[] Got;
            public Receiver(Stream s) : base(Party.Receiver) { conn = s; }
            public override string JobName { get { return "Receive"; } }
            public override void Begin()
            {
                // Handlers are keyed by context and then by data ID; only 0xC0/0x01 exists, and it
                // stores the bytes and answers OK.
                var handlers = new Dictionary<byte, Dictionary<byte, handler>>();
                handlers[0xC0] = new Dictionary<byte, handler>();
                handlers[0xC0][0x01] = d => { Got = d; return Response.OK; };
                RunContextDaemon(handlers);
            }
        }

        [Fact]
        public void ContextTransferDeliversDataToItsHandler()
        {
            // Two ends of one in-memory link, each waiting up to 5000 ms.
            var link = new LoopBackStream { TimeOut = 5000 };
            var receiver = new Receiver(link.EndPointB);
            // The daemon blocks while waiting, so it runs on its own thread and the sender runs
            // here.
            var daemon = new Thread(receiver.Begin);
            daemon.Start();
            new Sender(link.EndPointA).Begin();
            Assert.True(daemon.Join(5000));
            Assert.Equal(new byte[] { 10, 20, 30 }, receiver.Got);
        }

        [Fact]
        public void ContextTransferRejectsUnknownDataAndCancels()
        {
            var link = new LoopBackStream { TimeOut = 500 };
            var receiver = new Receiver(link.EndPointB);
            Exception daemonError = null;
            var daemon = new Thread(() => { try { receiver.Begin(); } catch (Exception e) { daemonError = e; } });
            daemon.Start();
            // Data ID 0x09 has no handler, so the sender's Begin throws NotSupportedException.
            Assert.Throws<NotSupportedException>(() => new Sender(link.EndPointA) { DataId = 0x09 }.Begin());
            // Cancel makes the waiting daemon throw OperationCanceledException, which is caught on
            // its thread.
            receiver.Cancel();
            Assert.True(daemon.Join(10000));
            Assert.IsType<OperationCanceledException>(daemonError);
        }

        // ---- RFSerial

        [Fact]
        public void RFSerialKeepsTwentyFourBits()
        {
            // Only the low 24 bits are kept: 0x01ABCDEF becomes 0xABCDEF, and it prints as
            // lower-case hex.
            var s = new RFSerial(0x01ABCDEF);
            Assert.Equal(0xABCDEF, s.ByInt);
            Assert.Equal("abcdef", s.ToString());
            // A two-byte array gives 0.
            Assert.Equal(0, new RFSerial(new byte[] { 1, 2 }).ByInt);
        }

        // ---- Antihammering

        [Fact]
        public void AntihammeringBlocksAfterMaxFailsThenForgets()
        {
            var here = IPAddress.Loopback;
            // A remote address from a documentation range.
            var remote = IPAddress.Parse("198.51.100.7");
            var guard = new Antihammering(true, 200, 60000, 3);
            // The remote is not blocked before each of its three failures; failures from the
            // loopback address are not counted.
            for (int i = 0; i < 3; i++)
            {
                Assert.False(guard.IsIPBlocked(here, remote));
                guard.LogLoginFailure(here, remote);
                guard.LogLoginFailure(here, here); // local connections are ignored
            }
            // After three failures the remote is blocked, and 250 ms later it is no longer
            // blocked.
            Assert.True(guard.IsIPBlocked(here, remote));
            Assert.False(guard.IsIPBlocked(here, here));
            Thread.Sleep(250);
            Assert.False(guard.IsIPBlocked(here, remote));
        }

        // ---- ExcelWorkbook

        [Fact]
        public void ExcelWorkbookWritesSpreadsheetMLAndFindsStyles()
        {
            var wb = new ExcelWorkbook();
            // The row refers to the "bold" style by ID, and its cell has no style of its own.
            wb.Styles.Add(new ExcelWorkbook.Style { ID = "bold" });
            var row = new ExcelWorkbook.Row { StyleID = "bold" };
            row.Cells.Add(new ExcelWorkbook.Cell { Value = "Zone 1" });
            var table = new ExcelWorkbook.Table();
            table.Rows.Add(row);
            wb.Sheets.Add(new ExcelWorkbook.Worksheet { Name = "Zones", table = table });

            var text = new StringWriter();
            // Serialized with the workbook's own namespace set; the queries below look elements up
            // in the spreadsheet namespace.
            new XmlSerializer(typeof(ExcelWorkbook)).Serialize(text, wb, wb.xsn);
            var xml = new System.Xml.XmlDocument();
            xml.LoadXml(text.ToString());
            var ns = new System.Xml.XmlNamespaceManager(xml.NameTable);
            ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");

            Assert.Equal("Zones", xml.SelectSingleNode("/ss:Workbook/ss:Worksheet/@ss:Name", ns).Value);
            Assert.Equal("Zone 1", xml.SelectSingleNode("//ss:Table/ss:Row/ss:Cell/ss:Data", ns).InnerText);
            // GetStyle(0, 0, 0) returns the row's "bold" style.
            Assert.Equal("bold", wb.GetStyle(0, 0, 0).ID);
        }

        // ---- LogFile

        [Fact]
        public void LogFileWritesOneLinePerEntry()
        {
            // A new directory for each run, so the log is the only file in it.
            string dir = Path.Combine(Path.GetTempPath(), "logfile-" + Guid.NewGuid());
            using (var log = new LogFile("test", dir))
            {
                log.CreateDirIfReq();
                // The CR LF and the brackets in the detail come out on one line as {1}; true adds
                // LogEndSuccess to the action.
                log.PrintBasic("Upload", "line\r\n[1]", true);
                log.PrintIP(IPAddress.Loopback, "eng", "Login", null);
            }
            string[] lines = File.ReadAllLines(Directory.GetFiles(dir)[0]);
            Assert.Equal(2, lines.Length);
            Assert.Contains("Action=[Upload" + Lorletor.Utils.Properties.Resources.LogEndSuccess + "]", lines[0]);
            Assert.Contains("Detail=[line{1}]", lines[0]);
            // The IP entry writes the address, the user and the action on the second line.
            Assert.Contains("IP=[127.0.0.1] User=[eng] Action=[Login]", lines[1]);
            Directory.Delete(dir, true);
        }

        // ---- GuiFeature

        class CountFeature : GuiFeature
        {
            public InterfaceProvider CalledWith;
            public override string MenuName { get { return "Tools"; } }
            public override string MenuItem { get { return "Count"; } }
            public override System.Drawing.Image MenuIcon { get { return null; } }
            public override void Call(InterfaceProvider ip, object sender, EventArgs ea) { CalledWith = ip; }
        }

        class Provider : InterfaceProvider
        {
            /// <summary>
            /// Gives fixed answers, or nulls, just enough for the feature to hold.
            /// </summary>
            public string SerialPort { get { return "/dev/ttyS0"; } }
            public bool ValidateComPort() { return true; }
            public System.Data.IDbConnection Database { get { return null; } }
            public ProgressReporter GetProgressReporter() { return null; }
            public void UserMessage(string msg, string caption) { }
            public UserSettings Settings { get { return null; } }
        }

        [Fact]
        public void GuiFeatureCallsWithItsOwnInterface()
        {
            var ip = new Provider();
            var f = new CountFeature { Interface = ip };
            // The two-argument Call passes the feature's own Interface to the override.
            f.Call(null, EventArgs.Empty);
            Assert.Same(ip, f.CalledWith);
        }
    }
}
