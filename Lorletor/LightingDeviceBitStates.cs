/*
 * Reads a lighting device's alarm state and status text from bit flags in analogueValue0. The
 * current shown comes from the inherited conversion of AnalogueValue1.
 */
using System;
using System.Collections.Generic;

using Lorletor.LoopDevices.Properties;

namespace Lorletor
{
    public abstract class LightingDeviceBitStates : LightingDevice
    {
        public override DeviceState State
        {
            get
            {
                // Only bit 64 decides the alarm state; the other bits affect only the status text.
                if ((analogueValue0 & 64) > 0)
                    return DeviceState.Alarm;
                else
                    return DeviceState.Default;
            }
        }

        public override string StatusText
        {
            get
            {
                List<string> strings = new List<string>();

                strings.Add(String.Format(Messages.LightingAFormat, Current));

                if ((analogueValue0 & 16) > 0)
                    strings.Add(Messages.RelayOn);
                else
                    strings.Add(Messages.RelayOff);

                if ((analogueValue0 & 32) > 0)
                    strings.Add(Messages.IsoClosed);
                else
                    strings.Add(Messages.IsoOpen);

                // Bit 128 adds a test note only when it is set, and has no text when it is clear.
                if ((analogueValue0 & 128) > 0)
                    strings.Add(Messages.InTest);

                // For example, with bits 16 and 32 set, the text is the formatted current, then
                // relay-on, then iso-closed, joined by commas.
                return String.Join(", ", strings.ToArray());
            }
        }

        protected LightingDeviceBitStates(byte[] bs) : base(bs) { }
    }
}
