/*
 * Base for checks on a single device: stores the device given to the constructor and returns it as
 * Component, while subclasses implement PerformCheck.
 */
namespace Lorletor.Panel.ConfigTransfer.UK
{
    public abstract class CheckDevice : CheckBase
    {
        protected PanelConfig.Device device;
        public abstract void PerformCheck(bool deMode);
        protected CheckDevice(PanelConfig.Device d)
            : base()
        {
            device = d;
        }
        public override object Component { get { return device; } }
    }


}
