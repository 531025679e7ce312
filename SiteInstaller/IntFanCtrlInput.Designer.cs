namespace Site_Installer
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Lorletor.Reports;
    partial class IntFanCtrlInput : System.Windows.Forms.UserControl 
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tblLayout;
        private System.Windows.Forms.CheckBox chkLoopMode;
        private System.Windows.Forms.CheckBox chkLoopModeConfirmed;
        private System.Windows.Forms.ContextMenuStrip cmsMenu;
        private System.Windows.Forms.ToolStripMenuItem cmsRemove;
        private System.Windows.Forms.TextBox txtLabel;
        protected System.Windows.Forms.GroupBox grpIFC;
        protected System.Windows.Forms.NumericUpDown numIdx;
        private DevicePicker devConfirm;
        private DevicePicker devTarget;

        //UserControl overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
        if (disposing && components != null) {
        components.Dispose();
        }
        base.Dispose(disposing);
        }
        
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntFanCtrlInput));
            global::Site_Installer.Properties.Settings settings1 = new global::Site_Installer.Properties.Settings();
            this.grpIFC = new System.Windows.Forms.GroupBox();
            this.cmsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmsRemove = new System.Windows.Forms.ToolStripMenuItem();
            this.txtLabel = new System.Windows.Forms.TextBox();
            this.numIdx = new System.Windows.Forms.NumericUpDown();
            this.tblLayout = new System.Windows.Forms.TableLayoutPanel();
            this.chkLoopMode = new System.Windows.Forms.CheckBox();
            this.chkLoopModeConfirmed = new System.Windows.Forms.CheckBox();
            this.devConfirm = new Site_Installer.DevicePicker();
            this.devTarget = new Site_Installer.DevicePicker();
            this.grpIFC.SuspendLayout();
            this.cmsMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numIdx)).BeginInit();
            this.tblLayout.SuspendLayout();
            this.SuspendLayout();
            this.grpIFC.ContextMenuStrip = this.cmsMenu;
            this.grpIFC.Controls.Add(this.txtLabel);
            this.grpIFC.Controls.Add(this.numIdx);
            this.grpIFC.Controls.Add(this.tblLayout);
            this.grpIFC.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.grpIFC, "grpIFC");
            this.grpIFC.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.grpIFC.Name = "grpIFC";
            this.grpIFC.TabStop = false;
            this.cmsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmsRemove});
            this.cmsMenu.Name = "cmsMenu";
            resources.ApplyResources(this.cmsMenu, "cmsMenu");
            this.cmsRemove.Name = "cmsRemove";
            resources.ApplyResources(this.cmsRemove, "cmsRemove");
            this.cmsRemove.Click += new System.EventHandler(this.cmsRemove_Click);
            resources.ApplyResources(this.txtLabel, "txtLabel");
            this.txtLabel.Name = "txtLabel";
            resources.ApplyResources(this.numIdx, "numIdx");
            this.numIdx.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.numIdx.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numIdx.Name = "numIdx";
            this.numIdx.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            resources.ApplyResources(this.tblLayout, "tblLayout");
            this.tblLayout.Controls.Add(this.chkLoopMode, 0, 0);
            this.tblLayout.Controls.Add(this.chkLoopModeConfirmed, 0, 1);
            this.tblLayout.Controls.Add(this.devConfirm, 1, 1);
            this.tblLayout.Controls.Add(this.devTarget, 1, 0);
            this.tblLayout.Name = "tblLayout";
            this.chkLoopMode.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.chkLoopMode, "chkLoopMode");
            this.chkLoopMode.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkLoopMode.Name = "chkLoopMode";
            this.chkLoopMode.UseVisualStyleBackColor = false;
            this.chkLoopMode.CheckedChanged += new System.EventHandler(this.chkLoopMode_CheckedChanged);
            resources.ApplyResources(this.chkLoopModeConfirmed, "chkLoopModeConfirmed");
            this.chkLoopModeConfirmed.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chkLoopModeConfirmed.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
            this.chkLoopModeConfirmed.Name = "chkLoopModeConfirmed";
            this.chkLoopModeConfirmed.UseVisualStyleBackColor = true;
            this.chkLoopModeConfirmed.CheckedChanged += new System.EventHandler(this.chkLoopModeConfirmed_CheckedChanged);
            this.devConfirm.Address = 0;
            this.devConfirm.BackColor = System.Drawing.Color.LightSkyBlue;
            settings1.AllowEasyZoneMove = true;
            settings1.BackgroundColour = System.Drawing.Color.LightSkyBlue;
            settings1.ButtonFlatStyle = System.Windows.Forms.FlatStyle.Flat;
            settings1.Language = "";
            settings1.LogoLastUsedPath = "";
            settings1.LoopScale = new decimal(new int[] {
            1,
            0,
            0,
            0});
            settings1.MRU = null;
            settings1.SerialLog = false;
            settings1.SerialPort = "";
            settings1.SettingsKey = global::Site_Installer.Properties.Report.ReportPrefix;
            resources.ApplyResources(this.devConfirm, "devConfirm");
            this.devConfirm.Loop = 0;
            this.devConfirm.Name = "devConfirm";
            this.devConfirm.Panel = 0;
            this.devConfirm.TableColumn = "ZonedDeviceID";
            this.devConfirm.TableName = "tblZonedDeviceInputs";
            this.devTarget.Address = 0;
            this.devTarget.BackColor = System.Drawing.Color.LightSkyBlue;
            resources.ApplyResources(this.devTarget, "devTarget");
            this.devTarget.Loop = 0;
            this.devTarget.Name = "devTarget";
            this.devTarget.Panel = 0;
            this.devTarget.TableColumn = "ZonedDeviceID";
            this.devTarget.TableName = "tblDeviceOutputs";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
            this.Controls.Add(this.grpIFC);
            this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.Name = "IntFanCtrlInput";
            this.grpIFC.ResumeLayout(false);
            this.grpIFC.PerformLayout();
            this.cmsMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numIdx)).EndInit();
            this.tblLayout.ResumeLayout(false);
            this.tblLayout.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
