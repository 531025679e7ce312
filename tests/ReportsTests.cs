using System.IO;
using System.Reflection;
using Form = System.Windows.Forms.Form;
using Lorletor.LoopCalculator;
using Lorletor.Panels.UK;
using Lorletor.Reports;
using Xunit;

namespace Tests
{
    public class ReportsTests
    {
        const string Res = "${Lorletor.LoopCalculator.Properties.Resources:";

        [Fact]
        public void LoopCalculationReportIsBuiltThroughItsTemplateAndStylesheet()
        {
            // The report files sit beside the program, their folders named by the settings.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dir, "Reports", "DataTemplates"));
            Directory.CreateDirectory(Path.Combine(dir, "Reports", "Transformations"));
            File.WriteAllText(Path.Combine(dir, "Reports", "LoopCalculated.xml"),
                "<ReportConfiguration><Title>" + Res + "OK}</Title><DataTemplate>Calc</DataTemplate>" +
                "<Transformation>Calc</Transformation><Extension>html</Extension></ReportConfiguration>");
            File.WriteAllText(Path.Combine(dir, "Reports", "DataTemplates", "Calc.xml"),
                "<ReportDataTemplate><Selects><Function name='calc' element='data' call='CalcResultXML'/></Selects></ReportDataTemplate>");
            File.WriteAllText(Path.Combine(dir, "Reports", "Transformations", "Calc.xslt"),
                "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform'><xsl:output method='html' indent='no'/>" +
                "<xsl:template match='/'><html><p>" + Res + "Hours}</p><xsl:for-each select='//loopdevices/loop/devices/device'>" +
                "<p><xsl:value-of select='typedescription'/>=<xsl:value-of select='resultalarm'/></p></xsl:for-each>" +
                "<p><xsl:value-of select='//loops/loop/state'/></p></html></xsl:template></xsl:stylesheet>");
            typeof(ReportConfiguration).GetField("appDir", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, dir);

            ReportConfiguration config = ReportConfiguration.AvailableReports().Find(r => r.Name == "LoopCalculated");
            Loop loop = new Loop(1) { Voltage = 28, LengthToFirst = 100, MaxDevices = 200 };
            loop.Devices.Add(new Device(1, 2) { Count = 1, AlarmCurrent = 0.01m, LengthToNext = 100, TypeDesc = "Detector" });
            Panel panel = new Panel { Name = "Panel", MaxCurrentPerLoop = 0.35m };
            panel.Loops.Add(loop);
            PnlLoopStats loopStats = new PnlLoopStats(panel, loop);
            loopStats.Calculate();
            PnlPanelStats panelStats = new PnlPanelStats(panel);
            panelStats.Calculate(new[] { loopStats });
            LoopCalcReport report = new LoopCalcReport();
            report.AddPanel(new CF3000(), new XMLPanelProduct { ID = "P1", Name = "Panel" }, "Panel", panelStats, new[] { loopStats });
            string file = Path.Combine(dir, "report.html");

            using (Form owner = new Form())
                report.GenerateReport(owner, config, file);

            Assert.Equal("OK", config.Title);
            // W2_5 cable: 10 mA over 100 m of 2 x 7.41 ohm/km drops 0.01482 V.
            Assert.Equal("<html><p>{0} hours</p><p>To first device=</p><p>Detector=0.01 / 0.01</p><p>OK</p></html>",
                File.ReadAllText(file).Trim());
        }
    }
}
