/*
 * Lighting device that always reports the default state, with a status line of voltage from
 * analogueValue0 and current from AnalogueValue1.
 */
using System;
using System.Collections.Generic;

namespace Lorletor
{
    public abstract class LightingDeviceVoltage : LightingDevice
    {
        public override Device.DeviceState State { get { return Device.DeviceState.Default; } }


        /// <summary>
        /// The scaling depends on TypeID: for types 2 and 3, raw 141 gives 141/14.1 = 10.0; for
        /// other types it gives 141/25.45.
        /// </summary>
        public float Voltage { get { return sVoltage(TypeID, analogueValue0); } }

        public override string StatusText
        {
            get
            {
                List<string> strings = new List<string>();

                strings.Add(String.Format(Lorletor.LoopDevices.Properties.Messages.LightingVaFormat, Voltage, Current));

                return String.Join(", ", strings.ToArray());
            }
        }

        protected LightingDeviceVoltage(byte[] bs) : base(bs) { }
    }
}
