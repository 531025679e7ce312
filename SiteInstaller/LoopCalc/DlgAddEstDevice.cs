/*
 * Shows a caller-supplied list of devices in an owner-drawn drop-down list so the caller can read
 * the chosen device back through Selected once the dialog closes. The constructor fills the list
 * and selects the first entry. The measure handler gives each row a fixed height, and the draw
 * handler paints the device image, its type ID and its type name into that row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Site_Installer.LoopCalc
{
    public partial class DlgAddEstDevice : Form
    {
        private List<Lorletor.Device> mDevices = null;
        public Lorletor.Device Selected
        {
            // Returns null when nothing is selected, which is the case for an empty device list.
            get { return cbxDevice.SelectedItem as Lorletor.Device; }
        }

        public DlgAddEstDevice(List<Lorletor.Device> devices)
        {
            InitializeComponent();

            mDevices = devices;
            cbxDevice.Items.AddRange(mDevices.ToArray());
            // Setting SelectedIndex to 0 on an empty list would throw, so the preselect is skipped
            // when there are no devices.
            if (cbxDevice.Items.Count > 0)
            {
                cbxDevice.SelectedIndex = 0;
            }

        }

        private void cbxDevice_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 52;
        }

        private void cbxDevice_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 arrives when there is no item to paint, so that case draws nothing.
            if (e.Index >= 0)
            {
                Lorletor.Device d = cbxDevice.Items[e.Index] as Lorletor.Device;

                e.DrawBackground();
                e.DrawFocusRectangle();
                if (e.Bounds.X >= 0 && e.Bounds.Y >= 0)
                {
                    // Integer scaling of the text inset from the row height: a 52 px row gives
                    // 52*50/1300 = 2 px.
                    int offset = (e.Bounds.Height * 50) / 1300;
                    // Draws the image as a square of side height-2, inset 1 px from the row's
                    // top-left corner.
                    e.Graphics.DrawImage(d.DeviceImage, e.Bounds.Left + 1, e.Bounds.Top + 1, e.Bounds.Height - 2, e.Bounds.Height - 2);
                    // Rows of 30 px or less skip the type ID, leaving only the image and name.
                    if (e.Bounds.Height > 30)
                    {
                        e.Graphics.DrawString(string.Format("{0}",d.TypeID), cbxDevice.Font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), e.Bounds.Location + new Size(offset, offset));
                    }
                    // Places the name to the right of the image with a 10 px gap: for a 52 px row,
                    // x = left + 2 + 52 + 10 = left + 64.
                    e.Graphics.DrawString(d.DeviceTypeName, cbxDevice.Font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (e.Bounds.Location + new Size(offset + e.Bounds.Height + 10, offset)));
                }
            }


        }

    }
}
