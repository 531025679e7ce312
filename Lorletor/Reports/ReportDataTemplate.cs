/*
 * Describes how a report's data is gathered and written, as read from an XML template. Load
 * deserializes a template and follows its inherit reference, adding parent parameters and data
 * sources whose names the child lacks. LoadDataFromDB starts a document with a Report root. Each
 * data source appends one child element to it, either rows from a SQL query or nodes from a
 * reflected XmlReportSource. Build then saves that document or runs it through an XSLT, passing
 * every binder key as a stylesheet parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Lorletor.Utils;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.Serialization;
using System.IO;

namespace Lorletor.Reports
{
    public class ReportDataTemplate
    {
        /// <summary>inherit
        /// another dataTemplate that contains default behaviour
        /// </summary>
        [XmlAttribute("inherit")]
        public String inherit = null;

        /// <summary>
        /// The element name picks the subclass: Select runs SQL, Function calls a reflected source.
        /// List order is the order of elements under Report.
        /// </summary>
        [XmlArrayItem("Select", typeof(Select))]
        [XmlArrayItem("Function", typeof(Function))]
        public List<DataSource> Selects = new List<DataSource>();

        /// <summary>nonPrintingChars
        /// replace xml styled non-printing chars with an alternative, 
        /// Default is that they are removed
        /// </summary>
        [XmlAttribute("nonprintingchars")]
        public Cultures.NonPrintingCharAction nonPrintingChars;

        [XmlArrayItem("Fixed", typeof(Fixed))]
        [XmlArrayItem("Function", typeof(ChoiceFunction))]
        [XmlArrayItem("CheckBox", typeof(CheckBox))]
        [XmlArrayItem("DateTime", typeof(DateTimeParam))]
        [XmlArrayItem("SQL", typeof(SqlParameter))]
        public List<Parameter> Parameters = new List<Parameter>();

        public XmlDocument LoadDataFromDB(IDbConnection db, BindSource binder, Object dataSource)
        {
            XmlDocument doc = new XmlDocument();
            doc.AppendChild(doc.CreateElement("Report"));

            // Each source appends its own container element under the root, so document order
            // follows Selects.
            foreach (DataSource ds in Selects)
            {
                ds.AddTo(doc, db, binder, dataSource);
            }

            // Runs once after all sources are added, so it also covers text that came from the
            // database.
            Cultures.ResourceTranslate(doc.DocumentElement, nonPrintingChars);

            return doc;
        }

        public void Build(IDbConnection db, XslCompiledTransform trans, BindSource binder, Stream output, Object dataSource)
        {
            XmlDocument doc = LoadDataFromDB(db, binder, dataSource);
            if (trans == null)
            {
                doc.Save(output);
                return;
            }

            // Uses the stylesheet's own output settings, so its output method and encoding decide
            // how the file is written.
            XmlWriter w = XmlWriter.Create(output, trans.OutputSettings);
            XsltArgumentList args = new XsltArgumentList();
            // Each key becomes a parameter in the empty namespace, so a stylesheet can declare
            // xsl:param with the same name to receive binder[k].
            foreach (String k in binder.AllKeys)
            {
                args.AddParam(k, "", binder[k]);
            }

            trans.Transform(doc, args, w);

        }

        public abstract class Parameter
        {
            [XmlAttribute]
            public String name;
            [XmlAttribute]
            public String label;
        }

        #region Implementations of Parameter
        /// <summary>
        /// sql holds the element's text content; defaultValue comes from the default attribute.
        /// </summary>
        public class SqlParameter : Parameter
        {
            [XmlText()]
            public String sql;
            [XmlAttribute("default")]
            public String defaultValue;
        }

        public class DateTimeParam : Parameter
        {
            [XmlAttribute("default")]
            public String defaultValue;
        }

        public class CheckBox : Parameter
        {
            /// <summary>
            /// Read from the checked attribute; it is false when the attribute is absent.
            /// </summary>
            [XmlAttribute("checked")]
            public bool defaultValue;
        }

        public class ChoiceFunction : Parameter
        {
            [XmlAttribute("call")]
            public String call;
            [XmlAttribute("display")]
            public String display;
            [XmlAttribute("value")]
            public String value;
        }
        public class Fixed : Parameter
        {
            [XmlText()]
            public String value;
        }
        #endregion


        /// <summary>
        /// Name is the container element added under Report; Element is the name each record or
        /// item gets inside it.
        /// </summary>
        public abstract class DataSource
        {

            [XmlAttribute("name")]
            public String Name;

            [XmlAttribute("element")]
            public String Element;

            public abstract void AddTo(
                XmlDocument doc, 
                IDbConnection db, 
                BindSource binder, 
                Object dataSource);


        }

        public class Select : DataSource
        {
            [XmlAttribute("SQL")]
            public String SQL;

            /// <summary>
            /// Maps binder keys to an ordinal position; the bind number only sets the order in
            /// which parameters are added.
            /// </summary>
            public Bind[] Binds;
            public class Bind
            {
                [XmlAttribute("name")]
                public String name;
                [XmlAttribute("bind")]
                public int bind;
                public static int Sort(Bind a, Bind b)
                {
                    return Comparer<int>.Default.Compare(a.bind, b.bind);
                }
            }

            public override void AddTo(
                XmlDocument doc, 
                IDbConnection db, 
                BindSource binder, 
                Object dataSource)
            {
                using (IDbCommand cmd = db.CreateCommand())
                {
                    cmd.CommandText = SQL;
                    if (Binds != null)
                    {
                        // Sorts Binds in place by ascending bind number, so binds declared 2 then
                        // 1 are added as 1 then 2. That order matters where the provider matches
                        // parameters by position.
                        Array.Sort<Bind>(Binds, Bind.Sort);
                        foreach (Bind b in Binds)
                        {
                            // The value is looked up in the binder by the bind's name.
                            cmd.AddParameter(b.name, binder[b.name]);
                        }
                    }
                    AddCommand(doc, cmd, Name, Element);
                }

            }
        }

        public class Function : DataSource
        {
            [XmlAttribute("call")]
            public String Call;

            public override void AddTo(
                XmlDocument doc, 
                IDbConnection db, 
                BindSource binder, 
                Object dataSource)
            {
                // Call names the XmlReportSource type to instantiate; db and binder are not passed
                // to it, only dataSource.
                XmlReportSource src = Lorletor.Utils.Reflection.CreateObject<XmlReportSource>(Call);
                XmlNode node = doc.DocumentElement.AppendChild(doc.CreateElement(Name));
                src.AddData(node, Element, dataSource);
            }

        }

        /// <summary>
        /// Produces recordsName with one recordName child per row and one child per column, named
        /// after the column. Column names must therefore be valid XML element names.
        /// </summary>
        public static void AddCommand(XmlDocument doc, IDbCommand cmd, String recordsName, String recordName)
        {
            XmlNode records = doc.DocumentElement.AppendChild(doc.CreateElement(recordsName));
            using (IDataReader dr = cmd.ExecuteReader())
            {
                while (dr.Read())
                {
                    XmlNode record = records.AppendChild(doc.CreateElement(recordName));
                    for (int col = 0; col < dr.FieldCount; col++)
                    {
                        XmlNode field = record.AppendChild(doc.CreateElement(dr.GetName(col)));
                        // A DBNull value becomes an empty string here, giving an empty field
                        // element.
                        String v = dr[col].ToString();
                        // Only values starting with "<" are tried as XML; anything else is stored
                        // as text.
                        if (v.StartsWith("<"))
                        {
                            try
                            {
                                // keep well-formed XML but make sure it doesn't have xmlns attributes
                                XmlDocument xml = new XmlDocument();
                                // A null resolver stops the parse from fetching external DTDs or
                                // entities.
                                xml.XmlResolver = null;
                                xml.LoadXml(v);
                                xml.DocumentElement.RemoveAttribute("xmlns:xsi");
                                xml.DocumentElement.RemoveAttribute("xmlns:xsd");
                                xml.Prefix = "";
                                // Imports the parsed element deeply, so a value "<a>1</a>" in
                                // column Notes yields <Notes><a>1</a></Notes>. The continue skips
                                // the text fallback.
                                field.AppendChild(doc.ImportNode(xml.DocumentElement, true));
                                continue;
                            }
                            catch 
                            {
                                // just keep as text if it's not!
                            }
                        }
                        // Reached for plain values and for values that begin with "<" but fail to
                        // parse, such as "<5 units", which is kept as text.
                        field.AppendChild(doc.CreateTextNode(v));
                    }
                }
            }
        }

        /// <summary>
        /// Supplies parameter values by name: the indexer feeds SQL binds and AllKeys drives the
        /// XSLT arguments.
        /// </summary>
        public interface BindSource
        {
            object this[String name] { get; }
            List<String> AllKeys { get; }
            void AddParam(Parameter p);
        }


        public static ReportDataTemplate Load(String path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            // Have XLang attributes translated into XLang "tables" so the XMLSerializer can easily understand them
            Cultures.ResourceTranslate(doc.DocumentElement);

            ReportDataTemplate template =
                Lorletor.Utils.Reflection.CreateXmlObject<ReportDataTemplate>(doc);
            
            if (template.inherit != null)
            {
                // Recursive, so a parent's own inherit is merged into the parent before its items
                // reach this template.
                ReportDataTemplate parent = ReportDataTemplate.Load(Path.GetDirectoryName(path) + Path.DirectorySeparatorChar + template.inherit + ".xml");
                // Child entries override parent entries with the same name. Child {a} plus parent
                // {a, b} gives {a, b}, with a from the child and b from the parent appended after.
                foreach (Parameter p in parent.Parameters)
                {
                    bool found = false;
                    foreach (Parameter p2 in template.Parameters)
                    {
                        if (p2.name == p.name)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        template.Parameters.Add(p);
                    }
                }


                // Same rule for data sources: a parent source is added only if no source with its
                // Name exists yet, and it goes after the child's own sources.
                foreach (DataSource src in parent.Selects)
                {
                    bool found = false;
                    foreach (DataSource src2 in template.Selects)
                    {
                        if (src2.Name == src.Name)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                    {
                        template.Selects.Add(src);
                    }
                }

            }
        

            
            return template;
        }

    }

    /// <summary>
    /// Returns a table of choices.
    /// </summary>
    public interface XmlReportChoice
    {
        System.Data.DataTable GetChoices();
    }
    /// <summary>
    /// Implemented by the types named in a Function source's call attribute. AddData receives the
    /// container node, the item element name and the caller's data source.
    /// </summary>
    public interface XmlReportSource
    {
        void AddData(XmlNode node, String name, object dataSource);
    }

}
