/*
 * Supplies a DataGridView button column whose cells can draw their button greyed out or leave it
 * out entirely. The column installs the custom cell as its template, and each cell keeps two
 * flags. Paint uses these flags to choose between default rendering and its own drawing.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace Lorletor.Utils {
	public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn {
		public DataGridViewDisableButtonColumn() {
			this.CellTemplate = new DataGridViewDisableButtonCell();
		}
	}

	public class DataGridViewDisableButtonCell : DataGridViewButtonCell {
		private bool enabledValue;

		private bool visableButtonValue;
		public bool Enabled {
			get {
				return enabledValue;
			}

			set {
				enabledValue = value;
			}
		}

		public bool VisableButton {
			get {
				return visableButtonValue;
			}

			set {
				visableButtonValue = value;
			}
		}

		/// <summary>
		/// The two flags are copied explicitly so that clones made from the column's template keep
		/// them.
		/// </summary>
		public override object Clone() {
			DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
			cell.Enabled = this.Enabled;
			cell.VisableButton = this.VisableButton;
			return cell;
		}

		/// <summary>
		/// Only Enabled starts true; VisableButton starts false, so a new cell draws background and
		/// border with no button until the flag is set.
		/// </summary>
		public DataGridViewDisableButtonCell()
			: base() {
			this.enabledValue = true;
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts) {
			// Custom drawing runs when the cell is disabled or hidden: a hidden cell gets only
			// background and border, while a visible disabled one also gets a disabled push button
			// with grey text.
			if ((!enabledValue) || !visableButtonValue) {
				// Draw the cell background, if specified.
				if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background) {
					SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
					graphics.FillRectangle(cellBackground, cellBounds);
					cellBackground.Dispose();
				}

				// Draw the cell borders, if specified.
				if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border) {
					PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
				}

				// Calculate the area in which to draw the button.
				Rectangle buttonArea = cellBounds;
				// The button area is the cell bounds inset by the border widths, so the drawn
				// button does not cover the borders.
				Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);
				buttonArea.X += buttonAdjustment.X;
				buttonArea.Y += buttonAdjustment.Y;
				buttonArea.Height -= buttonAdjustment.Height;
				buttonArea.Width -= buttonAdjustment.Width;

				if (visableButtonValue) {
					ButtonRenderer.DrawButton(graphics, buttonArea, PushButtonState.Disabled);
					if (this.FormattedValue is string) {
						TextRenderer.DrawText(graphics, (string)this.FormattedValue, this.DataGridView.Font, buttonArea, SystemColors.GrayText);
					}
				}
			} else {
				// Draw the cell using the default rendering.
				base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState,
					value, formattedValue, errorText, cellStyle,
					advancedBorderStyle, paintParts);
			}
		}
	}
}
