namespace Site_Installer
{
    partial class frmImageUpload
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmImageUpload));
            this.grpSource = new System.Windows.Forms.GroupBox();
            this.picSource = new System.Windows.Forms.PictureBox();
            this.grpPreview = new System.Windows.Forms.GroupBox();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.chkInvert = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkClearBG = new System.Windows.Forms.CheckBox();
            this.btnComSetup = new System.Windows.Forms.Button();
            this.grpSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSource)).BeginInit();
            this.grpPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSource
            // 
            resources.ApplyResources(this.grpSource, "grpSource");
            this.grpSource.Controls.Add(this.picSource);
            this.grpSource.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.grpSource.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpSource.Name = "grpSource";
            this.grpSource.TabStop = false;
            // 
            // picSource
            // 
            resources.ApplyResources(this.picSource, "picSource");
            this.picSource.Name = "picSource";
            this.picSource.TabStop = false;
            // 
            // grpPreview
            // 
            resources.ApplyResources(this.grpPreview, "grpPreview");
            this.grpPreview.Controls.Add(this.picPreview);
            this.grpPreview.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.grpPreview.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpPreview.Name = "grpPreview";
            this.grpPreview.TabStop = false;
            // 
            // picPreview
            // 
            resources.ApplyResources(this.picPreview, "picPreview");
            this.picPreview.Name = "picPreview";
            this.picPreview.TabStop = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.grpSource);
            this.flowLayoutPanel1.Controls.Add(this.grpPreview);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // btnBrowse
            // 
            this.btnBrowse.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.btnBrowse, "btnBrowse");
            this.btnBrowse.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnUpload
            // 
            this.btnUpload.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.btnUpload, "btnUpload");
            this.btnUpload.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // chkInvert
            // 
            resources.ApplyResources(this.chkInvert, "chkInvert");
            this.chkInvert.Checked = global::Site_Installer.Properties.Settings.Default.LogoInvert;
            this.chkInvert.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkInvert.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Site_Installer.Properties.Settings.Default, "LogoInvert", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkInvert.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkInvert.Name = "chkInvert";
            this.chkInvert.UseVisualStyleBackColor = true;
            this.chkInvert.CheckedChanged += new System.EventHandler(this.chkInvert_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkClearBG);
            this.panel1.Controls.Add(this.chkInvert);
            this.panel1.Controls.Add(this.btnComSetup);
            this.panel1.Controls.Add(this.btnBrowse);
            this.panel1.Controls.Add(this.btnUpload);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkClearBG
            // 
            resources.ApplyResources(this.chkClearBG, "chkClearBG");
            this.chkClearBG.Checked = global::Site_Installer.Properties.Settings.Default.LogoClearBG;
            this.chkClearBG.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkClearBG.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::Site_Installer.Properties.Settings.Default, "LogoClearBG", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkClearBG.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkClearBG.Name = "chkClearBG";
            this.chkClearBG.UseVisualStyleBackColor = true;
            this.chkClearBG.CheckedChanged += new System.EventHandler(this.chkClearBG_CheckedChanged);
            // 
            // btnComSetup
            // 
            this.btnComSetup.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.btnComSetup, "btnComSetup");
            this.btnComSetup.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btnComSetup.Name = "btnComSetup";
            this.btnComSetup.UseVisualStyleBackColor = true;
            this.btnComSetup.Click += new System.EventHandler(this.btnComSetup_Click);
            // 
            // frmImageUpload
            // 
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.panel1);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "frmImageUpload";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmImageUpload_FormClosed);
            this.grpSource.ResumeLayout(false);
            this.grpSource.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSource)).EndInit();
            this.grpPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Lorletor.Panel.ConfigTransfer.UK.ImageUploadDF6K imageUpload;
        private System.Windows.Forms.GroupBox grpSource;
        private System.Windows.Forms.PictureBox picSource;
        private System.Windows.Forms.GroupBox grpPreview;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.CheckBox chkInvert;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnComSetup;
        private System.Windows.Forms.CheckBox chkClearBG;
    }
}
