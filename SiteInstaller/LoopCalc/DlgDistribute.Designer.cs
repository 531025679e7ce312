namespace Site_Installer.LoopCalc
{
    partial class DlgDistribute
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblLoops = new System.Windows.Forms.Label();
            this.clbLoops = new System.Windows.Forms.CheckedListBox();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblLoops
            // 
            this.lblLoops.Location = new System.Drawing.Point(12, 9);
            this.lblLoops.Name = "lblLoops";
            this.lblLoops.Size = new System.Drawing.Size(236, 30);
            this.lblLoops.TabIndex = 0;
            this.lblLoops.Text = "Spread this loop's estimated devices evenly over these loops:";
            // 
            // clbLoops
            // 
            this.clbLoops.CheckOnClick = true;
            this.clbLoops.FormattingEnabled = true;
            this.clbLoops.IntegralHeight = false;
            this.clbLoops.Location = new System.Drawing.Point(12, 42);
            this.clbLoops.Name = "clbLoops";
            this.clbLoops.Size = new System.Drawing.Size(236, 130);
            this.clbLoops.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmdOK.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.cmdOK.Location = new System.Drawing.Point(92, 180);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.cmdCancel.Location = new System.Drawing.Point(173, 180);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 3;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            // 
            // DlgDistribute
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(260, 215);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.clbLoops);
            this.Controls.Add(this.lblLoops);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgDistribute";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Spread estimated devices";
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Label lblLoops;
        private System.Windows.Forms.CheckedListBox clbLoops;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
    }
}
