/*
 * Warns when a double-knock output stage has exactly one address and its list type is Zones or
 * Devices. Every stage of every output is scanned, and the first match throws. Stages with zero
 * addresses, with two or more addresses, or with other list types pass.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class DoubleKnockSources : CheckDevice
    {
        public DoubleKnockSources(PanelConfig.Device d)
            : base(d) { }

        public override void PerformCheck(bool deMode)
        {
            foreach(PanelConfig.Device.Output o in device.Outputs.Values)
                foreach (PanelConfig.Device.Output.Stage s in o.Stages)
                {
                    if (s.DoubleKnock
                        && s.Addresses.Count == 1
                        && (s.ListType == PanelConfig.Device.Output.AddressListType.Zones
                        || s.ListType == PanelConfig.Device.Output.AddressListType.Devices))
                        throw new CheckFailureWarning();
                }
        }

        public override string Message
        {
            get { return Properties.CheckMessages.DoubleKnockSources; }
        }
    }
}
