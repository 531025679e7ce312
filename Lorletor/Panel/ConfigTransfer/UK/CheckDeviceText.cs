/*
 * Errors when the device's Text is longer than 25 characters, so exactly 25 passes; the message is
 * the same text-too-long one used for panel and zone names.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class CheckDeviceText : CheckDevice
    {
        public CheckDeviceText(PanelConfig.Device d)
            : base(d) { }

        public override void PerformCheck(bool deMode)
        {
            if (device.Text.Length > 25)
                throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.TextTooLong; }
        }
    }

}
