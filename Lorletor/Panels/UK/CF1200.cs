/*
 * Supplies the fixed capacity and electrical limits of one wired panel model as overrides of
 * WiredFirePanel, with each property returning a constant and no stored state.
 */
namespace Lorletor.Panels.UK
{
	public class CF1200 : WiredFirePanel, Lorletor.Utils.ILorletor
	{
		/// <summary>
		/// Type code 9, returned by TypeID.
		/// </summary>
		public const byte typeID = 9;

		public override byte TypeID {
			get { return typeID; }
		}

		public override int MaxZones {
			get { return 250; }
		}

		public override int MaxZoneLEDs {
			get { return 16; }
		}

		public override int MaxLoops {
			get { return 2; }
		}

		public override int MaxLoopDevices {
			get { return 220; }
		}

		/// <summary>
		/// The preferred device count of 200 sits below the hard maximum of 220 set above.
		/// </summary>
		public override int MaxPreferedLoopDevices {
			get { return 200; }
		}

		public override int MaxNetworkSize {
			get { return 126; }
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
	}
}
