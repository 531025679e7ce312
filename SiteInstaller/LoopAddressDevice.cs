/*
 * A loop address tile for a device. It adds the device picture; the zone, panel and zoned-device
 * keys; and a Lorletor.Device object built from the address and device type code.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
	public class LoopAddressDevice : LoopAddress, LoopAddressHasZone
	{
		private readonly int zoneID;

		public readonly Lorletor.Device DeviceType;
		public readonly int ZoneDeviceID;
        public readonly int PanelID;

        public int ZoneID
        {
            get { return zoneID; }
        }

		public Image DeviceImage
		{
			get
			{
				return picIcon.Image;
			}
			set
			{
				picIcon.Image = value;
			}
		}
        
        public LoopAddressDevice()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does not call this class's InitializeComponent, so components stays null; the base
        /// constructor has already built the tile.
        /// </summary>
        public LoopAddressDevice(byte address, byte sourceAddress, int zoneDeviceID, byte deviceType, Image devIcon, int zoneid, int panelID)
			: base(address, sourceAddress)
		{
			picIcon.Image = devIcon;
            ZoneDeviceID = zoneDeviceID;
            PanelID = panelID;

            // Built from a four-byte array of address, type code and two zeros, with
            // typeof(Lorletor.FireDevice) passed to Create.
            DeviceType = Lorletor.Device.Create(new byte[]{address, deviceType, 0, 0}, typeof(Lorletor.FireDevice));

			zoneID = zoneid;
		}

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
