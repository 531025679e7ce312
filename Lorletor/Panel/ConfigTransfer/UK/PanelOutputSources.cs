/*
 * Errors when any panel output lists more than 8 source addresses. The device stage check uses the
 * same message with a limit of 16.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class PanelOutputSources : CheckPanel
    {
        public PanelOutputSources(PanelConfig.Panel p)
            : base(p) { }

        public override void PerformCheck(bool deMode)
        {
            foreach (PanelConfig.Panel.PanelOutput po in panel.Outputs.Values)
                if (po.Addresses.Count > 8)
                    throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.SourceListSize; }
        }
    }
}
