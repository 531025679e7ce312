using System.Windows.Forms;

namespace Site_Installer
{
	/// <summary>
	/// Address control for a loop slot not used by any zone.
	/// </summary>
	public class LoopAddressFree : LoopAddress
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


		public LoopAddressFree()
		{
			InitializeComponent();

		}

		/// <summary>
		/// InitializeComponent is not called here, so components stays null and Dispose skips it.
		/// </summary>
		public LoopAddressFree(byte address, byte sourceAddress)
			: base(address, sourceAddress)
		{
			this.picIcon.BackColor = System.Drawing.Color.White;

		}
	}
}
