/*
 * Supplies a four-loop wired panel model's limits as constant overrides of WiredFirePanel,
 * readable through the base type like every other panel model, with no state kept between reads.
 */
namespace Lorletor.Panels.UK
{
	/// <summary>
	/// Limits match DF6000 apart from the type ID and implementing ILorletor rather than IValvirix.
	/// </summary>
	public class CF3000 : WiredFirePanel, Lorletor.Utils.ILorletor
	{
		/// <summary>
		/// Type code 7, returned by TypeID.
		/// </summary>
		public const byte typeID = 7;

		public override byte TypeID {
			get { return typeID; }
		}

		public override int MaxZones {
			get { return 250; }
		}

		public override int MaxZoneLEDs {
			// 96 zone LEDs across 4 loops; only the CF8000 offers more of either among these
			// panels.
			get { return 96; }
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
