/*
 * Adds five decimal XML elements for loop currents and voltages to XMLProduct; the voltages
 * default to 20 and 28, and the currents to 0.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Lorletor.Utils {
	public class XMLDeviceProduct : XMLProduct {
		[XmlElement]	public decimal LoopCurrentIdle;
		[XmlElement]	public decimal LoopCurrentAlarm;
		[XmlElement]	public decimal LoopCurrentLEDExtra;
		[XmlElement]	public decimal LoopVoltageLow = new decimal(20);
		[XmlElement]	public decimal LoopVoltageHigh = new decimal(28);
	}
}
