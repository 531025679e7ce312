/*
 * Holds a site name and its panels, and reads or writes the whole tree of panels, loops and
 * devices as XML through XmlSerializer. Clone copies each panel through Panel.Clone, so the copy
 * shares no panel with the source. Equals compares the site name and the panel lists.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using Lorletor.Utils;

namespace Lorletor.LoopCalculator
{
    public class Calc
    {        
        public string SiteName = "";

        public List<Panel> Panels = new List<Panel>();

        #region Equals/GetHashCode

        public override bool Equals(object obj)
        {
            Calc Calc = obj as Calc;
            if (Calc == null)
                return false;

            return (SiteName.Equals(Calc.SiteName) &&
                    Collections.AllEquals<Panel>(Panels, Calc.Panels));
        }

        public override int GetHashCode()
        {
            int hash = base.GetHashCode();

            hash ^= SiteName.GetHashCode();
            // The list adds its own hash, not a hash of the panels in it.
            hash ^= Panels.GetHashCode();

            return hash;
        }

        #endregion

        #region ICloneable Members

        public object Clone()
        {
            Calc C = new Calc();
            C.SiteName = SiteName;
            foreach (Panel p in Panels)
                C.Panels.Add(p.Clone() as Panel);
            return C;
        }
        #endregion

        #region Load/Save

        /// <summary>
        /// Opens the file for reading and deserializes a Calc from it. Both the stream and the
        /// reader are disposed when the method returns.
        /// </summary>
        public static Calc sLoad(string file)
        {
            using (Stream s = File.OpenRead(file))
            {
                XmlReaderSettings readerSettings = new XmlReaderSettings();
                // With DTDs prohibited and no resolver, a document carrying a DTD throws
                // XmlException instead of being parsed, and no outside resource is fetched.
                readerSettings.DtdProcessing = DtdProcessing.Prohibit;
                readerSettings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(s, readerSettings))
                {
                    XmlSerializer XMLs;
                    XMLs = new XmlSerializer(typeof(Calc));
                    Calc Project = XMLs.Deserialize(reader) as Calc;

                    return Project;
                }
            }
        }

        public static void sSave(string file, Calc settings)
        {
            // FileMode.Create overwrites an existing file, so a save replaces the whole previous
            // content.
            using (FileStream fs = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer x = new XmlSerializer(typeof(Calc));
                x.Serialize(fs, settings);
            }
        }
        #endregion
    }
}
