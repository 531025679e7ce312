/*
 * Describes where a repeater rule's input comes from as a panel, zone, loop and device address,
 * with zero in a field meaning that level is not used. The abstract base holds the four address
 * fields and optional display text. Each nested subclass fixes which fields it sets and supplies a
 * localized type name from resources. sCreate picks the subclass from the pattern of the four
 * numbers for a given input type. sConvert maps a stored integer to INPUTTYPE with a fallback, and
 * sToString gives each input type's localized label.
 */
using System;

namespace Site_Installer.Repeater
{
    public abstract class RuleSource
    {
        /// <summary>
        /// Must equal the highest INPUTTYPE value, because sConvert accepts 1 through this count
        /// and casts directly, relying on the enum values running without gaps from 1.
        /// </summary>
        public const int INPUT_TYPE_COUNT = 9; // increment this as new types are added!
        public int DeviceAddress;
        public int LoopNumber;
        public int ZoneNumber;
        public int PanelAddress;
        public string DisplayText;

        /// <summary>
        /// A panel address of zero is taken as any panel. Global always has it, and sCreate can
        /// also return a ByZone with panel zero for disablement inputs.
        /// </summary>
        public bool IsAnyPanel
        {
            get
            {
                return (this.PanelAddress == 0);
            }
        }

        public abstract string TypeName
        {
            get;
        }

        public RuleSource(int deviceAddr, int loopNumber, int zoneNumber, int panelAddr)
        {
            this.DeviceAddress = deviceAddr;
            this.LoopNumber    = loopNumber;
            this.ZoneNumber    = zoneNumber;
            this.PanelAddress  = panelAddr;
        }

        /// <summary>
        /// Compares only the four address fields, so a ByZone and a Manual with the same numbers
        /// count as the same address; the subclass and DisplayText are ignored. rhs must not be
        /// null.
        /// </summary>
        public bool IsSameAddress(RuleSource rhs)
        {
            return (this.DeviceAddress == rhs.DeviceAddress) &&
                    (this.LoopNumber   == rhs.LoopNumber) &&
                    (this.ZoneNumber   == rhs.ZoneNumber) &&
                    (this.PanelAddress == rhs.PanelAddress);
        }

        /// <summary>
        /// Without DisplayText set, this falls back to object's default, which is the type's full
        /// name.
        /// </summary>
        public override string ToString()
        {
            if (this.DisplayText != null)
                return this.DisplayText;

            return base.ToString();
        }

        #region Subclasses
        /// <summary>
        /// All four fields are zero, which is the pattern sCreate maps to Global.
        /// </summary>
        public class Global : RuleSource
        {
            public Global() : base (0,0,0,0)
            {
            }

            public override string TypeName
            {
                get
                {
                    return Site_Installer.Properties.Resources.Global;
                }
            }
        }

        public class ByZone : RuleSource
        {
            public override string TypeName
            {
                get
                {
                    return Site_Installer.Properties.Resources.ByZone;
                }
            }

            public ByZone(int panelAddr, int zoneNumber) : base (0,0,zoneNumber,panelAddr)
            {
            }
        }

        public class ByAddress : RuleSource
        {
            public ByAddress(int panelAddr, int loopNumber, int deviceAddr) : base(deviceAddr, loopNumber, 0, panelAddr)
            {
            }

            public override string TypeName
            {
                get
                {
                    return Site_Installer.Properties.Resources.ByAddress;
                }
            }
        }

        public class ByPanel : RuleSource
        {
            public ByPanel(int panelAddr) : base(0,0,0, panelAddr)
            {
            }

            public override string TypeName
            {
                get
                {
                    return Site_Installer.Properties.Resources.ByPanel;
                }
            }
        }

        public class ByLoop : RuleSource
        {
            public ByLoop(int panelAddr, int loopNumber) : base(0, loopNumber, 0, panelAddr)
            {

            }

            public override string TypeName
            {
                get
                {
                    return Site_Installer.Properties.Resources.ByLoop;
                }
            }
        }

        /// <summary>
        /// Holds any combination of fields that matches none of the other patterns. Its type name
        /// comes from the LEDRepeater resources rather than Resources.
        /// </summary>
        public class Manual : RuleSource
        {
            public Manual(int deviceAddr, int loopNumber, int zoneNumber, int panelAddr) : base(deviceAddr, loopNumber, zoneNumber, panelAddr)
            {
            }

