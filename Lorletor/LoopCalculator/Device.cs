/*
 * Describes one device: its address and type, the currents it draws, role flags, and further
 * Device objects hung off it on a spur. UpdateData refreshes the length and currents from a
 * product record. Clone and Equals both recurse through the spur devices and the attached result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorletor.Utils;

namespace Lorletor.LoopCalculator
{
    public class Device : ICloneable
    {
        public int Address;
        public int Type;
        public int Count = 0;
        public int LengthToNext = 0;
        public decimal IdleCurrent = 0.0m;
        public decimal AlarmCurrent = 0.0m;
        public decimal LEDExtraCurrent = 0.0m;
        public decimal VoltageLow = 0.0m;
        public bool IsSounder;
        public bool IsIO;
        public bool IsZMU;
        public List<Device> SpurDevices = new List<Device>();
        public int SpurCableLength = 0;
        public decimal SpurEndNodeCurrent = 0.0m;
        /// <summary>
        /// Computed values for this device; may be null. It carries its own Device reference, which
        /// XmlSerializer skips.
        /// </summary>
        public DeviceResult Results;        
        public string TypeDesc = string.Empty;
        public string ProductDesc = string.Empty;

        public Device()
        { }

        public Device(int address, int type)
        {
            Address = address;
            Type = type;
        }

        #region Equals/GetHashCode

        public override bool Equals(object obj)
        {
            Device D = obj as Device;
            if (D == null)
                return false;

            // A result present on one side and absent on the other makes the devices unequal. Two
            // null results pass on to the field comparison.
            if (((Results == null) && (D.Results != null)) ||
                ((Results != null) && (D.Results == null)))
                return false;

            // DeviceResult.Equals compares its Device by reference, so this test also needs both
            // results to point at the same Device object.
            if ((Results != null) && (!Results.Equals(D.Results)))
                return false;

            return (Address == D.Address &&
                    Type == D.Type &&
                    Count == D.Count &&
                    LengthToNext == D.LengthToNext &&
                    IdleCurrent == D.IdleCurrent &&
                    AlarmCurrent == D.AlarmCurrent &&
                    LEDExtraCurrent == D.LEDExtraCurrent &&
                    VoltageLow == D.VoltageLow &&
                    IsSounder == D.IsSounder &&
                    IsIO == D.IsIO &&
                    IsZMU == D.IsZMU &&
                    Collections.AllEquals<Device>(SpurDevices, D.SpurDevices) &&
                    SpurCableLength == D.SpurCableLength &&
                    SpurEndNodeCurrent == D.SpurEndNodeCurrent &&
                    ProductDesc.Equals(D.ProductDesc) &&
                    TypeDesc.Equals(D.TypeDesc));
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash ^= Address.GetHashCode();
            hash ^= Type.GetHashCode();
            hash ^= Count.GetHashCode();
            hash ^= LengthToNext.GetHashCode();
            hash ^= IdleCurrent.GetHashCode();
            hash ^= AlarmCurrent.GetHashCode();
            hash ^= LEDExtraCurrent.GetHashCode();
            hash ^= VoltageLow.GetHashCode();
            hash ^= IsSounder.GetHashCode();
            hash ^= IsIO.GetHashCode();
            hash ^= IsZMU.GetHashCode();
            hash ^= SpurDevices.GetHashCode();
            hash ^= SpurCableLength.GetHashCode();
            hash ^= SpurEndNodeCurrent.GetHashCode();
            if (Results != null)
                hash ^= Results.GetHashCode();
            hash ^= ProductDesc.GetHashCode();
            hash ^= TypeDesc.GetHashCode();

            return hash;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            Device D = new Device();
            D.Address = Address;
            D.Type = Type;
            D.Count = Count;
            D.LengthToNext = LengthToNext;
            D.IdleCurrent = IdleCurrent;
            D.AlarmCurrent = AlarmCurrent;
            D.LEDExtraCurrent = LEDExtraCurrent;
            D.VoltageLow = VoltageLow;
            D.IsSounder = IsSounder;
            D.IsIO = IsIO;
            D.IsZMU = IsZMU;
            // Each spur device is cloned, so the copy can be edited without touching the source's
            // spur.
            foreach (Device spur in SpurDevices)
                D.SpurDevices.Add(spur.Clone() as Device);
            D.SpurCableLength = SpurCableLength;
            D.SpurEndNodeCurrent = SpurEndNodeCurrent;
            // DeviceResult.Clone keeps the same Device reference, so the cloned result still
            // points at whatever Device the source result pointed at, not at the new copy.
            if (Results != null)
                D.Results = Results.Clone() as DeviceResult;
            D.ProductDesc = ProductDesc;
            D.TypeDesc = TypeDesc;
            return D;
        }

        #endregion

        /// <summary>
        /// Sets the length to the next device and copies the four current and voltage values from
        /// the product; with a null product they fall back to zero. For example, UpdateData(25,
        /// null) sets LengthToNext to 25 and IdleCurrent, AlarmCurrent, LEDExtraCurrent and
        /// VoltageLow to 0. Address, type and flags are left as they were.
        /// </summary>
        public void UpdateData(int length, XMLDeviceProduct product)
        {
            LengthToNext = length;
            if (product != null)
            {
                IdleCurrent = product.LoopCurrentIdle;
                AlarmCurrent = product.LoopCurrentAlarm;
                LEDExtraCurrent = product.LoopCurrentLEDExtra;
                VoltageLow = product.LoopVoltageLow;
            }
            else
            {
                IdleCurrent = 0.0m;
                AlarmCurrent = 0.0m;
                LEDExtraCurrent = 0.0m;
                VoltageLow = 0.0m;
            }
        }
    }
}
