namespace Site_Installer
{
    partial class TfrmReport
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TfrmReport));
            this.grpChoice = new System.Windows.Forms.GroupBox();
            this.cbxRepStyle = new System.Windows.Forms.ComboBox();
            this.tabButtons = new System.Windows.Forms.TableLayoutPanel();
            this.butCancel = new System.Windows.Forms.Button();
            this.butReport = new System.Windows.Forms.Button();
            this.pnlParams = new System.Windows.Forms.Panel();
            this.lblReportDescripton = new System.Windows.Forms.Label();
            this.grpChoice.SuspendLayout();
            this.tabButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpChoice
            // 
            this.grpChoice.Controls.Add(this.cbxRepStyle);
            this.grpChoice.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.grpChoice, "grpChoice");
            this.grpChoice.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpChoice.Name = "grpChoice";
            this.grpChoice.TabStop = false;
            // 
            // cbxRepStyle
            // 
            this.cbxRepStyle.DisplayMember = "Title";
            resources.ApplyResources(this.cbxRepStyle, "cbxRepStyle");
            this.cbxRepStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxRepStyle.FormattingEnabled = true;
            this.cbxRepStyle.Name = "cbxRepStyle";
            this.cbxRepStyle.SelectedIndexChanged += new System.EventHandler(this.cbxRepStyle_SelectedIndexChanged);
            // 
            // tabButtons
            // 
            resources.ApplyResources(this.tabButtons, "tabButtons");
            this.tabButtons.Controls.Add(this.butCancel, 1, 0);
            this.tabButtons.Controls.Add(this.butReport, 0, 0);
            this.tabButtons.Name = "tabButtons";
            // 
            // butCancel
            // 
            this.butCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.butCancel, "butCancel");
            this.butCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butCancel.Name = "butCancel";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butReport
            // 
            this.butReport.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.butReport.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.butReport, "butReport");
            this.butReport.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.butReport.Name = "butReport";
            this.butReport.UseVisualStyleBackColor = true;
            this.butReport.Click += new System.EventHandler(this.butReport_Click);
            // 
            // pnlParams
            // 
            resources.ApplyResources(this.pnlParams, "pnlParams");
            this.pnlParams.Name = "pnlParams";
            // 
            // lblReportDescripton
            // 
            resources.ApplyResources(this.lblReportDescripton, "lblReportDescripton");
            this.lblReportDescripton.MaximumSize = new System.Drawing.Size(308, 0);
            this.lblReportDescripton.Name = "lblReportDescripton";
            // 
            // TfrmReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.CancelButton = this.butCancel;
            this.Controls.Add(this.pnlParams);
            this.Controls.Add(this.tabButtons);
            this.Controls.Add(this.lblReportDescripton);
            this.Controls.Add(this.grpChoice);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "TfrmReport";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.TfrmReport_Shown);
            this.grpChoice.ResumeLayout(false);
            this.tabButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpChoice;
        private System.Windows.Forms.TableLayoutPanel tabButtons;
        private System.Windows.Forms.Button butReport;
        private System.Windows.Forms.ComboBox cbxRepStyle;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.Panel pnlParams;
        private System.Windows.Forms.Label lblReportDescripton;
    }
}
