/*
 * Dialog for one zoned device: a dropdown lists the device's outputs, and an embedded DeviceOutput
 * control edits the selected one. The constructor stores the panel, device and device type IDs,
 * then fills the dropdown. Choosing an output passes its deviceoutputid to the control, which
 * loads it from the database and saves edits there directly. When the form closes, the panel
 * configuration is reloaded and this device is checked; if the user cancels the results dialog,
 * the form stays open. Another button opens a dialog to apply the output settings to other
 * devices.
 */
using Lorletor.Panel.ConfigTransfer.UK;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Site_Installer
{
  public class frmDeviceOutput : Form
  {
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeviceOutput));
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.btnApplyToOthers = new System.Windows.Forms.Button();
      this.btnClose = new System.Windows.Forms.Button();
      this.lstOutput = new System.Windows.Forms.ComboBox();
      this.lblOutput = new System.Windows.Forms.Label();
      this.deviceOutput = new Site_Installer.DeviceOutput();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.CausesValidation = false;
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.btnApplyToOthers, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.btnClose, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.lstOutput, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.lblOutput, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.deviceOutput, 0, 1);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // btnApplyToOthers
      // 
      this.btnApplyToOthers.CausesValidation = false;
      this.btnApplyToOthers.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.btnApplyToOthers, "btnApplyToOthers");
      this.btnApplyToOthers.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.btnApplyToOthers.Name = "btnApplyToOthers";
      this.btnApplyToOthers.UseVisualStyleBackColor = true;
      this.btnApplyToOthers.Click += new System.EventHandler(this.btnApplyToOthers_Click);
      // 
      // btnClose
      // 
      this.btnClose.CausesValidation = false;
      this.btnClose.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
      this.btnClose.Name = "btnClose";
      this.btnClose.UseVisualStyleBackColor = true;
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // lstOutput
      // 
      this.lstOutput.CausesValidation = false;
      this.lstOutput.DisplayMember = "outputindex";
      resources.ApplyResources(this.lstOutput, "lstOutput");
      this.lstOutput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.lstOutput.FormattingEnabled = true;
      this.lstOutput.Name = "lstOutput";
      this.lstOutput.ValueMember = "deviceoutputid";
      this.lstOutput.SelectedIndexChanged += new System.EventHandler(this.lstOutput_SelectedIndexChanged);
      // 
      // lblOutput
      // 
      this.lblOutput.CausesValidation = false;
      resources.ApplyResources(this.lblOutput, "lblOutput");
      this.lblOutput.Name = "lblOutput";
      // 
      // deviceOutput
      // 
      this.deviceOutput.AddressMode = TfrmAllocation.AllocationType.Address;
      this.deviceOutput.AllowAnyZone2Devices = true;
      this.deviceOutput.AllowPulsing = true;
      resources.ApplyResources(this.deviceOutput, "deviceOutput");
      this.deviceOutput.BackColor = System.Drawing.Color.LightSkyBlue;
      this.deviceOutput.CausesValidation = false;
      this.tableLayoutPanel1.SetColumnSpan(this.deviceOutput, 2);
      this.deviceOutput.DeviceOutputID = 0;
      this.deviceOutput.MinStages = 1;
      this.deviceOutput.Name = "deviceOutput";
      this.deviceOutput.Load += new System.EventHandler(this.deviceOutput_Load);
      // 
      // frmDeviceOutput
      // 
      this.AcceptButton = this.btnClose;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
      this.ControlBox = false;
      this.Controls.Add(this.tableLayoutPanel1);
      this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Name = "frmDeviceOutput";
      this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
      this.ShowInTaskbar = false;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDeviceOutput_FormClosing);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    private TableLayoutPanel tableLayoutPanel1;
    private Button btnApplyToOthers;
    private Button btnClose;
    private Label lblOutput;
    protected ComboBox lstOutput;

    protected DeviceOutput deviceOutput;
    /// <summary>
    /// The panel ID for this output.
    /// </summary>
    public readonly int PanelID;
    /// <summary>
    /// The ZonedDeviceID for this output.
    /// </summary>
    public readonly int ZonedDeviceID;
    /// <summary>
    /// The DeviceTypeID for this output.
    /// </summary>
    public readonly byte DeviceTypeID;

    /// <summary>
    /// Leaves the IDs at their defaults and the dropdown empty; the public constructor is the one
    /// that loads data.
    /// </summary>
    private frmDeviceOutput()
    {
      InitializeComponent();
    }

    public frmDeviceOutput(int panelid, int zonedDeviceID, byte dtid)
    {
      InitializeComponent();
      PanelID = panelid;
      ZonedDeviceID = zonedDeviceID;
      DeviceTypeID = dtid;
      // The call is virtual and comes from the constructor, so an override in a derived form runs
      // before the derived constructor's own body.
      MakeOutputOptions();
    }

    /// <summary>
    /// Fills the dropdown of available output ports, ordered by output index.
    /// </summary>
    protected virtual void MakeOutputOptions()
    {
      using (IDbCommand cmd = TSite.DB.CreateCommand())
      {
        cmd.CommandText = @"SELECT deviceoutputid, outputindex
					FROM tblDeviceOutputs do
					WHERE zoneddeviceid = ?
					ORDER BY outputindex";
        cmd.Parameters.Add(TSite.CreateParameter(cmd, "zdid", ZonedDeviceID));
        DataTable dt = new DataTable();
        // The selected column names match the DisplayMember (outputindex) and ValueMember
        // (deviceoutputid) set in InitializeComponent.
        dt.Load(cmd.ExecuteReader());
        this.lstOutput.DataSource = dt;
      }
    }

    private void lstOutput_SelectedIndexChanged(object sender, EventArgs e)
    {
      // If nothing is selected, Convert.ToInt32 of null gives 0, so the control keeps its current
      // content.
      deviceOutput.DeviceOutputID = Convert.ToInt32(this.lstOutput.SelectedValue);
    }

    private void frmDeviceOutput_FormClosing(object sender, FormClosingEventArgs e)
    {
      PanelConfig config = new PanelConfig();
      // The configuration is rebuilt from the database so that the checks see the edits the
      // control has already saved there.
      config.LoadFromDatabase(TSite.DB, this.PanelID, false);
      // The same handler serves all three callbacks; each call shows the results, and choosing
      // Cancel keeps the form open.
      PanelConfig.InsanityHandler handler = delegate(List<CheckBase> errs, List<CheckBase> warns)
      {
        using (ConfigCheckResults dlg = new ConfigCheckResults(errs, warns))
        {
          dlg.ShowCancel = true;
          if (dlg.ShowDialog(this) == DialogResult.Cancel)
          {
            e.Cancel = true;
          }
        }
      };
      // Every device on every loop is scanned, and only those with this ZonedDeviceID are checked.
      foreach (PanelConfig.Loop loop in config.panel.Loops.Values)
      {
        foreach (PanelConfig.Device dev in loop.Devices.Values)
        {
          if (dev.ZonedDeviceID == this.ZonedDeviceID)
          {
            PanelConfig.CheckComponent(Program.GermanZoneViewEnabled, dev, handler, handler, handler);
          }
        }
      }
    }

    private void btnClose_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void btnApplyToOthers_Click(object sender, EventArgs e)
    {
      // The using block disposes the dialog once its modal run ends.
      using (Form frm = new TfrmApplyOutputSetting(this.PanelID, this.ZonedDeviceID, this.DeviceTypeID))
      {
        frm.ShowDialog();
      }
    }

    private void deviceOutput_Load(object sender, EventArgs e)
    {

    }


  }
}
