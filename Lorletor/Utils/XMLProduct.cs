using System.Xml.Serialization;

using Lorletor.Utils.Properties;

namespace Lorletor.Utils {
	/// <summary>
	/// A catalogue entry: product code, name and the brands that may sell it.
	/// </summary>
	public class XMLProduct {
		[XmlAttribute]	public string ID = "";
		[XmlElement]	public string Name = "";

		[XmlAttribute]	public bool IsLorletor;
		[XmlAttribute]	public bool IsValvirix;
		[XmlAttribute]	public bool IsUltimate;
		[XmlAttribute]	public bool IsJSB;
		[XmlAttribute]	public bool IsMenvier;
		[XmlAttribute]	public bool IsGALDETRA;

		[XmlIgnore]
		public string IDAndFullName { get { return ID + ": " + Name; } }

		/// <summary>
		/// Placeholder entry shown when no product of the catalogue fits.
		/// </summary>
		public class NoProduct : XMLProduct {
			public NoProduct() {
				ID = Resources.NoProductCode;
				Name = Resources.NoProduct;
			}
		}
	}

	/// <summary>Brand marker interfaces: a panel implements the one of its maker.</summary>
	public interface ILorletor { }
	/// <summary>Valvirix panels take the Menvier loop and conventional products.</summary>
	public interface IValvirix : IMenvier { }
	public interface IUltimate { }
	public interface IJSB { }
	public interface IMenvier { }
}
