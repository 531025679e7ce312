/*
 * Tests the site database layer, each test working in a fresh temporary folder: it creates a new
 * site file, opens existing ones at several schema states, and round-trips a panel configuration
 * through SaveToDatabase and LoadFromDatabase. xUnit builds a new instance for each test, so the
 * constructor makes a folder for that test and Dispose deletes it recursively. Scalar and Count
 * bind values to the ? placeholders in the SQL by position. NewSiteWithPanel writes a panel with
 * rows only, and the zone groups are left for OpenExisting to add.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Panel.ConfigTransfer.UK.Properties;
using Xunit;
using SiteDatabase = Lorletor.Panel.ConfigTransfer.UK.Database;
using Utils = Lorletor.Utils;

namespace Tests
{
    public class DatabaseTests : IDisposable
    {
        /// <summary>
        /// The folder name carries a GUID in the N format (32 hex digits, no hyphens), so tests
        /// never share a site file.
        /// </summary>
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "DatabaseTests-" + Guid.NewGuid().ToString("N"));
        private readonly string mPath;

        /// <summary>
        /// Only the folder is made here. mPath names a file that does not exist yet; CreateNew or
        /// SqlCeEngine creates it inside each test.
        /// </summary>
        public DatabaseTests()
        {
            Directory.CreateDirectory(mDir);
            mPath = Path.Combine(mDir, "site.sdf");
        }

        public void Dispose()
        {
            // Removes the folder and everything in it. The tests close their connections with
            // using blocks or Close before this runs.
            Directory.Delete(mDir, true);
        }

        /// <summary>
        /// Binds each value as p0, p1 and so on in argument order, which pairs them with the ?
        /// placeholders by position. The tests also run INSERT and UPDATE through this method and
        /// ignore its result.
        /// </summary>
        private static object Scalar(IDbConnection db, string sql, params object[] values)
        {
            using (IDbCommand cmd = Utils.Database.CreateCommand(sql, db))
            {
                for (int i = 0; i < values.Length; i++)
                    Utils.Database.AddParameter(cmd, "p" + i, values[i]);
                return cmd.ExecuteScalar();
            }
        }

        private static int Count(IDbConnection db, string sql, params object[] values)
        {
            // Convert.ToInt32 accepts whatever integer type the provider returns for COUNT(*), so
            // the asserts can compare with int literals.
            return Convert.ToInt32(Scalar(db, sql, values));
        }

        /// <summary>A site with one DF6000 panel, added as the add-panel form does (no zone groups yet).</summary>
        private IDbConnection NewSiteWithPanel()
        {
            IDbConnection db = SiteDatabase.CreateNew(mPath, true);
            // On a fresh file each of these three inserts gets id 1. That is why the loop row
            // names PanelID 1 and the zone row names LoopID 1.
            Scalar(db, "INSERT INTO tblPanel (PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart) VALUES(?, ?, ?, ?, ?, 0, 0)",
                "1", 1, "Main", 3, "Main");
            Scalar(db, "INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(1, 1)");
            Scalar(db, "INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, 'Hall', 1)");
            return db;
        }

        [Fact]
        public void CreateNewMakesEveryStepAndTheDefaultSite()
        {
            using (IDbConnection db = SiteDatabase.CreateNew(mPath, false))
            {
                Assert.Equal("Default Site", Scalar(db, "SELECT Name FROM tblSite"));
                // Every schema step is recorded as applied: 29 rows under the program's schema
                // name.
                Assert.Equal(29, Count(db, "SELECT COUNT(*) FROM tblSchemaVersions WHERE SchemaName = ?", DbSchemas.SchemaName));
                // Querying the table proves that it exists; a new site has no rows in it.
                Assert.Equal(0, Count(db, "SELECT COUNT(*) FROM tblZonedDeviceExtraProds"));
            }
        }

        [Fact]
        public void OpenExistingAddsTheMissingZoneGroupsAndNoSteps()
        {
            string connection;
            using (IDbConnection db = NewSiteWithPanel())
                connection = db.ConnectionString;
            // The connection string is captured before the using block closes the connection, and
            // Compact then runs on the closed file.
            Utils.Database.Compact(connection);

            using (IDbConnection db = SiteDatabase.OpenExisting(mPath, false, false))
            {
                // Still 29 rows: the file was already current, so opening it records no new step.
                Assert.Equal(29, Count(db, "SELECT COUNT(*) FROM tblSchemaVersions"));
                // Opening fills in the 250 zone groups that the panel was created without.
                Assert.Equal(250, Count(db, "SELECT COUNT(*) FROM tblZoneGroups WHERE PanelID = 1"));
                PanelConfig pc = new PanelConfig();
                pc.LoadFromDatabase(db, 1, false);
                Assert.Equal("Main", pc.XPanel.Name);
                // A DayStart stored as 0 loads as TimeSpan.Zero.
                Assert.Equal(TimeSpan.Zero, pc.XPanel.DayStart);
                // Group 250 sits at index 249, and its first entry points at zone 250.
                Assert.Equal(250, pc.XPanel.ZoneGroups[249].Entries[0].ZoneNumber);
            }
        }

        [Fact]
        public void OpenExistingRefusesANewerSchemaUnlessFutureReadingIsAllowed()
        {
            using (IDbConnection db = SiteDatabase.CreateNew(mPath, false))
                Scalar(db, "INSERT INTO tblSchemaVersions(SchemaName, Version) VALUES(?, 29)", DbSchemas.SchemaName);

            // With the third argument false, the open is refused. With it true, the same file
            // opens and is closed at once.
            Assert.Throws<InvalidOperationException>(() => SiteDatabase.OpenExisting(mPath, true, false));
            SiteDatabase.OpenExisting(mPath, true, true).Close();
        }

        [Fact]
        public void OpenExistingAppliesMissingStepsOnlyWhenUpdatesAreAllowed()
        {
            // Creates an empty file and builds its schema through ApplySchemaChanges with 27
            // passed as the limit, so the file lacks steps that a new site records.
            using (SqlCeEngine engine = new SqlCeEngine("Data Source=" + mPath))
                engine.CreateDatabase();
            using (IDbConnection db = new SqlCeConnection("Data Source=" + mPath))
            {
                db.Open();
                Utils.Database.ApplySchemaChanges(db, true, false, null, 27, DbSchemas.ResourceManager);
            }

            // With the second argument false, the missing steps may not be applied and the open
            // throws. With it true they are applied, and a table added by those steps can be
            // queried.
            Assert.Throws<InvalidOperationException>(() => SiteDatabase.OpenExisting(mPath, false, false));
            using (IDbConnection db = SiteDatabase.OpenExisting(mPath, true, false))
                Assert.Equal(0, Count(db, "SELECT COUNT(*) FROM tblZonedDeviceExtraProds"));
        }

        /// <summary>
        /// Builds one panel at address 3 with day and night starts of 07:00 and 19:00, and zone 1.
        /// Loop 1 holds an IO unit (type 11) at address 1 and a detector (type 1) at address 2. The
        /// panel also has an FPE output to zone 1.
        /// </summary>
        private static PanelConfig ConfigWithIoUnitAndDetector()
        {
            PanelConfig pc = new PanelConfig();
            PanelConfig.Panel panel = new PanelConfig.Panel { Address = 3, PanelTypeID = 1, Name = "Main", DayStart = TimeSpan.FromHours(7), NightStart = TimeSpan.FromHours(19) };
            pc.XPanel = panel;
            pc.Zones[1] = new PanelConfig.Zone { Number = 1, Name = "Hall" };
            PanelConfig.Loop loop = new PanelConfig.Loop(panel) { Number = 1, Devices = new Dictionary<byte, PanelConfig.Device>() };
            panel.Loops[1] = loop;

            PanelConfig.Device io = new PanelConfig.Device { Address = 1, Zone = 1, Type = 11, Text = "Plant room", Loop = loop };
            // Input 1 isolates zones 2 and 5 and is flagged DayNight. Output 1 gets one pulsing
            // stage addressed to zone 1.
            PanelConfig.Device.Input input = new PanelConfig.Device.Input { SubAddress = 1, Trigger = PanelConfig.TriggerType.IsolateZones, DayNight = true };
            input.IsolateList.AddRange(new byte[] { 2, 5 });
            io.Inputs[1] = input;
            PanelConfig.Device.Output output = new PanelConfig.Device.Output { SubAddress = 1 };
            PanelConfig.Device.Output.Stage stage = new PanelConfig.Device.Output.Stage { Pulsing = true, ListType = PanelConfig.Device.Output.AddressListType.Zones };
            stage.Addresses.Add(1);
            output.Stages.Add(stage);
            io.Outputs[1] = output;
            loop.Devices[1] = io;
            loop.Devices[2] = new PanelConfig.Device { Address = 2, Zone = 1, Type = 1, Text = "Hall detector", Loop = loop };

            PanelConfig.Panel.PanelOutput fpe = new PanelConfig.Panel.PanelOutput { ID = PanelConfig.Panel.OutputTypeID.FPE, ListType = PanelConfig.Panel.PanelOutput.PanelAddressListType.Zones };
            fpe.Addresses.Add(new PanelConfig.Panel.PanelAddress { Address = 1, Loop = 0 });
            panel.Outputs[fpe.ID] = fpe;
            return pc;
        }

        [Fact]
        public void PanelConfigSavedToTheSiteLoadsBack()
        {
            using (IDbConnection db = SiteDatabase.CreateNew(mPath, false))
            {
                // SaveToDatabase returns the new panel's id, which is the key used to load it
                // back.
                int id = ConfigWithIoUnitAndDetector().SaveToDatabase(db);
                PanelConfig pc = new PanelConfig();
                pc.LoadFromDatabase(db, id, false);

                PanelConfig.Panel panel = pc.XPanel;
                Assert.Equal(TimeSpan.FromHours(19), panel.NightStart);
                Assert.Equal("Hall", pc.Zones[1].Name);
                PanelConfig.Device io = panel.Loops[1].Devices[1];
                Assert.Equal("Plant room", io.Text);
                Assert.Equal(1, panel.Loops[1].Devices[2].Type);
                // The IO unit's missing inputs and outputs are filled up to its 3 and 3.
                Assert.Equal(3, io.Inputs.Count);
                Assert.Equal(PanelConfig.TriggerType.IsolateZones, io.Inputs[1].Trigger);
                Assert.True(io.Inputs[1].DayNight);
                Assert.Equal(new byte[] { 2, 5 }, io.Inputs[1].IsolateList.ToArray());
                Assert.Equal(3, io.Outputs.Count);
                PanelConfig.Device.Output.Stage stage = io.Outputs[1].Stages[0];
                Assert.True(stage.Pulsing);
                Assert.Equal(PanelConfig.Device.Output.AddressListType.Zones, stage.ListType);
                Assert.Equal(new byte[] { 1 }, stage.Addresses.ToArray());
                // The DF6000's other default outputs are added beside the saved FPE.
                Assert.Equal(8, panel.Outputs.Count);
                Assert.Equal(PanelConfig.Panel.PanelOutput.PanelAddressListType.Zones, panel.Outputs[PanelConfig.Panel.OutputTypeID.FPE].ListType);
                Assert.Single(panel.Outputs[PanelConfig.Panel.OutputTypeID.FPE].Addresses);
                // Zone groups up to number 250 are present even though the saved config had none.
                Assert.Equal(250, panel.ZoneGroups[249].Number);

                // Loaded for a repeater, a panel whose only loop is number 2 gets loops 1, 3 and 4 beside it.
                Scalar(db, "UPDATE tblLoop SET LoopNumber = 2 WHERE PanelID = ?", id);
                PanelConfig repeater = new PanelConfig();
                // Runs the load on a worker thread with a 10 second limit. Wait returns false on
                // timeout, so a load that never ends fails the assert instead of blocking the run.
                Assert.True(System.Threading.Tasks.Task.Run(() => repeater.LoadFromDatabase(db, id, true)).Wait(10000));
                // The keys are sorted before comparing because dictionary order is not guaranteed.
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, repeater.XPanel.Loops.Keys.OrderBy(k => k).ToArray());
                Assert.Equal("Plant room", repeater.XPanel.Loops[2].Devices[1].Text);
            }
        }
    }
}
