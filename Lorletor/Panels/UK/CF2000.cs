/*
 * Gives one wired panel model its fixed limits as constant overrides of WiredFirePanel, so callers
 * working through the base type get this model's figures without any stored state.
 */
namespace Lorletor.Panels.UK
{
	public class CF2000 : WiredFirePanel, Lorletor.Utils.ILorletor
	{
		/// <summary>
		/// Type code 6, returned by TypeID.
		/// </summary>
		public const byte typeID = 6;

		public override byte TypeID {
			get { return typeID; }
		}

		public override int MaxZones {
			get { return 250; }
		}

		public override int MaxZoneLEDs {
			// 32 zone LEDs, double the 16 of the CF1100 and CF1200; apart from this and TypeID,
			// every limit here matches the CF1200.
			get { return 32; }
		}

		public override int MaxLoops {
			get { return 2; }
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
			get { return false; }
		}
	}
}
