/*
 * Wraps a user32 call and a NumericUpDown setter that clamps out-of-range values.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Lorletor.Utils {
	public class Windows {
		[DllImport("user32.dll")]
		public static extern bool LockWindowUpdate(IntPtr hWndLock);

		/// <summary>
		/// If the assignment throws, values above Maximum become Maximum and all others become
		/// Minimum; with a range of 0 to 10, 15 yields 10 and returns 10.
		/// </summary>
		public static decimal SetValue(NumericUpDown ctrl, decimal value) {
			try {
				ctrl.Value = value;
			} catch {
				if (value > ctrl.Maximum)	ctrl.Value = ctrl.Maximum;
				else ctrl.Value = ctrl.Minimum;
			}
			return ctrl.Value;
		}
	}
}
