/*
 * Raises a warning when any stage of any output of the device has an empty address list, unless
 * that stage's list type is Global or AnyZone2Devices. A device with no outputs or no stages
 * passes.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class ByXSources : CheckDevice
    {
        public ByXSources(PanelConfig.Device d)
            : base(d) { }

        public override void PerformCheck(bool deMode)
        {
            foreach (PanelConfig.Device.Output o in device.Outputs.Values)
                foreach (PanelConfig.Device.Output.Stage s in o.Stages)
                    if (s.ListType != PanelConfig.Device.Output.AddressListType.Global
                        && s.ListType != PanelConfig.Device.Output.AddressListType.AnyZone2Devices
                        && s.Addresses.Count < 1)
                        throw new CheckFailureWarning();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.OutputTriggerSources; }
        }
    }
}
