namespace Site_Installer
{
	/// <summary>
	/// Address control for an empty loop slot below the highest used address; grey, so that a gap
	/// in the addresses stands out from the free slots after the last device.
	/// </summary>
	public class LoopAddressHole : LoopAddressFree
	{
		public LoopAddressHole(byte address, byte sourceAddress) : base(address, sourceAddress)
		{
			this.picIcon.BackColor = System.Drawing.Color.LightGray;
		}
	}
}
