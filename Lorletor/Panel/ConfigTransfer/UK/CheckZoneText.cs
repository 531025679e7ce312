/*
 * Errors when the zone Name is longer than 25 characters, so exactly 25 passes; it shares the
 * text-too-long message with the device and panel checks.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class CheckZoneText : CheckZone
    {
        public CheckZoneText(PanelConfig.Zone z)
            : base(z) { }

        public override void PerformCheck(bool deMode)
        {
            if (zone.Name.Length > 25)
                throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.TextTooLong; }
        }
    }

}
