/*
 * Adds one XML element per PanelBase implementor to a report node. Each type's typeID constant is
 * read by reflection, a panel is created for that id, and its limits and flags are written as
 * child elements containing their ToString text.
 */
using System;
using System.Xml;
using Lorletor.Panels;


namespace Lorletor.Panels.UK {
	public class PanelDetails : Lorletor.Reports.XmlReportSource {
		public void AddData(XmlNode node, string name, object dataSource) {
			foreach (Type panel in Utils.Reflection.ImplementorsOf(new[] {typeof (PanelBase)})) {
				var newNode = node.AppendChild(node.OwnerDocument.CreateElement(name));
				// Every implementor must declare a public field named typeID; without one,
				// GetField yields null and this line throws.
				byte typeId = (byte) panel.GetField("typeID").GetRawConstantValue();
				var p = Utils.Reflection.CreateObjectFor<PanelBase, byte>("typeID", typeId);

				addVal(newNode, "PanelTypeID", p.TypeID);
				addVal(newNode, "Name", p.TypeName);
				addVal(newNode, "MaxLoops", p.MaxLoops);
				addVal(newNode, "MaxZones", p.MaxZones);
				addVal(newNode, "MaxDevices", p.MaxLoopDevices);
				addVal(newNode, "MaxPanels", p.MaxNetworkSize);
				addVal(newNode, "LightingPanel", p is LightingPanel);
				addVal(newNode, "RFPanel", p.IsRF);
				addVal(newNode, "SupportsIFC", p.SupportIFC);
				// Relays and NACs are written as fixed zeros.
				addVal(newNode, "Relays", 0);
				addVal(newNode, "NACs", 0);
				addVal(newNode, "PanelInputs", p.Inputs);
				if (p.SupportedDevices.Length > 0) {
					addVal(newNode, "DeviceType", p.DeviceType.Name);
				}
			}
		}
		/// <summary>
		/// Values go through ToString, so booleans appear as True or False.
		/// </summary>
		private static void addVal(XmlNode nod, string fieldName, object val) {
			nod.AppendChild(nod.OwnerDocument.CreateElement(fieldName))
				.AppendChild(nod.OwnerDocument.CreateTextNode(val.ToString()));
		}
	}
}
