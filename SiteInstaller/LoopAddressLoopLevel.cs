/*
 * Extends the device tile with a bordered label along its bottom that shows the zone number offset
 * by a base address. The label is created by this class's InitializeComponent after the base
 * constructors have built the tile. Its mouse events are passed to the base forwarding handlers,
 * so they surface as the tile's own events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
	public class LoopAddressLoopLevel : LoopAddressDevice
	{
		private Label lblZoneNo;

        public readonly int ZoneNumber;
        public readonly int ZoneBaseAddress;

		private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Setting each child to index 0 in turn leaves lblZoneNo frontmost, then lblAddress, with
        /// picIcon at the back.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblZoneNo = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblZoneNo
            // 
            this.lblZoneNo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblZoneNo.ForeColor = System.Drawing.SystemColors.Highlight;
            this.lblZoneNo.Location = new System.Drawing.Point(1, 31);
            this.lblZoneNo.Name = "lblZoneNo";
            this.lblZoneNo.Size = new System.Drawing.Size(50, 20);
            this.lblZoneNo.TabIndex = 2;
            this.lblZoneNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblZoneNo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblZoneNo_MouseMove);
            this.lblZoneNo.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lblZoneNo_MouseClick);
            this.lblZoneNo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblZoneNo_MouseDown);
            this.lblZoneNo.MouseHover += new System.EventHandler(this.lblZoneNo_MouseHover);
            this.lblZoneNo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblZoneNo_MouseUp);
            // 
            // LoopAddressLoopLevel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblZoneNo);
            this.Name = "LoopAddressLoopLevel";
            this.Controls.SetChildIndex(this.picIcon, 0);
            this.Controls.SetChildIndex(this.lblAddress, 0);
            this.Controls.SetChildIndex(this.lblZoneNo, 0);
            ((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
            this.ResumeLayout(false);

        }

        public LoopAddressLoopLevel()
        {
            InitializeComponent();
        }

        public LoopAddressLoopLevel(byte address, byte sourceAddress, int zonedDeviceID, int zoneno, int zonebaseaddress, byte deviceType, Image devIcon, int zoneid, int panelID)
			: base(address, sourceAddress, zonedDeviceID, deviceType, devIcon, zoneid, panelID)
		{
			InitializeComponent();
			
            ZoneNumber = zoneno;
            ZoneBaseAddress = zonebaseaddress;

            // The zone number shown is zoneno + zonebaseaddress - 1, so zone 2 with base 10 shows
            // 11.
            lblZoneNo.Text = (zoneno + zonebaseaddress - 1).ToString();
		}

        protected override void OnResize(EventArgs e)
        {
            // lblZoneNo is still null when the base constructor's InitializeComponent sets Size
            // and triggers this override. The guard then skips the base call as well, so the
            // address font is not scaled on that resize.
            if (lblZoneNo != null)
            {
                base.OnResize(e);

                lblZoneNo.Font = new Font(lblZoneNo.Font.FontFamily, Height / 7.8f);
            }
        }

		private void lblZoneNo_MouseClick(object sender, MouseEventArgs e)
		{
			// Passes to LoopAddress's forwarding handler, which offsets the coordinates by this
			// label's position.
			OnMouseClick(sender, e);
		}

		private void lblZoneNo_MouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(sender, e);
		}

		private void lblZoneNo_MouseHover(object sender, EventArgs e)
		{
			OnMouseHover(sender, e);
		}

		private void lblZoneNo_MouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(sender, e);
		}

		private void lblZoneNo_MouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(sender, e);
		}
	}
}
