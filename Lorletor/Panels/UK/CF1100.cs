/*
 * Describes one wired fire panel model by overriding the limits of WiredFirePanel with fixed
 * values. Each property returns a constant and the class keeps no state, so code holding a
 * WiredFirePanel reads this model's limits through the same properties as the other models.
 */
namespace Lorletor.Panels.UK
{
	public class CF1100 : WiredFirePanel, Lorletor.Utils.ILorletor
	{
		/// <summary>
		/// Type code 8. TypeID returns this constant, so the class-level value and the instance
		/// property stay equal.
		/// </summary>
		public const byte typeID = 8;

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
			// A single loop; every other model in this set allows two or more.
			get { return 1; }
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
