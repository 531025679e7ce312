/*
 * Errors when a zone group has no entries or more than 32, so 1 to 32 entries pass. A null group
 * is skipped and passes.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class ZoneGroupsLimit : CheckZoneGroup
    {
        public ZoneGroupsLimit(PanelConfig.ZoneGroup z)
            : base(z) { }

        public override void PerformCheck(bool deMode)
        {
            if (zoneGroup == null)
                return;
            if (zoneGroup.Entries.Count == 0 || zoneGroup.Entries.Count > 32)
                throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.ZoneGroupsLimit; }
        }
    }
}
