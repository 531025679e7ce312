/*
 * Errors when the loop holds more than 20 devices of type IoUnit, so exactly 20 passes and other
 * device types are not counted.
 */
using System;

namespace Lorletor.Panel.ConfigTransfer.UK
{
    public class IoUnitsPerLoopLimit : CheckLoop
    {
        public IoUnitsPerLoopLimit(PanelConfig.Loop l)
            : base(l) { }

        public override void PerformCheck(bool deMode)
        {
            int ios = 0;
            foreach (PanelConfig.Device d in loop.Devices.Values)
                if (d.Type == (byte)PanelConfig.DeviceType.IoUnit)
                    ios++;
            if (ios > 20)
                throw new CheckFailureError();
        }
        public override string Message
        {
            get { return Properties.CheckMessages.TooManyIoUnits; }
        }
    }
}
