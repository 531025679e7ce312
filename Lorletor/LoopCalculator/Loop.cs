/*
 * Models one loop: its electrical settings, limits on how many devices of each kind it may carry,
 * and the devices on it. Clone copies the cable and each device, so the copy is independent of the
 * source. Equals compares every setting and the device lists. UpdateDeviceData locates a device by
 * address and passes new length and product data on to Device.UpdateData.
 */
using System;
using System.Collections.Generic;
using Lorletor.Utils;

using Lorletor.LoopCalculator.Properties;

namespace Lorletor.LoopCalculator
{
    public class Loop : ICloneable
    {
        public bool Enabled = true;
        public int Number;
        public decimal Voltage = 0.0m;
        /// <summary>
        /// Each new loop gets its own Cable instance. Clone copies it through Cable.Clone rather
        /// than sharing the reference.
        /// </summary>
        public Cable CableType = new Cable(Cable.TYPE.W2_5);
        public int LEDsIlluminated = 10;
        public int LengthToFirst;
        public int MaxSounders;
        public int MaxIOs;
        public int MaxDevices;
        public int MaxZMUDevices;
        public List<Device> Devices = new List<Device>();
        public int SettingLength = 0;        
        public int SettingLengthStart;
        public int SettingLengthEnd;
        
        public Loop()
        { }

        public Loop(int number)
        {
            Number = number;
        }

        #region Equals/GetHashcode
        public override bool Equals(object obj)
        {
            Loop L = obj as Loop;
            if (L == null)
                return false;

            return (Enabled == L.Enabled &&
                    Number == L.Number &&
                    Voltage == L.Voltage &&
                    CableType.Equals(L.CableType) &&
                    LEDsIlluminated == L.LEDsIlluminated &&
                    LengthToFirst == L.LengthToFirst &&
                    MaxSounders == L.MaxSounders &&
                    MaxIOs == L.MaxIOs &&
                    MaxDevices == L.MaxDevices &&
                    MaxZMUDevices == L.MaxZMUDevices &&
                    SettingLength == L.SettingLength &&
                    SettingLengthStart == L.SettingLengthStart &&
                    SettingLengthEnd == L.SettingLengthEnd &&
                    Collections.AllEquals<Device>(Devices, L.Devices));
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash ^= Enabled.GetHashCode();
            hash ^= Number.GetHashCode();
            hash ^= Voltage.GetHashCode();
            hash ^= CableType.GetHashCode();
            hash ^= LEDsIlluminated.GetHashCode();
            hash ^= LengthToFirst.GetHashCode();
            hash ^= MaxSounders.GetHashCode();
            hash ^= MaxIOs.GetHashCode();
            hash ^= MaxDevices.GetHashCode();
            hash ^= MaxZMUDevices.GetHashCode();
            // Adds the list object's own hash, not a hash of the devices in it.
            hash ^= Devices.GetHashCode();
            hash ^= SettingLength.GetHashCode();
            hash ^= SettingLengthStart.GetHashCode();
            hash ^= SettingLengthEnd.GetHashCode();

            return hash;
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            Loop L = new Loop();
            L.Enabled = Enabled;
            L.Number = Number;
            L.Voltage = Voltage;
            L.CableType = CableType.Clone() as Cable;
            L.LEDsIlluminated = LEDsIlluminated;
            L.LengthToFirst = LengthToFirst;
            L.MaxSounders = MaxSounders;
            L.MaxIOs = MaxIOs;
            L.MaxDevices = MaxDevices;
            L.MaxZMUDevices = MaxZMUDevices;
            L.SettingLength = SettingLength;
            L.SettingLengthStart = SettingLengthStart;
            L.SettingLengthEnd = SettingLengthEnd;
            foreach (Device d in Devices)
                L.Devices.Add(d.Clone() as Device);
            return L;
        }
        #endregion

        #region ToString
        /// <summary>
        /// The label comes from the LoopNumber resource string, formatted with the loop number as
        /// its argument.
        /// </summary>
        public override string ToString()
        {
            return string.Format(Resources.LoopNumber, Number);
        }
        #endregion

        /// <summary>
        /// Scans Devices for the first one whose Address matches and stores its current
        /// LengthToNext in oldLength. It then applies the new length and product through
        /// Device.UpdateData and stops. If no device matches, nothing changes and oldLength keeps
        /// the caller's value. For example, with a device at address 3 whose LengthToNext is 40,
        /// calling with address 3 and length 55 sets oldLength to 40 and the device's length to 55.
        /// </summary>
        public void UpdateDeviceData(int address, int length, XMLDeviceProduct product, ref int oldLength)
        {
            foreach (Device device in Devices)
            {
                if (device.Address == address)
                {
                    // Read before UpdateData, since that call overwrites LengthToNext.
                    oldLength = device.LengthToNext;
                    device.UpdateData(length, product);
                    // Returning here means a later device with the same address is not updated.
                    return;
                }
            }
        }
    }
}
