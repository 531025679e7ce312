/*
 * Describes a catalogue of panel products that XmlSerializer saves to and loads from an XML file.
 * Each XMLPanelProduct adds to XMLProduct a panel model ID, idle and alarm currents and a battery
 * capacity, and PanelBase.Products picks a model's entries from XMLPanelProducts.Panels by
 * PanelTypeID.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;
using Lorletor.Utils;

namespace Lorletor.Panels.UK
{
    public class XMLPanelProduct : XMLProduct
    {
        /// <summary>
        /// The panel model (PanelBase.TypeID) this product is sold as.
        /// </summary>
        [XmlAttribute]
        public byte PanelTypeID;
        [XmlElement]
        public decimal CurrentIdle;
        [XmlElement]
        public decimal CurrentAlarm;
        [XmlElement]
        public decimal BatteryAH;

        public override string ToString()
        {
            return IDAndFullName;
        }
    }

    public class XMLPanelProducts
    {
        public List<XMLPanelProduct> Panels = new List<XMLPanelProduct>();

        /// <summary>
        /// Overwrites each product's Name in place with the result of NameTranslate.sTranlate, so
        /// calling it again passes the translated names back through.
        /// </summary>
        public void PerformTranslations()
        {
            foreach (XMLPanelProduct p in Panels)
                p.Name = NameTranslate.sTranlate(p.Name);
        }

        /// <summary>
        /// File.Create replaces any existing file, and the using block closes the stream even if
        /// serialization throws.
        /// </summary>
        public static void sSave(string filename, XMLPanelProducts prods)
        {
            using (Stream stream = File.Create(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(XMLPanelProducts));
                serializer.Serialize(stream, prods);
            }
        }

        public static XMLPanelProducts sLoad(string filename)
        {
            using (Stream stream = File.OpenRead(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(XMLPanelProducts));
                return serializer.Deserialize(stream) as XMLPanelProducts;
            }
        }
    }
}
