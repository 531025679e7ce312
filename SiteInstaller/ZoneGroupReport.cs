/*
 * Builds an XML report of zone groups under the supplied node, nesting panel, group and entry
 * elements. AddData runs three queries in order: panel zone base addresses, then zone names keyed
 * by real zone number, then zone group membership rows sorted by panel and group. The first two
 * results fill lookups that the third uses to turn each target's local zone number into a real
 * zone number and to label it with a name. Panel and group elements are opened only when the
 * sorted key changes from the previous row.
 */
using System;
using System.Data;
using System.Xml;
using Lorletor.Reports;
using Lorletor.Utils;
using Site_Installer.Properties;

namespace Site_Installer
{
    public class ZoneGroupReport : XmlReportSource
    {
        /// <summary>
        /// Holds the data source cast in AddData; it is replaced on every call.
        /// </summary>
        IDbConnection mDB = null;
        /// <summary>
        /// Maps panel address to that panel's zone base address, used to convert local zone numbers
        /// to real ones.
        /// </summary>
        System.Collections.Generic.Dictionary<int, int> mBaseAddress;
        /// <summary>
        /// Maps real zone number to one zone name, used to label report entries.
        /// </summary>
        System.Collections.Generic.Dictionary<int, string> mZoneNames;

        public void AddData(XmlNode node, string name, object dataSource)
        {
            mDB = dataSource as IDbConnection;
            // A data source that is not an IDbConnection adds nothing to the node.
            if (mDB == null)
                return;

            // base addresses
            mBaseAddress = new System.Collections.Generic.Dictionary<int, int>();
            using (var cmd = Database.CreateCommand("SELECT address, zonebaseaddress FROM tblpanel", TSite.DB))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        // If two panels share an address, the row read last sets the base.
                        mBaseAddress[Convert.ToInt32(dr["address"])] = Convert.ToInt32(dr["zonebaseaddress"]);
                    }
                }
            }

            // get a list of the real zone numbers and names
            mZoneNames = new System.Collections.Generic.Dictionary<int, string>();
            // Real zone is local number plus base minus one, so zone 3 on a panel with base 101
            // becomes 103. Grouping with MIN(name) keeps a single name where zones from several
            // panels map to the same real number.
            using (var cmd = Database.CreateCommand(@"SELECT (z.number + p.ZoneBaseAddress - 1) AS RealZone, MIN(z.name) as name
                  FROM tblZone z
                  INNER JOIN tblLoop l ON l.LoopID = z.LoopID
                  INNER JOIN tblPanel p ON p.PanelID = l.PanelID
                  GROUP BY (z.number + p.ZoneBaseAddress - 1)
                  ORDER BY (z.number + p.ZoneBaseAddress - 1)", TSite.DB))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    while (dr.Read())
                    {
                        mZoneNames[Convert.ToInt32(dr["RealZone"])] = Convert.ToString(dr["name"]);
                    }
                }
            }

            var rootNode = node;
            // The ORDER BY is required: the loop compares each row only with the previous one, so
            // unsorted rows would produce repeated panel and group elements.
            using (var cmd = Database.CreateCommand(@"SELECT p.PanelID as PanelID, p.Address as PanelAddress, zg.Number as ZoneGroupNo,
                         zgz.PanelAddress as TargetPanelAddress, zgz.ZoneNumber as TargetZoneNumber
                  FROM tblZoneGroupZones zgz
                  INNER JOIN tblZoneGroups zg ON zg.ZoneGroupID = zgz.ZoneGroupID
                  INNER JOIN tblPanel p ON p.PanelID = zg.PanelID
                  ORDER BY p.Address, zg.Number, zgz.PanelAddress,  zgz.ZoneNumber", TSite.DB))
            {
                using (var dr = cmd.ExecuteReader())
                {
                    XmlNode curPanelNode = null;
                    XmlNode curZoneGroupNode = null;
                    var curPanelAddress = 0;
                    var curGroupNo = 0;
                    while (dr.Read())
                    {
                        var panelID = Convert.ToInt32(dr["PanelID"]);
                        var panelAddress = Convert.ToInt32(dr["PanelAddress"]);
                        var groupNo = Convert.ToInt32(dr["ZoneGroupNo"]);
                        var targetPanelAddress = Convert.ToInt32(dr["TargetPanelAddress"]);
                        var targetZone = Convert.ToInt32(dr["TargetZoneNumber"]);

                        // create a new panel
                        if (curPanelNode == null || curPanelAddress != panelAddress)
                        {
                            curPanelNode = rootNode.AppendChild(node.OwnerDocument.CreateElement("panel"));
                            curPanelAddress = panelAddress;
                            // Clearing the group state makes a new panel start its own group
                            // element even if its first group number equals the previous panel's
                            // last.
                            curZoneGroupNode = null;
                            curGroupNo = 0;

                            curPanelNode.AppendChild(node.OwnerDocument.CreateElement("panelid")).AppendChild(node.OwnerDocument.CreateTextNode(panelID.ToString()));
                            curPanelNode.AppendChild(node.OwnerDocument.CreateElement("address")).AppendChild(node.OwnerDocument.CreateTextNode(panelAddress.ToString()));
                        }

                        if (curZoneGroupNode == null || curGroupNo != groupNo)
                        {
                            curZoneGroupNode = curPanelNode.AppendChild(node.OwnerDocument.CreateElement("group"));
                            curGroupNo = groupNo;

                            curZoneGroupNode.AppendChild(node.OwnerDocument.CreateElement("number")).AppendChild(node.OwnerDocument.CreateTextNode(groupNo.ToString()));
                        }

                        string panelNumber;
                        // Target panel address 0 is labelled as any panel.
                        if (targetPanelAddress == 0)
                            panelNumber = Resources.AnyPanel;
                        else
                            panelNumber = string.Format(Resources.PanelNumber, targetPanelAddress);

                        var realZone = targetZone;
                        // Address 0 or a panel missing from the base lookup leaves the zone number
                        // unconverted, e.g. target zone 5 on unknown panel 7 stays 5.
                        if (targetPanelAddress > 0 && mBaseAddress.ContainsKey(targetPanelAddress))
                            realZone = targetZone + mBaseAddress[targetPanelAddress] - 1;

                        string zoneNumber = string.Format(Resources.ZoneNumberVal, realZone);
                        // The name is added in brackets only when the real zone was found by the
                        // name query; otherwise the entry shows the bare number.
                        if (mZoneNames.ContainsKey(realZone))
                            zoneNumber = string.Format(Resources.TextBracketText, zoneNumber, mZoneNames[realZone]);

                        var child = curZoneGroupNode.AppendChild(node.OwnerDocument.CreateElement("entry"));
                        child.AppendChild(node.OwnerDocument.CreateElement("paneladdress")).AppendChild(node.OwnerDocument.CreateTextNode(panelNumber));
                        child.AppendChild(node.OwnerDocument.CreateElement("realzonenumber")).AppendChild(node.OwnerDocument.CreateTextNode(zoneNumber));
                    }
                }
            }
        }
    }
}
