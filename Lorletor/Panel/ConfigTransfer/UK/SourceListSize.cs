/*
 * Errors when any stage of any device output lists more than 16 source addresses, so exactly 16
 * passes and empty lists are not checked here.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class SourceListSize : CheckDevice
    {
        public SourceListSize(PanelConfig.Device d)
            : base(d) { }

        public override void PerformCheck(bool deMode)
        {
            foreach (PanelConfig.Device.Output o in device.Outputs.Values)
                foreach (PanelConfig.Device.Output.Stage s in o.Stages)
                    if (s.Addresses.Count > 16)
                        throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.SourceListSize; }
        }
    }
}
