/*
 * Base for wired fire panel types, which fixes the 29 device types they support and the 8 output
 * types they offer.
 */
using System;
using OutputTypeID = Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID;

namespace Lorletor.Panels.UK
{
	public abstract class WiredFirePanel : FirePanel
	{
		/// <summary>
		/// A new array is built on every read, so a caller can change the returned array without
		/// affecting later reads. Because the list is non-empty, PanelDetails reports DeviceType
		/// for these panels.
		/// </summary>
		public override Type[] SupportedDevices {
			get {
				return new[] {
					typeof(DeviceI.OpticalDetector),
					typeof(DeviceI.IonDetector),
					typeof(DeviceI.HeatDetectorA1R),
					typeof(DeviceI.OptoHeatDetector),
					typeof(DeviceI.HeatDetectorBS),
					typeof(DeviceI.HeatDetectorCS),
					typeof(DeviceI.CarbonMonoxideDetector),
					typeof(DeviceI.Sounder),
					typeof(DeviceI.ChineeseOutput),
					typeof(DeviceI.SounderControlUnit),
					typeof(DeviceI.VoiceAnnunciator),
					typeof(DeviceI.IoUnit),
					typeof(DeviceI.ManualCallPoint),
					typeof(DeviceI.MCIMInput),
					typeof(DeviceI.Repeater),
					typeof(DeviceI.ZoneMonitorUnit),
					typeof(DeviceI.BeamDetector),
					typeof(DeviceI.RFHybrid),
					typeof(DeviceI.ThirdParty_4to20ma),
					typeof(DeviceI.ThirdParty_SP40S),
					typeof(DeviceI.AssociatedController),
					typeof(DeviceI.TechnicalInput),
					typeof(DeviceI.TechnicalTimer),
					typeof(DeviceI.NonFireInput),
					typeof(DeviceI.SupervisorInterface),
					typeof(DeviceI.OptoSounder),
					typeof(DeviceI.OptoHeatSounder),
					typeof(DeviceI.HeatA1RSounder),
					typeof(DeviceI.HeatBSSounder),
				};
			}
		}

		/// <summary>
		/// Returns the eight output types in a fixed order, and like SupportedDevices it builds a
		/// fresh array on each read.
		/// </summary>
		public override OutputTypeID[] Outputs {
			get {
				return new[] {
					OutputTypeID.FPE,
					OutputTypeID.FRE,
					OutputTypeID.AuxRelay,
					OutputTypeID.FireBrigade1,
					OutputTypeID.FireBrigade2,
					OutputTypeID.FaultRelay,
					OutputTypeID.Sounder1,
					OutputTypeID.Sounder2,
				};
			}
		}
	}
}
