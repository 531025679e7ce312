/*
 * Checks how Device.Create picks a class from a type ID within the family given as a Type, and
 * what it gives for unknown IDs and for short readings. It also checks how a reading decodes into
 * State and StatusText. A reading reaches a device either as the byte array passed to Create or by
 * setting AnalogueValue0, and setting it also drives the StateChanged event. BitStatesDevice is a
 * minimal subclass that lets LightingDeviceBitStates be built directly.
 */
using System;
using Lorletor;
using Xunit;

namespace Tests
{
    public class DeviceTests
    {
        [Fact]
        public void CreateFindsTheClassOfTheTypeIdWithinItsFamily()
        {
            // Type ID 1 gives an optical detector among fire devices but SCAEL among lighting
            // devices, so the family argument decides the class.
            Device fire = Device.Create(1, 7, typeof(FireDevice));
            Device lighting = Device.Create(1, typeof(LightingDevice));

            Assert.IsType<DeviceI.OpticalDetector>(fire);
            Assert.Equal(7, fire.Address);
            Assert.Equal("Manual call point", Device.Create(12, typeof(FireDevice)).DeviceTypeName);
            Assert.IsType<DeviceI.SCAEL>(lighting);
        }

        [Fact]
        public void CreateOfAnUnknownTypeIdGivesAFaultyUnknownDevice()
        {
            // 200 is not a fire device type here, so Create falls back to UnknownDevice instead of
            // throwing, and that device still has a state, a name and an image.
            Device d = Device.Create(200, typeof(FireDevice));

            Assert.IsType<Device.UnknownDevice>(d);
            Assert.Equal(Device.DeviceState.Fault, d.State);
            Assert.Equal("Unknown device", d.DeviceTypeName);
            Assert.NotNull(d.DeviceImage);
        }

        [Fact]
        public void CreateRejectsAShortReading()
        {
            // Three bytes are too few; the lighting readings below use four.
            Assert.Throws<ArgumentException>(() => Device.Create(new byte[] { 1, 2, 3 }, typeof(FireDevice)));
        }

        [Fact]
        public void CreateFromDeviceTypeTakesTheTypeIdFromTheClass()
        {
            Assert.Equal(DeviceI.Sounder.DeviceID, Device.CreateFromDeviceType(typeof(DeviceI.Sounder)).TypeID);
        }

        [Theory]
        // analogue detectors: bands of the reading
        [InlineData(1, 5, Device.DeviceState.Fault, "Fault")]
        [InlineData(1, 30, Device.DeviceState.OK, "OK")]
        [InlineData(1, 55, Device.DeviceState.PreAlarm, "Pre-alarm")]
        [InlineData(1, 60, Device.DeviceState.Alarm, "Alarm")]
        // enumerating devices: a table of known readings, texts finer than the state
        [InlineData(8, 30, Device.DeviceState.Alarm, "Pulsing")]
        [InlineData(8, 21, Device.DeviceState.Fault, "Fault")]
        [InlineData(24, 80, Device.DeviceState.Alarm, "Alarm")]
        [InlineData(15, 19, Device.DeviceState.OK, "AGC decrease")]
        [InlineData(15, 5, Device.DeviceState.Fault, "Beam obscured")]
        [InlineData(19, 0x04, Device.DeviceState.PreAlarm, "Pre-alarm 2")]
        // binary devices: bit flags
        [InlineData(9, 0x88, Device.DeviceState.OK, "OK")]
        [InlineData(9, 0x22, Device.DeviceState.Fault, "Faults in: Channel 2 Charger fault")]
        [InlineData(11, 0x98, Device.DeviceState.Alarm, "Flags: Channel 1 alarm")]
        [InlineData(11, 0x99, Device.DeviceState.Fault, "Flags: Channel 1 fault Channel 1 alarm")]
        [InlineData(11, 0x00, Device.DeviceState.Fault, "Flags: Global fault Global alarm")]
        [InlineData(14, 0xD8, Device.DeviceState.Fault, "Flags: MCP alarm Mains fault")]
        [InlineData(13, 0x84, Device.DeviceState.OK, "Flags: Mains fault OK")]
        [InlineData(13, 0xC0, Device.DeviceState.Alarm, "Flags: Evacuate OK")]
        [InlineData(20, 0x00, Device.DeviceState.OK, "OK")]
        [InlineData(20, 0x11, Device.DeviceState.Alarm, "Flags: Channel 1 fault Channel 1 alarm")]
        // present-or-not devices
        [InlineData(21, 7, Device.DeviceState.OK, "Panel 7")]
        [InlineData(10, 0, Device.DeviceState.Fault, "Fault")]
        [InlineData(0xC9, 3, Device.DeviceState.OK, "OK")]
        [InlineData(254, 0, Device.DeviceState.OK, "OK")]
        public void ReadingDecodesIntoStateAndStatusText(byte type, byte reading, Device.DeviceState state, string text)
        {
            // The rows cover three decoding styles. Type 1 uses bands: 5 is Fault, 30 OK, 55
            // Pre-alarm and 60 Alarm. Others look the whole value up in a table. Bit-flag types
            // read single bits: for type 11, 0x99 differs from 0x98 only in its lowest bit, which
            // adds Channel 1 fault and turns Alarm into Fault, and 0x00 still lists flags.
            Device d = Device.Create(type, typeof(FireDevice));
            d.AnalogueValue0 = reading;

            Assert.Equal(state, d.State);
            Assert.Equal(text, d.StatusText);
        }

