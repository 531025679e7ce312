/*
 * Base for lighting panel types, which report LightingDevice as their device type, have no inputs,
 * support four device types and insert no components. PanelDetails marks every subclass as a
 * lighting panel.
 */
using System.Data;
using Lorletor.Panels;

namespace Lorletor.Panels.UK {
	public abstract class LightingPanel : PanelBase {
		public override System.Type DeviceType => typeof (LightingDevice);
		public override int Inputs => 0;
		public override System.Type[] SupportedDevices => new [] {
			typeof(DeviceI.SCAEL),
			typeof(DeviceI.LED),
			typeof(DeviceI.LeadAcid6v),
			typeof(DeviceI.LeadAcid12v),
		};

		protected override void InsertComponents(int panelID, IDbConnection db, IDbTransaction tx) {
			
		}

	}
}
