/*
 * Base for checks on the whole panel: stores the panel from the constructor and returns it as
 * Component.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public abstract class CheckPanel : CheckBase
    {
        protected PanelConfig.Panel panel;
        public abstract void PerformCheck(bool deMode);
        protected CheckPanel(PanelConfig.Panel p)
            : base()
        {
            panel = p;
        }
        public override object Component { get { return panel; } }
    }
}
