/*
 * Lists the report definitions found under the application's reports folder and builds report
 * files from them. AvailableReports reads each XML definition into a ReportConfiguration and names
 * it after its file. Build then resolves the data template and optional XSLT through the two Get
 * methods, using paths rooted at the entry assembly's directory and the folder settings. It
 * streams the result into the target file.
 */
using System.Xml;
using System.IO;
using System;
using Lorletor.Utils;
using System.Data;
using System.Xml.Xsl;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;

namespace Lorletor.Reports {
    public class ReportConfiguration
    {
        /// <summary>
        /// Uses ReportsDir as a search pattern under the application directory and takes the first
        /// matching folder. If no folder matches, indexing d[0] throws. Every *.xml file in that
        /// folder becomes one configuration, in the order GetFiles returns them.
        /// </summary>
        public static List<ReportConfiguration> AvailableReports()
        {
            DirectoryInfo[] d = new DirectoryInfo(appDir).GetDirectories(Properties.Settings.Default.ReportsDir);
            FileInfo[] files = d[0].GetFiles("*.xml");
            List<ReportConfiguration> configs = new List<ReportConfiguration>();

            foreach (FileInfo fi in files)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fi.FullName);
                Cultures.ResourceTranslate(doc.DocumentElement);

                ReportConfiguration conf = Reflection.CreateXmlObject<ReportConfiguration>(doc);
                // Name comes from the file, so "Sales.xml" yields "Sales", whatever the XML says.
                conf.Name = Path.GetFileNameWithoutExtension(fi.Name);
                configs.Add(conf);
            }
            return configs;
        }

        private string title;
        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
            }
        }
 
        public bool Open = true;
        public string DataTemplate;
        public string Transformation;
        public string ContentType;
        public string Extension;
        public string Description;
        public bool SaveAs;

        public string Name;

        [XmlArrayItem("Tag")]
        public List<string> Tags;

        #region Build
        /// <summary>
        /// Directory of the entry executable; all template and transformation paths are built from
        /// it.
        /// </summary>
        static string appDir = new FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName;
        public void Build(IDbConnection db, String filename, ReportDataTemplate.BindSource binder, object dataSource)
        {
            ReportDataTemplate dataTemplate = GetDataTemplate();
            XslCompiledTransform transform = GetTransformation();
            // The template and transform are loaded before this line, so a missing or broken file
            // fails before FileMode.Create truncates an existing output file.
            using (FileStream stream = new FileStream(filename, FileMode.Create))
            {
                dataTemplate.Build(db, transform, binder, stream, dataSource);
            }
        }
        public ReportDataTemplate GetDataTemplate()
        {
            // Format order is appDir, separator, ReportsDirData, separator, DataTemplate. With the
            // default setting and DataTemplate "Orders", the path ends in
            // Reports\DataTemplates\Orders.xml.
            string fileName =
                String.Format(
                "{0}{1}{3}{1}{2}.xml"
                , appDir, Path.DirectorySeparatorChar, DataTemplate,Properties.Settings.Default.ReportsDirData);
            return ReportDataTemplate.Load(fileName);
        }

        public XslCompiledTransform GetTransformation()
        {
             if( Transformation != null )
             {
                XslCompiledTransform transform = new XslCompiledTransform();
                XmlDocument doc = new XmlDocument();
                string fileName =
                    String.Format(
                    "{0}{1}{3}{1}{2}.xslt"
                    , appDir, Path.DirectorySeparatorChar, Transformation,Properties.Settings.Default.ReportsDirTrans);
                doc.Load(fileName);
                Cultures.ResourceTranslate(doc.DocumentElement);
                transform.Load(doc);
                return transform;
             }
             // A null transform tells ReportDataTemplate.Build to write the raw data XML
             // unchanged.
             return null;
        }
        #endregion
    }
}
