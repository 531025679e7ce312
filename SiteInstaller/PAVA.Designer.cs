namespace Site_Installer
{
    partial class PAVA
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PAVA
            // 
            this.Name = "PAVA";
            this.Text = "PA/VA outputs";
            this.ResumeLayout(false);

        }
    }
}
