/*
 * Writes a TfrmTextMgr form's area name and device grid into an XML tree. AddData appends an
 * element with the given name, puts an area element inside it, then adds a devices element holding
 * a langmode flag and one device element per grid row. Each device element repeats the langmode
 * flag and copies twelve cells, chosen by the form's column indexes. Every text value passes
 * through xProcess, which turns missing, empty and "-" values into a single space.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Lorletor.Reports;
using Lorletor.Utils;

namespace Site_Installer
{
    public class TextEditorXML : XmlReportSource
    {
        public const string NODE_AREA = "area";
        public const string NODE_DEVICES = "devices";
        public const string NODE_DEVICE = "device";

        /// <summary>
        /// A dataSource of any other type throws before anything is appended. Elements are created
        /// through node.OwnerDocument, so node must be a node inside a document, not the
        /// XmlDocument itself, whose OwnerDocument is null.
        /// </summary>
        public void AddData(XmlNode node, string name, object dataSource)
        {
            TfrmTextMgr dm = dataSource as TfrmTextMgr;
            if (dm == null)
            {
                throw new Exception("TextEditorXML: dataSource is not TfrmTextMgr.");
            }

            XmlNode srce = node.AppendChild(node.OwnerDocument.CreateElement(name));
            xAddData(srce, NODE_AREA, dm);

            XmlNode sites = srce.AppendChild(node.OwnerDocument.CreateElement(NODE_DEVICES));
            // Program.GermanZoneViewEnabled is read again here and for every device, so each
            // langmode element reflects the flag at the moment it is written.
            XmlNode langmode = sites.AppendChild(node.OwnerDocument.CreateElement("langmode"));
            langmode.AppendChild(node.OwnerDocument.CreateTextNode(Program.GermanZoneViewEnabled ? "german" : "normal"));
            // DataGridView.Rows includes the grid's new-row line when user row adding is enabled.
            // Its empty cells would become a device element of single spaces.
            foreach (DataGridViewRow dr in dm.Devices.Rows)
            {
                xAddData(sites, NODE_DEVICE, dm, dr);
            }
        }

        /// <summary>
        /// Writes an element named by name, holding an areaname child taken from the form's
        /// Description.
        /// </summary>
        protected void xAddData(XmlNode node, string name, TfrmTextMgr frm)
        {
            XmlNode s = node.AppendChild(node.OwnerDocument.CreateElement(name));
            s.AppendChild(node.OwnerDocument.CreateElement("areaname")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(frm.Description)));
        }

        /// <summary>
        /// Each cell is found through a column index property on the form. An index outside the
        /// row's cells makes the Cells lookup throw partway through, leaving a partly filled device
        /// element behind.
        /// </summary>
        protected void xAddData(XmlNode node, string name, TfrmTextMgr frm, DataGridViewRow site)
        {
            XmlNode nd = node.AppendChild(node.OwnerDocument.CreateElement(name));
            XmlNode langmode = nd.AppendChild(node.OwnerDocument.CreateElement("langmode"));
            langmode.AppendChild(node.OwnerDocument.CreateTextNode(Program.GermanZoneViewEnabled ? "german" : "normal"));
            nd.AppendChild(node.OwnerDocument.CreateElement("devicetype")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexDeviceName].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("paneladdress")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexPanelAddress].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("panelname")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexPanelName].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("loopnumber")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexLoopNumber].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("deviceaddress")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexDeviceAddress].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("zonenumber")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexRealZoneNumber].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("zoneaddress")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexZoneAddress].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("zonetext")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexZoneText].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("devicetext")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexDeviceText].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("datefirstuse")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexDateFirstUse].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("intervention")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexIntervention].Value)));
            nd.AppendChild(node.OwnerDocument.CreateElement("comment")).AppendChild(node.OwnerDocument.CreateTextNode(xProcess(
                site.Cells[frm.ColIndexComment].Value)));
        }

        /// <summary>
        /// A null value is replaced by an empty string. A string goes straight to the string
        /// overload, and anything else goes through ToString first. For example, the integer 12
        /// becomes "12", and DBNull.Value gives "", which becomes " ".
        /// </summary>
        protected string xProcess(object orig)
        {
            if (orig == null)
            {
                return xProcess(string.Empty);
            }
            string s = orig as string;
            if (s != null)
            {
                return xProcess(s);
            }
            return xProcess(orig.ToString());
        }

        /// <summary>
        /// Null, empty and "-" all map to a single space, so no text node is left empty. Other
        /// strings, including whitespace, pass through unchanged.
        /// </summary>
        protected string xProcess(string orig)
        {
            if (orig == "-")
            {
                return " ";
            }
            return string.IsNullOrEmpty(orig) ? " " : orig;
        }
    }
}
