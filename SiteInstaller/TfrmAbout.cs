using System.Windows.Forms;

namespace Site_Installer
{
    /// <summary>
    /// Help > About: the product, its version and, unless the licence is free, when it expires.
    /// </summary>
    public partial class TfrmAbout : Form
    {
        public TfrmAbout()
        {
            InitializeComponent();

            lblProduct.Text = Application.ProductName;
            lblVersion.Text = Properties.Resources.Version + " " + Application.ProductVersion;
            lblLicence.Visible = !TLicenseForm.TLicenseSecurity.IsLicenseFree;
            lblLicence.Text = Properties.Resources.LicenseExpires + " " + TLicenseForm.TLicenseSecurity.LastKnownExpireTime.ToLongDateString();
        }
    }
}
