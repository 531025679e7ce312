using System.Windows.Forms;

namespace Site_Installer
{
	partial class FanControllerChannel
	{
		private System.ComponentModel.IContainer components;
		private DevicePicker devConfirm;
		private DevicePicker devTarget;
		private System.Windows.Forms.CheckBox chkLoopConfirm;
		private System.Windows.Forms.CheckBox chkLoopMode;
		private System.Windows.Forms.TextBox txtLabel;
		private System.Windows.Forms.CheckBox chkEnabled;
		private DeviceOutput deviceOutput;
	}
}
