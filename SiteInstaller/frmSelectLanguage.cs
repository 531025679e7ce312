using System;
using System.Globalization;
using System.Windows.Forms;

using Lorletor.Utils;

namespace Site_Installer
{
    /// <summary>
    /// Lists the languages the program has resources for. OK stores the chosen culture name in
    /// Settings.Language, which Program.Main applies at the next start.
    /// </summary>
    public partial class frmSelectLanguage : Form
    {
        public frmSelectLanguage()
        {
            InitializeComponent();

            foreach (CultureInfo ci in Cultures.CulturesForEntryAssembly(true))
            {
                lstLanguage.Items.Add(ci);
                if (ci.Name == Properties.Settings.Default.Language)
                    lstLanguage.SelectedItem = ci;
            }
        }

        private void lstLanguage_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ((CultureInfo)e.ListItem).NativeName;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            CultureInfo ci = lstLanguage.SelectedItem as CultureInfo;
            if (ci == null)
                return;

            Properties.Settings.Default.Language = ci.Name;
            Properties.Settings.Default.Save();
            DialogResult = DialogResult.OK;
        }
    }
}
