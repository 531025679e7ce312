using System;
using System.Collections.Generic;

using Lorletor.LoopCalculator.Properties;

namespace Lorletor.LoopCalculator
{
    /// <summary>
    /// The cable a loop is wired with. Its impedance is the resistance of one conductor in ohms per
    /// km; only a Custom cable takes an impedance of its own.
    /// </summary>
    public class Cable : ICloneable
    {
        /// <summary>
        /// Stored in tblLoop.CableType as its int value; a null column reads as E36.
        /// </summary>
        public enum TYPE
        {
            W1_5,
            W2_5,
            E36,
            Custom
        }

        private TYPE mType;
        private decimal mImpedance;

        /// <summary>
        /// A value outside TYPE throws, which the loop calculator reports as an unknown cable type.
        /// </summary>
        public Cable(TYPE type)
        {
            mType = type;
            switch (type)
            {
                case TYPE.W1_5: mImpedance = 12.1m; break;
                case TYPE.W2_5: mImpedance = 7.41m; break;
                case TYPE.E36: mImpedance = 36.0m; break;
                case TYPE.Custom: mImpedance = 0.0m; break;
                default: throw new ArgumentOutOfRangeException("type");
            }
        }

        /// <summary>
        /// Parameterless constructor for XmlSerializer, which then sets Type and Impedance.
        /// </summary>
        public Cable() : this(TYPE.W2_5)
        { }

        /// <summary>
        /// Setting the type also takes that type's impedance.
        /// </summary>
        public TYPE Type
        {
            get { return mType; }
            set { mType = value; mImpedance = new Cable(value).mImpedance; }
        }

        /// <summary>
        /// Ohms per km of one conductor. Setting it changes only a Custom cable.
        /// </summary>
        public decimal Impedance
        {
            get { return mImpedance; }
            set
            {
                if (mType == TYPE.Custom)
                    mImpedance = value;
            }
        }

        public string FullDescription
        {
            get { return string.Format(Resources.CableFullDescription, ToString(), mImpedance); }
        }

        /// <summary>
        /// Takes the other cable's values but keeps this cable's type.
        /// </summary>
        public void CopyValuesOnlyFrom(Cable other)
        {
            Impedance = other.Impedance;
        }

        /// <summary>
        /// One cable of each type, in TYPE order, for the cable selector.
        /// </summary>
        public static List<Cable> sGetAllCables()
        {
            List<Cable> cables = new List<Cable>();
            foreach (TYPE type in Enum.GetValues(typeof(TYPE)))
                cables.Add(new Cable(type));
            return cables;
        }

        #region Equals/GetHashCode
        public override bool Equals(object obj)
        {
            Cable C = obj as Cable;
            if (C == null)
                return false;

            return (mType == C.mType &&
                    mImpedance == C.mImpedance);
        }

        public override int GetHashCode()
        {
            return mType.GetHashCode() ^ mImpedance.GetHashCode();
        }
        #endregion

        #region ICloneable Members
        public object Clone()
        {
            Cable C = new Cable(mType);
            C.mImpedance = mImpedance;
            return C;
        }
        #endregion

        #region ToString
        public override string ToString()
        {
            return Resources.ResourceManager.GetString("Cable" + mType);
        }
        #endregion
    }
}
