/*
 * Two tool strip renderers: one drops the strip border and draws vertical separators as a dark and
 * a light one-pixel line, and the other recolours the text of chosen items.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Lorletor.Utils {
	public class BordlessToolStrip : ToolStripSystemRenderer {
		public Color SeperatorLight = Color.LightGray;
		public Color SeperatorDark = Color.DimGray;

		public BordlessToolStrip() { }
		public BordlessToolStrip(Color light,Color dark) { SeperatorDark = dark; SeperatorLight = light; }
		protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e) {
			//no border
		}
		protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e) {
			if (!e.Vertical||!(e.Item is ToolStripSeparator)) { base.OnRenderSeparator(e); return; }
			// For an item 25 pixels high the area becomes Y 3 with height 19, then Y 5 with height
			// 15 after the inflate, so the dark line runs from 5 to 19 and the light one from 6 to
			// 20 beside it.
			Rectangle r = new Rectangle(Point.Empty,e.Item.Size);
			r.Y += 3;
			r.Height = Math.Max(0, r.Height - 6);
			if (r.Height>=4)
				r.Inflate(0, -2);
			{
				Pen pen = new Pen(SeperatorDark);
				int x = r.Width / 2;
				e.Graphics.DrawLine(pen,x,r.Top,x,r.Bottom-1);
				pen.Dispose();
			}
			{
				Pen pen = new Pen(SeperatorLight);
				int x = r.Width / 2 + 1;
				e.Graphics.DrawLine(pen,x,r.Top+1,x,r.Bottom);
				pen.Dispose();
			}
		}
	}
	public class MenuStrip : ToolStripProfessionalRenderer {
		private ToolStripItemCollection mApplyTo;
		public MenuStrip(ToolStripItemCollection applyTo) {
			mApplyTo = applyTo;
		}
		/// <summary>
		/// The colour must be set before the base call, because that call draws the text with
		/// e.TextColor.
		/// </summary>
		protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e) {
			if (mApplyTo.Contains(e.Item))
				e.TextColor = e.Item.Selected || e.Item.Pressed ? Color.Black : Color.GhostWhite;
			base.OnRenderItemText(e);
		}
	}
}
