/*
 * Warns, in deMode only, when a panel output with Coincidence set has no source addresses. When
 * deMode is false it returns at once and never fails.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class TypeCSources : CheckPanel
    {
        public TypeCSources(PanelConfig.Panel p)
            : base(p) { }

        public override void PerformCheck(bool deMode)
        {
            if (deMode == false)
                return;
            foreach (PanelConfig.Panel.PanelOutput po in panel.Outputs.Values)
                if (po.Coincidence && po.Addresses.Count == 0)
                    throw new CheckFailureWarning();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.TypeCEmpty; }
        }
    }
}
