/*
 * Lets the user choose which panels, zones, zone groups, addresses or global addresses are linked
 * to one value in a link table, by moving entries between an available list and an assigned list.
 * The constructor first reads the rows already stored for that value into tbl_izdevice, aliasing
 * each column of interest as CINT0, CINT1 and so on. Each ShowAllocateBy method then builds list
 * entries whose Tag is an int array in the same column order, and addToCorrectList compares that
 * array against tbl_izdevice to place the entry. On OK the stored rows for the value are deleted
 * and one row is inserted for each assigned entry, inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Lorletor;
using Lorletor.Utils;
using Database = Lorletor.Utils.Database;
using Lorletor.Panel.ConfigTransfer.UK;

namespace Site_Installer
{
    public partial class TfrmAllocation : Form
    {
        /// <summary>
        /// Tag value of the extra Delay entry that ShowAllocateByAddress appends after the loop
        /// addresses.
        /// </summary>
        private const int DELAY_ADDR = 251;

        private string tbl_name;		// Name Of Table
        private string col_pkey;		// Name Of Primary Key
        private string col_fkey;		// Name Of Foreign Key
        private int col_fkeyvalue;		// Foreign Key Value
        private string[] cols_interest;		// All Interesting Columns
        private AllocationType alloc_type;
        /// <summary>
        /// Rows already stored for col_fkeyvalue, with columns PKEY and CINT0..CINTn; read by
        /// addToCorrectList to decide which list an entry starts in.
        /// </summary>
        private DataTable tbl_izdevice;

        /// <summary>
        /// Zoned device whose details fill the summary panel and whose loop or panel scopes the
        /// Address and Zone choices.
        /// </summary>
        private int ZonedDeviceID;

        /// <summary>
        /// The order matters: tbl_izdevice must be filled before ShowAllocationChoices, because
        /// addToCorrectList queries it for every entry.
        /// </summary>
        public TfrmAllocation(int zdid, string _tbl_name, string _col_pkey, string _col_fkey, int _col_fkeyvalue, string _col_interest, AllocationType _alloc_type)
        {
            InitializeComponent();
            ZonedDeviceID = zdid;
            tbl_name = _tbl_name;
            col_pkey = _col_pkey;
            col_fkey = _col_fkey;
            col_fkeyvalue = _col_fkeyvalue;
            // Column names are split on commas only, so "zone,loop" gives two entries; each
            // entry's index becomes the N in its CINTN alias and must line up with the Tag arrays
            // built later.
            cols_interest = _col_interest.Split(',');
            alloc_type = _alloc_type;

            tbl_izdevice = new DataTable();

            // For the interest columns "a,b" this builds a SELECT of pkey AS PKEY, a AS CINT0, b
            // AS CINT1, filtered on the foreign key and ordered by a,b.
            string str = string.Format("SELECT {0} AS [PKEY]", col_pkey);
            for(int f=0; f<cols_interest.Length; f++)
            {
            str += string.Format(", {0} AS [CINT{1}]", cols_interest[f], f);
            }
            str += string.Format("FROM {0} WHERE {1} = {2} ORDER BY {3}", tbl_name, col_fkey, col_fkeyvalue, string.Join(",",cols_interest));
            TSite.FillTable(str,tbl_izdevice);

            LookupDeviceDetails();

            TranslateAndScaleUI();
            ShowAllocationChoices();
        }

        /// <summary>
        /// Sets the column captions for the chosen allocation type and copies them to the assigned
        /// list, so both lists show the same headings.
        /// </summary>
        private void TranslateAndScaleUI()
        {
            switch(alloc_type)
            {
                case AllocationType.Panel:
                    colSrcNo.Text = Properties.Resources.PanelAddress;
                    colSrcText.Text = Properties.Resources.PanelName;
                    break;
                    case AllocationType.Zone:
                    colSrcNo.Text = Properties.Resources.Zone;
                    colSrcText.Text = Properties.Resources.ZoneName;
                    break;
                    case AllocationType.ZoneGroup:
                    colSrcNo.Text = Properties.Resources.ZoneGroup;
                    colSrcText.Text = Properties.Resources.ZoneNameGroup;
                    break;
                    case AllocationType.Address:
                    case AllocationType.GlobalAddress:
                    colSrcNo.Text = Properties.Resources.Address;
                    colSrcText.Text = Properties.Resources.ZoneName;
                    break;
            }
            colDestNo.Text = colSrcNo.Text;
            colDestText.Text = colSrcText.Text;

            // Number column takes a third of the list width and the text column the rest minus a
            // scrollbar and one pixel; for a 300-pixel list and a 17-pixel scrollbar that is 100
            // and 182.
            colSrcNo.Width = lvwSource.Width / 3;
            colSrcText.Width = lvwSource.Width - colSrcNo.Width - SystemInformation.VerticalScrollBarWidth - 1;

            colDestNo.Width = lvwDest.Width / 3;
            colDestText.Width = lvwDest.Width - colDestNo.Width - SystemInformation.VerticalScrollBarWidth - 1;
        }

        /// <summary>
        /// Fills the read-only summary boxes and picture from the device's zoned-device, zone and
        /// loop rows; if several rows match, the last one read wins.
        /// </summary>
        private void LookupDeviceDetails()
        {
            using (IDbCommand cmd = TSite.DB.CreateCommand())
            {
                cmd.CommandText = "SELECT zd.address, z.name, l.loopnumber, zd.deviceid\r\n\t\t\t\t\tFROM tblZonedDevice zd, tblzone z, tblLoop l\r\n\t\t\t\t\tWHERE zd.zoneddeviceid = ?\r\n\t\t\t\t\tAND zd.zoneid = z.zoneid\r\n\t\t\t\t\tAND l.loopid = z.loopid";
                cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", ZonedDeviceID));

                using (IDataReader rd = cmd.ExecuteReader())
                {
                    while (rd.Read())
                    {
                        tbxAddress.Text = rd.GetInt32(0).ToString();
                        tbxZone.Text = rd.GetString(1);
                        tbxLoop.Text = rd.GetInt32(2).ToString();
                        // The device id must fit 0 to 255, or Convert.ToByte throws
                        // OverflowException.
                        Device dev = Device.Create(Convert.ToByte(rd.GetInt32(3)), typeof(FireDevice));
                        tbxType.Text = dev.DeviceTypeName;
                        pbxDevice.Image = dev.DeviceImage;
                    }
                }
            }
        }

        /// <summary>
        /// Matches an entry against the stored rows by building a filter such as "CINT0=3 AND
        /// CINT1=2" from its Tag, then adds it to the assigned list if any row matches and to the
        /// available list otherwise.
        /// </summary>
        private void addToCorrectList(ListViewItem lvi)
        {
            //Check if it is in izdevice, i.e. the stuff to be listed on the right out list
            int[] intag = (int[])lvi.Tag;
            string[] cols = new string[intag.Length];
            for (int i = 0; i < intag.Length; i++)
            {
                cols[i] = string.Format("CINT{0}={1}", i, intag[i]);
            }
            if (tbl_izdevice.Select(string.Join(" AND ", cols)).Length > 0)
            {
                lvwDest.Items.Add(lvi);
            }
            else
            {
                lvwSource.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Lists every zoned device address on the same loop as ZonedDeviceID, ordered by address,
        /// with the zone name as text.
        /// </summary>
        private void  ShowAllocateByAddress()
        {
 	        using(IDbCommand cmd2 = TSite.DB.CreateCommand())
		{
			cmd2.CommandText = "SELECT dzd.address, dz.name\r\n\t\t\t\t\tFROM tblZonedDevice zd, tblzone z, tblzone dz, tblZonedDevice dzd\r\n\t\t\t\t\tWHERE zd.zoneddeviceid = ?\r\n\t\t\t\t\tAND zd.zoneid = z.zoneid\r\n\t\t\t\t\tAND z.loopid = dz.loopid\r\n\t\t\t\t\tAND dzd.zoneid = dz.zoneid\r\n\t\t\t\t\tORDER BY dzd.address";
			cmd2.Parameters.Add(TSite.CreateParameter(cmd2,"zdid",ZonedDeviceID));
			using(IDataReader rd2 = cmd2.ExecuteReader())
			{
				while(rd2.Read())
				{
					ListViewItem lvi = new ListViewItem(rd2.GetInt32(0).ToString());
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rd2.GetString(1)));
					lvi.Tag = new int[] { rd2.GetInt32(0) };
                    addToCorrectList(lvi);
				}
			}
		}

		{
			// One Delay entry is always added with an empty name, so it can be assigned like any
			// device address.
			ListViewItem lvi = new ListViewItem(Properties.Resources.Delay);
			lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
			lvi.Tag = new int[] { DELAY_ADDR };
            addToCorrectList(lvi);
		}
        }

        /// <summary>
        /// Lists every zoned device on every panel, shown as panel/loop/address, and tags each
        /// entry with all three numbers, so this type needs three interest columns in that order.
        /// </summary>
        private void ShowAllocateByGlobalAddress()
        {
            using(IDbCommand cmd4 = TSite.DB.CreateCommand())
		{
			cmd4.CommandText = "SELECT p.address, l.loopnumber, zd.address, zd.devicetext\r\n\t\t\t\t\tFROM tblZonedDevice zd, tblZone z, tblLoop l, tblPanel p\r\n\t\t\t\t\tWHERE zd.zoneid = z.zoneid\r\n\t\t\t\t\tand z.loopid = l.loopid\r\n\t\t\t\t\tand l.panelid = p.panelid\r\n\t\t\t\t\tORDER BY p.address, l.loopnumber, zd.address";
			cmd4.Parameters.Add(TSite.CreateParameter(cmd4, "zdid", ZonedDeviceID));
			using(IDataReader rd4 = cmd4.ExecuteReader())
			{
				while(rd4.Read())
				{
					ListViewItem lvi = new ListViewItem(string.Format("{0}/{1}/{2}", rd4.GetInt32(0), rd4.GetInt32(1), rd4.GetInt32(2)));
					lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rd4.GetString(3)));
					lvi.Tag = new int[] { rd4.GetInt32(0), rd4.GetInt32(1), rd4.GetInt32(2) };
					addToCorrectList(lvi);
				}
			}
		}
        }

        /// <summary>
        /// Looks up the device's panel and zone base address, then lists each zone number on that
        /// panel once, with one of its names.
        /// </summary>
        private void ShowAllocateByZone()
        {
			int panelid = -1;
			int zone_base_address = 1;
			using(IDbCommand cmd5 = TSite.DB.CreateCommand())
			{
				 cmd5.CommandText = "SELECT p.panelid, p.zonebaseaddress\r\n\t\t\t\t\t  FROM tblzoneddevice zd, tblzone z, tblloop l, tblpanel p\r\n                      WHERE zd.zoneid = z.zoneid AND z.LoopID = l.LoopID AND l.PanelID = p.PAnelID AND\r\n                            zd.zoneddeviceid = ?";
				Database.AddParameter(cmd5, "zdid", ZonedDeviceID);
				using(IDataReader rd5 = cmd5.ExecuteReader())
				{
					// If no row is found, panelid stays -1 and the base stays 1.
					if(rd5.Read())
					{
						panelid = Convert.ToInt32(rd5["panelid"]);
						zone_base_address = Convert.ToInt32(rd5["zonebaseaddress"]);
					}
				}
			}

			using(IDbCommand cmd6 = TSite.DB.CreateCommand())
			{
				cmd6.CommandText = "SELECT z.number, MIN(z.name) AS name\r\n\t\t\t\t\t  FROM tblzone z, tblloop l, tblpanel p\r\n                      WHERE z.LoopID = l.LoopID AND l.PanelID = p.PAnelID AND p.panelid = ?\r\n\t\t\t\t\t  GROUP BY z.number\r\n\t\t\t\t\t  ORDER BY z.number";
				Database.AddParameter(cmd6,"pid",panelid);
				using(IDataReader rd6 = cmd6.ExecuteReader())
				{
					while(rd6.Read())
					{
						int num = rd6.GetInt32(0);
						// The shown number is offset by the panel base, but the Tag keeps the raw
						// zone number; with base 33, zone 2 is shown as 34 and stored as 2.
						int zone_addr = num + zone_base_address - 1;
						ListViewItem lvi = new ListViewItem(zone_addr.ToString());
						lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rd6.GetString(1)));
						lvi.Tag = new int[] { num };
                        addToCorrectList(lvi);
					}
				}
			}
        }

        /// <summary>
        /// Lists each distinct zone group number, with its text from
        /// PanelConfig.ZoneGroup.sToString.
        /// </summary>
        private void ShowAllocateByZoneGroup()
        {
            using(IDbCommand cmd5 = TSite.DB.CreateCommand())
            {
                cmd5.CommandText = "SELECT number\r\n\t\t\t\t\tFROM tblZoneGroups zg\r\n\t\t\t\t\tGROUP BY number\r\n\t\t\t\t\tORDER BY number";
                using(IDataReader rd5 = cmd5.ExecuteReader())
                {
                    while(rd5.Read())
                    {
                        int num = rd5.GetInt32(0);
                        ListViewItem lvi = new ListViewItem(num.ToString());
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, PanelConfig.ZoneGroup.sToString(num)));
                        lvi.Tag = new int[] { num };
                        addToCorrectList(lvi);
                    }
                }
            }
        }

        /// <summary>
        /// Lists every panel by address, and tags each entry with that address.
        /// </summary>
        private void ShowAllocateByPanel()
        {
            using(IDbCommand cmd5 = TSite.DB.CreateCommand())
            {
                cmd5.CommandText = "SELECT address, name\r\n\t\t\t\t\tFROM tblPanel p\r\n\t\t\t\t\tORDER BY address";
                using(IDataReader rd5 = cmd5.ExecuteReader())
                {
                    while(rd5.Read())
                    {
                        ListViewItem lvi = new ListViewItem(rd5.GetInt32(0).ToString());
                        lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rd5.GetString(1)));
                        lvi.Tag = new int[] { rd5.GetInt32(0) };
                        addToCorrectList(lvi);
                    }
                }
            }
        }


        /// <summary>
        /// Clears both lists and fills them for the allocation type; Global has no case here, so it
        /// leaves both lists empty.
        /// </summary>
        private void ShowAllocationChoices()
        {
            lvwSource.Items.Clear();
            lvwDest.Items.Clear();

            switch(alloc_type)
            {
                case AllocationType.Panel:
                    lblSource.Text = "";
                    lblDest.Text = "";
                    ShowAllocateByPanel();
                    break;
                    case AllocationType.Zone:
                    lblSource.Text = Properties.Resources.AvailableZones;
                    lblDest.Text = Properties.Resources.AssignedZones;
                    ShowAllocateByZone();
                    break;
                    case AllocationType.ZoneGroup:
                    lblSource.Text = Properties.Resources.AvailableZoneGroups;
                    lblDest.Text = Properties.Resources.AssignedZoneGroups;
                    ShowAllocateByZoneGroup();
                    break;
                    case AllocationType.Address:
                    lblSource.Text = "";
                    lblDest.Text = "";
                    ShowAllocateByAddress();
                    break;
                    case AllocationType.GlobalAddress:
                    lblSource.Text = "";
                    lblDest.Text = "";
                    ShowAllocateByGlobalAddress();
                    break;
            }
        }

        /// <summary>
        /// Replaces the stored allocation in one transaction; any failure rolls back and rethrows,
        /// and on success the button's DialogResult closes the form.
        /// </summary>
        private void butOk_Click(object sender, EventArgs e)
        {
            IDbTransaction tran = TSite.DB.BeginTransaction();
            try
            {
                using(IDbCommand cmd = TSite.DB.CreateCommand())
                {
                    // Every row for this foreign key value is removed first, so entries moved back
                    // to the available list are dropped as well.
                    cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1} = ?",tbl_name,col_fkey);
                    cmd.Parameters.Add(TSite.CreateParameter(cmd,"val",col_fkeyvalue));
                    cmd.ExecuteNonQuery();
                }

                using(IDbCommand cmd2 = TSite.DB.CreateCommand())
                {
                    // Writes one placeholder for the foreign key plus ", ?" per interest column;
                    // with three columns this gives VALUES(?, ?, ?, ?).
                    cmd2.CommandText = string.Format("INSERT INTO {0}({1}, {2}) VALUES(?{3})", 
				    tbl_name, col_fkey, string.Join(",",cols_interest), new System.Text.StringBuilder().Insert(0,", ?",cols_interest.Length).ToString());
                    foreach(ListViewItem lvi in lvwDest.Items)
                    {
                        cmd2.Parameters.Clear();

                        cmd2.Parameters.Add(TSite.CreateParameter(cmd2,"fkv",col_fkeyvalue));
                        // Parameters are positional, so each Tag array must hold one value per
                        // interest column, in the same order as cols_interest.
                        int [] ivals = (int[])lvi.Tag;
                        for(int s=0; s<ivals.Length; s++)
                        {
 					        cmd2.Parameters.Add(TSite.CreateParameter(cmd2,string.Format("p{0}",s),ivals[s]));
                        }

                        cmd2.ExecuteNonQuery();
                    }
                }
                tran.Commit();
            }
            catch
            {
                tran.Rollback();
                throw;
            }
        }

        /// <summary>
        /// Selects every available entry and reuses the single-add handler to move them.
        /// </summary>
        private void butAddAll_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem lvi in lvwSource.Items)
            {
                lvi.Selected=true;
            }
            this.butAddSingle_Click(sender,e);
        }

        /// <summary>
        /// Moves the selected available entries to the assigned list, keeping each Tag, so the OK
        /// handler can save them.
        /// </summary>
        private void butAddSingle_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem lvi in lvwSource.SelectedItems)
            {
                lvwSource.Items.Remove(lvi);
                lvwDest.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Moves the selected assigned entries back to the available list.
        /// </summary>
        private void butRemoveSingle_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem lvi in lvwDest.SelectedItems)
            {
                lvwDest.Items.Remove(lvi);
                lvwSource.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Selects every assigned entry and reuses the single-remove handler to move them all back.
        /// </summary>
        private void butRemove_Click(object sender, EventArgs e)
        {
            foreach(ListViewItem lvi in lvwDest.Items)
            {
                lvi.Selected=true;
            }
            this.butRemoveSingle_Click(sender,e);
        }

        /// <summary>
        /// Chooses the column captions, list labels and query used to fill the lists.
        /// </summary>
        public enum AllocationType
        {
		Global,
		Panel,
		Zone,
		Address,
		GlobalAddress,
            ZoneGroup
        };
    }
}
