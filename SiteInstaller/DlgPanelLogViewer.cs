/*
 * Loads a panel report saved as an HTML table, from disk or downloaded over the serial port, and
 * shows its rows in a grid that can be filtered. xLoadFile walks the document with an XPath
 * cursor. It decides from the header's column count whether the report is an AV report or a log,
 * and stores each body row as a list of DataValue cells in mContents. xRefreshContents maps each
 * stored row onto the grid columns, and xAddRow drops rows that fail the enabled filters, so a
 * filter edit rebuilds the grid from mContents without reading the file again. xRefreshFilters
 * fills the drop-downs from the rows shown after a load, and xDoDisables enables controls and
 * shows columns to suit the mode. mLoading must stay true while code changes controls, so that
 * their change handlers do not rebuild the grid partway through.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;

using Lorletor;
using Lorletor.Utils;
using static Lorletor.Utils.SerialOld;

using HtmlAgilityPack;

namespace Site_Installer
{
    public partial class DlgPanelLogViewer : System.Windows.Forms.Form
    {
        /// <summary>
        /// Sentinel Location of the first entry in every filter drop-down; xAddRow skips a filter
        /// whose selected entry carries it.
        /// </summary>
        private const int ANY = -1;

        /// <summary>
        /// Report kind detected by xLoadFile; None until a table header has been read, and it
        /// drives control enabling and column visibility.
        /// </summary>
        private enum MODE
        {
            None,
            ForAVs,
            ForLogs,
        }

        /// <summary>
        /// One table cell: Text is the cell's full text and Value is its data-int attribute when
        /// that parses as an integer, else null.
        /// </summary>
        private class DataValue
        {
            public int? Value = null;
            public string Text = null;
        }

        /// <summary>
        /// Drop-down item and device-type cell value; ToString gives the displayed text while
        /// Location keeps the number that filters compare.
        /// </summary>
        private class LocationEntry
        {
            public int Location;
            public string Text;

            public LocationEntry(int location, string text)
            {
                this.Location = location;
                this.Text = text;
            }

            public override string ToString()
            {
                return this.Text;
            }
        }

        /// <summary>
        /// Raw cells of every body row from the last load, kept so that filter changes can rebuild
        /// the grid without reparsing the file.
        /// </summary>
        private List<List<DataValue>> mContents = new List<List<DataValue>>();
        private MODE mMode;
        /// <summary>
        /// Set from the table caption for AV reports or from a nine-column header for logs; it
        /// hides the loop column for logs and switches address labels to the zone-address
        /// resources.
        /// </summary>
        private bool mGermanMode;
        /// <summary>
        /// Device objects by type number, so each type's name is created once however many rows
        /// show it.
        /// </summary>
        private Dictionary<int, Device> mDeviceCache = new Dictionary<int, Device>();
        /// <summary>
        /// True while code sets control values; the change handlers return early so they do not
        /// rebuild the grid mid-load.
        /// </summary>
        private bool mLoading;

        public DlgPanelLogViewer()
        {
            this.InitializeComponent();
            // The value assignments below raise ValueChanged, which would otherwise rebuild the
            // grid before anything is loaded.
            this.mLoading = true;
            try
            {
                this.numAVLow.Value = 0;
                this.numAVHigh.Value = 255;
                // The end defaults to midnight starting tomorrow and the start to seven days
                // earlier, so the whole of today and the six days before it fall inside the range.
                this.dtpEnd.Value = System.DateTime.Now.AddDays(1d).Date;
                this.dtpStart.Value = this.dtpEnd.Value.AddDays(-7d);
            }
            finally
            {
                this.mLoading = false;
            }
            // Mode is None here, so every filter checkbox starts disabled until a report is
            // loaded.
            this.xDoDisables();
        }
    
        /// <summary>
        /// Derives every enabled flag and visible column from mMode and the checkbox and radio
        /// states; call it after anything that changes those.
        /// </summary>
        private void xDoDisables()
        {
            this.chkDeviceType.Enabled = this.mMode != MODE.None;
            this.cboDeviceType.Enabled = this.chkDeviceType.Enabled && this.chkDeviceType.Checked;

            this.chkDeviceState.Enabled = this.mMode != MODE.None;
            this.radAVByVals.Enabled = this.radAVByState.Enabled = this.chkDeviceState.Enabled && this.chkDeviceState.Checked;
            // The range spinners are usable only when the device-state filter is on and the
            // value-range option is selected, so the two AV options stay mutually exclusive in the
            // UI.
            this.numAVLow.Enabled = this.lblAndDeviceState.Enabled = this.numAVHigh.Enabled = this.radAVByVals.Enabled && this.radAVByVals.Checked;
            this.txtAVState.Enabled = this.radAVByState.Enabled && this.radAVByState.Checked;

            // Time and event-type filters only make sense for logs; AV reports have no such
            // columns.
            this.chkTimes.Enabled = this.mMode == MODE.ForLogs;
            this.pnlTimes.Enabled = this.chkTimes.Enabled && this.chkTimes.Checked;

            this.chkEventType.Enabled = this.mMode == MODE.ForLogs;
            this.txtEventType.Enabled = this.chkEventType.Enabled && this.chkEventType.Checked;

            this.chkDeviceLocation.Enabled = this.mMode != MODE.None;
            this.pnlDeviceLocation.Enabled = this.chkDeviceLocation.Enabled && this.chkDeviceLocation.Checked;

            this.dgvEntries.Enabled = this.dgvEntries.Rows.Count > 0;

            this.colTime.Visible = this.mMode == MODE.ForLogs;
            this.colEventType.Visible = this.mMode == MODE.ForLogs;
            this.colPanel.Visible = this.mMode != MODE.None;
            // AV reports always show the loop, but German logs have no loop column and leave it
            // null.
            this.colLoop.Visible = this.mMode == MODE.ForAVs || (!this.mGermanMode && this.mMode == MODE.ForLogs);
            this.colZone.Visible = this.mMode != MODE.None;
            this.colAddress.Visible = this.mMode != MODE.None;
            this.colType.Visible = this.mMode != MODE.None;
            this.colAV.Visible = this.mMode != MODE.None;
            this.colDeviceState.Visible = this.mMode == MODE.ForAVs;
            this.colText.Visible = this.mMode == MODE.ForLogs;
        }

        /// <summary>
        /// Clears all contents and resets the form to proper values for manipulating the report.
        /// </summary>
        private void xReset()
        {
            // Unchecking the boxes below can raise CheckedChanged, so mode and contents are
            // cleared first and any rebuild it triggers yields an empty grid.
            this.mContents.Clear();
            this.mGermanMode = false;
            this.dgvEntries.Rows.Clear();
            if ( this.dgvEntries.SortedColumn != null )
            {
                // Only the header arrow is cleared; no sort is applied to the new rows until the
                // user sorts again.
                this.dgvEntries.SortedColumn.HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;
            }
            this.mMode = MODE.None;
            this.chkDeviceType.Checked = false;
            this.chkDeviceState.Checked = false;
            this.chkTimes.Checked = false;
            this.chkEventType.Checked = false;
            this.chkDeviceLocation.Checked = false;
        }

        public void xLoadFile(string path)
        {
            // Starts with code page 1252 and lets the overload switch to a charset named in the
            // file's meta tag.
            this.xLoadFile(path, Encoding.GetEncoding(1252), true);
        }

        /// <summary>
        /// Parses the report and fills mContents, then the grid and the drop-downs; it returns
        /// early, leaving the grid empty, as soon as an expected element is absent.
        /// </summary>
        public void xLoadFile(string path, System.Text.Encoding encoding, bool checkEncoding)
        {
            this.xReset();
            this.mLoading = true;
            try
            {
                HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();
                // HtmlAgilityPack tolerates malformed markup that a strict XML parser would
                // reject.
                doc.Load(path, encoding);
                XPathNavigator xp = doc.CreateNavigator();
                int numCols = 0;
                int? valOnly0 = null;
                int? valOnly1 = null;
                // The cursor steps down one level at a time, and xProgressToSibling then scans
                // sideways for each expected element name.
                xp.MoveToChild(XPathNodeType.Element);
                if (!this.xProgressToSibling(xp, "html")) return;
                xp.MoveToChild(XPathNodeType.Element);
                if (checkEncoding)
                {
                    if (this.xProgressToSibling(xp, "head"))
                    {
                        xp.MoveToChild(XPathNodeType.Element);
                        if (this.xProgressToSibling(xp, "meta"))
                        {
                            // Only the first meta element under head is examined.
                            Encoding encoding2 = this.xReadEncoding(xp);
                            if ( encoding2 != null && !encoding2.WebName.Equals(encoding.WebName, System.StringComparison.InvariantCultureIgnoreCase) )
                            {
                                // A different declared charset restarts the whole load with that
                                // encoding; checkEncoding false prevents a second switch and so
                                // any loop.
                                this.xLoadFile(path, encoding2, false);
                                return;
                            }
                        }
                        // Back on head, so the search for table continues among head's following
                        // siblings.
                        xp.MoveToParent();
                    }
                    else
                    {
                        // Head was not found, and the scan left the cursor on the last child, so
                        // it returns to the first child of html before searching for table.
                        xp.MoveToParent();
                        xp.MoveToChild(XPathNodeType.Element);
                    }
                }
                if (!this.xProgressToSibling(xp, "table")) return;
                xp.MoveToChild(XPathNodeType.Element);
                if (!this.xProgressToSibling(xp, "caption")) return;
                // The caption's data-int0 and data-int1 attributes, when both present, are
                // prepended to every AV row below.
                this.xReadData(xp, ref valOnly0, ref valOnly1);
                string table = xp.Value;
                if (!this.xProgressToSibling(xp, "thead")) return;
                xp.MoveToChild(XPathNodeType.Element);
                if (!this.xProgressToSibling(xp, "tr")) return;
                // Counts the header cells; for example, 10 gives a non-German log, 9 a German log
                // and 6 an AV report.
                numCols = xp.SelectChildren(XPathNodeType.Element).Count;
                if (numCols == 0) return;

                //  A report with less than 9 columns is probably an AV report
                if (numCols < 9)
                {
                    this.mMode = MODE.ForAVs;
                    //  A table title containing 'ring' implies a German report
                    this.mGermanMode = (table != null && table.IndexOf("ring", System.StringComparison.InvariantCultureIgnoreCase) >= 0);
                }
                //  Otherwise it's probably a log
                else
                {
                    this.mMode = MODE.ForLogs;
                    //  German logs have 9 columns
                    this.mGermanMode = (numCols == 9);
                }

                // Up from the header row to thead, so tbody is searched among thead's siblings.
                xp.MoveToParent();
                if (!this.xProgressToSibling(xp, "tbody")) return;
                xp.MoveToChild(XPathNodeType.Element);
                do
                {
                    // <tr>
                    if (xp.MoveToChild(XPathNodeType.Element))
                    {
                        List<DataValue> values = new List<DataValue>();
                        if ( this.mMode == MODE.ForAVs && valOnly0.HasValue && valOnly1.HasValue )
                        {
                            // The two caption numbers become values[0] and values[1], shifting the
                            // row's own cells along; a four-cell row thus becomes six values for
                            // xProcessAVRow.
                            values.Add(new DataValue { Value=valOnly0.Value, Text=null });
                            values.Add(new DataValue { Value=valOnly1.Value, Text=null });
                        }
                        do
                        {
                            // Each cell adds one entry whatever its tag, so column positions match
                            // the order of cells in the row.
                            DataValue data = this.xReadData(xp);
                            // <td> | <th>
                            if ( data != null )
                            {
                                values.Add(data);
                            }
                        } while (xp.MoveToNext(XPathNodeType.Element));
                        this.mContents.Add(values);
                        // Back to the row element so MoveToNext steps to the next row.
                        xp.MoveToParent();
                    }
                } while (xp.MoveToNext(XPathNodeType.Element));

                // Contents first: xRefreshFilters reads the grid rows, so they must be built
                // before the drop-downs.
                this.xRefreshContents();
                this.xRefreshFilters();
            }
            finally
            {
                this.mLoading = false;
            }
        }

        /// <summary>
        /// Move the cursor forward through the following siblings to the next node with the given name.
        /// </summary>
        /// <param name="xp">The starting node (positioned to that node in the document) and the end node (positioned
        /// at the sibling in the document if it exists)</param>
        /// <param name="sibling">The name of the sibling </param>
        /// <returns>true if such a node exists in the document</returns>
        private bool xProgressToSibling( XPathNavigator xp, string sibling)
        {
            // The current node is tested before moving, so a cursor already on the wanted name
            // succeeds at once; MoveToNext passes over every node type, text included.
            while (!xp.Name.Equals(sibling, System.StringComparison.InvariantCultureIgnoreCase))
            {
                // On failure the cursor is left on the last sibling, which callers rely on when
                // they step back to the parent.
                if (!xp.MoveToNext()) return false;
            }
            return true;
        }

        /// <summary>
        /// Rebuilds the five drop-downs from the values in the grid rows; after a load all filters
        /// are unchecked, so every row that mapped successfully contributes.
        /// </summary>
        private void xRefreshFilters()
        {
            this.cboDeviceType.Items.Clear();
            this.cboPanel.Items.Clear();
            this.cboLoop.Items.Clear();
            this.cboZone.Items.Clear();
            this.cboAddress.Items.Clear();

            this.cboDeviceType.Items.Add(new LocationEntry(ANY, Site_Installer.Properties.Resources.AnyDevice));
            // Selecting index 0 raises SelectedIndexChanged; xLoadFile holds mLoading true so this
            // does not rebuild the grid.
            this.cboDeviceType.SelectedIndex = 0;
            this.cboPanel.Items.Add(new LocationEntry(ANY, Site_Installer.Properties.Resources.AnyPanel));
            this.cboPanel.SelectedIndex = 0;
            this.cboLoop.Items.Add(new LocationEntry(ANY, Site_Installer.Properties.Resources.AnyLoop));
            this.cboLoop.SelectedIndex = 0;
            this.cboZone.Items.Add(new LocationEntry(ANY, Site_Installer.Properties.Resources.AnyZone));
            this.cboZone.SelectedIndex = 0;
            if (this.mGermanMode)
            {
                this.cboAddress.Items.Add(new LocationEntry(ANY, Site_Installer.Properties.Resources.AnyZoneAddress));
                this.cboAddress.SelectedIndex = 0;
            }
            else
            {
                this.cboAddress.Items.Add(new LocationEntry(ANY, Site_Installer.Properties.Resources.AnyAddress));
                this.cboAddress.SelectedIndex = 0;
            }

            // Each SortedList serves as a sorted set, with null values: duplicate numbers
            // overwrite one key and the keys come out ascending.
            SortedList<int, object> typeNums = new SortedList<int, object>();
            SortedList<int, object> panelNums = new SortedList<int, object>();
            SortedList<int, object> loopNums = new SortedList<int, object>();
            SortedList<int, object> zoneNums = new SortedList<int, object>();
            SortedList<int, object> addressNums = new SortedList<int, object>();
            foreach (DataGridViewRow dgvr in this.dgvEntries.Rows)
            {
                LocationEntry typeEntry = dgvr.Cells[this.colType.Index].Value as LocationEntry;
                if (typeEntry != null) typeNums[typeEntry.Location] = null;

                object panelVal = dgvr.Cells[this.colPanel.Index].Value;
                // Null cells, such as the loop in German logs, add no entry, leaving only the Any
                // item.
                if (panelVal != null) panelNums[Convert.ToInt32(panelVal)] = null;

                object loopVal = dgvr.Cells[this.colLoop.Index].Value;
                if (loopVal != null) loopNums[Convert.ToInt32(loopVal)] = null;

                object zoneVal = dgvr.Cells[this.colZone.Index].Value;
                if (zoneVal != null) zoneNums[Convert.ToInt32(zoneVal)] = null;

                object addrVal = dgvr.Cells[this.colAddress.Index].Value;
                if (addrVal != null) addressNums[Convert.ToInt32(addrVal)] = null;
            }
            foreach (int deviceType in typeNums.Keys)
            {
                // The type number is shown through the cached device's DeviceTypeName rather than
                // as a raw number.
                this.cboDeviceType.Items.Add(new LocationEntry(deviceType, this.xGetDevice(deviceType).DeviceTypeName));
            }
            foreach (int panel in panelNums.Keys)
            {
                this.cboPanel.Items.Add(new LocationEntry(panel, String.Format(Site_Installer.Properties.Resources.PanelNumber, panel)));
            }
            foreach (int loop in loopNums.Keys)
            {
                this.cboLoop.Items.Add(new LocationEntry(loop, String.Format(Site_Installer.Properties.Resources.LoopNumber, loop)));
            }
            foreach (int zone in zoneNums.Keys)
            {
                this.cboZone.Items.Add(new LocationEntry(zone, String.Format(Site_Installer.Properties.Resources.ZoneNumberVal, zone)));
            }
            // German reports number devices within a zone, so the address entries use the
            // zone-address wording.
            String addrFormat = this.mGermanMode ? Site_Installer.Properties.Resources.ZoneAddressNumber : Site_Installer.Properties.Resources.AddressNumber;
            foreach (int address in addressNums.Keys)
            {
                this.cboAddress.Items.Add(new LocationEntry(address, String.Format(addrFormat, address)));
            }
        }

        private Device xGetDevice(int id)
        {
            if ( !this.mDeviceCache.ContainsKey(id) )
            {
                // The id is cast to byte, so only its low eight bits reach Device.Create while the
                // cache key remains the full id.
                this.mDeviceCache[id] = Device.Create((byte)id, typeof(FireDevice));
            }
            return this.mDeviceCache[id];
        }

        private void xRefreshContents()
        {
            // Rows are rebuilt in file order from mContents each time a filter or its value
            // changes.
            this.dgvEntries.Rows.Clear();
            if (this.mMode == MODE.ForAVs)
            {
                foreach (List<DataValue> values in this.mContents)
                {
                    this.xProcessAVRow(values);
                }
            }
            else
            {
                foreach (List<DataValue> values in this.mContents)
                {
                    this.xProcessLogRow(values);
                }
            }

            // The address column's header follows the same German switch as the address drop-down.
            this.colAddress.HeaderText = this.mGermanMode ? Site_Installer.Properties.Resources.ZoneAddress : Site_Installer.Properties.Resources.Address;

            if ( this.dgvEntries.SortedColumn != null )
            {
                // Added rows are not sorted by the grid, so the column and direction the user last
                // chose are applied again.
                if ( this.dgvEntries.SortOrder == SortOrder.Ascending )
                {
                    this.dgvEntries.Sort(this.dgvEntries.SortedColumn, ListSortDirection.Ascending);
                }
                else if ( this.dgvEntries.SortOrder == SortOrder.Descending )
                {
                    this.dgvEntries.Sort(this.dgvEntries.SortedColumn, ListSortDirection.Descending);
                }
            }
            this.dgvEntries.ClearSelection();
        }

        private DataValue xReadData(XPathNavigator xp)
        {
            DataValue data = new DataValue();
            // Value is the concatenated text of the cell and all its descendants.
            data.Text = xp.Value;
            // An absent attribute or one that is not an integer leaves Value null, and xGetValue
            // then falls back to Text.
            string bufStr = xp.GetAttribute("data-int", "");
            int bufInt;
            if (bufStr != null && Int32.TryParse(bufStr, out bufInt))
            {
                data.Value = bufInt;
            }
            return data;
        }

        private Encoding xReadEncoding(XPathNavigator xp)
        {
            // Expects a value like "text/html; charset=windows-1252" and takes everything after
            // "charset=" as the encoding name.
            string val = xp.GetAttribute("CONTENT", "");
            if ( val == null ) return null;
            int pos = val.IndexOf("charset=", System.StringComparison.InvariantCultureIgnoreCase );
            // The added 8 is the length of "charset=", so a value ending right after it yields
            // null and the load keeps its current encoding.
            if ( pos < 0 || pos + 8 >= val.Length ) return null;
            try
            {
                return Encoding.GetEncoding(val.Substring(pos+8));
            }
            catch
            {
                // An unrecognised charset name makes the load switch to UTF-8 rather than fail.
                return Encoding.UTF8;
            }
        }

        /// <summary>
        /// Both outputs are reset first, so a caption lacking either attribute leaves that one null
        /// and no caption values are prepended.
        /// </summary>
        private void xReadData(XPathNavigator xp, ref int? val0, ref int? val1)
        {
            val0 = null;
            val1 = null;
            string bufStr = xp.GetAttribute("data-int0", "");
            int bufInt;
            if (bufStr != null && Int32.TryParse(bufStr, out bufInt))
            {
                val0 = bufInt;
            }
            bufStr = xp.GetAttribute("data-int1", "");
            if (bufStr != null && Int32.TryParse(bufStr, out bufInt))
            {
                val1 = bufInt;
            }
        }

        private void xProcessAVRow(List<DataValue> values)
        {
            //  Rows that don't have 3 or 6 values, such as for a panel... ignore that row
            if (values.Count != 3 && values.Count != 6)
            {
                return;
            }

            int? av = null;
            if (values.Count == 3)
            {
                // This required number comes from the first cell, or from the third when the
                // caption pair leads the row, and it fills the address column below.
                av = this.xGetValue(values[0]);
            }
            else
            {
                av = this.xGetValue(values[2]);
            }

            //  Don't include rows with an invalid value
            if (!av.HasValue)
            {
                return;
            }

            if (values.Count == 3)
            {
                // Three-value layout: number in values[0], type from the data-int of values[1],
                // and values[2] giving both the AV column number and the device-state text.
                this.xAddRow(null, null, null, null, null, av, values[1].Value, values[2].Value, values[2].Text, null);
            }
            else
            {
                // Six-value layout: panel and loop from the caption pair, zone from values[3],
                // type from values[4] and AV and state from values[5]; the rows carry no time or
                // text.
                this.xAddRow(null, null, this.xGetValue(values[0]), this.xGetValue(values[1]), this.xGetValue(values[3]), av, values[4].Value, values[5].Value, values[5].Text, null);
            }
        }

        private void xProcessLogRow(List<DataValue> values)
        {
            //  Logs with a loop column render 10 columns
            //  German formatted logs render 9 columns
            if (values.Count < 9 || values.Count > (11))
            {
                return;
            }

            DateTime? time = null;
            DateTime bufTime;
            // Date and time sit in separate cells and are joined before parsing with the current
            // culture; a failed parse leaves the time null, so the time filter drops the row.
            if (values[0].Text != null && values[1].Text != null && DateTime.TryParse(values[0].Text + " " + values[1].Text, out bufTime))
            {
                time = bufTime;
            }
            if (values.Count >= (10))
            {
                // Note the order: address comes from values[5] and zone from values[6], while the
                // device type uses only the data-int of values[7].
                this.xAddRow(time, values[2].Text, this.xGetValue(values[3]), this.xGetValue(values[4]), this.xGetValue(values[6]), this.xGetValue(values[5]), values[7].Value, this.xGetValue(values[8]), null, values[9].Text);
            }
            else
            {
                // The German layout drops the loop cell, so every later column moves one place
                // left and the loop stays null.
                this.xAddRow(time, values[2].Text, this.xGetValue(values[3]), null, this.xGetValue(values[5]), this.xGetValue(values[4]), values[6].Value, this.xGetValue(values[7]), null, values[8].Text);
            }
        }

        /// <summary>
        /// Applies each enabled filter in turn, returning without adding at the first failure, and
        /// otherwise appends one grid row; a null value fails any active filter that tests it.
        /// </summary>
        private void xAddRow(DateTime? time, string eventType, int? panelNo, int? loopNo, int? zoneNo, int? deviceAddress, int? deviceType, int? av, string deviceState, string text)
        {
            // Checking Enabled as well as Checked keeps a box ticked under a former mode from
            // filtering rows where it no longer applies.
            if (this.chkDeviceType.Enabled && this.chkDeviceType.Checked && this.cboDeviceType.SelectedItem != null)
            {
                LocationEntry deviceEntry = this.cboDeviceType.SelectedItem as LocationEntry;
                if (deviceEntry != null && deviceEntry.Location != ANY)
                {
                    if (!deviceType.HasValue || deviceType.Value != deviceEntry.Location)
                    {
                        return;
                    }
                }
            }

            if (this.chkDeviceState.Enabled && this.chkDeviceState.Checked)
            {
                if (this.radAVByVals.Checked)
                {
                    // The bounds are ordered first, so low 200 and high 50 still select AVs from
                    // 50 to 200 inclusive.
                    decimal lower = Math.Min(this.numAVLow.Value, this.numAVHigh.Value);
                    decimal upper = Math.Max(this.numAVLow.Value, this.numAVHigh.Value);
                    if (!av.HasValue || av.Value < lower || av.Value > upper)
                    {
                        return;
                    }
                }
                else if (this.txtAVState.Text.Length > 0)
                {
                    if (deviceState == null || deviceState.IndexOf(this.txtAVState.Text, System.StringComparison.InvariantCultureIgnoreCase) < 0)
                    {
                        return;
                    }
                }
            }

            if (this.chkDeviceLocation.Enabled && this.chkDeviceLocation.Checked)
            {
                LocationEntry entry = this.cboPanel.SelectedItem as LocationEntry;
                if (entry != null && entry.Location != ANY)
                {
                    if (!panelNo.HasValue || entry.Location != panelNo.Value) return;
                }
                entry = this.cboLoop.SelectedItem as LocationEntry;
                if (entry != null && entry.Location != ANY)
                {
                    if (!loopNo.HasValue || entry.Location != loopNo.Value) return;
                }
                entry = this.cboZone.SelectedItem as LocationEntry;
                if (entry != null && entry.Location != ANY)
                {
                    if (!zoneNo.HasValue || entry.Location != zoneNo.Value) return;
                }
                entry = this.cboAddress.SelectedItem as LocationEntry;
                if (entry != null && entry.Location != ANY)
                {
                    if (!deviceAddress.HasValue || entry.Location != deviceAddress.Value) return;
                }
            }

            if (this.chkTimes.Enabled && this.chkTimes.Checked)
            {
                DateTime sTime = this.dtpStart.Value;
                DateTime eTime = this.dtpEnd.Value;
                // The two dates are swapped when reversed, as with the AV range; both ends are
                // inclusive.
                if (sTime > eTime)
                {
                    sTime = this.dtpEnd.Value;
                    eTime = this.dtpStart.Value;
                }
                if (!time.HasValue || time.Value < sTime || time.Value > eTime)
                {
                    return;
                }
            }

            if (this.chkEventType.Enabled && this.chkEventType.Checked && this.txtEventType.Text.Length > 0)
            {
                if (eventType == null || eventType.IndexOf(this.txtEventType.Text, System.StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                    return;
                }
            }

            // Rows.Add(1) returns the index of the new row, which is looked up again so its cells
            // can be set by column index.
            DataGridViewRow dgvr = this.dgvEntries.Rows[this.dgvEntries.Rows.Add(1)];
            dgvr.Cells[this.colTime.Index].Value = time;
            dgvr.Cells[this.colEventType.Index].Value = eventType;
            dgvr.Cells[this.colPanel.Index].Value = panelNo;
            dgvr.Cells[this.colLoop.Index].Value = loopNo;
            dgvr.Cells[this.colZone.Index].Value = zoneNo;
            dgvr.Cells[this.colAddress.Index].Value = deviceAddress;
            // The type is stored as a LocationEntry so the cell shows the type name while
            // xRefreshFilters can still read the number.
            dgvr.Cells[this.colType.Index].Value = deviceType.HasValue ? new LocationEntry(deviceType.Value, this.xGetDevice(deviceType.Value).DeviceTypeName) : null;
            dgvr.Cells[this.colAV.Index].Value = av;
            dgvr.Cells[this.colDeviceState.Index].Value = deviceState;
            dgvr.Cells[this.colText.Index].Value = text;
        }

        /// <summary>
        /// Prefers the data-int attribute and falls back to parsing the text: a cell with text "12"
        /// and no attribute gives 12, while "A" gives null.
        /// </summary>
        private int? xGetValue(DataValue dv)
        {
            int? ret = dv.Value;
            int num;
            if (ret == null && Int32.TryParse(dv.Text, out num))
                ret = num;
            return ret;
        }

        /// <summary>
        /// We need to download a report of log entries from the panel.
        /// </summary>
        private void btDownload_Click(object sender, EventArgs e)
        {
            // Validation runs before any dialog opens, so a bad port configuration stops the
            // download immediately.
            if (!TfrmComSetup.ValidateComPort()) return;

            try
            {
                using (System.Windows.Forms.SaveFileDialog sfd = new System.Windows.Forms.SaveFileDialog())
                {
                    sfd.Filter = Site_Installer.Properties.Resources.HtmlReportFilter;
                    sfd.Title = Site_Installer.Properties.Resources.SaveLogAs;
                    if (sfd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        // The receiver is given the port from settings and handed to the
                        // PleaseWait dialog, whose modal display covers the transfer; its Content
                        // is saved only after the dialog closes.
                        XModemRecvOld fileData = new XModemRecvOld(Site_Installer.Properties.Settings.Default.SerialPort);
                        using ( PleaseWait pw = new PleaseWait(fileData) )
                        {
                            pw.JobIcon = Site_Installer.Properties.Resources.ExportLog;
                            pw.ShowDialog();
                        }
                        // FileMode.Create replaces any existing file of that name with the
                        // downloaded bytes.
                        using (System.IO.FileStream fs = new System.IO.FileStream(sfd.FileName, System.IO.FileMode.Create))
                        {
                            fs.Write(fileData.Content, 0, fileData.Content.Length);
                        }
                        this.xLoadFile(sfd.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the transfer, the save or the load are reported in a message box
                // rather than propagated.
                MessageBox.Show(ex.Message, Site_Installer.Properties.Resources.LogDownload, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // A load may change mMode, so enabling and column visibility are recomputed
                // whether or not the download succeeded.
                this.xDoDisables();
            }
        }

        /// <summary>
        /// We need to open a log (from a disk file)
        /// </summary>
        private void btOpen_Click(object sender, EventArgs e)
        {
            // No catch here: an exception from loading still propagates, after the finally updates
            // the controls.
            try
            {
                // Open the selected file to read.
                using (System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog())
                {
                    ofd.Filter = Site_Installer.Properties.Resources.HtmlReportFilter;
                    ofd.Title = Site_Installer.Properties.Resources.OpenLog;
                    ofd.Multiselect = false;
                    if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        this.xLoadFile(ofd.FileName);
                    }
                }
            }
            finally
            {
                this.xDoDisables();
            }
        }

        /// <summary>
        /// Bound to the checkboxes and radio buttons, which change both the filters and what is
        /// enabled, so both are refreshed; the drop-down lists are not rebuilt.
        /// </summary>
        private void something_Changed(object sender, EventArgs e)
        {
            if (this.mLoading) return;
            this.xRefreshContents();
            this.xDoDisables();
        }

        /// <summary>
        /// Bound to filter values such as drop-downs, spinners, dates and text boxes, which change
        /// only which rows pass, so enabling stays as it is.
        /// </summary>
        private void someData_Changed(object sender, EventArgs e)
        {
            if (this.mLoading) return;
            this.xRefreshContents();
        }
    }
}
