/*
 * Warns about output stages overridden by a Global stage on the same output. For each output, the
 * Global stages are gathered first, and then every stage is compared with each of them.
 */
using System.Collections.Generic;
using Lorletor.Utils;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class OverridingGlobalStage : CheckDevice
    {
        public OverridingGlobalStage(PanelConfig.Device d)
            : base(d) { }

        public override void PerformCheck(bool deMode)
        {
            foreach (PanelConfig.Device.Output o in device.Outputs.Values)
            {
                List<PanelConfig.Device.Output.Stage> l = new List<PanelConfig.Device.Output.Stage>();
                foreach (PanelConfig.Device.Output.Stage s in o.Stages)
                    if (s.ListType == PanelConfig.Device.Output.AddressListType.Global)
                        l.Add(s);
                foreach (PanelConfig.Device.Output.Stage s in o.Stages)
                    foreach (PanelConfig.Device.Output.Stage ls in l)
                        if (!object.ReferenceEquals(s, ls)
                            && ls.DelayDuration <= s.DelayDuration
                            && (!ls.DoubleKnock || s.DoubleKnock)
                            && (!ls.Pulsing || s.Pulsing))
                        {
                            throw new CheckFailureWarning();
                        }
            }
        }

        public override string Message
        {
            get { return Properties.CheckMessages.OutputHasGlobalAndNonGlobal; }
        }
    }
}
