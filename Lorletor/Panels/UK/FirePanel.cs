using System;

namespace Lorletor.Panels.UK {
	/// <summary>
	/// Fire panels hold fire devices; loops are calculated only for these. Each model has the
	/// three panel inputs Input1 to Input3 unless it says otherwise.
	/// </summary>
	public abstract class FirePanel : PanelBase {
		public override Type DeviceType => typeof(FireDevice);
		public override int Inputs => 3;
	}
}
