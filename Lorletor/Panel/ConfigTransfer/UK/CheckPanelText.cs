/*
 * Errors when the panel Name is longer than 25 characters, reusing the text-too-long message that
 * the device and zone text checks also use.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class CheckPanelText : CheckPanel
    {
        public CheckPanelText(PanelConfig.Panel p)
            : base(p) { }

        public override void PerformCheck(bool deMode)
        {
            if (panel.Name.Length > 25)
                throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.TextTooLong; }
        }
    }
}
