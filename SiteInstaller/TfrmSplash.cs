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

        /// <summary>
        /// Paints the splash now: Program calls this before any message loop runs, and under Mono a
        /// window and its labels are drawn only from the message queue.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Application.DoEvents();
        }
    }
}
