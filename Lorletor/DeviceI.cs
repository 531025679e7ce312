/*
 * Turns a loop device's raw reading into a DeviceState, a localized status string, a type name and
 * an image, for a set of device kinds nested inside the abstract DeviceI. Most nested kinds read
 * the byte analogueValue0 in one of three ways. AnalogueFireDevice tests it against inclusive
 * ByteRange bands, EnumeratingFireDevice looks it up in an exact-value dictionary that each
 * subclass constructor fills, and the bit-flag kinds test fixed masks. Many StatusText overrides
 * join one Properties.Messages phrase per set bit after a leading Flags or FaultsIn phrase.
 * CopySettingsTo copies bands or value maps between devices of the same family, and RFHybridBridge
 * can refuse to add a device at certain loop addresses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using Properties = Lorletor.LoopDevices.Properties;

namespace Lorletor
{
    /// <summary>
    /// Abstract base that supplies the generic status text and the resource-based type name; the
    /// nested classes are the concrete device kinds and are reached by name as
    /// DeviceI.OpticalDetector and so on.
    /// </summary>
    public abstract class DeviceI : Device
    {
        public DeviceI(byte[] bs)
            : base(bs)
        {
        }

        /// <summary>
        /// The text follows State, so a subclass that overrides State but not StatusText gets the
        /// generic phrase for its own computed state.
        /// </summary>
        public override string StatusText
        {
            get { return GetStatusText(State); }
        }

        /// <summary>
        /// Keyed on GetType(), the runtime class, so each concrete subclass looks up its own class
        /// name rather than DeviceI's.
        /// </summary>
        public override string DeviceTypeName
        {
            get { return GetDeviceTypeName(GetType()); }
        }

        /// <summary>
        /// Three states get their own message; every other value, DeviceState.Fault and any state
        /// not named here, falls to the fault text.
        /// </summary>
        public static String GetStatusText(DeviceState ds)
        {
            switch (ds)
            {
                case DeviceState.Alarm:
                    return Properties.Messages.DevStateAlarm;
                case DeviceState.OK:
                    return Properties.Messages.DevStateOK;
                case DeviceState.PreAlarm:
                    return Properties.Messages.DevStatePreAlarm;
                default:
                    return Properties.Messages.DevStateFault;
            }
        }

        public static String GetDeviceTypeName(Type t)
        {
            var rm = Lorletor.LoopDevices.Properties.DeviceNames.ResourceManager;
            try
            {
                // ResourceManager.GetString returns null when the name has no entry; Type.Name is
                // the bare class name, with no namespace or enclosing type, so OpticalDetector is
                // looked up as "OpticalDetector".
                var result = rm.GetString(t.Name);
                // Calling GetType on a null result raises NullReferenceException, which sends a
                // missing name to the catch below instead of returning null to the caller.
                result.GetType();//test for null
                return result;
            }
            catch (System.NullReferenceException)
            {
                // A missing name is logged to the console and returned with a leading asterisk,
                // e.g. "*OpticalDetector", so the display still shows something and the gap stands
                // out.
                Console.WriteLine("No name found for {0}", t.Name);
                return "*" + t.Name;
            }
        }

        /// <summary>
        /// Base for kinds whose reading is a set of bit flags, so the raw values are shown in hex.
        /// </summary>
        public abstract class BinaryFireDevice : FireDevice
        {
            public BinaryFireDevice(byte[] bs) : base(bs) { }

            public override string AnalogueValue0Display
            {
                // The x2 format pads to at least two lowercase hex digits: a reading of 136 shows
                // as "0x88", and 5 shows as "0x05".
                get { return String.Format("0x{0:x2}", analogueValue0); }
            }

            public override string AnalogueValue1Display
            {
                get { return String.Format("0x{0:x2}", analogueValue1); }
            }
        }

        /// <summary>
        /// Classifies the reading by inclusive bands that each subclass constructor passes in.
        /// </summary>
        public abstract class AnalogueFireDevice : FireDevice
        {
            /// <summary>
            /// Public and reassignable; CopySettingsTo replaces them, and State skips any band that
            /// is null.
            /// </summary>
            public ByteRange OK, PreAlarm, Alarm;
            /// <summary>
            /// Fixed at one input for every band-based kind, including the detector-sounder
            /// combinations below, which only add MaxOutputs.
            /// </summary>
            public int MaxInputs { get { return 1; } }
            public AnalogueFireDevice(byte[] bs, ByteRange ok, ByteRange pre, ByteRange alarm)
                : base(bs)
            {
                this.OK = ok;
                this.PreAlarm = pre;
                this.Alarm = alarm;
            }
            public override DeviceState State
            {
                get
                {
                    // Bands are tried in the order OK, PreAlarm, Alarm, and the first that
                    // contains the reading wins, so overlapping bands resolve to the earlier
                    // state. With bands 10–49, 50–59 and 60–255, a reading of 55 gives PreAlarm,
                    // and 5 matches no band, so it falls to Fault.
                    if (null != OK && analogueValue0 >= OK.min && analogueValue0 <= OK.max)
                        return DeviceState.OK;
                    if (null != PreAlarm && analogueValue0 >= PreAlarm.min && analogueValue0 <= PreAlarm.max)
                        return DeviceState.PreAlarm;
                    if (null != Alarm && analogueValue0 >= Alarm.min && analogueValue0 <= Alarm.max)
                        return DeviceState.Alarm;
                    return DeviceState.Fault;
                }
            }
            /// <summary>
            /// Copies band references, not copies of the ranges, so both devices then share the
            /// same ByteRange objects, and a later change to one range's min or max shows in both.
            /// The as cast gives null for a target of another family, so the target must be an
            /// AnalogueFireDevice.
            /// </summary>
            public override void CopySettingsTo(Device device)
            {
                (device as AnalogueFireDevice).OK = this.OK;
                (device as AnalogueFireDevice).PreAlarm = this.PreAlarm;
                (device as AnalogueFireDevice).Alarm = this.Alarm;
            }
        }

        /// <summary>
        /// Classifies the reading by exact value: each subclass constructor fills states, and any
        /// reading without an entry is a Fault.
        /// </summary>
        public abstract class EnumeratingFireDevice : FireDevice
        {

            /// <summary>
            /// Public and mutable; the keys are raw readings, and CopySettingsTo replaces a
            /// target's entries wholesale.
            /// </summary>
            public Dictionary<byte, DeviceState> states = new Dictionary<byte, DeviceState>();

            public EnumeratingFireDevice(byte[] bs)
                : base(bs)
            {
            }

            public override DeviceState State
            {
                get
                {
                    // Exact match only, with no ranges: for ManualCallPoint a reading of 20 is OK,
                    // 80 is Alarm, and 21 falls to Fault.
                    if (states.ContainsKey(analogueValue0))
                        return states[analogueValue0];
                    return DeviceState.Fault;
                }
            }

            /// <summary>
            /// Clears the target first, so entries from its own constructor that this device lacks
            /// do not remain, then adds each pair. Add cannot meet a duplicate key because the
            /// target has just been emptied. The target must be an EnumeratingFireDevice for the as
            /// casts to work.
            /// </summary>
            public override void CopySettingsTo(Device device)
            {
                (device as EnumeratingFireDevice).states.Clear();
                foreach (var p in states)
                    (device as EnumeratingFireDevice).states.Add(p.Key, p.Value);
            }
        }

        /// <summary>
        /// Uses the common bands 10–49 OK, 50–59 PreAlarm and 60–255 Alarm, so readings 0–9 match
        /// no band and read as Fault; several kinds below repeat these numbers.
        /// </summary>
        public class OpticalDetector : AnalogueFireDevice, InputDevice
        {
            /// <summary>
            /// DeviceID is a const, so it is read through the class name rather than an instance,
            /// and each nested kind declares its own value.
            /// </summary>
            public const byte DeviceID = 1;
            public override Image DeviceImage { get { return Properties.Images.Opto; } }
            public OpticalDetector(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class IonDetector : AnalogueFireDevice, InputDevice
        {
            public const byte DeviceID = 2;
            public override Image DeviceImage { get { return Properties.Images.Ion; } }
            public IonDetector(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class HeatDetectorA1R : AnalogueFireDevice, InputDevice
        {
            public const byte DeviceID = 3;
            public override Image DeviceImage { get { return Properties.Images.HeatA1R; } }
            public HeatDetectorA1R(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class OptoHeatDetector : AnalogueFireDevice, InputDevice
        {
            public const byte DeviceID = 4;
            public override Image DeviceImage { get { return Properties.Images.OptoHeat; } }
            public OptoHeatDetector(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class HeatDetectorBS : AnalogueFireDevice, InputDevice
        {
            public const byte DeviceID = 5;
            public override Image DeviceImage { get { return Properties.Images.HeatBS; } }
            /// <summary>
            /// This kind and HeatDetectorCS use wider bands: 1–66 OK, 67–76 PreAlarm, 77–255 Alarm.
            /// Only 0 falls outside all of them, and a reading of 70, for example, gives PreAlarm.
            /// </summary>
            public HeatDetectorBS(byte[] bs) : base(bs, new ByteRange(1, 66), new ByteRange(67, 76), new ByteRange(77, 255)) { }
        }

        public class HeatDetectorCS : AnalogueFireDevice, InputDevice
        {
            public const byte DeviceID = 6;
            public override Image DeviceImage { get { return Properties.Images.HeatCS; } }
            public HeatDetectorCS(byte[] bs) : base(bs, new ByteRange(1, 66), new ByteRange(67, 76), new ByteRange(77, 255)) { }
        }

        public class CarbonMonoxideDetector : AnalogueFireDevice, InputDevice
        {
            public const byte DeviceID = 7;
            public override Image DeviceImage { get { return Properties.Images.CO2; } }
            public CarbonMonoxideDetector(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class Sounder : EnumeratingFireDevice, OutputDevice, SounderType
        {
            public const byte DeviceID = 8;
            public override Image DeviceImage { get { return Properties.Images.Sounder; } }
            /// <summary>
            /// Tells pulsing (30) apart from continuous (40), although State maps both to Alarm;
            /// any other value gives the fault text, matching State's Fault.
            /// </summary>
            public override string StatusText
            {
                get
                {
                    if (analogueValue0 == 20)
                        return Properties.Messages.DevStateOK;
                    if (analogueValue0 == 30)
                        return Properties.Messages.DevStatePulsing;
                    if (analogueValue0 == 40)
                        return Properties.Messages.DevStateContinuous;

                    return Properties.Messages.DevStateFault;
                }
            }

            public int MaxOutputs { get { return 1; } }
            public Sounder(byte[] bs)
                : base(bs)
            {
                // These three readings are the only values that are not Fault; the dictionary
                // indexer overwrites a repeated key rather than throwing.
                states[20] = DeviceState.OK;
                states[30] = DeviceState.Alarm;
                states[40] = DeviceState.Alarm;
            }
        }

        public class SounderControlUnit : BinaryFireDevice, OutputDevice, SounderType
        {
            public const byte DeviceID = 9;
            public override DeviceState State
            {
                get
                {
                    // Only the exact value 0x88 is OK; any other reading, including one with an
                    // extra or missing bit, is a Fault, and this kind never reports Alarm.
                    if (analogueValue0 == 0x88)
                        return DeviceState.OK;
                    return DeviceState.Fault;
                }
            }
            public override Image DeviceImage { get { return Properties.Images.SCU; } }

            public override string StatusText
            {
                get {
                    // Zero gives the plain fault text and 0x88 the plain OK text; any other value
                    // is decoded bit by bit.
                    if (analogueValue0 == 0)
                        return Properties.Messages.DevStateFault;
                    if (analogueValue0 == 0x88)
                        return Properties.Messages.DevStateOK;

                    var ss = new List<String>();
                    ss.Add(Properties.Messages.FaultsIn);
                    // Channels 1 to 3 sit in bits 0x01, 0x02 and 0x04, but channel 4 is bit 0x10,
                    // which skips 0x08. For example, 0x13 gives the FaultsIn phrase followed by
                    // channels 1, 2 and 4, while bits 0x08, 0x40 and 0x80 add nothing.
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelN, 1));
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelN, 2));
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelN, 3));
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelN, 4));
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(Properties.Messages.ChargerFault);
                    // Phrases are joined with single spaces. The leading FaultsIn phrase is always
                    // present on this path, so the result is never empty even when no tested bit
                    // is set.
                    return String.Join(" ", ss.ToArray());
                }
            }
            public int MaxOutputs { get { return 4; } }
            public SounderControlUnit(byte[] bs) : base(bs) { }
        }

        /// <summary>
        /// Derives directly from FireDevice: any nonzero reading is OK and zero is Fault, so this
        /// kind never reports Alarm or PreAlarm.
        /// </summary>
        public class VoiceAnnunciator : FireDevice, OutputDevice
        {
            public const byte DeviceID = 10;
            public override Image DeviceImage { get { return Properties.Images.Voice; } }
            public override DeviceState State { get { return 0 == this.AnalogueValue0 ? DeviceState.Fault : DeviceState.OK; } }
            public int MaxOutputs { get { return 2; } }
            public VoiceAnnunciator(byte[] bs) : base(bs) { }
        }

        public class IoUnit : BinaryFireDevice, InputDevice, OutputDevice, IOType
        {
            public const byte DeviceID = 11;
            public override Image DeviceImage { get { return Properties.Images.IO3Channel; } }
            public override DeviceState State
            {
                get
                {
                    // The tests run in order, so a fault bit outranks an alarm bit; 0x07 covers
                    // the three channel-fault bits and 0x70 the three channel-alarm bits. For
                    // example, 0x98 has no fault bit but has 0x10 set, giving Alarm, while 0x99
                    // gives Fault.
                    if (0 == analogueValue0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x07) > 0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x70) > 0)
                        return DeviceState.Alarm;

                    // With no channel bit set, only exactly 0x88 is OK; 0x08 alone or 0x80 alone
                    // is a Fault.
                    if (analogueValue0 == 0x88)
                        return DeviceState.OK;

                    return DeviceState.Fault;
                }
            }

            public override String StatusText
            {
                get
                {
                    if (analogueValue0 == 0x88)
                        return Properties.Messages.DevStateOK;

                    // Bits 0x08 and 0x80 are inverted here: when they are clear, GlobalFault and
                    // GlobalAlarm are added. So 0x98 gives Flags then channel 1 alarm, and 0x00
                    // gives Flags, GlobalFault and GlobalAlarm.
                    var ss = new List<String>();
                    ss.Add(Properties.Messages.Flags);
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNFault, 1));
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNFault, 2));
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNFault, 3));
                    if ((analogueValue0 & 0x08) == 0)
                        ss.Add(Properties.Messages.GlobalFault);
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNAlarm, 1));
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNAlarm, 2));
                    if ((analogueValue0 & 0x40) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNAlarm, 3));
                    if ((analogueValue0 & 0x80) == 0)
                        ss.Add(Properties.Messages.GlobalAlarm);
                    return String.Join(" ", ss.ToArray());
                }
            }


            public int MaxInputs { get { return 3; } }
            public int MaxOutputs { get { return 3; } }
            /// <summary>
            /// FixedIOQty is overridden to false here and in TechnicalTimer; every other kind keeps
            /// whatever the base returns.
            /// </summary>
            public override bool FixedIOQty { get { return false; } }
            public IoUnit(byte[] bs) : base(bs) { }
        }

        public class ManualCallPoint : EnumeratingFireDevice, InputDevice, ICallPointType
        {
            public const byte DeviceID = 12;
            public override Image DeviceImage { get { return Properties.Images.MCP; } }

            public int MaxInputs { get { return 1; } }
            public ManualCallPoint(byte[] bs)
                : base(bs)
            {
                // 20 is the only OK reading and 80 the only Alarm reading; NonFireInput inherits
                // this map through its constructor chain.
                states[20] = DeviceState.OK;
                states[80] = DeviceState.Alarm;
            }
        }

        public class Repeater : BinaryFireDevice
        {
            /// <summary>
            /// Subtype codes matched exactly against the inherited SubType to choose an image.
            /// </summary>
            public const byte TYPE_LED = 1;
            public const byte TYPE_MIMIC = 2;
            public const byte TYPE_PANEL = 3;
            public const byte TYPE_UNKNOWN = 255;

            public const byte DeviceID = 13;

            public override Image DeviceImage
            {
                get
                {
                    // Any SubType not listed, including 0, gets the generic repeater image; the
                    // unknown image is kept for 255 only.
                    switch (SubType)
                    {
                        case TYPE_LED:
                            return Properties.Images.repeater_led;
                        case TYPE_MIMIC:
                            return Properties.Images.repeater_mimic;
                        case TYPE_PANEL:
                            return Properties.Images.repeater_panel;
                        case TYPE_UNKNOWN:
                            return Properties.Images.repeater_unknown;
                        default:
                            return Properties.Images.Repeater;
                    }
                }
            }

            public override DeviceState State
            {
                get
                {
                    // Alarm is checked first, so 0x40 wins over every other bit. OK needs 0x80 set
                    // and 0x08 clear: 0x80 is OK, 0x88 is Fault and 0xC8 is Alarm.
                    if ((analogueValue0 & 0x40) > 0)
                        return DeviceState.Alarm;
                    if ((analogueValue0 & 0x80) > 0 && (analogueValue0 & 0x08) == 0)
                        return DeviceState.OK;
                    return DeviceState.Fault;
                }
            }

            public override String StatusText
            {
                get
                {
                    // Zero gives the plain fault text. Otherwise each set bit adds a phrase after
                    // Flags, and 0x80 adds the OK phrase, so 0x84 gives Flags, MainsFault and the
                    // OK text.
                    if (0 == analogueValue0)
                        return Properties.Messages.DevStateFault;

                    var ss = new List<String>();
                    ss.Add(Properties.Messages.Flags);
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(Properties.Messages.WatchDogReset);
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(Properties.Messages.ChecksumError);
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(Properties.Messages.MainsFault);
                    if ((analogueValue0 & 0x08) > 0)
                        ss.Add(Properties.Messages.BatteryFault);
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(Properties.Messages.Reset);
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(Properties.Messages.Silence);
                    if ((analogueValue0 & 0x40) > 0)
                        ss.Add(Properties.Messages.Evacuate);
                    if ((analogueValue0 & 0x80) > 0)
                        ss.Add(Properties.Messages.DevStateOK);

                    return String.Join(" ", ss.ToArray());
                }
            }

            public Repeater(byte[] bs)
                : base(bs)
            {
            }
        }

        public class ZoneMonitorUnit : BinaryFireDevice, InputDevice, OutputDevice, IOType, ZMUType
        {
            public const byte DeviceID = 14;
            public override Image DeviceImage { get { return Properties.Images.ZMU; } }

            public override DeviceState State
            {
                get
                {
                    if (0 == analogueValue0)
                        return DeviceState.Fault;

                    // 0x47 covers bits 0x01, 0x02, 0x04 and 0x40, so the mains bit counts as a
                    // fault, and 0x30 covers the two alarm bits. Faults outrank alarms: 0xA8 gives
                    // Alarm, while 0xE8 has 0x40 set and gives Fault.
                    if ((analogueValue0 & 0x47) > 0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x30) > 0)
                        return DeviceState.Alarm;

                    if (analogueValue0 == 0x88)
                        return DeviceState.OK;

                    return DeviceState.Fault;
                }
            }

            public override String StatusText
            {
                get
                {
                    if (analogueValue0 == 0x88)
                        return Properties.Messages.DevStateOK;

                    // Bits 0x08 and 0x80 are inverted as in IoUnit: 0xA8 gives Flags then
                    // DetectorAlarm, while 0x28 also adds GlobalAlarm because 0x80 is clear.
                    var ss = new List<String>();
                    ss.Add(Properties.Messages.Flags);
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(Properties.Messages.McpFault);
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(Properties.Messages.DetectorFault);
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(Properties.Messages.SounderFault);
                    if ((analogueValue0 & 0x08) == 0)
                        ss.Add(Properties.Messages.GlobalFault);
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(Properties.Messages.McpAlarm);
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(Properties.Messages.DetectorAlarm);
                    if ((analogueValue0 & 0x40) > 0)
                        ss.Add(Properties.Messages.MainsFault);
                    if ((analogueValue0 & 0x80) == 0)
                        ss.Add(Properties.Messages.GlobalAlarm);
                    return String.Join(" ", ss.ToArray());
                }
            }
            public int MaxInputs { get { return 2; } }
            public int MaxOutputs { get { return 1; } }
            /// <summary>
            /// Virtual, so a subclass can supply its own list. A new array is built on every read,
            /// so a caller can change the result without affecting later reads.
            /// </summary>
            public virtual String[] SupportedProducts
            {
                get
                {
                    return new String[] { "FXN521", "FXN523", "FXN524", "FXN525", "FXN526", "FXN622", "UCPD_2W", "UCPT_2W", "UCHT_2W", "UCHTI_2W", "UCHR_2W", "UCHRI_2W" };
                }
            }

            public ZoneMonitorUnit(byte[] bs) : base(bs) { }
        }

        public class BeamDetector : EnumeratingFireDevice, InputDevice
        {
            public const byte DeviceID = 15;
            public override Image DeviceImage { get { return Properties.Images.Beam; } }

            public override string StatusText
            {
                get
                {
                    // Gives 19, 20 and 21 separate texts, although State maps all three to OK;
                    // likewise 4, 5 and 6 each get their own text while State calls each of them a
                    // Fault.
                    switch (analogueValue0)
                    {
                        case 4:
                            return Properties.Messages.BeamSettleFail;
                        case 5:
                            return Properties.Messages.BeamObscured;
                        case 6:
                            return Properties.Messages.AgcExceeded;
                        case 19:
                            return Properties.Messages.AgcDecrease;
                        case 20:
                            return Properties.Messages.DevStateOK;
                        case 21:
                            return Properties.Messages.AgcIncrease;
                        case 55:
                            return Properties.Messages.DevStatePreAlarm;
                        case 60:
                            return Properties.Messages.DevStateAlarm;
                        default:
                            return Properties.Messages.DevStateFault;
                    }
                }
            }

            public int MaxInputs { get { return 1; } }

            public BeamDetector(byte[] bs)
                : base(bs)
            {
                // Mapping 4, 5 and 6 to Fault gives the same result a missing key would. 55 and 60
                // are the only PreAlarm and Alarm readings, so 56 through 59 read as Fault.
                states[4] = DeviceState.Fault;
                states[5] = DeviceState.Fault;
                states[6] = DeviceState.Fault;
                states[19] = DeviceState.OK;
                states[20] = DeviceState.OK;
                states[21] = DeviceState.OK;
                states[55] = DeviceState.PreAlarm;
                states[60] = DeviceState.Alarm;
            }
        }

        public class EmergencyLightingModule : FireDevice, OutputDevice
        {
            public const byte DeviceID = 18;
            public override Image DeviceImage { get { return Properties.Images.Lighting; } }
            public override DeviceState State { get { throw new Exception("The method or operation is not implemented."); } }
            public int MaxOutputs { get { return 1; } }

            public EmergencyLightingModule(byte[] bs) : base(bs) { }
        }

        public class ThirdParty_4to20ma : EnumeratingFireDevice, InputDevice, OutputDevice, IOType
        {
            public const byte DeviceID = 19;
            public override Image DeviceImage { get { return Properties.Images.i420ma; } }
            public override string StatusText
            {
                get
                {
                    // Each reading is a single bit: 0x01 is OK, 0x02 and 0x04 are the first and
                    // second pre-alarm, and 0x08 is Alarm. Combined or other values, such as 0x03
                    // or 0x00, fall to the fault text here and to Fault in State.
                    switch (analogueValue0)
                    {
                        case 0x01:
                            return Properties.Messages.DevStateOK;
                        case 0x02:
                            return string.Format(Properties.Messages.DevStatePreAlarmN, 1);
                        case 0x04:
                            return string.Format(Properties.Messages.DevStatePreAlarmN, 2);
                        case 0x08:
                            return Properties.Messages.DevStateAlarm;
                        default:
                            return Properties.Messages.DevStateFault;
                    }
                }
            }

            public int MaxInputs { get { return 1; } }
            public int MaxOutputs { get { return 3; } }
            public ThirdParty_4to20ma(byte[] bs)
                : base(bs)
            {
                states[0x01] = DeviceState.OK;
                states[0x02] = DeviceState.PreAlarm;
                states[0x04] = DeviceState.PreAlarm;
                states[0x08] = DeviceState.Alarm;
            }
        }

        public class ThirdParty_SP40S : FireDevice, InputDevice, OutputDevice, IOType
        {
            public const byte DeviceID = 20;
            public override Image DeviceImage { get { return Properties.Images.iSP40S; } }
            public override DeviceState State
            {
                get
                {
                    // Unlike the other flag kinds, zero means OK here. Any alarm bit in 0x70 gives
                    // Alarm even when fault bits are also set, so 0x11 is Alarm. Every other
                    // nonzero value gives Fault, including fault bits alone or bit 0x08 or 0x80.
                    if (0 == analogueValue0)
                        return DeviceState.OK;
                    if ((analogueValue0 & 0x70) > 0)
                        return DeviceState.Alarm;
                    return DeviceState.Fault;
                }
            }
            public override string StatusText
            {
                get
                {
                    // No bits are inverted here: only set bits add phrases, so 0x80 alone gives
                    // just the Flags phrase.
                    if (0 == analogueValue0)
                        return Properties.Messages.DevStateOK;

                    var ss = new List<String>();
                    ss.Add(Properties.Messages.Flags);
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNFault, 1));
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNFault, 2));
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNFault, 3));
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNAlarm, 1));
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNAlarm, 2));
                    if ((analogueValue0 & 0x40) > 0)
                        ss.Add(string.Format(Properties.Messages.ChannelNAlarm, 3));
                    return String.Join(" ", ss.ToArray());
                }
            }
            public int MaxInputs { get { return 1; } }
            public int MaxOutputs { get { return 1; } }
            public ThirdParty_SP40S(byte[] bs) : base(bs) { }
        }

        /// <summary>
        /// Same state masks and status text as ZoneMonitorUnit, but it derives from FireDevice
        /// directly, so it does not get BinaryFireDevice's hex display overrides.
        /// </summary>
        public class TechnicalInput : FireDevice, InputDevice
        {
            public const byte DeviceID = 22;
            public override Image DeviceImage { get { return Properties.Images.Input; } }

            public override DeviceState State
            {
                get
                {
                    if (0 == analogueValue0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x47) > 0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x30) > 0)
                        return DeviceState.Alarm;

                    if (analogueValue0 == 0x88)
                        return DeviceState.OK;

                    return DeviceState.Fault;
                }
            }

            public override String StatusText
            {
                get
                {
                    if (analogueValue0 == 0x88)
                        return Properties.Messages.DevStateOK;

                    var ss = new List<String>();
                    ss.Add(Properties.Messages.Flags);
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(Properties.Messages.McpFault);
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(Properties.Messages.DetectorFault);
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(Properties.Messages.SounderFault);
                    if ((analogueValue0 & 0x08) == 0)
                        ss.Add(Properties.Messages.GlobalFault);
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(Properties.Messages.McpAlarm);
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(Properties.Messages.DetectorAlarm);
                    if ((analogueValue0 & 0x40) > 0)
                        ss.Add(Properties.Messages.MainsFault);
                    if ((analogueValue0 & 0x80) == 0)
                        ss.Add(Properties.Messages.GlobalAlarm);
                    return String.Join(" ", ss.ToArray());
                }
            }

            public int MaxInputs { get { return 1; } }

            public TechnicalInput(byte[] bs) : base(bs) { }
        }

        /// <summary>
        /// Same masks and status text as ZoneMonitorUnit, with three inputs and three outputs and
        /// FixedIOQty set to false.
        /// </summary>
        public class TechnicalTimer : FireDevice, InputDevice, OutputDevice, IOType
        {
            public const byte DeviceID = 23;
            public override Image DeviceImage { get { return Properties.Images.Timer; } }

            public override DeviceState State
            {
                get
                {
                    if (0 == analogueValue0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x47) > 0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x30) > 0)
                        return DeviceState.Alarm;

                    if (analogueValue0 == 0x88)
                        return DeviceState.OK;

                    return DeviceState.Fault;
                }
            }

            public override String StatusText
            {
                get
                {
                    if (analogueValue0 == 0x88)
                        return Properties.Messages.DevStateOK;

                    var ss = new List<String>();
                    ss.Add(Properties.Messages.Flags);
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(Properties.Messages.McpFault);
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(Properties.Messages.DetectorFault);
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(Properties.Messages.SounderFault);
                    if ((analogueValue0 & 0x08) == 0)
                        ss.Add(Properties.Messages.GlobalFault);
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(Properties.Messages.McpAlarm);
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(Properties.Messages.DetectorAlarm);
                    if ((analogueValue0 & 0x40) > 0)
                        ss.Add(Properties.Messages.MainsFault);
                    if ((analogueValue0 & 0x80) == 0)
                        ss.Add(Properties.Messages.GlobalAlarm);
                    return String.Join(" ", ss.ToArray());
                }
            }

            public int MaxInputs { get { return 3; } }
            public int MaxOutputs { get { return 3; } }

            public override bool FixedIOQty { get { return false; } }

            public TechnicalTimer(byte[] bs)
                : base(bs)
            {
            }
        }

        /// <summary>
        /// Inherits ManualCallPoint's value map and MaxInputs. Its DeviceID constant hides the base
        /// one, so NonFireInput.DeviceID is 24 while ManualCallPoint.DeviceID stays 12.
        /// </summary>
        public class NonFireInput : ManualCallPoint, InputDevice
        {
            public const byte DeviceID = 24;
            public override Image DeviceImage { get { return Properties.Images.NonFire; } }

            public NonFireInput(byte[] bs) : base(bs) { }
        }

        /// <summary>
        /// Same 20-OK and 80-Alarm map as ManualCallPoint, but without ICallPointType.
        /// </summary>
        public class SupervisorInterface : EnumeratingFireDevice, InputDevice
        {
            public const byte DeviceID = 25;
            public override Image DeviceImage { get { return Properties.Images.SupervisorInterface; } }

            public int MaxInputs { get { return 1; } }
            public SupervisorInterface(byte[] bs)
                : base(bs)
            {
                states[20] = DeviceState.OK;
                states[80] = DeviceState.Alarm;
            }
        }

        /// <summary>
        /// Any nonzero reading is OK and zero is Fault.
        /// </summary>
        public class AssociatedController : FireDevice
        {
            public const byte DeviceID = 21;
            public override Image DeviceImage { get { return Properties.Images.Associated; } }
            public override DeviceState State
            {
                get
                {
                    if (0 == analogueValue0)
                        return DeviceState.Fault;
                    return DeviceState.OK;
                }
            }

            public override string StatusText
            {
                get
                {
                    // Passes the raw reading as argument 0 of the PanelNumber format instead of
                    // choosing a state phrase, so a reading of 3 fills the placeholder with 3.
                    return String.Format(Properties.Messages.PanelNumber, analogueValue0);
                }
            }

            /// <summary>
            /// AssociatedController is the kind here that overrides UploadCauseAndEffect, and it
            /// returns false.
            /// </summary>
            public override bool UploadCauseAndEffect
            {
                get
                {
                    return false;
                }
            }

            public AssociatedController(byte[] bs)
                : base(bs)
            {
            }
        }

        /// <summary>
        /// Same value map, outputs and status text as Sounder: 20 OK, 30 pulsing and 40 continuous,
        /// with 30 and 40 both counted as Alarm.
        /// </summary>
        public class ChineeseOutput : EnumeratingFireDevice, OutputDevice, SounderType
        {
            public const byte DeviceID = 26;
            public override Image DeviceImage { get { return Properties.Images.ChineseOutput; } }

            public override string StatusText
            {
                get
                {
                    if (analogueValue0 == 20)
                        return Properties.Messages.DevStateOK;
                    if (analogueValue0 == 30)
                        return Properties.Messages.DevStatePulsing;
                    if (analogueValue0 == 40)
                        return Properties.Messages.DevStateContinuous;

                    return Properties.Messages.DevStateFault;
                }
            }

            public int MaxOutputs { get { return 1; } }
            public ChineeseOutput(byte[] bs)
                : base(bs)
            {
                states[20] = DeviceState.OK;
                states[30] = DeviceState.Alarm;
                states[40] = DeviceState.Alarm;
            }
        }

        /// <summary>
        /// Same 20-OK and 80-Alarm map as ManualCallPoint, and it also carries ICallPointType.
        /// </summary>
        public class MCIMInput : EnumeratingFireDevice, InputDevice, ICallPointType
        {
            public const byte DeviceID = 27;
            public override Image DeviceImage { get { return Properties.Images.MCIM; } }

            public int MaxInputs { get { return 1; } }
            public MCIMInput(byte[] bs)
                : base(bs)
            {
                states[20] = DeviceState.OK;
                states[80] = DeviceState.Alarm;
            }
        }

        /// <summary>
        /// Same masks and status text as ZoneMonitorUnit: 0x47 is Fault, 0x30 is Alarm, and only
        /// exactly 0x88 is OK.
        /// </summary>
        public class RFHybrid : BinaryFireDevice, InputDevice, OutputDevice, IOType
        {
            public const byte DeviceID = 17;
            public override Image DeviceImage { get { return Properties.Images.RFHybrid; } }
            public override DeviceState State
            {
                get
                {
                    if (0 == analogueValue0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x47) > 0)
                        return DeviceState.Fault;

                    if ((analogueValue0 & 0x30) > 0)
                        return DeviceState.Alarm;

                    if (analogueValue0 == 0x88)
                        return DeviceState.OK;

                    return DeviceState.Fault;
                }
            }

            public override String StatusText
            {
                get
                {
                    if (analogueValue0 == 0x88)
                        return Properties.Messages.DevStateOK;

                    var ss = new List<String>();
                    ss.Add(Properties.Messages.Flags);
                    if ((analogueValue0 & 0x01) > 0)
                        ss.Add(Properties.Messages.McpFault);
                    if ((analogueValue0 & 0x02) > 0)
                        ss.Add(Properties.Messages.DetectorFault);
                    if ((analogueValue0 & 0x04) > 0)
                        ss.Add(Properties.Messages.SounderFault);
                    if ((analogueValue0 & 0x08) == 0)
                        ss.Add(Properties.Messages.GlobalFault);
                    if ((analogueValue0 & 0x10) > 0)
                        ss.Add(Properties.Messages.McpAlarm);
                    if ((analogueValue0 & 0x20) > 0)
                        ss.Add(Properties.Messages.DetectorAlarm);
                    if ((analogueValue0 & 0x40) > 0)
                        ss.Add(Properties.Messages.MainsFault);
                    if ((analogueValue0 & 0x80) == 0)
                        ss.Add(Properties.Messages.GlobalAlarm);
                    return String.Join(" ", ss.ToArray());
                }
            }


            public int MaxInputs { get { return 2; } }
            public int MaxOutputs { get { return 1; } }
            public RFHybrid(byte[] bs) : base(bs) { }
        }

        /// <summary>
        /// State is OK whatever the reading, so the generic status text is always the OK phrase
        /// unless a base override changes it.
        /// </summary>
        public class ReservedDevice : FireDevice, IReservedType
        {
            public const byte DeviceID = 254;
            public override Image DeviceImage { get { return Properties.Images.Reserved; } }
            public override DeviceState State { get { return DeviceState.OK; } }
            public ReservedDevice(byte[] bs) : base(bs) { }
        }

        /// <summary>
        /// Band-based like the detectors above, with one output added to the inherited single
        /// input.
        /// </summary>
        public class OptoSounder : AnalogueFireDevice, InputDevice, OutputDevice, SounderType
        {
            public const byte DeviceID = 32;
            public override Image DeviceImage { get { return Properties.Images.Opto_Sounder; } }
            public int MaxOutputs { get { return 1; } }
            public OptoSounder(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class OptoHeatSounder : AnalogueFireDevice, InputDevice, OutputDevice, SounderType
        {
            public const byte DeviceID = 33;
            public override Image DeviceImage { get { return Properties.Images.OptoHeat_Sounder; } }
            public int MaxOutputs { get { return 1; } }
            public OptoHeatSounder(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class HeatA1RSounder : AnalogueFireDevice, InputDevice, OutputDevice, SounderType
        {
            public const byte DeviceID = 34;
            public override Image DeviceImage { get { return Properties.Images.HeatA1R_Sounder; } }
            public int MaxOutputs { get { return 1; } }
            public HeatA1RSounder(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        public class HeatBSSounder : AnalogueFireDevice, InputDevice, OutputDevice, SounderType
        {
            public const byte DeviceID = 35;
            public override Image DeviceImage { get { return Properties.Images.HeatBS_Sounder; } }
            public int MaxOutputs { get { return 1; } }
            /// <summary>
            /// Uses bands 10–49, 50–59 and 60–255, not the 1–66, 67–76 and 77–255 bands of
            /// HeatDetectorBS, so a reading of 55 gives PreAlarm here but OK there.
            /// </summary>
            public HeatBSSounder(byte[] bs) : base(bs, new ByteRange(10, 49), new ByteRange(50, 59), new ByteRange(60, 255)) { }
        }

        /// <summary>
        /// DeviceID 0xC9 is 201; any nonzero reading is OK and zero is Fault.
        /// </summary>
        public class RFBooster : FireDevice, IBoosterType
        {
            public const byte DeviceID = 0xC9;
            public override Image DeviceImage { get { return Properties.Images.Antenna; } }
            public override DeviceState State
            {
                get
                {
                    if (0 == this.AnalogueValue0)
                        return DeviceState.Fault;
                    return DeviceState.OK;
                }
            }
            public RFBooster(byte[] bs) : base(bs) { }
        }

        public class RFHybridBridge : FireDevice, IInterceptLoopAdditions
        {
            public const byte DeviceID = 43;
            public override Image DeviceImage { get { return Properties.Images.Antenna; } }
            public override DeviceState State
            {
                get
                {
                    if (0 == this.AnalogueValue0)
                        return DeviceState.Fault;
                    return DeviceState.OK;
                }
            }
            public RFHybridBridge(byte[] bs) : base(bs) { }
            /// <summary>
            /// Runs before a device is placed at newAddr. For each loop device whose parent is in
            /// the loop with type 43, this class's DeviceID, the address just above that device is
            /// blocked; for example, a child at address 10 under a type-43 parent blocks 11. A
            /// device whose parent is not in the loop blocks nothing.
            /// </summary>
            public void BeforeAddDeviceToLoop(LoopContents loop, byte newAddr, byte newType)
            {
                var pl = new List<int>();
                foreach (var ld in loop.Values)
                    if (loop.ContainsKey(ld.Parent) && loop[ld.Parent].Type == 43)
                        pl.Add(ld.Address + 1);
                // Throwing BlockedAddress stops the addition, and the exception's text is the
                // localized BlockedAddress message.
                if (pl.Contains(newAddr))
                    throw new BlockedAddress();
            }

            /// <summary>
            /// Derives from InvalidOperationException, so callers that catch that type also catch
            /// it; Message is overridden to read the resource instead of being passed to the base
            /// constructor.
            /// </summary>
            public class BlockedAddress : System.InvalidOperationException
            {
                public override string Message { get { return Properties.Messages.BlockedAddress; } }
                public BlockedAddress() { }
            }
        }

        /// <summary>
        /// These lighting kinds reuse the DeviceID numbers 1 to 6 that OpticalDetector through
        /// HeatDetectorCS also use, so the constant alone does not identify a single class across
        /// both families.
        /// </summary>
        public class SCAEL : LightingDeviceVoltage
        {
            public const byte DeviceID = 0x01;
            public override Image DeviceImage { get { return Properties.Images.SCAEL; } }
            public SCAEL(byte[] bs) : base(bs) { }
        }
        public class LED : LightingDeviceVoltage
        {
            public const byte DeviceID = 0x04;
            public override Image DeviceImage { get { return Properties.Images.LED; } }
            public LED(byte[] bs) : base(bs) { }
        }
        public class LeadAcid6v : LightingDeviceVoltage
        {
            public const byte DeviceID = 0x02;
            public override Image DeviceImage { get { return Properties.Images.LeadAcid6v; } }
            public LeadAcid6v(byte[] bs) : base(bs) { }
        }
        public class LeadAcid12v : LightingDeviceVoltage
        {
            public const byte DeviceID = 0x03;
            public override Image DeviceImage { get { return Properties.Images.LeadAcid12v; } }
            public LeadAcid12v(byte[] bs) : base(bs) { }
        }
        public class SCAELRELAY : LightingDeviceVoltage
        {
            public const byte DeviceID = 0x05;
            /// <summary>
            /// Shows the same image as SCAEL, as SCAELPHOTOCELL does.
            /// </summary>
            public override Image DeviceImage { get { return Properties.Images.SCAEL; } }
            public SCAELRELAY(byte[] bs) : base(bs) { }
        }
        public class SCAELPHOTOCELL : LightingDeviceVoltage
        {
            public const byte DeviceID = 0x06;
            public override Image DeviceImage { get { return Properties.Images.SCAEL; } }
            public SCAELPHOTOCELL(byte[] bs) : base(bs) { }
        }

        /// <summary>
        /// Inclusive byte band: State counts a reading equal to min or max as inside. The fields
        /// are public and mutable, and a band whose min is above its max contains nothing.
        /// </summary>
        public class ByteRange
        {
            public byte min, max;
            public ByteRange(byte min, byte max) { this.min = min; this.max = max; }
        }
    }
}
