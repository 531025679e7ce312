/*
 * Lists every device type derived from a chosen base for reports and choice tables. It finds the
 * implementors by reflection and builds a sample device from each type's DeviceID constant.
 * AddData writes one XML element per type, holding the id, the name and the root base type;
 * GetChoices returns the same types as an ID/Name table. The three closed subclasses fix the base
 * to all devices, fire devices or lighting devices.
 */
using System;
using System.Data;
using System.Xml;

using Lorletor.Reports;
using Lorletor.Utils;

namespace Lorletor.LoopDevices
{
    public abstract class DeviceDetails<Base> : XmlReportSource, XmlReportChoice
        where Base : Device
    {
        public void AddData(XmlNode node, string name, object dataSource)
        {
            foreach (Type type in Reflection.ImplementorsOf(new Type[] { typeof(Base) }))
            {
                XmlNode sub = node.AppendChild(node.OwnerDocument.CreateElement(name));
                // Each implementor must declare a DeviceID constant field; for a type without one,
                // GetField returns null and this line throws.
                byte desc = (byte)(type.GetField("DeviceID").GetRawConstantValue());
                Device data = Device.Create(desc, type.BaseType);
                // The id text is the TypeID of the built device, not the DeviceID constant read
                // above.
                sub.AppendChild(node.OwnerDocument.CreateElement("id")).AppendChild(node.OwnerDocument.CreateTextNode("" + data.TypeID));
                sub.AppendChild(node.OwnerDocument.CreateElement("name")).AppendChild(node.OwnerDocument.CreateTextNode(data.DeviceTypeName));
                Type base_type = type;
                // Climbs to the class directly below DeviceI. For example, a type under
                // LightingDeviceBitStates reports LightingDevice as its base type.
                while (base_type.BaseType != typeof(DeviceI))
                    base_type = base_type.BaseType;
                sub.AppendChild(node.OwnerDocument.CreateElement("basetype")).AppendChild(node.OwnerDocument.CreateTextNode(base_type.Name));
            }
        }

        public DataTable GetChoices()
        {
            DataTable table = new DataTable();

            table.Columns.Add("ID", typeof(byte));
            table.Columns.Add("Name", typeof(string));

            foreach (Type type in Reflection.ImplementorsOf(new Type[] { typeof(Base) }))
            {
                byte desc = (byte)(type.GetField("DeviceID").GetRawConstantValue());
                Device data = Device.Create(desc, typeof(Base));
                table.Rows.Add(data.TypeID, data.DeviceTypeName);
            }

            return table;
        }
    }

    public class AllDeviceDetails :DeviceDetails<DeviceI>{}
    public class FireDeviceDetails :DeviceDetails<FireDevice>{}
    public class LightingDeviceDetails : DeviceDetails<LightingDevice> { }
}
