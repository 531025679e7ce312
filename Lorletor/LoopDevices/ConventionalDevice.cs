/*
 * Holds the conventional product catalogue as XML-serialisable lists of devices and accessories,
 * and reads it from or writes it to a file with XmlSerializer. After loading, PerformTranslations
 * can rewrite each product name in place through NameTranslate.
 */
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

using Lorletor.Utils;
using Lorletor.Panels.UK;

namespace Lorletor.LoopDevices
{
    public class XMLConventionalDeviceProduct : XMLDeviceProduct
    {
        /// <summary>
        /// Written as an attribute on the device element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public bool IsSounder;
    }

    public class XMLConventionalAccessoryProduct : XMLProduct { }

    public class XMLConventionalProducts
    {
        /// <summary>
        /// Both lists start empty, so a new catalogue can be translated or saved without null
        /// checks.
        /// </summary>
        public List<XMLConventionalDeviceProduct> Devices = new List<XMLConventionalDeviceProduct>();
        public List<XMLConventionalAccessoryProduct> Accessories = new List<XMLConventionalAccessoryProduct>();

        // apply name-translation to all derived from XMLProduct name fields, that can be translated
        public void PerformTranslations()
        {
            foreach (XMLConventionalDeviceProduct p in Devices)
                p.Name = NameTranslate.sTranlate(p.Name);
            foreach (XMLConventionalAccessoryProduct p in Accessories)
                p.Name = NameTranslate.sTranlate(p.Name);
        }

        static public void sSave(string filename, XMLConventionalProducts prods)
        {
            // File.Create overwrites any existing file, and the using block closes the stream even
            // if serialisation throws.
            using (Stream s = File.Create(filename))
            {
                XmlSerializer ser = new XmlSerializer(typeof(XMLConventionalProducts));
                ser.Serialize(s, prods);
            }
        }

        static public XMLConventionalProducts sLoad(string filename)
        {
            // A missing file or malformed XML throws here or in Deserialize; either way, the
            // stream is closed on the way out.
            using (Stream s = File.OpenRead(filename))
            {
                XmlSerializer ser = new XmlSerializer(typeof(XMLConventionalProducts));
                return ser.Deserialize(s) as XMLConventionalProducts;
            }
        }
    }
}
