namespace Site_Installer
{
    partial class PleaseWait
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
            this.components = new System.ComponentModel.Container();
            this.imgIcon = new System.Windows.Forms.PictureBox();
            this.lblJob = new System.Windows.Forms.Label();
            this.lstStages = new System.Windows.Forms.ListBox();
            this.progTotal = new System.Windows.Forms.ProgressBar();
            this.progStep = new System.Windows.Forms.ProgressBar();
            this.btCancel = new System.Windows.Forms.Button();
            this.tmrUpdate = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // imgIcon
            // 
            this.imgIcon.Location = new System.Drawing.Point(12, 12);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(32, 32);
            this.imgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.imgIcon.TabIndex = 0;
            this.imgIcon.TabStop = false;
            // 
            // lblJob
            // 
            this.lblJob.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblJob.Location = new System.Drawing.Point(52, 12);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(336, 32);
            this.lblJob.TabIndex = 1;
            this.lblJob.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lstStages
            // 
            this.lstStages.FormattingEnabled = true;
            this.lstStages.IntegralHeight = false;
            this.lstStages.Location = new System.Drawing.Point(12, 52);
            this.lstStages.Name = "lstStages";
            this.lstStages.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.lstStages.Size = new System.Drawing.Size(376, 96);
            this.lstStages.TabIndex = 2;
            // 
            // progTotal
            // 
            this.progTotal.Location = new System.Drawing.Point(12, 156);
            this.progTotal.Name = "progTotal";
            this.progTotal.Size = new System.Drawing.Size(376, 18);
            this.progTotal.TabIndex = 3;
            this.progTotal.Visible = false;
            // 
            // progStep
            // 
            this.progStep.Location = new System.Drawing.Point(12, 180);
            this.progStep.Name = "progStep";
            this.progStep.Size = new System.Drawing.Size(376, 18);
            this.progStep.TabIndex = 4;
            this.progStep.Visible = false;
            // 
            // btCancel
            // 
            this.btCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.btCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.btCancel.Location = new System.Drawing.Point(313, 208);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // tmrUpdate
            // 
            this.tmrUpdate.Interval = 100;
            this.tmrUpdate.Tick += new System.EventHandler(this.tmrUpdate_Tick);
            // 
            // PleaseWait
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.ClientSize = new System.Drawing.Size(400, 280);
            this.ControlBox = false;
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.progStep);
            this.Controls.Add(this.progTotal);
            this.Controls.Add(this.lstStages);
            this.Controls.Add(this.lblJob);
            this.Controls.Add(this.imgIcon);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PleaseWait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PleaseWait_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PleaseWait_FormClosed);
            this.Shown += new System.EventHandler(this.PleaseWait_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox imgIcon;
        private System.Windows.Forms.Label lblJob;
        private System.Windows.Forms.ListBox lstStages;
        private System.Windows.Forms.ProgressBar progTotal;
        private System.Windows.Forms.ProgressBar progStep;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Timer tmrUpdate;
    }
}
