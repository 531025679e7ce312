/*
 * Models a panel with its loops, its current and battery figures, its limits, and two extra device
 * lists. One constructor seeds the name, type and per-loop current from a PanelBase. Clone copies
 * the loops and both device lists object by object. Equals compares every field, with the three
 * lists compared through Collections.AllEquals.
 */
using System;
using System.Collections.Generic;
using Lorletor.Panels.UK;
using Lorletor.Utils;
using System.Resources;

namespace Lorletor.LoopCalculator
{
    public class Panel
    {
        public string Name = "";
        public int Type;
        
        public List<Loop> Loops = new List<Loop>();

        public decimal AmpsRequirementStandby;
        public decimal AmpsRequirementAlarm;
        public decimal MaxCurrentPerLoop;
        public decimal MaxCurrentSounders;
        public decimal BatteryCapacity;
        public int BatteryStandbyTimeHours;
        public int BatteryAlarmTimeMins;
        public List<Device> ConvSounders = new List<Device>();
        public List<Device> AuxBoards = new List<Device>();
        public int MaxConvSoundersOutputs;
        public int MaxLoopLength;

        public decimal MaxBatteryPower;
        
        public Panel()
        { }

        /// <summary>
        /// Copies only the name, the type ID and the maximum loop current from the PanelBase. Other
        /// figures stay at zero and the lists stay empty until filled in. pb must not be null,
        /// since its members are read directly.
        /// </summary>
        public Panel(string name, Lorletor.Panels.UK.PanelBase pb)
        {            
            Name = name;
            Type = pb.TypeID;            
            MaxCurrentPerLoop = pb.MaxLoopCurrent;            
        }        
        
        #region Equals/GetHashCode

        public override bool Equals(object obj)
        {
            Panel P = obj as Panel;
            if (P == null)
                return false;

            // Name is compared with string.Equals, so it must be non-null on this panel; it starts
            // as an empty string.
            return (Name.Equals(P.Name) &&
                    Type == P.Type &&
                    MaxBatteryPower == P.MaxBatteryPower &&
                    AmpsRequirementStandby == P.AmpsRequirementStandby &&
                    AmpsRequirementAlarm == P.AmpsRequirementAlarm &&
                    MaxCurrentPerLoop == P.MaxCurrentPerLoop &&
                    MaxCurrentSounders == P.MaxCurrentSounders &&
                    BatteryCapacity == P.BatteryCapacity &&
                    BatteryStandbyTimeHours == P.BatteryStandbyTimeHours &&
                    BatteryAlarmTimeMins == P.BatteryAlarmTimeMins &&
                    Collections.AllEquals<Loop>(Loops, P.Loops) &&
                    Collections.AllEquals<Device>(ConvSounders, P.ConvSounders) &&
                    Collections.AllEquals<Device>(AuxBoards, P.AuxBoards) &&
                    MaxConvSoundersOutputs == P.MaxConvSoundersOutputs &&
                    MaxLoopLength == P.MaxLoopLength);
        }

        /// <summary>
        /// Starts from zero and uses only the counts of Loops, ConvSounders and AuxBoards, so the
        /// hash does not walk into loops or devices. Two panels whose lists hold the same number of
        /// items get the same list contributions, whatever those items are.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 0;

            hash ^= Name.GetHashCode();
            hash ^= Type.GetHashCode();
            hash ^= Loops.Count.GetHashCode();
            hash ^= MaxBatteryPower.GetHashCode();
            hash ^= AmpsRequirementStandby.GetHashCode();
            hash ^= AmpsRequirementAlarm.GetHashCode();
            hash ^= MaxCurrentPerLoop.GetHashCode();
            hash ^= MaxCurrentSounders.GetHashCode();
            hash ^= BatteryCapacity.GetHashCode();
            hash ^= BatteryStandbyTimeHours.GetHashCode();
            hash ^= BatteryAlarmTimeMins.GetHashCode();
            hash ^= ConvSounders.Count.GetHashCode();
            hash ^= AuxBoards.Count.GetHashCode();
            hash ^= MaxConvSoundersOutputs.GetHashCode();
            hash ^= MaxLoopLength.GetHashCode();

            return hash;
        }
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            Panel P = new Panel();
            P.Name = Name;
            P.Type = Type;            
            P.MaxBatteryPower = MaxBatteryPower;
            P.AmpsRequirementStandby = AmpsRequirementStandby;
            P.AmpsRequirementAlarm = AmpsRequirementAlarm;
            P.MaxCurrentPerLoop = MaxCurrentPerLoop;
            P.MaxCurrentSounders = MaxCurrentSounders;
            P.BatteryCapacity = BatteryCapacity;
            P.BatteryStandbyTimeHours = BatteryStandbyTimeHours;
            P.BatteryAlarmTimeMins = BatteryAlarmTimeMins;
            // Loop.Clone in turn copies the cable and every device, so the copy reaches down to
            // spur devices.
            foreach (Loop l in Loops)
                P.Loops.Add(l.Clone() as Loop);
            foreach (Device d in ConvSounders)
                P.ConvSounders.Add(d.Clone() as Device);
            // Aux boards are cloned like the sounders, each through Device.Clone, which also
            // copies any spur devices and results.
            foreach (Device d in AuxBoards)
                P.AuxBoards.Add(d.Clone() as Device);
            P.MaxConvSoundersOutputs = MaxConvSoundersOutputs;
            P.MaxLoopLength = MaxLoopLength;
            return P;
        }

        #endregion
    }
}
