/*
 * Checks the product catalogues against the panel classes and the loop calculator. The four
 * catalogues are loaded once into static fields and translated in the static constructor. Every
 * test reads those same objects, so a change one test makes to a product, such as the volume
 * chosen by Product, is still there for later tests. WiredPanels makes one panel of each PanelBase
 * implementor from its typeID constant, and ForBrand pairs a panel with products of its brand. The
 * tests use both to require products and battery data for each panel and each device type, then
 * feed real products through a loop and a panel calculation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Lorletor.LoopCalculator;
using Lorletor.LoopDevices;
using Lorletor.Panels.UK;
using Lorletor.Utils;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The product catalogues shipped beside the exe (Products/*.xml), as Program.sLoadProducts reads them.
    /// </summary>
    public class CataloguesTests
    {
        /// <summary>
        /// The folder is found beside the test assembly, so the XML files must be copied into a
        /// Products folder of the test output.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetDirectoryName(typeof(CataloguesTests).Assembly.Location), "Products");
        static readonly XMLPanelProducts Panels = XMLPanelProducts.sLoad(Path.Combine(Dir, "panelproducts.xml"));
        static readonly XMLLoopProducts LoopProds = XMLLoopProducts.sLoad(Path.Combine(Dir, "loopproducts.xml"));
        static readonly XMLConventionalProducts ConvProds = XMLConventionalProducts.sLoad(Path.Combine(Dir, "conventionalproducts.xml"));
        static readonly XMLAuxBoardProducts AuxProds = XMLAuxBoardProducts.sLoad(Path.Combine(Dir, "auxboardsproducts.xml"));

        /// <summary>
        /// Field initialisers run before this body, so all four catalogues are loaded before any
        /// translation starts.
        /// </summary>
        static CataloguesTests()
        {
            Panels.PerformTranslations();
            LoopProds.PerformTranslations();
            ConvProds.PerformTranslations();
            AuxProds.PerformTranslations();
        }

        // The wired fire panels: the loop calculator's screens open for these.
        static IEnumerable<PanelBase> WiredPanels()
        {
            // Every implementor must declare a public constant typeID, and its raw value cast to
            // byte is what CreateObjectFor builds the panel from. Only FirePanel instances whose
            // IsRF is false are kept.
            return Reflection.ImplementorsOf(new[] { typeof(PanelBase) })
                .Select(t => Reflection.CreateObjectFor<PanelBase, byte>("typeID", (byte)t.GetField("typeID").GetRawConstantValue()))
                .Where(p => p is FirePanel && !p.IsRF);
        }

        static bool ForBrand(PanelBase panel, XMLProduct p)
        {
            // A product carrying several brand flags matches panels of any of those brands, while
            // a product carrying none matches no panel.
            return (panel is ILorletor && p.IsLorletor) || (panel is IValvirix && p.IsValvirix) || (panel is IMenvier && p.IsMenvier) || (panel is IUltimate && p.IsUltimate);
        }

        [Fact]
        public void EachWiredPanelModelHasAPanelProductWithBatteryData()
        {
            List<PanelBase> panels = WiredPanels().ToList();

            // The count pins the set of wired fire panel classes, so adding or dropping one breaks
            // this test first.
            Assert.Equal(8, panels.Count);
            foreach (PanelBase panel in panels)
            {
                Assert.NotEmpty(panel.Products(Panels));
                // The alarm current must be strictly above the idle one, and the product ID is the
                // failure message, so a failure names the bad entry.
                Assert.All(panel.Products(Panels), p => Assert.True(p.BatteryAH > 0 && p.CurrentIdle > 0 && p.CurrentAlarm > p.CurrentIdle && ForBrand(panel, p), p.ID));
            }
        }

        [Fact]
        public void EachBrandFindsProductsForEveryDeviceTypeItsPanelsTake()
        {
            foreach (PanelBase panel in WiredPanels())
            {
                foreach (Type type in panel.SupportedDevices)
                {
                    // Each supported device type must declare a public constant DeviceID. It is
                    // looked up in the product's list of device types, so one product may serve
                    // several types.
                    byte id = (byte)type.GetField("DeviceID").GetRawConstantValue();
                    List<XMLLoopDeviceProduct> prods = LoopProds.Devices.Where(p => p.DeviceTypes.Contains(id) && ForBrand(panel, p)).ToList();
                    Assert.True(prods.Count > 0, panel.TypeName + " " + type.Name);
                    // The volume column is offered for sounder types: their products carry the three levels.
                    if (typeof(Lorletor.Device.SounderType).IsAssignableFrom(type))
                        Assert.All(prods, p => Assert.True(p.IsSounder && p.LoopCurrentAlarmLow > 0 && p.DBLow < p.DBMed && p.DBMed < p.DBHigh, p.ID));
                }
                // Beyond loop devices, every brand needs at least one conventional sounder, one
                // conventional non-sounder and one aux board.
                Assert.Contains(ConvProds.Devices, p => p.IsSounder && ForBrand(panel, p));
                Assert.Contains(ConvProds.Devices, p => !p.IsSounder && ForBrand(panel, p));
                Assert.Contains(AuxProds.AuxBoards, p => ForBrand(panel, p));
            }
        }

        static XMLLoopDeviceProduct Product(string id, XMLLoopDeviceProduct.VOLUME volume)
        {
            // Single throws when the code is missing or listed twice. SelectVolume changes the
            // shared catalogue entry, so the chosen volume stays on it after this call.
            XMLLoopDeviceProduct p = LoopProds.Devices.Single(d => d.ID == id);
            p.SelectVolume(volume);
            return p;
        }

        // A CF2000 loop of 12 detectors, 2 call points and 12 sounders at high volume, the sounders
        // at the far end, each gap the same length.
        [Theory]
        [InlineData(Cable.TYPE.W2_5, 40, null)]
        [InlineData(Cable.TYPE.E36, 60, "Voltage drop too high")]
        public void ShippedProductsOnALoopPassOrFailOnVoltageDrop(Cable.TYPE cable, int gap, string failure)
        {
            // The panel of type ID 6 is the one this test treats as CF2000, and the loop's voltage
            // and limits below are copied from it.
            PanelBase cf2000 = Reflection.CreateObjectFor<PanelBase, byte>("typeID", (byte)6);
            Lorletor.LoopCalculator.Panel panel = new Lorletor.LoopCalculator.Panel("Panel", cf2000);
            panel.MaxLoopLength = cf2000.MaxLoopLength;
            Loop loop = new Loop(1) { Voltage = cf2000.LoopVoltage, CableType = new Cable(cable), LEDsIlluminated = 2, LengthToFirst = gap,
                MaxDevices = cf2000.MaxPreferedLoopDevices, MaxSounders = cf2000.MaxSoundersPerLoop, MaxIOs = cf2000.MaxIOPerLoop, MaxZMUDevices = cf2000.MaxZMUSpurDevices };
            panel.Loops.Add(loop);
            // 12 + 2 + 12 = 26 devices, with the sounders last so they sit at the far end of the
            // loop.
            string[] codes = Enumerable.Repeat("LP-OPT", 12).Concat(new[] { "LP-MCP", "LP-MCP" }).Concat(Enumerable.Repeat("LP-SND", 12)).ToArray();
            for (int i = 0; i < codes.Length; i++)
            {
                XMLLoopDeviceProduct p = Product(codes[i], XMLLoopDeviceProduct.VOLUME.HIGH);
                // Addresses run from 1 to 26 in list order.
                Lorletor.LoopCalculator.Device d = new Lorletor.LoopCalculator.Device(i + 1, p.DeviceType) { Count = 1, IsSounder = p.IsSounder };
                // Every device gets the same gap as LengthToFirst, together with its product's
                // data.
                d.UpdateData(gap, p);
                loop.Devices.Add(d);
            }
            PnlLoopStats stats = new PnlLoopStats(panel, loop);

            stats.Calculate();

            Assert.Equal(failure == null, stats.IsOK);
            if (failure != null)
                Assert.Equal(failure, stats.Message);
            // The alarm current is the same for both rows, since only the cable and the gap change
            // between them.
            Assert.Equal(0.1256m, stats.CurrentAlarm);

            // The panel product's battery holds the panel, the loop, an aux board and two
            // conventional sounders for 24 hours and half an hour in alarm.
            XMLPanelProduct product = cf2000.Products(Panels).First();
            panel.AmpsRequirementStandby = product.CurrentIdle;
            panel.AmpsRequirementAlarm = product.CurrentAlarm;
            panel.MaxBatteryPower = product.BatteryAH;
            // The sounder current limit is the per-output maximum times the number of conventional
            // sounder outputs.
            panel.MaxCurrentSounders = cf2000.MaxSounderCurrent * cf2000.ConventionalSounderOutputs;
            XMLAuxBoardProduct aux = AuxProds.AuxBoards[0];
            panel.AuxBoards.Add(new Lorletor.LoopCalculator.Device { Count = 1, IdleCurrent = aux.CurrentIdle, AlarmCurrent = aux.CurrentAlarm });
            XMLConventionalDeviceProduct sounder = ConvProds.Devices.First(p => p.IsSounder && p.IsLorletor);
            // Only an alarm current is given for the conventional sounders.
            panel.ConvSounders.Add(new Lorletor.LoopCalculator.Device { Count = 2, AlarmCurrent = sounder.LoopCurrentAlarm });
            panel.BatteryCapacity = 80;
            panel.BatteryStandbyTimeHours = 24;
            panel.BatteryAlarmTimeMins = 30;
            PnlPanelStats panelStats = new PnlPanelStats(panel);
            // The loop's results go into the panel calculation, which must pass in both rows,
            // including the one whose loop fails on voltage drop.
            panelStats.Calculate(new[] { stats });
            Assert.True(panelStats.IsOK, panelStats.Message);
        }
    }
}
