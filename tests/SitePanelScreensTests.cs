/*
 * Drives the site and panel screens against a fresh site database made for each test, calling the
 * screens' own handlers by name rather than clicking. The constructor sets edition 1, loads the
 * product catalogues once per process and points ReportConfiguration's private appDir at the test
 * folder. It then hooks the tree's selection handler so that mShown always holds the right-pane
 * control for the current node, and selects site node 1. The helpers add panels through the Add
 * dialog, reopen a panel's screen by moving the tree, and add zones with SQL. The tests then read
 * rows back with Count, or reopen a screen to see what was saved.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Lorletor.LoopDevices;
using Lorletor.Panels.UK;
using Lorletor.Reports;
using Site_Installer;
using Xunit;

using static Tests.Screen;

namespace Tests
{
    /// <summary>
    /// The site and panel screens on a site file made by each test: the tree's site node, Add and
    /// Delete, the panel screen (details, output rows, their list, loop summary, debug logs), the
    /// configuration check and the zone name conflicts, each through the screen's own handlers.
    /// </summary>
    public class SitePanelScreensTests : IDisposable
    {
        /// <summary>
        /// PanelTypeID values that the tests compare with tblPanel and
        /// tblSiteInstallerEditionPanelTypes rows.
        /// </summary>
        const int DF6000 = 1, RFPanel = 10, Ultimate = 11, CF8000 = 12;

        /// <summary>
        /// The site database for this test; every SQL helper goes through it, and it is disposed
        /// after the form that shows its data.
        /// </summary>
        private readonly SiteFile mSite;
        /// <summary>
        /// A plain host form that gives the tree and each pane control a shown window to live in.
        /// </summary>
        private readonly Form mMain = new Form();
        /// <summary>
        /// The tree under test; moving its selection is how every screen in these tests gets
        /// opened.
        /// </summary>
        private readonly TfrmOverview mTree = new TfrmOverview();
        /// <summary>The right pane's control for the tree's selection, as TfrmMain.showElement gets it.</summary>
        private Control mShown;

        public SitePanelScreensTests()
        {
            // The edition the installer writes (`/edition 1`): the tree counts edition 0 as none.
            if (TLicenseForm.TLicenseSecurity.Edition != 1)
                TLicenseForm.TLicenseSecurity.SetEdition(1);
            // The catalogues are static on Program, so after the first test they are already set
            // and are not loaded again; they come from the Products folder beside the test
            // assembly.
            if (Program.ConventionalProducts == null)
            {
                string dir = Path.Combine(Path.GetDirectoryName(typeof(SitePanelScreensTests).Assembly.Location), "Products");
                Program.PanelProducts = XMLPanelProducts.sLoad(Path.Combine(dir, "panelproducts.xml"));
                Program.LoopProducts = XMLLoopProducts.sLoad(Path.Combine(dir, "loopproducts.xml"));
                Program.ConventionalProducts = XMLConventionalProducts.sLoad(Path.Combine(dir, "conventionalproducts.xml"));
                Program.AuxBoardProducts = XMLAuxBoardProducts.sLoad(Path.Combine(dir, "auxboardsproducts.xml"));
            }
            // The private static appDir is set through reflection on every construction, to the
            // same folder as the test assembly.
            typeof(ReportConfiguration).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Static)
                .SetValue(null, Path.GetDirectoryName(typeof(SitePanelScreensTests).Assembly.Location));
            mSite = new SiteFile();
            // The previous pane control is disposed before the new one is kept, so at most one
            // pane lives on the form; a null control leaves mShown null and adds nothing.
            mTree.selection_handler += c =>
            {
                if (mShown != null)
                    mShown.Dispose();
                mShown = c;
                if (c != null)
                    mMain.Controls.Add(c);
            };
            // The tree goes on the form before Show, so it is part of the window when the site
            // node is selected.
            mMain.Controls.Add(mTree);
            mMain.Show();
            // Selecting site node 1 raises the handler, so every test starts with the site details
            // screen in mShown.
            mTree.RefreshTreeGoto<TfrmOverview.SISiteNode>(1);
        }

        public void Dispose()
        {
            // Disposing the form also disposes its child controls, the tree and the current pane,
            // before the database they read is closed.
            mMain.Dispose();
            mSite.Dispose();
        }

        static void Click(object o, string handler)
        {
            // Calls the named handler with a null sender and empty event args, as a button click
            // would.
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>Adds a panel as a user would: the tree's Add, the panel type and name, OK.</summary>
        private int AddPanel(string type, string name)
        {
            // The action works the TfrmAddPanel that butAdd_Click opens: it selects the listed
            // type whose text matches and presses OK. First throws if the type is not listed.
            using (new Modal<TfrmAddPanel>(f =>
            {
                F<ListView>(f, "lvwPanelType").Items.Cast<ListViewItem>().First(i => i.Text == type).Selected = true;
                F<TextBox>(f, "tbxName").Text = name;
                Click(f, "butOK_Click");
            }))
                Click(mTree, "butAdd_Click");
            // After OK the tree has moved to the new panel's node, so the node's ID is the new
            // PanelID.
            return mTree.SelectedNode.ID;
        }

        private TfrmPanelDetails OpenPanel(int panelId)
        {
            // Moving the tree raises the selection handler, which replaces mShown; the cast fails
            // if the node got no panel screen.
            mTree.RefreshTreeGoto<TfrmOverview.SIPanelNode>(panelId);
            return (TfrmPanelDetails)mShown;
        }

        private int Count(string sql, params object[] values)
        {
            // Serves both counts and single values such as IDs and addresses, converting whatever
            // the scalar query returns.
            return Convert.ToInt32(mSite.Scalar(sql, values));
        }

        /// <summary>A zone on the panel's first loop with devices of the given type at addresses 1, 2, ...</summary>
        private int AddZone(int panelId, int number, string name, int deviceId, int devices)
        {
            // The panel's lowest LoopID is taken as its first loop.
            int loopId = Count("SELECT MIN(LoopID) FROM tblLoop WHERE PanelID = ?", panelId);
            mSite.Scalar("INSERT INTO tblZone(LoopID, Name, Number) VALUES(?, ?, ?)", loopId, name, number);
            // The zone just inserted is taken to be the one with the highest ZoneID.
            int zoneId = Count("SELECT MAX(ZoneID) FROM tblZone");
            // Addresses run from 1 to devices, so devices = 3 gives addresses 1, 2 and 3, and
            // devices = 0 leaves the zone empty.
            for (int a = 1; a <= devices; a++)
                TSite.AddDevice(zoneId, (byte)a, deviceId, 1, 0, false, "", "", "Device " + a);
            return zoneId;
        }

        [Fact]
        public void SiteDetailsAreSavedAndShownAgain()
        {
            // The constructor's selection left the site details screen here.
            var site = (TfrmSiteDetails)mShown;
            // No save button is pressed: setting the text is enough for the values to reach the
            // tree and the database.
            F<TextBox>(site, "tbxName").Text = "Mill Lane";
            F<TextBox>(site, "tbxAddress1").Text = "1 High Street";
            F<TextBox>(site, "tbxEmail").Text = "site@example.com";

            // The tree node's text follows the name field at once.
            Assert.Equal("Mill Lane", mTree.SelectedNode.Text);
            // A new details screen reads from the database, so finding the address here shows that
            // it was stored.
            var again = new TfrmSiteDetails(mTree);
            Assert.Equal("1 High Street", F<TextBox>(again, "tbxAddress1").Text);
            Assert.Equal("site@example.com", mSite.Scalar("SELECT Email FROM tblSite WHERE SiteID = 1"));
        }

        [Fact]
        public void AddPanelCreatesItsPartsAndTheTreeMovesToIt()
        {
            int id = AddPanel("Ultimate", "East wing");

            Assert.IsType<TfrmOverview.SIPanelNode>(mTree.SelectedNode);
            // The node text is the address in three digits, then the name, then the type in
            // brackets.
            Assert.Equal("001: East wing (Ultimate)", mTree.SelectedNode.Text);
            Assert.IsType<TfrmPanelDetails>(mShown);
            Assert.Equal(Ultimate, Count("SELECT PanelTypeID FROM tblPanel WHERE PanelID = ?", id));
            // A new Ultimate panel gets two loops, four NAC rows with Cadence 91, three relays,
            // and 250 zone groups that each contain their own zone number.
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tblLoop WHERE PanelID = ?", id));
            Assert.Equal(4, Count("SELECT COUNT(*) FROM tblPanelNAC WHERE PanelID = ? AND Cadence = 91", id));
            Assert.Equal(3, Count("SELECT COUNT(*) FROM tblPanelRelays WHERE PanelID = ?", id));
            Assert.Equal(250, Count("SELECT COUNT(*) FROM tblZoneGroups g, tblZoneGroupZones z WHERE g.ZoneGroupID = z.ZoneGroupID AND g.PanelID = ? AND z.ZoneNumber = g.Number", id));

            // A second panel takes the next free address, 2.
            int df = AddPanel("DF6000", "Main");
            Assert.Equal(2, Count("SELECT Address FROM tblPanel WHERE PanelID = ?", df));
            Assert.Equal(8, Count("SELECT COUNT(*) FROM tblPanelOutputs WHERE PanelID = ?", df));
            Assert.Equal(3, Count("SELECT COUNT(*) FROM tblPanelInputs WHERE PanelID = ?", df));
        }

        [Fact]
        public void AddPanelOffersOnlyFreeAddressesAndNeedsAName()
        {
            AddPanel("DF6000", "Main");
            // The dialog is shown directly, not through Modal, so its lists can be read while it
            // is open.
            using (var f = new TfrmAddPanel())
            {
                f.Show();
                // Address 1 belongs to Main, so it is left out of the list and 2 is preselected.
                Assert.DoesNotContain(1, F<ListBox>(f, "lbxNetAddr").Items.Cast<int>());
                Assert.Equal(2, F<ListBox>(f, "lbxNetAddr").SelectedItem);

                // A name made only of blanks counts as no name, so OK stays disabled.
                F<TextBox>(f, "tbxName").Text = "  ";
                Assert.False(F<Button>(f, "butOK").Enabled);
            }
        }

        [Fact]
        public void PanelOfATypeOutsideTheEditionHasNoScreen()
        {
            int id = AddPanel("CF8000", "Main");
            // With its type removed from the edition's panel types, the existing panel loses its
            // screen.
            mSite.Scalar("DELETE FROM tblSiteInstallerEditionPanelTypes WHERE PanelTypeID = ?", CF8000);
            mTree.RefreshTreeGoto<TfrmOverview.SIPanelNode>(id);

            // The handler received null, so no pane is shown and the panel's node has no child
            // nodes.
            Assert.Null(mShown);
            Assert.Empty(((TreeNode)mTree.SelectedNode).Nodes);
        }

        [Fact]
        public void DeletePanelRemovesItAndAllItsRows()
        {
            int keep = AddPanel("DF6000", "Main");
            // Annex is added last, so the tree is on Annex when Delete is pressed.
            int gone = AddPanel("Ultimate", "Annex");

            // Yes answers the delete confirmation.
            using (var boxes = new MessageBoxes(DialogResult.Yes))
                Click(mTree, "butDelete_Click");

            Assert.IsType<TfrmOverview.SISiteNode>(mTree.SelectedNode);
            Assert.Single(((TreeNode)mTree.SelectedNode).Nodes);
            Assert.Equal(keep, Count("SELECT PanelID FROM tblPanel"));
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tblZoneGroups WHERE PanelID = ?", gone) + Count("SELECT COUNT(*) FROM tblPanelNAC WHERE PanelID = ?", gone));
            // The 250 rows left are the zone group entries of the kept panel.
            Assert.Equal(250, Count("SELECT COUNT(*) FROM tblZoneGroupZones"));
        }

        [Fact]
        public void PanelDetailsAreSavedAndShownAgain()
        {
            int id = AddPanel("DF6000", "Main");
            // A zone group entry that names this panel's address.
            mSite.Scalar("UPDATE tblZoneGroupZones SET PanelAddress = 1 WHERE ZoneNumber = 5");
            TfrmPanelDetails p = OpenPanel(id);

            F<TextBox>(p, "tbxPanelName").Text = "Main building";
            // Changing the address asks whether to update zone group entries that name the old
            // address; Yes moves the entry for zone 5 from 1 to 4.
            using (var boxes = new MessageBoxes(DialogResult.Yes))
                F<NumericUpDown>(p, "numAddress").Value = 4;
            // The last send mode is chosen so that reading it back proves it was saved rather than
            // left at a default.
            F<NumericUpDown>(p, "numZoneBaseAddress").Value = 101;
            ComboBox send = F<ComboBox>(p, "cboSendMode");
            send.SelectedIndex = send.Items.Count - 1;

            Assert.Equal(4, Count("SELECT PanelAddress FROM tblZoneGroupZones WHERE ZoneNumber = 5"));
            Assert.Equal("004: Main building (DF6000)", mTree.SelectedNode.Text);
            // Reopening builds a new screen from the database.
            p = OpenPanel(id);
            Assert.Equal("Main building", F<TextBox>(p, "tbxPanelName").Text);
            Assert.Equal(4, F<NumericUpDown>(p, "numAddress").Value);
            Assert.Equal(101, F<NumericUpDown>(p, "numZoneBaseAddress").Value);
            Assert.Equal(send.Items.Count - 1, F<ComboBox>(p, "cboSendMode").SelectedIndex);
        }

        [Fact]
        public void AddressChangeCancelledIsUndoneAndAUsedAddressIsMarked()
        {
            AddPanel("DF6000", "Main");
            // Annex takes address 2 because Main holds 1.
            TfrmPanelDetails p = OpenPanel(AddPanel("Ultimate", "Annex"));
            NumericUpDown address = F<NumericUpDown>(p, "numAddress");

            // Cancel undoes the change, so the control returns to 2 and the table still has one
            // panel at 2.
            using (var boxes = new MessageBoxes(DialogResult.Cancel))
                address.Value = 7;
            Assert.Equal(2, address.Value);
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tblPanel WHERE Address = 2"));

            // No keeps the new address; 1 is Main's, so two panels now sit at 1 and the control is
            // shown in red.
            using (var boxes = new MessageBoxes(DialogResult.No))
                address.Value = 1;
            Assert.Equal(System.Drawing.Color.Red, address.BackColor);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tblPanel WHERE Address = 1"));
        }

        [Fact]
        public void RadioSettingsAreSavedUntilThePanelHasDevices()
        {
            int id = AddPanel("RF Panel", "Radio");
            TfrmPanelDetails p = OpenPanel(id);
            // Each radio value is saved as soon as it is set, before any device exists.
            F<NumericUpDown>(p, "tbxSerialNo").Value = 4660;
            F<NumericUpDown>(p, "tbxFreqCh").Value = 3;
            F<NumericUpDown>(p, "tbxSysID").Value = 9;

            Assert.Equal(4660, Count("SELECT RFSerialNo FROM tblPanel WHERE PanelID = ?", id));
            // Once the panel has a device, the serial number can no longer be edited, while the
            // channel and system ID saved earlier are still shown.
            AddZone(id, 1, "Hall", 2, 1);
            p = OpenPanel(id);
            Assert.Equal(3, F<NumericUpDown>(p, "tbxFreqCh").Value);
            Assert.Equal(9, F<NumericUpDown>(p, "tbxSysID").Value);
            Assert.False(F<NumericUpDown>(p, "tbxSerialNo").Enabled);
        }

        [Fact]
        public void PanelOutputSettingsAndZoneGroupListAreSaved()
        {
            int id = AddPanel("DF6000", "Main");
            // The FPE row is picked out of the panel's output rows by name; Single throws unless
            // exactly one matches.
            PanelOutput fpe = F<Control>(OpenPanel(id), "pnlPanelOutputs").Controls.OfType<PanelOutput>().Single(o => o.OutputName == "FPE");
            F<CheckBox>(fpe, "chkCoincidence").Checked = true;

            // In the list screen for this output, selecting unallocated items 1 and 2 and pressing
            // add allocates them.
            using (var list = new TfrmIsolateZoneDevices(fpe.OutputID, fpe.OutputName))
            {
                list.Show();
                ListView un = F<ListView>(list, "lvwUnAlloc");
                un.Items[1].Selected = un.Items[2].Selected = true;
                Click(list, "butAddSingle_Click");
            }
            // A second list screen reads the allocation back as "2" and "3".
            using (var list = new TfrmIsolateZoneDevices(fpe.OutputID, fpe.OutputName))
                Assert.Equal(new[] { "2", "3" }, F<ListView>(list, "lvwAlloc").Items.Cast<ListViewItem>().Select(i => i.Text));

            // The row from a reopened screen shows that coincidence was saved.
            fpe = F<Control>(OpenPanel(id), "pnlPanelOutputs").Controls.OfType<PanelOutput>().Single(o => o.OutputName == "FPE");
            Assert.True(fpe.Coincidence);
            // Without coincidence or double knock by zone, the list goes.
            F<CheckBox>(fpe, "chkCoincidence").Checked = false;
            // Turning coincidence off empties the allocated list table.
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tblAllocatedPanelOutputList"));
        }

        [Fact]
        public void UlRelayAndNacSettingsAreSaved()
        {
            int id = AddPanel("Ultimate", "Annex");
            Control.ControlCollection rows = F<Control>(OpenPanel(id), "pnlPanelOutputs").Controls;
            // Setting the row properties saves them; reopening shows only relay 2 with trouble set
            // and NAC 3 with aux set.
            rows.OfType<PanelUlRelay>().Single(r => r.Number == 2).Trouble = true;
            rows.OfType<PanelUlNac>().Single(n => n.Number == 3).Aux = true;

            rows = F<Control>(OpenPanel(id), "pnlPanelOutputs").Controls;
            Assert.Equal(new[] { false, true, false }, rows.OfType<PanelUlRelay>().OrderBy(r => r.Number).Select(r => r.Trouble));
            Assert.True(rows.OfType<PanelUlNac>().Single(n => n.Number == 3).Aux);
            // Across the whole table only the one NAC is aux.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tblPanelNAC WHERE Aux = 1"));
        }

        [Fact]
        public void IntegratedFanControllerAndItsInputAreAddedAndSaved()
        {
            int id = AddPanel("CF8000", "Plant");
            TfrmPanelDetails p = OpenPanel(id);
            // The Add IFC menu item is enabled for this panel type.
            Assert.True(F<ToolStripMenuItem>(p, "cmsPanelOutputs_AddIFC").Enabled);
            Click(p, "cmsAddIntegratedFanController_Click");
            IntFanCtrl ifc = F<Control>(p, "pnlPanelOutputs").Controls.OfType<IntFanCtrl>().Single();
            Click(ifc, "cmsIFC_AddInput_Click");
            IntFanCtrlInput input = F<FlowLayoutPanel>(ifc, "flowInputs").Controls.OfType<IntFanCtrlInput>().Single();
            F<TextBox>(input, "txtLabel").Text = "Car park fan";
            // At index 12, the last the controller takes, Add input adds no input past it.
            F<NumericUpDown>(input, "numIdx").Value = 12;
            Click(ifc, "cmsIFC_AddInput_Click");
            // Still one input row, so the second Add added nothing.
            Assert.Equal(1, Count("SELECT COUNT(*) FROM tblIntegratedFanControllerInputs"));

            ifc = F<Control>(OpenPanel(id), "pnlPanelOutputs").Controls.OfType<IntFanCtrl>().Single();
            input = F<FlowLayoutPanel>(ifc, "flowInputs").Controls.OfType<IntFanCtrlInput>().Single();
            Assert.Equal("Car park fan", F<TextBox>(input, "txtLabel").Text);
            // The saved input joins to a controller that belongs to this panel.
            Assert.Equal(id, Count("SELECT c.PanelID FROM tblIntegratedFanControllers c, tblIntegratedFanControllerInputs i WHERE c.IfcID = i.IfcID"));
        }

        [Fact]
        public void LoopSummaryCountsDevicesAndZones()
        {
            int id = AddPanel("DF6000", "Main");
            // Hall has three devices and Stairs has none, so loop 1 shows 3 devices and 2 zones.
            AddZone(id, 1, "Hall", 2, 3);
            AddZone(id, 2, "Stairs", 2, 0);

            // tbxLp1 holds loop 1's summary text.
            string loop1 = F<TextBox>(OpenPanel(id), "tbxLp1").Text;

            Assert.Contains(": 3", loop1);
            Assert.Contains(Site_Installer.Properties.Resources.NumberOfDevices + " 3", loop1);
            Assert.Contains(Site_Installer.Properties.Resources.NumberOfZones + " 2", loop1);
        }

        [Fact]
        public void DebugLogsAreListedShownExportedAndDeleted()
        {
            int id = AddPanel("DF6000", "Main");
            // The first log gets LogID 1, which the entry insert relies on.
            mSite.Scalar("INSERT INTO tblDebugLog(PanelID) VALUES(?)", id);
            mSite.Scalar("INSERT INTO tblDebugLogEntry(LogID, Stamp, Message) VALUES(1, ?, ?)", new DateTime(2026, 1, 2), "Loop 1 open");
            TfrmPanelDetails p = OpenPanel(id);
            ListBox logs = F<ListBox>(p, "lstLogs");
            // Selecting the log fills the entries grid, with the message in cell 1.
            logs.SelectedIndex = 0;
            Assert.Equal("Loop 1 open", F<DataGridView>(p, "gridLogEntries").Rows[0].Cells[1].Value);

            object exported = null;
            // Export opens a report screen; its logid variable is read and the screen is closed.
            using (new Modal<TfrmReport>(r => { exported = r.FixedVariables["logid"]; r.Close(); }))
                Click(p, "btnExportLog_Click");
            Assert.Equal(1, Convert.ToInt32(exported));

            // Yes confirms the delete, which clears both the list and the log's entries.
            using (var boxes = new MessageBoxes(DialogResult.Yes))
                Click(p, "btnDeleteLog_Click");
            Assert.Empty(logs.Items);
            Assert.Equal(0, Count("SELECT COUNT(*) FROM tblDebugLogEntry"));
        }

        [Fact]
        public void ConfigCheckListsTheFaultsOfAPanelAndPassesOneWithout()
        {
            // The over-long name makes CheckPanelText the only finding.
            int bad = AddPanel("DF6000", "A panel name longer than allowed");
            int good = AddPanel("Ultimate", "Annex");

            string[] found = null;
            // The results screen is read for the check names in column 1 and then closed.
            using (new Modal<ConfigCheckResults>(r => { found = F<DataGridView>(r, "gridResults").Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[1].Value).ToArray(); r.Close(); }))
                Click(OpenPanel(bad), "btnSanity_Click");
            Assert.Equal(new[] { "CheckPanelText" }, found);

            // A panel with no faults gets one message box saying NoProblems instead of the results
            // screen.
            using (var boxes = new MessageBoxes(DialogResult.OK))
            {
                Click(OpenPanel(good), "btnSanity_Click");
                Assert.Equal(new[] { Site_Installer.Properties.Resources.NoProblems }, boxes.Texts);
            }
        }

        [Fact]
        public void LoadingASiteChecksItsPanelsAndResolvesZoneNames()
        {
            // The long name on A is a fault for the config check; the zone names set up next are
            // the conflict to resolve.
            int a = AddPanel("CF3000", "A panel name longer than allowed");
            int b = AddPanel("Ultimate", "Annex");
            // Zone 1 is named Lobby on one panel and Reception on the other.
            AddZone(a, 1, "Lobby", 2, 1);
            AddZone(b, 1, "Reception", 2, 1);

            string[] found = null;
            using (new Modal<ConfigCheckResults>(r => { found = F<DataGridView>(r, "gridResults").Rows.Cast<DataGridViewRow>().Select(x => (string)x.Cells[1].Value).ToArray(); r.Close(); }))
            using (new Modal<ZoneNameResolve>(z => { z.Controls.Find("lstCurrentTexts", true)[0].Text = "Reception"; F<Button>(z, "cmdOK").PerformClick(); }))
                TSite.Load(mSite.DB, mMain);

            Assert.Contains("CheckPanelText", found);
            Assert.Equal(2, Count("SELECT COUNT(*) FROM tblZone WHERE Name = ?", "Reception"));
        }

    }
}
