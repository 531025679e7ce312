/*
 * Checks the loop calculator against hand-traced numbers. A two-device loop on a custom cable goes
 * through PnlLoopStats.Calculate, which gives per-device currents and cumulative voltage drops. A
 * zone monitor unit adds its spur to its own draw, and each loop limit is tripped one at a time.
 * PnlPanelStats then adds the calculated loop to the panel, sounder and auxiliary loads to size a
 * battery. TwoDeviceLoop and PanelFor build new objects on every call, so a test may change them
 * freely. Each test calls Calculate on a PnlLoopStats before reading its totals or passing it to
 * PnlPanelStats.Calculate.
 */
using System;
using System.Collections.Generic;
using Lorletor.LoopCalculator;
using Xunit;

namespace Tests
{
    public class LoopCalculatorTests
    {
        // Custom cable of 10 ohm/km a conductor: 0.02 ohm a metre of cable, out and back.
        static Loop TwoDeviceLoop()
        {
            Cable cable = new Cable(Cable.TYPE.Custom);
            cable.Impedance = 10;
            // The supply is 28 V, and LEDsIlluminated = 1 lights one LED; the alarm currents
            // asserted below put it on the furthest device. The Max counts are well above this
            // loop's two devices, so only a limit that a test lowers can fail.
            Loop loop = new Loop(1) { Voltage = 28, CableType = cable, LEDsIlluminated = 1, LengthToFirst = 100,
                MaxDevices = 200, MaxSounders = 60, MaxIOs = 20, MaxZMUDevices = 20 };
            loop.Devices.Add(new Device(1, 2) { Count = 1, IdleCurrent = 0.001m, AlarmCurrent = 0.002m, LEDExtraCurrent = 0.001m, VoltageLow = 20, LengthToNext = 50 });
            // The second device's LengthToNext of 100 m is the return run to the panel, so 100 +
            // 50 + 100 gives the 250 m CableLength asserted below.
            loop.Devices.Add(new Device(2, 2) { Count = 1, IdleCurrent = 0.002m, AlarmCurrent = 0.010m, LEDExtraCurrent = 0.001m, VoltageLow = 20, LengthToNext = 100 });
            return loop;
        }

        static Panel PanelFor(Loop loop)
        {
            // These limits are above the loop's 0.013 A alarm current and its 250 m of cable, so
            // the plain loop passes; LoopOverALimitFails lowers them to 0.01 A and 200 m.
            Panel panel = new Panel { Name = "Panel", MaxCurrentPerLoop = 0.35m, MaxLoopLength = 2000 };
            panel.Loops.Add(loop);
            return panel;
        }

        [Fact]
        public void LoopGivesDeviceCurrentsAndVoltageDrops()
        {
            Loop loop = TwoDeviceLoop();
            PnlLoopStats stats = new PnlLoopStats(PanelFor(loop), loop);

            List<DeviceResult> r = stats.Calculate();

            // The lit LED is the furthest device's. Idle: 3 mA over 100 m, then 2 mA over 50 m.
            Assert.Equal(new[] { 0.001m, 0.002m }, new[] { r[0].CurrentIdle, r[1].CurrentIdle });
            // In alarm the second device draws its own 0.010 A plus the lit LED's 0.001 A extra,
            // 0.011 A, while the first keeps its 0.002 A.
            Assert.Equal(new[] { 0.002m, 0.011m }, new[] { r[0].CurrentAlarm, r[1].CurrentAlarm });
            Assert.Equal(new[] { 0.006m, 0.008m }, new[] { r[0].VoltageDropIdle, r[1].VoltageDropIdle });
            // Alarm drops: 0.013 A x 100 m x 0.02 ohm/m = 0.026 V, then 0.011 A x 50 m x 0.02 =
            // 0.011 V more, 0.037 V in all; each device's drop is counted from the panel.
            Assert.Equal(new[] { 0.026m, 0.037m }, new[] { r[0].VoltageDropAlarm, r[1].VoltageDropAlarm });
            // A device that is not a zone monitor unit reports -1 for its spur drop.
            Assert.Equal(-1, r[1].SpurVoltageDropAlarm);
            // Calculate also stores each result on its Device, and it is the same object as the
            // one in the returned list.
            Assert.Same(r[1], loop.Devices[1].Results);
            Assert.Equal(0.003m, stats.CurrentNormal);
            Assert.Equal(0.013m, stats.CurrentAlarm);
            Assert.Equal(250, stats.CableLength);
            Assert.Equal(0.04m, stats.VoltageDropAlarm);
            // The allowed drop is the supply less the lowest device voltage: 28 - 20 = 8 V.
            Assert.Equal(8m, stats.VoltageDropMax);
            Assert.True(stats.IsOK);
        }