        [Fact]
        public void LightingVoltageDeviceReportsVoltsAndAmps()
        {
            // LeadAcid6v (type 2) scales volts by 14.1; current is (raw - 115) / 80.
            Device d = Device.Create(new byte[] { 1, 2, 141, 195 }, typeof(LightingDevice));

            // 141 / 14.1 = 10.00 V and (195 - 115) / 80 = 1.00 A, and the state stays Default.
            Assert.Equal(Device.DeviceState.Default, d.State);
            Assert.Equal("10.00 V, 1.00 A", d.StatusText);
        }

        /// <summary>
        /// Only DeviceImage is overridden, and the class has no type name of its own, which the
        /// naming test relies on.
        /// </summary>
        private class BitStatesDevice : LightingDeviceBitStates
        {
            public BitStatesDevice(byte[] bs) : base(bs) { }
            public override System.Drawing.Image DeviceImage { get { return null; } }
        }

        [Theory]
        [InlineData(16 | 128, 155, Device.DeviceState.Default, "0.50 A, Relay on, Isolator open, In test")]
        [InlineData(32 | 64, 115, Device.DeviceState.Alarm, "0.00 A, Relay off, Isolator closed")]
        public void LightingBitStatesDeviceDecodesItsFlags(byte flags, byte current, Device.DeviceState state, string text)
        {
            // The third byte carries the flags and the fourth the current: (155 - 115) / 80 = 0.50
            // A, while 115 gives 0.00 A.
            Device d = new BitStatesDevice(new byte[] { 1, 1, flags, current });

            Assert.Equal(state, d.State);
            Assert.Equal(text, d.StatusText);
        }

        [Fact]
        public void DeviceTypeNameOfAClassWithoutANameIsMarked()
        {
            // With no name of its own, the class name is shown with a leading asterisk.
            Assert.Equal("*BitStatesDevice", new BitStatesDevice(new byte[4]).DeviceTypeName);
        }

        [Fact]
        public void StateChangedFiresOnAChangeOfStateOrOnLeavingZero()
        {
            // A new device starts with a reading of zero, which decodes as Fault for type 1, so
            // the first assignment keeps the state yet still fires.
            Device d = Device.Create(1, typeof(FireDevice));
            int fired = 0;
            d.StateChanged += x => fired++;

            d.AnalogueValue0 = 5;   // Fault -> Fault, but leaving zero
            d.AnalogueValue0 = 40;  // Fault -> OK
            d.AnalogueValue0 = 45;  // OK -> OK: silent

            Assert.Equal(2, fired);
        }
    }
}
