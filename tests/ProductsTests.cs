/*
 * Tests the product catalogues and name translation. Loop and conventional catalogues are saved to
 * a temporary file with sSave, read back with sLoad and then translated. Each test checks that the
 * fields survive and that {DeviceType_OpticalDetector} tokens become text. SelectVolume is checked
 * for the alarm current and sound level it picks. NameTranslate.sTranlate is checked for replacing
 * every token and for throwing on an unknown or unclosed one.
 */
using System;
using System.IO;
using Lorletor.LoopDevices;
using Lorletor.Panels.UK;
using Xunit;

namespace Tests
{
    public class ProductsTests
    {
        [Fact]
        public void LoopCatalogueSurvivesSaveAndLoadAndIsTranslated()
        {
            var prods = new XMLLoopProducts();
            // The name token is resolved only by PerformTranslations after loading, which gives
            // "LP1 Optical detector".
            prods.Devices.Add(new XMLLoopDeviceProduct { ID = "LP1", Name = "LP1 {DeviceType_OpticalDetector}", DeviceType = 1, LoopCurrentIdle = 0.3m, IsLorletor = true });
            prods.Accessories.Add(new XMLLoopAccessoryProduct { ID = "B1", Name = "Base" });
            string file = Path.GetTempFileName();
            try
            {
                // The temporary file is deleted in finally, even when an assertion fails.
                XMLLoopProducts.sSave(file, prods);
                XMLLoopProducts loaded = XMLLoopProducts.sLoad(file);
                loaded.PerformTranslations();

                XMLLoopDeviceProduct p = loaded.Devices[0];
                // IDAndFullName joins the ID and the translated name with ": ".
                Assert.Equal("LP1: LP1 Optical detector", p.IDAndFullName);
                Assert.Equal(1, p.DeviceType);
                Assert.Equal(0.3m, p.LoopCurrentIdle);
                Assert.True(p.IsLorletor);
                Assert.Equal("Base", loaded.Accessories[0].Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void ConventionalCatalogueSurvivesSaveAndLoadAndIsTranslated()
        {
            var prods = new XMLConventionalProducts();
            // A token at the start of a name is translated too, and a decimal current such as 12.5
            // survives the round trip.
            prods.Devices.Add(new XMLConventionalDeviceProduct { ID = "CS1", Name = "{DeviceType_OpticalDetector} CS1", IsSounder = true, LoopCurrentAlarm = 12.5m });
            prods.Accessories.Add(new XMLConventionalAccessoryProduct { ID = "R1", Name = "Resistor" });
            string file = Path.GetTempFileName();
            try
            {
                XMLConventionalProducts.sSave(file, prods);
                XMLConventionalProducts loaded = XMLConventionalProducts.sLoad(file);
                loaded.PerformTranslations();

                Assert.Equal("Optical detector CS1", loaded.Devices[0].Name);
                Assert.True(loaded.Devices[0].IsSounder);
                Assert.Equal(12.5m, loaded.Devices[0].LoopCurrentAlarm);
                Assert.Equal("R1: Resistor", loaded.Accessories[0].IDAndFullName);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Theory]
        [InlineData(true, XMLLoopDeviceProduct.VOLUME.LOW, 4, 90)]
        [InlineData(true, XMLLoopDeviceProduct.VOLUME.MED, 6, 95)]
        [InlineData(true, XMLLoopDeviceProduct.VOLUME.HIGH, 9, 100)]
        [InlineData(false, XMLLoopDeviceProduct.VOLUME.HIGH, 1, 0)]
        public void SelectVolumeTakesTheAlarmCurrentOfTheLevelForSoundersOnly(bool sounder, XMLLoopDeviceProduct.VOLUME volume, int current, int db)
        {
            // Each level has its own alarm current and dB figure; LoopCurrentAlarm starts at 1 and
            // SounderDB is not set.
            var p = new XMLLoopDeviceProduct { IsSounder = sounder, LoopCurrentAlarm = 1, LoopCurrentAlarmLow = 4, LoopCurrentAlarmMed = 6, LoopCurrentAlarmHigh = 9, DBLow = 90, DBMed = 95, DBHigh = 100 };

            p.SelectVolume(volume);

            // A sounder takes the chosen level's current and dB, while a device that is not a
            // sounder keeps its current of 1 and a SounderDB of 0.
            Assert.Equal(current, p.LoopCurrentAlarm);
            Assert.Equal(db, p.SounderDB);
        }

        [Theory]
        [InlineData("Plain name", "Plain name")]
        [InlineData("A {DeviceType_OpticalDetector}, B {DeviceType_OpticalDetector}!", "A Optical detector, B Optical detector!")]
        public void NameTranslateReplacesEachTokenAndKeepsTheText(string name, string translated)
        {
            // Every occurrence of a token is replaced, and the text around it, punctuation
            // included, is kept.
            Assert.Equal(translated, NameTranslate.sTranlate(name));
        }

        [Theory]
        [InlineData("X {NoSuchKey}")]
        [InlineData("X {DeviceType_OpticalDetector")]
        public void NameTranslateRefusesAnUnknownOrUnclosedToken(string name)
        {
            // An unknown key and a brace left open both throw a plain Exception that names the
            // whole input.
            var e = Assert.Throws<Exception>(() => NameTranslate.sTranlate(name));
            Assert.Equal("Translation does not exist: " + name, e.Message);
        }
    }
}
