/*
 * Shows and saves the trigger source of one repeater output rule. The constructor reads the stored
 * row and fills the type and source lists. It then matches the stored address against the Global,
 * zone, address, panel and loop sources in that order, falling back to manual entry, and only
 * after that attaches ruleConfigChanged to the inputs. From then on each change picks the source
 * from the checked radio, refills the zone list, resets which controls are enabled and writes the
 * row again. The form shrinks by the manual panel's height when the repeater type has no manual
 * support and manual is not checked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Lorletor.Utils;
using Lorletor.LoopBase;

namespace Site_Installer.Repeater
{
	/// <summary>
	/// Edits one row of tblRepeaterOutputs, keyed by RuleID. Every change is written at once
	/// through the given transaction.
	/// </summary>
	public class Rule : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.ComboBox lstType;
		private System.Windows.Forms.RadioButton rbGlobal;
		private System.Windows.Forms.RadioButton rbByZone;
		private System.Windows.Forms.RadioButton rbByAddress;
		private System.Windows.Forms.RadioButton rbByPanel;
		private System.Windows.Forms.RadioButton rbByLoop;
		private System.Windows.Forms.ComboBox lstZones;
		private System.Windows.Forms.ComboBox lstAddresses;
		private System.Windows.Forms.ComboBox lstPanels;
		private System.Windows.Forms.ComboBox lstLoops;
		private System.Windows.Forms.GroupBox grpSource;
		private System.Windows.Forms.Label lblType;
		private System.Windows.Forms.RadioButton rbManual;
		private System.Windows.Forms.NumericUpDown numNetAddr;
		private System.Windows.Forms.Label lblZone;
		private System.Windows.Forms.NumericUpDown numZone;
		private System.Windows.Forms.Label lblDevice;
		private System.Windows.Forms.NumericUpDown numDevice;
		private System.Windows.Forms.Label lblLoop;
		private System.Windows.Forms.NumericUpDown numLoop;
		private System.Windows.Forms.Label lblNetAdrr;
		private System.Windows.Forms.Panel pnlManual;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Built by the designer. The OK and Cancel buttons only set DialogResult, and each change
		/// has already been written as it happened, so Cancel undoes nothing in this form. Button
		/// style, back colour and opacity are bound to application settings, so they follow those
		/// settings while the dialog is open.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Rule));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOK = new System.Windows.Forms.Button();
			this.lstType = new System.Windows.Forms.ComboBox();
			this.rbGlobal = new System.Windows.Forms.RadioButton();
			this.rbByZone = new System.Windows.Forms.RadioButton();
			this.rbByAddress = new System.Windows.Forms.RadioButton();
			this.rbByPanel = new System.Windows.Forms.RadioButton();
			this.rbByLoop = new System.Windows.Forms.RadioButton();
			this.lstZones = new System.Windows.Forms.ComboBox();
			this.lstAddresses = new System.Windows.Forms.ComboBox();
			this.lstPanels = new System.Windows.Forms.ComboBox();
			this.lstLoops = new System.Windows.Forms.ComboBox();
			this.grpSource = new System.Windows.Forms.GroupBox();
			this.pnlManual = new System.Windows.Forms.Panel();
			this.lblNetAdrr = new System.Windows.Forms.Label();
			this.numZone = new System.Windows.Forms.NumericUpDown();
			this.lblZone = new System.Windows.Forms.Label();
			this.numDevice = new System.Windows.Forms.NumericUpDown();
			this.lblLoop = new System.Windows.Forms.Label();
			this.numLoop = new System.Windows.Forms.NumericUpDown();
			this.lblDevice = new System.Windows.Forms.Label();
			this.numNetAddr = new System.Windows.Forms.NumericUpDown();
			this.rbManual = new System.Windows.Forms.RadioButton();
			this.lblType = new System.Windows.Forms.Label();
			this.grpSource.SuspendLayout();
			this.pnlManual.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numZone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDevice)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numLoop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numNetAddr)).BeginInit();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			resources.ApplyResources(this.cmdCancel, "cmdCancel");
			this.cmdCancel.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.UseVisualStyleBackColor = true;
			// 
			// cmdOK
			// 
			resources.ApplyResources(this.cmdOK, "cmdOK");
			this.cmdOK.DataBindings.Add(new System.Windows.Forms.Binding("FlatStyle", global::Site_Installer.Properties.Settings.Default, "ButtonFlatStyle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = global::Site_Installer.Properties.Settings.Default.ButtonFlatStyle;
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.UseVisualStyleBackColor = true;
			// 
			// lstType
			// 
			resources.ApplyResources(this.lstType, "lstType");
			this.lstType.DisplayMember = "Value";
			this.lstType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstType.FormattingEnabled = true;
			this.lstType.Name = "lstType";
			this.lstType.ValueMember = "Key";
			// 
			// rbGlobal
			// 
			resources.ApplyResources(this.rbGlobal, "rbGlobal");
			this.rbGlobal.Name = "rbGlobal";
			this.rbGlobal.TabStop = true;
			this.rbGlobal.UseVisualStyleBackColor = true;
			// 
			// rbByZone
			// 
			resources.ApplyResources(this.rbByZone, "rbByZone");
			this.rbByZone.Name = "rbByZone";
			this.rbByZone.TabStop = true;
			this.rbByZone.UseVisualStyleBackColor = true;
			// 
			// rbByAddress
			// 
			resources.ApplyResources(this.rbByAddress, "rbByAddress");
			this.rbByAddress.Name = "rbByAddress";
			this.rbByAddress.TabStop = true;
			this.rbByAddress.UseVisualStyleBackColor = true;
			// 
			// rbByPanel
			// 
			resources.ApplyResources(this.rbByPanel, "rbByPanel");
			this.rbByPanel.Name = "rbByPanel";
			this.rbByPanel.TabStop = true;
			this.rbByPanel.UseVisualStyleBackColor = true;
			// 
			// rbByLoop
			// 
			resources.ApplyResources(this.rbByLoop, "rbByLoop");
			this.rbByLoop.Name = "rbByLoop";
			this.rbByLoop.TabStop = true;
			this.rbByLoop.UseVisualStyleBackColor = true;
			// 
			// lstZones
			// 
			resources.ApplyResources(this.lstZones, "lstZones");
			this.lstZones.DisplayMember = "Value";
			this.lstZones.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstZones.FormattingEnabled = true;
			this.lstZones.Name = "lstZones";
			this.lstZones.ValueMember = "Key";
			// 
			// lstAddresses
			// 
			resources.ApplyResources(this.lstAddresses, "lstAddresses");
			this.lstAddresses.DisplayMember = "Value";
			this.lstAddresses.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstAddresses.FormattingEnabled = true;
			this.lstAddresses.Name = "lstAddresses";
			this.lstAddresses.ValueMember = "Key";
			// 
			// lstPanels
			// 
			resources.ApplyResources(this.lstPanels, "lstPanels");
			this.lstPanels.DisplayMember = "Value";
			this.lstPanels.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstPanels.FormattingEnabled = true;
			this.lstPanels.Name = "lstPanels";
			this.lstPanels.ValueMember = "Key";
			// 
			// lstLoops
			// 
			resources.ApplyResources(this.lstLoops, "lstLoops");
			this.lstLoops.DisplayMember = "Value";
			this.lstLoops.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.lstLoops.FormattingEnabled = true;
			this.lstLoops.Name = "lstLoops";
			this.lstLoops.ValueMember = "Key";
			// 
			// grpSource
			// 
			resources.ApplyResources(this.grpSource, "grpSource");
			this.grpSource.Controls.Add(this.pnlManual);
			this.grpSource.Controls.Add(this.rbManual);
			this.grpSource.Controls.Add(this.rbGlobal);
			this.grpSource.Controls.Add(this.lstLoops);
			this.grpSource.Controls.Add(this.rbByZone);
			this.grpSource.Controls.Add(this.lstPanels);
			this.grpSource.Controls.Add(this.rbByAddress);
			this.grpSource.Controls.Add(this.lstAddresses);
			this.grpSource.Controls.Add(this.rbByPanel);
			this.grpSource.Controls.Add(this.lstZones);
			this.grpSource.Controls.Add(this.rbByLoop);
			this.grpSource.Name = "grpSource";
			this.grpSource.TabStop = false;
			// 
			// pnlManual
			// 
			resources.ApplyResources(this.pnlManual, "pnlManual");
			this.pnlManual.Controls.Add(this.lblNetAdrr);
			this.pnlManual.Controls.Add(this.numZone);
			this.pnlManual.Controls.Add(this.lblZone);
			this.pnlManual.Controls.Add(this.numDevice);
			this.pnlManual.Controls.Add(this.lblLoop);
			this.pnlManual.Controls.Add(this.numLoop);
			this.pnlManual.Controls.Add(this.lblDevice);
			this.pnlManual.Controls.Add(this.numNetAddr);
			this.pnlManual.Name = "pnlManual";
			// 
			// lblNetAdrr
			// 
			resources.ApplyResources(this.lblNetAdrr, "lblNetAdrr");
			this.lblNetAdrr.Name = "lblNetAdrr";
			// 
			// numZone
			// 
			resources.ApplyResources(this.numZone, "numZone");
			this.numZone.Maximum = new decimal(new int[] {
			254,
			0,
			0,
			0});
			this.numZone.Name = "numZone";
			// 
			// lblZone
			// 
			resources.ApplyResources(this.lblZone, "lblZone");
			this.lblZone.Name = "lblZone";
			// 
			// numDevice
			// 
			resources.ApplyResources(this.numDevice, "numDevice");
			this.numDevice.Maximum = new decimal(new int[] {
			254,
			0,
			0,
			0});
			this.numDevice.Name = "numDevice";
			// 
			// lblLoop
			// 
			resources.ApplyResources(this.lblLoop, "lblLoop");
			this.lblLoop.Name = "lblLoop";
			// 
			// numLoop
			// 
			resources.ApplyResources(this.numLoop, "numLoop");
			this.numLoop.Maximum = new decimal(new int[] {
			127,
			0,
			0,
			0});
			this.numLoop.Name = "numLoop";
			// 
			// lblDevice
			// 
			resources.ApplyResources(this.lblDevice, "lblDevice");
			this.lblDevice.Name = "lblDevice";
			// 
			// numNetAddr
			// 
			resources.ApplyResources(this.numNetAddr, "numNetAddr");
			this.numNetAddr.Maximum = new decimal(new int[] {
			127,
			0,
			0,
			0});
			this.numNetAddr.Name = "numNetAddr";
			// 
			// rbManual
			// 
			resources.ApplyResources(this.rbManual, "rbManual");
			this.rbManual.Name = "rbManual";
			this.rbManual.TabStop = true;
			this.rbManual.UseVisualStyleBackColor = true;
			// 
			// lblType
			// 
			resources.ApplyResources(this.lblType, "lblType");
			this.lblType.Name = "lblType";
			// 
			// Rule
			// 
			this.AcceptButton = this.cmdOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = global::Site_Installer.Properties.Settings.Default.BackgroundColour;
			this.CancelButton = this.cmdCancel;
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.grpSource);
			this.Controls.Add(this.lstType);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.DataBindings.Add(new System.Windows.Forms.Binding("BackColor", global::Site_Installer.Properties.Settings.Default, "BackgroundColour", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Rule";
			this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.grpSource.ResumeLayout(false);
			this.grpSource.PerformLayout();
			this.pnlManual.ResumeLayout(false);
			this.pnlManual.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numZone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDevice)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numLoop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numNetAddr)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// The transaction that every read and UPDATE in this form runs on; the form itself never
		/// commits it or rolls it back.
		/// </summary>
		IDbTransaction tx;
		int RuleID;
		/// <summary>
		/// The source written on the next save; it is null while a list radio is checked and its
		/// combo has no selection.
		/// </summary>
		RuleSource mSelectedRule;
		RuleSource mGlobal;
		/// <summary>
		/// One mutable manual source kept for the life of the form; ruleConfigChanged overwrites
		/// its four fields from the numeric boxes.
		/// </summary>
		RuleSource mManual;
		/// <summary>
		/// Kept whole so the zone combo can be refilled from all zones, including those hidden for
		/// the current input type.
		/// </summary>
		List<RuleSource> mZones, mAddresses, mPanels, mLoops;
		RepeaterType mRepeaterType;
		bool mIngoreChanges;

		readonly int mFullHeight;
		
		public Rule(RepeaterType type, int rid, IDbTransaction tx, List<RuleSource> zones, List<RuleSource> addresses, List<RuleSource> panels, List<RuleSource> loops)
		{
			this.InitializeComponent();

			// Taken straight after InitializeComponent, before xSetEnables can shrink the form;
			// the manual panel's height is subtracted from this value, never from the current
			// height.
			this.mFullHeight = this.Height;

			this.mRepeaterType = type;

			this.RuleID = rid;
			this.tx = tx;

			//make the sources
			this.mGlobal = new RuleSource.Global();
			this.mManual = new RuleSource.Manual(0, 0, 0, 0);

			//Store
			this.mZones = zones;
			this.mAddresses = addresses;
			this.mPanels = panels;
			this.mLoops = loops;

			//Handle inputs
			List<KeyValuePair<RuleSource.INPUTTYPE, string>> inputs = new List<KeyValuePair<RuleSource.INPUTTYPE, string>>();
			// The combo lists only the input types this repeater type reports, in the order it
			// gives them; a stored type must be among them to be selected.
			foreach (RuleSource.INPUTTYPE it in this.mRepeaterType.GetSupportedInputs()) {
				inputs.Add(new KeyValuePair<RuleSource.INPUTTYPE, string>(it, RuleSource.sToString(it)));
			}
			// With ValueMember set to Key, SelectedValue is the INPUTTYPE itself, which
			// xSetEnables casts and the UPDATE stores as triggeron.
			this.lstType.DataSource = inputs;

			// FIRE is also kept when no row with this RuleID exists.
			RuleSource.INPUTTYPE selInputType = RuleSource.INPUTTYPE.FIRE;
			RuleSource rs = null;

			//Previous Vals
			using (IDbCommand cmd = Database.CreateCommand(
				@"SELECT networkaddress, loop, address, zone, triggeron
				  FROM tblRepeaterOutputs 
				  WHERE RuleID = ?",
				TSite.DB, tx)) {
				Database.AddParameter(cmd, "rid", this.RuleID);
				using (IDataReader r = cmd.ExecuteReader()) {
					if (r.Read()) {
						// A NULL trigger reads as 0. The stored type is used only if this repeater
						// type lists it; otherwise the dialog falls back to FIRE.
						RuleSource.INPUTTYPE sit = RuleSource.sConvert(r.IsDBNull(4) ? 0 : r.GetInt32(4));
						// Items are the KeyValuePair entries from DataSource, so this checks the
						// stored type against the supported list.
						foreach (KeyValuePair<RuleSource.INPUTTYPE, string> nt in this.lstType.Items) {
							if (nt.Key == sit) {
								selInputType = sit;
								break;
							}
						}
						// The columns are read out of query order: address, loop, zone, then
						// network address. A NULL column becomes 0, which mirrors ZeroAsNullValue
						// on save.
						rs = RuleSource.sCreate(
							selInputType,
							r.IsDBNull(2) ? 0 : r.GetInt32(2),
							r.IsDBNull(1) ? 0 : r.GetInt32(1),
							r.IsDBNull(3) ? 0 : r.GetInt32(3),
							r.IsDBNull(0) ? 0 : r.GetInt32(0));
					}
				}
			}

			//Mask the Zones
			this.xFillZones(zones, selInputType == RuleSource.INPUTTYPE.DISABLEMENT);

			//Fill the rest
			this.lstAddresses.Items.AddRange(this.mAddresses.ToArray());
			this.lstPanels.Items.AddRange(this.mPanels.ToArray());
			this.lstLoops.Items.AddRange(this.mLoops.ToArray());

			// Set before xSelectRule, because xSetEnables, reached through xSelect, casts
			// SelectedValue to the input type.
			this.lstType.SelectedValue = selInputType;

			// Zones are already filtered and the other lists filled, so the stored address can
			// match a shown entry. Handlers are not attached yet, so a forced switch to Global
			// inside xSetEnables writes nothing.
			this.xSelectRule(rs);

			// Handlers are attached only after the stored rule has been shown, so filling the
			// lists and setting the initial selection do not write back to the database.
			this.lstType.SelectedValueChanged += this.ruleConfigChanged;
			this.rbGlobal.CheckedChanged += this.ruleConfigChanged;
			this.rbByZone.CheckedChanged += this.ruleConfigChanged;
			this.lstZones.SelectedValueChanged += this.ruleConfigChanged;
			this.rbByAddress.CheckedChanged += this.ruleConfigChanged;
			this.lstAddresses.SelectedValueChanged += this.ruleConfigChanged;
			this.rbByPanel.CheckedChanged += this.ruleConfigChanged;
			this.lstPanels.SelectedValueChanged += this.ruleConfigChanged;
			this.rbByLoop.CheckedChanged += this.ruleConfigChanged;
			this.lstLoops.SelectedValueChanged += this.ruleConfigChanged;

			this.numDevice.ValueChanged += this.ruleConfigChanged;
			this.numLoop.ValueChanged += this.ruleConfigChanged;
			this.numNetAddr.ValueChanged += this.ruleConfigChanged;
			this.numZone.ValueChanged += this.ruleConfigChanged;
		}

		/// <summary>
		/// Zones flagged IsAnyPanel are listed only for DISABLEMENT. The previous selection is kept
		/// only if that same object is still in the list.
		/// </summary>
		void xFillZones(List<RuleSource> zones, bool allowAnyPanel) {
			// Captured before Clear, which drops the selection. Example: a zone flagged IsAnyPanel
			// that is selected under DISABLEMENT is left out after a change to another type, and
			// the combo then has no selection.
			RuleSource sel = this.lstZones.SelectedItem as RuleSource;

			this.lstZones.Items.Clear();
			foreach (RuleSource rs in zones) {
				if (allowAnyPanel || !rs.IsAnyPanel) {
					this.lstZones.Items.Add(rs);
					if (sel == rs) {
						this.lstZones.SelectedItem = sel;
					}
				}
			}
		}

		/// <summary>
		/// The numeric boxes always get the stored values, even when a list entry matches, so
		/// switching to manual starts from the stored address.
		/// </summary>
		void xSelectRule(RuleSource rs) {
			//Mark the Manual parts first
			this.numNetAddr.Value = rs.PanelAddress;
			this.numLoop.Value = rs.LoopNumber;
			this.numZone.Value = rs.ZoneNumber;
			this.numDevice.Value = rs.DeviceAddress;

			//Do it in a fixed order making the radio buttons and what not
			if (this.xTrySelect(this.rbGlobal, this.mGlobal, rs)) { return; }
			// Zones are tried before addresses, panels and loops, so when two lists hold sources
			// of the same type and address, the earlier list wins.
			if (this.xTrySelect(this.rbByZone, this.mZones, this.lstZones, rs)) { return; }
			if (this.xTrySelect(this.rbByAddress, this.mAddresses, this.lstAddresses, rs)) { return; }
			if (this.xTrySelect(this.rbByPanel, this.mPanels, this.lstPanels, rs)) { return; }
			// When the loop list also fails, manual is chosen; mManual then still holds zeros and
			// takes the box values only when ruleConfigChanged next runs.
			if (this.xTrySelect(this.rbByLoop, this.mLoops, this.lstLoops, rs)) { return; }
			//Nothing Found - Use the Manual
			this.xSelect(this.rbManual, this.mManual);
		}

		/// <summary>
		/// The matching entry is selected in the combo by object, so only entries shown in the
		/// combo can match. Only the first entry's type is checked, and the whole list is skipped if it
		/// differs.
		/// </summary>
		bool xTrySelect(RadioButton owner, List<RuleSource> stored, ComboBox lst, RuleSource rs) {
			for (int i = 0; i < stored.Count; i++) {
				// Example: if rs is a manual source and the first zone is a different source type,
				// the zone list is skipped without checking its other entries.
				if (i == 0 && stored[0].GetType() != rs.GetType()) { break; }
				// A zone hidden by xFillZones cannot match here, so a stored rule with its address
				// falls through to later lists or to manual.
				if (lst.Items.Contains(stored[i]) && this.xTrySelect(owner, stored[i], rs)) {
					lst.SelectedItem = stored[i];
					return true;
				}
			}
			return false;
		}
		bool xTrySelect(RadioButton owner, RuleSource stored, RuleSource rs) {
			// Both the runtime type and IsSameAddress must agree for a match.
			if (stored.GetType() == rs.GetType()
				&& stored.IsSameAddress(rs)) {
				this.xSelect(owner, stored);
				return true;
			}
			return false;
		}


		void xSelect(RadioButton owner, RuleSource stored) {
			// Checking one radio in the group clears the others, so only owner stays checked.
			owner.Checked = true;
			this.mSelectedRule = stored;
			this.xSetEnables();
		}


		/// <summary>
		/// When the input type disables the checked radio, Global is checked instead. That fires
		/// CheckedChanged, which runs ruleConfigChanged again once the handlers are attached.
		/// </summary>
		void xSetEnables() {
			// Reads the type the combo holds now; the constructor sets it before the first call so
			// this cast has a value.
			RuleSource.INPUTTYPE input = (RuleSource.INPUTTYPE)this.lstType.SelectedValue;

			//Set the available radios
			switch (input) {
				case RuleSource.INPUTTYPE.DISABLEMENT:
					this.rbGlobal.Enabled = true;
					this.rbByZone.Enabled = true;
					this.rbByAddress.Enabled = true;
					this.rbByLoop.Enabled = false;
					this.rbByPanel.Enabled = false;
					this.rbManual.Enabled = this.mRepeaterType.ManualSupported;
					if (!this.rbGlobal.Checked && !this.rbByZone.Checked 
					    && !this.rbByAddress.Checked && !this.rbManual.Checked) {
						// Example: ByPanel checked and the type switched to DISABLEMENT: ByPanel
						// is disabled and Global becomes checked.
						this.rbGlobal.Checked = true;
					}
					break;
				case RuleSource.INPUTTYPE.RESET:
					this.rbGlobal.Enabled = true;
					this.rbByZone.Enabled = false;
					this.rbByAddress.Enabled = false;
					this.rbByLoop.Enabled = false;
					this.rbByPanel.Enabled = false;
					this.rbManual.Enabled = false;
					if (!this.rbGlobal.Checked) {
						this.rbGlobal.Checked = true;
					}
					break;
				case RuleSource.INPUTTYPE.TESTPANEL:
					this.rbGlobal.Enabled = true;
					this.rbByZone.Enabled = false;
					this.rbByAddress.Enabled = false;
					this.rbByLoop.Enabled = false;
					this.rbByPanel.Enabled = true;
					this.rbManual.Enabled = this.mRepeaterType.ManualSupported;
					if (!this.rbGlobal.Checked && !this.rbByPanel.Checked && !this.rbManual.Checked) {
						this.rbGlobal.Checked = true;
					}
					break;
				case RuleSource.INPUTTYPE.TESTZONE:
					this.rbGlobal.Enabled = true;
					this.rbByZone.Enabled = true;
					this.rbByAddress.Enabled = false;
					this.rbByLoop.Enabled = false;
					this.rbByPanel.Enabled = false;
					this.rbManual.Enabled = this.mRepeaterType.ManualSupported;
					if (!this.rbGlobal.Checked && !this.rbByZone.Checked && !this.rbManual.Checked) {
						this.rbGlobal.Checked = true;
					}
					break;
				// Other types enable every source radio and force no change of selection.
				default:
					this.rbGlobal.Enabled = true;
					this.rbByZone.Enabled = true;
					this.rbByAddress.Enabled = true;
					this.rbByLoop.Enabled = true;
					this.rbByPanel.Enabled = true;
					this.rbManual.Enabled = this.mRepeaterType.ManualSupported;
					break;
			}

			//OK Button
			this.cmdOK.Enabled = this.mSelectedRule != null;

			//Set the active sources of the configs
			if (this.rbGlobal.Checked) {
				// A forced switch to Global above also changes what the save in ruleConfigChanged
				// writes.
				this.mSelectedRule = this.mGlobal;
			}
			this.lstZones.Enabled = this.rbByZone.Checked;
			this.lstAddresses.Enabled = this.rbByAddress.Checked;
			this.lstLoops.Enabled = this.rbByLoop.Checked;
			this.lstPanels.Enabled = this.rbByPanel.Checked;
			// The manual boxes are editable only when manual is both checked and enabled, so a
			// stored manual rule on a type without manual support is shown but disabled.
			this.pnlManual.Enabled = this.rbManual.Checked && this.rbManual.Enabled;
			
			//Show hide the Manual if wanted
			bool v = this.mRepeaterType.ManualSupported || this.rbManual.Checked;
			if (v) {
				this.Height = this.mFullHeight;
			} else {
				this.Height = this.mFullHeight - this.pnlManual.Height;
			}
			this.rbManual.Visible = v;
			this.pnlManual.Visible = v;
		}

		/// <summary>
		/// 0 means "not set" and is stored as NULL. For example, loop 0 is written as NULL and loop
		/// 3 as 3.
		/// </summary>
		object ZeroAsNullValue(decimal v) {
			if (v == 0) { return null; }
			// Non-zero values come back as a boxed decimal, because the int arguments widen to
			// decimal at the call.
			return v;
		}

		/// <summary>
		/// Handles the type combo, every source radio except manual, every source list and all four
		/// numeric boxes; each run that has a source saves the row again.
		/// </summary>
		void ruleConfigChanged(object sender, EventArgs e) {
			// Set while the zone list is refilled, because clearing and re-adding items raises
			// SelectedValueChanged.
			if (this.mIngoreChanges) { return; }
			
			// The first checked radio in this order decides the source.
			if (this.rbGlobal.Checked) {
				this.mSelectedRule = this.mGlobal;
			} else if (this.rbByZone.Checked) {
				// This is null when the combo has no selection, and then nothing is saved.
				this.mSelectedRule = this.lstZones.SelectedItem as RuleSource;
			} else if (this.rbByAddress.Checked) {
				this.mSelectedRule = this.lstAddresses.SelectedItem as RuleSource;
			} else if (this.rbByLoop.Checked) {
				this.mSelectedRule = this.lstLoops.SelectedItem as RuleSource;
			} else if (this.rbByPanel.Checked) {
				this.mSelectedRule = this.lstPanels.SelectedItem as RuleSource;
			} else if (this.rbManual.Checked) {
				// The single manual source is updated in place from the four boxes. Zone and
				// device range from 0 to 254, and loop and network address from 0 to 127.
				this.mManual.DeviceAddress = (int)this.numDevice.Value;
				this.mManual.LoopNumber = (int)this.numLoop.Value;
				this.mManual.ZoneNumber = (int)this.numZone.Value;
				this.mManual.PanelAddress = (int)this.numNetAddr.Value;

				this.mSelectedRule = this.mManual;
			}
			
			//Mask the Zones
			try {
				this.mIngoreChanges = true;
				// Refilled on every change so the IsAnyPanel zones follow the current input type.
				this.xFillZones(this.mZones, (RuleSource.INPUTTYPE)this.lstType.SelectedValue == RuleSource.INPUTTYPE.DISABLEMENT);
			} finally {
				this.mIngoreChanges = false;
			}

			// This runs after the zone list is refilled, so the enable states match the current
			// input type.
			this.xSetEnables();

			//Store the new Param
			if (this.mSelectedRule == null) { return; }

			// The placeholders are positional, so the parameters below are added in the order of
			// the SET list followed by RuleID. If no row has this RuleID, nothing is updated and
			// nothing is inserted.
			using (IDbCommand cmd = Database.CreateCommand(
				@"UPDATE tblRepeaterOutputs SET
						networkaddress = ?,
						loop = ?,
						address = ?,
						zone = ?,
						triggeron = ?
					WHERE RuleID = ?",
				TSite.DB, this.tx)) {
				Database.AddParameter(cmd, "nad", this.ZeroAsNullValue(this.mSelectedRule.PanelAddress));
				Database.AddParameter(cmd, "lp", this.ZeroAsNullValue(this.mSelectedRule.LoopNumber));
				Database.AddParameter(cmd, "ad", this.ZeroAsNullValue(this.mSelectedRule.DeviceAddress));
				Database.AddParameter(cmd, "zn", this.ZeroAsNullValue(this.mSelectedRule.ZoneNumber));
				// triggeron takes the combo's INPUTTYPE value directly and does not go through
				// ZeroAsNullValue.
				Database.AddParameter(cmd, "tg", this.lstType.SelectedValue);
				Database.AddParameter(cmd, "rid", this.RuleID);


				cmd.ExecuteNonQuery();
			}

		}
	}
}
