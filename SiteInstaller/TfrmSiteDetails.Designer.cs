namespace Site_Installer
{
    partial class TfrmSiteDetails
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
            this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.tbxName = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.tbxAddress1 = new System.Windows.Forms.TextBox();
            this.tbxAddress2 = new System.Windows.Forms.TextBox();
            this.tbxAddress3 = new System.Windows.Forms.TextBox();
            this.lblPostCode = new System.Windows.Forms.Label();
            this.tbxPostCode = new System.Windows.Forms.TextBox();
            this.lblSiteText = new System.Windows.Forms.Label();
            this.tbxSiteText = new System.Windows.Forms.TextBox();
            this.lblTel = new System.Windows.Forms.Label();
            this.tbxTel = new System.Windows.Forms.TextBox();
            this.lblFax = new System.Windows.Forms.Label();
            this.tbxFax = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.tbxEmail = new System.Windows.Forms.TextBox();
            this.lblComments = new System.Windows.Forms.Label();
            this.tbxComments = new System.Windows.Forms.TextBox();
            this.tblLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblLayout
            // 
            this.tblLayout.ColumnCount = 2;
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.Controls.Add(this.lblName, 0, 0);
            this.tblLayout.Controls.Add(this.tbxName, 1, 0);
            this.tblLayout.Controls.Add(this.lblAddress1, 0, 1);
            this.tblLayout.Controls.Add(this.tbxAddress1, 1, 1);
            this.tblLayout.Controls.Add(this.tbxAddress2, 1, 2);
            this.tblLayout.Controls.Add(this.tbxAddress3, 1, 3);
            this.tblLayout.Controls.Add(this.lblPostCode, 0, 4);
            this.tblLayout.Controls.Add(this.tbxPostCode, 1, 4);
            this.tblLayout.Controls.Add(this.lblSiteText, 0, 5);
            this.tblLayout.Controls.Add(this.tbxSiteText, 1, 5);
            this.tblLayout.Controls.Add(this.lblTel, 0, 6);
            this.tblLayout.Controls.Add(this.tbxTel, 1, 6);
            this.tblLayout.Controls.Add(this.lblFax, 0, 7);
            this.tblLayout.Controls.Add(this.tbxFax, 1, 7);
            this.tblLayout.Controls.Add(this.lblEmail, 0, 8);
            this.tblLayout.Controls.Add(this.tbxEmail, 1, 8);
            this.tblLayout.Controls.Add(this.lblComments, 0, 9);
            this.tblLayout.Controls.Add(this.tbxComments, 1, 9);
            this.tblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLayout.Location = new System.Drawing.Point(0, 0);
            this.tblLayout.Name = "tblLayout";
            this.tblLayout.Padding = new System.Windows.Forms.Padding(6);
            this.tblLayout.RowCount = 10;
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLayout.Size = new System.Drawing.Size(480, 400);
            this.tblLayout.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblName.AutoSize = true;
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // tbxName
            // 
            this.tbxName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxName.MaxLength = global::Site_Installer.Properties.Settings.Default.MaxTextLength;
            this.tbxName.Name = "tbxName";
            this.tbxName.TabIndex = 1;
            this.tbxName.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // lblAddress1
            // 
            this.lblAddress1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.TabIndex = 2;
            this.lblAddress1.Text = "Address";
            // 
            // tbxAddress1
            // 
            this.tbxAddress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxAddress1.Name = "tbxAddress1";
            this.tbxAddress1.TabIndex = 3;
            this.tbxAddress1.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // tbxAddress2
            // 
            this.tbxAddress2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxAddress2.Name = "tbxAddress2";
            this.tbxAddress2.TabIndex = 5;
            this.tbxAddress2.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // tbxAddress3
            // 
            this.tbxAddress3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxAddress3.Name = "tbxAddress3";
            this.tbxAddress3.TabIndex = 7;
            this.tbxAddress3.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // lblPostCode
            // 
            this.lblPostCode.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPostCode.AutoSize = true;
            this.lblPostCode.Name = "lblPostCode";
            this.lblPostCode.TabIndex = 8;
            this.lblPostCode.Text = "Post code";
            // 
            // tbxPostCode
            // 
            this.tbxPostCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxPostCode.Name = "tbxPostCode";
            this.tbxPostCode.TabIndex = 9;
            this.tbxPostCode.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // lblSiteText
            // 
            this.lblSiteText.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSiteText.AutoSize = true;
            this.lblSiteText.Name = "lblSiteText";
            this.lblSiteText.TabIndex = 10;
            this.lblSiteText.Text = "Site text";
            // 
            // tbxSiteText
            // 
            this.tbxSiteText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxSiteText.Name = "tbxSiteText";
            this.tbxSiteText.TabIndex = 11;
            this.tbxSiteText.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // lblTel
            // 
            this.lblTel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTel.AutoSize = true;
            this.lblTel.Name = "lblTel";
            this.lblTel.TabIndex = 12;
            this.lblTel.Text = "Tel";
            // 
            // tbxTel
            // 
            this.tbxTel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxTel.Name = "tbxTel";
            this.tbxTel.TabIndex = 13;
            this.tbxTel.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // lblFax
            // 
            this.lblFax.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblFax.AutoSize = true;
            this.lblFax.Name = "lblFax";
            this.lblFax.TabIndex = 14;
            this.lblFax.Text = "Fax";
            // 
            // tbxFax
            // 
            this.tbxFax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxFax.Name = "tbxFax";
            this.tbxFax.TabIndex = 15;
            this.tbxFax.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblEmail.AutoSize = true;
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.TabIndex = 16;
            this.lblEmail.Text = "Email";
            // 
            // tbxEmail
            // 
            this.tbxEmail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxEmail.Name = "tbxEmail";
            this.tbxEmail.TabIndex = 17;
            this.tbxEmail.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // lblComments
            // 
            this.lblComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComments.AutoSize = true;
            this.lblComments.Name = "lblComments";
            this.lblComments.TabIndex = 18;
            this.lblComments.Text = "Comments";
            // 
            // tbxComments
            // 
            this.tbxComments.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbxComments.Multiline = true;
            this.tbxComments.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxComments.Name = "tbxComments";
            this.tbxComments.TabIndex = 19;
            this.tbxComments.TextChanged += new System.EventHandler(this.tbx_TextChanged);
            // 
            // TfrmSiteDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.tblLayout);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "TfrmSiteDetails";
            this.Size = new System.Drawing.Size(480, 400);
            this.tblLayout.ResumeLayout(false);
            this.tblLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblLayout;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.TextBox tbxName;
        private System.Windows.Forms.Label lblAddress1;
        private System.Windows.Forms.TextBox tbxAddress1;
        private System.Windows.Forms.TextBox tbxAddress2;
        private System.Windows.Forms.TextBox tbxAddress3;
        private System.Windows.Forms.Label lblPostCode;
        private System.Windows.Forms.TextBox tbxPostCode;
        private System.Windows.Forms.Label lblSiteText;
        private System.Windows.Forms.TextBox tbxSiteText;
        private System.Windows.Forms.Label lblTel;
        private System.Windows.Forms.TextBox tbxTel;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.TextBox tbxFax;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox tbxEmail;
        private System.Windows.Forms.Label lblComments;
        private System.Windows.Forms.TextBox tbxComments;
    }
}
