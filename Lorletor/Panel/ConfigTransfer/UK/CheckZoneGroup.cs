/*
 * Base for checks on one zone group: stores the group from the constructor, which may be null, and
 * returns it as Component.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public abstract class CheckZoneGroup : CheckBase
    {
        protected PanelConfig.ZoneGroup zoneGroup;
        public abstract void PerformCheck(bool deMode);
        protected CheckZoneGroup(PanelConfig.ZoneGroup z)
            : base()
        {
            zoneGroup = z;
        }
        public override object Component { get { return zoneGroup; } }
    }
}
