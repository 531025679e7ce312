/*
 * Builds one HTML report from the product catalogues held by Program. GenerateHTML opens the
 * output file and writes the page head. For each catalogue that is not null, it fills a shared row
 * list and hands it to xTable. xTable writes a heading, a header row and one row per product, then
 * clears the list. Reusing one list depends on that clear; without it, each table would also
 * repeat the rows of every table written before it.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

using Lorletor.LoopDevices;
using Lorletor.Panels.UK;
using Site_Installer.Properties;

namespace Site_Installer
{
    /// <summary>
    /// Tools > View loop calculator raw data (tech mode): writes the loaded product catalogues,
    /// with the currents the loop calculator uses, as an HTML page. A catalogue that did not load
    /// is left out.
    /// </summary>
    public class ProductView
    {
        public void GenerateHTML(string title, string file)
        {
            // The file is created or overwritten, since append is false, and written as UTF-8 to
            // match the charset meta tag. The using block closes the writer even if reading a
            // catalogue throws partway through.
            using (StreamWriter sw = new StreamWriter(file, false, Encoding.UTF8))
            {
                // The title is HTML-encoded, so characters such as < or & in it show as text
                // instead of being read as markup.
                sw.WriteLine("<html><head><meta charset=\"utf-8\"><title>{0}</title></head><body>", WebUtility.HtmlEncode(title));
                sw.WriteLine("<h1>{0}</h1>", WebUtility.HtmlEncode(title));

                // These header cells serve the loop, conventional and aux board tables. Panels
                // need an extra battery column, so each row must hold as many values as the header
                // list passed with it.
                string[] columns = { Resources.ProductCode, Resources.Name, Resources.CurrentIdle, Resources.CurrentAlarm };
                List<object[]> rows = new List<object[]>();

                if (Program.LoopProducts != null)
                {
                    foreach (XMLLoopDeviceProduct p in Program.LoopProducts.Devices)
                        rows.Add(new object[] { p.ID, p.Name, p.LoopCurrentIdle, p.LoopCurrentAlarm });
                    xTable(sw, Resources.LoopDevices, columns, rows);
                }

                if (Program.ConventionalProducts != null)
                {
                    foreach (XMLConventionalDeviceProduct p in Program.ConventionalProducts.Devices)
                        rows.Add(new object[] { p.ID, p.Name, p.LoopCurrentIdle, p.LoopCurrentAlarm });
                    xTable(sw, Resources.ConventionalDevices, columns, rows);
                }

                if (Program.PanelProducts != null)
                {
                    foreach (XMLPanelProduct p in Program.PanelProducts.Panels)
                        rows.Add(new object[] { p.ID, p.Name, p.CurrentIdle, p.CurrentAlarm, p.BatteryAH });
                    // Each panel row holds five values, matching the five headers given here.
                    xTable(sw, Resources.Panels, new string[] { Resources.ProductCode, Resources.Name, Resources.CurrentIdle, Resources.CurrentAlarm, Resources.BatterySize }, rows);
                }

                if (Program.AuxBoardProducts != null)
                {
                    foreach (XMLAuxBoardProduct p in Program.AuxBoardProducts.AuxBoards)
                        rows.Add(new object[] { p.ID, p.Name, p.CurrentIdle, p.CurrentAlarm });
                    xTable(sw, Resources.AuxBoards, columns, rows);
                }

                sw.WriteLine("</body></html>");
            }
        }

        /// <summary>
        /// Writes one heading and table, then empties rows for the next one.
        /// </summary>
        private void xTable(StreamWriter sw, string heading, string[] columns, List<object[]> rows)
        {
            sw.WriteLine("<h2>{0}</h2>", WebUtility.HtmlEncode(heading));
            sw.WriteLine("<table border=\"1\" cellspacing=\"0\" cellpadding=\"3\">");
            sw.Write("<tr>");
            foreach (string c in columns)
                sw.Write("<th>{0}</th>", WebUtility.HtmlEncode(c));
            sw.WriteLine("</tr>");
            // A catalogue with no products still gets its heading and header row, followed by an
            // empty table body.
            foreach (object[] row in rows)
            {
                sw.Write("<tr>");
                foreach (object v in row)
                    sw.Write("<td>{0}</td>", WebUtility.HtmlEncode(System.Convert.ToString(v)));
                sw.WriteLine("</tr>");
            }
            sw.WriteLine("</table>");
            rows.Clear();
        }
    }
}
