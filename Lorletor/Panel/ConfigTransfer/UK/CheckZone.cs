/*
 * Base for checks on one zone: stores the zone from the constructor and returns it as Component.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public abstract class CheckZone : CheckBase
    {
        protected PanelConfig.Zone zone;
        public abstract void PerformCheck(bool deMode);
        protected CheckZone(PanelConfig.Zone z)
            : base()
        {
            zone = z;
        }
        public override object Component { get { return zone; } }
    }
}
