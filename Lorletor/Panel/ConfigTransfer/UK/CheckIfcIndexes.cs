/*
 * Errors unless the panel's IFC keys include every index from 0 to Count-1. For example, keys {0,
 * 2} give Count 2, index 1 is missing, and the check fails. An empty collection passes.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class CheckIfcIndexes : CheckPanel
    {
        public CheckIfcIndexes(PanelConfig.Panel p)
            : base(p) { }

        public override void PerformCheck(bool deMode)
        {
            for (byte i = 0; i < panel.IFCs.Count; i++)
                if (!panel.IFCs.ContainsKey(i))
                    throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.IfcIndexesInvalid; }
        }
    }
}
