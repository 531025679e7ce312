/*
 * Provides a wired panel model's fixed limits as constant overrides of WiredFirePanel, so callers
 * holding the base type read this model's capacities with no stored state involved.
 */
namespace Lorletor.Panels.UK
{
	/// <summary>
	/// Implements IValvirix rather than ILorletor, which the CF models implement.
	/// </summary>
	public class DF6000 : WiredFirePanel, Lorletor.Utils.IValvirix
	{
		/// <summary>
		/// Type code 1; TypeID reads it through the class name, which gives the same value as
		/// reading it unqualified.
		/// </summary>
		public const byte typeID = 1;

		public override byte TypeID {
			get { return DF6000.typeID; }
		}

		public override int MaxZones {
			get { return 250; }
		}

		public override int MaxZoneLEDs {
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
