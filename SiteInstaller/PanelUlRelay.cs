/*
 * Shows one relay as a row: a label with its number and four check boxes for Silence, Fire,
 * Supervisory and Trouble, laid out in five equal table columns. The constructor builds the
 * controls, then writes the relay number both as formatted label text and as the label's Tag,
 * which Number reads back. Each option property reads or writes its check box's Checked state
 * directly, so the boxes are the only store of these options. Every box's CheckedChanged goes to
 * one handler that raises OptionsChanged with this control. A listener therefore learns that
 * something changed and reads the four properties itself. Background colour and check box flat
 * style are bound to application settings, so they follow changes to those settings.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
    /// <summary>
    /// Container class that contains check box controls to define how a relay operates.
    /// </summary>
    public class PanelUlRelay : UserControl
    {
        /// <summary>
        /// Delegeate used to spedify call back when relay options change.
        /// </summary>
        /// <param name="po">The PanelUlRelay that has changed.</param>
        public delegate void OptionsChangedEventHandler(PanelUlRelay po);

        /// <summary>
        /// Call back that a programme can hook into to be informed when relay options change.
        /// </summary>
        public PanelUlRelay.OptionsChangedEventHandler OptionsChanged;

        /// <summary>
        /// Releses resources owned by this component.
        /// </summary>
        /// <param name="disposing">True to inform base class that unmanaged resources should be released.</param>
        protected override void Dispose(bool disposing)
        {
            // Child components are disposed only when called with disposing true, not during
            // finalisation; the base call runs either way.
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
            this.chkTrouble = new System.Windows.Forms.CheckBox();
            this.chkSupervisory = new System.Windows.Forms.CheckBox();
            this.chkFire = new System.Windows.Forms.CheckBox();
            this.lblRelayNumber = new System.Windows.Forms.Label();
            this.chkSilence = new System.Windows.Forms.CheckBox();
            this.tabLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabLayout
            // 
            this.tabLayout.ColumnCount = 5;
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tabLayout.Controls.Add(this.chkTrouble, 4, 0);
            this.tabLayout.Controls.Add(this.chkSupervisory, 3, 0);
            this.tabLayout.Controls.Add(this.chkFire, 2, 0);
            this.tabLayout.Controls.Add(this.lblRelayNumber, 0, 0);
            this.tabLayout.Controls.Add(this.chkSilence, 1, 0);
            this.tabLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLayout.Location = new System.Drawing.Point(0, 0);
            this.tabLayout.Name = "tabLayout";
            this.tabLayout.RowCount = 1;
            this.tabLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tabLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tabLayout.Size = new System.Drawing.Size(505, 40);
            this.tabLayout.TabIndex = 0;
            // 
            // chkTrouble
            // 
            this.chkTrouble.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkTrouble.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkTrouble.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkTrouble.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkTrouble.Location = new System.Drawing.Point(407, 3);
            this.chkTrouble.Name = "chkTrouble";
            this.chkTrouble.Size = new System.Drawing.Size(95, 34);
            this.chkTrouble.TabIndex = 4;
            this.chkTrouble.Text = "Trouble";
            this.chkTrouble.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkTrouble.UseVisualStyleBackColor = true;
            this.chkTrouble.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkSupervisory
            // 
            this.chkSupervisory.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkSupervisory.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSupervisory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSupervisory.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkSupervisory.Location = new System.Drawing.Point(306, 3);
            this.chkSupervisory.Name = "chkSupervisory";
            this.chkSupervisory.Size = new System.Drawing.Size(95, 34);
            this.chkSupervisory.TabIndex = 3;
            this.chkSupervisory.Text = "Supervisory";
            this.chkSupervisory.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkSupervisory.UseVisualStyleBackColor = true;
            this.chkSupervisory.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // chkFire
            // 
            this.chkFire.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkFire.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkFire.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkFire.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkFire.Location = new System.Drawing.Point(205, 3);
            this.chkFire.Name = "chkFire";
            this.chkFire.Size = new System.Drawing.Size(95, 34);
            this.chkFire.TabIndex = 2;
            this.chkFire.Text = "Fire";
            this.chkFire.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkFire.UseVisualStyleBackColor = true;
            this.chkFire.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // lblRelayNumber
            // 
            this.lblRelayNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRelayNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRelayNumber.Location = new System.Drawing.Point(3, 0);
            this.lblRelayNumber.Name = "lblRelayNumber";
            this.lblRelayNumber.Size = new System.Drawing.Size(95, 40);
            this.lblRelayNumber.TabIndex = 0;
            this.lblRelayNumber.Text = "RelayNo";
            this.lblRelayNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chkSilence
            // 
            this.chkSilence.CheckAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.chkSilence.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkSilence.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkSilence.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkSilence.Location = new System.Drawing.Point(104, 3);
            this.chkSilence.Name = "chkSilence";
            this.chkSilence.Size = new System.Drawing.Size(95, 34);
            this.chkSilence.TabIndex = 1;
            this.chkSilence.Text = "Silence";
            this.chkSilence.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.chkSilence.UseVisualStyleBackColor = true;
            this.chkSilence.CheckedChanged += new System.EventHandler(this.chk_CheckedChanged);
            // 
            // PanelUlRelay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.tabLayout);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "PanelUlRelay";
            this.Size = new System.Drawing.Size(505, 40);
            this.tabLayout.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tabLayout;
        private System.Windows.Forms.CheckBox chkTrouble;
        private System.Windows.Forms.CheckBox chkSupervisory;
        private System.Windows.Forms.CheckBox chkFire;
        private System.Windows.Forms.Label lblRelayNumber;
        private System.Windows.Forms.CheckBox chkSilence;

        #endregion

        /// <summary>
        /// Gets the number identifying which relay this class was designed for.
        /// </summary>
        public int Number => Convert.ToInt32(lblRelayNumber.Tag);

        /// <summary>
        /// Gets or sets whether the relay should change to indicate silence.
        /// </summary>
        public bool Silence
        {
            get
            {
                return chkSilence.Checked;
            }
            set
            {
                // A CheckBox raises CheckedChanged only when the value actually differs, so
                // setting an option from code also fires OptionsChanged, while assigning the
                // current value does not.
                chkSilence.Checked = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the relay should turn on to indicate fire.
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
        /// Gets or sets whether the relay should change to indicate a supervisory signal.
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
        /// Gets or sets whether the relay should change to indicate a trouble signal.
        /// </summary>
        public bool Trouble { 
            get
            {
                return chkTrouble.Checked;
            }
            set
            {
                chkTrouble.Checked = value;
            }
        }

        /// <summary>
        /// Creates a new instance of the PanelUlRelay class.
        /// </summary>
        /// <param name="number">The number of relay this object will represent.</param>
        public PanelUlRelay(int number)
        {
            InitializeComponent();
            // The resource string is used as a format pattern with the number as its only
            // argument, so only its placeholder changes between relays.
            lblRelayNumber.Text = string.Format(Properties.Resources.RelayNumber,number);
            // Tag keeps the raw integer so Number can read it back without parsing display text
            // whose wording comes from the resource.
            lblRelayNumber.Tag = number;
            
        }

        /// <summary>
        /// Informs any listener that the details for the relay have changed.
        /// </summary>
        /// <param name="sender">The check box that has changed.</param>
        /// <param name="e">Event args</param>
        private void chk_CheckedChanged(object sender, EventArgs e)
        {
            // Without this null check, a change made with no listener hooked would throw.
            if (OptionsChanged!= null)
            {
                // The listener receives the whole panel rather than the check box, so it must
                // query the four properties to see the new state.
                OptionsChanged(this);
            }
        }
    }
}
