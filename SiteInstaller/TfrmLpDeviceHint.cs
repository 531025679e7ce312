using System;
using System.Data;
using System.Windows.Forms;

using Lorletor;
using Lorletor.Utils;

namespace Site_Installer
{
    /// <summary>
    /// Pop-up with one zoned device's details, shown while the mouse rests on its tile. The loop
    /// view places, shows and closes it.
    /// </summary>
    public partial class TfrmLpDeviceHint : Form
    {
        public TfrmLpDeviceHint(TfrmOverview _frm_tree, int zonedDeviceID)
        {
            InitializeComponent();

            // Owned by the main window, so it stays in front of it.
            Owner = _frm_tree.FindForm();

            using (IDbCommand cmd = Database.CreateCommand(
                @"SELECT zd.address, zd.deviceid, zd.devicetext, z.number, z.name, p.zonebaseaddress, l.loopnumber
                  FROM tblZonedDevice zd
                  JOIN tblZone z ON zd.zoneid = z.zoneid
                  JOIN tblLoop l ON z.LoopID = l.LoopID
                  JOIN tblPanel p ON l.PanelID = p.PanelID
                  WHERE zd.zoneddeviceid = ?", TSite.DB))
            {
                Database.AddParameter(cmd, "id", zonedDeviceID);
                using (IDataReader r = cmd.ExecuteReader())
                    if (r.Read())
                    {
                        Device device = Device.Create(new byte[] { Convert.ToByte(r["address"]), Convert.ToByte(r["deviceid"]), 0, 0 }, typeof(FireDevice));
                        picIcon.Image = device.DeviceImage;
                        lblType.Text = device.DeviceTypeName;
                        lblLocation.Text = string.Format(Properties.Resources.LoopNumber, r["loopnumber"]) + ", " + Properties.Resources.Address + " " + r["address"];
                        lblZone.Text = string.Format("{0} {1:00000}: {2}", Properties.Resources.Zone,
                            Convert.ToInt32(r["number"]) + Convert.ToInt32(r["zonebaseaddress"]) - 1, r["name"]);
                        lblText.Text = Convert.ToString(r["devicetext"]);
                    }
            }
        }

        /// <summary>
        /// The hint must not take the focus from the loop view.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }
    }
}
