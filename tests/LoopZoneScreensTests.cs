/*
 * Exercises the installer's loop view, zone dialogs, device input and output forms, PAVA and
 * sounder settings, zone-address and zone-group views, and the text manager against a site
 * database built for each test. The tests then check the rows those screens write with SQL. The
 * constructor seeds one panel, one loop, two zones, two zone groups and eight devices. Each test
 * opens screens over that data, sets their controls, runs their private handlers through Call, and
 * reads results back through Db and Count. Dialogs raised during an action are answered by Modal
 * and MessageBoxes scopes, so each scope must be open around the call that raises them. Several
 * jobs end by reopening a screen to show that the saved state is read back.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorletor;
using Site_Installer;
using Xunit;
using Settings = Site_Installer.Properties.Settings;

using static Tests.Screen;

namespace Tests
{
    /// <summary>
    /// The loop and zone screens on a site made by each test: a CF3000 panel (220 addresses, zones
    /// from 1), loop 1 with zones Hall (1) and Stairs (2), and devices of several types placed as
    /// the loop view places them (TSite.AddDevice).
    /// </summary>
    public class LoopZoneScreensTests : IDisposable
    {
        /// <summary>
        /// xUnit builds this class once per test, so each test gets its own SiteFile. The seeding
        /// SQL below uses PanelID, LoopID and ZoneID values 1 and 2 as literals, which relies on
        /// these rows being the first ones added to it.
        /// </summary>
        private readonly SiteFile mSite = new SiteFile();
        /// <summary>
        /// The overview form passed as the first argument to the loop view, the zone rename dialog
        /// and the zone-address view. It is never shown, and it is disposed with the site after
        /// each test.
        /// </summary>
        private readonly TfrmOverview mTree = new TfrmOverview();
        // ZonedDeviceIDs: Hall optical 1, call point 2, I/O units 3 and 7, sounders 4 and 5,
        // voice annunciator 6; Stairs optical 9.
        private readonly int mOptical, mCallPoint, mIO, mSounder, mSounder2, mVoice, mIO2, mStairs;

        /// <summary>
        /// Runs before every test. Every ID and address asserted in the tests comes from the rows
        /// added here, so changing an address or the order of the inserts shifts the expected
        /// values throughout.
        /// </summary>
        public LoopZoneScreensTests()
        {
            // The two trailing values fill the placeholders in order, so both Name and PanelText
            // are "Main". The loop and zone rows that follow point at PanelID 1 and LoopID 1, the
            // IDs of these first rows.
            mSite.Scalar("INSERT INTO tblPanel (PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart, ZoneBaseAddress) VALUES(7, 1, ?, 1, ?, 0, 0, 1)", "Main", "Main");
            mSite.Scalar("INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(1, 1)");
            mSite.Scalar("INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, 1)", "Hall");
            mSite.Scalar("INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, 2)", "Stairs");
            // Two zone groups, numbered 1 and 2. Allocate("1") picks group 1 in the output tests,
            // and the reset-all check expects exactly one zone row per group, which is two.
            mSite.Scalar("INSERT INTO tblZoneGroups(PanelID, Number) VALUES(1, 1)");
            mSite.Scalar("INSERT INTO tblZoneGroups(PanelID, Number) VALUES(1, 2)");
            // The first two arguments are the zone ID and the loop address; the returned
            // ZonedDeviceID is kept for the SQL checks. Only the two sounders pass true and "0"
            // for the later arguments.
            mOptical = TSite.AddDevice(1, 1, DeviceI.OpticalDetector.DeviceID, 1, 0, false, "", "", "Hall optical");
            mCallPoint = TSite.AddDevice(1, 2, DeviceI.ManualCallPoint.DeviceID, 1, 0, false, "", "", "Hall call point");
            mIO = TSite.AddDevice(1, 3, DeviceI.IoUnit.DeviceID, 3, 3, false, "", "", "Hall IO");
            mSounder = TSite.AddDevice(1, 4, DeviceI.Sounder.DeviceID, 0, 1, true, "0", "0", "Hall sounder");
            mSounder2 = TSite.AddDevice(1, 5, DeviceI.Sounder.DeviceID, 0, 1, true, "0", "0", "Hall sounder 2");
            mVoice = TSite.AddDevice(1, 6, DeviceI.VoiceAnnunciator.DeviceID, 0, 2, false, "", "", "Hall voice");
            mIO2 = TSite.AddDevice(1, 7, DeviceI.IoUnit.DeviceID, 3, 3, false, "", "", "Hall IO 2");
            // Stairs' only device sits at 9. Address 8 is left empty, so in the Hall view it shows
            // as a hole between Hall's last device at 7 and this tile of another zone.
            mStairs = TSite.AddDevice(2, 9, DeviceI.OpticalDetector.DeviceID, 1, 0, false, "", "", "Stairs optical");
            // The report files beside the tests, as they are beside the program (the text manager lists them).
            typeof(Lorletor.Reports.ReportConfiguration).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, System.IO.Path.GetDirectoryName(typeof(LoopZoneScreensTests).Assembly.Location));
        }

        /// <summary>
        /// xUnit calls this after each test. The overview form is disposed before the site file it
        /// was built over.
        /// </summary>
        public void Dispose()
        {
            mTree.Dispose();
            mSite.Dispose();
        }

        #region Helpers
        /// <summary>
        /// Returns the raw scalar. Text columns are compared as strings directly, and numeric ones
        /// go through Convert.ToInt32 at the call site.
        /// </summary>
        private object Db(string sql, params object[] values) { return mSite.Scalar(sql, values); }

        /// <summary>
        /// Convert.ToInt32 turns a COUNT or numeric column into an int, so it can be compared with
        /// int literals in Assert.Equal.
        /// </summary>
        private int Count(string sql, params object[] values) { return Convert.ToInt32(mSite.Scalar(sql, values)); }

        /// <summary>The loop view of a zone (0: the loop) as its tree node opens it, on a form.</summary>
        private TfrmLpDetails LoopView(int zoneID)
        {
            // The form only gives the view a parent and is never shown or kept, so the view
            // reaches it only through its Parent.
            TfrmLpDetails v = new TfrmLpDetails(mTree, 1, zoneID);
            new Form { Controls = { v } };
            return v;
        }

        private static LoopAddress Tile(TfrmLpDetails v, int address)
        {
            // Cast throws if any control in the grid is not a LoopAddress, and Single throws
            // unless exactly one tile has the address. Each assertion on Tile therefore also
            // checks that there is one tile per address.
            return F<Panel>(v, "grdDevice").Controls.Cast<LoopAddress>().Single(la => la.Address == address);
        }

        /// <summary>Selects the tiles as the rubber band would.</summary>
        private static void Select(TfrmLpDetails v, params int[] addresses)
        {
            // Selects the listed addresses and deselects every other tile, so any earlier
            // selection is cleared. An empty list leaves nothing selected.
            foreach (LoopAddress la in F<Panel>(v, "grdDevice").Controls)
                la.Selected = addresses.Contains(la.Address);
        }


        /// <summary>The allocation dialog, its entries (by their first column) moved across and OK pressed.</summary>
        private static Modal<TfrmAllocation> Allocate(params string[] entries)
        {
            // Used in a using block around the click or check that opens the allocation dialog.
            // Items whose first-column text is in entries are selected, all others are deselected,
            // and the selection is moved to the destination before OK.
            return new Modal<TfrmAllocation>(f =>
            {
                foreach (ListViewItem i in F<ListView>(f, "lvwSource").Items)
                    i.Selected = entries.Contains(i.Text);
                F<Button>(f, "butAddSingle").PerformClick();
                F<Button>(f, "butOk").PerformClick();
            });
        }
        #endregion

        #region The jobs
        /// <summary>
        /// One loop view is used throughout, so each step sees the tiles rebuilt by the step
        /// before.
        /// </summary>
        [Fact]
        public void LoopView_PlacesInsertsShiftsChangesTypeAndDeletesDevices()
        {
            // Zone 1 is Hall. In its view, Hall's devices are ordinary device tiles, while Stairs'
            // device at 9 is shown as another zone's tile.
            TfrmLpDetails v = LoopView(1);
            // The zone's tiles: its devices, the other zone's device, a hole below it, free above.
            Assert.IsType<LoopAddressDevice>(Tile(v, 3));
            Assert.IsType<LoopAddressHole>(Tile(v, 8));
            Assert.IsType<LoopAddressOtherZone>(Tile(v, 9));
            Assert.IsType<LoopAddressFree>(Tile(v, 10));
            // A free tile and another zone's tile are expected to be laid out at the same size.
            Assert.Equal(Tile(v, 10).Size, Tile(v, 9).Size);

            // Place a call point at 12 by choosing its type and Apply.
            ComboBox types = F<ComboBox>(v, "cbxDevice");
            // The combo's items are Device objects. The type to place is chosen by TypeID before
            // Apply.
            types.SelectedItem = types.Items.Cast<Device>().First(d => d.TypeID == DeviceI.ManualCallPoint.DeviceID);
            Select(v, 12);
            Call(v, "butApply_Click");
            // Applying over the one selected free address adds a tblZonedDevice row in zone 1 at
            // address 12.
            Assert.Equal(DeviceI.ManualCallPoint.DeviceID, Convert.ToInt32(Db("SELECT DeviceID FROM tblZonedDevice WHERE Address = 12 AND ZoneID = 1")));
            // A new call point gets exactly one input row, joined to it through ZonedDeviceID.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tblZonedDeviceInputs i, tblZonedDevice zd WHERE i.ZonedDeviceID = zd.ZonedDeviceID AND zd.Address = 12"));

            // Every question raised by the insert, remove, type change and delete below is
            // answered Yes.
            using (new MessageBoxes(DialogResult.Yes))
            {
                // Insert at 4: the sounders and everything above move up one.
                Select(v, 4);
                Call(v, "tsiInsertDevice_Click");
                // Trace of the insert at 4: the sounder at 4 moves to 5, and address 4 becomes an
                // empty hole in the rebuilt tiles.
                Assert.Equal(5, Convert.ToInt32(Db("SELECT Address FROM tblZonedDevice WHERE ZonedDeviceID = ?", mSounder)));
                Assert.IsType<LoopAddressHole>(Tile(v, 4));
                // Remove the location again: they move back down.
                Select(v, 4);
                Call(v, "tsiRemoveLocation_Click");
                Assert.Equal(4, Convert.ToInt32(Db("SELECT Address FROM tblZonedDevice WHERE ZonedDeviceID = ?", mSounder)));
                // After the insert and the removal, the Stairs device is expected back at 9, where
                // the constructor put it.
                Assert.Equal(9, Convert.ToInt32(Db("SELECT Address FROM tblZonedDevice WHERE ZonedDeviceID = ?", mStairs)));

                // Change the optical detector's type through its menu's entry.
                Select(v, 1);
                // The handler reads the new type from the Tag of the menu item it is sent, so a
                // bare item carrying the heat detector's DeviceID stands in for the menu entry.
                Call(v, "changeDeviceType_click", new ToolStripMenuItem { Tag = DeviceI.HeatDetectorA1R.DeviceID }, EventArgs.Empty);
                Assert.Equal(DeviceI.HeatDetectorA1R.DeviceID, Convert.ToInt32(Db("SELECT DeviceID FROM tblZonedDevice WHERE ZonedDeviceID = ?", mOptical)));

                // Delete the call point placed at 12.
                Select(v, 12);
                Call(v, "tsiDeleteDevice_Click");
            }
            // Checked after the MessageBoxes scope ends: the call point placed at 12 has no row
            // left at any address 12.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tblZonedDevice WHERE Address = 12"));

            // Shown again on reopening: the loop level view has a tile per address, each device's.
            TfrmLpDetails loop = LoopView(0);
            // With zone ID 0, the view shows the whole loop: one tile for each of the panel's 220
            // addresses, whatever zone holds them.
            Assert.Equal(220, F<Panel>(loop, "grdDevice").Controls.Count);
            // The type change made above shows on address 1's loop-level tile. Stairs' device at 9
            // appears as a loop-level tile too, not as another zone's tile.
            Assert.Equal(DeviceI.HeatDetectorA1R.DeviceID, ((LoopAddressLoopLevel)Tile(loop, 1)).DeviceType.TypeID);
            Assert.IsType<LoopAddressLoopLevel>(Tile(loop, 9));
            Assert.IsType<LoopAddressFree>(Tile(loop, 10));

            // Placed in Stairs after an I/O unit was chosen, a voice annunciator's text names
            // that zone, and it has no inputs.
            TfrmLpDetails stairs = LoopView(2);
            ComboBox kinds = F<ComboBox>(stairs, "cbxDevice");
            // An I/O unit is chosen before the voice annunciator, so the placed device must take
            // the last chosen type and not keep inputs set up for the first.
            kinds.SelectedItem = kinds.Items.Cast<Device>().First(d => d.TypeID == DeviceI.IoUnit.DeviceID);
            kinds.SelectedItem = kinds.Items.Cast<Device>().First(d => d.TypeID == DeviceI.VoiceAnnunciator.DeviceID);
            Select(stairs, 20);
            Call(stairs, "butApply_Click");
            // The default text is the zone number, the Address resource string and the address.
            // Zone 2 at address 20 gives "2 " + Address + " 20".
            Assert.Equal("2 " + Site_Installer.Properties.Resources.Address + " 20", Db("SELECT DeviceText FROM tblZonedDevice WHERE Address = 20"));
            // Unlike the call point at 12, the voice annunciator is placed without any input rows.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tblZonedDeviceInputs i, tblZonedDevice zd WHERE i.ZonedDeviceID = zd.ZonedDeviceID AND zd.Address = 20"));
        }

        /// <summary>
        /// Settings.Default is shared by every test, so the setting is saved first and restored in
        /// finally.
        /// </summary>
        [Fact]
        public void LoopView_MovesADeviceIntoThisZoneOnlyWithTheEasyMoveSetting()
        {
            bool easy = Settings.Default.AllowEasyZoneMove;
            try
            {
                // The menu entry's Enabled state is read from a view built after the setting
                // changes. A second view is made for the true case for the same reason.
                Settings.Default.AllowEasyZoneMove = false;
                Assert.False(F<ToolStripMenuItem>(LoopView(1), "cmsOther_MoveIntoThisZone").Enabled);

                Settings.Default.AllowEasyZoneMove = true;
                TfrmLpDetails v = LoopView(1);
                Assert.True(F<ToolStripMenuItem>(v, "cmsOther_MoveIntoThisZone").Enabled);
                Select(v, 9);
                using (new MessageBoxes(DialogResult.Yes))
                    Call(v, "moveIntoThisZoneToolStripMenuItem_Click");
                // Trace: the Stairs device, selected at 9, moves into zone 1 with its address
                // unchanged.
                Assert.Equal(1, Convert.ToInt32(Db("SELECT ZoneID FROM tblZonedDevice WHERE ZonedDeviceID = ?", mStairs)));
                // The same view now shows 9 as one of its own devices, so the move rebuilds the
                // tiles without reopening.
                Assert.IsType<LoopAddressDevice>(Tile(v, 9));
            }
            finally { Settings.Default.AllowEasyZoneMove = easy; }
        }

        [Fact]
        public void LoopView_ScalesItsTilesWithTheScaleSetting()
        {
            // LoopScale is shared by all tests, so the saved value is restored in finally.
            decimal scale = Settings.Default.LoopScale;
            try
            {
                Settings.Default.LoopScale = 1;
                TfrmLpDetails v = LoopView(1);
                int width = Tile(v, 1).Width;
                // The scale changes after the view is built. The test expects Refresh alone to
                // resize the tiles, with 1 to 2 doubling the width.
                Settings.Default.LoopScale = 2;
                v.Refresh();
                Assert.Equal(width * 2, Tile(v, 1).Width);
            }
            finally { Settings.Default.LoopScale = scale; }
        }

        [Fact]
        public void DeviceHint_ShowsTheHoveredDevice()
        {
            // The mouse rests on the Stairs detector's tile and the hint timer ticks.
            TfrmLpDetails v = LoopView(2);
            Panel grid = F<Panel>(v, "grdDevice");
            // A tile's Location is relative to the grid panel, so the point 2 pixels in from its
            // top-left corner is in the grid's coordinates, as the MouseMove handler receives
            // them.
            Point over = Tile(v, 9).Location + new Size(2, 2);
            // No button is pressed and there are no clicks, so this is a plain hover over address
            // 9.
            Call(v, "grdDevice_MouseMove", grid, new MouseEventArgs(MouseButtons.None, 0, over.X, over.Y, 0));
            // The tick handler is called directly, in place of waiting for the hint timer.
            Call(v, "tmrHint_Tick");
            // The hint form is read from the view's field and disposed after the checks.
            using (TfrmLpDeviceHint hint = F<TfrmLpDeviceHint>(v, "hint"))
            {
                Assert.Equal("Stairs optical", F<Label>(hint, "lblText").Text);
                Assert.Contains("Stairs", F<Label>(hint, "lblZone").Text);
                Assert.Contains("9", F<Label>(hint, "lblLocation").Text);
            }
        }

        [Fact]
        public void Zones_AddedRenamedMovedAndDeleted()
        {
            // New zone 3, chosen from the zones the loop lacks.
            using (TfrmAddNewZone add = new TfrmAddNewZone(1))
            {
                // Shown so that the grid creates its rows before one is chosen.
                add.Show();
                DataGridView grid = F<DataGridView>(add, "dgvZone");
                grid.ClearSelection();
                // The first cell of each row holds a zone number the loop lacks. Only the row for
                // 3 is selected after ClearSelection.
                grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToInt32(r.Cells[0].Value) == 3).Selected = true;
                Call(add, "butOk_Click");
            }
            // A zone added this way gets the default name "Zone 3" on loop 1.
            Assert.Equal("Zone 3", Db("SELECT Name FROM tblZone WHERE LoopID = 1 AND Number = 3"));
            int zone3 = Convert.ToInt32(Db("SELECT ZoneID FROM tblZone WHERE Number = 3"));

            // Renamed from the zone node's menu.
            using (TChangeZoneText text = new TChangeZoneText(zone3, mTree))
            {
                F<TextBox>(text, "tbxName").Text = "Kitchen";
                Call(text, "butOk_Click");
            }
            Assert.Equal("Kitchen", Db("SELECT Name FROM tblZone WHERE ZoneID = ?", zone3));

            // The Stairs detector moved to Kitchen.
            using (TfrmChangeZone change = new TfrmChangeZone(1, 2))
            {
                change.Show();
                // The destination is picked by ZoneID through SelectedValue, here the new zone's
                // ID.
                F<ComboBox>(change, "cbxDest").SelectedValue = zone3;
                // Stairs has one device, so the source list's first item is the detector at 9.
                F<ListView>(change, "lvwSource").Items[0].Selected = true;
                Call(change, "butAddSingle_Click");
                // After the move, the destination list's first item shows the detector's address,
                // 9.
                Assert.Equal("9", F<ListView>(change, "lvwDest").Items[0].Text);
            }
            Assert.Equal(zone3, Convert.ToInt32(Db("SELECT ZoneID FROM tblZonedDevice WHERE ZonedDeviceID = ?", mStairs)));

            // Stairs, now empty, chosen in the loop view's Delete zone: kept when the question is
            // answered No, deleted on Yes.
            TfrmLpDetails v = LoopView(zone3);
            // The same view handles both answers. After No, zone 2 must still exist for the Yes
            // pass to delete it.
            foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
                using (new Modal<TfrmDeleteZone>(f =>
                {
                    DataGridView grid = F<DataGridView>(f, "dgvZone");
                    grid.ClearSelection();
                    // Row 1 of the delete dialog's grid is taken to be Stairs, zone number 2.
                    grid.Rows[1].Selected = true;
                    F<Button>(f, "butOk").PerformClick();
                }))
                using (new MessageBoxes(answer))
                {
                    Call(v, "butDeleteZone_Click");
                    // Counts zones numbered 2 on the site: 1 after No, 0 after Yes.
                    Assert.Equal(answer == DialogResult.No ? 1 : 0, Count("SELECT COUNT(*) FROM tblZone WHERE Number = 2"));
                }
            // Shown again: the loop view's zone buttons and the kitchen's tile.
            v = LoopView(zone3);
            // The reopened view of the Kitchen zone enables its change-zone button, and address 9
            // is one of its own device tiles.
            Assert.True(F<Button>(v, "butChangeZone").Enabled);
            Assert.IsType<LoopAddressDevice>(Tile(v, 9));
        }

        [Fact]
        public void DeviceInput_IsolatesZonesAndKeepsActionDayNightAndLatching()
        {
            using (TfrmDeviceInput frm = new TfrmDeviceInput(mIO, 1))
            {
                frm.Show();
                ComboBox inputs = F<ComboBox>(frm, "cbxInput");
                // Input index 1 in the combo is stored as InputIndex 2. Its action, day/night and
                // non-latching are set before switching to the first input, so the switch must
                // keep them.
                inputs.SelectedIndex = 1;
                F<ComboBox>(frm, "cbxInputOptions").SelectedValue = TSite.InputOption.Silence;
                F<CheckBox>(frm, "chkDayNight").Checked = true;
                F<CheckBox>(frm, "chkNonLatching").Checked = true;

                // Index 0 is InputIndex 1. Choosing Isolate zones and pressing the isolate button
                // opens the allocation dialog, which picks zone 2.
                inputs.SelectedIndex = 0;
                F<ComboBox>(frm, "cbxInputOptions").SelectedValue = TSite.InputOption.IsolateZones;
                using (Allocate("2"))
                    F<Button>(frm, "butIsolate").PerformClick();
                // Moving away from isolating asks once; No keeps the action.
                using (var boxes = new MessageBoxes(DialogResult.No))
                {
                    F<ComboBox>(frm, "cbxInputOptions").SelectedValue = TSite.InputOption.Fire;
                    // Exactly one message is expected when leaving the isolate action.
                    Assert.Single(boxes.Texts);
                }
                // With No answered, the action combo still holds IsolateZones.
                Assert.Equal(TSite.InputOption.IsolateZones, F<ComboBox>(frm, "cbxInputOptions").SelectedValue);
                // Closing the form opens the configuration check results, answered OK so the close
                // goes ahead.
                using (var check = new Modal<ConfigCheckResults>(f => f.DialogResult = DialogResult.OK))
                    frm.Close();
            }
            // The isolated zone is saved against InputIndex 1 of the I/O unit: AddressZone 2, the
            // zone picked in the allocation dialog.
            Assert.Equal(2, Convert.ToInt32(Db("SELECT a.AddressZone FROM tblIsolateZoneDevice a, tblZonedDeviceInputs i WHERE a.ZonedDeviceInputID = i.ZonedDeviceInputID AND i.ZonedDeviceID = ? AND i.InputIndex = 1", mIO)));
            // Each column is read by its own query. Booleans are left as bool, and the action ID
            // is converted to int so it matches (int)Silence in the expected array.
            Assert.Equal(new object[] { (int)TSite.InputOption.Silence, true, true },
                new[] { "InputTriggerActionID", "DayNight", "NonLatching" }.Select(c => (object)Db("SELECT " + c + " FROM tblZonedDeviceInputs WHERE ZonedDeviceID = ? AND InputIndex = 2", mIO)).Select(o => o is bool ? o : (object)Convert.ToInt32(o)).ToArray());

            // Shown again on reopening.
            using (TfrmDeviceInput frm = new TfrmDeviceInput(mIO, 1))
            {
                frm.Show();
                Assert.Equal(TSite.InputOption.IsolateZones, F<ComboBox>(frm, "cbxInputOptions").SelectedValue);
                // The reopened form shows the isolate action, and the isolate button is enabled
                // for it.
                Assert.True(F<Button>(frm, "butIsolate").Enabled);
                using (new Modal<ConfigCheckResults>(f => f.DialogResult = DialogResult.OK))
                    frm.Close();
            }
        }

        [Fact]
        public void DeviceOutput_TwoStagesAllocatedToAZoneCopiedToAnotherDevice()
        {
            using (frmDeviceOutput frm = new frmDeviceOutput(1, mIO, DeviceI.IoUnit.DeviceID))
            {
                frm.Show();
                DeviceOutput output = F<DeviceOutput>(frm, "deviceOutput");
                // Two stages make stage1 and stage2 both used. Each stage's zone-group trigger is
                // checked inside its own Allocate scope, because checking it opens the allocation
                // dialog.
                F<NumericUpDown>(output, "numStages").Value = 2;
                foreach (string name in new[] { "stage1", "stage2" })
                {
                    DeviceStage stage = F<DeviceStage>(output, name);
                    using (Allocate("1"))
                        F<RadioButton>(stage, "radTrigZoneGroup").Checked = true;
                }
                DeviceStage first = F<DeviceStage>(output, "stage1");
                F<RadioButton>(first, "radPulsing").Checked = true;
                F<NumericUpDown>(first, "numDelay").Value = 10;

                using (new Modal<TfrmApplyOutputSetting>(f =>
                {
                    // The target device is found by the ZonedDeviceID in the item's Tag, not by
                    // its text.
                    F<ListView>(f, "lvwSource").Items.Cast<ListViewItem>().Single(i => Convert.ToInt32(i.Tag) == mIO2).Selected = true;
                    F<Button>(f, "butAddSingle").PerformClick();
                    F<Button>(f, "butOK").PerformClick();
                }))
                    F<Button>(frm, "btnApplyToOthers").PerformClick();
                // Closing triggers the configuration check, which is answered OK.
                using (new Modal<ConfigCheckResults>(f => f.DialogResult = DialogResult.OK))
                    frm.Close();
            }

            // Both devices' first output: two zone-triggered stages allocated to zone group 1, the
            // first pulsing after a delay of 10.
            foreach (int device in new[] { mIO, mIO2 })
            {
                const string stages = "FROM tblZonedDeviceStages s, tblDeviceOutputs o WHERE s.DeviceOutputID = o.DeviceOutputID AND o.ZonedDeviceID = ? AND o.OutputIndex = 1";
                // Checked for both the edited device and its copy. Output 1 has two stages with
                // Zone 1 and Global 0, meaning zone triggers.
                Assert.Equal(2, Count("SELECT COUNT(*) " + stages + " AND s.[Zone] = 1 AND s.[Global] = 0", device));
                Assert.Equal(10, Convert.ToInt32(Db("SELECT s.DelayValue " + stages + " AND s.Stage = 1 AND s.Pulsing = 1", device)));
                // Each of the two stages has one allocation row whose AddressZonePanel is 1, zone
                // group 1 as picked in Allocate("1").
                Assert.Equal(2, Count("SELECT COUNT(*) FROM tblAllocatedDeviceList a, tblZonedDeviceStages s, tblDeviceOutputs o WHERE a.ZonedDeviceStageID = s.ZonedDeviceStageID AND s.DeviceOutputID = o.DeviceOutputID AND o.ZonedDeviceID = ? AND a.AddressZonePanel = 1", device));
            }

            // Shown again on the copy's reopening.
            using (frmDeviceOutput frm = new frmDeviceOutput(1, mIO2, DeviceI.IoUnit.DeviceID))
            {
                DeviceOutput output = F<DeviceOutput>(frm, "deviceOutput");
                // This form is not shown, so these values are what the constructor loads for the
                // copy.
                Assert.Equal(2, F<NumericUpDown>(output, "numStages").Value);
                Assert.True(F<DeviceStage>(output, "stage2").TriggerByZone);
                Assert.True(F<DeviceStage>(output, "stage1").Pulsing);
            }

            // A count raised from one straight to three adds stages 2 and 3.
            using (frmDeviceOutput frm = new frmDeviceOutput(1, mSounder, DeviceI.Sounder.DeviceID))
            {
                DeviceOutput output = F<DeviceOutput>(frm, "deviceOutput");
                // The count jumps from 1 to 3 in one step. The stage rows are counted while the
                // form is still open, so they are written without closing it.
                F<NumericUpDown>(output, "numStages").Value = 3;
                Assert.True(F<DeviceStage>(output, "stage2").Enabled);
                Assert.Equal(3, Count("SELECT COUNT(*) FROM tblZonedDeviceStages s, tblDeviceOutputs o WHERE s.DeviceOutputID = o.DeviceOutputID AND o.ZonedDeviceID = ?", mSounder));
            }
        }

        [Fact]
        public void Pava_ListsAlertAndEvacuateOutputsWithTheirStages()
        {
            // The voice annunciator's menu entry in the loop view.
            TfrmLpDetails v = LoopView(1);
            Select(v, 6);
            // The item texts are captured inside the dialog's handler, because the combo is gone
            // once the dialog closes.
            string[] names = null;
            using (new Modal<ConfigCheckResults>(f => f.DialogResult = DialogResult.OK))
            using (new Modal<PAVA>(frm =>
            {
                ComboBox outputs = F<ComboBox>(frm, "lstOutput");
                // GetItemText gives each item's displayed text, whatever object the combo holds.
                names = outputs.Items.Cast<object>().Select(outputs.GetItemText).ToArray();
                // Index 1 is the second entry, the evacuate output. Its stage count is set to 2.
                outputs.SelectedIndex = 1;
                DeviceOutput output = F<DeviceOutput>(frm, "deviceOutput");
                F<NumericUpDown>(output, "numStages").Value = 2;
            }))
                Call(v, "mnuPAVAOutput_Click");
            Assert.Equal(new[] { "PAVA alert", "PAVA evacuate" }, names);
            // The evacuate output is stored as OutputIndex 2 of the voice annunciator and now has
            // two stage rows.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tblZonedDeviceStages s, tblDeviceOutputs o WHERE s.DeviceOutputID = o.DeviceOutputID AND o.ZonedDeviceID = ? AND o.OutputIndex = 2", mVoice));
        }

        [Fact]
        public void SounderSettings_SetVolumeAndToneOverAnAddressRange()
        {
            using (TfrmSdrSettings frm = new TfrmSdrSettings(mSounder))
            {
                // Opened on the sounder at address 4, the range starts at that address.
                Assert.Equal(4, F<NumericUpDown>(frm, "tbxFrom").Value);
                F<ComboBox>(frm, "cbxVol").SelectedIndex = 2;
                F<ComboBox>(frm, "cbxTone").SelectedIndex = 1;
                // Range 4 to 5 covers both sounders. Volume index 2 and tone index 1 apply to each
                // of them.
                F<NumericUpDown>(frm, "tbxTo").Value = 5;
                Call(frm, "butOK_Click");
            }
            // The volume is stored in tblZonedDevice.Sensitivity and the tone in tblTone. Both
            // sounders give a count of 2.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tblZonedDevice zd, tblTone t WHERE zd.ZonedDeviceID = t.ZonedDeviceID AND zd.Sensitivity = 2 AND t.Tone = 1"));
            // Shown again on reopening the second sounder.
            using (TfrmSdrSettings frm = new TfrmSdrSettings(mSounder2))
                Assert.Equal(2, F<ComboBox>(frm, "cbxVol").SelectedIndex);
        }

        [Fact]
        public void GermanZones_NumberedAutomaticallySetAndCleared()
        {
            TGmnZoneSettings view = new TGmnZoneSettings(mTree, 1);
            // The form is shown, and the view then stays live while its grid edits write to the
            // site.
            new Form { Controls = { view } }.Show();
            // Opening the view leaves the zone addresses as they are.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tblZonedDevice WHERE ZoneAddress IS NOT NULL"));
            using (new MessageBoxes(DialogResult.Yes))
                Call(view, "butAutoNumber_Click");
            // Auto-numbering gives the second I/O unit, at loop address 7, zone address 7.
            Assert.Equal(7, Convert.ToInt32(Db("SELECT ZoneAddress FROM tblZonedDevice WHERE ZonedDeviceID = ?", mIO2)));
            // The as int? cast yields null for any value that is not a boxed int, so a missing or
            // NULL ZoneAddress for the Stairs device passes.
            Assert.Null(Db("SELECT ZoneAddress FROM tblZonedDevice WHERE ZonedDeviceID = ?", mStairs) as int?);

            DataGridView grid = F<DataGridView>(view, "dgvZone");
            // Row 0 is the optical detector at address 1. Writing the cell saves to the database
            // straight away, with no button press.
            grid[F<DataGridViewColumn>(view, "colZnAddr").Index, 0].Value = "12";
            Assert.Equal(12, Convert.ToInt32(Db("SELECT ZoneAddress FROM tblZonedDevice WHERE ZonedDeviceID = ?", mOptical)));
            // A second view reads the saved 12 back from column 7, taken here to be the
            // zone-address column.
            Assert.Equal("12", Convert.ToString(new TGmnZoneSettings(mTree, 1).Controls.Find("dgvZone", true).Cast<DataGridView>().Single()[7, 0].Value));
            // An address past 255 is not saved: the error is shown and the stored 12 comes back.
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
            {
                // 300 is above 255, so exactly one error message is expected.
                grid[F<DataGridViewColumn>(view, "colZnAddr").Index, 0].Value = "300";
                Assert.Single(boxes.Texts);
            }
            // The cell is read after DoEvents runs pending window messages, so the grid has
            // restored the stored 12 by then.
            Application.DoEvents();
            Assert.Equal("12", Convert.ToString(grid[F<DataGridViewColumn>(view, "colZnAddr").Index, 0].Value));

            using (new MessageBoxes(DialogResult.Yes))
                Call(view, "butClear_Click");
            // Clearing sets every ZoneAddress back to NULL, the same state as on opening.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tblZonedDevice WHERE ZoneAddress IS NOT NULL"));
        }

        [Fact]
        public void ZoneGroup_MembersResetAndResetAll()
        {
            int group1 = Convert.ToInt32(Db("SELECT ZoneGroupID FROM tblZoneGroups WHERE Number = 1"));
            PnlZoneGroup view = new PnlZoneGroup(group1, 1, 1, 1);
            new Form { Controls = { view } }.Show();
            ListView source = F<ListView>(view, "lvwSource");
            // Selects every source item whose text contains "zone 2" and deselects the rest.
            foreach (ListViewItem i in source.Items) i.Selected = i.Text.Contains("zone 2");
            Call(view, "butAddSingle_Click");
            // After adding, group 1 holds two rows for zone number 2. A new view over the group
            // lists two destination items.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tblZoneGroupZones WHERE ZoneGroupID = ? AND ZoneNumber = 2", group1));
            Assert.Equal(2, F<ListView>(new PnlZoneGroup(group1, 1, 1, 1), "lvwDest").Items.Count);

            // Reset leaves group 1 with a single row, for zone 1 with PanelAddress 0.
            Call(view, "btReset_Click");
            Assert.Equal(0, Convert.ToInt32(Db("SELECT PanelAddress FROM tblZoneGroupZones WHERE ZoneGroupID = ? AND ZoneNumber = 1", group1)));
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tblZoneGroupZones WHERE ZoneGroupID = ?", group1));

            // All group zones are cleared first, so what Reset all writes can be counted alone.
            mSite.Scalar("DELETE FROM tblZoneGroupZones");
            using (new MessageBoxes(DialogResult.OK))
                Call(view, "btResetAll_Click");
            // Trace: groups numbered 1 and 2 each get the zone whose number matches the group's,
            // giving 2 rows.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tblZoneGroupZones z, tblZoneGroups g WHERE z.ZoneGroupID = g.ZoneGroupID AND z.ZoneNumber = g.Number"));
        }

        [Fact]
        public void TextManager_EditsPastesAndDropsTextsSavedOnClose()
        {
            using (TfrmTextMgr mgr = TfrmTextMgr.ByLoop(1))
            {
                DataGridView grid = F<DataGridView>(mgr, "grdText");
                // These are the grid column indexes of the device text, the zone name and the
                // changed flag.
                int text = mgr.ColIndexDeviceText, zone = F<DataGridViewColumn>(mgr, "colZone").Index, changed = F<DataGridViewColumn>(mgr, "colChanged").Index;
                // Nothing counts as changed on opening.
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => Convert.ToBoolean(r.Cells[changed].Value));

                // Row order follows the loop addresses: row 0 is the optical detector, 1 the call
                // point, 2 the I/O unit and 3 the first sounder.
                grid[text, 0].Value = "Front door";
                grid[zone, 0].Value = "Hallway";
                // Pasted lines (the paste button and a drop hand them on alike) fill the texts from the row.
                Call(mgr, "importExternalText", text, 1, "Call point by lift\r\nPlant room");
                // Lines and cells past the grid's last row and column are dropped, with or without a heading.
                int last = grid.Rows.Count - 1;
                // Tabs split a line into cells from the text column, so the fourth cell, "By the
                // lift", lands in the Comment column. "Spare" falls past the last column, and
                // "Beyond" past the last row, so both are dropped.
                Call(mgr, "importExternalText", text, last, "Stairs\t\t\tBy the lift\tSpare\r\nBeyond");
                // The first line matches the column's heading and is skipped. "Upper hall" goes to
                // the second I/O unit and "Stairs landing" replaces the earlier "Stairs"; "Beyond"
                // is again dropped.
                Call(mgr, "importExternalText", text, last - 1, grid.Columns[text].HeaderText + "\r\nUpper hall\r\nStairs landing\r\nBeyond");
                Call(mgr, "butClose_Click");
            }
            // Nothing is saved before butClose_Click, so these checks show the close writes every
            // edited row and zone name.
            Assert.Equal("Upper hall", Db("SELECT DeviceText FROM tblZonedDevice WHERE ZonedDeviceID = ?", mIO2));
            Assert.Equal("Stairs landing", Db("SELECT DeviceText FROM tblZonedDevice WHERE ZonedDeviceID = ?", mStairs));
            Assert.Equal("By the lift", Db("SELECT Comment FROM tblZonedDevice WHERE ZonedDeviceID = ?", mStairs));
            Assert.Equal("Front door", Db("SELECT DeviceText FROM tblZonedDevice WHERE ZonedDeviceID = ?", mOptical));
            Assert.Equal("Plant room", Db("SELECT DeviceText FROM tblZonedDevice WHERE ZonedDeviceID = ?", mIO));
            Assert.Equal("Hallway", Db("SELECT Name FROM tblZone WHERE ZoneID = 1"));
            // Row 3 was never written, so the first sounder keeps its original text.
            Assert.Equal("Hall sounder", Db("SELECT DeviceText FROM tblZonedDevice WHERE ZonedDeviceID = ?", mSounder));
            // Shown again on reopening.
            using (TfrmTextMgr mgr = TfrmTextMgr.ByZoneID(1))
                Assert.Equal("Call point by lift", F<DataGridView>(mgr, "grdText")[mgr.ColIndexDeviceText, 1].Value);

            // A panel whose ID has grown past 255 lists its devices too.
            mSite.Scalar("INSERT INTO tblPanel (PanelID, PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart, ZoneBaseAddress) VALUES(300, 7, 1, ?, 2, ?, 0, 0, 1)", "Annex", "Annex");
            // In this test's site, the new loop is LoopID 2 and its zone becomes ZoneID 3, the IDs
            // that AddDevice and ByLoop(2) use.
            mSite.Scalar("INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(300, 1)");
            mSite.Scalar("INSERT INTO tblZone(LoopID, Name, Number) VALUES(2, ?, 1)", "Annex hall");
            TSite.AddDevice(3, 1, DeviceI.OpticalDetector.DeviceID, 1, 0, false, "", "", "Annex optical");
            using (TfrmTextMgr mgr = TfrmTextMgr.ByLoop(2))
                Assert.Equal("Annex optical", F<DataGridView>(mgr, "grdText")[mgr.ColIndexDeviceText, 0].Value);
        }
        #endregion

        #region The rules they rest on
        /// <summary>
        /// Both cases place a call point over the Hall I/O unit at address 3. No keeps the unit,
        /// while Yes swaps the type but keeps the unit's text.
        /// </summary>
        [Theory]
        [InlineData(DialogResult.No, DeviceI.IoUnit.DeviceID, "Hall IO")]
        [InlineData(DialogResult.Yes, DeviceI.ManualCallPoint.DeviceID, "Hall IO")]
        public void LoopView_PlacingOnAnOccupiedAddressReplacesOnlyWhenConfirmed(DialogResult answer, int type, string text)
        {
            TfrmLpDetails v = LoopView(1);
            ComboBox types = F<ComboBox>(v, "cbxDevice");
            types.SelectedItem = types.Items.Cast<Device>().First(d => d.TypeID == DeviceI.ManualCallPoint.DeviceID);
            Select(v, 3);
            using (MessageBoxes boxes = new MessageBoxes(answer))
            {
                // Placing on an occupied address asks exactly one question, whatever the answer.
                Call(v, "butApply_Click");
                Assert.Single(boxes.Texts);
            }
            Assert.Equal(type, Convert.ToInt32(Db("SELECT DeviceID FROM tblZonedDevice WHERE Address = 3")));
            Assert.Equal(text, Db("SELECT DeviceText FROM tblZonedDevice WHERE Address = 3"));
        }

        /// <summary>
        /// NumericUpDown clamps a typed value to Maximum, so 300 ends at the panel's 220.
        /// </summary>
        [Fact]
        public void SounderSettings_RangeLimitedToThePanelsAddresses()
        {
            // A typed 300 stops at the panel type's last address.
            using (TfrmSdrSettings frm = new TfrmSdrSettings(mSounder))
                Assert.Equal(220, F<NumericUpDown>(frm, "tbxTo").Maximum);
        }

        [Theory]
        [InlineData(2, 2, "Stairs")]   // an existing zone on the loop: the device joins it
        [InlineData(5, 5, "Zone 5")]   // a new zone is made for it
        public void TextManager_ZoneNumberChangeMovesTheDevice(int real, int number, string name)
        {
            using (TfrmTextMgr mgr = TfrmTextMgr.ByLoop(1))
            {
                int col = F<DataGridViewColumn>(mgr, "colRealZoneNo").Index;
                DataGridView grid = F<DataGridView>(mgr, "grdText");
                grid[col, 0].Value = real.ToString();
                // The zone name is written only while it still reads Hall. The case then holds
                // whether or not the grid fills in the name of the zone the number points at.
                if (grid[F<DataGridViewColumn>(mgr, "colZone").Index, 0].Value as string == "Hall")
                    grid[F<DataGridViewColumn>(mgr, "colZone").Index, 0].Value = name;
                Call(mgr, "butClose_Click");
            }
            // After closing, the optical detector's zone has the new number and name: Stairs for
            // 2, and a new zone named "Zone 5" for 5.
            Assert.Equal(number, Convert.ToInt32(Db("SELECT z.Number FROM tblZone z, tblZonedDevice zd WHERE z.ZoneID = zd.ZoneID AND zd.ZonedDeviceID = ?", mOptical)));
            Assert.Equal(name, Db("SELECT z.Name FROM tblZone z, tblZonedDevice zd WHERE z.ZoneID = zd.ZoneID AND zd.ZonedDeviceID = ?", mOptical));
        }

        [Fact]
        public void TextManager_ZoneNumberOutOfRangeIsRefused()
        {
            using (TfrmTextMgr mgr = TfrmTextMgr.ByLoop(1))
            using (MessageBoxes boxes = new MessageBoxes(DialogResult.OK))
            {
                int col = F<DataGridViewColumn>(mgr, "colRealZoneNo").Index;
                F<DataGridView>(mgr, "grdText")[col, 0].Value = "300";
                Assert.Single(boxes.Texts);
                // Assert.Equal compares as object here, so the refused value must be put back as
                // the int 1, not the string "1".
                Assert.Equal(1, F<DataGridView>(mgr, "grdText")[col, 0].Value);
            }
        }

        [Fact]
        public void DeviceInput_CheckOnCloseWarnsOfAnInputIsolatingItsOwnZone()
        {
            using (TfrmDeviceInput frm = new TfrmDeviceInput(mCallPoint, 1))
            {
                frm.Show();
                F<ComboBox>(frm, "cbxInputOptions").SelectedValue = TSite.InputOption.IsolateZones;
                using (Allocate("1"))
                    F<Button>(frm, "butIsolate").PerformClick();
                // Cancel in the check's results keeps the dialog open to correct the input.
                using (var check = new Modal<ConfigCheckResults>(f => f.DialogResult = DialogResult.Cancel))
                {
                    // The call point sits in Hall (zone 1) and isolates zone 1 itself. Closing
                    // runs the check, and its results dialog must appear exactly once.
                    frm.Close();
                    Assert.Single(check.Seen);
                }
                // With Cancel answered, the form stays visible. A second close answered OK then
                // hides it.
                Assert.True(frm.Visible);
                using (new Modal<ConfigCheckResults>(f => f.DialogResult = DialogResult.OK))
                    frm.Close();
                Assert.False(frm.Visible);
            }
        }

        [Fact]
        public void OutputStage_ChangingTheTriggerDropsAllocationsOnlyWhenConfirmed()
        {
            using (frmDeviceOutput frm = new frmDeviceOutput(1, mIO, DeviceI.IoUnit.DeviceID))
            {
                frm.Show();
                DeviceStage stage = F<DeviceStage>(F<DeviceOutput>(frm, "deviceOutput"), "stage1");
                // Allocating zone group 1 on stage 1 adds one allocation row, which the answers
                // below must keep or drop.
                using (Allocate("1"))
                    F<RadioButton>(stage, "radTrigZoneGroup").Checked = true;
                using (MessageBoxes boxes = new MessageBoxes(DialogResult.No))
                    F<RadioButton>(stage, "radTrigGlobal").Checked = true;
                // No keeps the zone trigger and its single allocation.
                Assert.True(stage.TriggerByZone);
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblAllocatedDeviceList WHERE ZonedDeviceStageID = ?", stage.ZonedDeviceStageID));

                // Dependency type C needs the zone trigger: No keeps the panel trigger and its panel, unchecked.
                using (new MessageBoxes(DialogResult.Yes))
                using (Allocate("1"))
                    F<RadioButton>(stage, "radTrigPanel").Checked = true;
                // This comes after the switch to the panel trigger, whose question was answered
                // Yes and whose allocation dialog picked entry 1.
                using (new MessageBoxes(DialogResult.No))
                    F<CheckBox>(stage, "chkDepC").Checked = true;
                // Answering No on dependency type C leaves it unchecked, with the panel trigger
                // and its one allocation in place.
                Assert.Equal(new[] { false, true }, new[] { stage.DependencyTypeC, stage.TriggerByPanel });
                Assert.Equal(1, Count("SELECT COUNT(*) FROM tblAllocatedDeviceList WHERE ZonedDeviceStageID = ?", stage.ZonedDeviceStageID));

                // Yes drops the stage's allocations and stores Global as 1. Count reads the flag
                // through Convert.ToInt32.
                using (new MessageBoxes(DialogResult.Yes))
                    F<RadioButton>(stage, "radTrigGlobal").Checked = true;
                Assert.Equal(0, Count("SELECT COUNT(*) FROM tblAllocatedDeviceList WHERE ZonedDeviceStageID = ?", stage.ZonedDeviceStageID));
                Assert.Equal(1, Count("SELECT [Global] FROM tblZonedDeviceStages WHERE ZonedDeviceStageID = ?", stage.ZonedDeviceStageID));
                using (new Modal<ConfigCheckResults>(f => f.DialogResult = DialogResult.OK))
                    frm.Close();
            }
        }
        #endregion
    }
}
