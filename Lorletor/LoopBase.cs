/*
 * Models the devices on a fire-alarm-style loop and the connector that talks to the loop hardware.
 * Devices are built from a four-byte record (address, type, two analogue values) by Create. Create
 * finds, by reflection, a subclass of a given base class whose constant DeviceID equals the type
 * byte. It caches that subclass's byte[] constructor per base class and falls back to
 * UnknownDevice when nothing matches. Writing an analogue value re-reads the subclass's State and
 * may raise StateChanged. TestLED is routed through the owning Loop, and LoopConnector holds the
 * device list and dual-address set that concrete connectors fill and expose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using Lorletor.Utils;
using Lorletor.LoopBase.Properties;

namespace Lorletor
{
    // ----------------------------------------------------------------------
    // --- Class Device - The base class from which all device types are defined

    public abstract class Device
    {
        //---- enum DeviceState

        public enum DeviceState
        {
            OK = 0,
            Fault = 1,
            PreAlarm = 2,
            Alarm = 3,
            Default = 4
        }

        //---- delegate StateChange

        public delegate void StateChange(Device device);

        public interface IInterceptLoopRemovals
        {
            void BeforeRemoveDeviceFromLoop(LoopContents loop, byte removeAddr, byte removeType);
        }

        public interface IInterceptLoopAdditions
        {
            void BeforeAddDeviceToLoop(LoopContents loop, byte newAddr, byte newType);
        }

        public interface InputDevice
        {
            bool FixedIOQty { get; }
            int MaxInputs { get; }
        }

        public interface OutputDevice
        {
            bool FixedIOQty { get; }
            int MaxOutputs { get; }
        }

        // Kinds of device, tested with 'is'.
        public interface SounderType { }
        public interface IOType { }
        public interface ZMUType { }
        public interface ICallPointType { }
        public interface IReservedType { }
        public interface IBoosterType { }

        /// <summary>
        /// Immutable record of one loop position: address, type and parent bytes, all fixed at
        /// construction.
        /// </summary>
        public class LoopDeviceData
        {
            public readonly byte Address;
            public readonly byte Type;
            public readonly byte Parent;

            public LoopDeviceData(byte a, byte t, byte p)
            {
                Address = a;
                Type = t;
                Parent = p;
            }
        }

        public class LoopContents : Dictionary<byte, LoopDeviceData>
        {
        }
        
        public delegate void LEDChange(Device device);

        //---- variables

        protected byte analogueValue0;
        protected byte analogueValue1;
        protected bool testLED;

        public byte SubType;

        public readonly byte TypeID;
        public byte Address;
        public StateChange StateChanged;
        public LEDChange LEDChanged;

        /// <summary>
        /// Connector this device belongs to; TestLED only works when it is set and implements
        /// ISupportTestLED.
        /// </summary>
        public LoopConnector Loop;

        //---- properties

        public byte AnalogueValue0
        {
            get
            {
                return analogueValue0;
            }
            set
            {
                try
                {
                    // State is read before and after the store so a change can be detected; it is
                    // abstract, and if a subclass throws NotImplementedException the catch below
                    // still stores the value but raises no events.
                    DeviceState oldState = State;
                    byte oldValue = analogueValue0;

                    analogueValue0 = value;

                    // Notifies on any state change, and also on any write over a previous value of
                    // 0, even when the new value is 0 too; so the first write after Create (which
                    // zero-fills the analogue bytes) always notifies.
                    if ((State != oldState) || (oldValue == 0))
                        if (StateChanged != null)
                            StateChanged(this);

                    // A zero reading clears the local test LED flag without telling the Loop;
                    // LEDChanged fires only if the flag was on.
                    if (analogueValue0 == 0)
                    {
                        bool oldTestLed = testLED;
                        testLED = false;

                        if ((LEDChanged != null) && (testLED != oldTestLed))
                            LEDChanged(this);
                    }
                }
                catch (NotImplementedException) // Unknown device type
                {
                    analogueValue0 = value;
                }
            }
        }

        public byte AnalogueValue1
        {
            get
            {
                return analogueValue1;
            }
            set
            {
                try
                {
                    // Same logic as AnalogueValue0 applied to the second value; both values clear
                    // the same shared testLED flag.
                    DeviceState oldState = State;
                    byte oldValue = analogueValue1;

                    analogueValue1 = value;

                    if ((State != oldState) || (oldValue == 0))
                        if (StateChanged != null)
                            StateChanged(this);

                    if (analogueValue1 == 0)
                    {
                        bool oldTestLed = testLED;
                        testLED = false;

                        if ((LEDChanged != null) && (testLED != oldTestLed))
                            LEDChanged(this);
                    }
                }
                catch (NotImplementedException) // Unknown device type
                {
                    analogueValue1 = value;
                }
            }
        }

        public bool TestLED
        {
            get
            {
                return testLED;
            }
            set
            {
                // Without a loop that supports test LEDs the set is ignored entirely and the flag
                // keeps its old value; otherwise the hardware command is sent before the local
                // flag and event are updated.
                if ((Loop != null) && (Loop is LoopConnector.ISupportTestLED))
                {
                    (Loop as LoopConnector.ISupportTestLED).TestLED(Address, value);

                    bool oldTestLed = testLED;
                    testLED = value;

                    if ((LEDChanged != null) && (testLED != oldTestLed))
                        LEDChanged(this);
                }
            }
        }

        public virtual bool FixedIOQty
        {
            get
            {
                return true;
            }
        }

        public virtual bool UploadCauseAndEffect
        {
            get
            {
                return true;
            }
        }

        public abstract string StatusText
        {
            get;
        }

        public abstract string DeviceTypeName
        {
            get;
        }

        /// <summary>
        /// Base version copies nothing; subclasses decide which settings transfer.
        /// </summary>
        public virtual void CopySettingsTo(Device device)
        {
        }

        //---- virtual property

        public virtual string AnalogueValue0Display
        {
            get
            {
                return analogueValue0.ToString();
            }
        }

        public virtual string AnalogueValue1Display
        {
            get
            {
                return analogueValue1.ToString();
            }
        }

        public abstract Image DeviceImage
        {
            get;
        }

        public abstract DeviceState State
        {
            get;
        }

        //---- construtor

        protected Device(byte[] bs)
        {
            // Needs at least four bytes: address, type, analogue value 0, analogue value 1.
            Address = bs[0];

            // A type byte of 0 means "use the class's own id": TypeID is read from the public
            // constant DeviceID field, and if that field is missing or not a byte the exception is
            // swallowed and TypeID stays 0.
            if (bs[1] == 0)
            {
                try
                {
                    TypeID = (byte)GetType().GetField("DeviceID").GetRawConstantValue();    
                }
                catch
                {

                }
            }
            else
            {
                TypeID = bs[1];
            }


            // Fields are set directly, so construction raises no StateChanged or LEDChanged.
            analogueValue0 = bs[2];
            analogueValue1 = bs[3];
        }

        /// <summary>
        /// Shared static cache: for each base class, type byte to the constructor taking byte[]. A
        /// type resolved to UnknownDevice is cached too, so later lookups of that byte skip the
        /// reflection scan.
        /// </summary>
        protected static Dictionary<Type, Dictionary<byte, ConstructorInfo>> allDevices =
            new Dictionary<Type, Dictionary<byte, ConstructorInfo>>();

        public static Device Create(byte type, Type baseClass)
        {
            return Create(type, 0, baseClass);
        }

        public static Device Create(byte type, byte address, Type baseClass)
        {
            // Analogue bytes are left at 0, e.g. Create(5, 3, cls) yields address 3, type 5, both
            // values 0.
            byte[] bs = new byte[4];
            bs[0] = address;
            bs[1] = type;

            return Create(bs, baseClass);
        }

        public static Device Create(byte[] bs, Type baseClass)
        {
            // Extra bytes beyond the fourth are passed on to the constructor untouched.
            if (bs.Length < 4)
                throw new ArgumentException();

            if (!allDevices.ContainsKey(baseClass))
                allDevices[baseClass] = new Dictionary<byte, ConstructorInfo>();
            
            Dictionary<byte, ConstructorInfo> deviceList = allDevices[baseClass];

            // Cache hit: reuse the constructor found earlier for this base class and type byte.
            if (deviceList.ContainsKey(bs[1]))
            {
                ConstructorInfo ctor = deviceList[bs[1]];

                return ctor.Invoke(new object[] { bs }) as Device;
            }
            else
            {
                // Cache miss: scan for the matching subclass once, store its byte[] constructor,
                // then build through it.
                Type type = GetDeviceType(bs[1], baseClass);

                deviceList[bs[1]] = type.GetConstructor(new Type[] { typeof(byte[]) });

                return deviceList[bs[1]].Invoke(new object[] { bs }) as Device;
            }
        }

        public static Type GetDeviceType(byte typeid, Type baseClass)
        {
            // First type whose DeviceID constant matches wins; types without a byte-valued
            // DeviceID throw inside the try and are skipped.
            foreach (Type t in Reflection.ImplementorsOf(new Type[] { baseClass }))
            {
                try
                {
                	if ((byte)t.GetField("DeviceID").GetRawConstantValue() == typeid)
                		return t;
                }
                catch
                {

                }
            }

            // No match gives UnknownDevice, whose State is always Fault.
            return typeof(UnknownDevice);
        }

        public static Image Image(byte devid, byte subType, Type DeviceClass)
        {
            // Builds a throwaway device at address 0 only to ask its image for the given sub type;
            // it goes through the shared cache.
            Device dev = Create(devid, DeviceClass);
            dev.SubType = subType;
            return dev.DeviceImage;
        }

        public static Device CreateFromDeviceType(Type type)
        {
            // Bypasses the cache and DeviceID lookup; the all-zero record makes the constructor
            // take TypeID from the class's DeviceID constant.
            return type.GetConstructor(new Type[] { typeof(byte[]) }).Invoke(new object[] { new byte[4] }) as Device;
        }

        // ----------------------------------------------------------------------
        // --- Device - Unknown

        public class UnknownDevice : Device
        {
		    //---- construtor

            public UnknownDevice(byte[] bs) : base(bs)
            {
            }

		    //---- property implementations

            public override Image DeviceImage
            {
            	get
                {
                    return Images.Unknown;
            	}
            }

            public override DeviceState State
            {
            	get
                {
                    return DeviceState.Fault;
            	}
            }

            public override string StatusText
            {
            	get
                {
                    return "?";
            	}
            }

            public override string DeviceTypeName
            {
                get
                {
                    return Messages.UnknownDevice;
                }
            }
        }

        public class Missing : Device
        {
            /// <summary>
            /// Type byte 0 both selects this class in GetDeviceType and, in the constructor, sends
            /// TypeID to this same constant, so it stays 0.
            /// </summary>
            public const byte DeviceID = 0;

            public Missing(byte[] bs)
                : base(bs)
            {
            }

            public override Image DeviceImage
            {
                get
                {
                    return Images.Missing;
                }
            }

            public override DeviceState State
            {
                get
                {
                    return DeviceState.Fault;
                }
            }

            public override string StatusText
            {
                get
                {
                    return "?";
                }
            }

            public override string DeviceTypeName
            {
                get
                {
                    return Messages.Missing;
                }
            }
        }
    }

    // ----------------------------------------------------------------------
    // --- LoopConnector - LoopConnector Types Base Class

    public abstract class LoopConnector
    {
        /// <summary>
        /// Filled by concrete connectors; the Devices property hands out this same list, not a
        /// copy.
        /// </summary>
        protected List<Device> devices = new List<Device>();
        /// <summary>
        /// Addresses seen answering more than once; queried by DualAddress and emptied by
        /// ResetDualAddressFlag and xClearData.
        /// </summary>
        protected List<byte> dualAddresses = new List<byte>();

        public delegate void dualAddress(Device d);
        public dualAddress DualAddressFound;
        public Device.StateChange DeviceStateChanged;

        public enum CommDirection
        {
            Send = 0,
            Recv = 1
        }

        public delegate void delCommIoLogger(CommDirection dir, byte data);
        public delCommIoLogger CommIoLogger;

        public delegate void delEventLogger(string text);
        public delEventLogger EventLogger;

        public System.Windows.Forms.Form MainWindow;

        public interface ISupportAddressing
        {
            void RemoveAddresses();
            void SoftAddress();

            void PreAddress();
            void PreAddress(byte count);
        }

        /// <summary>
        /// Device.TestLED checks the connector for this interface before sending any LED command.
        /// </summary>
        public interface ISupportTestLED
        {
            List<Device> Devices { get; }
            int DeviceCount { get; }

            void TestLED(byte address, bool onOff);
        }

        public abstract bool Configured
        {
            get;
        }

        public abstract bool Connected
        {
            get;
        }

        public List<Device> Devices
        {
            get
            {
                return devices;
            }
        }

        public int DeviceCount
        {
            get
            {
                return devices.Count;
            }
        }

        public abstract string ConnectTarget
        {
            get;
        }

        public bool DualAddress(byte address)
        {
            return dualAddresses.Contains(address);
        }

        public void ResetDualAddressFlag()
        {
            // The hardware reset hook runs before the local list is cleared; the base hook does
            // nothing, so by default only local state resets.
            sendResetDualAddressFlag();

            dualAddresses.Clear();
        }

        protected virtual void sendResetDualAddressFlag()
        {
        }

        // construct/clear

        protected void xClearData()
        {
            // Drops all devices and dual addresses but leaves delegates, MainWindow and subclass
            // state alone.
            devices.Clear();
            dualAddresses.Clear();
        }

        public abstract Image Logo16x16
        {
            get;
        }

        public abstract Image Logo32x32
        {
            get;
        }

        public abstract Type DeviceClass
        {
            get;
        }

        // actions

        public abstract void Connect();
        public abstract void Disconnect();

        public abstract bool Configure();

        public abstract void ReadSettings();

        public abstract void PreAddressExisting();

        public abstract void ReadAnalogueValues();
    }
}
