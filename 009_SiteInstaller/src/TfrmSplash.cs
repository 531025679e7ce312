using System.Windows.Forms;

namespace Site_Installer
{
    /// <summary>
    /// Borderless window shown while the product catalogues load and the main window is built.
    /// </summary>
    public partial class TfrmSplash : Form
    {
        public TfrmSplash()
        {
            InitializeComponent();

            lblProduct.Text = Application.ProductName;
            lblVersion.Text = Properties.Resources.Version + " " + Application.ProductVersion;
        }
    }
}
