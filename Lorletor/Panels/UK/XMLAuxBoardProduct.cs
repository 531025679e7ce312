/*
 * XML-serializable list of auxiliary board products, where each entry adds idle and alarm currents
 * as decimal elements to the base product fields. sSave and sLoad write and read the whole list
 * with XmlSerializer, and PerformTranslations rewrites each Name in place through NameTranslate.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using Lorletor.Utils;

namespace Lorletor.Panels.UK
{
    public class XMLAuxBoardProduct : XMLProduct
    {
        [XmlElement]
        public decimal CurrentIdle;
        [XmlElement]
        public decimal CurrentAlarm;
    }

    public class XMLAuxBoardProducts
    {
        public List<XMLAuxBoardProduct> AuxBoards = new List<XMLAuxBoardProduct>();
        /// <summary>
        /// A missing resource throws and stops the loop, leaving earlier boards already translated.
        /// </summary>
        public void PerformTranslations()
        {
            foreach (XMLAuxBoardProduct b in AuxBoards)
                b.Name = NameTranslate.sTranlate(b.Name);
        }

        /// <summary>
        /// File.Create overwrites any existing file with that name.
        /// </summary>
        public static void sSave(string filename, XMLAuxBoardProducts prods)
        {
            using (Stream stream = File.Create(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(XMLAuxBoardProducts));
                serializer.Serialize(stream, prods);
            }
        }

        public static XMLAuxBoardProducts sLoad(string filename)
        {
            using (Stream stream = File.OpenRead(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(XMLAuxBoardProducts));
                return serializer.Deserialize(stream) as XMLAuxBoardProducts;
            }
        }
    }
}
