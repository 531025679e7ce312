/*
 * Drives the fan controller and repeater forms through their own event handlers, on a small site
 * database built fresh for each test, then checks what the forms show and the rows they leave
 * behind. Site inserts a panel, a loop and two zones and adds four devices, and disposing it
 * releases the file. Most tests make a change in one form, dispose it, and open a new one to prove
 * the change was stored. Controls and private handlers are reached by name through the Screen
 * helpers F and Call. Modal callbacks fill in modal dialogs, and MessageBoxes answers message
 * boxes and records their texts.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Site_Installer;
using Site_Installer.Repeater;
using Xunit;

using static Tests.Screen;

namespace Tests
{
    /// <summary>
    /// The fan controller screens (FanController with FanControllerPanel, FanControllerChannel and
    /// DevicePicker) and the repeater screens (Repeater.Outputs with Repeater.Rule), as the loop grid's
    /// device menus open them, on a site with a loop holding a fan controller, a repeater and devices.
    /// </summary>
    public class FanRepeaterScreensTests
    {
        /// <summary>A panel at address 1 with one loop, zones 1 and 2, and the devices the screens use.</summary>
        private sealed class Site : IDisposable
        {
            /// <summary>
            /// Every insert and count in a test goes through this file, and Dispose releases it.
            /// </summary>
            public readonly SiteFile File = new SiteFile();
            /// <summary>
            /// These are the zoned device IDs returned by AddDevice, and the forms are opened with
            /// them.
            /// </summary>
            public readonly int FanControllerID, RepeaterID;

            /// <summary>
            /// zone2Number only moves the second zone, which lets the all-zones test place it at 8
            /// or 9.
            /// </summary>
            public Site(int zone2Number = 2)
            {
                // The ? marks take the trailing values in order, here the name and the panel text.
                File.Scalar("INSERT INTO tblPanel (PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart, ZoneBaseAddress) VALUES(1, 1, ?, 1, ?, 0, 0, 1)", "Main", "Main");
                File.Scalar("INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(1, 1)");
                File.Scalar("INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, 1)", "Hall");
                File.Scalar("INSERT INTO tblZone(LoopID, Name, Number) VALUES(1, ?, ?)", "Stairs", zone2Number);
                // AddDevice returns the new zoned device ID. The fan controller and repeater IDs
                // are kept to open their screens, and the other two devices give the pickers and
                // rules something to point at.
                FanControllerID = TSite.AddDevice(1, 1, 21, 0, 0, false, "", "", "Fan controller");
                RepeaterID = TSite.AddDevice(1, 2, 13, 0, 0, false, "", "", "Repeater");
                TSite.AddDevice(1, 3, 2, 1, 0, false, "", "", "Hall detector");
                TSite.AddDevice(2, 5, 8, 1, 2, false, "", "", "Car park fan relay");
            }

            /// <summary>
            /// Used both for COUNT(*) and for single-column reads such as PanelType or Type, which
            /// Convert turns into an int.
            /// </summary>
            public int Count(string sql, params object[] values) { return Convert.ToInt32(File.Scalar(sql, values)); }

            public void Dispose() { File.Dispose(); }
        }

        /// <summary>Selects the node with this text in the fan controller's tree and returns the editor it opens.</summary>
        private static Control Select(FanController frm, params string[] path)
        {
            // The path starts below the root node. Each step takes the first child with exactly
            // that text and throws if there is none.
            TreeView tree = F<TreeView>(frm, "treeComps");
            TreeNodeCollection nodes = tree.Nodes[0].Nodes;
            TreeNode node = null;
            foreach (string text in path)
            {
                node = nodes.Cast<TreeNode>().First(n => n.Text == text);
                nodes = node.Nodes;
            }
            // Setting SelectedNode makes the form place the matching editor in pnlConfig.
            // SingleOrDefault returns null when the panel is empty and throws if it holds more
            // than one control.
            tree.SelectedNode = node;
            return F<System.Windows.Forms.Panel>(frm, "pnlConfig").Controls.Cast<Control>().SingleOrDefault();
        }

        /// <summary>Shows the form, as its menu item does (the dialogs here are modal only to the grid).</summary>
        private static T Shown<T>(T frm) where T : Form
        {
            // Show raises the Load event, which a form that has only been constructed has not yet
            // had.
            frm.Show();
            return frm;
        }


        [Fact]
        public void LoopGrid_DeviceMenusOpenTheFanControllerAndRepeaterScreens()
        {
            using (var site = new Site())
            using (var grid = new TfrmLpDetails(null, 1, 1))
            {
                // Finds a device tile in grdDevice by its zoned device ID, and Single throws
                // unless exactly one tile matches.
                LoopAddressDevice Tile(int zdid) => grid.Controls.Find("grdDevice", true)[0].Controls.OfType<LoopAddressDevice>().Single(t => t.ZoneDeviceID == zdid);
                string root = null, type = null;
                // Each menu item is invoked with only its own device's tile selected, so the fan
                // controller is deselected before the repeater is selected.
                Tile(site.FanControllerID).Selected = true;
                // The Modal callback receives the fan controller form as it opens and records its
                // root node text.
                using (new Modal<FanController>(f => root = F<TreeView>(f, "treeComps").Nodes[0].Text))
                    Call(grid, "configureToolStripMenuItem_Click");
                Tile(site.FanControllerID).Selected = false;
                Tile(site.RepeaterID).Selected = true;
                using (new Modal<Outputs>(f => type = f.Repeater.ToString()))
                    Call(grid, "configureLEDRepeaterToolStripMenuItem_Click");
                // A repeater with no stored type reads back as the Panel Repeater.
                Assert.Equal(new[] { "Fan controller", "Panel Repeater" }, new[] { root, type });
            }
        }

        [Fact]
        public void FanController_AddsAndRemovesSlavesButNotTheMaster()
        {
            using (var site = new Site())
            {
                using (var frm = Shown(new FanController(site.FanControllerID)))
                {
                    // Three clicks make three panels. Rows 1 to 3 read back types 0, 1 and 1, so
                    // the first is the master and the other two are slaves.
                    for (int i = 0; i < 3; i++) Call(frm, "btnAddSlave_Click");
                    Assert.Equal(new[] { 0, 1, 1 }, Enumerable.Range(1, 3).Select(id => site.Count("SELECT PanelType FROM tblFanControllerPanel WHERE FanCtrlrID = ?", id)));
                    // 18 channels over 3 panels is 6 each, and every channel is joined to one
                    // output row of the fan controller.
                    Assert.Equal(18, site.Count("SELECT COUNT(*) FROM tblFanControllerChannel c, tblDeviceOutputs o WHERE o.DeviceOutputID = c.DeviceOutputID AND o.ZonedDeviceID = ?", site.FanControllerID));

                    // Node 2 is the second slave. Removing it leaves 2 × 6 = 12 channels and
                    // outputs, checked after the form is disposed.
                    F<TreeView>(frm, "treeComps").SelectedNode = F<TreeView>(frm, "treeComps").Nodes[0].Nodes[2];
                    Call(frm, "btnRemoveSlave_Click");
                    F<TreeView>(frm, "treeComps").SelectedNode = F<TreeView>(frm, "treeComps").Nodes[0].Nodes[0];
                    // With the master selected, removal is refused with a single
                    // CannotDeleteMaster box and nothing is deleted.
                    using (var boxes = new MessageBoxes(DialogResult.OK))
                    {
                        Call(frm, "btnRemoveSlave_Click");
                        Assert.Equal(new[] { Site_Installer.Properties.FanController.CannotDeleteMaster }, boxes.Texts);
                    }
                }
                Assert.Equal(12, site.Count("SELECT COUNT(*) FROM tblFanControllerChannel"));
                Assert.Equal(12, site.Count("SELECT COUNT(*) FROM tblDeviceOutputs WHERE ZonedDeviceID = ?", site.FanControllerID));
                // Reopening rebuilds the tree from the database, showing the master and the one
                // slave left.
                using (var again = new FanController(site.FanControllerID))
                    Assert.Equal(new[] { "Master panel 0", "Slave panel 0" }, F<TreeView>(again, "treeComps").Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            }
        }

        [Fact]
        public void FanControllerPanel_AddressAndLabelSavedAndShownAgain()
        {
            using (var site = new Site())
            {
                using (var frm = Shown(new FanController(site.FanControllerID)))
                {
                    for (int i = 0; i < 3; i++) Call(frm, "btnAddSlave_Click");
                    // Setting Label renames the tree node at once, so the second Select of "Slave
                    // panel 0" finds the other slave.
                    var car = (FanControllerPanel)Select(frm, "Slave panel 0");
                    car.Address = 1;
                    car.Label = "Car park";
                    var kitchen = (FanControllerPanel)Select(frm, "Slave panel 0");
                    kitchen.Address = 2;
                    kitchen.Label = "Kitchen";
                    // Selecting by the new label loads a fresh editor, which must show the stored
                    // address and label.
                    car = (FanControllerPanel)Select(frm, "Car park");
                    Assert.Equal(1, car.Address);
                    Assert.Equal("Car park", car.Label);
                }
                using (var frm = Shown(new FanController(site.FanControllerID)))
                {
                    var kitchen = (FanControllerPanel)Select(frm, "Kitchen");
                    Assert.Equal(2, kitchen.Address);
                    // Type 1 is the slave type, as the PanelType rows of the previous test show.
                    Assert.Equal(1, kitchen.Type);
                }
            }
        }

        [Fact]
        public void FanControllerChannel_LabelAndDrivingDevicesSavedAndShownAgain()
        {
            using (var site = new Site())
            {
                using (var frm = Shown(new FanController(site.FanControllerID)))
                {
                    // One click creates the master panel that the channel belongs to.
                    Call(frm, "btnAddSlave_Click");
                    var ch = (FanControllerChannel)Select(frm, "Master panel 0", "Channel 2");
                    // The label becomes the node's text, which is how the reopened form finds "Car
                    // park extract".
                    F<TextBox>(ch, "txtLabel").Text = "Car park extract";
                    F<CheckBox>(ch, "chkEnabled").Checked = true;
                    F<CheckBox>(ch, "chkLoopMode").Checked = true;
                    DevicePicker target = F<DevicePicker>(ch, "devTarget");
                    // The target and confirm devices both point at panel 1, loop 1, address 5, and
                    // all six values must read back.
                    target.Panel = 1;
                    target.Loop = 1;
                    target.Address = 5;
                    F<CheckBox>(ch, "chkLoopConfirm").Checked = true;
                    DevicePicker confirm = F<DevicePicker>(ch, "devConfirm");
                    confirm.Panel = 1;
                    confirm.Loop = 1;
                    confirm.Address = 5;
                }
                using (var frm = Shown(new FanController(site.FanControllerID)))
                {
                    var ch = (FanControllerChannel)Select(frm, "Master panel 0", "Car park extract");
                    Assert.True(F<CheckBox>(ch, "chkEnabled").Checked);
                    Assert.True(F<CheckBox>(ch, "chkLoopConfirm").Checked);
                    DevicePicker target = F<DevicePicker>(ch, "devTarget"), confirm = F<DevicePicker>(ch, "devConfirm");
                    Assert.Equal(new[] { 1, 1, 5, 1, 1, 5 }, new[] { target.Panel, target.Loop, target.Address, confirm.Panel, confirm.Loop, confirm.Address });
                }
            }
        }

        [Fact]
        public void RepeaterOutputs_TypeChosenAndRulesAddedEditedClearedShownAgain()
        {
            using (var site = new Site())
            {
                using (var frm = Shown(Outputs.CreateForDevice(site.RepeaterID, 1)))
                {
                    // With no tblRepeaters row, the repeater starts at type 3.
                    Assert.Equal(3, frm.Repeater.TypeID);
                    ComboBox type = F<ComboBox>(frm, "lstType");
                    // The type is chosen by its TypeID, not by its position in the list.
                    type.SelectedIndex = type.Items.Cast<RepeaterType>().ToList().FindIndex(t => t.TypeID == 1);
                    TreeView tree = F<TreeView>(frm, "tvMain");
                    // Type 1 offers 250 outputs, each a child of the root node.
                    Assert.Equal(250, tree.Nodes[0].Nodes.Count);

                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    // The Modal callback fills in the rule dialog: by zone, using the second zone
                    // in the list.
                    using (new Modal<Rule>(r => { F<RadioButton>(r, "rbByZone").Checked = true; F<ComboBox>(r, "lstZones").SelectedIndex = 1; }))
                        Call(frm, "cmdAdd_Click");
                    ListView rules = F<ListView>(frm, "lstRules");
                    rules.Items[0].Selected = true;
                    // Editing changes only the trigger, to FAULT, and the source text stays as it
                    // was added.
                    using (new Modal<Rule>(r => F<ComboBox>(r, "lstType").SelectedValue = RuleSource.INPUTTYPE.FAULT))
                        Call(frm, "cmdEdit_Click");
                    // Zone rules show the panel and then the zone, each followed by its number in
                    // brackets.
                    Assert.Equal("By zone: Main (1) / Stairs (2)", rules.Items[0].Text);
                    Assert.Equal("Fault", rules.Items[0].SubItems[1].Text);

                    tree.SelectedNode = tree.Nodes[0].Nodes[1];
                    // An empty callback adds a rule with the dialog's defaults to the second
                    // output.
                    using (new Modal<Rule>(r => { }))
                        Call(frm, "cmdAdd_Click");
                    // Clear asks first, and when answered Yes it removes only the selected
                    // output's rules, since output 1's rule is still found below.
                    using (new MessageBoxes(DialogResult.Yes))
                        Call(frm, "cmdClear_Click");
                    Assert.Empty(rules.Items);
                }
                using (var frm = Shown(Outputs.CreateForDevice(site.RepeaterID, 1)))
                {
                    // The type change to 1 was stored and is read back on reopening.
                    Assert.Equal(1, frm.Repeater.TypeID);
                    TreeView tree = F<TreeView>(frm, "tvMain");
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    Assert.Equal(new[] { "By zone: Main (1) / Stairs (2)" }, F<ListView>(frm, "lstRules").Items.Cast<ListViewItem>().Select(i => i.Text));
                }
                // The first output is channel 1, the Stairs zone is number 2, and the FAULT
                // trigger is stored as TriggerOn 2.
                Assert.Equal(1, site.Count("SELECT COUNT(*) FROM tblRepeaterOutputs WHERE Channel = 1 AND NetworkAddress = 1 AND Zone = 2 AND TriggerOn = 2"));
            }
        }

        [Fact]
        public void RepeaterOutputs_MimicRulesWithLogicAndThePanelRepeaterWithoutOutputs()
        {
            using (var site = new Site())
            {
                using (var frm = Shown(Outputs.CreateForDevice(site.RepeaterID, 1)))
                {
                    ComboBox type = F<ComboBox>(frm, "lstType");
                    type.SelectedIndex = type.Items.Cast<RepeaterType>().ToList().FindIndex(t => t.TypeID == 2);
                    TreeView tree = F<TreeView>(frm, "tvMain");
                    // Node 7 is output 8, which is stored as Channel 8 below.
                    tree.SelectedNode = tree.Nodes[0].Nodes[7];
                    // The third address in the list is stored as loop 1, address 3.
                    using (new Modal<Rule>(r => { F<RadioButton>(r, "rbByAddress").Checked = true; F<ComboBox>(r, "lstAddresses").SelectedIndex = 2; }))
                        Call(frm, "cmdAdd_Click");
                    // Choosing AND shows at once in the third column and is stored as Logic 1.
                    F<RadioButton>(frm, "radAND").Checked = true;
                    Assert.Equal("AND", F<ListView>(frm, "lstRules").Items[0].SubItems[2].Text);
                }
                Assert.Equal(1, site.Count("SELECT COUNT(*) FROM tblRepeaterOutputs WHERE Channel = 8 AND NetworkAddress = 1 AND Loop = 1 AND Address = 3 AND Logic = 1"));

                using (var frm = Shown(Outputs.CreateForDevice(site.RepeaterID, 1)))
                {
                    Assert.Equal(2, frm.Repeater.TypeID);
                    ComboBox type = F<ComboBox>(frm, "lstType");
                    // Moving to type 3 with a rule in place asks first. Answered OK, it deletes
                    // all outputs and leaves the tree empty.
                    using (var boxes = new MessageBoxes(DialogResult.OK))
                        type.SelectedIndex = type.Items.Cast<RepeaterType>().ToList().FindIndex(t => t.TypeID == 3);
                    Assert.Empty(F<TreeView>(frm, "tvMain").Nodes[0].Nodes);
                }
                Assert.Equal(3, site.Count("SELECT Type FROM tblRepeaters"));
                Assert.Equal(0, site.Count("SELECT COUNT(*) FROM tblRepeaterOutputs"));
            }
        }

        // The checks the repeater screen makes: a type change asks first and keeps the rules when
        // cancelled; "All zones" refuses zones beyond the outputs; closing refuses too many rules.
        [Theory]
        [InlineData(DialogResult.Cancel, 2, 1)]
        [InlineData(DialogResult.OK, 1, 0)]
        public void RepeaterOutputs_ChangingTypeWithRulesAsksFirst(DialogResult answer, int typeAfter, int rulesAfter)
        {
            using (var site = new Site())
            {
                // A type 2 repeater with one rule already stored, so a change of type has
                // something to lose.
                site.File.Scalar("INSERT INTO tblRepeaters(ZonedDeviceID, Type) VALUES(?, 2)", site.RepeaterID);
                site.File.Scalar("INSERT INTO tblRepeaterOutputs(RepeaterID, Channel, TriggerOn) VALUES(1, 1, 1)");
                using (var frm = Outputs.CreateForDevice(site.RepeaterID, 1))
                using (var boxes = new MessageBoxes(answer))
                {
                    ComboBox type = F<ComboBox>(frm, "lstType");
                    type.SelectedIndex = type.Items.Cast<RepeaterType>().ToList().FindIndex(t => t.TypeID == 1);
                    // The question appears once, whatever the answer. Cancel keeps type 2 and the
                    // rule, while OK moves to type 1 and deletes the rule.
                    Assert.Equal(new[] { Site_Installer.Properties.LEDRepeater.CheckChangeTypeMsg }, boxes.Texts);
                    Assert.Equal(typeAfter, frm.Repeater.TypeID);
                }
                Assert.Equal(typeAfter, site.Count("SELECT Type FROM tblRepeaters"));
                Assert.Equal(rulesAfter, site.Count("SELECT COUNT(*) FROM tblRepeaterOutputs"));
            }
        }

        [Theory]
        [InlineData(8, 2, false)]
        [InlineData(9, 0, true)]
        public void RepeaterOutputs_AllZonesOnlyWhenEveryZoneHasAnOutput(int zone2Number, int rules, bool refused)
        {
            using (var site = new Site(zone2Number))
            {
                site.File.Scalar("INSERT INTO tblRepeaters(ZonedDeviceID, Type) VALUES(?, 2)", site.RepeaterID);
                using (var frm = Outputs.CreateForDevice(site.RepeaterID, 1))
                using (var boxes = new MessageBoxes(DialogResult.OK))
                {
                    // All zones maps each zone to the output with the same number on panel 1. With
                    // the second zone at 8 both rules are stored; at 9 the action is refused with
                    // MoreZonesThanOutputs and no rule is stored.
                    Call(frm, "cmdAllZones_Click");
                    Assert.Equal(refused ? new[] { Site_Installer.Properties.LEDRepeater.MoreZonesThanOutputs } : new string[0], boxes.Texts);
                }
                Assert.Equal(rules, site.Count("SELECT COUNT(*) FROM tblRepeaterOutputs WHERE Zone = Channel AND NetworkAddress = 1"));
            }
        }

        [Theory]
        [InlineData(5, false)]
        [InlineData(6, true)]
        public void RepeaterOutputs_ClosingRefusedWithTooManyRulesOnAnOutput(int count, bool refused)
        {
            using (var site = new Site())
            {
                // A type 1 repeater with count rules, all on output 4.
                site.File.Scalar("INSERT INTO tblRepeaters(ZonedDeviceID, Type) VALUES(?, 1)", site.RepeaterID);
                for (int i = 0; i < count; i++)
                    site.File.Scalar("INSERT INTO tblRepeaterOutputs(RepeaterID, Channel, TriggerOn) VALUES(1, 4, 1)");
                using (var frm = Outputs.CreateForDevice(site.RepeaterID, 1))
                using (var boxes = new MessageBoxes(DialogResult.OK))
                {
                    var e = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    // The closing handler is called through reflection with user-closing
                    // arguments, and Cancel is then read back.
                    frm.GetType().GetMethod("Outputs_FormClosing", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(frm, new object[] { frm, e });
                    Assert.Equal(refused, e.Cancel);
                    // Five rules pass. Six are refused with a message naming output 4 and the
                    // count 6, and output 4 is left selected.
                    Assert.Equal(refused ? new[] { string.Format(Site_Installer.Properties.LEDRepeater.TooManyRules, 4, 6) } : new string[0], boxes.Texts);
                    if (refused) Assert.Equal(4, frm.SelectedOutput);
                }
            }
        }

        // How a stored rule's parts are read back as a source (and so shown and offered in Rule).
        [Theory]
        [InlineData(RuleSource.INPUTTYPE.FIRE, 0, 0, 0, 0, typeof(RuleSource.Global))]
        [InlineData(RuleSource.INPUTTYPE.FIRE, 0, 0, 4, 2, typeof(RuleSource.ByZone))]
        [InlineData(RuleSource.INPUTTYPE.FIRE, 0, 0, 4, 0, typeof(RuleSource.Manual))]
        [InlineData(RuleSource.INPUTTYPE.DISABLEMENT, 0, 0, 4, 0, typeof(RuleSource.ByZone))]
        [InlineData(RuleSource.INPUTTYPE.FIRE, 7, 3, 0, 2, typeof(RuleSource.ByAddress))]
        [InlineData(RuleSource.INPUTTYPE.FIRE, 0, 3, 0, 2, typeof(RuleSource.ByLoop))]
        [InlineData(RuleSource.INPUTTYPE.FIRE, 0, 0, 0, 2, typeof(RuleSource.ByPanel))]
        [InlineData(RuleSource.INPUTTYPE.FIRE, 7, 3, 4, 2, typeof(RuleSource.Manual))]
        public void RuleSource_StoredPartsReadAsTheirSource(RuleSource.INPUTTYPE input, int device, int loop, int zone, int panel, Type expected)
        {
            // The class follows from which parts are nonzero. Device, loop and panel give
            // ByAddress; loop and panel give ByLoop; panel alone gives ByPanel; zone and panel
            // give ByZone; none gives Global. A zone without a panel is Manual for FIRE but ByZone
            // for DISABLEMENT, and all four set is Manual.
            Assert.IsType(expected, RuleSource.sCreate(input, device, loop, zone, panel));
        }

        [Theory]
        [InlineData(0, RuleSource.INPUTTYPE.FIRE)]
        [InlineData(9, RuleSource.INPUTTYPE.RESET)]
        [InlineData(10, RuleSource.INPUTTYPE.FIRE)]
        public void RuleSource_StoredTriggerOutOfRangeReadsAsFire(int stored, RuleSource.INPUTTYPE expected)
        {
            // 9 reads as RESET, while 0 and 10 both read as FIRE.
            Assert.Equal(expected, RuleSource.sConvert(stored));
        }
    }
}
