using System.Windows.Forms;

namespace Site_Installer
{
	/// <summary>
	/// Address control for an empty loop slot below the highest used address; its menu can remove
	/// the location.
	/// </summary>
	public class LoopAddressHole : LoopAddress
	{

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
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		}

		#endregion


		public LoopAddressHole()
		{
			InitializeComponent();

		}

		/// <summary>
		/// Grey, so that a gap in the addresses stands out from the free slots after the last device.
		/// </summary>
		public LoopAddressHole(byte address, byte sourceAddress)
			: base(address, sourceAddress)
		{
			this.picIcon.BackColor = System.Drawing.Color.LightGray;

		}
	}
}
