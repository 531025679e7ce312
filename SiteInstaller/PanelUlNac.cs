using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
    /// <summary>
    /// Container class that contains check box controls and a cadence choice to define how a UL
    /// NAC (notification appliance circuit) operates.
    /// </summary>
    public class PanelUlNac : UserControl
    {
        /// <summary>
        /// Cadence of a NAC, stored in tblPanelNAC.Cadence (an INT, so the enum stays int, as the
        /// column is unboxed straight into it) and sent to the panel as one byte per NAC.
        /// </summary>
        public enum CadenceTypes
        {
            /// <summary>The cadence new NACs get: 0x5B packs 1, 3, 3.</summary>
            Default = 0x5B
        }

        /// <summary>
        /// Delegate used to specify call back when NAC options change.
        /// </summary>
        /// <param name="n">The PanelUlNac that has changed.</param>
        public delegate void OptionsChangedEventHandler(PanelUlNac n);

        /// <summary>
        /// Call back that a programme can hook into to be informed when NAC options change.
        /// </summary>
        public PanelUlNac.OptionsChangedEventHandler OptionsChanged;

        /// <summary>
        /// Releases resources owned by this component.
        /// </summary>
        /// <param name="disposing">True to inform base class that unmanaged resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabLayout = new System.Windows.Forms.TableLayoutPanel();
            this.cbxCadence = new System.Windows.Forms.ComboBox();
            this.chkSupervisory = new System.Windows.Forms.CheckBox();
            this.chkAux = new System.Windows.Forms.CheckBox();
            this.chkFire = new System.Windows.Forms.CheckBox();
            this.lblNacNumber = new System.Windows.Forms.Label();
            this.chkSilence = new System.Windows.Forms.CheckBox();
            this.tabLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLayout
            // 
            this.tabLayout.ColumnCount = 6;
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
            this.tabLayout.Controls.Add(this.cbxCadence, 5, 0);
            this.tabLayout.Controls.Add(this.chkSupervisory, 4, 0);
            this.tabLayout.Controls.Add(this.chkAux, 3, 0);
            this.tabLayout.Controls.Add(this.chkFire, 2, 0);
            this.tabLayout.Controls.Add(this.lblNacNumber, 0, 0);
            this.tabLayout.Controls.Add(this.chkSilence, 1, 0);
            this.tabLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLayout.Location = new System.Drawing.Point(0, 0);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.RowCount = 1;
            this.tabLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabLayout.Size = new System.Drawing.Size(505, 40);
            this.tabLayout.TabIndex = 0;
            // 
            // cbxCadence
            // 
            this.cbxCadence.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cbxCadence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxCadence.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbxCadence.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.cbxCadence.Location = new System.Drawing.Point(423, 9);
            this.cbxCadence.Name = "cbxCadence";
            this.cbxCadence.Size = new System.Drawing.Size(79, 21);
            this.cbxCadence.TabIndex = 5;
            this.cbxCadence.SelectedIndexChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSupervisory
            // 
            this.chkSupervisory.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkSupervisory.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSupervisory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSupervisory.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkSupervisory.Location = new System.Drawing.Point(339, 3);
            this.chkSupervisory.Name = "chkSupervisory";
            this.chkSupervisory.Size = new System.Drawing.Size(78, 34);
            this.chkSupervisory.TabIndex = 4;
            this.chkSupervisory.Text = "Supervisory";
            this.chkSupervisory.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkSupervisory.UseVisualStyleBackColor = true;
            this.chkSupervisory.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkAux
            // 
            this.chkAux.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkAux.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkAux.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkAux.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkAux.Location = new System.Drawing.Point(255, 3);
            this.chkAux.Name = "chkAux";
            this.chkAux.Size = new System.Drawing.Size(78, 34);
            this.chkAux.TabIndex = 3;
            this.chkAux.Text = "Aux";
            this.chkAux.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkAux.UseVisualStyleBackColor = true;
            this.chkAux.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkFire
            // 
            this.chkFire.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkFire.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkFire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkFire.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkFire.Location = new System.Drawing.Point(171, 3);
            this.chkFire.Name = "chkFire";
            this.chkFire.Size = new System.Drawing.Size(78, 34);
            this.chkFire.TabIndex = 2;
            this.chkFire.Text = "Fire";
            this.chkFire.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkFire.UseVisualStyleBackColor = true;
            this.chkFire.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // lblNacNumber
            // 
            this.lblNacNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNacNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNacNumber.Location = new System.Drawing.Point(3, 0);
            this.lblNacNumber.Name = "lblNacNumber";
            this.lblNacNumber.Size = new System.Drawing.Size(78, 40);
            this.lblNacNumber.TabIndex = 0;
            this.lblNacNumber.Text = "NacNo";
            this.lblNacNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkSilence
            // 
            this.chkSilence.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkSilence.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSilence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSilence.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkSilence.Location = new System.Drawing.Point(87, 3);
            this.chkSilence.Name = "chkSilence";
            this.chkSilence.Size = new System.Drawing.Size(78, 34);
            this.chkSilence.TabIndex = 1;
            this.chkSilence.Text = "Silence";
            this.chkSilence.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkSilence.UseVisualStyleBackColor = true;
            this.chkSilence.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // PanelUlNac
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.tabLayout);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "PanelUlNac";
            this.Size = new System.Drawing.Size(505, 40);
            this.tabLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tabLayout;
        private System.Windows.Forms.ComboBox cbxCadence;
        private System.Windows.Forms.CheckBox chkSupervisory;
        private System.Windows.Forms.CheckBox chkAux;
        private System.Windows.Forms.CheckBox chkFire;
        private System.Windows.Forms.Label lblNacNumber;
        private System.Windows.Forms.CheckBox chkSilence;

        #endregion

        /// <summary>
        /// Gets the number identifying which NAC this class was designed for.
        /// </summary>
        public int Number => Convert.ToInt32(lblNacNumber.Tag);

        /// <summary>
        /// Gets or sets whether the NAC should change to indicate silence.
        /// </summary>
        public bool Silence
        {
            get
            {
                return chkSilence.Checked;
            }
            set
            {
                chkSilence.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the NAC should turn on to indicate fire.
        /// </summary>
        public bool Fire
        {
            get
            {
                return chkFire.Checked;
            }
            set
            {
                chkFire.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the NAC should turn on for an auxiliary signal.
        /// </summary>
        public bool Aux
        {
            get
            {
                return chkAux.Checked;
            }
            set
            {
                chkAux.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the NAC should change to indicate a supervisory signal.
        /// </summary>
        public bool Supervisory
        {
            get
            {
                return chkSupervisory.Checked;
            }
            set
            {
                chkSupervisory.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets the cadence. A value the enum does not name (one read back from a panel)
        /// is added to the list and shown as its number.
        /// </summary>
        public CadenceTypes Cadence
        {
            get
            {
                return (CadenceTypes)cbxCadence.SelectedItem;
            }
            set
            {
                if (!cbxCadence.Items.Contains(value))
                    cbxCadence.Items.Add(value);
                cbxCadence.SelectedItem = value;
            }
        }

        /// <summary>
        /// Creates a new instance of the PanelUlNac class.
        /// </summary>
        /// <param name="number">The number of NAC this object will represent.</param>
        public PanelUlNac(int number)
        {
            InitializeComponent();
            foreach (CadenceTypes c in Enum.GetValues(typeof(CadenceTypes)))
                cbxCadence.Items.Add(c);
            cbxCadence.SelectedIndex = 0;
            lblNacNumber.Text = string.Format(Properties.Resources.NacNumber, number);
            lblNacNumber.Tag = number;
        }

        /// <summary>
        /// Informs any listener that the details for the NAC have changed.
        /// </summary>
        /// <param name="sender">The check box or combo that has changed.</param>
        /// <param name="e">Event args</param>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            if (OptionsChanged != null)
            {
                OptionsChanged(this);
            }
        }
    }
}
