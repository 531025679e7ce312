/*
 * Describes the loop-device product catalogue as XML-serialisable devices and accessories; it is
 * saved and loaded with XmlSerializer and renamed through NameTranslate. Each device stores three
 * alarm-current and decibel pairs, and on sounders SelectVolume copies one pair into
 * LoopCurrentAlarm and the unserialised SounderDB. DeviceType presents the first entry of the
 * DeviceTypes list as a single value.
 */
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;

using Lorletor.Utils;
using Lorletor.Panels.UK;

namespace Lorletor.LoopDevices
{
    public class XMLLoopDeviceProduct : XMLDeviceProduct
    {
        /// <summary>
        /// Each type is written as an ID element inside the DeviceTypes array element.
        /// </summary>
        [XmlArrayItem("ID")]
        public List<byte> DeviceTypes = new List<byte>();

        [XmlAttribute]
        public bool IsSounder;

        [XmlElement]
        public decimal LoopCurrentAlarmLow;
        [XmlElement]
        public decimal LoopCurrentAlarmMed;
        [XmlElement]
        public decimal LoopCurrentAlarmHigh;

        [XmlElement]
        public int DBLow;
        [XmlElement]
        public int DBMed;
        [XmlElement]
        public int DBHigh;

        [XmlIgnore]
        public byte DeviceType
        {
            // An empty list reads as 0, so a stored 0 cannot be told apart from having no type.
            get { return DeviceTypes.Count > 0 ? DeviceTypes[0] : (byte)0; }
            set
            {
                // Setting the value replaces only the first entry, or adds one to an empty list;
                // any later entries stay as they are.
                if (DeviceTypes.Count > 0)
                    DeviceTypes[0] = value;
                else
                    DeviceTypes.Add(value);
            }
        }

        /// <summary>
        /// Set only by SelectVolume, so it stays 0 after loading until a volume is chosen on a
        /// sounder.
        /// </summary>
        [XmlIgnore]
        public int SounderDB;

        public enum VOLUME
        {
            LOW = 0,
            MED = 1,
            HIGH = 2
        }

        public void SelectVolume(VOLUME volume)
        {
            // Non-sounders keep their current LoopCurrentAlarm and SounderDB unchanged.
            if (!IsSounder)
                return;

            // A cast value outside the three named members matches no case and leaves both fields
            // as they were.
            switch(volume)
            {
                case VOLUME.LOW:
                    LoopCurrentAlarm = LoopCurrentAlarmLow;
                    SounderDB = DBLow;
                    break;

                case VOLUME.MED:
                    LoopCurrentAlarm = LoopCurrentAlarmMed;
                    SounderDB = DBMed;
                    break;

                case VOLUME.HIGH:
                    LoopCurrentAlarm = LoopCurrentAlarmHigh;
                    SounderDB = DBHigh;
                    break;
            }
        }
    }

    public class XMLLoopAccessoryProduct : XMLProduct { }

    public class XMLLoopProducts
    {
        public List<XMLLoopDeviceProduct> Devices = new List<XMLLoopDeviceProduct>();
        public List<XMLLoopAccessoryProduct> Accessories = new List<XMLLoopAccessoryProduct>();

        // apply name-translation to all derived from XMLProduct name fields, that can be translated
        public void PerformTranslations()
        {
            foreach (XMLLoopDeviceProduct p in Devices)
                p.Name = NameTranslate.sTranlate(p.Name);
            foreach (XMLLoopAccessoryProduct p in Accessories)
                p.Name = NameTranslate.sTranlate(p.Name);
        }

        /// <summary>
        /// File.Create truncates any existing file before the catalogue is written.
        /// </summary>
        static public void sSave(string filename, XMLLoopProducts prods)
        {
            using (Stream s = File.Create(filename))
            {
                XmlSerializer ser = new XmlSerializer(typeof(XMLLoopProducts));
                ser.Serialize(s, prods);
            }
        }

        static public XMLLoopProducts sLoad(string filename)
        {
            using (Stream s = File.OpenRead(filename))
            {
                XmlSerializer ser = new XmlSerializer(typeof(XMLLoopProducts));
                // A missing file or malformed XML throws; the using block still closes the stream.
                return ser.Deserialize(s) as XMLLoopProducts;
            }
        }
    }
}
