/*
 * Tests panel-side code: the panel model list written to XML, the configuration sanity check,
 * S-record firmware loading and row building, and logo image processing. For the sanity check,
 * GoodConfig builds a configuration with no errors or warnings. Each spoil entry is keyed by the
 * name of the check class it should trip and changes one thing in a new copy. The theory then
 * expects exactly one finding of that class, in either the errors or the warnings list. The
 * firmware tests parse the same SFile text, either from a temporary file through S32SerialTransmit
 * or from a memory stream straight into a MotorolaSFile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Panel.UK.Firmware;
using Lorletor.Panels.UK;
using Lorletor.Utils;
using Xunit;
using Stage = Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Device.Output.Stage;
using ListType = Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Device.Output.AddressListType;

namespace Tests
{
    public class PanelsTests
    {
        [Fact]
        public void PanelDetailsListsEveryModel()
        {
            var doc = new XmlDocument();
            XmlNode root = doc.AppendChild(doc.CreateElement("root"));
            new PanelDetails().AddData(root, "Panel", null);

            // AddData writes one Panel element per model under the root, ten in all.
            Assert.Equal(10, root.ChildNodes.Count);
            // Models are looked up by PanelTypeID, and the model with ID 255 has no DeviceType
            // element.
            XmlNode cf8000 = root.SelectSingleNode("Panel[PanelTypeID='12']");
            Assert.Equal("CF8000", cf8000["Name"].InnerText);
            Assert.Equal("8", cf8000["MaxLoops"].InnerText);
            Assert.Equal("True", cf8000["SupportsIFC"].InnerText);
            Assert.Equal("FireDevice", cf8000["DeviceType"].InnerText);
            Assert.Equal("True", root.SelectSingleNode("Panel[PanelTypeID='10']/RFPanel").InnerText);
            Assert.Null(root.SelectSingleNode("Panel[PanelTypeID='255']/DeviceType"));
        }

        // A panel configuration that passes every rule: one I/O unit on loop 1 whose input
        // isolates zone 2 and whose output is triggered by zone 1.
        static PanelConfig GoodConfig()
        {
            var pc = new PanelConfig();
            pc.panel = new PanelConfig.Panel { Name = "Panel 1", Address = 1 };
            // Loop 1 holds one device at address 1; its dictionary is keyed by device address.
            var loop = new PanelConfig.Loop(pc.panel) { Number = 1, Devices = new Dictionary<byte, PanelConfig.Device>() };
            pc.panel.Loops[1] = loop;
            var device = new PanelConfig.Device { Address = 1, Zone = 1, Loop = loop, Type = (byte)PanelConfig.DeviceType.IoUnit, Text = "I/O unit", Upload2Panel = true };
            device.Inputs[1] = new PanelConfig.Device.Input { Trigger = PanelConfig.TriggerType.IsolateZones, IsolateList = { 2 } };
            var output = new PanelConfig.Device.Output();
            output.Stages.Add(new Stage { ListType = ListType.Zones, Addresses = { 1 } });
            device.Outputs[1] = output;
            loop.Devices[1] = device;
            pc.Zones[1] = new PanelConfig.Zone { Number = 1, Name = "Zone 1" };
            // One fan controller at index 0 and zone group 1 holding zone 1 keep the index rule
            // and the group-size rule satisfied.
            pc.panel.IFCs[0] = new PanelConfig.Panel.IntegratedFanController();
            var group = new PanelConfig.ZoneGroup { Number = 1 };
            group.Entries.Add(new PanelConfig.ZoneGroup.Entry { ZoneNumber = 1 });
            pc.panel.ZoneGroups[0] = group;
            // The FPE panel output uses coincidence and has a single source, loop 1 address 1; the
            // spoils either empty this list or widen it.
            var po = new PanelConfig.Panel.PanelOutput { ID = PanelConfig.Panel.OutputTypeID.FPE, Coincidence = true };
            po.Addresses.Add(new PanelConfig.Panel.PanelAddress { Address = 1, Loop = 1 });
            pc.panel.Outputs[po.ID] = po;
            return pc;
        }

        static void AddDevices(PanelConfig.Loop loop, int count, PanelConfig.DeviceType type)
        {
            // New devices take the next addresses after those already present, counting the I/O
            // unit at address 1, because the key and Address both read Count + 1 before the
            // assignment.
            for (int i = 0; i < count; i++)
                loop.Devices[(byte)(loop.Devices.Count + 1)] = new PanelConfig.Device { Address = (byte)(loop.Devices.Count + 1), Loop = loop, Type = (byte)type };
        }

        /// <summary>
        /// Each entry breaks, in a GoodConfig copy, only the rule whose check class has the key's
        /// name. Names of 26 characters trip the text rules. The IFC moves from index 0 to 1. 20
        /// more I/O units make 21, and 61 sounders exceed 60. The zone group is emptied. The first
        /// stage loses its sources, or is made double knock with only one. The isolate list's
        /// single entry becomes 1 or grows to nine. A global stage joins a zone stage, and 16 more
        /// sources make 17.
        /// </summary>
        static readonly Dictionary<string, Action<PanelConfig>> spoil = new Dictionary<string, Action<PanelConfig>>
        {
            { "CheckPanelText", pc => pc.panel.Name = new string('P', 26) },
            { "CheckZoneText", pc => pc.Zones[1].Name = new string('Z', 26) },
            { "CheckDeviceText", pc => pc.panel.Loops[1].Devices[1].Text = new string('D', 26) },
            { "EmptyLoops", pc => {
                // Loop 3 with one sounder leaves loop 2 empty between the used loops 1 and 3.
                var loop3 = new PanelConfig.Loop(pc.panel) { Number = 3, Devices = new Dictionary<byte, PanelConfig.Device>() };
                AddDevices(loop3, 1, PanelConfig.DeviceType.Sounder);
                pc.panel.Loops[3] = loop3; } },
            { "CheckIfcIndexes", pc => { pc.panel.IFCs.Remove(0); pc.panel.IFCs[1] = new PanelConfig.Panel.IntegratedFanController(); } },
            { "PanelOutputSources", pc => {
                // Addresses 2 to 9 join the existing source, nine in all, which is over the
                // output's source limit.
                for (byte a = 2; a <= 9; a++)
                    pc.panel.Outputs[PanelConfig.Panel.OutputTypeID.FPE].Addresses.Add(new PanelConfig.Panel.PanelAddress { Address = a, Loop = 1 }); } },
            { "TypeCSources", pc => pc.panel.Outputs[PanelConfig.Panel.OutputTypeID.FPE].Addresses.Clear() },
            { "IoUnitsPerLoopLimit", pc => AddDevices(pc.panel.Loops[1], 20, PanelConfig.DeviceType.IoUnit) },
            { "SoundersPerLoopLimit", pc => AddDevices(pc.panel.Loops[1], 61, PanelConfig.DeviceType.Sounder) },
            { "ZoneGroupsLimit", pc => pc.panel.ZoneGroups[0].Entries.Clear() },
            { "ByXSources", pc => FirstStage(pc).Addresses.Clear() },
            { "DoubleKnockSources", pc => FirstStage(pc).DoubleKnock = true },
            { "IsolateDeviceIsolatesItself", pc => pc.panel.Loops[1].Devices[1].Inputs[1].IsolateList[0] = 1 },
            { "IsolateListSize", pc => pc.panel.Loops[1].Devices[1].Inputs[1].IsolateList.AddRange(new byte[] { 3, 4, 5, 6, 7, 8, 9, 10 }) },
            { "OverridingGlobalStage", pc => pc.panel.Loops[1].Devices[1].Outputs[1].Stages.Add(new Stage { ListType = ListType.Global }) },
            { "SourceListSize", pc => FirstStage(pc).Addresses.AddRange(Enumerable.Range(2, 16).Select(a => (byte)a)) },
        };

        static Stage FirstStage(PanelConfig pc)
        {
            // Every stage spoil works on stage 0 of output 1 of the device at loop 1, address 1,
            // which GoodConfig creates.
            return pc.panel.Loops[1].Devices[1].Outputs[1].Stages[0];
        }

        [Fact]
        public void GoodPanelConfigurationPassesEveryCheck()
        {
            var errors = new List<CheckBase>();
            var warnings = new List<CheckBase>();
            // True is passed as the first argument, so expert-mode rules such as TypeCSources also
            // run.
            GoodConfig().SanityCheck(true, errors, warnings);
            Assert.Empty(errors);
            Assert.Empty(warnings);
        }

        [Theory]
        [InlineData("CheckPanelText", true, "Text too long")]
        [InlineData("CheckZoneText", true, "Text too long")]
        [InlineData("CheckDeviceText", true, "Text too long")]
        [InlineData("EmptyLoops", true, "Empty loops between used loops")]
        [InlineData("CheckIfcIndexes", true, "Integrated fan controller indexes invalid")]
        [InlineData("PanelOutputSources", true, "Source list too big")]
        [InlineData("TypeCSources", false, "Type C output has no sources")]
        [InlineData("IoUnitsPerLoopLimit", true, "Too many I/O units")]
        [InlineData("SoundersPerLoopLimit", true, "Too many sounders (more than 60)")]
        [InlineData("ZoneGroupsLimit", true, "Zone group empty or too big")]
        [InlineData("ByXSources", false, "Output trigger has no sources")]
        [InlineData("DoubleKnockSources", false, "Double knock output has only one source")]
        [InlineData("IsolateDeviceIsolatesItself", false, "Device isolates itself")]
        [InlineData("IsolateListSize", true, "Isolate list empty or too big")]
        [InlineData("OverridingGlobalStage", false, "Output has global and non-global stages")]
        [InlineData("SourceListSize", true, "Source list too big")]
        public void BadPanelConfigurationFailsTheRule(string rule, bool isError, string message)
        {
            PanelConfig pc = GoodConfig();
            spoil[rule](pc);
            var errors = new List<CheckBase>();
            var warnings = new List<CheckBase>();
            pc.SanityCheck(true, errors, warnings);

            // Assert.Single also returns the one finding; its class name must match the rule key,
            // and its Message must match the one in the table.
            CheckBase failed = Assert.Single(isError ? errors : warnings);
            Assert.Empty(isError ? warnings : errors);
            Assert.Equal(rule, failed.GetType().Name);
            Assert.Equal(message, failed.Message);
        }

        [Fact]
        public void TypeCSourcesIsCheckedOnlyInDeviceExpertMode()
        {
            PanelConfig pc = GoodConfig();
            spoil["TypeCSources"](pc);
            var warnings = new List<CheckBase>();
            // With false as the first argument, the emptied Type C output raises no warning.
            pc.SanityCheck(false, new List<CheckBase>(), warnings);
            Assert.Empty(warnings);
        }

        // S3 records: four bytes at 0xF00000, then the version block at 0xFFFEF4 (release type,
        // date, minor 5, major 3, stored checksum 0x12345678 little-endian), then the start record.
        const string SFile =
            "S0030000FC\n" +
            "S30900F0000001020304FC\n" +
            "S30D00FFFEF40102050378563412E2\n" +
            "S70500F000000A\n";

        [Fact]
        public void SRecordFileLoadsIntoFirmwareImage()
        {
            // S32SerialTransmit takes a MotorolaSFile built from a path, so the text goes through
            // a temporary file, which is deleted once the constructor has returned.
            string path = Path.GetTempFileName();
            File.WriteAllText(path, SFile);
            var transmit = new S32SerialTransmit(new MotorolaSFile(path), "unused");
            File.Delete(path);

            // Major 3 and minor 5 from the version block read as "3.05", with the minor in two
            // digits.
            Assert.Equal("3.05", transmit.VersionString);
            Assert.Equal(0x12345678u, transmit.StoredChecksum);
            // Blank image 0x100000 * 0xFF, less the 12 bytes written, plus their values.
            Assert.Equal((uint)(0x100000 * 0xFF - 12 * 0xFF + 1 + 2 + 3 + 4 + 1 + 2 + 5 + 3 + 0x78 + 0x56 + 0x34 + 0x12), transmit.Checksum);
        }

        [Fact]
        public void SRecordWithBadChecksumIsRejected()
        {
            var s = new MotorolaSFile(0xF00000, 0x100000);
            // This is SFile's data record with its last byte changed from FC to FD, and ReadStream
            // throws a plain Exception for it.
            var e = Assert.Throws<Exception>(() => s.ReadStream(new MemoryStream(System.Text.Encoding.ASCII.GetBytes("S30900F0000001020304FD\n"))));
            Assert.Equal("Checksum Error", e.Message);
        }

        [Fact]
        public void FirmwareRowsAreBuiltAsTheUploadSendsThem()
        {
            // A base of 0xF00000 and a size of 0x100000 cover up to 0xFFFFFF, which takes in both
            // data records.
            var s = new MotorolaSFile(0xF00000, 0x100000);
            s.ReadStream(new MemoryStream(System.Text.Encoding.ASCII.GetBytes(SFile)));
            // The rows S32SerialTransmit sends: GetNextRow(ref row, 64, 4) until it returns false.
            var iterator = new MotorolaRowIterator32(s);
            var rows = new List<string>();
            byte[] row = null;
            // The row is passed by ref, so each row is turned into a string before the next call.
            while (iterator.GetNextRow(ref row, 64, 4))
                rows.Add(BitConverter.ToString(row));

            // Each row is a length byte, the four address bytes and the data, and it ends in the
            // same last byte as its record (FC, E2, 0A in SFile). The start record becomes the
            // last row unchanged.
            Assert.Equal(new[] {
                // Blank runs shorter than 4 bytes stay in the row.
                "0C-00-F0-00-00-01-02-03-04-FF-FF-FF-FC",
                "10-00-FF-FE-F4-01-02-05-03-78-56-34-12-FF-FF-FF-E2",
                "05-00-F0-00-00-0A",
            }, rows);
        }

        [Fact]
        public void LogoImageIsFittedClearedAndInverted()
        {
            // A 256 x 128 source, white at the top and black on the bottom half from row 64.
            var source = new Bitmap(256, 128);
            using (Graphics g = Graphics.FromImage(source))
            {
                g.Clear(Color.White);
                g.FillRectangle(Brushes.Black, 0, 64, 256, 64);
            }
            var upload = new ImageUploadDF6K(source);

            Bitmap plain = upload.ProcessedImage;
            // The processed image is 128 x 64, half the source in each direction, so the top stays
            // light and the bottom stays dark.
            Assert.Equal(new Size(128, 64), plain.Size);
            Assert.True(plain.GetPixel(10, 5).GetBrightness() > 0.5);
            Assert.True(plain.GetPixel(10, 60).GetBrightness() < 0.5);

            upload.ClearBackground = true;
            // ClearBackground darkens the light top.
            Assert.True(upload.ProcessedImage.GetPixel(10, 5).GetBrightness() < 0.5);

            // ClearBackground is switched off again so that the inverted image is checked against
            // the plain one.
            upload.ClearBackground = false;
            upload.InvertImage = true;
            Bitmap inverted = upload.ProcessedImage;
            // Inverting swaps them: the top becomes dark and the bottom light.
            Assert.True(inverted.GetPixel(10, 5).GetBrightness() < 0.5);
            Assert.True(inverted.GetPixel(10, 60).GetBrightness() > 0.5);
        }
    }
}
