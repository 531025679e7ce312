/*
 * Drives the loop calculator tab and its dialogs the way a user would, reaching controls and event
 * handlers by name through the Screen helpers. It then checks both the rows written to the site
 * database and the currents, voltage drops and battery figures the tab recalculates. The product
 * catalogues are loaded once into Program's static fields. Each test gets a new SiteFile with a
 * panel, two loops and eight devices inserted before the tab is built and activated. Several tests
 * open a second tab with Reopened to prove that saved values are read back, and Dispose releases
 * the tab before the site.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorletor.LoopCalculator;
using Lorletor.LoopDevices;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Panels.UK;
using Lorletor.Utils;
using Site_Installer;
using Site_Installer.LoopCalc;
using Xunit;
using Database = Lorletor.Utils.Database;

using static Tests.Screen;

namespace Tests
{
    /// <summary>
    /// The Loop Calc tab of the panel screen (PnlLoopCalc) and its dialogs, on a site with a CF3000
    /// panel and two loops made by each test; the tech-mode raw data view.
    /// </summary>
    public class LoopCalcScreensTests : IDisposable
    {
        /// <summary>
        /// Runs once, before the first test, and fills Program's static catalogues from the
        /// Products folder beside the test assembly. Every test shares these catalogues, and each
        /// one is translated after it is loaded.
        /// </summary>
        static LoopCalcScreensTests()
        {
            // The catalogues beside the program, as Program.sLoadProducts loads them at start.
            string dir = Path.Combine(Path.GetDirectoryName(typeof(LoopCalcScreensTests).Assembly.Location), "Products");
            Program.PanelProducts = XMLPanelProducts.sLoad(Path.Combine(dir, "panelproducts.xml"));
            Program.LoopProducts = XMLLoopProducts.sLoad(Path.Combine(dir, "loopproducts.xml"));
            Program.ConventionalProducts = XMLConventionalProducts.sLoad(Path.Combine(dir, "conventionalproducts.xml"));
            Program.AuxBoardProducts = XMLAuxBoardProducts.sLoad(Path.Combine(dir, "auxboardsproducts.xml"));
            Program.PanelProducts.PerformTranslations();
            Program.LoopProducts.PerformTranslations();
            Program.ConventionalProducts.PerformTranslations();
            Program.AuxBoardProducts.PerformTranslations();
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the site exists when the
        /// constructor inserts its rows. The panel object is made with type ID 7, which is the
        /// PanelTypeID of the inserted panel row.
        /// </summary>
        private readonly SiteFile mSite = new SiteFile();
        private readonly PanelBase mPanel = Reflection.CreateObjectFor<PanelBase, byte>("typeID", 7);
        private readonly PnlLoopCalc mCalc;

        /// <summary>
        /// Loop 1: two optical detectors, a sounder and a zone monitor unit; loop 2: a detector and
        /// three sounders. The tab is opened as selecting it in the panel screen does.
        /// </summary>
        public LoopCalcScreensTests()
        {
            // On fresh tables these rows get id 1 for the panel, ids 1 and 2 for the loops, zone 1
            // on loop 1 and zone 2 on loop 2. The device inserts below depend on those ids.
            Exec("INSERT INTO tblPanel (PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart) VALUES(7, 1, 'Main', 1, 'Main', 0, 0)");
            Exec("INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(1, 1)");
            Exec("INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(1, 2)");
            Exec("INSERT INTO tblZone(LoopID, Number) VALUES(1, 1)");
            Exec("INSERT INTO tblZone(LoopID, Number) VALUES(2, 2)");
            int address = 1;
            // Adds devices of types 1, 1, 8 and 14 to zone 1 at addresses 1 to 4.
            foreach (int type in new[] { 1, 1, 8, 14 })
                Exec("INSERT INTO tblZonedDevice(ZoneID, DeviceID, Address) VALUES(1, ?, ?)", type, address++);
            // The address counter continues from 5, so address++ - 4 gives 5-4=1, 6-4=2, 7-4=3 and
            // 8-4=4. Loop 2 also uses addresses 1 to 4.
            foreach (int type in new[] { 1, 8, 8, 8 })
                Exec("INSERT INTO tblZonedDevice(ZoneID, DeviceID, Address) VALUES(2, ?, ?)", type, address++ - 4);
            // ID 1 ties the panel object to the inserted tblPanel row.
            mPanel.ID = 1;
            mPanel.NetworkAddress = 1;
            mCalc = new PnlLoopCalc(mPanel, false);
            // Every row must be inserted before BecomeActive, because that is the point where the
            // tab is opened as selecting it would.
            mCalc.BecomeActive();
        }

        public void Dispose()
        {
            // The tab is released before the site it reads from.
            mCalc.Dispose();
            mSite.Dispose();
        }

        /// <summary>
        /// Values bind as p0, p1 and so on in argument order, matching the ? placeholders by
        /// position.
        /// </summary>
        private void Exec(string sql, params object[] values)
        {
            using (var cmd = Database.CreateCommand(sql, mSite.DB))
            {
                for (int i = 0; i < values.Length; i++)
                    Database.AddParameter(cmd, "p" + i, values[i]);
                cmd.ExecuteNonQuery();
            }
        }

        private int Int(string sql, params object[] values) => Convert.ToInt32(mSite.Scalar(sql, values));

        /// <summary>The tab opened again on the same site, as the panel screen does each time.</summary>
        private PnlLoopCalc Reopened()
        {
            PnlLoopCalc calc = new PnlLoopCalc(mPanel, false);
            calc.BecomeActive();
            return calc;
        }

        private T Ctl<T>(string name) => F<T>(mCalc, name);

        /// <summary>
        /// Single throws unless exactly one loop has the number, so a wrong number fails the test.
        /// </summary>
        private PnlLoopStats Loop(int number) => mCalc.LoopStats.Single(s => s.LoopSettings.Number == number);

        /// <summary>Picks the combo item shown as text, as a user would.</summary>
        private void Choose(string combo, string text)
        {
            ComboBox c = Ctl<ComboBox>(combo);
            // First throws if no item's text matches. Setting SelectedItem changes the selection
            // and raises SelectedIndexChanged, as a user's pick would.
            c.SelectedItem = c.Items.Cast<object>().First(i => i.ToString() == text);
        }

        /// <summary>Types a value into a grid cell and leaves it.</summary>
        private static void Edit(DataGridView grid, Control owner, string handler, int row, string column, object value)
        {
            // Setting Value in code does not raise CellEndEdit. The named handler is therefore
            // called directly with the column's index and the row, as leaving the cell would.
            grid.Rows[row].Cells[column].Value = value;
            Call(owner, handler, grid, new DataGridViewCellEventArgs(grid.Columns[column].Index, row));
        }


        [Fact]
        public void PanelChoicesAreSavedAndSizeTheBattery()
        {
            // CF3000-4 draws 0.18 A idle and 0.35 A in alarm; the loops add 4 mA and 23.2 mA.
            Assert.Equal(0.184m, mCalc.PanelStats.CurrentTotalIdle);
            Assert.Equal(0.3732m, mCalc.PanelStats.CurrentTotalAlarm);
            // With the defaults of 24 h standby, 30 minutes in alarm and 80 % capacity: 0.184 x 24
            // / 0.8 = 5.52 Ah, plus 1.75 x 0.3732 x 0.5 = 0.327 Ah, gives 5.847 Ah.
            Assert.Equal(5.847m, mCalc.PanelStats.BatteryPower);
            // The CF3000-4 is fitted with 17 Ah; the two loop panel chosen below has 12 Ah.
            Assert.Equal(17, mCalc.PanelStats.BatteryMax);

            Choose("cboPanelProd", "CF3000-2: CF3000 two loop panel");
            Choose("cboStandByTime", "48 hours standby");
            Choose("cboAlarmTime", "60 minutes alarm");
            Choose("cboBatteryCap", "90% battery capacity");

            // Each choice is written to tblPanel as soon as it is made.
            Assert.Equal("CF3000-2", mSite.Scalar("SELECT ProductCode FROM tblPanel"));
            Assert.Equal(new[] { 48, 60, 90 }, new[] { Int("SELECT BatteryIdleTime FROM tblPanel"), Int("SELECT BatteryAlarmTime FROM tblPanel"), Int("SELECT BatteryCap FROM tblPanel") });
            // 0.154 A for 48 h at 90 % plus 1.75 x 0.3232 A for an hour, against 12 Ah fitted.
            Assert.Equal(8.779m, mCalc.PanelStats.BatteryPower);
            Assert.Equal(12, mCalc.PanelStats.BatteryMax);
            // 8.779 Ah is under the 12 Ah fitted, so the panel passes.
            Assert.True(mCalc.PanelStats.IsOK);
            Assert.Equal("Panel configuration", Ctl<GroupBox>("grpPanelConfig").Text);
            // A reopened tab reads the saved choices back and reaches the same figure.
            Assert.Equal(8.779m, Reopened().PanelStats.BatteryPower);
        }

        [Fact]
        public void LoopCableAndLedsAreSavedForThatLoop()
        {
            // Selecting loop 2 first makes the edits below apply only to its row, so loop 1's
            // CableType stays NULL.
            mCalc.SelectLoop(2);
            Choose("cboCableType", "Custom");
            Ctl<NumericUpDown>("numImpedance").Value = 200;
            Choose("cboLEDsIlluminated", "4 LEDs illuminated");
            // Grid row 0 is the cable from the panel to the first device, stored as the loop's
            // CableLengthToFirst. Row n is the device at address n.
            Edit(Ctl<DataGridView>("dgvDevices"), mCalc, "dgvDevices_CellEndEdit", 0, "colLengthToNext", "100");

            // Custom is stored as cable type 3.
            Assert.Equal(new[] { 3, 200, 4, 100 }, new[] { Int("SELECT CableType FROM tblLoop WHERE LoopNumber = 2"), Int("SELECT CableImpedance FROM tblLoop WHERE LoopNumber = 2"),
                Int("SELECT LEDsIlluminatedInAlarm FROM tblLoop WHERE LoopNumber = 2"), Int("SELECT CableLengthToFirst FROM tblLoop WHERE LoopNumber = 2") });
            Assert.Equal(DBNull.Value, mSite.Scalar("SELECT CableType FROM tblLoop WHERE LoopNumber = 1"));
            // 12.4 mA of sounders and the detector's lit LED (3.5 mA) over 100 m at 0.4 ohm a metre.
            Assert.Equal(0.0159m, Loop(2).CurrentAlarm);
            // 0.0159 A x (0.4 ohm x 100 m = 40 ohm) = 0.636 V, which appears as 0.64.
            Assert.Equal(0.64m, Loop(2).VoltageDropAlarm);
        }

        [Fact]
        public void DeviceProductsAndLengthsAreSaved()
        {
            DataGridView grid = Ctl<DataGridView>("dgvDevices");
            Edit(grid, mCalc, "dgvDevices_CellEndEdit", 0, "colLengthToNext", "30");
            Edit(grid, mCalc, "dgvDevices_CellEndEdit", 2, "colLengthToNext", "20");
            Edit(grid, mCalc, "dgvDevices_CellEndEdit", 3, "colProduct", "LP-SND: Loop sounder");

            // Row 0's 30 m goes to the loop, row 2's 20 m to device 2, and row 3's product to
            // device 3.
            Assert.Equal(30, Int("SELECT CableLengthToFirst FROM tblLoop WHERE LoopNumber = 1"));
            Assert.Equal(20, Int("SELECT CableLengthToNext FROM tblZonedDevice WHERE ZoneID = 1 AND Address = 2"));
            Assert.Equal("LP-SND", mSite.Scalar("SELECT ProductCode FROM tblZonedDevice WHERE ZoneID = 1 AND Address = 3"));
            // 30 + 20 = 50 m of cable in all, which numLenTotal shows too.
            Assert.Equal(50, Loop(1).CableLength);
            Assert.Equal(50, Ctl<NumericUpDown>("numLenTotal").Value);
            // The unit draws 0.5 mA and its end node 1.5 mA: 30 m of the whole loop, 20 m of its last two.
            Assert.Equal("0.01 / 0.0020", grid.Rows[4].Cells["colStatusIdle"].Value);

            // A type with no product in the catalogue loads without currents, listed and estimated alike.
            Exec("INSERT INTO tblZonedDevice(ZoneID, DeviceID, Address) VALUES(2, 16, 9)");
            Exec("INSERT INTO tblEstimatedDevice(LoopID, DeviceType, ProductCode, Config, Amount) VALUES(2, 16, '', '', 1)");
            // In listed mode, loop 2 counts its four devices plus the new type 16 device: 5 in
            // all.
            using (PnlLoopCalc calc = Reopened())
                Assert.Equal(5, calc.LoopStats[1].DeviceCount);
            // CalculationMode 1 is estimated mode, where loop 2 counts only its one estimated row.
            Exec("UPDATE tblPanel SET CalculationMode = 1");
            using (PnlLoopCalc calc = Reopened())
                Assert.Equal(1, calc.LoopStats[1].DeviceCount);
        }

        [Theory]
        [InlineData("")]
        [InlineData("ten")]
        [InlineData("-5")]
        public void LengthThatIsNotAWholeNumberCountsAsZero(string typed)
        {
            DataGridView grid = Ctl<DataGridView>("dgvDevices");
            // A valid 40 is saved first, so the test proves that the bad entry replaces a saved
            // value instead of leaving it.
            Edit(grid, mCalc, "dgvDevices_CellEndEdit", 1, "colLengthToNext", "40");
            Edit(grid, mCalc, "dgvDevices_CellEndEdit", 1, "colLengthToNext", typed);

            // Empty text, a word and a negative number each appear as 0, are saved as 0, and leave
            // the loop with no cable length.
            Assert.Equal("0", grid.Rows[1].Cells["colLengthToNext"].Value);
            Assert.Equal(0, Int("SELECT CableLengthToNext FROM tblZonedDevice WHERE ZoneID = 1 AND Address = 1"));
            Assert.Equal(0, Loop(1).CableLength);
        }

        [Fact]
        public void TotalLengthIsSpreadBetweenFirstAndLastDevice()
        {
            // Sets a 200 m total, with 50 m to the first device and 40 m back from the last.
            Ctl<NumericUpDown>("numLenFirst").Value = 50;
            Ctl<NumericUpDown>("numLenLast").Value = 40;
            Ctl<NumericUpDown>("numLenTotal").Value = 200;
            using (new MessageBoxes(DialogResult.OK))
                Call(mCalc, "btUpdateAndyMethod_Click", null, EventArgs.Empty);

            // 110 m over the three gaps between the four devices, the spare metres to the first.
            Assert.Equal(50, Int("SELECT CableLengthToFirst FROM tblLoop WHERE LoopNumber = 1"));
            // 200 - 50 - 40 = 110 m, and 110 = 3 x 36 + 2. The first two gaps get 37 m and the
            // third 36 m, while device 4's length to next holds the 40 m last run.
            Assert.Equal("37 37 36 40", string.Join(" ", Enumerable.Range(1, 4).Select(a => Int("SELECT CableLengthToNext FROM tblZonedDevice WHERE ZoneID = 1 AND Address = ?", a))));
            Assert.Equal(200, Loop(1).CableLength);
        }

        [Fact]
        public void SpreadRefusesFirstAndLastLongerThanTheTotal()
        {
            // 150 + 60 = 210 m, which is more than the 200 m total.
            Ctl<NumericUpDown>("numLenFirst").Value = 150;
            Ctl<NumericUpDown>("numLenLast").Value = 60;
            Ctl<NumericUpDown>("numLenTotal").Value = 200;
            using (var boxes = new MessageBoxes(DialogResult.OK))
            {
                Call(mCalc, "btUpdateAndyMethod_Click", null, EventArgs.Empty);
                // The last message shown is the FirstNLastTooBig resource text.
                Assert.Equal(Site_Installer.Properties.Resources.FirstNLastTooBig, boxes.Texts.Last());
            }
            // Nothing is saved; COALESCE turns the length, still NULL, into 0.
            Assert.Equal(0, Int("SELECT COALESCE(CableLengthToFirst, 0) FROM tblLoop WHERE LoopNumber = 1"));
        }

        /// <summary>In DlgZMU: a spur device row, its quantity, and the spur's cable length.</summary>
        private static void AddSpur(DlgZMU dlg)
        {
            // btAdd_Click adds row 0, and its quantity is then set to 3 through the end-edit
            // handler.
            Call(dlg, "btAdd_Click", null, EventArgs.Empty);
            Edit(F<DataGridView>(dlg, "dgvProducts"), dlg, "dgvProducts_CellEndEdit", 0, "colQty", "3");
            F<NumericUpDown>(dlg, "numSpurLength").Value = 100;
        }

        [Fact]
        public void ZoneMonitorUnitSpurIsEditedInItsDialog()
        {
            using (new Modal<DlgZMU>(AddSpur))
                Call(mCalc, "dgvDevices_CellClick", null, new DataGridViewCellEventArgs(Ctl<DataGridView>("dgvDevices").Columns["colOptions"].Index, 4));

            // The spur row is saved as CV-OPT with amount 3, and the spur length is saved on the
            // unit's device row.
            Assert.Equal(3, Int("SELECT Amount FROM tblZonedDeviceExtraProds WHERE ProductCode = 'CV-OPT'"));
            Assert.Equal(100, Int("SELECT SpurCableLength FROM tblZonedDevice WHERE ZoneID = 1 AND Address = 4"));
            // Three 20 mA detectors on the spur; 61.5 mA with its end node over 100 m of E36.
            Assert.Equal(0.0708m, Loop(1).CurrentAlarm);
            // Index 3 is the fourth device, the unit at address 4.
            Assert.Equal(0.4428m, Loop(1).LoopSettings.Devices[3].Results.SpurVoltageDropAlarm);
        }

        [Fact]
        public void EstimatedDevicesAreAddedCountedAndDeleted()
        {
            // Checking estimated mode switches the panel to CalculationMode 1 before any estimated
            // device is added.
            Ctl<RadioButton>("radEstMode").Checked = true;
            // Sets the add dialog's device combo to the entry with type 14.
            using (new Modal<DlgAddEstDevice>(d => { ComboBox c = F<ComboBox>(d, "cbxDevice"); c.SelectedItem = c.Items.Cast<Lorletor.Device>().First(x => x.TypeID == 14); }))
                Call(mCalc, "btAddEstDevice_Click", null, EventArgs.Empty);
            DataGridView grid = Ctl<DataGridView>("dgvEstDevices");
            // Gives the new estimated row a count of 2. Its edit column then opens DlgZMU to add
            // the same spur as before.
            Edit(grid, mCalc, "dgvEstDevices_CellEndEdit", 0, "colEstCount", "2");
            using (new Modal<DlgZMU>(AddSpur))
                Call(mCalc, "dgvEstDevices_CellClick", null, new DataGridViewCellEventArgs(grid.Columns["colEstEdit"].Index, 0));

            Assert.Equal(1, Int("SELECT CalculationMode FROM tblPanel"));
            Assert.Equal(2, Int("SELECT Amount FROM tblEstimatedDevice WHERE DeviceType = 14"));
            // Both units of the row count as zone monitor units.
            Assert.Equal(2, Loop(1).ZMUDeviceCount);
            // Each unit 1 mA, its end node 1.5 mA and three 20 mA detectors; one lit LED.
            Assert.Equal(0.1285m, Loop(1).CurrentAlarm);

            // The current cell marks the row that the delete button removes.
            grid.CurrentCell = grid.Rows[0].Cells["colEstCount"];
            Call(mCalc, "btDeleteEstDevice_Click", null, EventArgs.Empty);

            // Deleting also removes the row's extra products, so both tables are empty and the
            // loop counts no devices.
            Assert.Equal(0, Int("SELECT COUNT(*) FROM tblEstimatedDevice") + Int("SELECT COUNT(*) FROM tblEstimatedDeviceExtraProds"));
            Assert.Equal(0, Loop(1).DeviceCount);
        }

        [Theory]
        [InlineData("2500", "2000")]
        [InlineData("-3", "0")]
        [InlineData("many", "0")]
        public void EstimatedCountIsKeptWithinItsLimits(string typed, string kept)
        {
            Exec("UPDATE tblPanel SET CalculationMode = 1");
            Exec("INSERT INTO tblEstimatedDevice(LoopID, DeviceType, ProductCode, Config, Amount) VALUES(1, 1, '', '', 1)");
            using (PnlLoopCalc calc = Reopened())
            {
                DataGridView grid = F<DataGridView>(calc, "dgvEstDevices");
                Edit(grid, calc, "dgvEstDevices_CellEndEdit", 0, "colEstCount", typed);

                // 2500 is capped at 2000, while -3 and a word become 0. The displayed text, the
                // saved Amount and the loop's device count all agree.
                Assert.Equal(kept, grid.Rows[0].Cells["colEstCount"].Value);
                Assert.Equal(int.Parse(kept), Int("SELECT Amount FROM tblEstimatedDevice"));
                Assert.Equal(int.Parse(kept), calc.LoopStats[0].DeviceCount);
            }
        }

        [Fact]
        public void EstimatedDevicesAreDistributedOverTheLoops()
        {
            Exec("UPDATE tblPanel SET CalculationMode = 1");
            // Puts 11 sounders and 2 units on loop 1. The units have a 100 m spur, and their extra
            // product row (id 2) holds three CV-OPT.
            Exec("INSERT INTO tblEstimatedDevice(LoopID, DeviceType, ProductCode, Config, Amount) VALUES(1, 8, 'LP-SND', '2', 11)");
            Exec("INSERT INTO tblEstimatedDevice(LoopID, DeviceType, ProductCode, Config, Amount, SpurCableLength) VALUES(1, 14, 'LP-ZMU', '', 2, 100)");
            Exec("INSERT INTO tblEstimatedDeviceExtraProds(EstimatedDeviceID, ProductCode, Amount) VALUES(2, 'CV-OPT', 3)");
            using (PnlLoopCalc calc = Reopened())
            {
                // The confirmation is answered Yes, and the distribute dialog is confirmed through
                // cmdOK_Click.
                using (new MessageBoxes(DialogResult.Yes))
                using (new Modal<DlgDistribute>(d => Call(d, "cmdOK_Click", null, EventArgs.Empty)))
                    Call(calc, "btSpread_Click", null, EventArgs.Empty);

                // The 11 sounders split over two loops as 6 and 5, and the two units as 1 and 1.
                Assert.Equal("6 5", string.Join(" ", new[] { 1, 2 }.Select(l => Int("SELECT Amount FROM tblEstimatedDevice WHERE LoopID = ? AND DeviceType = 8", l))));
                Assert.Equal("1 1", string.Join(" ", new[] { 1, 2 }.Select(l => Int("SELECT Amount FROM tblEstimatedDevice WHERE LoopID = ? AND DeviceType = 14", l))));
                // The unit's spur goes with its share.
                Assert.Equal(100, Int("SELECT SpurCableLength FROM tblEstimatedDevice WHERE LoopID = 2 AND DeviceType = 14"));
                // The extra product row is copied with the moved unit, so two rows with amount 3
                // exist.
                Assert.Equal(2, Int("SELECT COUNT(*) FROM tblEstimatedDeviceExtraProds WHERE Amount = 3"));
                // 6 + 1 = 7 devices on loop 1 and 5 + 1 = 6 on loop 2.
                Assert.Equal(new[] { 7, 6 }, calc.LoopStats.Select(l => l.DeviceCount));
                // Five high-volume 10 mA sounders, a unit with its spur (62.5 mA) and its lit LED.
                Assert.Equal(0.116m, calc.LoopStats[1].CurrentAlarm);
            }
        }

        [Fact]
        public void ConventionalSoundersAndAuxBoardsCountInThePanelTotals()
        {
            // Adds one sounder row with quantity 4 in the conventional sounder dialog, then one
            // board row with quantity 30 in the aux board dialog.
            using (new Modal<DlgConvSounders>(d => { Call(d, "btAdd_Click", null, EventArgs.Empty); Edit(F<DataGridView>(d, "dgvProducts"), d, "dgvProducts_CellEndEdit", 0, "colQty", "4"); }))
                Call(mCalc, "btConvSounders_Click", null, EventArgs.Empty);
            using (new Modal<DlgAuxBoards>(d => { Call(d, "btAdd_Click", null, EventArgs.Empty); Edit(F<DataGridView>(d, "dgvProducts"), d, "dgvProducts_CellEndEdit", 0, "colQty", "30"); }))
                Call(mCalc, "btAuxBoards_Click", null, EventArgs.Empty);

            Assert.Equal(4, Int("SELECT Amount FROM tblConvSounderProds WHERE ProductCode = 'CV-SND'"));
            Assert.Equal(30, Int("SELECT Amount FROM tblAuxBoardProds WHERE ProductCode = 'AB-RLY'"));
            PnlPanelStats stats = mCalc.PanelStats;
            // 4 x 0.02 A = 0.08 A of sounders. 30 relay boards at 0.012 A idle and 0.045 A in
            // alarm give 0.36 A and 1.35 A.
            Assert.Equal(new[] { 0.08m, 0.36m, 1.35m }, new[] { stats.ConvSounderCurrent, stats.CurrentAuxBoardIdle, stats.CurrentAuxBoardAlarm });
            // 0.184 + 0.36 = 0.544 A idle; 0.3732 + 0.08 + 1.35 = 1.8032 A in alarm.
            Assert.Equal(new[] { 0.544m, 1.8032m }, new[] { stats.CurrentTotalIdle, stats.CurrentTotalAlarm });
            // 0.544 A for 24 h at 80 % plus 1.75 x 1.8032 A for half an hour: more than 17 Ah.
            Assert.Equal(17.898m, stats.BatteryPower);
            // 16.32 + 1.578 = 17.898 Ah, which exceeds the 17 Ah fitted, so the panel fails.
            Assert.False(stats.IsOK);
            Assert.Equal("Battery power too high", stats.Message);
        }

        [Fact]
        public void ConfigurationCheckWarnsOfAFailingLoop()
        {
            mCalc.SelectLoop(2);
            Choose("cboCableType", "Custom");
            // An impedance of 1000 ohm and 1000 m from the panel to the first device make loop 2's
            // voltage drop too high.
            Ctl<NumericUpDown>("numImpedance").Value = 1000;
            Edit(Ctl<DataGridView>("dgvDevices"), mCalc, "dgvDevices_CellEndEdit", 0, "colLengthToNext", "1000");
            List<CheckBase> warnings = new List<CheckBase>();

            // The static check for panel 1 adds the failing loop's warning to the list; here it is
            // the only warning.
            PnlLoopCalc.sSanityCheck(1, null, warnings);

            Assert.Equal("Voltage drop too high", Loop(2).Message);
            CheckBase warning = Assert.Single(warnings);
            // The warning's component names both the panel and the loop number.
            Assert.Equal(new object[] { "Panel 1 / Loop 2", "Voltage drop too high" }, new[] { warning.Component, warning.Message });
        }

        [Fact]
        public void TechModeViewsTheLoopCalculatorRawData()
        {
            string file = Path.Combine(mSite.Folder, "raw.html");
            // TechModeEnabled is static, so the finally block resets it to keep it out of other
            // tests.
            Program.TechModeEnabled = true;
            try
            {
                using (TfrmMain main = new TfrmMain(null))
                {
                    Call(main, "TfrmMain_Load", null, EventArgs.Empty);
                    // Loading the main form with tech mode on makes the raw data menu item
                    // available.
                    Assert.True(F<ToolStripMenuItem>(main, "viewLoopCalculatorRawDataToolStripMenuItem").Available);
                }
            }
            finally
            {
                Program.TechModeEnabled = false;
            }
            // GenerateHTML writes the loaded catalogue data to the HTML file.
            new ProductView().GenerateHTML("Raw data", file);

            string html = File.ReadAllText(file);
            // Rows list the code, name, and idle and alarm currents in amps. Panel rows add the
            // battery fitted, 12 Ah for the CF3000-2.
            Assert.Contains("<tr><td>LP-OPT</td><td>Optical smoke detector</td><td>0.00025</td><td>0.0004</td></tr>", html);
            Assert.Contains("<tr><td>CF3000-2</td><td>CF3000 two loop panel</td><td>0.15</td><td>0.30</td><td>12</td></tr>", html);
            Assert.Contains("<tr><td>AB-RLY</td><td>Relay board</td><td>0.012</td><td>0.045</td></tr>", html);
        }
    }
}
