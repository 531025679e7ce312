/*
 * Shows a loop address tile for an address that belongs to a different zone, adding a bordered
 * label with that zone's panel-wide number under the inherited icon and address label. The
 * parameterised constructor runs the base constructor, builds the label, swaps in a shared
 * other-zone icon and stores the zone values. The label's font scales with the control's height,
 * and its mouse events are passed to the tile's own handlers so that the label does not swallow
 * clicks or drags.
 */
using System;
using System.Windows.Forms;

namespace Site_Installer
{
	public class LoopAddressOtherZone : LoopAddress, LoopAddressHasZone
	{
		private static System.Drawing.Image otherZoneIcon = Site_Installer.Properties.Resources.DifferentZone;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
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
			// LoopAddressOtherZone
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lblZoneNo);
			this.Name = "LoopAddressOtherZone";
			this.Controls.SetChildIndex((System.Windows.Forms.Control)this.picIcon, 0);
			this.Controls.SetChildIndex((System.Windows.Forms.Control)this.lblAddress, 0);
			this.Controls.SetChildIndex((System.Windows.Forms.Control)this.lblZoneNo, 0);
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion


		public int ZoneID
		{
			get { return zoneID; }
		}
		private Label lblZoneNo;

		public readonly int zoneID, ZoneNumber, ZoneBaseAddress;
		public LoopAddressOtherZone()
		{
			InitializeComponent();
		}

		public LoopAddressOtherZone(byte address, byte sourceAddress, int zoneno, int zonebaseaddress, int zoneid)
			: base(address, sourceAddress)
		{
			InitializeComponent();
			this.picIcon.Image = otherZoneIcon;
			// The label shows the zone number offset by the panel's base address, e.g. zoneno 3
			// with base 17 displays 19.
			this.lblZoneNo.Text = (zoneno + zonebaseaddress - 1).ToString();
			this.zoneID = zoneid;
			this.ZoneNumber = zoneno;
			this.ZoneBaseAddress = zonebaseaddress;

		}

		protected override void OnResize(EventArgs e)
		{
			// Resize can fire before InitializeComponent has created the label, and in that case
			// the base resize handling is skipped as well.
			if (this.lblZoneNo != null) {
				base.OnResize(e);
				// The font tracks the control's height, e.g. a height of 78 gives a size of 10.
				this.lblZoneNo.Font = new System.Drawing.Font(this.lblZoneNo.Font.FontFamily, this.Height/7.8f);
			}
		}

		/// <summary>
		/// Each label handler calls the tile's two-argument handler, so a click on the label acts
		/// like a click on the tile.
		/// </summary>
		private void lblZoneNo_MouseClick(object sender, MouseEventArgs e)
		{
			this.OnMouseClick(sender, e);
		}

		private void lblZoneNo_MouseDown(object sender, MouseEventArgs e)
		{
			this.OnMouseDown(sender, e);
		}

		private void lblZoneNo_MouseHover(object sender, EventArgs e)
		{
			this.OnMouseHover(sender, e);
		}

		private void lblZoneNo_MouseMove(object sender, MouseEventArgs e)
		{
			this.OnMouseMove(sender, e);
		}

		private void lblZoneNo_MouseUp(object sender, MouseEventArgs e)
		{
			this.OnMouseUp(sender, e);
		}
	}
}
