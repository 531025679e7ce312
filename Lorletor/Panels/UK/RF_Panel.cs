/*
 * Describes an RF fire panel model by overriding FirePanel's capability properties with fixed
 * limits, a type identifier, an output list and the device classes it accepts. Every property here
 * returns either a constant or a newly built array. The class adds no instance fields, so these
 * properties can be read in any order.
 */
using System;
using Lorletor;
using static Lorletor.Panel.ConfigTransfer.UK.PanelConfig;
using static Lorletor.DeviceI;

namespace Lorletor.Panels.UK
{
    public class RF_Panel : FirePanel
    {
        /// <summary>
        /// A const value is compiled into every caller that reads it, and the TypeID override
        /// returns the same number through the base type.
        /// </summary>
        public const byte typeID = 10;

        public override byte TypeID
        {
            get { return typeID; }
        }

        /// <summary>
        /// Nested exception that only passes its message string to the Exception base constructor.
        /// </summary>
        public class RFUpdateCareful : Exception
        {
            public RFUpdateCareful(string s)
                : base(s) { }
        }

        public override int MaxZones { get { return 250; } }

        public override int MaxZoneLEDs { get { return 16; } }

        /// <summary>
        /// With a single loop, the 250-device loop limit and the identical preferred limit leave no
        /// gap between the preferred count and the hard count.
        /// </summary>
        public override int MaxLoops { get { return 1; } }
        
        public override int MaxLoopDevices { get { return 250; } }

        public override int MaxPreferedLoopDevices { get { return 250; } }

        public override int MaxNetworkSize { get { return 126; } }

        /// <summary>
        /// All three electrical ratings for this panel return zero.
        /// </summary>
        public override decimal MaxLoopCurrent { get { return 0.0M; } }
        public override decimal MaxSounderCurrent { get { return 0.0M; } }
        public override decimal LoopVoltage { get { return 0.0M; } }

        public override int MaxSoundersPerLoop { get { return 60; } }

        public override int MaxIOPerLoop { get { return 20; } }
        public override int MaxZMUSpurDevices { get { return 20; } }

        public override int ConventionalSounderOutputs { get { return 0; } }

        public override string TypeName { get { return "RF Panel"; } }

        public override bool IsRF { get { return true; } }

        public override bool SupportLogo { get { return true; } }

        public override int Inputs { get { return 0; } }
        /// <summary>
        /// Each read builds a new two-element array, so a caller that edits the result does not
        /// change what later reads return.
        /// </summary>
        public override Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID[] Outputs
        {
            get { return new Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID[] { Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID.Sounders, Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID.RFTransceiver }; }
        }

        /// <summary>
        /// Each read allocates a new array of 32 device types, so callers cannot change the list
        /// the panel reports.
        /// </summary>
        public override Type[] SupportedDevices
        {
            get
            {
                return new Type[]
            {
                typeof(OpticalDetector), 
                typeof(IonDetector), 
                typeof(HeatDetectorA1R), 
                typeof(OptoHeatDetector), 
                typeof(HeatDetectorBS),
                typeof(HeatDetectorCS), 
                typeof(CarbonMonoxideDetector), 
                typeof(Sounder),
                typeof(ChineeseOutput),
                typeof(SounderControlUnit),
                typeof(VoiceAnnunciator),
                typeof(IoUnit),
                typeof(ManualCallPoint),
                typeof(MCIMInput),
                typeof(Repeater),
                typeof(ZoneMonitorUnit),
                typeof(BeamDetector),
                typeof(RFHybrid),
                typeof(EmergencyLightingModule),
                typeof(ThirdParty_4to20ma),
                typeof(ThirdParty_SP40S),
                typeof(AssociatedController),
                typeof(TechnicalInput), 
                typeof(TechnicalTimer), 
                typeof(NonFireInput), 
                typeof(SupervisorInterface),
                typeof(OptoSounder),
                typeof(OptoHeatSounder),
                typeof(HeatA1RSounder),
                typeof(HeatBSSounder),
                typeof(RFBooster),
                typeof(ReservedDevice),
            };
            }
        }

    }
}
