/*
 * Shows one loop's addresses as a grid of LoopAddress controls and lets the user place, delete,
 * insert, retype and move devices on it. A zone_id of 0 gives a read-only loop-level view; a
 * zone_id gives a zone view with a device-placement strip. The constructor reads panel and loop
 * limits from the database, sets the zone buttons, fills the device combo and calls RefreshGrid,
 * which rebuilds every address control from tblZonedDevice. Mouse handlers on the grid and on each
 * address control share downLoc, hoveringOver and the hint timer to drive drag selection, hover
 * hints and type-specific context menus. Most menu actions write straight to the database by loop
 * and address and then call RefreshGrid again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Lorletor;
using Lorletor.Utils;
using Lorletor.Panel.ConfigTransfer.UK.FanCtrlr;
using Site_Installer.Repeater;

namespace Site_Installer
{
  public partial class TfrmLpDetails : UserControl
  {
    /// <summary>
    /// Controls that change devices on the loop; the constructor sets each one's Enabled to the
    /// opposite of the panel's RF flag.
    /// </summary>
    private List<Component> LoopDeviceChangeControls = new List<Component>();
    private int panel_id;
    private bool rf;
    /// <summary>
    /// zone_id of 0 means the loop-level view, where every device is shown as LoopAddressLoopLevel
    /// and the placement strip is hidden.
    /// </summary>
    private int loop_id, zone_id;
    /// <summary>
    /// zone_number and zone_baseaddress give the displayed zone as number + base - 1; for example,
    /// zone 3 with base 1 shows 3, and with base 101 shows 103.
    /// </summary>
    private int zone_number;
    private int zone_baseaddress;
    /// <summary>
    /// Upper bound on zones for the loop; New Zone is enabled only while the zone count is below
    /// it.
    /// </summary>
    private int max_zones;
    /// <summary>
    /// Number of address slots in the grid, numbered 1 to maxDevs.
    /// </summary>
    private byte maxDevs;
    private TfrmOverview frm_tree;
    /// <summary>
    /// Device type ids the panel type supports, in ascending id order; the input change-type
    /// submenu is built from this list.
    /// </summary>
    private List<byte> supportedDevices = new List<byte>();
    /// <summary>
    /// Toggle set by butPlaceDevice. While on, a left click on a single address places the selected
    /// device there, and hover hints are suppressed.
    /// </summary>
    private bool PlaceDevicePressed;
    private TfrmLpDeviceHint hint;
    /// <summary>
    /// Last address found under the cursor by grdDevice_MouseMove; tmrHint_Tick reads it.
    /// </summary>
    private LoopAddress hoveringOver;
    /// <summary>
    /// Point where the left button went down, in the coordinates of the control that raised the
    /// event. (0,0) serves as "no drag in progress" and is restored on left mouse up.
    /// </summary>
    private Point downLoc = new Point(0, 0);
    private List<Control> mHighlighted = new List<Control>();
    /// <summary>
    /// Scale currently applied to grdDevice. Refresh keeps it so that it can scale by the ratio
    /// new/old instead of compounding the setting onto the current size.
    /// </summary>
    private decimal curScale;
    /// <summary>
    /// Owns the LoopAddress controls of the current grid. RefreshGrid disposes it and creates a new
    /// one on every rebuild.
    /// </summary>
    private IContainer loopComponents;

    /// <summary>
    /// Disposes the designer container (context menus and timer) before the base control is
    /// disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds a new list on each call by scanning the grid's controls in display order. Every child
    /// of grdDevice is assumed to be a LoopAddress.
    /// </summary>
    public List<LoopAddress> SelectedAddresses
    {
      get
      {
        List<LoopAddress> lst = new List<LoopAddress>();
        foreach (LoopAddress la in grdDevice.Controls)
          if (la.Selected)
            lst.Add(la);
        return lst;
      }
    }

    /// <summary>
    /// Builds only the designer layout; loop_id and zone_id stay 0 and no grid is loaded.
    /// </summary>
    public TfrmLpDetails()
    {
      InitializeComponent();
    }

    public TfrmLpDetails(TfrmOverview _frm_tree, int _loop_id, int _zone_id)
    {
      // If reading the LoopScale setting throws, the setting is reset to 1 and saved, so the
      // scaling steps below have a usable value.
      try
      {
        string s = Site_Installer.Properties.Settings.Default.LoopScale.ToString();
      }
      catch
      {
        Site_Installer.Properties.Settings.Default.LoopScale = 1;
        Site_Installer.Properties.Settings.Default.Save();
      }
      // Must run before LoopDeviceChangeControls is filled, because until then the designer fields
      // it lists are null.
      InitializeComponent();
      //update respective the controls value when device not place
      LoopDeviceChangeControls.AddRange(new Component[]
      {
        butApply, 
        butPlaceDevice, 
        cmsInput_Delete, 
        cmsInput_Insert,
        cmsOutput_Delete,
        cmsOutput_Insert,
        cmsMisc_Delete,
        cmsMisc_Insert,
        cmsIO_Delete,
        cmsIO_Insert,
        cmsSounder_Delete,
        cmsSounder_Insert,
        cmsELP_Delete,
        cmsELP_Insert,
        cmsRepeater_Delete,
        cmsRepeater_Insert,
        cmsNoDevice_Remove,
        cmsOther_Insert,
        cmsMulti_Delete,
        cmsFanCtrlr_Delete,
        cmsFanCtrlr_Insert,
        cmsPAVA_Delete,
        cmsPAVA_Insert,
        deleteToolStripMenuItem,
        insertToolStripMenuItem
      });

      loop_id = _loop_id;
      zone_id = _zone_id;
      frm_tree = _frm_tree;

      cmsOther_MoveIntoThisZone.Enabled = Site_Installer.Properties.Settings.Default.AllowEasyZoneMove;
      // The setting is multiplied by 1000 because Interval is in milliseconds; for example, a
      // setting of 1.5 gives 1500.
      tmrHint.Interval = Convert.ToInt32((Site_Installer.Properties.Settings.Default.DeviceDetailsPopupDelay * 1000));

      // The aggregates have no GROUP BY, so the query yields one summary row for the loop. The
      // left join makes a loop without zones report zones = 0.
      using (IDbCommand cmd = Database.CreateCommand(
        @"select count(z.zoneid) as zones, min(maxzones) as maxzones, min(p.paneltypeid) as paneltypeid,
					max(maxdevices) as maxdevices, min(cast(rfpanel as int)) as rfpanel, min(z.number) as number,
					min(p.panelid) as panelid, min(p.zonebaseaddress) as zonebaseaddress
				from tblPanel p, tblPanelType pt, tblLoop l
            LEFT OUTER JOIN tblZone z on l.loopid = z.loopid
				where p.paneltypeid = pt.paneltypeid
				      and l.panelid = p.panelid				
				      and l.loopid = ?", TSite.DB))
      {
        Database.AddParameter(cmd, "loopid", loop_id);
        IDataReader rdr = cmd.ExecuteReader();
        while (rdr.Read())
        {
          panel_id = Convert.ToInt32(rdr["panelid"]);
          max_zones = Convert.ToInt32(rdr["maxzones"]);
          int zn = Convert.ToInt32(rdr["zones"]);

          // Delete needs at least one zone, Change needs at least two, and New is allowed below
          // max_zones. For example, 1 zone with max 4 enables Delete and New but not Change.
          butDeleteZone.Enabled = zn > 0;
          butChangeZone.Enabled = zn > 1;
          butNewZone.Enabled = zn < max_zones;

          rf = Convert.ToBoolean(rdr["rfpanel"]);

          // Menu items are not Controls, so each component is tested for both types before Enabled
          // is set.
          foreach (Component c in LoopDeviceChangeControls)
              if ((c as Control) != null)
                  (c as Control).Enabled = !rf;
              else if ((c as ToolStripMenuItem) != null)
                  (c as ToolStripMenuItem).Enabled = !rf;

          maxDevs = Convert.ToByte(rdr["maxdevices"]);
          // The zone number is only looked up in a zone view; in the loop view it stays 0.
          if (zone_id > 0)
            using (IDbCommand zcmd = Database.CreateCommand("SELECT number FROM tblZone WHERE zoneid = ?", TSite.DB))
            {
              Database.AddParameter(zcmd, "zid", zone_id);
              zone_number = Convert.ToInt32(zcmd.ExecuteScalar());
            }
          else
            zone_number = 0;
          zone_baseaddress = Convert.ToInt32(rdr["zonebaseaddress"]);
          // Runs after maxDevs, rf and zone_number are set, because RefreshGrid reads all three.
          RefreshGrid();

          // Scaling happens after the grid is filled, so the new address controls are scaled too;
          // curScale records the applied value for Refresh.
          curScale = Site_Installer.Properties.Settings.Default.LoopScale;
          grdDevice.Scale(new SizeF(Convert.ToSingle(curScale), Convert.ToSingle(curScale)));
        }
      }

      // Because of the ORDER BY, supportedDevices, the combo and the change-type submenu all list
      // device ids in ascending order.
      using (IDbCommand cmd = Database.CreateCommand(@"SELECT sd.deviceid
				FROM tblSupportedDevice sd, tblPanel p, tblLoop l
				WHERE sd.paneltypeid = p.paneltypeid
				AND p.panelid = l.panelid
				AND l.loopid = ?
				ORDER BY sd.deviceid", TSite.DB))
      {
        Database.AddParameter(cmd, "loopid", loop_id);
        IDataReader rdr = cmd.ExecuteReader();
        cbxDevice.BeginUpdate();
        cbxDevice.Items.Clear();
        while (rdr.Read())
        {
          supportedDevices.Add(Convert.ToByte(rdr["deviceid"]));
          cbxDevice.Items.Add(Device.Create(Convert.ToByte(rdr["deviceid"]), typeof(FireDevice)));
        }
        // Setting index 0 raises SelectedIndexChanged, which sets up the option combos and the
        // picture. An empty list leaves them as the designer left them.
        if (cbxDevice.Items.Count > 0)
          cbxDevice.SelectedIndex = 0;
        cbxDevice.EndUpdate();
      }
    }

    /// <summary>
    /// Rebuilds the location label and the whole address grid from the database. Every edit handler
    /// calls it after writing.
    /// </summary>
    private void RefreshGrid()
    {
      using (IDbCommand cmd = Database.CreateCommand(
        zone_id > 0 ? 
        @"SELECT p.address, p.name AS pname, l.loopnumber, z.name AS zname, z.number, p.zonebaseaddress
					FROM tblPanel p, tblLoop l, tblZone z
					WHERE p.panelid = l.panelid
					AND z.loopid = l.loopid
					AND z.zoneid = ?"
        :
        @"SELECT p.address, p.name AS pname, l.loopnumber
					FROM tblPanel p, tblLoop l
					WHERE p.panelid = l.panelid
					AND l.loopid = ?"
        , TSite.DB))
      {
        // The single parameter is the zone id or the loop id, matching whichever query text was
        // chosen above.
        Database.AddParameter(cmd, "id", zone_id > 0 ? zone_id : loop_id);
        IDataReader rdr = cmd.ExecuteReader();
        // In a zone view the trailing number is number + zonebaseaddress - 1, the same rule used
        // for default device text.
        while (rdr.Read())
          lblLocation.Text = zone_id > 0 ? 
            string.Format(
            "{0} ({1}) / {2} / {3} ({4})",
            rdr["pname"],
            rdr["address"],
            rdr["loopnumber"],
            rdr["zname"],
            Convert.ToInt32(rdr["number"]) + Convert.ToInt32(rdr["zonebaseaddress"]) - 1
            )
            :
            string.Format(
            "{0} ({1}) / {2}",
            rdr["pname"],
            rdr["address"],
            rdr["loopnumber"]);
      }
      // Maps every address 1..maxDevs to the control that will show it.
      Dictionary<byte, LoopAddress> addrs = new Dictionary<byte, LoopAddress>();
      Bitmap diffzn = Site_Installer.Properties.Resources.DifferentZone;

      // Highest occupied address. Empty slots above it become LoopAddressFree and empty slots
      // below it become LoopAddressHole.
      byte maxaddr = 0;
      #region Add devices to loop
      // Reads every device on the loop across all zones, so a zone view can also show other zones'
      // devices. The left join yields RepeaterType 0 when there is no repeater row.
      using (IDbCommand cmd = Database.CreateCommand(
        @"SELECT zd.*, z.number, l.PanelID, COALESCE(rp.Type,0) as RepeaterType, p.zonebaseaddress
				  FROM tblZonedDevice zd
				  JOIN tblZone z ON zd.zoneid = z.zoneid
				  JOIN tblLoop l ON z.LoopID = l.LoopID
				  JOIN tblPanel p ON l.PanelID = p.PanelID
				  LEFT OUTER JOIN tblRepeaters rp on rp.ZonedDeviceID = zd.ZonedDeviceID
				  WHERE z.loopid = ?
				  ORDER BY zd.address"
        , TSite.DB))
      {
        Database.AddParameter(cmd, "id", loop_id);
        IDataReader rdr = cmd.ExecuteReader();
        while (rdr.Read())
        {
          // create a new LoopAddress (control) to represent the device
          byte addr = Convert.ToByte(rdr["address"]);
          int zid = Convert.ToInt32(rdr["zoneddeviceid"]);
          int zzid = Convert.ToInt32(rdr["zoneid"]);
          int zn = Convert.ToInt32(rdr["number"]);
          int zb = Convert.ToInt32(rdr["zonebaseaddress"]);
          byte typ = Convert.ToByte(rdr["deviceid"]);
          byte repeaterTyp = Convert.ToByte(rdr["RepeaterType"]);
          // A missing repeater type (0) is passed to Device.Image as 255.
          if (repeaterTyp == 0)
            repeaterTyp = 255;
          int pid = Convert.ToInt32(rdr["PanelID"]);
          // A null SourceAddress becomes 0; the RF booster highlight compares this value.
          byte sa = rdr["SourceAddress"] is DBNull ? (byte)0 : Convert.ToByte(rdr["SourceAddress"]);

          LoopAddress lsa;
          // The control kind depends on the view: loop view gives LoopLevel, the same zone gives
          // an editable Device, and another zone gives OtherZone. Dictionary.Add throws
          // ArgumentException if two rows share an address.
          if (zone_id == 0)
          {
            // add control to display "loop level" for device
            lsa = new LoopAddressLoopLevel(addr, sa, zid, zn, zb, typ, Device.Image(typ, repeaterTyp, typeof(FireDevice)), zzid, pid);
            addrs.Add(addr, lsa);
          }
          else if (zone_id == zzid)
          {
            lsa = new LoopAddressDevice(addr, sa, zid, typ, Device.Image(typ, repeaterTyp, typeof(FireDevice)), zzid, pid);
            addrs.Add(addr, lsa);
          }
          else
          {
            lsa = new LoopAddressOtherZone(addr, sa, zn, zb, zzid);
            addrs.Add(addr, lsa);
          }
          // On an RF panel, devices with no RFSerialNo get a gold background.
          if ((rdr["RFSerialNo"] is DBNull) && rf)
          {
            lsa.Background = Color.Gold;
          }
          if (addr > maxaddr)
            maxaddr = addr;
        }
      }
      // Fills the gaps. For example, with maxDevs 10 and devices at 2 and 5, slots 1, 3 and 4
      // become holes and 6 to 10 become free. Rows with addresses above maxDevs are never added to
      // the grid, because the display loop stops at maxDevs.
      for (byte i = 1; i <= maxDevs; i++)
        if (!addrs.ContainsKey(i))
        {
          if (i > maxaddr)
            addrs.Add(i, new LoopAddressFree(i, 0));
          else
            addrs.Add(i, new LoopAddressHole(i, 0));
        }
      #endregion
      #region Add LoopAddress instances to loop component ready for display
      // Painting is frozen while the old controls are disposed and the new ones added; the finally
      // block unfreezes it even if an exception occurs.
      try
      {
        Lorletor.Utils.Windows.LockWindowUpdate(this.Handle);
        grdDevice.SuspendLayout();
        // Disposing a control removes it from its parent, so disposing the old container empties
        // grdDevice before the new controls are added.
        if (loopComponents != null)
          loopComponents.Dispose();
        loopComponents = new Container();
        mHighlighted = new List<Control>();
        for (byte i = 1; i <= maxDevs; i++)
        {
          // Every index has an entry because of the gap-filling loop above.
          LoopAddress la = addrs[i];
          la.Name = string.Format("Address {0}", i);
          // Each address control forwards its mouse events to the grid handlers, so selection and
          // hover also work over the children; sender is then the LoopAddress.
          la.MouseDown += new MouseEventHandler(grdDevice_MouseDown);
          la.MouseHover += new EventHandler(grdDevice_MouseHover);
          la.MouseUp += new MouseEventHandler(grdDevice_MouseUp);
          la.MouseMove += new MouseEventHandler(grdDevice_MouseMove);
          // Only zoned controls outside the current zone get double-click navigation to their
          // zone. In the loop view zone_id is 0, so every zoned control qualifies.
          if (la is LoopAddressHasZone && zone_id != (la as LoopAddressHasZone).ZoneID)
          {
            la.MouseDoubleClick += new MouseEventHandler(la_DoubleClick);
          }
          grdDevice.Controls.Add(la);
          loopComponents.Add(la);
        }
      }
      finally
      {
        // The placement strip (device combo, options, Place and Apply) is shown only in a zone
        // view.
        tlpDeviceControl.Visible = zone_id > 0;

        grdDevice.ResumeLayout(true);
        Lorletor.Utils.Windows.LockWindowUpdate(IntPtr.Zero);
      }
      #endregion
    }

    /// <summary>
    /// Current zone count on the loop, used to re-evaluate the zone buttons after a zone is added
    /// or removed.
    /// </summary>
    private int zonesOnLoop()
    {
      using (IDbCommand cmd = Database.CreateCommand("SELECT COUNT(*) FROM tblZone WHERE loopid = ?", TSite.DB))
      {
        Database.AddParameter(cmd, "lid", loop_id);
        return Convert.ToInt32(cmd.ExecuteScalar());
      }
    }

    /// <summary>
    /// Highest zoneid on the loop; butNewZone_Click moves the tree to this zone after a zone is
    /// added.
    /// </summary>
    private int lastZoneOnLoop()
    {
      using (IDbCommand cmd = Database.CreateCommand("SELECT MAX(zoneid) FROM tblZone WHERE loopid = ?", TSite.DB))
      {
        Database.AddParameter(cmd, "lid", loop_id);
        return Convert.ToInt32(cmd.ExecuteScalar());
      }
    }

    /// <summary>
    /// Re-reads the hint delay and rescales the grid by the ratio of the new scale to curScale. For
    /// example, going from 1 to 1.5 scales by 1.5, and a later change to 1.2 scales by 0.8, giving
    /// 1.2 overall.
    /// </summary>
    public override void Refresh()
    {
      tmrHint.Interval = Convert.ToInt32((Site_Installer.Properties.Settings.Default.DeviceDetailsPopupDelay * 1000));
      try
      {
        Lorletor.Utils.Windows.LockWindowUpdate(this.Handle);
        base.Refresh();
        grdDevice.SuspendLayout();
        decimal r = Site_Installer.Properties.Settings.Default.LoopScale / curScale;
        grdDevice.Scale(new SizeF(Convert.ToSingle(r), Convert.ToSingle(r)));

        curScale = Site_Installer.Properties.Settings.Default.LoopScale;
      }
      finally
      {
        grdDevice.ResumeLayout();
        Lorletor.Utils.Windows.LockWindowUpdate(IntPtr.Zero);
      }
    }

    /// <summary>
    /// Returns the text of the device at this address on the loop, in any zone. It returns null
    /// when there is no row, and also when the column is null, because DBNull cast with "as string"
    /// gives null.
    /// </summary>
    private string ExistingDeviceText(int addr)
    {
      using (IDbCommand cmd = Database.CreateCommand(@"SELECT devicetext
				FROM tblZonedDevice zd, tblZone z
				WHERE zd.zoneid = z.zoneid
				AND z.loopid = ?
				AND zd.address = ?", TSite.DB))
      {
        Database.AddParameter(cmd, "loop", loop_id);
        Database.AddParameter(cmd, "addr", addr);
        return cmd.ExecuteScalar() as string;
      }
    }
    /// <summary>
    /// Deletes the extra products first and then the device rows, so no extra-product row is left
    /// pointing at a removed ZonedDeviceID. Both deletes cover every zone on the loop.
    /// </summary>
    private void DeleteDevice(int addr)
    {
      using (IDbCommand cmd = Database.CreateCommand(@"DELETE FROM tblZonedDeviceExtraProds
				  WHERE ZonedDeviceID IN (SELECT ZonedDeviceID
                                          FROM tblZonedDevice
				                          WHERE zoneid IN (SELECT z.zoneid FROM tblZone z WHERE loopid = ?)
				                          AND address = ?)", TSite.DB))
      {
        Database.AddParameter(cmd, "loop", loop_id);
        Database.AddParameter(cmd, "addr", addr);
        cmd.ExecuteNonQuery();
      }
      using (IDbCommand cmd = Database.CreateCommand(@"DELETE FROM tblZonedDevice
				WHERE zoneid IN (SELECT z.zoneid FROM tblZone z WHERE loopid = ?)
				AND address = ?", TSite.DB))
      {
        Database.AddParameter(cmd, "loop", loop_id);
        Database.AddParameter(cmd, "addr", addr);
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Writes one device of the given type into the current zone at addr.
    /// </summary>
    private void AddDevice(byte addr, int type)
    {
      // If the address is taken, the user must confirm a replacement. The old device is deleted
      // but its text is kept for the new one; answering No leaves the address untouched.
      string design = ExistingDeviceText(addr);
      if (design != null)
      {
        if (MessageBox.Show($"{Site_Installer.Properties.Resources.ReplaceDeviceAtAddress} {addr}", Site_Installer.Properties.Resources.ReplaceExistingDevice, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
          DeleteDevice(addr);
        else
          return;
      }
      else
        design = string.Format("{0} {1} {2}", zone_number + zone_baseaddress - 1, Site_Installer.Properties.Resources.Address, addr);
      // get the selected device
      Device dev = cbxDevice.SelectedItem as Device;
      // Reads the same device properties that cbxDevice_SelectedIndexChanged used to decide what
      // the two option combos currently hold.
      bool sounder = (dev is Device.SounderType);
      int maxin = (dev is Device.InputDevice) ? (dev as Device.InputDevice).MaxInputs : 0;
      int maxout = (dev is Device.OutputDevice) ? (dev as Device.OutputDevice).MaxOutputs : 0;
      bool fxd = dev.FixedIOQty;
      string tn = "";
      string tv = "";
      // A sounder with one fixed output stores the tone and volume combo indices as text. For
      // example, the second tone with the third volume gives "1" and "2". The I/O counts are
      // forced to 0 in and 1 out.
      if (sounder && maxout == 1 && fxd)
      {
        // if it's a sounder add the tone and volume in as extra products
        int i = cbxOption1.SelectedIndex;
        tn = i.ToString();
        tv = cbxOption2.SelectedIndex.ToString();
        // but make input/output qtys 0/1
        maxin = 0;
        maxout = 1;
        fxd = true;

      }
      else
      {
        // Otherwise the combos list counts starting at 1, so index + 1 is the count; index 3 gives
        // 4. Fixed devices and directions with a maximum of 0 keep the device's own maximum.
        maxin = fxd || maxin == 0 ? maxin : cbxOption1.SelectedIndex + 1;
        maxout = fxd || maxout == 0 ? maxout : cbxOption2.SelectedIndex + 1;
        fxd = false;
      }
      // The device is written to zone_id, so placing devices requires a zone view.
      TSite.AddDevice(zone_id, addr, type, maxin, maxout, fxd, tn, tv, design);
    }

    /// <summary>
    /// Picks one context menu for the current selection and stops the hint timer first. Several
    /// selected addresses share the multi-delete menu. For a single device, the type checks run in
    /// order, so a type matching several tests gets the first menu: a sounder never reaches the
    /// output menu, and I/O is checked before output-only or input-only.
    /// </summary>
    private void showContextMenu(Point location)
    {
      tmrHint.Enabled = false;
      List<LoopAddress> sel = this.SelectedAddresses;
      if (sel.Count > 0)
      {
        if (sel.Count > 1)
        {
          cmsMulti.Show(grdDevice, location);
          return;
        }
        LoopAddress la = sel[0];
        if (la is LoopAddressHole)
        {
          cmsNoDevice.Show(grdDevice, location);
          return;
        }
        if (la is LoopAddressOtherZone)
        {
          cmsOtherZone.Show(grdDevice, location);
          return;
        }
        if (la is LoopAddressDevice)
        {
          LoopAddressDevice ladev = la as LoopAddressDevice;
          if (ladev.DeviceType is DeviceI.EmergencyLightingModule)
          {
            cmsELPDevice.Show(grdDevice, location);
            return;
          }
          if (ladev.DeviceType is DeviceI.AssociatedController)
          {
            cmsFanController.Show(grdDevice, location);
            return;
          }
          if (ladev.DeviceType is Device.SounderType)
          {
            cmsSdrDevice.Show(grdDevice, location);
            return;
          }
          if (ladev.DeviceType is DeviceI.VoiceAnnunciator)
          {
            cmsPAVA.Show(grdDevice, location);
            return;
          }
          // The repeater row decides which upload item is shown. Without a row, rt stays null, so
          // only the LED upload item is visible.
          if (ladev.DeviceType is DeviceI.Repeater)
          {
            RepeaterType rt = null;
            using (IDbCommand cmd = Database.CreateCommand("SELECT repeaterid, type FROM tblRepeaters WHERE ZonedDeviceID = ?", TSite.DB))
            {
              Database.AddParameter(cmd, "rid", ladev.ZoneDeviceID);
              using (IDataReader rdr = cmd.ExecuteReader())
              {
                if (rdr.Read())
                {
                  rt = RepeaterType.sTryCreate(Convert.ToInt32(rdr["type"]));
                }
              }
            }
            cmsRepeater_Upload.Visible = rt is RepeaterType.PanelRepeater;
            cmsLEDRepeaterUpload.Visible = !(rt is RepeaterType.PanelRepeater);
            cmsRepeater.Show(grdDevice, location);
            return;
          }
          if (ladev.DeviceType is DeviceI.RFBooster)
          {
            // The booster control is kept in the menu's Tag so the highlight toggle knows which
            // address to compare against.
            cmsRFBooster.Tag = ladev;
            cmsRFBooster.Show(grdDevice, location);
            return;
          }
          if (ladev.DeviceType is Device.OutputDevice && ladev.DeviceType is Device.InputDevice)
          {
            cmsIODevice.Show(grdDevice, location);
            return;
          }
          if (ladev.DeviceType is Device.OutputDevice) {
            cmsOutputDevice.Show(grdDevice, location);
            return;
          }
          // The Change Type submenu is rebuilt each time from the supported types that are
          // input-only and have the same MaxInputs as this device. Each item's Tag holds that type
          // id.
          if (ladev.DeviceType is Device.InputDevice)
          {   
            cmsInput_ChangeType.DropDownItems.Clear();

            int cnt = (ladev.DeviceType as Device.InputDevice).MaxInputs;
            foreach (byte suptyp in supportedDevices)
            {
              Device d = Device.Create(suptyp, typeof(FireDevice));
              Device.InputDevice inpd = d as Device.InputDevice;
              if (inpd != null && inpd.MaxInputs == cnt && !(d is Device.OutputDevice))
              {
                ToolStripMenuItem tsi = new ToolStripMenuItem(d.DeviceTypeName, d.DeviceImage, new EventHandler(changeDeviceType_click));
                tsi.Tag = suptyp;
                cmsInput_ChangeType.DropDownItems.Add(tsi);
              }
            }
            cmsInputDevice.Show(grdDevice, location);
            return;
          }
          cmsMiscDevice.Show(grdDevice, location);
        }
      }
    }

    /// <summary>
    /// Builds a normalized rectangle from downLoc to the current point and sets every control's
    /// Selected by intersection. A plain click gives a zero-size rectangle, which still intersects
    /// the control the point lies strictly inside.
    /// </summary>
    private void setSelected(MouseEventArgs e)
    {
      Rectangle r = new Rectangle(Math.Min(e.X, downLoc.X),
        Math.Min(e.Y, downLoc.Y),
        Math.Abs(e.X - downLoc.X),
        Math.Abs(e.Y - downLoc.Y));
      foreach (LoopAddress la in grdDevice.Controls)
        la.Selected = new Rectangle(la.Location, la.Size).IntersectsWith(r);
    }

    /// <summary>
    /// Changes the device type at this address on the loop, whichever zone holds it, and leaves its
    /// other columns as they are.
    /// </summary>
    private void changeDeviceType(byte address, byte newType)
    {
      using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblZonedDevice SET 
					deviceid = ?
				WHERE zoneid IN (SELECT zoneid FROM tblZone WHERE loopid = ?)
				AND address = ?", TSite.DB))
      {
        Database.AddParameter(cmd, "did", newType);
        Database.AddParameter(cmd, "lid", loop_id);
        Database.AddParameter(cmd, "addr", address);
        cmd.ExecuteNonQuery();
      }
    }

    /// <summary>
    /// Sets up the two option combos for the chosen type. A fixed single-output sounder gets tone
    /// and volume, each starting at the first item. Otherwise each non-fixed direction with a
    /// maximum above 0 gets counts 1..max, preselected at the maximum; for example, maxin 4 lists 1
    /// to 4 with "4" selected.
    /// </summary>
    private void cbxDevice_SelectedIndexChanged(object sender, EventArgs e)
    {
      Device d = cbxDevice.SelectedItem as Device;
      if (d != null)
      {
        bool sounder = (d is Device.SounderType);
        int maxin = (d is Device.InputDevice) ? (d as Device.InputDevice).MaxInputs : 0;
        int maxout = (d is Device.OutputDevice) ? (d as Device.OutputDevice).MaxOutputs : 0;
        bool fxd = d.FixedIOQty;
        if (sounder && maxout == 1 && fxd)
        {
          lblOption1.Text = Site_Installer.Properties.Resources.Tone;
          cbxOption1.Items.Clear();
          cbxOption1.Items.Add(Site_Installer.Properties.Resources.ToneContinuous);
          cbxOption1.Items.Add(Site_Installer.Properties.Resources.ToneTwoTone);
          cbxOption1.Items.Add(Site_Installer.Properties.Resources.ToneSlowWhoop);
          cbxOption1.SelectedIndex = 0;

          lblOption2.Text = Site_Installer.Properties.Resources.Volume;
          cbxOption2.Items.Clear();
          cbxOption2.Items.Add(Site_Installer.Properties.Resources.VolumeLow);
          cbxOption2.Items.Add(Site_Installer.Properties.Resources.VolumeMed);
          cbxOption2.Items.Add(Site_Installer.Properties.Resources.VolumeHigh);
          cbxOption2.SelectedIndex = 0;

          lblOption1.Show();
          cbxOption1.Show();
          lblOption2.Show();
          cbxOption2.Show();
        }
        else
        {
          if (!fxd && maxin > 0)
          {
            lblOption1.Text = Site_Installer.Properties.Resources.Inputs;
            cbxOption1.Items.Clear();
            for (int i = 1; i <= maxin; i++)
              cbxOption1.Items.Add(i.ToString());
            cbxOption1.SelectedIndex = maxin - 1;
            lblOption1.Show();
            cbxOption1.Show();
          }
          else
          {
            lblOption1.Hide();
            cbxOption1.Hide();
          }
          if (!fxd && maxout > 0)
          {
            lblOption2.Text = Site_Installer.Properties.Resources.Outputs;
            cbxOption2.Items.Clear();
            for (int i = 1; i <= maxout; i++)
              cbxOption2.Items.Add(i.ToString());
            cbxOption2.SelectedIndex = maxout - 1;
            lblOption2.Show();
            cbxOption2.Show();
          }
          else
          {
            lblOption2.Hide();
            cbxOption2.Hide();
          }
        }
        pbxDevice.Image = d.DeviceImage;
      }
      else
      {
        lblOption1.Hide();
        cbxOption1.Hide();
        lblOption2.Hide();
        cbxOption2.Hide();
      }
    }

    /// <summary>
    /// Toggles place mode; the button turns yellow while the mode is on.
    /// </summary>
    private void butPlaceDevice_Click(object sender, EventArgs e)
    {
      PlaceDevicePressed = !PlaceDevicePressed;
      butPlaceDevice.BackColor = PlaceDevicePressed ? Color.Yellow : this.BackColor;
    }

    /// <summary>
    /// Runs once per hover, because it disables itself first. It opens a hint only over a device,
    /// when no hint is open and place mode is off.
    /// </summary>
    private void tmrHint_Tick(object sender, EventArgs e)
    {
      tmrHint.Enabled = false;
      if (hint == null && hoveringOver is LoopAddressDevice && !PlaceDevicePressed)
      {
        hint = new TfrmLpDeviceHint(frm_tree, (hoveringOver as LoopAddressDevice).ZoneDeviceID);
        // Centres the hint on the control's top-left corner, then clamps it into the screen's
        // working area. For example, a hint that would start left of the area is moved to r.Left.
        hint.Location = hoveringOver.PointToScreen(new Point(-hint.Width / 2, -hint.Height / 2));
        Rectangle r = Screen.GetWorkingArea(this);
        hint.Top = Math.Max(hint.Top, r.Top);
        hint.Left = Math.Max(hint.Left, r.Left);
        hint.Top = Math.Min(hint.Top, r.Bottom - hint.Height);
        hint.Left = Math.Min(hint.Left, r.Right - hint.Width);
        hint.Show();
      }
    }

    /// <summary>
    /// Adds the selected device type at every selected address in the current zone, then rebuilds
    /// the grid. It does nothing in the loop view.
    /// </summary>
    private void butApply_Click(object sender, EventArgs e)
    {
      if (zone_id > 0)
      {
            byte typ = (cbxDevice.SelectedItem as Device).TypeID;
            if (typ >= 0)
            {
                foreach (LoopAddress la in this.SelectedAddresses)
                    AddDevice(la.Address, typ);
                this.RefreshGrid();
            }
      }
    }

    #region Contect Menu Handlers
    /// <summary>
    /// The change-zone dialog writes its own changes; the grid is rebuilt afterwards whatever the
    /// dialog result.
    /// </summary>
    private void butChangeZone_Click(object sender, EventArgs e)
    {
      using (TfrmChangeZone f = new TfrmChangeZone(loop_id, zone_id))
        f.ShowDialog();
      RefreshGrid();

    }

    /// <summary>
    /// Zones are removed only after the dialog returns OK and the user confirms. The tree is then
    /// refreshed to this loop and the zone buttons are recounted with the same rules as the
    /// constructor.
    /// </summary>
    private void butDeleteZone_Click(object sender, EventArgs e)
    {
      using (TfrmDeleteZone f = new TfrmDeleteZone(loop_id))
      {
        if (f.ShowDialog() == DialogResult.OK)
          if (MessageBox.Show(Site_Installer.Properties.Resources.AreYouSure, Site_Installer.Properties.Resources.DeleteZone, MessageBoxButtons.YesNo) == DialogResult.Yes)
          {
            f.RemoveSelectedZones();
            frm_tree.RefreshTreeGoto<TfrmOverview.SILoopNode>(loop_id);
            int z = zonesOnLoop();
            butDeleteZone.Enabled = z > 0;
            butChangeZone.Enabled = z > 1;
            butNewZone.Enabled = z < max_zones;
          }
      }
    }

    /// <summary>
    /// After a zone is added, the tree moves to the highest zoneid on the loop and the zone buttons
    /// are recounted.
    /// </summary>
    private void butNewZone_Click(object sender, EventArgs e)
    {
      using (TfrmAddNewZone f = new TfrmAddNewZone(loop_id))
        if (f.ShowDialog() == DialogResult.OK)
        {
          frm_tree.RefreshTreeGoto<TfrmOverview.SIZoneNode>(lastZoneOnLoop());
          int z = zonesOnLoop();
          butDeleteZone.Enabled = z > 0;
          butChangeZone.Enabled = z > 1;
          butNewZone.Enabled = z < max_zones;
        }
    }

    /// <summary>
    /// Opens the text manager for the zone, or for the whole loop in the loop view, positioned at
    /// the first selected device if there is one.
    /// </summary>
    private void butTxtMgr_Click(object sender, EventArgs e)
    {
      using (TfrmTextMgr mgr = zone_id > 0 ? TfrmTextMgr.ByZoneID(zone_id) : TfrmTextMgr.ByLoop(loop_id))
      {
        foreach (LoopAddress la in this.SelectedAddresses)
          if (la is LoopAddressDevice)
          {
            mgr.GotoDevice((la as LoopAddressDevice).ZoneDeviceID);
            break;
          }
        mgr.ShowDialog(this);
      }
    }

    /// <summary>
    /// The foreach casts every selected address to LoopAddressDevice, so a selection containing any
    /// other kind throws InvalidCastException. Each device gets its own modal dialog in turn.
    /// </summary>
    private void mnuInput_Click(object sender, EventArgs e)
    {
      foreach (LoopAddressDevice la in this.SelectedAddresses)
        using (TfrmDeviceInput frm = new TfrmDeviceInput(la.ZoneDeviceID, panel_id))
          frm.ShowDialog();
    }

    private void mnuOutput_Click(object sender, EventArgs e)
    {
      foreach (LoopAddressDevice la in this.SelectedAddresses)
        using (Form frm = new frmDeviceOutput(panel_id, la.ZoneDeviceID, la.DeviceType.TypeID))
          frm.ShowDialog();
    }

    private void mnuPAVAOutput_Click(object sender, EventArgs e)
    {
      foreach (LoopAddressDevice la in this.SelectedAddresses)
        using (Form frm = new PAVA(panel_id, la.ZoneDeviceID))
          frm.ShowDialog();
    }

    /// <summary>
    /// Deletes by address for every selected slot after one confirmation. Selected holes or free
    /// slots match no rows.
    /// </summary>
    private void tsiDeleteDevice_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Site_Installer.Properties.Resources.AreYouSure, Site_Installer.Properties.Resources.DeleteDevice, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
      {
        foreach (LoopAddress la in this.SelectedAddresses)
          DeleteDevice(la.Address);
        this.RefreshGrid();
      }
    }

    private void tsiSdrSettings_Click(object sender, EventArgs e)
    {
      foreach (LoopAddressDevice la in this.SelectedAddresses)
        using (TfrmSdrSettings f = new TfrmSdrSettings(la.ZoneDeviceID))
          f.ShowDialog();
    }

    private void configureToolStripMenuItem_Click(object sender, EventArgs e)
    {
      foreach (LoopAddressDevice la in this.SelectedAddresses)
        using (FanController frm = new FanController(la.ZoneDeviceID))
          frm.ShowDialog(this);
    }

    /// <summary>
    /// The COM port is checked before each device's upload; if the check fails, the remaining
    /// devices are skipped.
    /// </summary>
    private void uploadToolStripMenuItem_Click(object sender, EventArgs e)
    {
      foreach (LoopAddressDevice la in this.SelectedAddresses)
      {
        if (!TfrmComSetup.ValidateComPort()) return;
        FanControllerUpload step = new FanControllerUpload(
          Site_Installer.Properties.Settings.Default.SerialPort,
          TSite.DB,
          la.ZoneDeviceID);
        using (PleaseWait pw = new PleaseWait(step))
        {
          pw.JobIcon = Site_Installer.Properties.Resources.arrow_green_up;
          pw.ShowDialog();
        }
      }
    }

    /// <summary>
    /// Moves every device at or above each selected address up by one, opening a gap. For example,
    /// devices at 3, 4 and 5 with 4 selected end up at 3, 5 and 6.
    /// </summary>
    private void tsiInsertDevice_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Site_Installer.Properties.Resources.InsertDeviceWarning, Site_Installer.Properties.Resources.InsertDevice, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
      foreach (LoopAddress la in this.SelectedAddresses)
        using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblZonedDevice SET
						address = address + 1
					WHERE zoneid IN (SELECT z.zoneid FROM tblZone z WHERE z.loopid = ?)
					AND address >= ?", TSite.DB))
        {
          Database.AddParameter(cmd, "loop", loop_id);
          Database.AddParameter(cmd, "addr", la.Address);
          cmd.ExecuteNonQuery();
        }
      RefreshGrid();
    }

    /// <summary>
    /// Moves every device above each selected address down by one, closing a hole. For example,
    /// with a hole at 4 and devices at 5 and 6, they move to 4 and 5.
    /// </summary>
    private void tsiRemoveLocation_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Site_Installer.Properties.Resources.RemoveLocationWarning, Site_Installer.Properties.Resources.RemoveLocation, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;
      foreach (LoopAddress la in this.SelectedAddresses)
        using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblZonedDevice SET
						address = address - 1
					WHERE zoneid IN (SELECT z.zoneid FROM tblZone z WHERE z.loopid = ?)
					AND address > ?", TSite.DB))
        {
          Database.AddParameter(cmd, "loop", loop_id);
          Database.AddParameter(cmd, "addr", la.Address);
          cmd.ExecuteNonQuery();
        }
      RefreshGrid();
    }

    private void uploadDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
    {
      TSite.comms.SetConfig(this, panel_id, true);
    }

    /// <summary>
    /// Moves the device at each selected address, from whatever zone on the loop holds it, into the
    /// current zone.
    /// </summary>
    private void moveIntoThisZoneToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Site_Installer.Properties.Resources.AreYouSure, Site_Installer.Properties.Resources.MoveIntoZone, MessageBoxButtons.YesNo, MessageBoxIcon.Question ) != DialogResult.Yes) return;
      foreach (LoopAddress la in this.SelectedAddresses)
        using (IDbCommand cmd = Database.CreateCommand(@"UPDATE tblZonedDevice SET
						zoneid = ?
					WHERE zoneid IN (SELECT z.zoneid FROM tblZone z WHERE z.loopid = ?)
					AND address = ?", TSite.DB))
        {
          Database.AddParameter(cmd, "zoneid", zone_id);
          Database.AddParameter(cmd, "loopid", loop_id);
          Database.AddParameter(cmd, "addr", la.Address);
          cmd.ExecuteNonQuery();
        }
      RefreshGrid();
    }

    /// <summary>
    /// Each selection must be a LoopAddressHasZone for the foreach cast. The tree moves to each
    /// zone in turn, so the last one wins.
    /// </summary>
    private void gotoToOtherZoneToolStripMenuItem_Click(object sender, EventArgs e)
    {
      foreach (LoopAddressHasZone lahz in this.SelectedAddresses)
        frm_tree.GotoNode<TfrmOverview.SIZoneNode>(lahz.ZoneID);
    }

    /// <summary>
    /// The clicked item's Tag holds the new device id that showContextMenu stored there.
    /// </summary>
    private void changeDeviceType_click(object sender, EventArgs e)
    {
      foreach (LoopAddressDevice la in this.SelectedAddresses)
        changeDeviceType(la.Address, Convert.ToByte((sender as ToolStripMenuItem).Tag));
      RefreshGrid();
    }
    #endregion

    #region Grid selection handlers
    /// <summary>
    /// Starts a possible drag selection; the point is in the coordinates of sender.
    /// </summary>
    private void grdDevice_MouseDown(object sender, MouseEventArgs e)
    {
      downLoc = e.Location;
    }

    /// <summary>
    /// Starts the hint delay; hover is raised by the grid and by each forwarded address control.
    /// </summary>
    private void grdDevice_MouseHover(object sender, EventArgs e)
    {
      tmrHint.Enabled = true;
    }

    /// <summary>
    /// A right click keeps an existing selection if the clicked control is part of it, otherwise it
    /// reselects under the cursor, so right-clicking inside a multi-selection keeps the multi menu.
    /// A left release ends the drag and, in place mode, adds the device only when exactly one
    /// address is selected.
    /// </summary>
    private void grdDevice_MouseUp(object sender, MouseEventArgs e)
    {
      // show context menu on Right mouse up
      if (e.Button == MouseButtons.Right)
      {
        if (!this.SelectedAddresses.Contains(sender as LoopAddress))
          setSelected(e);
        showContextMenu(e.Location);
      }
      else if (e.Button == MouseButtons.Left)
      {
        setSelected(e);
        downLoc = new Point(0, 0);

        // place device if in place mode
        if (PlaceDevicePressed)
        {
          List<LoopAddress> las = this.SelectedAddresses;
          if (las.Count == 1)
          {
            AddDevice(las[0].Address, (cbxDevice.SelectedItem as Device).TypeID);
            RefreshGrid();
          }
        }
      }
    }

    /// <summary>
    /// Any movement closes an open hint. The selection grows only while the left button is held and
    /// a drag has started.
    /// </summary>
    private void grdDevice_MouseMove(object sender, MouseEventArgs e)
    {
      if (hint != null)
      {
        hint.Close();
        hint.Dispose();
        hint = null;
      }
      if (downLoc != new Point(0, 0) && e.Button == MouseButtons.Left)
        setSelected(e);
      // get the address being hovered over
      foreach (LoopAddress la in grdDevice.Controls)
        if (new Rectangle(la.Location, la.Size).IntersectsWith(new Rectangle(e.X, e.Y, 1, 1)))
        {
          hoveringOver = la;
          break;
        }
      // tmrHint will decide whether or not to show the hint window
    }

    private void grdDevice_MouseLeave(object sender, EventArgs e)
    {
      tmrHint.Enabled = false;
    }

    /// <summary>
    /// Navigates to the double-clicked control's zone through the same handler as the Go To menu
    /// item.
    /// </summary>
    private void la_DoubleClick(object sender, MouseEventArgs e)
    {
      gotoToOtherZoneToolStripMenuItem_Click(sender, null);
    }
    #endregion

    #region Device ComboBox Drawing
    /// <summary>
    /// Draws each device with its image in a square of item height minus 2, the type id only when
    /// the item is taller than 30, and the name to the right of the image plus 10. The text inset
    /// is height * 50 / 1300 in integer arithmetic, so 52 gives 2.
    /// </summary>
    private void cbxDevice_DrawItem(object sender, DrawItemEventArgs e)
    {
      if (e.Index >= 0)
      {
        Device dev = cbxDevice.Items[e.Index] as Device;

        e.DrawBackground();
        e.DrawFocusRectangle();

        int box = e.Bounds.Height * 50 / 1300;

        if (e.Bounds.X >= 0 && e.Bounds.Y >= 0)
        {
          e.Graphics.DrawImage(dev.DeviceImage, e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
          if (e.Bounds.Height > 30)
            e.Graphics.DrawString(string.Format("{0}", dev.TypeID), cbxDevice.Font, new SolidBrush(Color.Black), e.Bounds.Location + new Size(box, box));
          e.Graphics.DrawString(dev.DeviceTypeName, cbxDevice.Font, new SolidBrush(Color.Black), e.Bounds.Location + new Size(box + e.Bounds.Height + 10, box));
        }      
      }
    }

    private void cbxDevice_MeasureItem(object sender, MeasureItemEventArgs e)
    {
      // Every item in the owner-drawn list has the same height of 52.
      e.ItemHeight = 52;
    }
    #endregion

    #region Repeater Handling
    /// <summary>
    /// Opens the repeater outputs dialog for the first selected device. Afterwards it asks
    /// Device.Image again using the repeater type from the dialog; any exception is swallowed and
    /// the old image stays.
    /// </summary>
    private void configureLEDRepeaterToolStripMenuItem_Click(object sender, EventArgs e)
    {
      LoopAddressDevice lad = this.SelectedAddresses[0] as LoopAddressDevice;
      if (lad == null)
      {
        return;
      }
      using (var frm = Outputs.CreateForDevice(lad.ZoneDeviceID, lad.PanelID))
      {
        frm.ShowDialog();
        try
        {
          lad.DeviceImage = Device.Image(13, (byte)frm.Repeater.TypeID, typeof(FireDevice));
        }
        catch { }
      }
    }

    /// <summary>
    /// Looks up the repeater row for the first selected device and builds an upload from its type.
    /// If there is no row or the type is unknown, upld stays null and a warning is shown instead.
    /// </summary>
    private void uploadToLEDRepeaterToolStripMenuItem_Click(object sender, EventArgs e)
    {
      if (!TfrmComSetup.ValidateComPort()) return;
      using (IDbCommand cmd = Database.CreateCommand("SELECT repeaterid, type FROM tblRepeaters WHERE ZonedDeviceID = ?", TSite.DB))
      {
        Database.AddParameter(cmd, "rid", (this.SelectedAddresses[0] as LoopAddressDevice).ZoneDeviceID);
        Upload upld = null;
        using (IDataReader rdr = cmd.ExecuteReader())
        {
          if (rdr.Read())
          {
            RepeaterType rt = RepeaterType.sTryCreate(Convert.ToInt32(rdr["type"]));
            if (rt != null)
            {
              upld =
                rt.CreateUpload(Convert.ToInt32(rdr["repeaterid"]));
            }
          }
        }
        if (upld == null)
        {
          MessageBox.Show(this, Site_Installer.Properties.Resources.InvalidRepeaterType, Site_Installer.Properties.Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          return;
        }
        using (PleaseWait pw = new PleaseWait(upld))
        {
          pw.ShowDialog(this);
        }
      }
    }

    /// <summary>
    /// When checked, the booster's own address is marked primary, and the booster plus every
    /// address whose SourceAddress equals it is highlighted. For example, a booster at 12 lights
    /// itself and every device with source 12. Unchecking clears both flags on every control.
    /// </summary>
    private void highlightToolStripMenuItem_CheckedChanged(object sender, EventArgs e)
    {
      ToolStripMenuItem mnu = sender as ToolStripMenuItem;
      if (mnu == null)
      {
              return;
      }
      if (mnu.Checked)
      {
        LoopAddress la = cmsRFBooster.Tag as LoopAddress;
        if (la == null)
        {
                  return;
        }
        foreach (LoopAddress laHgl in grdDevice.Controls)
        {
          laHgl.HighlightedPrimary = laHgl.Address == la.Address;
          laHgl.Highlighted = laHgl.SourceAddress == la.Address || laHgl.Address == la.Address;
        }
      }
      else
      {
        foreach (LoopAddress laHgl in grdDevice.Controls)
        {
          laHgl.HighlightedPrimary = false;
          laHgl.Highlighted = false;
        }
      }
    }
    #endregion
  }
}