            public override string TypeName
            {
                get
                {
                    return Site_Installer.Properties.LEDRepeater.Manual;
                }
            }
        }
        #endregion

        public enum INPUTTYPE : int
        {
            FIRE =          1,
            FAULT =         2,
            DISABLEMENT =   3,
            TESTPANEL =     4,
            TESTZONE =      5, 
            PREALARM =      6,
            FRE =           7,
            FPE =           8,
            RESET =         9
        }

        /// <summary>
        /// Checks run in order and the first matching pattern wins. For example, FIRE with zone 3
        /// and everything else 0 fails the zone check because panel 0 is not above 0. It then fails
        /// the global check on zone 3 and returns Manual. The same numbers with DISABLEMENT return
        /// ByZone(0, 3).
        /// </summary>
        public static RuleSource sCreate(INPUTTYPE inputType, int deviceAddr, int loopNumber, int zoneNumber, int panelAddr)
        {
            // Only disablement allows a zone rule on panel zero (any panel); other input types
            // need a positive panel address for ByZone.
            if (inputType == INPUTTYPE.DISABLEMENT)
            {
                if ((panelAddr >= 0) && (zoneNumber > 0) && (deviceAddr == 0) && (loopNumber == 0))
                {
                    return new ByZone(panelAddr, zoneNumber);
                }
            }
            else
            {

                if ((panelAddr > 0) && (zoneNumber > 0) && (deviceAddr == 0) && (loopNumber == 0))
                {
                    return new ByZone(panelAddr, zoneNumber);
                }
            }
                // A device rule needs panel, loop and device all set and zone zero. A zone
                // combined with a loop or device falls through to Manual.
                if ((panelAddr > 0) && (loopNumber > 0) && (deviceAddr > 0) && (zoneNumber == 0))
                {
                    return new ByAddress(panelAddr, loopNumber, deviceAddr);
                }

                if ((panelAddr > 0) && (loopNumber > 0) && (deviceAddr == 0) && (zoneNumber == 0))
                {
                    return new ByLoop(panelAddr, loopNumber);
                }

                if ((panelAddr > 0) && (loopNumber == 0) && (deviceAddr == 0) && (zoneNumber == 0))
                {
                    return new ByPanel(panelAddr);
                }

                // All zero means Global. Negative values never match any pattern, so a panel of -1
                // with the rest zero ends up as Manual.
                if ((deviceAddr == 0) && (loopNumber == 0) && (zoneNumber == 0) && (panelAddr == 0))
                {
                    return new Global();
                }

                return new Manual(deviceAddr, loopNumber, zoneNumber, panelAddr);
        }

        public static INPUTTYPE sConvert(int val)
        {
            // Out-of-range values such as 0 or 10 become 1, so unknown stored values read as FIRE
            // rather than failing.
            if ((val < 1) || (val > RuleSource.INPUT_TYPE_COUNT)) // 1-based!
            {
                val = 1;
            }
        
            return (INPUTTYPE)val;
        }

        public static string sToString(INPUTTYPE val)
        {
            switch (val)
            {
                case INPUTTYPE.FIRE:

                    return Site_Installer.Properties.Resources.InputFire;

                case INPUTTYPE.FAULT:

                    return Site_Installer.Properties.Resources.InputFault;

                case INPUTTYPE.DISABLEMENT:

                    return Site_Installer.Properties.Resources.InputDisablement;

                case INPUTTYPE.TESTPANEL:

                    return Site_Installer.Properties.Resources.InputTestPanel;

                case INPUTTYPE.TESTZONE:

                    return Site_Installer.Properties.Resources.InputTestZone;


                case INPUTTYPE.PREALARM:

                    return Site_Installer.Properties.Resources.InputPreAlarm;

                case INPUTTYPE.FRE:

                    return Site_Installer.Properties.Resources.InputFRE;

                case INPUTTYPE.FPE:

                    return Site_Installer.Properties.Resources.InputFPE;

                case INPUTTYPE.RESET:
                    return Site_Installer.Properties.Resources.InputReset;

                // Reached only for integers cast to INPUTTYPE outside 1 to 9, which sConvert never
                // produces.
                default:
                    throw (new System.Exception("Unknown input type."));
                

            }
        }
    }
}