        [Fact]
        public void ZoneMonitorUnitDrawsItsSpur()
        {
            Loop loop = TwoDeviceLoop();
            Device zmu = loop.Devices[0];
            zmu.IsZMU = true;
            zmu.SpurCableLength = 100;
            zmu.SpurEndNodeCurrent = 0.0015m;
            // There are two spur devices at 0.1 mA idle and 20 mA in alarm each, plus the spur end
            // node's 1.5 mA.
            zmu.SpurDevices.Add(new Device { Count = 2, IdleCurrent = 0.0001m, AlarmCurrent = 0.02m });

            List<DeviceResult> r = new PnlLoopStats(PanelFor(loop), loop).Calculate();

            // Idle: own 1 mA + 1.5 mA end node + 2 x 0.1 mA = 2.7 mA. Alarm: 2 mA + 1.5 mA + 2 x
            // 20 mA = 43.5 mA.
            Assert.Equal(0.0027m, r[0].CurrentIdle);
            Assert.Equal(0.0435m, r[0].CurrentAlarm);
            // Loop drop to the unit (4.7 mA over 100 m), then 1.7 mA over the 100 m spur.
            Assert.Equal(0.0094m, r[0].VoltageDropIdle);
            // The spur drop is added to the loop drop: 0.0017 A x 100 m x 0.02 = 0.0034 V, plus
            // 0.0094 V, gives 0.0128 V. The unit's own 1 mA is not part of the spur current.
            Assert.Equal(0.0128m, r[0].SpurVoltageDropIdle);
        }

        [Theory]
        [InlineData("devices", "Too many devices on the loop")]
        [InlineData("sounders", "Too many sounders on the loop")]
        [InlineData("ios", "Too many I/O devices on the loop")]
        [InlineData("zmus", "Too many zone monitor units on the loop")]
        [InlineData("current", "Loop current too high")]
        [InlineData("length", "Loop cable too long")]
        [InlineData("voltage", "Voltage drop too high")]
        public void LoopOverALimitFails(string limit, string message)
        {
            Loop loop = TwoDeviceLoop();
            Panel panel = PanelFor(loop);
            Device d = loop.Devices[1];
            // Each case lowers one limit just below what the loop reaches, or marks the second
            // device as the counted kind against a maximum of zero, so the loop exceeds exactly
            // that limit.
            switch (limit)
            {
                case "devices": loop.MaxDevices = 1; break;
                case "sounders": d.IsSounder = true; loop.MaxSounders = 0; break;
                case "ios": d.IsIO = true; loop.MaxIOs = 0; break;
                case "zmus": d.IsZMU = true; loop.MaxZMUDevices = 0; break;
                case "current": panel.MaxCurrentPerLoop = 0.01m; break;
                case "length": panel.MaxLoopLength = 200; break;
                // A VoltageLow of 27.99 leaves 28 - 27.99 = 0.01 V allowed, which is below the
                // loop's 0.04 V alarm drop.
                case "voltage": d.VoltageLow = 27.99m; break;
            }
            PnlLoopStats stats = new PnlLoopStats(panel, loop);

            stats.Calculate();

            Assert.False(stats.IsOK);
            Assert.Equal(message, stats.Message);
        }

        /// <summary>
        /// Builds a panel around the calculated two-device loop, with standby and alarm loads, two
        /// conventional sounders and one auxiliary board. The arguments set the fitted battery and
        /// the sounder current limit, so the failure theory can trip either one.
        /// </summary>
        static PnlPanelStats CalculatedPanel(decimal batteryFitted, decimal maxSounderCurrent)
        {
            Loop loop = TwoDeviceLoop();
            Panel panel = PanelFor(loop);
            panel.AmpsRequirementStandby = 0.1m;
            panel.AmpsRequirementAlarm = 0.2m;
            panel.ConvSounders.Add(new Device { Count = 2, AlarmCurrent = 0.05m });
            panel.AuxBoards.Add(new Device { Count = 1, IdleCurrent = 0.01m, AlarmCurrent = 0.02m });
            panel.BatteryCapacity = 80;
            panel.BatteryStandbyTimeHours = 24;
            panel.BatteryAlarmTimeMins = 30;
            panel.MaxBatteryPower = batteryFitted;
            panel.MaxCurrentSounders = maxSounderCurrent;
            PnlLoopStats loopStats = new PnlLoopStats(panel, loop);
            loopStats.Calculate();
            PnlPanelStats stats = new PnlPanelStats(panel);
            stats.Calculate(new[] { loopStats });
            return stats;
        }

        [Fact]
        public void PanelTotalsAndBatterySize()
        {
            PnlPanelStats stats = CalculatedPanel(7, 1.5m);

            // Idle: 0.1 + 0.01 aux + 0.003 loop = 0.113 A. Alarm: 0.2 + 2 x 0.05 sounders + 0.02
            // aux + 0.013 loop = 0.333 A.
            Assert.Equal(0.113m, stats.CurrentTotalIdle);
            Assert.Equal(0.333m, stats.CurrentTotalAlarm);
            // 0.113 A for 24 h at 80 % (3.39 Ah) plus 1.75 x 0.333 A for half an hour.
            Assert.Equal(3.681m, stats.BatteryPower);
            // The alarm part, 1.75 x 0.333 x 0.5 = 0.291375 Ah, added to 3.39 makes 3.681375,
            // which the calculation gives as 3.681; that is within the 7 Ah fitted.
            Assert.True(stats.IsOK);
        }

        [Theory]
        [InlineData(3, 1.5, "Battery power too high")]
        [InlineData(7, 0.05, "Sounders current too high")]
        public void PanelOverALimitFails(decimal batteryFitted, decimal maxSounderCurrent, string message)
        {
            // A 3 Ah battery is below the 3.681 Ah needed, and a 0.05 A sounder limit is below the
            // 0.1 A that the two conventional sounders draw in alarm.
            PnlPanelStats stats = CalculatedPanel(batteryFitted, maxSounderCurrent);

            Assert.False(stats.IsOK);
            Assert.Equal(message, stats.Message);
        }
    }
}
