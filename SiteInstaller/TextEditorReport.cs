/*
 * Builds a report for a TfrmTextMgr form. The object offers no named values (the indexer returns
 * null and AllKeys is empty) and ignores added parameters. SetData stores the form, and
 * GenerateReport hands that form to the report configuration's Build as its data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Lorletor.Reports;
using static Lorletor.Reports.ReportDataTemplate;

namespace Site_Installer
{
    public class TextEditorReport : BindSource
    {
        private TfrmTextMgr  mData;

        #region BindSource Members

        /// <summary>
        /// Returns null for every name, whatever the key.
        /// </summary>
        public object this[string name] { get { return null; } }

        public List<string> AllKeys
        {
            get { return new List<string>(); }
        }

        #endregion
        
        public TextEditorReport()
        {
        }

        public void SetData(TfrmTextMgr data)
        {
            mData = data;
        }

        public void GenerateReport(IWin32Window owner, ReportConfiguration r, string filename)
        {
            if ((owner == null) || (r == null))
            {
                // Only owner and r are checked. The filename may be null when a save dialog will
                // replace it.
                throw new ArgumentNullException();
            }

            if (r.SaveAs)
            {
                using (SaveFileDialog dlg = new SaveFileDialog())
                {
                    dlg.Filter = string.Format("{0}|*.{1}", r.ContentType, r.Extension);
                    dlg.Title = r.Title;

                    // If the dialog is cancelled, the method returns before Build runs, so nothing
                    // is written.
                    if (dlg.ShowDialog(owner) != DialogResult.OK)
                    {
                        return;
                    }
                    filename = dlg.FileName;
                }
            }
            // No database connection is supplied. This object and the stored form are passed
            // as-is, so mData is null unless SetData ran first.
            r.Build((IDbConnection)null, filename, this, mData);
        }

        public void AddParam(Parameter p)
        {
        }
    }
}
