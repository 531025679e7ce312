/*
 * Holds one panel's configuration as an object tree and moves it between XML, a relational
 * database and a panel on a serial port. The tree covers the panel, its loops, devices with
 * inputs, outputs and output stages, zones, zone groups, fan controllers and opaque panel data.
 * For XML, the keyed dictionaries are ignored by the serializer and exposed through array
 * properties whose setters rebuild them. Database load and save each run a fixed chain of select
 * or insert helpers keyed by the shared panelID, where later steps need rows, ids or objects made
 * by earlier ones. Serial download and upload run a fixed sequence of checksummed, acknowledged
 * packets in which early counts decide how many packets follow, later sections are framed as
 * numbered contexts, and a running CRC over accepted payloads can be compared at the end. Sanity
 * checking builds, by reflection, every check class derived from each component's check base and
 * sorts failures into error and warning lists.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Windows.Forms;
using Lorletor.Utils;
using Lorletor.LoopDevices;
using Data = System.Data;


namespace Lorletor.Panel.ConfigTransfer.UK
{
  /// <summary>
  /// Root of the configuration and the transfer job; the panel tree hangs off the panel field,
  /// while zones are kept here because they are shared across the panel's loops.
  /// </summary>
  public class PanelConfig : LongRunningTask, IAmCancellable, IAmCheckable
  {
    /// <summary>
    /// A numbered, named zone; Number is its key in PanelConfig.Zones, and device records point at
    /// it by that number.
    /// </summary>
    public class Zone : IAmCheckable
    {
      public byte   Number;
      public string Name;


      public override string ToString()
      {
        return string.Format(Properties.Resources.ZoneNameNumber, Name, Number);
      }


      /// <summary>
      /// Runs every subclass of CheckZone found in this assembly against this zone; each such class
      /// needs a public constructor taking exactly one Zone, because the constructor lookup is by
      /// that signature.
      /// </summary>
      public void SanityCheck(bool deMode, List<CheckBase> errors, List<CheckBase> warnings)
      {
        foreach (Type checkType in PanelConfig.Checks<CheckZone>())
        {
          // One fresh check object per zone, so the object placed in a failure list keeps the
          // state of the check that failed.
          CheckZone check = checkType.GetConstructor(new Type[]{ typeof(PanelConfig.Zone) }).Invoke(new object[] { this }) as CheckZone;
          try
          {
            // Failure is signalled by exception type: a warning exception puts the check in
            // warnings, an error exception puts it in errors, and any other exception leaves this
            // method.
            check.PerformCheck(deMode);
          }
          catch (CheckFailureWarning)
          {
            warnings.Add(check);
          }
          catch (CheckFailureError)
          {
            errors.Add(check);
          }
        }
      }
    }


    /// <summary>
    /// A numbered group of zone references; the panel keeps these in a fixed 250-slot array where
    /// slot index equals Number minus one.
    /// </summary>
    public class ZoneGroup : IAmCheckable
    {
      /// <summary>
      /// Database key when loaded from the database; groups built from serial data or created as
      /// placeholders use -1, and the insert code ignores this value.
      /// </summary>
      public int                ZoneGroupID;
      public int                Number;

      /// <summary>
      /// Each entry names a zone by panel address and zone number; the default form is a single
      /// entry with panel address 0 and the group's own number.
      /// </summary>
      public List<Entry>        Entries = new List<Entry>();


      public override string ToString()
      {
        return sToString(Number);
      }

      /// <summary>
      /// Static so callers can format a group label from a number alone, for example while
      /// reporting a slot that holds no object.
      /// </summary>
      public static string sToString(int Number)
      {
        return string.Format(Properties.Resources.ZoneGroupNumber, Number);
      }

      /// <summary>
      /// Same reflection-driven pattern as the zone check, using CheckZoneGroup subclasses with a
      /// constructor taking one ZoneGroup.
      /// </summary>
      public void SanityCheck(bool deMode, List<CheckBase> errors, List<CheckBase> warnings)
      {
        foreach (Type checkType in PanelConfig.Checks<CheckZoneGroup>())
        {
          CheckZoneGroup check = checkType.GetConstructor(new Type[] { typeof(PanelConfig.ZoneGroup) }).Invoke(new object[] { this }) as CheckZoneGroup;
          try
          {
            check.PerformCheck(deMode);
          }
          catch (CheckFailureWarning)
          {
            warnings.Add(check);
          }
          catch (CheckFailureError)
          {
            errors.Add(check);
          }
        }
      }

      /// <summary>
      /// One zone reference inside a group; ZoneGroupZoneID is the database key or -1 when the
      /// entry came from the panel.
      /// </summary>
      public class Entry
      {
        public int      ZoneGroupZoneID;
        public int      PanelAddress;
        public int      ZoneNumber;
      }
    }
    /// <summary>
    /// Length of Panel.ZoneGroups and the progress-bar size for the zone group context; group
    /// numbers 1 to 250 map to slots 0 to 249.
    /// </summary>
    public const int MAX_ZONEGROUP = 250;



    /// <summary>
    /// One addressed device on a loop, with its inputs and outputs keyed by sub-address.
    /// </summary>
    public class Device : IAmCheckable
    {
      /// <summary>
      /// Key of the device in its Loop.Devices dictionary; a later device with the same address
      /// replaces an earlier one.
      /// </summary>
      public byte                 Address;
      public byte                 ZoneAddress;
      /// <summary>
      /// Zone number as stored in the tree; serial download adds one to the raw byte, while the
      /// upload code writes this value as it is.
      /// </summary>
      public byte                 Zone;
      [XmlIgnore]
      public Loop                 Loop;
      public byte                 Type;
      /// <summary>
      /// Packed value: the database load puts sensitivity in the low bits and tone shifted left by
      /// four, for example sensitivity 3 and tone 2 give 0x23.
      /// </summary>
      public byte                 Data;
      public string               Text;
      /// <summary>
      /// Gates whether this device's inputs and outputs are sent to the panel, counted in the loop
      /// totals during database load, and sanity-checked.
      /// </summary>
      public bool                 Upload2Panel;

      [XmlArray("Inputs")]
      public Input[]              XInputs
      {
        get
        {
          Input[] res = new Input[Inputs.Count];
          Inputs.Values.CopyTo(res, 0);
          return res;
        }
        set
        {
          Inputs = new Dictionary<byte, Input>(value.Length);
          foreach (Input v in value)
            Inputs[v.Address] = v;
        }
      }
      [XmlArray("Outputs")]
      public Output[]             XOutputs
      {
        get
        {
          Output[] res = new Output[Outputs.Count];
          Outputs.Values.CopyTo(res, 0);
          return res;
        }
        set
        {
          Outputs = new Dictionary<byte, Output>(value.Length);
          foreach (Output v in value)
            Outputs[v.Address] = v;
        }
      }
      /// <summary>
      /// Database and serial loading key this dictionary by input sub-address.
      /// </summary>
      [XmlIgnore]
      public Dictionary<byte, Input>    Inputs = new Dictionary<byte, Input>();
      [XmlIgnore]
      public Dictionary<byte, Output>   Outputs = new Dictionary<byte, Output>();
      /// <summary>
      /// Null means the device has no RF serial; on the wire a set value is flagged by bit 0 of
      /// byte 38 and sent as three little-endian bytes.
      /// </summary>
      public System.Nullable<int>	    RFSerial;
      /// <summary>
      /// Null means none; serial download treats a zero byte as none, so a stored zero is not read
      /// back as a value.
      /// </summary>
      public System.Nullable<byte>	    SourceAddress;
      [XmlIgnore]
      public int                  ZonedDeviceID;


      public override string ToString()
      {
        // Reads Loop.Panel.Address, so this throws while Loop or its Panel is unset.
        return string.Format(Properties.Resources.PanelLoopAddressDevice, Loop.Panel.Address, Loop.Number, Address, Text);
      }


      /// <summary>
      /// Runs all CheckDevice subclasses; the owning loop calls this only for devices whose
      /// Upload2Panel flag is set.
      /// </summary>
      public void SanityCheck(bool deMode, List<CheckBase> errors, List<CheckBase> warnings)
      {
        foreach (System.Type checkType in PanelConfig.Checks<CheckDevice>())
        {
          CheckDevice check = checkType.GetConstructor(new System.Type[] { typeof(PanelConfig.Device) }).Invoke(new object[] { this }) as CheckDevice;
          try
          {
            check.PerformCheck(deMode);
          }
          catch (CheckFailureWarning)
          {
            warnings.Add(check);
          }
          catch (CheckFailureError)
          {
            errors.Add(check);
          }
        }
      }


      /// <summary>
      /// One input channel of a device; Loop and Address repeat the owner's position because the
      /// serial packet carries them.
      /// </summary>
      public class Input
      {
        public byte               Loop;
        public byte               Address;
        public byte               SubAddress;
        /// <summary>
        /// On the wire only the low nibble carries the trigger, so only trigger values up to 15
        /// survive a round trip.
        /// </summary>
        public TriggerType        Trigger;
        public bool               DayNight;
        public bool               NonLatching;
        /// <summary>
        /// Addresses or zones this input isolates; the isolate packet has room for eight entries at
        /// bytes 3 to 10, and zeros are dropped on download.
        /// </summary>
        [XmlArrayItem("Address")]public List<byte> IsolateList = new List<byte>();

        public override string ToString()
        {
          return string.Format(Properties.Resources.InputLoopAddressInputTrigger, Loop, Address, SubAddress, Trigger);
        }
      }


      /// <summary>
      /// One output channel of a device, described by a list of stages.
      /// </summary>
      public class Output
      {
        public byte                 Loop;
        public byte                 Address;
        public byte                 SubAddress;
        /// <summary>
        /// Counts allocated-address rows read for this output from the database; it is not
        /// serialized and is not read by the transfer code.
        /// </summary>
        [XmlIgnore]
        public byte                 StageCount;

        /// <summary>
        /// List position gives the stage number: index 0 is stage 1, both when saving and when the
        /// database load appends stage rows in stage order.
        /// </summary>
        public List<Stage>          Stages = new List<Stage>();


        public override string ToString()
        {
          // The description starts with the position, then gains one formatted clause per stage,
          // numbered from 1.
          string description = string.Format(Properties.Resources.OutputLoopAddressOutput, Loop, Address, SubAddress);

          int stage = 1;
          foreach (Stage stg in Stages)
          {
            description += string.Format(Properties.Resources.OutputStageDesc, stage, stg.Pulsing ? Properties.Resources.Pulsing : Properties.Resources.Continuous, stg.DoubleKnock ? Properties.Resources.DoubleKnock : string.Empty, stg.DelayDuration, stg.Coincidence ? Properties.Resources.Coincidence : string.Empty, stg.DelayOverride ? Properties.Resources.DelayOverrideNoSpace : string.Empty, stg.ListType);
            stage++;
          }
        
          return description;
        }


        /// <summary>
        /// One stage of an output's behaviour: timing flags, delay, pulse durations and the address
        /// list it acts on.
        /// </summary>
        public class Stage
        {
          public bool                 Pulsing;
          public bool                 DoubleKnock;
          public bool                 DelayDurationNonZero;
          public bool                 Coincidence;
          public bool                 DelayOverride;
          public AddressListType      ListType;
          /// <summary>
          /// Derived from Pulsing; the setter discards its value, so assigning Continuous has no
          /// effect and it always reads as the opposite of Pulsing.
          /// </summary>
          public bool                 Continuous { get { return !Pulsing; } set { } }
          private byte                _delayDuration;
          /// <summary>
          /// Reads as 0 unless DelayDurationNonZero is set, while the stored value is kept; setting
          /// 5 with the flag clear reads 0, and setting the flag later exposes 5.
          /// </summary>
          public byte                 DelayDuration { get { return (DelayDurationNonZero ? _delayDuration : (byte)0); } set { _delayDuration = value; } }
          /// <summary>
          /// Defaults to true; older panels take no value for it, and uploading to them is refused
          /// if any stage has it false.
          /// </summary>
          public bool                 T1T2Dependent = true;
          public byte                 OffDuration;
          public byte                 OnDuration;
          public bool                 ExcludeFromEvac;
          /// <summary>
          /// Targets of the stage; the serial packet carries up to 16 per stage, with 0 and 255
          /// treated as empty on download.
          /// </summary>
          public List<byte> Addresses = new List<byte>();
        }


        /// <summary>
        /// Flag values written into the low nibble of the stage's second byte; AnyZone2Devices is
        /// Zones plus Global, which is 0x09, and it is stored in the database as both the zone and
        /// global columns set.
        /// </summary>
        public enum AddressListType { Zones = 0x01, Panels = 0x02, Devices = 0x04, Global = 0x08, AnyZone2Devices = (Zones | Global) }
      }
    }


    /// <summary>
    /// One loop of a panel, holding its devices keyed by address and the packet counts the serial
    /// protocol needs.
    /// </summary>
    public class Loop : IAmCheckable
    {
      public byte                 Number;
      /// <summary>
      /// Device count from the serial loop packet or from the XML setter; upload instead sends
      /// Devices.Count.
      /// </summary>
      [XmlIgnore] public int      AddressCount;
      [XmlArray("Devices")]
      public Device[]              XAddresses
      {
        get
        {
          Device[] res = new Device[Devices.Count];
          Devices.Values.CopyTo(res, 0);
          return res;
        }
        set
        {
          Devices = new Dictionary<byte, Device>(value.Length);
          foreach (Device v in value)
            Devices[v.Address] = v;
          AddressCount = Devices.Count;
        }
      }
      [XmlIgnore]
      public Dictionary<byte, Device>   Devices;
      [XmlIgnore]
      public Panel                Panel;
      /// <summary>
      /// Number of input packets for this loop: from the loop packet on download, or counted during
      /// database load from inputs on devices marked Upload2Panel; the receiver reads exactly this
      /// many input packets in total.
      /// </summary>
      [XmlIgnore]
      public UInt16               Inputs;
      /// <summary>
      /// Number of isolate-list packets for this loop; the database load counts inputs whose
      /// trigger is an isolate type.
      /// </summary>
      [XmlIgnore]
      public UInt16               Isolates;
      /// <summary>
      /// Number of output packets for this loop, counted the same way as Inputs but from outputs on
      /// devices marked Upload2Panel.
      /// </summary>
      [XmlIgnore]
      public UInt16               Outputs;


      /// <summary>
      /// A loop always starts with its owning panel set; the loop's ToString and its devices'
      /// ToString rely on it.
      /// </summary>
      public Loop(Panel p)
      {
        this.Panel = p;
      }


      public override string ToString()
      {
        // Reads Devices.Count, so this needs Devices to be assigned.
        return string.Format(Properties.Resources.PanelLoopDevsInputsIsolatesOutputs, Panel.Address, Number, Devices.Count, Inputs, Isolates, Outputs);
      }


      /// <summary>
      /// Runs the loop's own checks first, then checks only the devices marked for upload, adding
      /// to the same two lists.
      /// </summary>
      public void SanityCheck(bool deMode, List<CheckBase> errors, List<CheckBase> warnings)
      {
        foreach (Type checkType in PanelConfig.Checks<CheckLoop>())
        {
          CheckLoop check = checkType.GetConstructor(new Type[] { typeof(PanelConfig.Loop) }).Invoke(new object[] { this }) as CheckLoop;
          try
          {
            check.PerformCheck(deMode);
          }
          catch (CheckFailureWarning)
          {
            warnings.Add(check);
          }
          catch (CheckFailureError)
          {
            errors.Add(check);
          }
        }

        foreach (Device device in Devices.Values)
        {
          if (device.Upload2Panel == true)
          {
            device.SanityCheck(deMode, errors, warnings);
          }
        }
      }
    }


    /// <summary>
    /// The panel itself: identity, timing, RF settings, loops, panel-level inputs and outputs,
    /// relays, NACs, fan controllers, zone groups and raw data parts.
    /// </summary>
    public class Panel : IAmCheckable
    {
      public byte                 Address;
      /// <summary>
      /// Highest panel address in the database at load time; sent to the panel at byte 49 of the
      /// attributes packet.
      /// </summary>
      public byte                 NetworkSize;
      /// <summary>
      /// Panel type; the database joins on it to choose supported device types and default panel
      /// outputs.
      /// </summary>
      public byte                 PanelTypeID = 1;
      public string               Name;
      [XmlIgnore] public int      LoopCount;
      /// <summary>
      /// Serialized only through XRFSerial as hexadecimal; on the wire it occupies three bytes, so
      /// only the low 24 bits are sent.
      /// </summary>
      [XmlIgnore] public int      RFSerial;
      public byte                 RFSystemID;
      public byte                 RFSystemFreq;
      public byte                 RFFreqCalibOff;
      public byte                 RFRSSICalibOff;
      /// <summary>
      /// Per-panel choice of how raw panel data is handled, stored as a byte in the database.
      /// </summary>
      public SendPanelDataMode    SendPanelData;
      [XmlElement("RFSerial")]
      public string XRFSerial
      {
        get
        {
          return this.RFSerial.ToString("X");
        }
        set
        {
          this.RFSerial = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }
      }
      [XmlIgnore]
      public TimeSpan             DayStart;
      [XmlElement("DayStart")]
      public string XDayStart
      {
        get
        {
          return this.DayStart.ToString();
        }
        set
        {
          this.DayStart = TimeSpan.Parse(value);
        }
      }
      [XmlIgnore]
      public TimeSpan             NightStart;
      [XmlElement("NightStart")]
      public string XNightStart
      {
        get
        {
          return this.NightStart.ToString();
        }
        set
        {
          this.NightStart = TimeSpan.Parse(value);
        }
      }

      [XmlArray("Loops")]
      public Loop[]               XLoops
      {
        get
        {
          Loop[] res = new Loop[Loops.Count];
          Loops.Values.CopyTo(res, 0);
          return res;
        }
        set
        {
          Loops = new Dictionary<byte, Loop>(value.Length);
          foreach (Loop v in value)
            Loops[v.Number] = v;
          LoopCount = Loops.Count;
        }
      }

      [XmlIgnore]
      public Dictionary<byte, Loop>   Loops = new Dictionary<byte,Loop>();

      /// <summary>
      /// Zone base address per panel address; the database load fills it from every panel row, and
      /// insert picks the entry matching this panel's address.
      /// </summary>
      public List<ZoneBaseAddress>    ZoneBaseAddresses = new List<ZoneBaseAddress>();

      /// <summary>
      /// An address and loop pair used by panel inputs and outputs; on the wire it is two
      /// consecutive bytes, address first.
      /// </summary>
      public class PanelAddress
      {
        public byte Address;
        public byte Loop;
      }

      /// <summary>
      /// Base address for one panel; the serial form is the panel address followed by BaseAddress
      /// as two little-endian bytes, so only values up to 65535 travel.
      /// </summary>
      public class ZoneBaseAddress
      {
        public byte PanelAddress;
        public int  BaseAddress;

        public override string ToString()
        {
          return string.Format(Properties.Resources.ZoneBaseAddressPanelNo, PanelAddress);
        }
      }

      /// <summary>
      /// Explicit numbering: FRE is 2 and AuxRelay 3, then FireBrigade1 restarts at 7 so Sounders
      /// is 12 and RFTransceiver 13; these numbers are the type ids sent and stored.
      /// </summary>
      public enum OutputTypeID { FPE = 1, FRE, AuxRelay, FireBrigade1 = 7, FireBrigade2, FaultRelay, Sounder1, Sounder2, Sounders, RFTransceiver}
      /// <summary>
      /// A panel-level output with stage-like flags, keyed in Panel.Outputs by its type id.
      /// </summary>
      public class PanelOutput
      {
        public OutputTypeID                 ID;
        /// <summary>
        /// Same rule as in a device stage: derived from Pulsing, and assignments are discarded.
        /// </summary>
        public bool                         Continuous { get { return !Pulsing; } set { } }
        public bool                         Pulsing;
        public bool                         DoubleKnock;
        public bool                         DelayDurationNonZero;
        private byte                        _delayDuration;
        /// <summary>
        /// Reads 0 unless DelayDurationNonZero is set; the wire form keeps only four bits of the
        /// delay.
        /// </summary>
        public byte                         DelayDuration { get { return (DelayDurationNonZero ? _delayDuration : (byte)0); } set { _delayDuration = value; } }
        public bool                         Coincidence;
        public bool                         DelayOverride;
        public PanelAddressListType         ListType;
        [XmlArrayItem("Address")]public List<PanelAddress> Addresses = new List<PanelAddress>();


        /// <summary>
        /// Uses the same flag values as the device stage list types for zones, devices and global.
        /// </summary>
        public enum               PanelAddressListType { Zones = 0x01, Devices = 0x04, Global = 0x08 }


        public override string ToString()
        {
          string description;
          description = string.Format(Properties.Resources.PanelOutputDesc, ID, Pulsing ? Properties.Resources.Pulsing : Properties.Resources.Continuous, DoubleKnock ? Properties.Resources.DoubleKnock : string.Empty, DelayDuration, Coincidence ? Properties.Resources.Coincidence : string.Empty, DelayOverride ? Properties.Resources.DelayOverrideNoSpace : string.Empty, ListType);
          return description;
        }
      }

      /// <summary>
      /// Numbering starts at 4; the database load adds 3 to the stored input type id, so stored id
      /// 1 becomes Input1.
      /// </summary>
      public enum InputTypeID { Input1 = 4, Input2, Input3 }
      /// <summary>
      /// A panel-level input with one trigger and up to eight address pairs.
      /// </summary>
      public class PanelInput
      {
        public InputTypeID                  ID;
        public TriggerType                  Trigger;
        [XmlArrayItem("Address")]public List<PanelAddress> Addresses = new List<PanelAddress>();

        public override string ToString()
        {
          string description;
          description = "PanelInput";
          return description;
        }
      }

      /// <summary>
      /// A notification appliance circuit; Number is 1-based and picks the bit in the upload flag
      /// bytes and the slot in the four-byte cadence packet.
      /// </summary>
      public class PanelNac
      {
        public int                          Number;
        public bool                         Silence;
        public bool                         Fire;
        public bool                         Aux;
        public bool                         Supervisory;
        public byte                         Cadence;
      }

      /// <summary>
      /// A panel relay; Number is 1-based and picks a bit in the relay flag bytes on upload.
      /// </summary>
      public class PanelRelay
      {
        public int                          Number;
        public bool                         Silence;
        public bool                         Fire;
        public bool                         Supervisory;
        public bool                         Trouble;
      }

      /// <summary>
      /// A fan controller identified by Index, with inputs keyed by their own index.
      /// </summary>
      public class IntegratedFanController
      {
        public byte                                               Index;
        [XmlArray("IntegratedFanControllerInputs")]
        public IntegratedFanControllerInput[]                     XIFCIs
        {
          get
          {
            return (new List<IntegratedFanControllerInput>(IFCInputs.Values).ToArray());
          }
          set
          {
            IFCInputs = new Dictionary<byte, IntegratedFanControllerInput>(value.Length);
            foreach (IntegratedFanControllerInput ifci in value)
              IFCInputs[ifci.Index] = ifci;
          }
        }
        [XmlIgnore]
        public Dictionary<byte, IntegratedFanControllerInput>     IFCInputs       = new Dictionary<byte, IntegratedFanControllerInput>();

        /// <summary>
        /// Target and confirm positions are each a panel, loop and address triple; the insert and
        /// upload code test only the address and then read all three, so they are set together.
        /// </summary>
        public class IntegratedFanControllerInput
        {
          public System.Nullable<byte>                              TargetPanel;
          public System.Nullable<byte>                              TargetLoop;
          public System.Nullable<byte>                              TargetAddr;
          public System.Nullable<byte>                              ConfirmPanel;
          public System.Nullable<byte>                              ConfirmLoop;
          public System.Nullable<byte>                              ConfirmAddr;
          public string                                             Label;
          public byte                                               Index;
        }
      }

      /// <summary>
      /// An opaque payload received in contexts 7 to 9, kept with its context and packet ids so
      /// upload can offer it back under the same ids.
      /// </summary>
      public class PanelDataPart
      {
        public byte               ContextID;
        public byte               PacketID;
        public byte[]             Data;

        public override string ToString()
        {
          return string.Format(Properties.Resources.PanelDataNoOfNo, ContextID, PacketID);
        }
      }

      [XmlArray("PanelOutputs")]
      public PanelOutput[]         XOutputs
      {
        get
        {
          PanelOutput[] res = new PanelOutput[Outputs.Count];
          Outputs.Values.CopyTo(res, 0);
          return res;
        }
        set
        {
          Outputs = new Dictionary<OutputTypeID, PanelOutput>(value.Length);
          foreach (PanelOutput v in value)
            Outputs[v.ID] = v;
        }
      }

      [XmlIgnore]
      public Dictionary<OutputTypeID, PanelOutput>    Outputs = new Dictionary<OutputTypeID, PanelOutput>();

      [XmlArray("PanelInputs")]
      public PanelInput[]         XInputs
      {
        get
        {
          PanelInput[] res = new PanelInput[Inputs.Count];
          Inputs.Values.CopyTo(res, 0);
          return res;
        }
        set
        {
          Inputs = new Dictionary<InputTypeID, PanelInput>(value.Length);
          foreach (PanelInput v in value)
            Inputs[v.ID] = v; 
        }
      }

      [XmlIgnore]
      public Dictionary<InputTypeID, PanelInput>     Inputs = new Dictionary<InputTypeID, PanelInput>();

      /// <summary>
      /// Upload sends NAC flags and cadences only when this list is non-empty.
      /// </summary>
      public List<PanelNac>       NACs = new List<PanelNac>();

      /// <summary>
      /// Upload sends relay flags only when this list is non-empty.
      /// </summary>
      public List<PanelRelay>     Relays = new List<PanelRelay>();

      [XmlArray("IntegratedFanControllers")]
      public IntegratedFanController[]  XIFCs
      {
        get
        {
          return (new List<IntegratedFanController>(IFCs.Values).ToArray());
        }
        set
        {
          IFCs = new Dictionary<byte, IntegratedFanController>(value.Length);
          foreach (IntegratedFanController ifc in value)
            IFCs[ifc.Index] = ifc;
        }
      }

      [XmlIgnore]
      public Dictionary<byte, IntegratedFanController>     IFCs = new Dictionary<byte, IntegratedFanController>();

      [XmlArray("ZoneGroups")]
      public ZoneGroup[]          ZoneGroups = new ZoneGroup[PanelConfig.MAX_ZONEGROUP];

      /// <summary>
      /// Raw data parts in the order received or loaded; upload relies on parts of one context
      /// being adjacent.
      /// </summary>
      public List<PanelDataPart> PanelData = new List<PanelDataPart>();

      public enum SendPanelDataMode { Ask = 0, AlwaysSend = 1, AlwaysNever = 2 }
      /// <summary>
      /// Fixed order of send modes for selection lists, matching the enum values 0 to 2.
      /// </summary>
      public static Panel.SendPanelDataMode[] sGetSendOptions()
      {
        Panel.SendPanelDataMode[] options = { Panel.SendPanelDataMode.Ask, Panel.SendPanelDataMode.AlwaysSend, Panel.SendPanelDataMode.AlwaysNever };
        return options;
      }
      /// <summary>
      /// Maps a mode to its display text; a value outside the three named modes throws.
      /// </summary>
      public static string sToStringSendMode(PanelConfig.Panel.SendPanelDataMode mode)
      {
        switch (mode)
        {
          case Panel.SendPanelDataMode.AlwaysNever:
            return Properties.Resources.SendModeNever;
          case Panel.SendPanelDataMode.AlwaysSend:
            return Properties.Resources.SendModeAlways;
          case Panel.SendPanelDataMode.Ask:
            return Properties.Resources.SendModeAsk;
          default:
            throw new Exception("Unknown send mode.");
        }
      }

      /// <summary>
      /// Ensures all zone groups are using default zone group mode, an error will be thrown if not.
      /// </summary>
      public void EnsureZoneGroupsAreInDefaultMode()
      {
        // Default mode means every non-null slot holds exactly one entry with panel address 0 and
        // zone number equal to its slot index plus one; for example the slot at index 4 must hold
        // (0, 5).
        for (int i = 0; i < ZoneGroups.Length; i++)
        {
          if (null != ZoneGroups[i])
          {
            if (ZoneGroups[i].Entries.Count != 1)
            {
              throw new Exception(string.Format(Properties.Resources.ZoneGroupsNotSupported, ZoneGroups[i]));
            }
            else
            {
              if (ZoneGroups[i].Entries[0].PanelAddress != 0 || ZoneGroups[i].Entries[0].ZoneNumber != i + 1)
              {
                throw new Exception(string.Format(Properties.Resources.ZoneGroupsNotSupported, ZoneGroups[i]));
              }
            }
          }
        }
      }

      /// <summary>
      /// Ensures all zone base addresses are using the default setting of 1
      /// </summary>
      public void EnsureZoneBaseAddressIsDefault()
      {
        // A missing list counts as default, and null entries inside the list are skipped.
        if (this.ZoneBaseAddresses == null)
        {
          return;
        }
        for (int i = 0; i < this.ZoneBaseAddresses.Count; ++i)
        {
          // Only a base address of exactly 1 is accepted; any other value stops the check with an
          // exception.
          if (this.ZoneBaseAddresses[i] != null && this.ZoneBaseAddresses[i].BaseAddress != 1)
          {
            throw new Exception(Properties.Resources.ZoneBaseAddressNotSupported);
          }
        }
      }

      /// <summary>
      /// Ensures all T1T2Dependents are true.
      /// </summary>
      public void EnsureT1T2DependentIsDefault()
      {
        // Walks every stage of every device output, skipping null loops, devices, outputs and
        // stage lists.
        if (this.Loops == null)
        {
          return;
        }
        foreach (Loop l in this.Loops.Values)
        {
          if (l != null && l.Devices != null)
          {
            foreach (Device d in l.Devices.Values)
            {
              if (d != null && d.Outputs != null)
              {
                foreach (Device.Output o in d.Outputs.Values)
                {
                  if (o != null && o.Stages != null)
                  {
                    foreach (Device.Output.Stage s in o.Stages)
                    {
                      if (!s.T1T2Dependent)
                      {
                        throw new Exception(string.Format(Properties.Resources.T1T2DependentNotSupported, l.Number, d.Address));
                      }
                      // The same walk also rejects ExcludeFromEvac, since older panels have no
                      // field for either flag; the message names the loop number and device
                      // address.
                      if (s.ExcludeFromEvac)
                      {
                        throw new Exception(string.Format(Properties.Resources.ExcludeFromEvacNotSupported, l.Number, d.Address));
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }

      public override string ToString()
      {
        return string.Format(Properties.Resources.PanelNameAddressType, Name, Address, PanelTypeID);
      }

      /// <summary>
      /// Checks the panel and it's sub loops for sanity, failures are added to the given lists,
      /// sub components will also be checked
      /// </summary>
      /// <param name="errors">An error list to accept check errors</param>
      /// <param name="warnings">A warning list to accept check warnings</param>
      public void SanityCheck(bool deMode, List<CheckBase> errors, List<CheckBase> warnings)
      {
        // Panel-level checks run first, then each loop with its devices, then each non-null zone
        // group, all into the same two lists.
        foreach (Type checkType in PanelConfig.Checks<CheckPanel>())
        {
          CheckPanel check = checkType.GetConstructor(new Type[]{ typeof(PanelConfig.Panel) }).Invoke(new object[] { this }) as CheckPanel;
          try
          {
            check.PerformCheck(deMode);
          }
          catch (CheckFailureWarning)
          {
            warnings.Add(check);
          }
          catch (CheckFailureError)
          {
            errors.Add(check);
          }
        }
        foreach (Loop L in Loops.Values)
        {
          L.SanityCheck(deMode, errors, warnings);
        }
        for (int i = 0; i < ZoneGroups.Length; i++)
        {
          if (ZoneGroups[i] != null)
          {
            ZoneGroups[i].SanityCheck(deMode, errors, warnings);
          }
        }
      }
    }


    /// <summary>
    /// Raised when the panel answers a written packet with the BadData code; transfer then ends
    /// without retrying.
    /// </summary>
    public class BadDataException : Exception
    {
      public override string Message
      {
        get { return "BadData packet received - aborting"; }
      }
    }

    /// <summary>
    /// Device type ids used by device records.
    /// </summary>
    public enum DeviceType : byte { Sounder = 8, IoUnit = 11 }
    /// <summary>
    /// One-byte reply codes exchanged after each packet; Resend asks for a retry and Fail ends a
    /// read.
    /// </summary>
    public enum ResultCode { OK = 77, Fail = 93, BadData = 109, Resend = 125 }

    /// <summary>
    /// Numbering from 0 up to 11, plus NotSet at 255 for panel inputs with no trigger column set.
    /// </summary>
    public enum TriggerType { Fire = 0, Fault, Reset, Silence, IsolateZones, IsolateAddresses, PreAlarm, Evacuate, FireAndExtActivate, FREActivate, NoneFire, TestMode, NotSet = 255 }


    /// <summary>
    /// Sanity checks this panel config, failures are added to the given error and warning lists
    /// </summary>
    /// <param name="deMode">True if performing a device expert mode check, false for an upload</param>
    public void SanityCheck(bool deMode, List<CheckBase> errors, List<CheckBase> warnings)
    {
      // Uses the panel field, so a panel must be loaded first; zones are checked after the whole
      // panel tree.
      panel.SanityCheck(deMode, errors, warnings);
      foreach(Zone z in Zones.Values)
      {
        z.SanityCheck(deMode, errors, warnings);
      }
    }

    /// <summary>
    /// Callback receiving both lists, whichever of them caused the call.
    /// </summary>
    public delegate void InsanityHandler(List<CheckBase> errors, List<CheckBase> warnings);

    /// <summary>
    /// Runs a component's checks into fresh lists and calls at most one handler: errorsAndWarnings
    /// when both lists have entries, errorsOnly when only errors do, warningsOnly when only
    /// warnings do; nothing is called when both are empty or the chosen handler is null.
    /// </summary>
    public static void CheckComponent(
      bool deMode, 
      IAmCheckable component, 
      InsanityHandler errorsOnly, 
      InsanityHandler warningsOnly, 
      InsanityHandler errorsAndWarnings)
    {
      List<CheckBase> outErrors = new List<CheckBase>();
      List<CheckBase> outWarnings = new List<CheckBase>();
      component.SanityCheck(deMode, outErrors, outWarnings);

      if (outErrors.Count > 0 && outWarnings.Count > 0)
      {
        if (errorsAndWarnings != null)
          errorsAndWarnings(outErrors, outWarnings);
      }
      else if (outErrors.Count > 0)
      {
        if (errorsOnly != null)
          errorsOnly(outErrors, outWarnings);
      }
      else if (outWarnings.Count > 0)
      {
        if (warningsOnly != null)
          warningsOnly(outErrors, outWarnings);
      }
    }

    /// <summary>
    /// Static cache from a check base type to its subclasses, shared by all instances for the life
    /// of the process.
    /// </summary>
    private static Dictionary<Type, List<Type>> checkCache = new Dictionary<Type, List<Type>>();

    /// <summary>
    /// Scans this assembly's types once per base type and then answers from the cache; IsSubclassOf
    /// excludes the base itself, so only derived types are returned.
    /// </summary>
    private static List<Type> Checks<CheckType>() where CheckType : CheckBase
    {
      if (checkCache.ContainsKey(typeof(CheckType)))
      {
        return checkCache[typeof(CheckType)];
      }

      List<Type> checks = new List<Type>();
      foreach (Type checkType in System.Reflection.Assembly.GetExecutingAssembly().GetTypes())
      {
        if (checkType.IsSubclassOf(typeof(CheckType)))
          checks.Add(checkType);
      }
      checkCache[typeof(CheckType)] = checks;

      return checks;
    }

    /// <summary>
    /// Fixed job name for the long-running task display.
    /// </summary>
    public override string JobName
    {
      get { return "Panel configuration transfer"; }
    }

    public override void Begin()
    {
    }

    /// <summary>
    /// Only acts while a transfer holds the port; closing it makes the blocked read or write throw,
    /// and the transfer's catch block sees the cancelled flag and raises OperationCanceledException
    /// instead.
    /// </summary>
    public void Cancel()
    {
      if (this.p != null)
      {
        this.cancelled = true;
        this.p.Close();
      }
    }

    [XmlIgnore]
    public int                  RetryAttempts = 10;
    [XmlIgnore]
    public Dictionary<byte, Zone>     Zones = new Dictionary<byte, Zone>();
    [XmlArray("Zones")]
    public Zone[]               XZones
    {
      get
      {
        Zone[] res = new Zone[Zones.Count];
        Zones.Values.CopyTo(res, 0);
        return res;
      }
      set
      {
        Zones = new Dictionary<byte, Zone>(value.Length);
        foreach (Zone v in value)
          Zones[v.Number] = v;
        ZoneCount = Zones.Count;
      }
    }
    [XmlElement("Panel")]
    public Panel                XPanel
    {
      get
      {
        return this.panel;
      }
      set
      {
        this.panel = value;
      }
    }

    #region Database

    /// <summary>
    /// Database id of the panel, set by insertPanel on save or by LoadFromDatabase; every query
    /// with a single placeholder binds it.
    /// </summary>
    private int panelID;
    public int PanelID
    {
      get { return panelID; }
    }

    /// <summary>
    /// Runs the save inside its own transaction; on any failure it logs the exception, rolls back
    /// and rethrows, so a failed save leaves no partial rows.
    /// </summary>
    public int SaveToDatabase(Data.IDbConnection db)
    {
      Data.IDbTransaction t = db.BeginTransaction();
      try
      {
        this.SaveToDatabase(db, t);
        t.Commit();
        return panelID;
      }
      catch (Exception x)
      {
        this.WriteLogEvent(x.ToString());
        t.Rollback();
        throw;
      }
    }

    /// <summary>
    /// Order matters: insertPanel produces panelID and already inserts panel outputs, so
    /// insertDefaults' NOT IN test skips them; loops, zones and devices go in before
    /// insertDefaults, which fills missing inputs and outputs of devices already in the tables.
    /// </summary>
    public int SaveToDatabase(Data.IDbConnection db, Data.IDbTransaction tx)
    {
      insertPanel(db, tx);
      insertPanelData(db, tx);
      insertLoops(db, tx, panelID);
      insertZoneGroups(db, tx);
      insertDefaults(db, tx, panelID);
      return panelID;
    }

    /// <summary>
    /// Builds SELECT * FROM [table] WHERE panelid = ? with the table name bracket-quoted and any ]
    /// doubled, so tblLoop becomes [tblLoop]; the one positional parameter is panelID.
    /// </summary>
    public Data.IDataReader dataReaderFromTable(Data.IDbConnection db, Data.IDbTransaction tx, string table)
    {
      Data.IDbCommand cmd = db.CreateCommand();
      cmd.Transaction = tx;
      cmd.CommandText = string.Format("SELECT * FROM [{0}] WHERE panelid = ?", (table ?? string.Empty).Replace("]", "]]"));
      Data.IDbDataParameter p = cmd.CreateParameter();
      p.Value = panelID;
      cmd.Parameters.Add(p);
      return cmd.ExecuteReader();
    }

    public Data.IDataReader dataReaderFromTable(Data.IDbConnection db, string table)
    {
      return this.dataReaderFromTable(db, null, table);
    }

    /// <summary>
    /// Adds a parameter bound to panelID only when the text contains a question mark, so a query
    /// can use at most one placeholder and it always means this panel; no transaction is attached.
    /// </summary>
    public Data.IDataReader dataReaderFromSql(Data.IDbConnection db, string sql)
    {
      Data.IDbCommand cmd = db.CreateCommand();
      cmd.CommandText = sql;
      if (sql.Contains("?"))
      {
        Data.IDbDataParameter p = cmd.CreateParameter();
        p.Value = panelID;
        cmd.Parameters.Add(p);
      }
      return cmd.ExecuteReader();
    }

    /// <summary>
    /// Fixed order: selectPanel creates the panel object that every later step writes into, loops
    /// come before devices, devices before inputs and outputs, and inputs before isolate lists,
    /// because each step looks up objects made by the one before.
    /// </summary>
    public void LoadFromDatabase(Data.IDbConnection db, int pid, bool isRepeater)
    {
      this.panelID = pid;
      selectPanel(db);
      selectPanelData(db);
      selectZones(db);
      selectZoneGroups(db);
      selectLoops(db, isRepeater);
      selectDevices(db);
      selectInputs(db);
      selectIsolateLists(db);
      selectOutputs(db);
      selectPanelOutputs(db);
      selectPanelInputs(db);
      selectPanelRelays(db);
      selectPanelNACs(db);
      selectPanelIFCs(db);
    }

    private void selectPanel(Data.IDbConnection db)
    {
      // Expected to match one row; if several match the last one wins, and if none match the panel
      // field keeps its earlier value.
      using(Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT PanelTypeID, Address, DayStart, NightStart, Name,
					     RFSerialNo, RFSystemID, RFFreqCh, RFFreqCalibOff, RFRSSICalibOff, SendPanelData
				FROM tblPanel
				WHERE panelid = ?"))
      {
        while (r.Read())
        {
          panel = new Panel();
          panel.PanelTypeID = Convert.ToByte(r["PanelTypeID"]);
          panel.Address = Convert.ToByte(r["Address"]);
          // Network size is the highest panel address across the whole table, not only this
          // panel's row.
          Data.IDbCommand networkSizeCmd = db.CreateCommand();
          networkSizeCmd.CommandText = "SELECT MAX(Address) AS NetworkSize FROM tblPanel";
          panel.NetworkSize = Convert.ToByte(networkSizeCmd.ExecuteScalar());
          // The database holds date-times; only the time of day is kept.
          panel.DayStart = Convert.ToDateTime(r["DayStart"]).TimeOfDay;
          panel.NightStart = Convert.ToDateTime(r["NightStart"]).TimeOfDay;
          panel.Name = Convert.ToString(r["Name"]);
          // Nullable RF columns are read only when present, leaving the defaults otherwise.
          if (r.IsDBNull(r.GetOrdinal("RFSerialNo")) == false)
            panel.RFSerial = Convert.ToInt32(r["RFSerialNo"]);
          if (r.IsDBNull(r.GetOrdinal("RFSystemID")) == false)
            panel.RFSystemID = Convert.ToByte(r["RFSystemID"]);
          if (r.IsDBNull(r.GetOrdinal("RFFreqCh")) == false)
            panel.RFSystemFreq = Convert.ToByte(r["RFFreqCh"]);
          if (r.IsDBNull(r.GetOrdinal("RFFreqCalibOff")) == false)
            panel.RFFreqCalibOff = Convert.ToByte(r["RFFreqCalibOff"]);
          if (r.IsDBNull(r.GetOrdinal("RFRSSICalibOff")) == false)
            panel.RFRSSICalibOff = Convert.ToByte(r["RFRSSICalibOff"]);
          // Stored byte cast straight to the mode; values outside 0 to 2 are not rejected here.
          panel.SendPanelData = (Panel.SendPanelDataMode)Convert.ToByte(r["SendPanelData"]);
        }
      }
      if (this.panel != null)
      {
        // Reads every panel row, so this panel gets a zone base address entry for each panel in
        // the database, appended after any already present.
        using(Data.IDataReader r = this.dataReaderFromSql(
          db, @"SELECT Address, ZoneBaseAddress
				      FROM tblPanel"))
        {
          while (r.Read())
          {
            Panel.ZoneBaseAddress zb = new Panel.ZoneBaseAddress();
            zb.PanelAddress = Convert.ToByte(r["Address"]);
            zb.BaseAddress = Convert.ToInt32(r["ZoneBaseAddress"]);
            if (this.panel.ZoneBaseAddresses == null)
            {
              this.panel.ZoneBaseAddresses = new List<Panel.ZoneBaseAddress>();
            }
            this.panel.ZoneBaseAddresses.Add(zb);
          }
        }
      }
    }

    private void selectZones(Data.IDbConnection db)
    {
      // Replaced on each load so zones from an earlier load do not remain.
      Zones = new Dictionary<byte, Zone>();

      // First pass takes zones of every panel, one per number, using MIN(name) when several rows
      // share a number, so zones used only on other panels are also known.
      using(Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT z.number, MIN(z.name) AS name
		          FROM tblZone z, tblLoop l
              WHERE z.LoopID = l.LoopID
		          GROUP BY z.number"))
      {
        while (r.Read())
        {
          Zone zone = new Zone();
          zone.Number = Convert.ToByte(r["Number"]);
          zone.Name = Convert.ToString(r["Name"]);
          Zones[zone.Number] = zone;
        }
      }
      // Second pass limits to this panel's loops and overwrites the same numbers, so this panel's
      // zone names win over those from other panels.
      using(Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT z.number, MIN(z.name) AS name
		          FROM tblZone z, tblLoop l
              WHERE z.LoopID = l.LoopID AND l.PanelID = ?
		          GROUP BY z.number"))
      {
        while (r.Read())
        {
          Zone zone = new Zone();
          zone.Number = Convert.ToByte(r["Number"]);
          zone.Name = Convert.ToString(r["Name"]);
          Zones[zone.Number] = zone;
        }
      }
    }

    private void selectZoneGroups(Data.IDbConnection db)
    {
      // The right outer join keeps groups with no entries; those rows have null entry columns and
      // produce a group with an empty list.
      using(Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT zg.ZoneGroupID, zg.Number, zgz.ZoneGroupZoneID, zgz.PanelAddress, zgz.ZoneNumber
				  FROM tblZoneGroupZones zgz
                  RIGHT OUTER JOIN tblZoneGroups zg on zgz.ZoneGroupID = zg.ZoneGroupID
                  WHERE zg.PanelID = ?
				  ORDER BY zg.Number, zgz.PanelAddress, zgz.ZoneNumber"))
      {
        while (r.Read())
        {
          byte zoneGroupNumber = Convert.ToByte(r["Number"]);
          // Group number 1 lands in slot 0; numbers above 250 fail the bounds test and are
          // ignored.
          int index = zoneGroupNumber - 1;
          PanelConfig.ZoneGroup zg = null;
          if (index < panel.ZoneGroups.Length)
          {
            // Rows are ordered by group number, so the first row of a group creates it and later
            // rows only add entries.
            if (panel.ZoneGroups[index] == null)
            {
              zg = panel.ZoneGroups[index] = new ZoneGroup();
              zg.Number = zoneGroupNumber;
              zg.ZoneGroupID = Convert.ToInt32(r["ZoneGroupID"]);
            }
            else
            {
              zg = panel.ZoneGroups[index];
            }

            if (r["ZoneGroupZoneID"] != DBNull.Value)
            {
              ZoneGroup.Entry entry = new ZoneGroup.Entry();
              entry.ZoneGroupZoneID = Convert.ToInt32(r["ZoneGroupZoneID"]);
              entry.PanelAddress = Convert.ToInt32(r["PanelAddress"]);
              entry.ZoneNumber = Convert.ToInt32(r["ZoneNumber"]);
              zg.Entries.Add(entry);
            }
          }
        }
      }
    }

    private void selectPanelData(Data.IDbConnection db)
    {
      // Parts come in context then packet order, which upload relies on to send each context's
      // parts together.
      using (Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT pd.ContextID, pd.PacketID, pd.Data
				  FROM tblPanelData pd
                  INNER JOIN tblPanel p on pd.PanelID = p.PanelID
                  WHERE p.PanelID = ?
				  ORDER BY pd.ContextID, pd.PacketID"))
      {
        while (r.Read())
        {
          Panel.PanelDataPart pdp = new Panel.PanelDataPart();
          pdp.ContextID = Convert.ToByte(r["ContextID"]);
          pdp.PacketID = Convert.ToByte(r["PacketID"]);
          pdp.Data = r["Data"] as byte[];
          // Rows whose Data is not a byte array, including null, are skipped.
          if (pdp.Data != null)
          {
            if (panel.PanelData == null)
            {
              panel.PanelData = new List<Panel.PanelDataPart>();
            }
            panel.PanelData.Add(pdp);
          }
        }
      }
    }

    private void selectLoops(Data.IDbConnection db, bool targetIsRepeater)
    {
      // Replaces any loops from an earlier load.
      panel.Loops = new Dictionary<byte, Loop>();

      Data.IDataReader r = this.dataReaderFromTable(db, "tblLoop");
      while (r.Read())
      {
        Loop loop = new Loop(panel);
        loop.Number = Convert.ToByte(r["LoopNumber"]);
        panel.Loops[loop.Number] = loop;
      }
      // For a repeater, loops are added up to four, each with the lowest number not yet taken.
      while(this.panel.Loops.Count < 4 && targetIsRepeater != false)
      {
        Loop loop = new Loop(panel);
        // Example: a repeater whose only loop is 2 gains loops 1, 3 and 4, each time scanning
        // upward from 1 for the first free number.
        loop.Number = 1;
        while (panel.Loops.ContainsKey(loop.Number)) loop.Number++;
        panel.Loops[loop.Number] = loop;
      }
    }

    private void selectDevices(Data.IDbConnection db)
    {
      // Each loop's device dictionary is reset here, since later selects index into it.
      foreach (Loop l in panel.Loops.Values)
        l.Devices = new Dictionary<byte, Device>();

      // The join with the supported-device table keeps only device types supported for this
      // panel's type; the left join on tones leaves tone null for devices without one.
      Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT d.zoneddeviceid, d.address, l.loopnumber, d.devicetext, d.deviceid, z.number,
					d.sensitivity, t.tone, sd.uploadio2panel, COALESCE(d.zoneaddress, d.address) as ZoneAddress, d.RFSerialNo, d.SourceAddress
				FROM tblloop l, tblzone z, tblzoneddevice d LEFT OUTER JOIN tbltone t 
					ON d.zoneddeviceid = t.zoneddeviceid, tblSupportedDevice sd, tblPanel p
				WHERE z.zoneid = d.zoneid
				AND l.loopid = z.loopid
				AND l.panelid = p.panelid
				AND d.deviceid = sd.deviceid
				AND sd.paneltypeid = p.paneltypeid
				AND l.panelid = ?");
      while (r.Read())
      {
        Device d = new Device();
        d.ZonedDeviceID = Convert.ToInt32(r["zoneddeviceid"]);
        d.Address = Convert.ToByte(r["address"]);
        // Throws if the device's loop number was not loaded by selectLoops.
        d.Loop = panel.Loops[Convert.ToByte(r["loopnumber"])];
        d.Text = Convert.ToString(r["devicetext"]);
        d.Type = Convert.ToByte(r["deviceid"]);
        // Tone is packed above the sensitivity, for example sensitivity 3 and tone 2 give 3 | (2
        // << 4) = 35.
        if (r["tone"] == DBNull.Value)
          d.Data = Convert.ToByte(r["sensitivity"]);
        else
          d.Data = (byte)(Convert.ToByte(r["sensitivity"]) | (Convert.ToByte(r["tone"]) << 4));
        d.Zone = Convert.ToByte(r["number"]);
        d.ZoneAddress = Convert.ToByte(r["ZoneAddress"]);
        d.Upload2Panel = Convert.ToBoolean(r["uploadio2panel"]);
        d.RFSerial = (r["RFSerialNo"] == DBNull.Value) ? new System.Nullable<int>() : new System.Nullable<int>(Convert.ToInt32(r["RFSerialNo"]));
        d.SourceAddress = (r["SourceAddress"] == DBNull.Value) ? new System.Nullable<byte>() : new System.Nullable<byte>(Convert.ToByte(r["SourceAddress"]));
        // Devices are keyed by address within their loop; duplicate addresses keep the last row.
        d.Loop.Devices[d.Address] = d;
      }
    }

    private void selectInputs(Data.IDbConnection db)
    {
      // The device must already be in its loop from selectDevices, or the dictionary lookups below
      // throw.
      Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT d.address, l.loopnumber, i.inputindex, i.inputtriggeractionid, i.daynight, i.nonlatching
				FROM tblloop l, tblzone z, tblzoneddevice d, tblZonedDeviceInputs i
				WHERE z.zoneid = d.zoneid
				AND l.loopid = z.loopid
				AND i.zoneddeviceid = d.zoneddeviceid
				AND l.panelid = ?");
      while (r.Read())
      {
        Device.Input dip = new Device.Input();
        dip.Address = Convert.ToByte(r["address"]);
        dip.Loop = Convert.ToByte(r["loopnumber"]);
        dip.DayNight = Convert.ToBoolean(r["daynight"]);
        dip.NonLatching = Convert.ToBoolean(r["nonlatching"]);
        dip.SubAddress = Convert.ToByte(r["inputindex"]);
        // Unboxing cast, so the column must come back as a 32-bit integer.
        dip.Trigger = (TriggerType)r["inputtriggeractionid"];

        // Only inputs on devices marked for upload are counted, matching what sendInputs later
        // sends.
        if (panel.Loops[dip.Loop].Devices[dip.Address].Upload2Panel)
          panel.Loops[dip.Loop].Inputs++;

        // A repeated input index is moved to one past the current count; for example with indexes
        // 1 and 2 present, another 1 is stored as 3.
        if (panel.Loops[dip.Loop].Devices[dip.Address].Inputs.ContainsKey(dip.SubAddress))
          dip.SubAddress = (byte)(panel.Loops[dip.Loop].Devices[dip.Address].Inputs.Count + 1);

        panel.Loops[dip.Loop].Devices[dip.Address].Inputs[dip.SubAddress] = dip;

        // Isolate triggers add to the loop's isolate packet count whether or not the device is
        // marked for upload.
        if (dip.Trigger == TriggerType.IsolateAddresses || dip.Trigger == TriggerType.IsolateZones)
          panel.Loops[dip.Loop].Isolates++;
      }
    }
    
    
    private void selectIsolateLists(Data.IDbConnection db)
    {
      // Looks up inputs by input index, so each input must already be present under that key.
      Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT d.address, l.loopnumber, i.inputindex, iz.addresszone
				FROM tblloop l, tblzone z, tblzoneddevice d, tblzoneddeviceinputs i, tblisolatezonedevice iz
				WHERE z.zoneid = d.zoneid
				AND l.loopid = z.loopid
				AND i.zoneddeviceid = d.zoneddeviceid
				AND iz.zoneddeviceinputid = i.zoneddeviceinputid
				AND l.panelid = ?");
      while (r.Read())
      {
        byte addr = Convert.ToByte(r["address"]);
        byte loop = Convert.ToByte(r["loopnumber"]);
        byte input = Convert.ToByte(r["inputindex"]);
        panel.Loops[loop].Devices[addr].Inputs[input].IsolateList.Add(Convert.ToByte(r["addresszone"]));
      }
    }

    private void selectOutputs(Data.IDbConnection db)
    {
      // Three passes: output rows first, then their stages, then each stage's address list, since
      // each pass indexes objects created by the one before.
      Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT d.address, l.loopnumber, o.outputindex
				FROM tblloop l, tblzone z, tblzoneddevice d, tblDeviceOutputs o
				WHERE z.zoneid = d.zoneid
				AND l.loopid = z.loopid
				AND o.zoneddeviceid = d.zoneddeviceid
				AND l.panelid = ?");
      while (r.Read())
      {
        Device.Output dop = new Device.Output();
        dop.Address = Convert.ToByte(r["address"]);
        dop.Loop = Convert.ToByte(r["loopnumber"]);
        dop.SubAddress = Convert.ToByte(r["outputindex"]);

        // As with inputs, only outputs on devices marked for upload count toward the loop's output
        // packet total.
        if (panel.Loops[dop.Loop].Devices[dop.Address].Upload2Panel)
          panel.Loops[dop.Loop].Outputs++;

        panel.Loops[dop.Loop].Devices[dop.Address].Outputs[dop.SubAddress] = dop;
      }

      // Ordered by stage, so stages are appended in stage-number order and list index equals stage
      // number minus one.
      r = this.dataReaderFromSql(
        db, @"SELECT d.address, l.loopnumber, o.outputindex, s.stage,
					s.delayoverride, s.delayvalue, s.doubleknock, s.continuous,
					s.address AS ltaddr, s.[zone] AS ltzone, s.panel AS ltpanel, s.[global] AS ltglobal,
					s.pulseoffduration, s.pulseonduration, s.T1T2Dependent, s.ExcludeFromEvac, s.pulsing, s.daynight
				FROM tblloop l, tblzone z, tblzoneddevice d, tbldeviceoutputs o, tblzoneddevicestages s
				WHERE z.zoneid = d.zoneid
				AND l.loopid = z.loopid
				AND o.zoneddeviceid = d.zoneddeviceid
				AND o.deviceoutputid = s.deviceoutputid
				AND l.panelid = ?
				ORDER BY d.address, l.loopnumber, o.outputindex, s.stage");
      while (r.Read())
      {
        Device.Output.Stage os = new Device.Output.Stage();
        os.Continuous = Convert.ToBoolean(r["continuous"]);
        // The flag is set before the value because the DelayDuration getter returns 0 while the
        // flag is clear.
        os.DelayDurationNonZero = Convert.ToByte(r["delayvalue"]) > 0;
        os.DelayDuration = Convert.ToByte(r["delayvalue"]);
        os.DelayOverride = Convert.ToBoolean(r["delayoverride"]);
        os.DoubleKnock = Convert.ToBoolean(r["doubleknock"]);
        // Tested in order: zone plus global gives AnyZone2Devices, then address, zone, panel, and
        // global when no column is set.
        if (Convert.ToBoolean(r["ltzone"]) && Convert.ToBoolean(r["ltglobal"]))
          os.ListType = Device.Output.AddressListType.AnyZone2Devices;
        else if (Convert.ToBoolean(r["ltaddr"]))
          os.ListType = Device.Output.AddressListType.Devices;
        else if (Convert.ToBoolean(r["ltzone"]))
          os.ListType = Device.Output.AddressListType.Zones;
        else if (Convert.ToBoolean(r["ltpanel"]))
          os.ListType = Device.Output.AddressListType.Panels;
        else
          os.ListType = Device.Output.AddressListType.Global;
        os.OffDuration = Convert.ToByte(r["pulseoffduration"]);
        os.OnDuration = Convert.ToByte(r["pulseonduration"]);
        os.T1T2Dependent = Convert.ToBoolean(r["T1T2Dependent"]);
        os.ExcludeFromEvac = Convert.ToBoolean(r["ExcludeFromEvac"]);
        os.Pulsing = Convert.ToBoolean(r["pulsing"]);
        // The stage's Coincidence flag is stored in the daynight column, and
        // insertDeviceOutputStages writes it back there.
        os.Coincidence = Convert.ToBoolean(r["daynight"]);
        byte addr = Convert.ToByte(r["address"]);
        byte loop = Convert.ToByte(r["loopnumber"]);
        byte output = Convert.ToByte(r["outputindex"]);
        byte stage = Convert.ToByte(r["stage"]);
        panel.Loops[loop].Devices[addr].Outputs[output].Stages.Add(os);
      }

      r = this.dataReaderFromSql(
        db, @"SELECT d.address, l.loopnumber, o.outputindex, s.stage, a.addresszonepanel
				FROM tblloop l, tblzone z, tblzoneddevice d, tbldeviceoutputs o, tblzoneddevicestages s, tblAllocatedDeviceList a
				WHERE z.zoneid = d.zoneid
				AND l.loopid = z.loopid
				AND o.zoneddeviceid = d.zoneddeviceid
				AND o.deviceoutputid = s.deviceoutputid
				AND a.zoneddevicestageid = s.zoneddevicestageid
				AND l.panelid = ?");
      while (r.Read())
      {
        byte loop = Convert.ToByte(r["loopnumber"]);
        byte addr = Convert.ToByte(r["address"]);
        byte output = Convert.ToByte(r["outputindex"]);
        byte stage = Convert.ToByte(r["stage"]);
        byte ap = Convert.ToByte(r["addresszonepanel"]);
        panel.Loops[loop].Devices[addr].Outputs[output].StageCount++;
        // Stage numbers are used as list positions, so stages must be numbered 1 to n without
        // gaps.
        panel.Loops[loop].Devices[addr].Outputs[output].Stages[stage - 1].Addresses.Add(ap);
      }
    }

    private void selectPanelInputs(Data.IDbConnection db)
    {
      // Replaced on each load; rows map onto input type ids offset by 3.
      panel.Inputs = new Dictionary<Panel.InputTypeID, Panel.PanelInput>();

      Data.IDataReader r = this.dataReaderFromTable(db, "tblPanelInputs");
      while (r.Read())
      {
        Panel.PanelInput input = new Panel.PanelInput();
        input.ID = (Panel.InputTypeID)(Convert.ToInt16(r["PanelInputTypeID"]) + 3);
        // The first set column wins, in the order fire, fault, reset, silence, pre-alarm,
        // evacuate, isolate; none set gives NotSet.
        if (Convert.ToBoolean(r["Fire"]))
          input.Trigger = TriggerType.Fire;
        else if (Convert.ToBoolean(r["Fault"]))
          input.Trigger = TriggerType.Fault;
        else if (Convert.ToBoolean(r["Reset"]))
          input.Trigger = TriggerType.Reset;
        else if (Convert.ToBoolean(r["Silence"]))
          input.Trigger = TriggerType.Silence;
        else if (Convert.ToBoolean(r["PreAlarm"]))
          input.Trigger = TriggerType.PreAlarm;
        else if (Convert.ToBoolean(r["Evacuate"]))
          input.Trigger = TriggerType.Evacuate;
        else if (Convert.ToBoolean(r["Isolate"]))
          input.Trigger = TriggerType.IsolateZones;
        else
          input.Trigger = TriggerType.NotSet;
        panel.Inputs[input.ID] = input;
      }
    }

    private void selectPanelOutputs(Data.IDbConnection db)
    {
      panel.Outputs = new Dictionary<Panel.OutputTypeID, Panel.PanelOutput>();

      Data.IDataReader r = this.dataReaderFromTable(db, "tblPanelOutputs");
      while (r.Read())
      {
        Panel.PanelOutput output = new Panel.PanelOutput();
        // Unboxing cast, so the type id column must come back as a 32-bit integer.
        output.ID = (Panel.OutputTypeID)r["paneloutputtypeid"];
        output.Continuous = Convert.ToBoolean(r["continuous"]);
        output.DelayDurationNonZero = Convert.ToByte(r["delayvalue"]) > 0;
        // Flag then value, for the same DelayDuration getter reason as device stages.
        output.DelayDuration = Convert.ToByte(r["delayvalue"]);
        output.DelayOverride = Convert.ToBoolean(r["delay"]);
        output.DoubleKnock = Convert.ToBoolean(r["doubleknock"]);
        // Address flag wins over zone flag; neither gives Global.
        if (Convert.ToBoolean(r["byaddress"]))
          output.ListType = Panel.PanelOutput.PanelAddressListType.Devices;
        else if (Convert.ToBoolean(r["byzone"]))
          output.ListType = Panel.PanelOutput.PanelAddressListType.Zones;
        else
          output.ListType = Panel.PanelOutput.PanelAddressListType.Global;
        output.Coincidence = Convert.ToBoolean(r["coincidence"]);
        output.Pulsing = Convert.ToBoolean(r["pulsing"]);
        panel.Outputs[output.ID] = output;
      }

      // Address rows are attached to outputs loaded above; a row for an output type not loaded
      // throws.
      r = this.dataReaderFromSql(
        db, @"SELECT paneloutputtypeid, addresszone, loopnumber
				FROM tblpaneloutputs po, tblallocatedpaneloutputlist ol
				WHERE po.paneloutputid = ol.paneloutputid
				AND po.panelid = ?");
      while (r.Read())
      {
        Panel.OutputTypeID id = (Panel.OutputTypeID)r["paneloutputtypeid"];
        Panel.PanelAddress addr = new Panel.PanelAddress();
        addr.Address = Convert.ToByte(r["addresszone"]);
        addr.Loop = Convert.ToByte(r["loopnumber"]);
        panel.Outputs[id].Addresses.Add(addr);
      }
    }

    private void selectPanelNACs(Data.IDbConnection db)
    {
      Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT pn.number, pn.silence, pn.fire, pn.aux, pn.supervisory, pn.cadence
				FROM tblPanelNac pn
				WHERE pn.panelid = ?
				ORDER BY pn.number");
      // Ordered by number, which upload uses only as a bit position, so order does not change the
      // packet.
      panel.NACs = new List<Panel.PanelNac>();
      while (r.Read())
      {
        Panel.PanelNac nac = new Panel.PanelNac();
        nac.Number = Convert.ToInt32(r["number"]);
        nac.Silence = Convert.ToBoolean(r["silence"]);
        nac.Fire = Convert.ToBoolean(r["fire"]);
        nac.Aux = Convert.ToBoolean(r["aux"]);
        nac.Supervisory = Convert.ToBoolean(r["supervisory"]);
        nac.Cadence = Convert.ToByte(r["cadence"]);
        panel.NACs.Add(nac);
      }
    }

    private void selectPanelRelays(Data.IDbConnection db)
    {
      Data.IDataReader r = this.dataReaderFromSql(
        db, @"SELECT pr.number, pr.silence, pr.fire, pr.supervisory, pr.trouble
				FROM tblPanelRelays pr
				WHERE pr.panelid = ?
				ORDER BY pr.number");
      // List replaced on each load; relay numbers become bit positions on upload.
      panel.Relays = new List<Panel.PanelRelay>();
      while (r.Read())
      {
        Panel.PanelRelay relay = new Panel.PanelRelay();
        relay.Number = Convert.ToInt32(r["number"]);
        relay.Silence = Convert.ToBoolean(r["silence"]);
        relay.Fire = Convert.ToBoolean(r["fire"]);
        relay.Supervisory = Convert.ToBoolean(r["supervisory"]);
        relay.Trouble = Convert.ToBoolean(r["trouble"]);
        panel.Relays.Add(relay);
      }
    }
    
    private void selectPanelIFCs(Data.IDbConnection db)
    {
      Data.IDataReader r = this.dataReaderFromSql(
        db, "SELECT ifc.* FROM tblIntegratedFanControllers ifc WHERE ifc.PanelID = ? ORDER BY ifc.IfcID");
      // Replaced on each load; Add throws on a second controller with the same index.
      panel.IFCs = new Dictionary<byte,PanelConfig.Panel.IntegratedFanController>();
      while (r.Read())
      {
        Panel.IntegratedFanController ifc = new PanelConfig.Panel.IntegratedFanController();
        // A nested query per controller while the outer reader is still open on the same
        // connection.
        Data.IDbCommand ifcInputCmd = Database.createCommand(
          @"SELECT ifci.*
					FROM tblIntegratedFanControllerInputs ifci
					WHERE ifci.ifcid = ?
					ORDER BY ifci.IfcInputID", db, null);
        Database.addParameter(ifcInputCmd, "ifcid", r["ifcid"]);
        Data.IDataReader ifcInputReader = ifcInputCmd.ExecuteReader();
        ifc.IFCInputs = new Dictionary<byte, PanelConfig.Panel.IntegratedFanController.IntegratedFanControllerInput>();
        ifc.Index = Convert.ToByte(r["ctrlrindex"]);
        while (ifcInputReader.Read())
        {
          Panel.IntegratedFanController.IntegratedFanControllerInput input = new Panel.IntegratedFanController.IntegratedFanControllerInput();
          input.Label = Convert.ToString(ifcInputReader["Label"]);
          input.Index = Convert.ToByte(ifcInputReader["inputindex"]);
          // Null target or confirm columns leave the matching nullable empty.
          if(ifcInputReader.IsDBNull(ifcInputReader.GetOrdinal("targetpaneladdr")) == false)
            input.TargetPanel = Convert.ToByte(ifcInputReader["targetpaneladdr"]);
          if(ifcInputReader.IsDBNull(ifcInputReader.GetOrdinal("targetloop")) == false)
            input.TargetLoop = Convert.ToByte(ifcInputReader["targetloop"]);
          if(ifcInputReader.IsDBNull(ifcInputReader.GetOrdinal("targetaddr")) == false)
            input.TargetAddr = Convert.ToByte(ifcInputReader["targetaddr"]);
          if(ifcInputReader.IsDBNull(ifcInputReader.GetOrdinal("confirmpaneladdr")) == false)
            input.ConfirmPanel = Convert.ToByte(ifcInputReader["confirmpaneladdr"]);
          if(ifcInputReader.IsDBNull(ifcInputReader.GetOrdinal("confirmloop")) == false)
            input.ConfirmLoop = Convert.ToByte(ifcInputReader["confirmloop"]);
          if(ifcInputReader.IsDBNull(ifcInputReader.GetOrdinal("confirmaddr")) == false)
            input.ConfirmAddr = Convert.ToByte(ifcInputReader["confirmaddr"]);
          ifc.IFCInputs.Add(input.Index, input);
        }
        panel.IFCs.Add(ifc.Index, ifc);
      }
    }

    private void insertPanel(Data.IDbConnection db, Data.IDbTransaction tx)
    {
      // SiteID is fixed to 1 and the panel name is written both as Name and PanelText.
      using(Data.IDbCommand bw = Database.createCommand(
        @"INSERT INTO tblPanel(PanelTypeID, SiteID, Name, Address, PanelText, DayStart, NightStart,
					RFSerialNo, RFSystemID, RFFreqCh, RFFreqCalibOff, RFRSSICalibOff, SendPanelData, ZoneBaseAddress)
				VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", db, tx))
      {
        Database.addParameter(bw, "PanelTypeID", panel.PanelTypeID);
        Database.addParameter(bw, "SiteID", 1);
        Database.addParameter(bw, "Name", panel.Name);
        Database.addParameter(bw, "Address", panel.Address);
        Database.addParameter(bw, "PanelText", panel.Name);
        // Date-time columns get today's date plus the stored time of day; loading takes only the
        // time back.
        Database.addParameter(bw, "DayStart", DateTime.Today + panel.DayStart);
        Database.addParameter(bw, "NightStart", DateTime.Today + panel.NightStart);
        Database.addParameter(bw, "RFSerial", panel.RFSerial);
        Database.addParameter(bw, "RFSystemID", panel.RFSystemID);
        Database.addParameter(bw, "RFSystemFreq", panel.RFSystemFreq);
        Database.addParameter(bw, "RFFreqCalibOff", panel.RFFreqCalibOff);
        Database.addParameter(bw, "RFRSSICalibOff", panel.RFRSSICalibOff);
        Database.addParameter(bw, "SendPanelData", (byte)panel.SendPanelData);
        // Default 1, replaced by the first entry whose panel address equals this panel's address.
        int zoneBaseAddress = 1;
        if (null != panel.ZoneBaseAddresses)
        {
          foreach (PanelConfig.Panel.ZoneBaseAddress curZoneBaseAddress in panel.ZoneBaseAddresses)
          {
            if (curZoneBaseAddress.PanelAddress == panel.Address)
            {
              zoneBaseAddress = curZoneBaseAddress.BaseAddress;
              break;
            }
          }
        }
        Database.addParameter(bw, "ZoneBaseAddress", zoneBaseAddress);
        bw.ExecuteNonQuery();
      }
      // panelID must be set before the panel outputs and fan controllers are inserted, since both
      // reference it.
      panelID = Database.getLastUsedID(db, tx);

      this.insertPanelOutputs(db, tx);
      this.insertIntegratedFanControllers(db, tx);
    }

    private void insertIntegratedFanControllers(Data.IDbConnection db, Data.IDbTransaction tx)
    {
      if(panel.IFCs != null && panel.IFCs.Count > 0)
      {
        // Commands are reused for each row, with parameters cleared after each execute because
        // they are positional and added again per row.
        using(Data.IDbCommand addIFC = Database.createCommand("INSERT INTO tblIntegratedFanControllers(PanelID, CtrlrIndex) VALUES(?, ?)", db, tx))
        {
          using(Data.IDbCommand addIfcInput = Database.createCommand(
            @"INSERT INTO tblIntegratedFanControllerInputs(IfcID, InputIndex, Label,
							TargetPanelAddr, TargetLoop, TargetAddr,
							ConfirmPanelAddr, ConfirmLoop, ConfirmAddr)
						VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?)", db, tx))
          {
            foreach (KeyValuePair<byte, PanelConfig.Panel.IntegratedFanController> ifcPar in panel.IFCs)
            {
              Database.addParameter(addIFC, "PanelID", panelID);
              Database.addParameter(addIFC, "Index", ifcPar.Key);
              addIFC.ExecuteNonQuery();
              addIFC.Parameters.Clear();
              // The new controller's id is read at once so its inputs can reference it.
              int ifcIndex = Database.getLastUsedID(db, tx);

              foreach(KeyValuePair<byte, PanelConfig.Panel.IntegratedFanController.IntegratedFanControllerInput> ifciPar in ifcPar.Value.IFCInputs)
              {
                Database.addParameter(addIfcInput, "ifcid", ifcIndex);
                Database.addParameter(addIfcInput, "index", ifciPar.Key);
                Database.addParameter(addIfcInput, "label", ifciPar.Value.Label);
                // A missing target address writes null for all three target columns; when the
                // address is set, panel and loop are read too and must be set.
                if(ifciPar.Value.TargetAddr.HasValue)
                {
                  Database.addParameter(addIfcInput, "tp", ifciPar.Value.TargetPanel.Value);
                  Database.addParameter(addIfcInput, "tl", ifciPar.Value.TargetLoop.Value);
                  Database.addParameter(addIfcInput, "ta", ifciPar.Value.TargetAddr.Value);
                }
                else
                {
                  Database.addParameter(addIfcInput, "tp", DBNull.Value);
                  Database.addParameter(addIfcInput, "tl", DBNull.Value);
                  Database.addParameter(addIfcInput, "ta", DBNull.Value);
                }
                if(ifciPar.Value.ConfirmAddr.HasValue)
                {
                  Database.addParameter(addIfcInput, "cp", ifciPar.Value.ConfirmPanel.Value);
                  Database.addParameter(addIfcInput, "cl", ifciPar.Value.ConfirmLoop.Value);
                  Database.addParameter(addIfcInput, "ca", ifciPar.Value.ConfirmAddr.Value);
                }
                else
                {
                  Database.addParameter(addIfcInput, "cp", DBNull.Value);
                  Database.addParameter(addIfcInput, "cl", DBNull.Value);
                  Database.addParameter(addIfcInput, "ca", DBNull.Value);
                }
                addIfcInput.ExecuteNonQuery();
                addIfcInput.Parameters.Clear();
              }
            }
          }
        }
      }
    }

    private void insertPanelOutputs(Data.IDbConnection db, Data.IDbTransaction tx)
    {
      using(Data.IDbCommand bw = Database.createCommand(
        @"INSERT INTO tblPanelOutputs(PanelOutputTypeID, PanelID, PanelOutputSettingsID, Continuous, Pulsing,
					DoubleKnock, Delay, DelayValue, Global, Coincidence, byZone, byAddress)
				VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", db, tx))
      {
        // One row per panel output type; the new row id is then used for the output's address
        // list.
        foreach (Panel.PanelOutput po in panel.Outputs.Values)
        {
          Database.addParameter(bw, "PanelOutputTypeID", (int)po.ID);
          Database.addParameter(bw, "PanelID", panelID);
          Database.addParameter(bw, "PanelOutputSettingsID", 0);
          Database.addParameter(bw, "Continuous", po.Continuous);
          Database.addParameter(bw, "Pulsing", po.Pulsing);
          Database.addParameter(bw, "DoubleKnock", po.DoubleKnock);
          Database.addParameter(bw, "Delay", po.DelayOverride);
          Database.addParameter(bw, "DelayValue", po.DelayDuration);
          // List type becomes three booleans: global, by zone and by address.
          Database.addParameter(bw, "Global", (po.ListType == Panel.PanelOutput.PanelAddressListType.Global));
          Database.addParameter(bw, "Coincidence", po.Coincidence);
          Database.addParameter(bw, "byZone", (po.ListType == Panel.PanelOutput.PanelAddressListType.Zones));
          Database.addParameter(bw, "byAddress", (po.ListType == Panel.PanelOutput.PanelAddressListType.Devices));
          bw.ExecuteNonQuery();
          bw.Parameters.Clear();
          int poid = Database.getLastUsedID(db, tx);
          insertPanelOutputAddresses(db, tx, po, poid);
        }
      }
    }

    private void insertPanelOutputAddresses(Data.IDbConnection db, Data.IDbTransaction tx, Panel.PanelOutput po, int poid)
    {
      using(Data.IDbCommand bw = Database.createCommand(
        @"INSERT INTO tblAllocatedPanelOutputList(PanelOutputID, AddressZone, LoopNumber)
				VALUES(?, ?, ?)", db, tx))
      {
        // One row per address and loop pair, in list order.
        foreach (Panel.PanelAddress pa in po.Addresses)
        {
          Database.addParameter(bw, "PanelOutputID", poid);
          Database.addParameter(bw, "AddressZone", pa.Address);
          Database.addParameter(bw, "LoopNumber", pa.Loop);
          bw.ExecuteNonQuery();
          bw.Parameters.Clear();
        }
      }
    }

    private void insertPanelData(Data.IDbConnection db, Data.IDbTransaction tx)
    {
      using(Data.IDbCommand insertCmd = Database.createCommand(
        @"INSERT INTO tblPanelData(PanelID, ContextID, PacketID, Data)
				VALUES(?, ?, ?, ?)", db, tx))
      {
        // Null parts are skipped; the list itself must be non-null.
        for (int i = 0; i < panel.PanelData.Count; i++)
        {
          PanelConfig.Panel.PanelDataPart data = panel.PanelData[i];
          if (data != null)
          {
            Database.addParameter(insertCmd, "panelID", panelID);
            Database.addParameter(insertCmd, "contextid", data.ContextID);
            Database.addParameter(insertCmd, "packetid", data.PacketID);
            Database.addParameter(insertCmd, "data", data.Data);
            insertCmd.ExecuteNonQuery();
            insertCmd.Parameters.Clear();
          }
        }
      }
    }

    private void insertLoops(Data.IDbConnection db, Data.IDbTransaction tx, int pid)
    {
      // Working copy of all zones; insertZones removes each zone it writes so the leftovers can be
      // inserted afterwards.
      Dictionary<byte, Zone> allZones = new Dictionary<byte, Zone>(this.Zones);

      int baseLoopID = 0;
      using(Data.IDbCommand bw = Database.createCommand(
        "INSERT INTO tblLoop(PanelID, LoopNumber) VALUES(?, ?)", db, tx))
      {
        foreach (Loop l in panel.Loops.Values)
        {
          Database.addParameter(bw, "panelid", pid);
          Database.addParameter(bw, "loopnumber", l.Number);
          bw.ExecuteNonQuery();
          bw.Parameters.Clear();
          int currentLoopID = Database.getLastUsedID(db, tx);
          // The first loop's id is kept to own zones that no loop uses.
          if (baseLoopID == 0)
          {
            baseLoopID = currentLoopID;
          }

          insertZones(db, tx, l, currentLoopID, allZones);
        }
      }

      using(Data.IDbCommand bw = Database.createCommand(
        "INSERT INTO tblZone(LoopID, Name, Number) VALUES(?, ?, ?)", db, tx))
      {
        // Zones with no devices on any loop are inserted under the first loop so no zone is lost;
        // for example zones 1 to 3 with devices only in 1 and 3 put zone 2 under the first loop.
        // With no loops, baseLoopID stays 0.
        foreach (Zone z in allZones.Values)
        {
          Database.addParameter(bw, "LoopID", baseLoopID);
          // An empty name is replaced by Zone followed by the number.
          Database.addParameter(bw, "Name", z.Name.Length == 0 ? string.Format("Zone {0}", z.Number) : z.Name);
          Database.addParameter(bw, "Number", z.Number);
          bw.ExecuteNonQuery();
          bw.Parameters.Clear();
        }
      }
    }

    private void insertZones(Data.IDbConnection db, Data.IDbTransaction tx, Loop l, int loopID, Dictionary<byte, PanelConfig.Zone> allZones)
    {
      using(Data.IDbCommand insz = Database.createCommand(
        "INSERT INTO tblZone(LoopID, Name, Number) VALUES(?, ?, ?)", db, tx))
      {
        using(Data.IDbCommand insd = Database.createCommand(
          @"INSERT INTO tblZonedDevice(ZoneID, DeviceID, DeviceText, Address, Sensitivity, ZoneAddress, RFSerialNo, SourceAddress)
					VALUES(?, ?, ?, ?, ?, ?, ?, ?)", db, tx))
        {
          using(Data.IDbCommand inst = Database.createCommand(
            "INSERT INTO tblTone(ZonedDeviceID, Tone) VALUES(?, ?)", db, tx))
          {
            // A zone gets one row per loop that has at least one device in it, so a zone spread
            // over two loops gets two rows, which selectZones merges by number.
            foreach (Zone z in Zones.Values)
            {
              bool any = false;
              foreach (Device d in l.Devices.Values)
              {
                if (d.Zone == z.Number)
                {
                  any = true;
                  break;
                }
              }
              if (any)
              {
                Database.addParameter(insz, "LoopID", loopID);
                Database.addParameter(insz, "Name", z.Name.Length == 0 ? string.Format("Zone {0}", z.Number) : z.Name);
                Database.addParameter(insz, "Number", z.Number);
                insz.ExecuteNonQuery();
                insz.Parameters.Clear();
                allZones.Remove(z.Number);
                int zid = Database.getLastUsedID(db, tx);

                // Devices are written under the zone row just inserted, which links them to the
                // right loop.
                foreach (Device d in l.Devices.Values)
                {
                  if (d.Zone == z.Number)
                  {
                    insertDevice(db, tx, insd, inst, d, zid);
                  }
                }
              }
            }
          }
        }
      }
    }

    private void insertZoneGroups(Data.IDbConnection db, Data.IDbTransaction tx)
    {
      using(Data.IDbCommand insZoneGroup = Database.createCommand(
        @"INSERT INTO tblZoneGroups(PanelID, Number)
				VALUES(?, ?)", db, tx))
      using(Data.IDbCommand insZoneGroupZones = Database.createCommand(
        @"INSERT INTO tblZoneGroupZones(ZoneGroupID, PanelAddress, ZoneNumber)
				VALUES(?, ?, ?)", db, tx))
      {
        // Writes all 250 slots; a null slot becomes its default form of one entry with panel
        // address 0 and zone number equal to the group number.
        for (int i = 0; i < panel.ZoneGroups.Length; i++)
        {
          ZoneGroup z = panel.ZoneGroups[i];
          if (null == z)
          {
            z = new ZoneGroup();
            z.Number = i + 1;
            PanelConfig.ZoneGroup.Entry ze = new ZoneGroup.Entry();
            ze.PanelAddress = 0;
            ze.ZoneNumber = z.Number;
            z.Entries.Add(ze);
          }
          Database.addParameter(insZoneGroup, "panelID", panelID);
          Database.addParameter(insZoneGroup, "number", z.Number);
          insZoneGroup.ExecuteNonQuery();
          insZoneGroup.Parameters.Clear();
          int zoneGroupID = Database.getLastUsedID(db, tx);

          foreach (ZoneGroup.Entry entry in z.Entries)
          {
            Database.addParameter(insZoneGroupZones, "ZoneGroupID", zoneGroupID);
            Database.addParameter(insZoneGroupZones, "PanelAddress", entry.PanelAddress);
            Database.addParameter(insZoneGroupZones, "ZoneNumber", entry.ZoneNumber);
            insZoneGroupZones.ExecuteNonQuery();
            insZoneGroupZones.Parameters.Clear();
          }
        }
      }
    }

    private void insertDevice(Data.IDbConnection db, Data.IDbTransaction tx, Data.IDbCommand insd, Data.IDbCommand inst, Device dev, int zoneID)
    {
      Database.addParameter(insd, "ZoneID", zoneID);
      Database.addParameter(insd, "DeviceID", dev.Type);
      Database.addParameter(insd, "DeviceText", dev.Text);
      Database.addParameter(insd, "Address", dev.Address);
      // With outputs, only the low three sensitivity bits are kept because the tone sits above
      // them; without outputs, six bits are kept. Example: 0x23 on a device with outputs gives
      // sensitivity 3 and tone 2.
      Database.addParameter(insd, "Sensitivity", (dev.Outputs.Count > 0 ? (dev.Data & 0x07) : (dev.Data & 0x3F)));
      // Zone address 0 is stored as null.
      if (dev.ZoneAddress > 0)
        Database.addParameter(insd, "ZoneAddress", dev.ZoneAddress);
      else
        Database.addParameter(insd, "ZoneAddress", DBNull.Value);
      if (dev.RFSerial != null)
        Database.addParameter(insd, "RFSerialNo", dev.RFSerial.Value);
      else
        Database.addParameter(insd, "RFSerialNo", DBNull.Value);
      if (dev.SourceAddress != null)
        Database.addParameter(insd, "SourceAddress", dev.SourceAddress.Value);
      else
        Database.addParameter(insd, "SourceAddress", DBNull.Value);

      insd.ExecuteNonQuery();
      insd.Parameters.Clear();

      int zdid = Database.getLastUsedID(db, tx);

      // A tone row is written only for devices with outputs, using bits 4 to 6 of Data.
      if (dev.Outputs.Count > 0)
      {
        Database.addParameter(inst, "ZonedDeviceID", zdid);
        Database.addParameter(inst, "Tone", (dev.Data & 0x70) >> 4);
        inst.ExecuteNonQuery();
        inst.Parameters.Clear();
      }

      // Inputs and outputs follow because both need the new zoned device id.
      insertDeviceInputs(db, tx, dev, zdid);
      insertDeviceOutputs(db, tx, dev, zdid);
    }

    private void insertDeviceInputs(Data.IDbConnection db, Data.IDbTransaction tx, Device dev, int zdid)
    {
      using(Data.IDbCommand insdi = Database.createCommand(
        @"INSERT INTO tblZonedDeviceInputs(ZonedDeviceID, InputIndex, InputTriggerActionID, DayNight, NonLatching)
				VALUES(?, ?, ?, ?, ?)", db, tx))
      {
        foreach (Device.Input i in dev.Inputs.Values)
        {
          Database.addParameter(insdi, "ZonedDeviceID", zdid);
          Database.addParameter(insdi, "InputIndex", i.SubAddress);
          Database.addParameter(insdi, "InputTriggerActionID", (int)i.Trigger);
          Database.addParameter(insdi, "DayNight", i.DayNight);
          Database.addParameter(insdi, "NonLatching", i.NonLatching);
          insdi.ExecuteNonQuery();
          insdi.Parameters.Clear();

          // The new input row id keys its isolate list rows.
          int zdiid = Database.getLastUsedID(db, tx);
          insertDeviceInputIsolateList(db, tx, i, zdiid);
        }
      }
    }

    private void insertDeviceInputIsolateList(Data.IDbConnection db, Data.IDbTransaction tx, Device.Input i, int zdiid)
    {
      using(Data.IDbCommand insdiil = Database.createCommand(
        @"INSERT INTO tblIsolateZoneDevice(ZonedDeviceInputID, AddressZone)
				VALUES(?, ?)", db, tx))
      {
        foreach (byte addr in i.IsolateList)
        {
          Database.addParameter(insdiil, "ZonedDeviceInputID", zdiid);
          Database.addParameter(insdiil, "AddressZone", addr);
          insdiil.ExecuteNonQuery();
          insdiil.Parameters.Clear();
        }
      }
    }

    private void insertDeviceOutputs(Data.IDbConnection db, Data.IDbTransaction tx, Device dev, int zdid)
    {
      using(Data.IDbCommand insdo = Database.createCommand(
        @"INSERT INTO tblDeviceOutputs(ZonedDeviceID, OutputIndex)
				VALUES(?, ?)", db, tx))
      {
        foreach (Device.Output o in dev.Outputs.Values)
        {
          Database.addParameter(insdo, "ZonedDeviceID", zdid);
          Database.addParameter(insdo, "OutputIndex", o.SubAddress);
          insdo.ExecuteNonQuery();
          insdo.Parameters.Clear();

          // The new output row id keys its stage rows.
          int zdoid = Database.getLastUsedID(db, tx);
          insertDeviceOutputStages(db, tx, o, zdoid);
        }
      }
    }

    private void insertDeviceOutputStages(Data.IDbConnection db, Data.IDbTransaction tx, Device.Output o, int zdoid)
    {
      using(Data.IDbCommand insdos = Database.createCommand(
        @"INSERT INTO tblZonedDeviceStages(DeviceOutputID, DayNight, DelayOverride, DelayValue, DoubleKnock, Pulsing,
					Continuous, Address, Zone, Panel, Global, Stage, PulseOnDuration, PulseOffDuration, T1T2Dependent, ExcludeFromEvac)
				VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", db, tx))
      {
        foreach (Device.Output.Stage s in o.Stages)
        {
          Database.addParameter(insdos, "DeviceOutputID", zdoid);
          Database.addParameter(insdos, "DayNight", s.Coincidence);
          Database.addParameter(insdos, "DelayOverride", s.DelayOverride);
          Database.addParameter(insdos, "DelayValue", s.DelayDuration);
          Database.addParameter(insdos, "DoubleKnock", s.DoubleKnock);
          Database.addParameter(insdos, "Pulsing", s.Pulsing);
          Database.addParameter(insdos, "Continuous", s.Continuous);
          // Inverse of the load mapping: AnyZone2Devices sets both the zone and the global
          // columns.
          Database.addParameter(insdos, "Address", (s.ListType == Device.Output.AddressListType.Devices));
          Database.addParameter(insdos, "Zone", (s.ListType == Device.Output.AddressListType.Zones) || (s.ListType == Device.Output.AddressListType.AnyZone2Devices));
          Database.addParameter(insdos, "Panel", (s.ListType == Device.Output.AddressListType.Panels));
          Database.addParameter(insdos, "Global", (s.ListType == Device.Output.AddressListType.Global) || (s.ListType == Device.Output.AddressListType.AnyZone2Devices));
          // Stage number is the stage's list position plus one.
          Database.addParameter(insdos, "Stage", o.Stages.IndexOf(s) + 1);
          Database.addParameter(insdos, "PulseOnDuration", s.OnDuration);
          Database.addParameter(insdos, "PulseOffDuration", s.OffDuration);
          Database.addParameter(insdos, "T1T2Dependent", s.T1T2Dependent);
          Database.addParameter(insdos, "ExcludeFromEvac", s.ExcludeFromEvac);
          insdos.ExecuteNonQuery();
          insdos.Parameters.Clear();

          // The new stage row id keys its address list rows.
          int dosid = Database.getLastUsedID(db, tx);
          insertDeviceOutputStageAddresses(db, tx, s, dosid);
        }
      }
    }

    private void insertDeviceOutputStageAddresses(Data.IDbConnection db, Data.IDbTransaction tx, Device.Output.Stage s, int dosid)
    {
      using(Data.IDbCommand insa = Database.createCommand(
        @"INSERT INTO tblAllocatedDeviceList(ZonedDeviceStageID, AddressZonePanel)
				VALUES(?, ?)", db, tx))
      {
        foreach (byte addr in s.Addresses)
        {
          Database.addParameter(insa, "ZonedDeviceStageID", dosid);
          Database.addParameter(insa, "AddressZonePanel", addr);
          insa.ExecuteNonQuery();
          insa.Parameters.Clear();
        }
      }
    }

    private void insertDefaults(Data.IDbConnection db, Data.IDbTransaction tx, int pid)
    {
      // For each zoned device of this panel, finds its type's input and output limits and the
      // highest index already present, with 0 when it has none.
      Data.IDbCommand sel = Database.createCommand(
        @"SELECT zd.zoneddeviceid,
					MIN(sd.maxinputs) AS maxinputs, COALESCE(MAX(di.InputIndex), 0) AS lastinput,
					MIN(sd.maxoutputs) AS maxoutputs, COALESCE(MAX(do.OutputIndex), 0) AS lastoutput
				FROM tblzoneddevice zd LEFT OUTER JOIN tbldeviceoutputs do
					ON do.zoneddeviceid = zd.zoneddeviceid LEFT OUTER JOIN tblzoneddeviceinputs di
					ON di.zoneddeviceid = zd.zoneddeviceid, tblloop l, tblzone z, tblpanel p, tblsupporteddevice sd
				WHERE zd.zoneid = z.zoneid
				AND z.loopid = l.loopid
				AND l.panelid = p.panelid
				AND sd.paneltypeid = p.paneltypeid
				AND sd.deviceid = zd.deviceid
				AND p.panelid = ?
				GROUP BY zd.zoneddeviceid", db, tx);
      Database.addParameter(sel, "pid", pid);

      using(Data.IDataReader r = sel.ExecuteReader())
      {
        using(Data.IDbCommand insdi = Database.createCommand(
          @"INSERT INTO tblZonedDeviceInputs(ZonedDeviceID, InputIndex, InputTriggerActionID, DayNight, NonLatching)
					VALUES(?, ?, ?, ?, ?)", db, tx))
        {
          using(Data.IDbCommand insdo = Database.createCommand(
            @"INSERT INTO tblDeviceOutputs(ZonedDeviceID, OutputIndex)
						VALUES(?, ?)", db, tx))
          {
            using(Data.IDbCommand inss = Database.createCommand(
              @"INSERT INTO tblZonedDeviceStages(DeviceOutputID, DayNight, DelayOverride, DelayValue, DoubleKnock,
								Pulsing, Continuous, Address, [Zone], Panel, [Global],
								Stage, PulseOnDuration, PulseOffDuration, T1T2Dependent, ExcludeFromEvac)
							VALUES(?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)", db, tx))
            {
              while (r.Read())
              {
                int zdid = Convert.ToInt32(r["zoneddeviceid"]);
                int lastInput = Convert.ToInt32(r["lastinput"]);
                int maxInputs = Convert.ToInt32(r["maxinputs"]);
                // Fills indexes after the highest present up to the limit; with a limit of 4 and
                // inputs 1 and 2 present, rows 3 and 4 are added. Gaps below the highest index are
                // not filled.
                for (int i = lastInput + 1; i <= maxInputs; i++)
                {
                  Database.addParameter(insdi, "ZonedDeviceID", zdid);
                  Database.addParameter(insdi, "InputIndex", i);
                  Database.addParameter(insdi, "InputTriggerActionID", 0);
                  Database.addParameter(insdi, "DayNight", false);
                  Database.addParameter(insdi, "NonLatching", false);
                  insdi.ExecuteNonQuery();
                  insdi.Parameters.Clear();
                }
                int lastOutput = Convert.ToInt32(r["lastoutput"]);
                int maxOutput = Convert.ToInt32(r["maxoutputs"]);
                // Each added output gets one default stage: continuous, global list, stage 1, no
                // delay, T1T2 dependent.
                for (int i = lastOutput + 1; i <= maxOutput; i++)
                {
                  Database.addParameter(insdo, "ZonedDeviceID", zdid);
                  Database.addParameter(insdo, "OutputIndex", i);
                  insdo.ExecuteNonQuery();
                  insdo.Parameters.Clear();

                  int doid = Database.getLastUsedID(db, tx);

                  Database.addParameter(inss, "DeviceOutputID", doid);
                  Database.addParameter(inss, "DayNight", false);
                  Database.addParameter(inss, "DelayOverride", false);
                  Database.addParameter(inss, "DelayValue", 0);
                  Database.addParameter(inss, "DoubleKnock", false);
                  Database.addParameter(inss, "Pulsing", false);
                  Database.addParameter(inss, "Continuous", true);
                  Database.addParameter(inss, "Address", false);
                  Database.addParameter(inss, "Zone", false);
                  Database.addParameter(inss, "Panel", false);
                  Database.addParameter(inss, "Global", true);
                  Database.addParameter(inss, "Stage", 1);
                  Database.addParameter(inss, "PulseOnDuration", 0);
                  Database.addParameter(inss, "PulseOffDuration", 0);
                  Database.addParameter(inss, "T1T2Dependent", true);
                  Database.addParameter(inss, "ExcludeFromEvac", false);
                  inss.ExecuteNonQuery();
                  inss.Parameters.Clear();
                }
              }
            }
          }
        }
      }
      // Adds the default outputs for this panel's type that are not already stored, all with
      // continuous and global set.
      using(Data.IDbCommand insPo = Database.createCommand(
        @"INSERT INTO tblPanelOutputs(PanelOutputTypeID, PanelOutputSettingsID, PanelID,
					Continuous, Pulsing, DoubleKnock, Delay, DelayValue, [Global], Coincidence, byZone, byAddress)
				SELECT d.PanelOutputTypeID, 0, p.PanelID, 1, 0, 0, 0, 0, 1, 0, 0, 0
				FROM tblPanelDefaultOutputs d, tblPanel p
				WHERE d.PanelTypeID = p.PanelTypeID
				AND p.PanelID = ?
				AND d.PanelOutputTypeID NOT IN (
					SELECT c.PanelOutputTypeID
					FROM tblPanelOutputs c
					WHERE c.PanelID = p.PanelID)", db, tx))
      {
        Database.addParameter(insPo, "pid", pid);
        insPo.ExecuteNonQuery();
      }
    }



    #endregion

    #region Downloads

    /// <summary>
    /// Tries six code pages in fixed order and picks the first that round-trips the panel name,
    /// every zone name and every device text without loss; if none does, it picks the one with the
    /// fewest lost characters.
    /// </summary>
    public int AutoSetCodePage()
    {
      Dictionary<UInt16, int> codePageErrors = new Dictionary<ushort, int>();

      foreach(int cp in new int[]{ 1252, 1250, 1251, 1253, 1256, 1258 })
      {
        UInt16 codePage = (UInt16)cp;
        Encoding encoding = Encoding.GetEncoding(codePage);
        int missingInThisCp = 0;
        missingInThisCp += this.countMissing(this.panel.Name, encoding);
        foreach(Zone zone in this.Zones.Values)
        {
          missingInThisCp += this.countMissing(zone.Name, encoding);
        }
        foreach(Loop loop in this.panel.Loops.Values)
        {
          foreach(Device device in loop.Devices.Values)
          {
            missingInThisCp += this.countMissing(device.Text, encoding);
          }
        }
        if(missingInThisCp == 0)
        {
          this.Encoding = encoding;
          return codePage;
        }
        codePageErrors[codePage] = missingInThisCp;
      }

      int lowestErrors = int.MaxValue;
      ushort lowestErrorsCodePage = 0;
      foreach(KeyValuePair<ushort, int> kvp in codePageErrors)
      {
        // The strict comparison keeps the first page reached with the lowest count when several
        // tie.
        if(kvp.Value < lowestErrors)
        {
          lowestErrors = kvp.Value;
          lowestErrorsCodePage = kvp.Key;
        }
      }

      this.CodePage = lowestErrorsCodePage;
      return lowestErrorsCodePage;
    }

    [XmlIgnore]
    public int CodePage
    {
      get
      {
        if(this.Encoding == null)
        {
          return 0;
        }
        else
        {
          return Encoding.CodePage;
        }
      }
      set
      {
        this.Encoding = Encoding.GetEncoding(value);
      }
    }

    [XmlIgnore]public Encoding	Encoding;
    [XmlIgnore]public int       ZoneCount;
    [XmlIgnore]public Panel     panel;

    /// <summary>
    /// Running CRC32 over every payload accepted in either direction; reset when packet sizes are
    /// exchanged and compared in the full checksum context.
    /// </summary>
    private Checksums.CRC32     allData;
    [XmlIgnore]
    private SerialPort          p;
    /// <summary>
    /// Packet sizes: read from the panel on download, fixed by this code on upload, and used to
    /// size every later packet.
    /// </summary>
    private ushort              ZonePacketSize;
    private ushort              DevicePacketSize;
    private ushort              OutputPacketSize;
    private ushort              InputPacketSize;
    private ushort              LoopPacketSize;
    private ushort              PanelPacketSize;
    private ushort              IsolatePacketSize;
    /// <summary>
    /// Set from bit 0 of byte 14 of the size packet; enables the contextual section of the
    /// download.
    /// </summary>
    private bool                downloadSupportsContextOffers;

    /// <summary>
    /// Encodes and decodes the text and counts positions that differ; with the default replacement
    /// fallback, a character the page cannot encode comes back as a question mark and counts once.
    /// </summary>
    private int countMissing(string text, Encoding e)
    {
      int missingCount = 0;
      string convertedOverview = e.GetString(e.GetBytes(text));
      for(int i = 0; i < convertedOverview.Length; ++i)
      {
        if(convertedOverview[i] != text[i])
        {
          ++missingCount;
        }
      }
      return missingCount;
    }

    /// <summary>
    /// Fixed line settings of 38400 baud, eight data bits, no parity and one stop bit; the long
    /// read timeout covers the wait for the panel to start, and stale input is discarded after
    /// opening.
    /// </summary>
    private void connect(SerialPort port)
    {
      this.ProgressMade(0);
      this.NewStage("Connecting");
      port.BaudRate = 38400;
      port.DataBits = 8;
      port.Parity = Parity.None;
      port.StopBits = StopBits.One;
      port.WriteTimeout = 20000;
      port.ReadTimeout = 120000;
      port.Open();
      port.DiscardInBuffer();
    }

    /// <summary>
    /// Reads one byte and throws unless it is the acknowledge character M.
    /// </summary>
    private void check(SerialPort port)
    {
      Byte ac = (Byte)port.ReadByte();
      if (ac != 'M')
      {
        throw new Exception("Did not acknowledge");
      }
    }

    private Byte[] readAndChecksum(SerialPort port, int bytes)
    {
      return readAndChecksum(port, bytes, true);
    }

    private void writeACK(SerialPort port)
    {
      this.write(port, ResultCode.OK);
    }

    private void write(SerialPort port, Byte[] data, int offset, int length)
    {
      port.Write(data, offset, length);
    }

    /// <summary>
    /// Reads exactly the requested bytes plus one Mod8 checksum byte; on a match it optionally
    /// replies OK, adds the data to the running CRC and returns it. On a mismatch it asks for a
    /// resend and tries again; with 10 attempts that is up to 9 Resend replies, then Fail and an
    /// exception.
    /// </summary>
    private Byte[] readAndChecksum(SerialPort port, int bytes, bool autoSendACK)
    {
      for (int i = 1; i <= this.RetryAttempts; i++)
      {
        WriteLogEvent("Reading {0} bytes", bytes);
        Byte[] data = new Byte[bytes];
        // Byte-by-byte reads block until data arrives or the read timeout throws.
        for (int j = 0; j < bytes; j++)
          data[j] = (Byte)port.ReadByte();

        WriteLogEvent(Formatters.HexArray(data));

        Byte ourChecksum = Checksums.Mod8(data);
        Byte theirChecksum = (Byte)port.ReadByte();
        if (ourChecksum == theirChecksum)
        {
          if (autoSendACK)
          {
            this.write(port, ResultCode.OK);
          }
          if(null != this.allData)
          {
            this.allData.AppendData(data);
          }
          return data;
        }

        WriteLogEvent("Checksum failed (0x{0:x2} != 0x{1:x2})", theirChecksum, ourChecksum);

        if (i < this.RetryAttempts)
        {
          this.write(port, ResultCode.Resend);
        }
      }
      this.write(port, ResultCode.Fail);
      throw new Checksums.ChecksumInvalidException();
    }

    private byte readByte(SerialPort port)
    {
      Byte data = (Byte)port.ReadByte();
      return data;
    }

    /// <summary>
    /// Sends the data and its Mod8 checksum, then waits for a one-byte reply: OK adds the data to
    /// the running CRC and returns, BadData throws at once, and any other reply resends, until
    /// RetryAttempts is used up.
    /// </summary>
    private void writeAndChecksum(SerialPort port, Byte[] data, object comment)
    {
      Byte checksum = Checksums.Mod8(data);
      WriteLogEvent("Writing {0} bytes: {1}", data.Length, comment);
      WriteLogEvent(Formatters.HexArray(data));

      for (int i = 1; i <= this.RetryAttempts; i++)
      {
        port.Write(data, 0, data.Length);
        port.Write(new Byte[] { checksum }, 0, 1);

        Byte result = (Byte)port.ReadByte();

        switch (result)
        {
          case (Byte)ResultCode.OK:
            {
              if(null != this.allData)
              {
                this.allData.AppendData(data);
              }
              return;
            }
          case (Byte)ResultCode.BadData:
            {
              throw new BadDataException();
            }
        }
      }

      throw new Checksums.ChecksumInvalidException();
    }

    private void write(SerialPort port, ResultCode r)
    {
      port.Write(new Byte[] { (Byte)r }, 0, 1);
    }

    /// <summary>
    /// Seven-byte layout: second, minute, hour, day, weekday, month, year from the given offset;
    /// the weekday byte is skipped on read.
    /// </summary>
    private DateTime getDateTime(Byte[] data, int offset)
    {
      return new DateTime(data[offset + 6], data[offset + 5], data[offset + 3], data[offset + 2], data[offset + 1], data[offset]);
    }

    /// <summary>
    /// Reads only hour, minute and second, the first three bytes of the seven-byte layout.
    /// </summary>
    private TimeSpan getDateTime_Time(Byte[] data, int offset)
    {
      return new TimeSpan(data[offset + 2], data[offset + 1], data[offset]);
    }

    /// <summary>
    /// Writes the seven-byte layout with the year stored minus 2000; for example 14:05:30 puts 30,
    /// 5 and 14 in the first three bytes.
    /// </summary>
    private void setDateTime(Byte[] data, int offset, DateTime dt)
    {
      data[offset + 6] = (Byte)(dt.Year - 2000);
      data[offset + 5] = (Byte)(dt.Month);
      data[offset + 4] = (Byte)(dt.DayOfWeek);
      data[offset + 3] = (Byte)(dt.Day);
      data[offset + 2] = (Byte)(dt.Hour);
      data[offset + 1] = (Byte)(dt.Minute);
      data[offset] = (Byte)(dt.Second);
    }

    /// <summary>
    /// Counts bytes from offset up to the first zero, or to the end of the array if none; for
    /// example A, B, 0 gives 2.
    /// </summary>
    private int LengthToNull(Byte[] data, int offset)
    {
      for (int i = offset; i < data.Length; i++)
        if (data[i] == 0)
          return i - offset;
      return data.Length - offset;
    }

    /// <summary>
    /// Handler for one packet of a context; it reads the payload of the given size itself, so it
    /// controls the checksum and acknowledgment.
    /// </summary>
    private delegate void packetAccepter(SerialPort port, byte contextID, byte packetID, byte size);

    /// <summary>
    /// Reads the whole configuration in the fixed order the panel sends it; loop counts come from
    /// the attributes packet and per-loop device, input, isolate and output counts from the loop
    /// packets, and these decide how many packets each later step reads.
    /// </summary>
    public void DownloadFromPanel(string portName)
    {
      using (SerialPort port = new SerialPort(portName))
      {
        cancelled = false;
        try
        {
          this.AddProgressBar(13);
          this.connect(port);
          this.p = port;
          Version v = this.getVersion(port);
          this.getPacketSizes(port);
          this.getPanelAttributes(port);
          this.getZones(port);
          this.getLoops(port);
          this.getDevices(port);
          this.getInputs(port);
          this.getIsolateLists(port);
          // Panels older than version 3.3.51 carry pulse durations in the third stage byte instead
          // of the T1T2 and evacuation flags.
          this.getOutputs(port, v < new Version(3, 3, 51));
          this.getPanelIO(port);
          if (this.downloadSupportsContextOffers)
          {
            this.getContextualOffers(port);
          }
          this.ProgressMade(13);
        }
        catch
        {
          if (this.cancelled)
          {
            throw new OperationCanceledException();
          }
          this.write(port, ResultCode.BadData);
          this.ProgressMade(13);
          throw;
        }
        finally
        {
          // Cleared in every case so a later Cancel does not touch a disposed port.
          this.p = null;
        }
      }
    }

    /// <summary>
    /// The panel sends its version first; this side then answers with its own assembly major, minor
    /// and build as three checksummed bytes.
    /// </summary>
    private Version getVersion(SerialPort port)
    {
      this.ProgressMade(1);
      this.NewStage("Exchanging versions");
      Byte[] panelVersion = this.readAndChecksum(port, 3);
      Version pv = new Version(panelVersion[0], panelVersion[1], panelVersion[2]);
      Version our = Assembly.GetExecutingAssembly().GetName().Version;
      this.writeAndChecksum(port, new Byte[] { (Byte)our.Major, (Byte)our.Minor, (Byte)our.Build }, "version");

      return pv;
    }

    private void getPacketSizes(SerialPort port)
    {
      // The CRC restarts here, so the size packet is the first data included in the full checksum.
      this.allData = new Checksums.CRC32();
      this.ProgressMade(2);
      this.NewStage("Getting packet sizes");
      Byte[] data = this.readAndChecksum(port, 16);

      // Seven 16-bit sizes at even offsets, read with BitConverter in machine byte order.
      ZonePacketSize = BitConverter.ToUInt16(data, 0);
      DevicePacketSize = BitConverter.ToUInt16(data, 2);
      OutputPacketSize = BitConverter.ToUInt16(data, 4);
      InputPacketSize = BitConverter.ToUInt16(data, 6);
      LoopPacketSize = BitConverter.ToUInt16(data, 8);
      PanelPacketSize = BitConverter.ToUInt16(data, 10);
      IsolatePacketSize = BitConverter.ToUInt16(data, 12);
      this.downloadSupportsContextOffers = (data[14] & 1) > 0;

      this.write(port, ResultCode.OK);
    }

    /// <summary>
    /// Layout: byte 0 address, name from byte 1 up to a zero, 33 zone count, 34 loop count, 35 and
    /// 42 day and night start, 50 panel type, 59 code page, 61 to 63 RF serial, 64 to 67 RF
    /// settings; shorter packets omit the later fields.
    /// </summary>
    private void getPanelAttributes(SerialPort port)
    {
      this.ProgressMade(3);
      this.NewStage("Getting panel attributes");
      Byte[] data = this.readAndChecksum(port, PanelPacketSize);
      this.panel = new Panel();
      this.panel.Address = data[0];
      // The code page is read only from packets long enough for it; otherwise the system default
      // encoding decodes names.
      if(data.Length >= 60)
      {
        this.CodePage = BitConverter.ToInt16(data, 59);
      }
      else
      {
        this.Encoding = Encoding.Default;
      }
      this.panel.Name = this.Encoding.GetString(data, 1, this.LengthToNull(data, 1)).Trim();
      this.ZoneCount = data[33];
      this.Zones = new Dictionary<byte, Zone>(this.ZoneCount);
      byte lc = data[34];
      this.panel.LoopCount = lc;
      this.panel.Loops = new Dictionary<byte, Loop>(this.panel.LoopCount);
      this.panel.DayStart = this.getDateTime_Time(data, 35);
      this.panel.NightStart = this.getDateTime_Time(data, 42);
      if (data.Length >= 51)
        this.panel.PanelTypeID = data[50];
      if (data.Length >= 68)
      {
        // RF serial is 24 bits, least significant byte first; bytes 1, 2 and 3 at offsets 61 to 63
        // give 0x030201.
        this.panel.RFSerial = data[63] << 16 | data[62] << 8 | data[61];
        this.panel.RFSystemID = data[64];
        this.panel.RFSystemFreq = data[65];
        this.panel.RFFreqCalibOff = data[66];
        this.panel.RFRSSICalibOff = data[67];
      }

      this.write(port, ResultCode.OK);
    }

    /// <summary>
    /// Reads exactly ZoneCount zone packets, each a number followed by a zero-terminated name.
    /// </summary>
    private void getZones(SerialPort port)
    {
      this.ProgressMade(4);
      this.NewStage("Getting zones");
      this.AddProgressBar(ZoneCount);
      for (Byte i = 0; i < this.ZoneCount; i++)
      {
        this.ProgressMade(i);
        Byte[] data = this.readAndChecksum(port, ZonePacketSize);

        Zone z = new Zone();
        z.Number = data[0];
        z.Name = Encoding.GetString(data, 1, LengthToNull(data, 1)).Trim();
        this.Zones[z.Number] = z;
      }
      this.ProgressMade(ZoneCount);
    }

    /// <summary>
    /// Each loop packet gives the loop number, device count and the input, isolate and output
    /// packet counts that later steps sum.
    /// </summary>
    private void getLoops(SerialPort port)
    {
      this.ProgressMade(5);
      this.NewStage("Getting loops");
      this.AddProgressBar(panel.LoopCount);
      for (Byte i = 0; i < panel.LoopCount; i++)
      {
        this.ProgressMade(i);
        Byte[] data = this.readAndChecksum(port, LoopPacketSize);

        Loop l = new Loop(this.panel);
        l.Number = data[0];
        l.AddressCount = data[1];
        l.Devices = new Dictionary<byte, Device>(l.AddressCount);
        l.Inputs = BitConverter.ToUInt16(data, 2);
        l.Isolates = BitConverter.ToUInt16(data, 4);
        l.Outputs = BitConverter.ToUInt16(data, 6);
        this.panel.Loops[l.Number] = l;
      }
      this.ProgressMade(panel.LoopCount);
    }

    /// <summary>
    /// Reads one device packet per address counted across all loops; the panel's zone byte is one
    /// less than the stored zone number, and optional fields depend on the negotiated device packet
    /// size.
    /// </summary>
    private void getDevices(SerialPort port)
    {
      this.ProgressMade(6);
      this.NewStage("Getting devices");
      int deviceCount = 0;
      foreach (Loop l in this.panel.Loops.Values)
        deviceCount += l.AddressCount;

      this.AddProgressBar(deviceCount);

      for (int i = 0; i < deviceCount; i++)
      {
        this.ProgressMade(i);
        Byte[] data = this.readAndChecksum(port, DevicePacketSize);

        Device d = new Device();
        d.Address = data[0];
        d.Zone = Convert.ToByte(data[1] + 1);
        // Throws if a device names a loop that did not arrive in the loop packets.
        d.Loop = this.panel.Loops[data[2]];
        d.Type = data[3];

        d.Data = data[4];
        d.Text = Encoding.GetString(data, 5, LengthToNull(data, 5)).Trim();
        if (DevicePacketSize >= 38)
          d.ZoneAddress = data[37];
        // RF serial is present only when bit 0 of byte 38 is set, as three little-endian bytes
        // from 39.
        if (DevicePacketSize >= 39 && (data[38] & 1) != 0 && DevicePacketSize >= 42)
          d.RFSerial = (data[40] << 8) + data[39] + (data[41] << 16);
        if (DevicePacketSize >= 43 && data[42] > 0)
          d.SourceAddress = data[42];

        d.Loop.Devices[d.Address] = d;

        // Zones that devices use but that no zone packet named get a default name so every
        // device's zone exists.
        if (!this.Zones.ContainsKey(d.Zone))
        {
          Zone zone = new Zone();
          zone.Number = d.Zone;
          zone.Name = string.Format(Properties.Resources.ZoneNumber, d.Zone);
          this.Zones[zone.Number] = zone;
        }
      }
      this.ProgressMade(deviceCount);
    }

    /// <summary>
    /// Byte 3 packs the trigger in the low nibble, day/night in 0x10 and non-latching in 0x20; for
    /// example 0x31 is Fault with both flags set.
    /// </summary>
    private void getInputs(SerialPort port)
    {
      this.ProgressMade(7);
      this.NewStage("Getting inputs");
      int inputCount = 0;
      foreach (Loop l in panel.Loops.Values)
        inputCount += l.Inputs;

      this.AddProgressBar(inputCount);
      for (int i = 0; i < inputCount; i++)
      {
        this.ProgressMade(i);
        Byte[] data = this.readAndChecksum(port, this.InputPacketSize);

        Device.Input di = new Device.Input();
        di.Loop = data[0];
        di.Address = data[1];
        di.SubAddress = data[2];
        di.Trigger = (TriggerType)(data[3] & 0x0F);
        di.DayNight = (data[3] & 0x10) > 0;
        di.NonLatching = (data[3] & 0x20) > 0;

        // Inputs for addresses with no device are read and dropped so the packet count still
        // matches.
        if (this.panel.Loops[di.Loop].Devices.ContainsKey(di.Address))
          this.panel.Loops[di.Loop].Devices[di.Address].Inputs[di.SubAddress] = di;
      }
      this.ProgressMade(inputCount);
    }

    /// <summary>
    /// Each packet names loop, address and input index, followed by eight isolate entries where
    /// zero means empty; the target input must already exist.
    /// </summary>
    private void getIsolateLists(SerialPort port)
    {
      this.ProgressMade(8);
      this.NewStage("Getting isolate lists");
      int isolateCount = 0;
      foreach (Loop l in panel.Loops.Values)
        isolateCount += l.Isolates;

      this.AddProgressBar(isolateCount);
      for (int i = 0; i < isolateCount; i++)
      {
        this.ProgressMade(i);
        Byte[] data = this.readAndChecksum(port, this.IsolatePacketSize);

        if (panel.Loops[data[0]].Devices.ContainsKey(data[1]))
        {
          List<byte> il = this.panel.Loops[data[0]].Devices[data[1]].Inputs[data[2]].IsolateList;
          il.Clear();
          for (int j = 0; j < 8; j++)
          {
            if (data[j + 3] > 0)
              il.Add(data[j + 3]);
          }
        }
      }
      this.ProgressMade(isolateCount);
    }

    /// <summary>
    /// The top two bits of byte 3 give the stage count minus one, so 0xC1 means four stages; stage
    /// j's flags sit at 3j+3 to 3j+5 and its 16 addresses from 16j+12.
    /// </summary>
    private void getOutputs(SerialPort port, bool stageHasPulseDurations)
    {
      this.ProgressMade(9);
      this.NewStage("Getting outputs");
      int outputCount = 0;
      foreach (Loop l in panel.Loops.Values)
        outputCount += l.Outputs;

      this.AddProgressBar(outputCount);
      for (int i = 0; i < outputCount; i++)
      {
        this.ProgressMade(i);
        Byte[] data = this.readAndChecksum(port, OutputPacketSize);

        Device.Output d = new Device.Output();
        d.Loop = data[0];
        d.Address = data[1];
        d.SubAddress = data[2];
        int stages = (data[3] >> 6) + 1;
        for (int j = 0; j < stages; j++)
        {
          Device.Output.Stage s = new Device.Output.Stage();
          s.Continuous = (data[j * 3 + 3] & 0x01) > 0;
          s.Pulsing = (data[j * 3 + 3] & 0x02) > 0;
          s.DelayDurationNonZero = (data[j * 3 + 3] & 0x08) > 0;
          s.DoubleKnock = (data[j * 3 + 3] & 0x04) > 0;
          s.Coincidence = (data[j * 3 + 3] & 0x10) > 0;
          s.DelayOverride = (data[j * 3 + 3] & 0x20) > 0;
          s.ListType = (Device.Output.AddressListType)(data[j * 3 + 4] & 0x0F);
          s.DelayDuration = (Byte)((data[j * 3 + 4] & 0xF0) >> 4);
          if (stageHasPulseDurations)
          {
            s.OffDuration = (byte)(data[j*3+5] & 0x0F);
            s.OnDuration = (byte)((data[j*3+5] & 0xF0) >> 4);
            s.T1T2Dependent = true;
            s.ExcludeFromEvac = false;
          }   
          else
          {
            s.T1T2Dependent = (data[j * 3 + 5] & 0x01) > 0;
            s.ExcludeFromEvac = (data[j * 3 + 5] & 0x02) > 0;
          }
          for (int k = 0; k < 16; k++)
          {
            byte addr = data[j * 16 + k + 12];
            switch (addr)
            {
              case 0:
              case byte.MaxValue:
                break;
              default:
                s.Addresses.Add(addr);
                break;
            }
          }
          // Stages with neither continuous nor pulsing set are treated as unused and dropped.
          if (s.Continuous || s.Pulsing)
            d.Stages.Add(s);
        }

        if (this.panel.Loops[d.Loop].Devices.ContainsKey(d.Address))
          this.panel.Loops[d.Loop].Devices[d.Address].Outputs[d.SubAddress] = d;
      }
      this.ProgressMade(outputCount);
    }

    /// <summary>
    /// A two-byte packet gives the panel output and input counts, then those fixed-size packets
    /// follow.
    /// </summary>
    private void getPanelIO(SerialPort port)
    {
      this.ProgressMade(10);
      this.NewStage("Getting panel IOs");
      Byte[] data = this.readAndChecksum(port, 2);
      int numberOfOutputs = data[0];
      this.panel.Outputs = new Dictionary<Panel.OutputTypeID, Panel.PanelOutput>();
      int numberOfInputs = data[1];
      this.panel.Inputs = new Dictionary<Panel.InputTypeID, Panel.PanelInput>();
      this.getPanelOutputs(port, numberOfOutputs);
      this.getPanelInputs(port, numberOfInputs);
    }

    private void getPanelOutputs(SerialPort port, int OutputCount)
    {
      this.ProgressMade(11);
      this.NewStage("Getting panel outputs");
      this.AddProgressBar(OutputCount);
      for (int i = 0; i < OutputCount; i++)
      {
        this.ProgressMade(i);
        this.getPanelOutput(this.readAndChecksum(port, 19));
      }
      this.ProgressMade(OutputCount);
    }

    private void getPanelOutput(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getPanelOutput(this.readAndChecksum(port, size));
    }

    /// <summary>
    /// A last byte of 255 marks an unused slot and nothing is stored; flags use the same bits as
    /// device stages, and up to eight address pairs follow, with address 0 treated as empty.
    /// </summary>
    private void getPanelOutput(Byte[] data)
    {
      if (data[18] != 255)
      {
        Panel.PanelOutput pd = new Panel.PanelOutput();
        pd.ID = (Panel.OutputTypeID)data[0];
        pd.Continuous = (data[1] & 0x01) > 0;
        pd.Pulsing = (data[1] & 0x02) > 0;
        pd.DoubleKnock = (data[1] & 0x04) > 0;
        pd.DelayDurationNonZero = (data[1] & 0x08) > 0;
        pd.Coincidence = (data[1] & 0x10) > 0;
        pd.DelayOverride = (data[1] & 0x20) > 0;
        pd.ListType = (Panel.PanelOutput.PanelAddressListType)(data[2] & 0x0F);
        pd.DelayDuration = (Byte)((data[2] & 0xF0) >> 4);
        for (int i = 0; i < 8; i++)
        {
          Panel.PanelAddress pa = new Panel.PanelAddress();
          pa.Address = data[i * 2 + 3];
          pa.Loop = data[i * 2 + 4];
          if (pa.Address != 0)
            pd.Addresses.Add(pa);
        }
        panel.Outputs[pd.ID] = pd;
      }
    }

    private void getZoneGroup(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getZoneGroup(this.readAndChecksum(port, size));
    }

    /// <summary>
    /// Payload is a group number followed by panel address and zone number pairs, so its length
    /// must be odd; for example 5, 0, 5 adds one entry to group 5.
    /// </summary>
    private void getZoneGroup(Byte[] d)
    {
      if (d.Length < 1 || (d.Length - 1) % 2 > 0)
      {
        throw new Exception("Incorrect Zone Group packet size provided.");
      }
      int id = d[0];
      int index = id - 1;
      if (index >= panel.ZoneGroups.Length)
      {
        throw new Exception("Invalid Zone Group ID provided.");
      }
      PanelConfig.ZoneGroup zg = null;
      if (null == panel.ZoneGroups[index])
      {
        zg = panel.ZoneGroups[index] = new ZoneGroup();
        zg.Number = id;
        zg.ZoneGroupID = -1;
      }
      else
      {
        zg = panel.ZoneGroups[index];
      }

      for (int i = 1; i < d.Length; i+=2)
      {
        ZoneGroup.Entry entry = new ZoneGroup.Entry();
        entry.ZoneGroupZoneID = -1;
        entry.PanelAddress = d[i];
        entry.ZoneNumber = d[i + 1];
        zg.Entries.Add(entry);
      }
    }

    private void getZoneBaseAddress(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getZoneBaseAddress(this.readAndChecksum(port, size));
    }

    /// <summary>
    /// Payload is a panel address followed by a little-endian 16-bit base; for example 2, 0x10,
    /// 0x01 gives panel 2 with base 272.
    /// </summary>
    private void getZoneBaseAddress(Byte[] d)
    {
      if (d.Length < 3)
      {
        throw new Exception("Incorrect Zone Base Address size provided.");
      }
      if (this.panel.ZoneBaseAddresses == null)
      {
        this.panel.ZoneBaseAddresses = new List<Panel.ZoneBaseAddress>();
      }
      Panel.ZoneBaseAddress zb = new PanelConfig.Panel.ZoneBaseAddress();
      zb.PanelAddress = d[0];
      zb.BaseAddress = d[1] + (d[2] << 8);
      panel.ZoneBaseAddresses.Add(zb);
    }

    private void getPanelData(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getPanelData(contextID, packetID, this.readAndChecksum(port, size));
    }

    /// <summary>
    /// Kept unparsed together with its ids so upload can send it back unchanged.
    /// </summary>
    private void getPanelData(byte contextID, byte packetID, Byte[] d)
    {
      if (panel.PanelData == null)
      {
        this.panel.PanelData = new List<Panel.PanelDataPart>();
      }
      PanelConfig.Panel.PanelDataPart pdp = new PanelConfig.Panel.PanelDataPart();
      pdp.ContextID = contextID;
      pdp.PacketID = packetID;
      pdp.Data = d;
      this.panel.PanelData.Add(pdp);
    }

    private void getPanelInputs(SerialPort port, int InputCount)
    {
      this.ProgressMade(12);
      this.NewStage("Getting panel inputs");
      this.AddProgressBar(InputCount);
      for (int i = 0; i < InputCount; i++)
      {
        this.ProgressMade(i);
        this.getPanelInput(this.readAndChecksum(port, 18));
      }
      this.ProgressMade(InputCount);
    }

    private void getPanelInput(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getPanelInput(this.readAndChecksum(port, size));
    }

    /// <summary>
    /// Payload is input type, trigger and eight address and loop pairs; addresses 0 and 255 are
    /// treated as empty.
    /// </summary>
    private void getPanelInput(Byte[] d)
    {
      Panel.PanelInput pdi = new Panel.PanelInput();
      pdi.ID = (Panel.InputTypeID)d[0];
      pdi.Trigger = (TriggerType)d[1];
      for (int i = 0; i < 8; i++)
      {
        Panel.PanelAddress pa = new Panel.PanelAddress();
        pa.Address = d[i * 2 + 2];
        pa.Loop = d[i * 2 + 3];
        if(pa.Address != 0 && pa.Address != 255)
          pdi.Addresses.Add(pa);
      }
      panel.Inputs[pdi.ID] = pdi;
    }

    /// <summary>
    /// Reads contexts until a context byte of 255; each context id is followed by one more byte,
    /// answered OK if known or Fail if not, then packets of id and size until id 255, each answered
    /// OK and handed to its handler or answered Fail.
    /// </summary>
    private void getContextualOffers(SerialPort port)
    {
      Dictionary<byte, Dictionary<byte, packetAccepter>> packetSwitch = new Dictionary<byte, Dictionary<byte, packetAccepter>>();

      // Panel Outputs
      {
        const byte context = 1;
        packetSwitch[context] = new Dictionary<byte, packetAccepter>();

        packetSwitch[context][1] = this.getPanelOutput;
      }
      // Panel Inputs
      {
        const byte context = 2;
        packetSwitch[context] = new Dictionary<byte, packetAccepter>();

        packetSwitch[context][1] = this.getPanelInput;
      }
      // Integrated Fan Controllers
      {
        const byte context = 3;
        packetSwitch[context] = new Dictionary<byte, packetAccepter>();

        packetSwitch[context][1] = this.getIFC_Header;
        packetSwitch[context][2] = this.getIFC_Input;
        packetSwitch[context][3] = this.getIFC_InputTarget;
        packetSwitch[context][4] = this.getIFC_InputConfirm;
      }
      // Full CDR Checksum
      {
        const byte context = 4;
        packetSwitch[context] = new Dictionary<byte, packetAccepter>();

        packetSwitch[context][1] = this.getFullCDRChecksum;
      }
      // Zone Groups
      {
        const byte context = 5;
        packetSwitch[context] = new Dictionary<byte, packetAccepter>();

        packetSwitch[context][1] = this.getZoneGroup;
      }
      // Zone Base Address
      {
        const byte context = 6;
        packetSwitch[context] = new Dictionary<byte, packetAccepter>();

        packetSwitch[context][1] = this.getZoneBaseAddress;
      }
      // Panel Data
      for (byte context = 7; context <= 9; ++context)
      {
        packetSwitch[context] = new Dictionary<byte, packetAccepter>();
        // Accepts every packet id from 1 to 255; the byte counter wraps to 0 after 255, which ends
        // the loop.
        for (byte packetID = 1; packetID >= 1 && packetID <= 255; ++packetID)
        {
          packetSwitch[context][packetID] = this.getPanelData;
        }
      }

      byte contextID = 0;
      while ((contextID = this.readByte(port)) != 255)
      {
        int packetProgress;
        // When zone groups arrive, all empty slots are first filled with placeholder groups, so
        // groups the panel does not send still exist, with no entries.
        if (contextID == 5)
        {
          this.NewStage("Getting zone groups");
          this.AddProgressBar(MAX_ZONEGROUP);
          for (int index = 0; index < this.panel.ZoneGroups.Length; ++index)
          {
            if (null == this.panel.ZoneGroups[index])
            {
              this.panel.ZoneGroups[index] = new ZoneGroup();
              this.panel.ZoneGroups[index].Number = index + 1;
              this.panel.ZoneGroups[index].ZoneGroupID = -1;
            }
          }
        }
        packetProgress = 1;
        try
        {
          // Consumes the byte after the context id; upload's context offer sends 255 there.
          this.readByte(port);
          if (packetSwitch.ContainsKey(contextID))
          {
            this.write(port, ResultCode.OK);

            byte packetID = 0;
            while ((packetID = this.readByte(port)) != 255)
            {
              byte size = this.readByte(port);
              if (packetSwitch[contextID].ContainsKey(packetID))
              {
                this.write(port, ResultCode.OK);
                packetSwitch[contextID][packetID](port, contextID, packetID, size);
                if (contextID == 5)
                {
                  this.ProgressMade(packetProgress++);
                }
              }
              else
              {
                this.write(port, ResultCode.Fail);
              }
            }
            // Consumes the second byte of the two-byte end marker.
            this.readByte(port);
          }
          else
          {
            this.write(port, ResultCode.Fail);
          }
        }
        finally
        {
          // Completes the zone group progress bar even when fewer than 250 groups arrived or a
          // handler failed.
          if (contextID == 5 && packetProgress <= PanelConfig.MAX_ZONEGROUP)
          {
            this.ProgressMade(PanelConfig.MAX_ZONEGROUP);
          }
        }
      }
      // Consumes the byte that follows the final 255 context marker.
      this.readByte(port);
    }

    private void getIFC_Header(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getIFC_Header(this.readAndChecksum(port, size));
    }
    
    /// <summary>
    /// Creates or replaces the controller at the index in byte 0; input packets for it must come
    /// after this header.
    /// </summary>
    private void getIFC_Header(Byte[] msg)
    {
      this.panel.IFCs[msg[0]] = new PanelConfig.Panel.IntegratedFanController();
      this.panel.IFCs[msg[0]].Index = msg[0];
    }
    
    private void getIFC_Input(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getIFC_Input(this.readAndChecksum(port, size));
    }
    
    /// <summary>
    /// The label is always decoded from a fixed 32-byte span starting at byte 2, whatever its
    /// content.
    /// </summary>
    private void getIFC_Input(Byte[] msg)
    {
      Panel.IntegratedFanController.IntegratedFanControllerInput input = new Panel.IntegratedFanController.IntegratedFanControllerInput();
      input.Label = Encoding.GetString(msg, 2, 32);
      input.Index = msg[1];
      this.panel.IFCs[msg[0]].IFCInputs[msg[1]] = input;
    }
    
    private void getIFC_InputTarget(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getIFC_InputTarget(this.readAndChecksum(port, size));
    }

    /// <summary>
    /// Sets the target triple of an input that an earlier input packet created.
    /// </summary>
    private void getIFC_InputTarget(Byte[] msg)
    {
      this.panel.IFCs[msg[0]].IFCInputs[msg[1]].TargetPanel = msg[2];
      this.panel.IFCs[msg[0]].IFCInputs[msg[1]].TargetLoop = msg[3];
      this.panel.IFCs[msg[0]].IFCInputs[msg[1]].TargetAddr = msg[4];
    }
    
    private void getIFC_InputConfirm(SerialPort port, byte contextID, byte packetID, byte size)
    {
      this.getIFC_InputConfirm(this.readAndChecksum(port, size));
    }

    private void getIFC_InputConfirm(Byte[] msg)
    {
      this.panel.IFCs[msg[0]].IFCInputs[msg[1]].ConfirmPanel = msg[2];
      this.panel.IFCs[msg[0]].IFCInputs[msg[1]].ConfirmLoop = msg[3];
      this.panel.IFCs[msg[0]].IFCInputs[msg[1]].ConfirmAddr = msg[4];
    }
    
    /// <summary>
    /// The CRC is taken before reading, because reading this packet appends it to the running CRC;
    /// a mismatch with the panel's value throws.
    /// </summary>
    private void getFullCDRChecksum(SerialPort port, byte contextID, byte packetID, byte size)
    {
      uint crc = this.allData.CRC;
      uint crcChecksum = BitConverter.ToUInt32(this.readAndChecksum(port, size), 0);
      if(crc != crcChecksum)
      {
        throw new Checksums.ChecksumInvalidException();
      }
    }
    #endregion
    #region Uploads

    /// <summary>
    /// Sends this configuration to a panel at the specified port, does not perform any checks on the configuration.
    /// </summary>
    /// <param name="portName">The name of the serial port to use</param>
    public void SaveToPanel(string portName)
    {
      using (SerialPort port = new SerialPort(portName))
      {
        cancelled = false;
        try
        {
          if(this.Encoding == null)
          {
            // Picks an encoding from the names if none was set, so the code page sent in the
            // attributes packet matches the bytes of the names.
            this.AutoSetCodePage();
          }
          this.AddProgressBar(20);
          this.connect(port);
          this.p = port;
          Version v = this.sendVersion(port);
          this.sendPacketSizes(port);
          this.sendPanelAttributes(port);
          this.sendZones(port);
          this.sendLoops(port);
          this.sendDevices(port);
          this.sendInputs(port);
          this.sendIsolateLists(port);
          this.sendOutputs(port, v < new Version(3, 3, 51));
          if (v >= new Version(1, 70))
          {
            this.sendPanelOutputs(port);
            if (v >= new Version(1, 76))
            {
              this.sendPanelInputs(port);
              this.sendPanelIFCs(port);
            }
            this.sendPanelUlRelays(port);
            this.sendPanelUlNacs(port);
            this.sendPanelUlCadences(port);

            if (v >= new Version(3, 3, 51))
            {
              this.sendZoneGroups(port);
              this.sendZoneBaseAddresses(port);
              this.sendPanelData(port);
            }

            this.sendFullCDRChecksum(port);

            // Two 255 bytes here end the list of contexts, which the receiver reads as context 255
            // followed by one more byte.
            this.sendPanelEnd(port);
          }
          this.ProgressMade(20);
        }
        catch
        {
          if (this.cancelled)
          {
            throw new OperationCanceledException();
          }
          this.write(port, ResultCode.BadData);
          this.ProgressMade(14);
          throw;
        }
      }
    }

    /// <summary>
    /// Waits for the panel's acknowledge, replies OK, reads the panel's version without an
    /// automatic OK, refuses settings that panels older than 3.3.51 cannot hold, then acknowledges
    /// and sends this assembly's version.
    /// </summary>
    private Version sendVersion(SerialPort port)
    {
      this.ProgressMade(1);
      this.NewStage("Exchanging versions");
      this.check(port);
      this.write(port, ResultCode.OK);
      Version our = Assembly.GetExecutingAssembly().GetName().Version;
      Byte[] panelVersion = this.readAndChecksum(port, 3, false);
      Version pv = new Version(panelVersion[0], panelVersion[1], panelVersion[2]);
      
      if(pv < new Version(3, 3, 51))
      {
        try
        {
          // On refusal the panel is sent BadData, the code pauses 250 ms, and the error goes up to
          // SaveToPanel.
          this.panel.EnsureZoneBaseAddressIsDefault();
          this.panel.EnsureZoneGroupsAreInDefaultMode();
          this.panel.EnsureT1T2DependentIsDefault();
        }
        catch
        {
          this.write(port, ResultCode.BadData);
          System.Threading.Thread.Sleep(250);
          throw;
        }
      }
      
      this.writeACK(port);
      this.writeAndChecksum(port, new Byte[] { (Byte)our.Major, (Byte)our.Minor, (Byte)our.Build }, our);

      return pv;
    }

    private void sendPacketSizes(SerialPort port)
    {
      this.allData = new Checksums.CRC32();
      this.ProgressMade(2);
      this.NewStage("Sending packet sizes");

      // Byte 14, the context-offer flag on download, is left zero here.
      Byte[] data = new Byte[16];
      ZonePacketSize = 33;
      DevicePacketSize = 43;
      OutputPacketSize = 60;
      InputPacketSize = 4;
      LoopPacketSize = 8;
      PanelPacketSize = 68;
      IsolatePacketSize = 11;
      BitConverter.GetBytes(ZonePacketSize).CopyTo(data, 0);
      BitConverter.GetBytes(DevicePacketSize).CopyTo(data, 2);
      BitConverter.GetBytes(OutputPacketSize).CopyTo(data, 4);
      BitConverter.GetBytes(InputPacketSize).CopyTo(data, 6);
      BitConverter.GetBytes(LoopPacketSize).CopyTo(data, 8);
      BitConverter.GetBytes(PanelPacketSize).CopyTo(data, 10);
      BitConverter.GetBytes(IsolatePacketSize).CopyTo(data, 12);
      this.writeAndChecksum(port, data, string.Format("(Sizes zone={0} device={1} output={2} input={3} loop={4} panel={5} isolate={6})", ZonePacketSize, DevicePacketSize, OutputPacketSize, InputPacketSize, LoopPacketSize, PanelPacketSize, IsolatePacketSize));

      // After the handshake the read timeout drops from the connection value to 20 seconds for the
      // rest of the upload.
      port.ReadTimeout = 20000;
    }

    /// <summary>
    /// Same layout the download reads, plus network size at 49, the current local time at 51 to 57
    /// and a daylight saving flag at 58; the name bytes start at 1 and are followed by the zone
    /// count at 33.
    /// </summary>
    private void sendPanelAttributes(SerialPort port)
    {
      this.ProgressMade(3);
      this.NewStage("Sending panel attributes");
      Byte[] data = new Byte[PanelPacketSize];
      data[0] = panel.Address;
      Encoding.GetBytes(panel.Name).CopyTo(data, 1);
      data[33] = (Byte)Zones.Count;
      data[34] = (Byte)panel.Loops.Count;
      this.setDateTime(data, 35, DateTime.Today + panel.DayStart);
      this.setDateTime(data, 42, DateTime.Today + panel.NightStart);
      data[49] = panel.NetworkSize;
      data[50] = panel.PanelTypeID;
      this.setDateTime(data, 51, DateTime.Now);
      data[58] = Convert.ToByte(DateTime.Now.IsDaylightSavingTime() ? 1 : 0);
      BitConverter.GetBytes(Convert.ToInt16(this.CodePage)).CopyTo(data, 59);
      data[61] = Convert.ToByte(this.panel.RFSerial & 0xFF);
      data[62] = Convert.ToByte((this.panel.RFSerial & 0xFF00) >> 8);
      data[63] = Convert.ToByte((this.panel.RFSerial & 0xFF0000) >> 16);
      data[64] = panel.RFSystemID;
      data[65] = panel.RFSystemFreq;
      data[66] = panel.RFFreqCalibOff;
      data[67] = panel.RFRSSICalibOff;

      this.writeAndChecksum(port, data, panel);
    }

    /// <summary>
    /// One zone packet per zone: number at byte 0 and the encoded name from byte 1, zero padded.
    /// </summary>
    private void sendZones(SerialPort port)
    {
      this.ProgressMade(4);
      this.NewStage("Sending zones");
      this.AddProgressBar(Zones.Count);
      int i = 1;
      foreach (Zone zone in Zones.Values)
      {
        Byte[] data = new Byte[ZonePacketSize];
        data[0] = zone.Number;
        Encoding.GetBytes(zone.Name).CopyTo(data, 1);
        this.writeAndChecksum(port, data, zone);
        this.ProgressMade(i);
        i++;
      }
    }

    /// <summary>
    /// The counts sent here tell the panel how many device, input, isolate and output packets
    /// follow, so they must equal what the later send steps write.
    /// </summary>
    private void sendLoops(SerialPort port)
    {
      this.ProgressMade(5);
      this.NewStage("Sending loops");
      this.AddProgressBar(panel.Loops.Count);
      int i = 1;
      foreach (Loop l in panel.Loops.Values)
      {
        Byte[] data = new Byte[LoopPacketSize];
        data[0] = l.Number;
        data[1] = (Byte)(l.Devices.Count);
        BitConverter.GetBytes(Convert.ToInt16(l.Inputs)).CopyTo(data, 2);
        BitConverter.GetBytes(Convert.ToInt16(l.Isolates)).CopyTo(data, 4);
        BitConverter.GetBytes(Convert.ToInt16(l.Outputs)).CopyTo(data, 6);
        this.writeAndChecksum(port, data, l);
        this.ProgressMade(i);
        i++;
      }
    }

    /// <summary>
    /// Sends every device on every loop, including those not marked for upload, in loop then device
    /// dictionary order.
    /// </summary>
    private void sendDevices(SerialPort port)
    {
      this.ProgressMade(6);
      this.NewStage("Sending devices");

      int deviceCount = 0;
      foreach (Loop l in panel.Loops.Values)
        deviceCount += l.Devices.Count;

      this.AddProgressBar(deviceCount);

      int i = 1;
      foreach (Loop l in panel.Loops.Values)
      {
        foreach (Device d in l.Devices.Values)
        {
          Byte[] data = new Byte[DevicePacketSize];
          data[0] = d.Address;
          data[1] = d.Zone;
          data[2] = l.Number;
          data[3] = d.Type;
          data[4] = d.Data;
          Encoding.GetBytes(d.Text).CopyTo(data, 5);
          data[37] = d.ZoneAddress;
          if (null != d.RFSerial)
          {
            data[38] |= 0x01;
            data[39] = System.Convert.ToByte(d.RFSerial & 0xFF);
            data[40] = System.Convert.ToByte((d.RFSerial & 0xFF00) >> 8);
            data[41] = System.Convert.ToByte((d.RFSerial & 0xFF0000) >> 16);
          }
          if (null != d.SourceAddress)
          {
            data[42] = (Byte)d.SourceAddress;
          }

          this.writeAndChecksum(port, data, d);
          this.ProgressMade(i);
          i++;
        }
      }
    }

    /// <summary>
    /// Only inputs of devices marked for upload are sent, matching the loop Inputs count; byte 3
    /// packs the trigger with 0x10 for day/night and 0x20 for non-latching.
    /// </summary>
    private void sendInputs(SerialPort port)
    {
      this.ProgressMade(7);
      this.NewStage("Sending inputs");
      int inputCount = 0;
      foreach (Loop l in panel.Loops.Values)
        inputCount += l.Inputs;

      this.AddProgressBar(inputCount);

      int i = 1;
      foreach (Loop l in panel.Loops.Values)
      {
        foreach (Device d in l.Devices.Values)
          if (d.Upload2Panel)
            foreach (Device.Input di in d.Inputs.Values)
            {
              Byte[] data = new Byte[InputPacketSize];
              data[0] = di.Loop;
              data[1] = di.Address;
              data[2] = di.SubAddress;
              data[3] = (Byte)di.Trigger;
              if (di.DayNight)
                data[3] |= 0x10;
              if (di.NonLatching)
                data[3] |= 0x20;

              this.writeAndChecksum(port, data, di);
              this.ProgressMade(i);
              i++;
            }
      }
    }

    /// <summary>
    /// One packet per input with a non-empty isolate list; the list is copied to bytes 3 to 10, so
    /// an input can carry at most eight entries.
    /// </summary>
    private void sendIsolateLists(SerialPort port)
    {
      this.ProgressMade(8);
      this.NewStage("Sending isolate lists");
      int isolateCount = 0;
      foreach (Loop l in panel.Loops.Values)
        isolateCount += l.Isolates;

      this.AddProgressBar(isolateCount);

      int i = 1;
      foreach (Loop l in panel.Loops.Values)
      {        
        foreach (Device d in l.Devices.Values)
          foreach (Device.Input di in d.Inputs.Values)
          {
            if (di.IsolateList.Count > 0)
            {
              Byte[] data = new Byte[IsolatePacketSize];
              data[0] = l.Number;
              data[1] = d.Address;
              data[2] = di.SubAddress;
              di.IsolateList.CopyTo(0, data, 3, di.IsolateList.Count);
              this.writeAndChecksum(port, data, "isolate");
              this.ProgressMade(i);
              i++;
            }
          }
      }
    }

    /// <summary>
    /// Mirrors the download layout; the double-knock bit is also set for AnyZone2Devices, and at
    /// most 16 addresses per stage are written.
    /// </summary>
    private void sendOutputs(SerialPort port, bool stageHasPulseDurations)
    {
      this.ProgressMade(9);
      this.NewStage("Sending outputs");
      int outputCount = 0;
      foreach (Loop l in panel.Loops.Values)
        outputCount += l.Outputs;

      this.AddProgressBar(outputCount);

      int i = 1;
      foreach (Loop l in panel.Loops.Values)
      {
        foreach (Device d in l.Devices.Values)
          if (d.Upload2Panel)
            foreach (Device.Output o in d.Outputs.Values)
            {
              Byte[] data = new Byte[OutputPacketSize];
              data[0] = o.Loop;
              data[1] = o.Address;
              data[2] = o.SubAddress;

              for (int j = 0; j < o.Stages.Count; j++)
              {
                Device.Output.Stage s = o.Stages[j];
                if (s.Continuous)
                  data[j * 3 + 3] |= 0x01;
                if (s.Pulsing)
                  data[j * 3 + 3] |= 0x02;
                if (s.DoubleKnock || s.ListType == Device.Output.AddressListType.AnyZone2Devices)
                  data[j * 3 + 3] |= 0x04;
                if (s.DelayDurationNonZero)
                  data[j * 3 + 3] |= 0x08;
                if (s.Coincidence)
                  data[j * 3 + 3] |= 0x10;
                if (s.DelayOverride)
                  data[j * 3 + 3] |= 0x20;
                data[j * 3 + 4] = (Byte)((Byte)s.ListType & 0x0F);
                data[j * 3 + 4] |= (Byte)((s.DelayDuration << 4) & 0xF0);
                if (stageHasPulseDurations)
                {
                  data[j * 3 + 5] = (byte)(s.OffDuration & 0x0F);
                  data[j * 3 + 5] |= (byte)((s.OnDuration << 4) & 0xF0);
                }
                else
                {
                  if (s.T1T2Dependent)
                    data[j * 3 + 5] |= 0x01;
                  if (s.ExcludeFromEvac)
                    data[j * 3 + 5] |= 0x02;
                }
                int count = Math.Min(s.Addresses.Count, 16);
                for (int k = 0; k < count; k++)
                {
                  data[j * 16 + k + 12] = s.Addresses[k];
                }
              }

              // Stage count minus one goes into the top two bits of byte 3 after the stage flags
              // are set; two stages give 0x40.
              data[3] |= (Byte)((o.Stages.Count - 1) << 6);
              this.writeAndChecksum(port, data, o);

              this.ProgressMade(i);
              i++;
            }
      }
    }

    /// <summary>
    /// Context 1 holds one type-1 message per panel output: id, flag byte, list type with delay in
    /// the high nibble, then address and loop pairs from byte 3.
    /// </summary>
    private void sendPanelOutputs(SerialPort port)
    {
      this.ProgressMade(11);
      this.NewStage("Sending panel outputs");
      if (panel.Outputs.Count > 0)
      {
        this.AddProgressBar(panel.Outputs.Count);
        this.offerContext(port, 1, true);
        int i = 1;
        foreach (Panel.PanelOutput po in panel.Outputs.Values)
        {
          Byte[] data = new Byte[60];
          data[0] = (Byte)po.ID;
          data[1] = (Byte)((po.Continuous ? 0x01 : 0) |
            (po.Pulsing ? 0x02 : 0) |
            (po.DoubleKnock ? 0x04 : 0) |
            (po.DelayDurationNonZero ? 0x08 : 0) |
            (po.Coincidence ? 0x10 : 0) |
            (po.DelayOverride ? 0x20 : 0));
          data[2] = (Byte)(((Byte)po.ListType & 0x0F) |
            (Byte)((po.DelayDuration << 4) & 0xF0));
          for (int j = 0; j < po.Addresses.Count; j++)
          {
            data[(j * 2) + 3] = po.Addresses[j].Address;
            data[(j * 2) + 4] = po.Addresses[j].Loop;
          }
          this.offerAndSendMsg(port, 1, data, true, po);
          this.ProgressMade(i);
          i++;
        }
        this.sendPanelEnd(port);
      }
    }

    /// <summary>
    /// Context 2 holds one type-1 message per panel input: id, trigger, then address and loop pairs
    /// from byte 2.
    /// </summary>
    private void sendPanelInputs(SerialPort port)
    {
      this.ProgressMade(12);
      this.NewStage("Sending panel inputs");
      if (panel.Inputs.Count > 0)
      {
        this.AddProgressBar(panel.Inputs.Count);
        this.offerContext(port, 2, true);
        int i = 1;
        foreach (Panel.PanelInput pi in panel.Inputs.Values)
        {
          Byte[] data = new Byte[18];
          data[0] = (Byte)pi.ID;
          data[1] = (Byte)pi.Trigger;
          for (int j = 0; j < pi.Addresses.Count; j++)
          {
            data[(j * 2) + 2] = pi.Addresses[j].Address;
            data[(j * 2) + 3] = pi.Addresses[j].Loop;
          }
          this.offerAndSendMsg(port, 1, data, true, pi);
          this.ProgressMade(i);
          i++;
        }
        this.sendPanelEnd(port);
      }
    }

    /// <summary>
    /// Context 5 sends all 250 slots; an empty slot goes as its number alone. offerContext with the
    /// required flag returns true or throws, so the body runs whenever no exception occurs.
    /// </summary>
    private void sendZoneGroups(SerialPort port)
    {
      this.ProgressMade(17);
      this.NewStage("Sending zone groups");

      if (panel.ZoneGroups.Length > 0)
      {
        this.AddProgressBar(panel.ZoneGroups.Length);

        if (true == this.offerContext(port, 5, true))
        {
          int zoneGroupSentProgressBar = 1;
          for (int i = 0; i < panel.ZoneGroups.Length; i++)
          {
            PanelConfig.ZoneGroup zoneGroup = panel.ZoneGroups[i];
            if (null == zoneGroup)
            {
              zoneGroup = new ZoneGroup();
              zoneGroup.ZoneGroupID = -1;
              zoneGroup.Number = i + 1;
            }
            Byte[] data = new Byte[1 + zoneGroup.Entries.Count * 2];
            data[0] = (Byte)zoneGroup.Number;
            for (int j = 0; j < zoneGroup.Entries.Count; j++)
            {
              data[j * 2 + 1] = (byte)zoneGroup.Entries[j].PanelAddress;
              data[j * 2 + 2] = (byte)zoneGroup.Entries[j].ZoneNumber;
            }
            this.offerAndSendMsg(port, 1, data, true, zoneGroup);
            this.ProgressMade(zoneGroupSentProgressBar++);
          }
          this.sendPanelEnd(port);
        }
      }
    }

    /// <summary>
    /// Context 6 sends one three-byte message per non-null entry: panel address then the base as
    /// two little-endian bytes.
    /// </summary>
    private void sendZoneBaseAddresses(SerialPort port)
    {
      this.ProgressMade(18);
      this.NewStage("Sending zone base addresses");

      if (null != panel.ZoneBaseAddresses && panel.ZoneBaseAddresses.Count > 0)
      {
        this.AddProgressBar(panel.ZoneBaseAddresses.Count);

        if (true == this.offerContext(port, 6, true))
        {
          int zoneBaseAddressSentProgressBar = 1;
          for (int i = 0; i < panel.ZoneBaseAddresses.Count; i++)
          {
            PanelConfig.Panel.ZoneBaseAddress zoneBaseAddress = panel.ZoneBaseAddresses[i];
            if (null != zoneBaseAddress)
            {
              Byte[] data = new Byte[3];
              data[0] = zoneBaseAddress.PanelAddress;
              data[1] = (byte)(zoneBaseAddress.BaseAddress & 0x0000FF);
              data[2] = (byte)((zoneBaseAddress.BaseAddress & 0x00FF00) >> 8);
              this.offerAndSendMsg(port, 1, data, true, zoneBaseAddress);
              this.ProgressMade(zoneBaseAddressSentProgressBar++);
            }
          }
          this.sendPanelEnd(port);
        }
      }
    }

    /// <summary>
    /// Consecutive parts with the same context share one offer; for example parts in contexts 7, 7,
    /// 8 give offer 7, two messages, end, offer 8, one message, end.
    /// </summary>
    private void sendPanelData(SerialPort port)
    {
      this.ProgressMade(19);
      this.NewStage("Sending panel data");

      if (null != panel.PanelData && panel.PanelData.Count > 0)
      {
        this.AddProgressBar(panel.PanelData.Count);

        byte activeContext = 0;
        int progress = 1;
        foreach (PanelConfig.Panel.PanelDataPart data in panel.PanelData)
        {
          if (null == data)
          {
            this.ProgressMade(progress++);
            continue;
          }

          if (activeContext != data.ContextID)
          {
            if (0 != activeContext)
            {
              this.sendPanelEnd(port);
              activeContext = 0;
            }
            if (false == this.offerContext(port, data.ContextID, true))
            {
              this.ProgressMade(progress++);
              continue;
            }
          }

          this.offerAndSendMsg(port, data.PacketID, data.Data, true, data);
          this.ProgressMade(progress++);
          activeContext = data.ContextID;
        }

        if (0 != activeContext)
        {
          this.sendPanelEnd(port);
          activeContext = 0;
        }
      }
    }

    /// <summary>
    /// Relay flags go in context 170 as message 1: each relay sets bit Number minus one in byte 0
    /// for silence, 1 for fire, 5 for supervisory and 10 for trouble; for example relay 3 with fire
    /// adds 4 to byte 1.
    /// </summary>
    private void sendPanelUlRelays(SerialPort port)
    {
      this.ProgressMade(13);
      this.NewStage("Sending panel UL relays");
      if (panel.Relays.Count > 0)
      {
        this.offerContext(port, 170, true);
        Byte[] data = new Byte[12];
        foreach (Panel.PanelRelay relay in panel.Relays)
        {
          if (relay.Silence)
            data[0] += Convert.ToByte(Math.Pow(2, relay.Number - 1));
          if (relay.Fire)
            data[1] += Convert.ToByte(Math.Pow(2, relay.Number - 1));
          if (relay.Supervisory)
            data[5] += Convert.ToByte(Math.Pow(2, relay.Number - 1));
          if (relay.Trouble)
            data[10] += Convert.ToByte(Math.Pow(2, relay.Number - 1));
        }
        this.offerAndSendMsg(port, 1, data, true, "Relay flags");
        this.sendPanelEnd(port);
      }
    }

    /// <summary>
    /// NAC flags go in context 170 as message 2 with the same bit scheme: byte 0 silence, 1 fire, 3
    /// aux, 5 supervisory.
    /// </summary>
    private void sendPanelUlNacs(SerialPort port)
    {
      this.ProgressMade(14);
      this.NewStage("Sending panel UL NACs");
      if (panel.NACs.Count > 0)
      {
        this.offerContext(port, 170, true);
        Byte[] data = new Byte[14];
        foreach (Panel.PanelNac nac in panel.NACs)
        {
          if (nac.Silence)
            data[0] += Convert.ToByte(Math.Pow(2, nac.Number - 1));
          if (nac.Fire)
            data[1] += Convert.ToByte(Math.Pow(2, nac.Number - 1));
          if (nac.Aux)
            data[3] += Convert.ToByte(Math.Pow(2, nac.Number - 1));
          if (nac.Supervisory)
            data[5] += Convert.ToByte(Math.Pow(2, nac.Number - 1));
        }
        this.offerAndSendMsg(port, 2, data, true, "NAC flags");
        this.sendPanelEnd(port);
      }
    }

    /// <summary>
    /// Cadences go as message 3, one byte per NAC at position Number minus one, so NAC numbers run
    /// from 1 to 4.
    /// </summary>
    private void sendPanelUlCadences(SerialPort port)
    {
      this.ProgressMade(15);
      this.NewStage("Sending panel UL Cadences");
      if (panel.NACs.Count > 0)
      {
        this.offerContext(port, 170, true);
        Byte[] data = new Byte[4];
        foreach (Panel.PanelNac nac in panel.NACs)
        {
          data[nac.Number - 1] = nac.Cadence;
        }
        this.offerAndSendMsg(port, 3, data, true, "NAC cadence");
        this.sendPanelEnd(port);
      }
    }
    
    /// <summary>
    /// Context 3 sends, per controller, a header of index and input count, then per input a 35-byte
    /// message with the label from byte 2 and at byte 32 a code of 0, 1 or 2 for no target, target
    /// only, or target and confirm, followed by target and confirm messages as present.
    /// </summary>
    private void sendPanelIFCs(SerialPort port)
    {
      this.ProgressMade(16);
      this.NewStage("Sending panel integrated fan controllers");
      if (panel.IFCs != null && panel.IFCs.Count > 0)
      {
        this.offerContext(port, 3, true);
        foreach(KeyValuePair<byte, PanelConfig.Panel.IntegratedFanController> kvp in panel.IFCs)
        {
          this.offerAndSendMsg(port, 1, new byte[]{ kvp.Key, Convert.ToByte(kvp.Value.IFCInputs.Count) }, true, kvp.Value);
          foreach(KeyValuePair<byte, Panel.IntegratedFanController.IntegratedFanControllerInput> smallKvp in kvp.Value.IFCInputs)
          {
            {
              Byte[] data = new Byte[35];
              data[0] = kvp.Key;
              data[1] = smallKvp.Key;
              this.Encoding.GetBytes(smallKvp.Value.Label).CopyTo(data, 2);
              data[32] = (Byte)(smallKvp.Value.TargetAddr != null ? (smallKvp.Value.ConfirmAddr != null ? 2 : 1) : 0);
              this.offerAndSendMsg(port, 2, data, true, smallKvp.Value);
            }
            if(smallKvp.Value.TargetAddr != null)
            {
              Byte[] data = new Byte[5];
              data[0] = kvp.Key;
              data[1] = smallKvp.Key;
              data[2] = (Byte)(smallKvp.Value.TargetPanel.Value);
              data[3] = (Byte)(smallKvp.Value.TargetLoop.Value);
              data[4] = (Byte)(smallKvp.Value.TargetAddr.Value);
              this.offerAndSendMsg(port, 3, data, true, null);
              if(smallKvp.Value.ConfirmAddr != null)
              {
                data = new Byte[5];
                data[0] = kvp.Key;
                data[1] = smallKvp.Key;
                data[2] = (Byte)(smallKvp.Value.ConfirmPanel.Value);
                data[3] = (Byte)(smallKvp.Value.ConfirmLoop.Value);
                data[4] = (Byte)(smallKvp.Value.ConfirmAddr.Value);
                this.offerAndSendMsg(port, 4, data, true, null);
              }
            }
          }
        }
        this.sendPanelEnd(port);
      }
    }

    /// <summary>
    /// The panel may decline this context; the CRC sent covers every payload accepted since the
    /// sizes packet.
    /// </summary>
    private void sendFullCDRChecksum(SerialPort port)
    {
      bool contextWasOffered = this.offerContext(port, 4, false);
      if(contextWasOffered)
      {
        this.offerAndSendMsg(port, 1, BitConverter.GetBytes(this.allData.CRC), false, "CDR CRC");
        this.sendPanelEnd(port);
      }
    }

    /// <summary>
    /// Sends the context id and 255; when the offer is required a missing acknowledge throws,
    /// otherwise any failure, including a read timeout, returns false.
    /// </summary>
    private bool offerContext(SerialPort port, byte context, bool req)
    {
      this.write(port, new Byte[]{context, 255}, 0, 2);
      if(req)
      {
        this.check(port);
        return true;
      }
      else
      {
        try
        {
          this.check(port);
          return true;
        }
        catch
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Sends the message type and payload length, which must fit in one byte, and writes the
    /// payload only after the panel acknowledges; an optional message the panel declines is skipped
    /// silently.
    /// </summary>
    private void offerAndSendMsg(SerialPort port, byte msgType, byte[] msg, bool req, object comment)
    {
      this.write(port, new byte[]{msgType, Convert.ToByte(msg.Length)}, 0, 2);
      if(req)
      {
        this.check(port);
      }
      else
      {
        try
        {
          this.check(port);
        }
        catch
        {
          return;
        }
      }
      this.writeAndChecksum(port, msg, comment);
    }

    /// <summary>
    /// Two 255 bytes end the current context, or the context list at the end of an upload; the code
    /// then pauses 50 ms before the next write.
    /// </summary>
    private void sendPanelEnd(SerialPort port)
    {
      this.write(port, new byte[]{255, 255}, 0, 2);
      System.Threading.Thread.Sleep(50);
    }

    #endregion

  }
}
