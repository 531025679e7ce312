/*
 * Base for checks on one loop: stores the loop from the constructor and returns it as Component.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public abstract class CheckLoop : CheckBase
    {
        protected PanelConfig.Loop loop;
        public abstract void PerformCheck(bool deMode);
        protected CheckLoop(PanelConfig.Loop l)
            : base()
        {
            loop = l;
        }
        public override object Component { get { return loop; } }
    }
}
