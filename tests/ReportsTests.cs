using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using Form = System.Windows.Forms.Form;
using Lorletor.LoopCalculator;
using Lorletor.Panels.UK;
using Lorletor.Reports;
using Xunit;
using SiteDatabase = Lorletor.Panel.ConfigTransfer.UK.Database;
using Utils = Lorletor.Utils;

namespace Tests
{
    public class ReportsTests : IDisposable
    {
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "ReportsTests-" + Guid.NewGuid().ToString("N"));

        public ReportsTests()
        {
            Directory.CreateDirectory(mDir);
            // The report files are copied beside the tests as they are beside the program.
            typeof(ReportConfiguration).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.GetDirectoryName(typeof(ReportsTests).Assembly.Location));
        }

        public void Dispose()
        {
            Directory.Delete(mDir, true);
        }

        /// <summary>The report dialog's part: parameter values by name, the fixed ones from the template.</summary>
        private class Binder : Dictionary<string, object>, ReportDataTemplate.BindSource
        {
            public List<string> AllKeys { get { return new List<string>(Keys); } }
            public void AddParam(ReportDataTemplate.Parameter p)
            {
                if (p is ReportDataTemplate.Fixed) this[p.name] = ((ReportDataTemplate.Fixed)p).value;
            }
        }

        private static void Exec(IDbConnection db, string sql, params object[] values)
        {
            using (IDbCommand cmd = Utils.Database.CreateCommand(sql, db))
            {
                for (int i = 0; i < values.Length; i++)
                    Utils.Database.AddParameter(cmd, "p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A site with one panel at address 3 (zones from 101), a loop, two zones and a device in each.</summary>
        private IDbConnection NewSite()
        {
            IDbConnection db = SiteDatabase.CreateNew(Path.Combine(mDir, "site.sdf"), true);
            Exec(db, "UPDATE tblSite SET Name = ?", "Mill Lane");
            Exec(db, "INSERT INTO tblPanel (PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart, ZoneBaseAddress) VALUES(1, 1, ?, 3, ?, 0, 0, 101)", "Main", "Main");
            Exec(db, "INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(1, 1)");
            Exec(db, "INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, 1)", "Hall");
            Exec(db, "INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, 2)", "Stairs");
            Exec(db, "INSERT INTO tblZonedDevice(ZoneID, DeviceID, DeviceText, Address) VALUES(1, 2, ?, 1)", "Hall detector");
            Exec(db, "INSERT INTO tblZonedDevice(ZoneID, DeviceID, DeviceText, Address) VALUES(2, 2, ?, 2)", "Stairs detector");
            return db;
        }

        /// <summary>Builds a report as the report dialog does: its parameters, then the file from the open site.</summary>
        private string Build(string name, IDbConnection db, Binder binder)
        {
            ReportConfiguration r = ReportConfiguration.AvailableReports().Find(c => c.Name == name);
            foreach (ReportDataTemplate.Parameter p in r.GetDataTemplate().Parameters) binder.AddParam(p);
            string file = Path.Combine(mDir, name + "." + r.Extension);
            r.Build(db, file, binder, db);
            return File.ReadAllText(file);
        }

        [Theory]
        [InlineData("AllDevices")]
        [InlineData("ByDeviceType")]
        [InlineData("ByLoop")]
        [InlineData("ByPanel")]
        [InlineData("BySite")]
        [InlineData("CGVision")]
        public void DeviceListingsListTheSitesDevices(string name)
        {
            using (IDbConnection db = NewSite())
            {
                string html = Build(name, db, new Binder());
                Assert.Contains("Mill Lane", html);
                Assert.Contains("<td>Hall detector</td>", html);
                Assert.Contains("<td>Ionisation detector</td>", html);
                Assert.Contains("<td>Stairs detector</td>", html);
            }
        }

        [Fact]
        public void LoopCalculationReportShowsTheCalculatedLoops()
        {
            Loop loop = new Loop(1) { Voltage = 28, LengthToFirst = 100, MaxDevices = 200 };
            loop.Devices.Add(new Device(1, 2) { Count = 1, AlarmCurrent = 0.01m, LengthToNext = 100, TypeDesc = "Detector" });
            Panel panel = new Panel { Name = "Panel", MaxCurrentPerLoop = 0.35m };
            panel.Loops.Add(loop);
            PnlLoopStats loopStats = new PnlLoopStats(panel, loop);
            loopStats.Calculate();
            PnlPanelStats panelStats = new PnlPanelStats(panel);
            panelStats.Calculate(new[] { loopStats });
            LoopCalcReport report = new LoopCalcReport();
            report.SetSite(new CalcResultXML.SiteData { SiteName = "Mill Lane" });
            report.AddPanel(new CF3000(), new XMLPanelProduct { ID = "P1", Name = "Panel" }, "Panel", panelStats, new[] { loopStats });
            ReportConfiguration config = ReportConfiguration.AvailableReports().Find(r => r.Name == "LoopCalculated");
            string file = Path.Combine(mDir, "report.html");

            using (Form owner = new Form())
                report.GenerateReport(owner, config, file);

            string html = File.ReadAllText(file);
            Assert.Contains("Mill Lane", html);
            // W2_5 cable: 10 mA over 100 m of 2 x 7.41 ohm/km drops 0.01482 V.
            Assert.Contains("<td>Detector</td>", html);
            Assert.Contains("<td>0.01 / 0.01</td>", html);
        }

        [Fact]
        public void ZoneListingShowsTheChosenZoneOnly()
        {
            using (IDbConnection db = NewSite())
            {
                string html = Build("ByZone", db, new Binder { ["zone"] = 102L });
                Assert.Contains("Stairs detector", html);
                Assert.DoesNotContain("Hall detector", html);
            }
        }

        [Fact]
        public void DebugLogReportShowsTheChosenLog()
        {
            using (IDbConnection db = NewSite())
            {
                Exec(db, "INSERT INTO tblDebugLog(panelid) VALUES(1)");
                Exec(db, "INSERT INTO tblDebugLogEntry(stamp, logid, message) VALUES(GETDATE(), 1, ?)", "First log");
                Exec(db, "INSERT INTO tblDebugLog(panelid) VALUES(1)");
                Exec(db, "INSERT INTO tblDebugLogEntry(stamp, logid, message) VALUES(GETDATE(), 2, ?)", "Second log");
                ReportConfiguration r = ReportConfiguration.AvailableReports().Find(c => c.Tags != null && c.Tags.Contains("debuglog"));

                string html = Build(r.Name, db, new Binder { ["logid"] = 2L });
                Assert.Contains("Second log", html);
                Assert.DoesNotContain("First log", html);
            }
        }
    }
}
