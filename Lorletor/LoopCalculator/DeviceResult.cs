/*
 * Holds the voltage drops, along the loop and along a spur, and the currents worked out for one
 * device, both in idle and in alarm. Only the numbers are saved to XML; the Device link is runtime
 * only.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Lorletor.LoopCalculator
{
    public class DeviceResult : ICloneable
    {
        /// <summary>
        /// Skipped by XmlSerializer, since writing it would loop back through Device.Results. After
        /// deserialization it stays null, because only the parameterless constructor runs.
        /// </summary>
        [XmlIgnore]
        public Device Device;

        public decimal VoltageDropIdle;
        public decimal VoltageDropAlarm;

        public decimal SpurVoltageDropIdle;
        public decimal SpurVoltageDropAlarm;

        public decimal CurrentIdle;
        public decimal CurrentAlarm;

        public DeviceResult()
        {
        }

        public DeviceResult(Device d, decimal currentIdle, decimal currentAlarm)
        {
            Device = d;
            CurrentIdle = currentIdle;
            CurrentAlarm = currentAlarm;
        }

        public override bool Equals(object obj)
        {
            DeviceResult DR = obj as DeviceResult;
            if (DR == null)
                return false;

            // Device is compared by reference, so results attached to equal but separate Device
            // objects are unequal.
            return (Device == DR.Device &&
                    VoltageDropIdle == DR.VoltageDropIdle &&
                    VoltageDropAlarm == DR.VoltageDropAlarm &&
                    SpurVoltageDropIdle == DR.SpurVoltageDropIdle &&
                    SpurVoltageDropAlarm == DR.SpurVoltageDropAlarm &&
                    CurrentIdle == DR.CurrentIdle &&
                    CurrentAlarm == DR.CurrentAlarm);
        }

        public override int GetHashCode()
        {
            // Device is left out: its hash takes this result's, and Equals compares it by reference.
            int hash = 0;

            hash ^= VoltageDropIdle.GetHashCode();
            hash ^= VoltageDropAlarm.GetHashCode();
            hash ^= SpurVoltageDropIdle.GetHashCode();
            hash ^= SpurVoltageDropAlarm.GetHashCode();
            hash ^= CurrentIdle.GetHashCode();
            hash ^= CurrentAlarm.GetHashCode();


            return hash;
        }

        #region ICloneable Members

        public object Clone()
        {
            // The copy shares the same Device object rather than a clone of it.
            DeviceResult DR = new DeviceResult(Device, CurrentIdle, CurrentAlarm);
            DR.VoltageDropIdle = VoltageDropIdle;
            DR.VoltageDropAlarm = VoltageDropAlarm;
            DR.SpurVoltageDropIdle = SpurVoltageDropIdle;
            DR.SpurVoltageDropAlarm = SpurVoltageDropAlarm;
            return DR;
        }

        #endregion
    }
}
