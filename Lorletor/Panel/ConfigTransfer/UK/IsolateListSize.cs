/*
 * Errors when any input with an IsolateAddresses or IsolateZones trigger has an isolate list that
 * is empty or holds more than 8 entries. Lists of 1 to 8 entries pass, and inputs with other
 * triggers are skipped.
 */
using System;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class IsolateListSize : CheckDevice
    {
        public IsolateListSize(PanelConfig.Device d)
            : base(d) { }

        public override void PerformCheck(bool deMode)
        {
            foreach (PanelConfig.Device.Input i in device.Inputs.Values)
                if (i.Trigger == PanelConfig.TriggerType.IsolateAddresses
                    || i.Trigger == PanelConfig.TriggerType.IsolateZones)
                    if (i.IsolateList.Count <= 0 || i.IsolateList.Count > 8)
                        throw new CheckFailureError();
        }

        public override string Message
        {
            get { return Properties.CheckMessages.IsolateListEmptyOrBig; }
        }
    }
}
