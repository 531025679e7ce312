/*
 * Warns when an input of the device would isolate the device itself. This happens when an
 * IsolateAddresses trigger's list holds the device's own Address, or an IsolateZones trigger's
 * list holds the device's Zone. Inputs with other trigger types are not examined.
 */
using System;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class IsolateDeviceIsolatesItself : CheckDevice
    {
        public IsolateDeviceIsolatesItself(PanelConfig.Device d)
            : base(d) { }

        public override void PerformCheck(bool deMode)
        {
            foreach (PanelConfig.Device.Input i in device.Inputs.Values)
                if (i.Trigger == PanelConfig.TriggerType.IsolateAddresses)
                {
                    if(i.IsolateList.Contains(device.Address))
                        throw new CheckFailureWarning();
                }
                else
                    if (i.Trigger == PanelConfig.TriggerType.IsolateZones)
                    {
                        if (i.IsolateList.Contains(device.Zone))
                            throw new CheckFailureWarning();
                    }
        }

        public override string Message
        {
            get { return Properties.CheckMessages.DeviceIsolatesItself; }
        }
    }
}
