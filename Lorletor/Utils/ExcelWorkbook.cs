/*
 * Models a spreadsheet workbook as XmlSerializer-mapped classes: the workbook holds styles and
 * worksheets, each worksheet holds a table of columns and rows, and each row holds a list of cells
 * with typed data. Attributes are written qualified in the spreadsheet namespace, and the prefixes
 * the constructor registers are emitted on the root element. Indexers reach a cell by row index y
 * and by position x in that row's cell list. GetStyle resolves a cell's formatting through its own
 * style ID or its row's.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Lorletor.Utils {
	[XmlRoot(ElementName="Workbook")]
	public class ExcelWorkbook {
		/// <summary>
		/// XmlNamespaceDeclarations makes the serializer write these prefix mappings onto the
		/// Workbook element.
		/// </summary>
		[XmlNamespaceDeclarations]public XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
		public ExcelWorkbook() {
			xsn.Add("", "urn:schemas-microsoft-com:office:spreadsheet");
			xsn.Add("o", "urn:schemas-microsoft-com:office");
			xsn.Add("x", "urn:schemas-microsoft-com:office:excel");
			xsn.Add("ss", "urn:schemas-microsoft-com:office:spreadsheet");
			xsn.Add("html", "http://www.w3.org/TR/REC-html40");
		}

		/// <summary>
		/// x indexes the row's Cells list directly, so a row with fewer cells throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public Cell this[int sheet, int x, int y] {
			get { return Sheets[sheet].table.Rows[y].Cells[x]; }
		}

		public List<Style> Styles = new List<Style>();
		/// <summary>
		/// Uses the cell's StyleID, else the row's, then searches Styles in order for a matching
		/// ID; it returns null when nothing matches, and when both IDs are null a Style whose ID is
		/// also null will match.
		/// </summary>
		public Style GetStyle(int sheet, int x, int y) {
			string style = this[sheet, x, y].StyleID;
			if (style == null)
				style = Sheets[sheet].table.Rows[y].StyleID;
			foreach (var o in Styles)
				if (o.ID == style)
					return o;
			return null;
		}

		public class Style {
			[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]public string ID;

			public class Font {
				[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]public int Bold;
				/// <summary>
				/// Size stays 12 when a Font element carries no Size attribute, since the
				/// initializer runs before deserialization fills the fields.
				/// </summary>
				[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]public int Size = 12;
			}
			[XmlElement("Font", typeof(Font))]
			public Font font;

			public class Interior {
				[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]public string Color;
				[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]public string Pattern;
			}
			[XmlElement("Interior", typeof(Interior))]
			public Interior interior;

			public class Alignment {
				[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]public string Horizontal = "Left";
				[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]public string Vertical = "Bottom";
			}
			[XmlElement("Alignment", typeof(Alignment))]
			public Alignment alignment;
		}

		[XmlElement("Worksheet", typeof(Worksheet))]
		public List<Worksheet> Sheets = new List<Worksheet>();

		public class Cell {
			[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]	public string StyleID;

			public class Data {
				[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]	public string Type = "String";
				[XmlText]	public string value = "";
			}
			[XmlElement("Data", typeof(Data))]
			public Data data = new Data();
			/// <summary>
			/// Setting a string stores its runtime type name, "String", as the data type; setting
			/// null clears the text but keeps the previous type.
			/// </summary>
			[XmlIgnore] public string Value {
				get { return data.value; }
				set { data.value = value; if (value != null) data.Type = value.GetType().Name; }
			}
			/// <summary>
			/// Reading parses the text as an int, so non-integer data such as "1.5" throws
			/// FormatException; writing 42 stores "42" with type "Number".
			/// </summary>
			[XmlIgnore] public int ValueAsNumber {
				get { return int.Parse(data.value); }
				set { data.value = value.ToString(); data.Type = "Number"; }
			}
		}

		public class Column {
			[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]	public string StyleID;
			/// <summary>
			/// AutoFitWidth is carried through this string property so that a null value leaves the
			/// attribute out, while "1" reads back as 1.
			/// </summary>
			[XmlAttribute("AutoFitWidth",Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]	public String _autofitwidth {
				get { return AutoFitWidth==null?null:AutoFitWidth.ToString();}
				set { AutoFitWidth = value==null?(int?)null:int.Parse(value); }
			}
			[XmlIgnore]public int? AutoFitWidth;

			[XmlAttribute("Width", Namespace = "urn:schemas-microsoft-com:office:spreadsheet", Form = System.Xml.Schema.XmlSchemaForm.Qualified)]
			public string _width {
				get { return Width == null ? null : Width.Value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
				// The width is written and read with the invariant culture, so the file reads
				// the same on every culture.
				set { Width = value == null ? (decimal?)null : decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture); }
			}
			[XmlIgnore]
			public decimal? Width;
		}

		public class Row {
			[XmlAttribute(Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]	public string StyleID;
			[XmlElement("Cell", typeof(Cell))]
			public List<Cell> Cells = new List<Cell>();
		}

		public class Table {
			public Cell this[int x, int y] {
				get { return Rows[y].Cells[x]; }
			}

			[XmlElement("Column", typeof(Column))]
			public List<Column> Columns = new List<Column>();
			[XmlElement("Row", typeof(Row))]
			public List<Row> Rows = new List<Row>();
		}

		public class Worksheet {
			[XmlAttribute("Name", Namespace = "urn:schemas-microsoft-com:office:spreadsheet",Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
			public string Name;
			[XmlElement("Table", typeof(Table))]
			public Table table;
			public Cell this[int x, int y] {
				get { return table.Rows[y].Cells[x]; }
			}
		}
	}
}
