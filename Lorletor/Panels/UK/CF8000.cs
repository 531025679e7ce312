/*
 * Sets the limits of the largest model in this set, with eight loops and 250 zone LEDs, and adds
 * text length caps, IFC support, three inputs, delay settings and a text encoding. Every member is
 * a fixed override of WiredFirePanel, so reads carry no state and can come in any order.
 */
using Lorletor.Panel.ConfigTransfer.UK;
using System;
using System.Text;

namespace Lorletor.Panels.UK
{
	public class CF8000 : WiredFirePanel, Lorletor.Utils.ILorletor
	{
		public const byte typeID = 12;

		public override byte TypeID {
			get { return typeID; }
		}

		public override int MaxZones {
			get { return 250; }
		}

		public override int MaxZoneLEDs {
			get { return 250; }
		}

		public override int MaxLoops {
			get { return 8; }
		}

		public override int MaxLoopDevices {
			get { return 220; }
		}

		public override int MaxPreferedLoopDevices {
			get { return 200; }
		}

		public override int MaxNetworkSize {
			get { return 126; }
		}

		/// <summary>
		/// Only this class among these panels overrides the three text length caps; the others use
		/// whatever WiredFirePanel supplies.
		/// </summary>
		public override int MaxDeviceTextLength {
			get { return 20; }
		}

		public override int MaxPanelTextLength {
			get { return 20; }
		}

		public override int MaxZoneTextLength {
			get { return 20; }
		}

		public override decimal MaxLoopCurrent {
			get { return 0.35M; }
		}

		public override decimal MaxSounderCurrent {
			get { return 1.5M; }
		}

		public override decimal LoopVoltage {
			get { return 28.0M; }
		}

		public override int MaxSoundersPerLoop {
			get { return 60; }
		}

		public override int MaxIOPerLoop {
			get { return 20; }
		}

		public override int MaxZMUSpurDevices {
			get { return 20; }
		}

		public override int ConventionalSounderOutputs {
			get { return 2; }
		}

		public override bool SupportLogo {
			get { return false; }
		}

		public override bool SupportIFC {
			get { return true; }
		}

		public override int Inputs {
			get { return 3; }
		}

		public override Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID[] Outputs {
			// Builds a new empty array on each read, so no output types are offered and a caller
			// that changes the array does not affect later reads.
			get { return new Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID[] { }; }
		}

		public override bool DefaultMemberOfGlobalZones {
			get { return false; }
		}

		public override TimeSpan DelayMax {
			// A three-minute ceiling with ten-second steps allows at most 180 / 10 = 18 steps.
			get { return new TimeSpan(0, 3, 0); }
		}

		public override TimeSpan DelayGranularity {
			get { return new TimeSpan(0, 0, 10); }
		}

		public override int PulseWidthMax {
			get { return 10; }
		}

		public override string DelayFormatString {
			get { return Panels.UK.Fire.Properties.Resources.DelayFormatStringCF8100; }
		}

		/// <summary>
		/// Ignores config and fetches the GB2312 encoding by name, so every configuration of this
		/// model encodes its text the same way.
		/// </summary>
		public override Encoding PreferredEncoding(Panel.ConfigTransfer.UK.PanelConfig config)
		{
			return Encoding.GetEncoding("gb2312");
		}

		public override bool AllowAnyAllocatedDevice {
			get { return true; }
		}
	}
}
