/*
 * Lets the user pick an image file, previews it as processed by ImageUploadDF6K, and uploads it on
 * the serial port named in settings. The imageUpload field is shared by all handlers; it stays
 * null until a file is loaded, and Upload does nothing while it is null. The invert and
 * clear-background checkboxes write their state to settings and re-render the preview from the
 * current processor. The last used path and both options are persisted when the form closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
    public partial class frmImageUpload : Form
    {

        public frmImageUpload()
        {
            InitializeComponent();

            // If the remembered file is gone, the browse dialog opens at once; cancelling it
            // leaves imageUpload null.
            if (System.IO.File.Exists(Site_Installer.Properties.Settings.Default.LogoLastUsedPath))
            {
                loadImageFile(Site_Installer.Properties.Settings.Default.LogoLastUsedPath);
            }
            else
            {
                btnBrowse_Click(null, null);
            }

            // Setting Checked raises CheckedChanged only when the value actually changes.
            try
            {
                chkClearBG.Checked = Properties.Settings.Default.LogoClearBG;
            }
            catch { }

            try
            {
                chkInvert.Checked = Site_Installer.Properties.Settings.Default.LogoInvert;
            }
            catch { }
        }

        private void frmImageUpload_FormClosed(object sender, FormClosedEventArgs e)
        {
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// A new processor is built for every file, and both options are applied before
        /// ProcessedImage is read, so the preview matches the checkbox state.
        /// </summary>
        private void loadImageFile(string path)
        {
            picSource.ImageLocation = path;            
            imageUpload = new Lorletor.Panel.ConfigTransfer.UK.ImageUploadDF6K(path);
            imageUpload.ClearBackground = this.chkClearBG.Checked;
            imageUpload.InvertImage = this.chkInvert.Checked;
            picPreview.Image = imageUpload.ProcessedImage;
            // The path is stored in settings here but written to disk only by the Save call in the
            // closed handler.
            Site_Installer.Properties.Settings.Default.LogoLastUsedPath = this.picSource.ImageLocation;
        }


        private void btnBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Image files|*.jpg;*.jpeg;*.png;*.bmp;*.gif";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                loadImageFile(ofd.FileName);
            }
        }

        private void btnComSetup_Click(object sender, EventArgs e)
        {
            TfrmComSetup cfg = new TfrmComSetup();
            cfg.ShowDialog();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            // Without a loaded image there is nothing to send.
            if (imageUpload == null)
            {
                return;
            }
            // The port name is read from settings at the moment of the click.
            imageUpload.Upload(Properties.Settings.Default.SerialPort);
        }

        private void chkInvert_CheckedChanged(object sender, EventArgs e)
        {
            // Settings are updated first, and the processor then takes its value back from
            // settings, so both stay equal.
            Site_Installer.Properties.Settings.Default.LogoInvert = chkInvert.Checked;
            if (imageUpload != null)
            {
                imageUpload.InvertImage = Site_Installer.Properties.Settings.Default.LogoInvert;
                // Reading ProcessedImage again refreshes the preview with the new option.
                picPreview.Image = imageUpload.ProcessedImage;
            }
        }

        private void chkClearBG_CheckedChanged(object sender, EventArgs e)
        {
            // Follows the same order as the invert handler: update the setting, apply it, then
            // refresh the preview.
            Site_Installer.Properties.Settings.Default.LogoClearBG = chkClearBG.Checked;
            if (imageUpload != null)
            {
                imageUpload.ClearBackground = Site_Installer.Properties.Settings.Default.LogoClearBG;
                picPreview.Image = imageUpload.ProcessedImage;
            }
        }
    }
}
