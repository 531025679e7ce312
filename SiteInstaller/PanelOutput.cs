/*
 * A user control that edits one panel output's settings: continuous or pulsing style, double knock
 * in global or any-zone mode, coincidence, and a delay from 0 to 15. Properties read and write the
 * child controls and clamp values to the Support flags or to the controls' Enabled state. Any
 * option change runs optionsChanged, which works out again which controls are enabled and visible
 * and then calls the OptionsChanged callback. The list button is passed on to ZoneListOpened. Set
 * the Support flags before the values, because SupportCoincidence = false disables but does not
 * uncheck coincidence.
 */
using System;
using System.Windows.Forms;

namespace Site_Installer
{
	public partial class PanelOutput : UserControl
	{
		/// <summary>
		/// Only the two-argument constructor sets these; the parameterless one leaves the defaults.
		/// </summary>
		public readonly Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID Type;
		public readonly int OutputID;
		public delegate void OptionsChangedEventHandler(PanelOutput po);

		public OptionsChangedEventHandler OptionsChanged = null;
		public EventHandler ZoneListOpened = null;

		private bool supportDoubleGlobal = false;
		private bool supportPulsing = true;
		private bool supportCoincidence = true;
		#region Properties
		public bool SupportPulsing
		{
			get
			{
				return supportPulsing;
			}
			set
			{
				supportPulsing = value;
				if (!supportPulsing)
				{
					radioPulsing.Checked = false;
					radioContinuous.Checked = true;
				}
				radioPulsing.Enabled = value;
				radioContinuous.Enabled = value;
			}
		}
		public bool SupportCoincidence
		{
			get
			{
				return supportCoincidence;
			}
			set
			{
				supportCoincidence = value;
				if (!supportCoincidence)
				{
					// Setting true does not re-enable the box here; only optionsChanged does, and
					// it also needs delay 0 and no double knock.
					chkCoincidence.Enabled = false;
				}
			}
		}
		public bool SupportDoubleGlobal
		{
			get
			{
				return supportDoubleGlobal;
			}
			set
			{
				supportDoubleGlobal = value;
				radioDkAnyZone.Enabled = value;
				radioDkGlobal.Enabled = value;
				if (!value) // can't do on/off or both at the same time
				{
					radioDkAnyZone.Checked = true;
					radioDkGlobal.Checked = false;
				}
			}
		}

		public bool Continuous
		{
			get
			{
				return radioContinuous.Checked;
			}
			set
			{
				// Example: with supportPulsing false, Continuous = false still checks
				// radioContinuous and leaves radioPulsing unchecked.
				radioContinuous.Checked = value || !supportPulsing;
				radioPulsing.Checked = !value && supportPulsing;
			}
		}
		public bool Pulsing
		{
			get
			{
				return radioPulsing.Checked;
			}
			set
			{
				radioContinuous.Checked = !value || !supportPulsing;
				radioPulsing.Checked = value && supportPulsing;
			}
		}
		public bool DoubleKnock
		{
			get
			{
				return chkDoubleKnock.Checked;
			}
			set
			{
				// The write is dropped while the box is disabled, which happens whenever
				// coincidence is checked.
				chkDoubleKnock.Checked = value && chkDoubleKnock.Enabled;
			}
		}
		public bool DoubleKnockGlobal
		{
			get
			{
				// The mode radios count only while double knock is checked.
				return radioDkGlobal.Checked && chkDoubleKnock.Checked;
			}
			set
			{
				radioDkGlobal.Checked = value && supportDoubleGlobal;
				radioDkAnyZone.Checked = !value || !supportDoubleGlobal;
			}
		}
		public bool DoubleKnockByZone
		{
			get
			{
				return radioDkAnyZone.Checked && chkDoubleKnock.Checked;
			}
			set
			{
				radioDkGlobal.Checked = !value && supportDoubleGlobal;
				radioDkAnyZone.Checked = value || !supportDoubleGlobal;
			}
		}
		public bool Coincidence
		{
			get
			{
				return chkCoincidence.Checked;
			}
			set
			{
				chkCoincidence.Checked = value && chkCoincidence.Enabled;
			}
		}

		public int Delay
		{
			get
			{
				return Convert.ToInt32(numDelay.Value);
			}
			set
			{
				// A value above the Maximum of 15 makes NumericUpDown throw
				// ArgumentOutOfRangeException.
				numDelay.Value = numDelay.Enabled ? value : 0;
			}
		}

		public string OutputName
		{
			get
			{
				return grpPanelOutput.Text;
			}

			set
			{
				grpPanelOutput.Text = value;
			}
		}
		#endregion

		#region Constructor
		public PanelOutput()
		{
			InitializeComponent();
		}
		public PanelOutput(Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID type, int outputID)
		{
			InitializeComponent();
			Type = type;
			OutputID = outputID;
		}
		#endregion

		#region Events

		private void optionsChanged(object sender, EventArgs e) // Respond to options changed event
		{
			// The list button is enabled if coincidence is checked, or double knock is in any-zone
			// mode, or the delay is above 0; with none of these it is disabled.
			btnList.Enabled = !(!chkCoincidence.Checked && (!chkDoubleKnock.Checked || !radioDkAnyZone.Checked) && numDelay.Value <= 0);
			chkCoincidence.Enabled = Delay == 0 && supportCoincidence && !chkDoubleKnock.Checked;
			// Any nonzero delay clears coincidence.
			chkCoincidence.Checked = Delay == 0 && chkCoincidence.Checked && supportCoincidence;
			chkDoubleKnock.Enabled = !chkCoincidence.Checked;
			numDelay.Enabled = !chkCoincidence.Checked;
			numDelay.Value = chkCoincidence.Checked ? 0 : numDelay.Value;
			radioDkGlobal.Visible = chkDoubleKnock.Checked;
			radioDkAnyZone.Visible = chkDoubleKnock.Checked;
			if (OptionsChanged != null) // If there is a listener for changes in options, call it
				OptionsChanged(this);
		}

		/// <summary>
		/// Switching style raises CheckedChanged on both radios, so listeners are notified twice.
		/// </summary>
		private void contPulseChange(object sender, EventArgs e) // Respond to pulsing changed event
		{
			if (OptionsChanged != null)
				OptionsChanged(this);
		}

		private void btnList_Clicked(object sender, EventArgs e) // Respond to open list button clicked
		{
			if (ZoneListOpened != null)
				ZoneListOpened(this, e);
		}
		#endregion
	}
}
