/*
 * Lets the user pick a report configuration, fill in its parameters and write the report to a
 * file. When the form is shown, TfrmReport_Shown loads the report list, filtered by the
 * constructor's tag if one was given. Choosing a report makes cbxRepStyle_SelectedIndexChanged
 * rebuild pnlParams with one GroupBox per parameter via AddParam and addParamControl. The form is
 * also the BindSource: its indexer and AllKeys read the values back out of those controls.
 * butReport_Click then builds either a loop calculation report from PnlLoopCalc.LastShownLoopCalc
 * or the configuration's own report, and may open the result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Lorletor.Reports;
using static Lorletor.Reports.ReportDataTemplate;

using Lorletor.Utils;
using Site_Installer.LoopCalc;
using Site_Installer.Properties;
using Lorletor.LoopCalculator;
using static Lorletor.LoopCalculator.CalcResultXML;

namespace Site_Installer
{
    public partial class TfrmReport : Form, BindSource
    {		
        /// <summary>
        /// Predicate object for List.FindAll that keeps configurations whose Tags contain the given
        /// tag; a configuration with null Tags never matches.
        /// </summary>
        private class TaggedWith
        {
            public readonly string Tag;
            public TaggedWith(string tag)
            { this.Tag = tag; }

            public bool IsIt(ReportConfiguration rc)
            { return rc.Tags != null && rc.Tags.Contains(this.Tag); }
        }
        
        /// <summary>
        /// Null when the parameterless constructor was used, in which case every available report
        /// is offered.
        /// </summary>
        private string tag;

        /// <summary>
        /// Looks up a parameter control by name, relying on every child of pnlParams being a
        /// GroupBox from addParamControl; the first match wins and an unknown name gives null.
        /// </summary>
        public object this[string name]
        {
            get
            {
                foreach (GroupBox g in pnlParams.Controls) foreach (Control c in g.Controls)
                    if (c.Name == name)
                    {
                        if (c is System.Windows.Forms.ComboBox) return (c as System.Windows.Forms.ComboBox).SelectedValue;
                        if (c is System.Windows.Forms.Label) return c.Text;
                        // Check boxes are reported as the integers 1 or 0, not as booleans.
                        if (c is System.Windows.Forms.CheckBox) return (c as System.Windows.Forms.CheckBox).Checked ? 1 : 0;
                    }
                return null;
            }
        }
	
       	/// <summary>
       	/// Names of all parameter controls, in pnlParams collection order, including those in
       	/// hidden groups for parameters without a label.
       	/// </summary>
       	public List<string> AllKeys
        {
            get
            {
                List<string> keys = new List<string>();
                foreach (GroupBox g in pnlParams.Controls)
                    foreach (Control c in g.Controls) keys.Add(c.Name);
                return keys;
            }
        }

        /// <summary>
        /// Preset parameter values keyed by parameter name; they are read only while controls are
        /// built, so entries added later do not change controls that already exist.
        /// </summary>
        public Dictionary<string, object> FixedVariables = new Dictionary<string, object>();

        public TfrmReport()
        {
            InitializeComponent();
        }
        public TfrmReport(string tag)
        {
            InitializeComponent();
            this.tag = tag;
        }

        /// <summary>
        /// Creates the input control for one report parameter, using a FixedVariables entry as its
        /// starting value when present; parameter kinds not handled here get no control.
        /// </summary>
        public void AddParam(Parameter p)
        {
            object v = FixedVariables.ContainsKey(p.name) ? FixedVariables[p.name] : null;
            if (p is Lorletor.Reports.ReportDataTemplate.CheckBox)
            {
                Lorletor.Reports.ReportDataTemplate.CheckBox c = p as Lorletor.Reports.ReportDataTemplate.CheckBox;
                System.Windows.Forms.CheckBox cb = new System.Windows.Forms.CheckBox();
                cb.Name = c.name;
                cb.Checked = v != null ? Convert.ToBoolean(v) : c.defaultValue;
                cb.CheckAlign = ContentAlignment.MiddleCenter;
                addParamControl(cb, p);
            }
            else if (p is ChoiceFunction)
            {
                ChoiceFunction csql = p as ChoiceFunction;
                System.Windows.Forms.ComboBox sc = new System.Windows.Forms.ComboBox();
                sc.Name = csql.name;
                // Instantiates the object named by call and binds its choices, with display and
                // value members named by the parameter.
                XmlReportChoice cx = Reflection.CreateObject<XmlReportChoice>(csql.call);
                sc.DataSource = cx.GetChoices();
                sc.DisplayMember = csql.display;
                sc.ValueMember = csql.value;
                sc.DropDownStyle = ComboBoxStyle.DropDownList;
                addParamControl(sc, p);
                // The preset value is selected only after the combo is placed in the panel, so the
                // bound list exists when SelectedValue is matched.
                if (v != null) sc.SelectedValue = v;
            }
            else if (p is SqlParameter)
            {
                SqlParameter csql = p as SqlParameter;
                System.Windows.Forms.ComboBox sc = new System.Windows.Forms.ComboBox();
                sc.Name = csql.name;
                // The query's first column becomes the stored value and its second the shown text,
                // so the SQL must return at least two columns.
                using (IDbCommand cmd = Database.CreateCommand(csql.sql, TSite.DB))
                {
                    DataTable dt = new DataTable();
                    IDataReader dr = cmd.ExecuteReader();
                    sc.ValueMember = dr.GetName(0);
                    sc.DisplayMember = dr.GetName(1);
                    dt.Load(dr);
                    sc.DataSource = dt;
                    sc.DropDownStyle = ComboBoxStyle.DropDownList;
                }
                addParamControl(sc, p);
                if (v != null) sc.SelectedValue = v;
            }
            else if (p is Fixed)
            {
                Fixed f = p as Fixed;
                System.Windows.Forms.Label fl = new System.Windows.Forms.Label();
                fl.Name = f.name;
                fl.Text = f.value;
                addParamControl(fl, p);            
            }
        }

        /// <summary>
        /// Wraps the control in a 50-pixel GroupBox docked to the top of pnlParams; a null label
        /// hides the group, but the control remains visible to the indexer and AllKeys.
        /// </summary>
        private void addParamControl(Control c, Parameter p)
        {

            GroupBox g = new GroupBox();
            g.Visible = (p.label != null);
            g.Text = p.label;
            g.Dock = DockStyle.Top;
            g.Height = 50;
            g.Controls.Add(c);

            c.Dock = DockStyle.Fill;

            //disable fixed controlls
            if (FixedVariables.ContainsKey(p.name)) c.Enabled = false;
            
            pnlParams.Controls.Add(g);
        }

        /// <summary>
        /// Because butReport has DialogResult OK, the form closes after this handler returns.
        /// </summary>
        private void butReport_Click(object sender, EventArgs e)
        {
            ReportConfiguration r = cbxRepStyle.SelectedItem as ReportConfiguration;
            if (r != null)
            {
                // Default output sits beside the executable, e.g. an Extension of "pdf" turns
                // C:\App\Site Installer.exe into C:\App\Site Installer.pdf.
                string file = System.IO.Path.ChangeExtension(Application.ExecutablePath, r.Extension);

                //the Loop Calc report is built from the last shown Calculator Panel
                if (r.Name.Equals("LoopCalculated", StringComparison.InvariantCultureIgnoreCase))
                {
                    // Checked again here because the last shown calculator panel may have changed
                    // since the list was built.
                    if (PnlLoopCalc.LastShownLoopCalc == null || !PnlLoopCalc.LastShownLoopCalc.ValidForReport)
                    {
                        MessageBox.Show(this, Resources.ReportCreateFail, Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    LoopCalcReport report = new LoopCalcReport();
                    SiteData loopSite = new SiteData();

                    loopSite.SiteName = PnlLoopCalc.LastShownLoopCalc.SiteName;
                    loopSite.SiteAddress1 = PnlLoopCalc.LastShownLoopCalc.SiteAddress1;
                    loopSite.SiteAddress2 = PnlLoopCalc.LastShownLoopCalc.SiteAddress2;
                    loopSite.SiteAddress3 = PnlLoopCalc.LastShownLoopCalc.SiteAddress3;
                    loopSite.SitePostCode = PnlLoopCalc.LastShownLoopCalc.SitePostCode;
                    loopSite.SiteText = PnlLoopCalc.LastShownLoopCalc.SiteText;
                    loopSite.SiteTel = PnlLoopCalc.LastShownLoopCalc.SiteTel;
                    loopSite.SiteFax = PnlLoopCalc.LastShownLoopCalc.SiteFax;
                    loopSite.SiteEmail = PnlLoopCalc.LastShownLoopCalc.SiteEmail;
                    loopSite.SiteComments = PnlLoopCalc.LastShownLoopCalc.SiteComments;

                    report.SetSite(loopSite);
                    report.AddPanel(PnlLoopCalc.LastShownLoopCalc.PanelBase, PnlLoopCalc.LastShownLoopCalc.PanelType, PnlLoopCalc.LastShownLoopCalc.PanelName, PnlLoopCalc.LastShownLoopCalc.PanelStats, PnlLoopCalc.LastShownLoopCalc.LoopStats);
                    report.GenerateReport(this, r, file);
                }
                else
                {
                    if (r.SaveAs)
                    {
                        using (SaveFileDialog sfd = new SaveFileDialog())
                        {
                            // For example, ContentType "PDF document" and Extension "pdf" give the
                            // filter "PDF document|*.pdf"; cancelling the dialog builds nothing.
                            sfd.Filter = string.Format("{0}|*.{1}", r.ContentType, r.Extension);
                            sfd.Title = r.Title;
                            if (sfd.ShowDialog() != DialogResult.OK) return;
                            file = sfd.FileName;
                        }
                    }
                    // This form is passed as the BindSource argument, which is what exposes the
                    // parameter controls' values through the indexer.
                    r.Build(TSite.DB, file, this, TSite.DB);
                }
                    
                // Runs for both report paths, handing the output file to Utility.Exec.
                if (r.Open) Utility.Exec(file, "");
            }
        }

        private void cbxRepStyle_SelectedIndexChanged(object sender, EventArgs e)
        {
            ReportConfiguration r = cbxRepStyle.SelectedItem as ReportConfiguration;
            // Replaces the description and rebuilds the parameter controls from scratch for the
            // newly chosen report.
            lblReportDescripton.Text = r.Description;
            pnlParams.Controls.Clear();
            foreach (Parameter p in r.GetDataTemplate().Parameters) AddParam(p);
        }

        private void TfrmReport_Shown(object sender, EventArgs e)
        {
            List<ReportConfiguration> rs;
            // Works on a fresh list from AvailableReports, so removals below affect only this
            // form's choices.
            if (tag == null) rs = ReportConfiguration.AvailableReports();
            else rs = ReportConfiguration.AvailableReports().FindAll(new TaggedWith(tag).IsIt);

            // After RemoveAt the index is stepped back so the item that slid into place is checked
            // too; with [A, TextEditor, B], removing at 1 sets i to 0 and the loop then checks B
            // at 1.
            for (int i = 0; i < rs.Count; i++)
            {
                if (rs[i].Name.Equals("TextEditor", StringComparison.InvariantCultureIgnoreCase))
                {
                    rs.RemoveAt(i);
                    i--;
                }
                else if (rs[i].Name.Equals("LoopCalculated", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The loop calculation report is offered only while a calculator panel valid
                    // for reporting exists.
                    if (PnlLoopCalc.LastShownLoopCalc == null || !PnlLoopCalc.LastShownLoopCalc.ValidForReport)
                    {
                        rs.RemoveAt(i);
                        i--;
                    }
                }
            }
            cbxRepStyle.DataSource = rs;

            // Selecting the first report shows its description and parameters through the
            // selection handler; with an empty list nothing is selected and the panel stays empty.
            if (cbxRepStyle.Items.Count > 0) 
                cbxRepStyle.SelectedIndex = 0;
        }
    }
}
