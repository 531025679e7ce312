/*
 * Builds the reports the program offers from small sites written straight into a new site
 * database, and checks the produced HTML for the expected rows. NewSite creates the database,
 * fills in one panel, one loop, two zones and two devices, and makes it the program's open site.
 * Dialog shows the report dialog and picks a report by name. Build runs the picked report into a
 * file in the test's own temporary folder and returns its text. Tests add their own rows with Exec
 * after NewSite and before Build, because Build reads whatever the database holds at that moment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using ComboBox = System.Windows.Forms.ComboBox;
using Form = System.Windows.Forms.Form;
using Lorletor.LoopCalculator;
using Lorletor.Panels.UK;
using Lorletor.Reports;
using Site_Installer;
using Xunit;
using SiteDatabase = Lorletor.Panel.ConfigTransfer.UK.Database;
using Utils = Lorletor.Utils;

namespace Tests
{
    public class ReportsTests : IDisposable
    {
        /// <summary>
        /// Each test instance gets its own folder, named from a new Guid, so tests running side by
        /// side never share site or report files; Dispose deletes the folder with everything in it.
        /// </summary>
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "ReportsTests-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// appDir is a static field, so the value set here holds for every later test in the
        /// process, not only this one.
        /// </summary>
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

        /// <summary>
        /// Binds values by position: the i-th value becomes parameter p plus i, matching the i-th ?
        /// in the SQL. For example, Exec(db, "UPDATE tblSite SET Name = ?", "Mill Lane") adds p0 =
        /// "Mill Lane". With no values the statement runs as written.
        /// </summary>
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
            // The panel sits at address 3 with ZoneBaseAddress 101, so the reports number zone 1
            // as 101 and zone 2 as 102; the zone, operating detail and zone group tests rely on
            // these numbers.
            Exec(db, "INSERT INTO tblPanel (PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart, ZoneBaseAddress) VALUES(1, 1, ?, 3, ?, 0, 0, 101)", "Main", "Main");
            Exec(db, "INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(1, 1)");
            Exec(db, "INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, 1)", "Hall");
            Exec(db, "INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, 2)", "Stairs");
            // Both devices use DeviceID 2, which the listing test expects to see named Ionisation
            // detector; Hall detector is at address 1 in zone 1, and Stairs detector is at address
            // 2 in zone 2.
            Exec(db, "INSERT INTO tblZonedDevice(ZoneID, DeviceID, DeviceText, Address) VALUES(1, 2, ?, 1)", "Hall detector");
            Exec(db, "INSERT INTO tblZonedDevice(ZoneID, DeviceID, DeviceText, Address) VALUES(2, 2, ?, 2)", "Stairs detector");
            // The program's open site, as TSite.Load leaves it.
            typeof(TfrmReport).Assembly.GetType("Site_Installer.TSite").GetField("connection", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, db);
            return db;
        }

        /// <summary>The report dialog as the main menu or a panel's log export opens it on the open site, the report chosen.</summary>
        private static TfrmReport Dialog(TfrmReport frm, string name)
        {
            // Showing the form and pumping messages gives its Load a chance to fill cbxRepStyle
            // before the loop reads its items.
            frm.Show();
            System.Windows.Forms.Application.DoEvents();
            // Find searches nested controls too, and indexing [0] throws if the combo is missing.
            // When no item's Name equals name, including when name is null, no selection is made
            // here and whatever the dialog selected itself stays.
            ComboBox reports = (ComboBox)frm.Controls.Find("cbxRepStyle", true)[0];
            foreach (ReportConfiguration r in reports.Items)
                if (r.Name == name) reports.SelectedItem = r;
            return frm;
        }

        /// <summary>What the dialog's Report button builds, into a file of the test's.</summary>
        private string Build(TfrmReport frm, IDbConnection db)
        {
            // Takes the report selected in the dialog, so the caller must have picked one; with
            // nothing selected the cast yields null and r.Name throws.
            ReportConfiguration r = (ReportConfiguration)((ComboBox)frm.Controls.Find("cbxRepStyle", true)[0]).SelectedItem;
            // The output file is named after the report and its extension; for example, a report
            // named ByLoop with extension html gives ByLoop.html in the test's folder.
            string file = Path.Combine(mDir, r.Name + "." + r.Extension);
            r.Build(db, file, frm, db);
            return File.ReadAllText(file);
        }

        /// <summary>
        /// Every device listing, whatever its grouping, must name the site and show both devices'
        /// texts and their type name.
        /// </summary>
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
            using (TfrmReport frm = Dialog(new TfrmReport(), name))
            {
                string html = Build(frm, db);
                Assert.Contains("Mill Lane", html);
                Assert.Contains("<td>Hall detector</td>", html);
                Assert.Contains("<td>Ionisation detector</td>", html);
                Assert.Contains("<td>Stairs detector</td>", html);
            }
        }

        /// <summary>
        /// The heading depends on the report's grouping: the loop reports count both devices on
        /// loop 1, while BySite gives a heading per zone, where zone 1 is numbered 101 and holds
        /// one device.
        /// </summary>
        [Theory]
        [InlineData("ByLoop", "Loop Details: Panel 3 Main, Loop 1, Devices: 2")]
        [InlineData("BySite", "Zone Settings: Zone No 101, Devices: 1")]
        [InlineData("CGVision", "Loop Details: Loop 1, Devices: 2")]
        public void OperatingDetailsListEachDevicesInputsAndOutputs(string name, string heading)
        {
            using (IDbConnection db = NewSite())
            using (TfrmReport frm = Dialog(new TfrmReport(), name))
            {
                // The hall detector's input isolates zones 2 and 3, its output has a global stage and a
                // pulsing stage allocated to address 2 and the delay.
                Exec(db, "INSERT INTO tblZonedDeviceInputs(ZonedDeviceID, InputIndex, InputTriggerActionID, DayNight, NonLatching) VALUES(1, 1, 4, 1, 0)");
                // AddressZone 2 and 3 are zone numbers on this panel; with the zone base of 101,
                // zone n shows as 100 + n, so both appear as 102, 103 in one cell.
                Exec(db, "INSERT INTO tblIsolateZoneDevice(ZonedDeviceInputID, AddressZone) VALUES(1, 2)");
                Exec(db, "INSERT INTO tblIsolateZoneDevice(ZonedDeviceInputID, AddressZone) VALUES(1, 3)");
                Exec(db, "INSERT INTO tblDeviceOutputs(ZonedDeviceID, OutputIndex) VALUES(1, 1)");
                Exec(db, "INSERT INTO tblZonedDeviceStages(DeviceOutputID, Stage) VALUES(1, 1)");
                // Stage 2 carries the flags: pulsing, delay value 30, double knock, address set
                // and not global. The two allocation rows that follow both refer to it as
                // ZonedDeviceStageID 2.
                Exec(db, "INSERT INTO tblZonedDeviceStages(DeviceOutputID, Stage, Continuous, Pulsing, DelayValue, DoubleKnock, Address, [Global]) VALUES(1, 2, 0, 1, 30, 1, 1, 0)");
                Exec(db, "INSERT INTO tblAllocatedDeviceList(ZonedDeviceStageID, AddressZonePanel) VALUES(2, 2)");
                Exec(db, "INSERT INTO tblAllocatedDeviceList(ZonedDeviceStageID, AddressZonePanel) VALUES(2, 251)");

                // One build must hold every expected cell: the input's index and action, the
                // isolated zones, and the texts of both stages.
                string html = Build(frm, db);
                Assert.Contains(heading, html);
                Assert.Contains("<td>1: Isolate Zones</td>", html);
                Assert.Contains("<td>102, 103</td>", html);
                Assert.Contains("<td>Global</td>", html);
                Assert.Contains("<td>Allocated: Address 2, Delay</td>", html);
                Assert.Contains("<td>Pulsing</td>", html);
            }
        }

        [Fact]
        public void LoopCalculationReportShowsTheCalculatedLoops()
        {
            // The loop calculator works on in-memory models with no database: a 28 V loop, 100 m
            // to its first device, with one device drawing 0.01 A in alarm.
            Loop loop = new Loop(1) { Voltage = 28, LengthToFirst = 100, MaxDevices = 200 };
            loop.Devices.Add(new Device(1, 2) { Count = 1, AlarmCurrent = 0.01m, LengthToNext = 100, TypeDesc = "Detector" });
            Panel panel = new Panel { Name = "Panel", MaxCurrentPerLoop = 0.35m };
            panel.Loops.Add(loop);
            PnlLoopStats loopStats = new PnlLoopStats(panel, loop);
            // The loop's stats are calculated first, because the panel stats take the calculated
            // loop stats as their input.
            loopStats.Calculate();
            PnlPanelStats panelStats = new PnlPanelStats(panel);
            panelStats.Calculate(new[] { loopStats });
            LoopCalcReport report = new LoopCalcReport();
            report.SetSite(new CalcResultXML.SiteData { SiteName = "Mill Lane" });
            report.AddPanel(new CF3000(), new XMLPanelProduct { ID = "P1", Name = "Panel" }, "Panel", panelStats, new[] { loopStats });
            // The LoopCalculated configuration is taken from the full list of available reports
            // rather than from the dialog, which does not offer it.
            ReportConfiguration config = ReportConfiguration.AvailableReports().Find(r => r.Name == "LoopCalculated");
            string file = Path.Combine(mDir, "report.html");

            // A temporary form serves as owner and is disposed once the file is written.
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
            using (TfrmReport frm = Dialog(new TfrmReport(), "ByZone"))
            {
                ((ComboBox)frm.Controls.Find("zone", true)[0]).SelectedValue = 102L;
                // By now the zone combo holds 102, the Stairs zone's number (zone 2 on base 101),
                // so only that zone's device may appear.
                string html = Build(frm, db);
                Assert.Contains("Stairs detector", html);
                Assert.DoesNotContain("Hall detector", html);
            }
        }

        [Fact]
        public void DebugLogExportBuildsTheChosenLog()
        {
            using (IDbConnection db = NewSite())
            {
                // The entries' logid values 1 and 2 assume the logs are numbered in the order they
                // are inserted.
                Exec(db, "INSERT INTO tblDebugLog(panelid) VALUES(1)");
                Exec(db, "INSERT INTO tblDebugLogEntry(stamp, logid, message) VALUES(GETDATE(), 1, ?)", "First log");
                Exec(db, "INSERT INTO tblDebugLog(panelid) VALUES(1)");
                Exec(db, "INSERT INTO tblDebugLogEntry(stamp, logid, message) VALUES(GETDATE(), 2, ?)", "Second log");
                // Made for the debuglog report and fixed to log 2, the dialog must offer that one
                // report only; Dialog is given null, so it picks nothing itself.
                TfrmReport frm = new TfrmReport("debuglog");
                frm.FixedVariables["logid"] = 2L;
                using (Dialog(frm, null))
                {
                    Assert.Single(((ComboBox)frm.Controls.Find("cbxRepStyle", true)[0]).Items);
                    string html = Build(frm, db);
                    Assert.Contains("<td>Second log</td>", html);
                    // Log 1's entry must be absent, which shows that logid restricted the rows
                    // rather than only adding log 2's rows.
                    Assert.DoesNotContain("First log", html);
                }
            }
        }

        [Fact]
        public void ReportDialogOffersNoLoopCalculationBeforeOneIsShown()
        {
            // No name is picked here; the test only reads which reports the dialog lists for an
            // open site.
            using (IDbConnection db = NewSite())
            using (TfrmReport frm = Dialog(new TfrmReport(), null))
            {
                List<string> names = new List<string>();
                foreach (ReportConfiguration r in ((ComboBox)frm.Controls.Find("cbxRepStyle", true)[0]).Items) names.Add(r.Name);
                Assert.Contains("ByZone", names);
                // LoopCalculated and TextEditor are built from their own screens, as the loop
                // calculation and text manager tests do, and must not appear in this list.
                Assert.DoesNotContain("LoopCalculated", names);
                Assert.DoesNotContain("TextEditor", names);
            }
        }

        [Fact]
        public void ZoneGroupReportListsEachPanelsGroups()
        {
            using (IDbConnection db = NewSite())
            using (TfrmReport frm = Dialog(new TfrmReport(), "ZoneGroups"))
            {
                // Group 4 belongs to panel 1. Its first zone names panel address 3, this site's
                // panel, so it shows as zone 102 with the name Stairs; its second, at panel
                // address 0 zone 7, is expected by number only.
                Exec(db, "INSERT INTO tblZoneGroups(PanelID, Number) VALUES(1, 4)");
                Exec(db, "INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber) VALUES(1, 3, 2)");
                Exec(db, "INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber) VALUES(1, 0, 7)");

                string html = Build(frm, db);
                Assert.Contains("<td>Panel 3</td>", html);
                Assert.Contains("<td>Zone 102 (Stairs)</td>", html);
                Assert.Contains("<td>Zone 7</td>", html);
            }
        }

        [Fact]
        public void ZoneGroupReportWithoutAnOpenSiteAddsNothing()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.AppendChild(doc.CreateElement("Report"));
            // AddData is given null as its third argument; the report must then leave the Report
            // element without children.
            new ZoneGroupReport().AddData(doc.DocumentElement, "panel", null);
            Assert.False(doc.DocumentElement.HasChildNodes);
        }

        [Fact]
        public void TextListingReportListsTheTextManagersRows()
        {
            using (IDbConnection db = NewSite())
            using (TfrmTextMgr frm = TfrmTextMgr.BySite(1))
            {
                ReportConfiguration r = ReportConfiguration.AvailableReports().Find(c => c.Name == "TextEditor");
                TextEditorReport report = new TextEditorReport();
                report.SetData(frm);
                string file = Path.Combine(mDir, "text.html");
                report.GenerateReport(frm, r, file);

                string html = File.ReadAllText(file);
                // Device texts and zone names both appear among the text manager's rows.
                Assert.Contains("<td>Hall detector</td>", html);
                Assert.Contains("<td>Stairs</td>", html);
            }
        }
    }
}
