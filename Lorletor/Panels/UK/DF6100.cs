/*
 * Holds one wired panel model's limits as constant overrides of WiredFirePanel, so callers reading
 * through the base type get this model's figures and no state is kept.
 */
namespace Lorletor.Panels.UK
{
	public class DF6100 : WiredFirePanel, Lorletor.Utils.IValvirix
	{
		/// <summary>
		/// Type code 5, returned by TypeID.
		/// </summary>
		public const byte typeID = 5;

		public override byte TypeID {
			get { return typeID; }
		}

		public override int MaxZones {
			get { return 250; }
		}

		/// <summary>
		/// Only 16 zone LEDs against the DF6000's 96; all the other limits and logo support match
		/// the DF6000.
		/// </summary>
		public override int MaxZoneLEDs {
			get { return 16; }
		}

		public override int MaxLoops {
			get { return 4; }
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
			get { return true; }
		}
	}
}
