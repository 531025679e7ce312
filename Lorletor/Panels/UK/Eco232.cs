/*
 * Describes a panel type with id 0xff that has no inputs, zones, loops or supported devices and a
 * network size of 126. Its two insert overrides do nothing.
 */
using System;
using System.Data;
using System.Drawing;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Panels;

namespace Lorletor.Panels.UK {
	public class Eco232 : PanelBase {
		/// <summary>
		/// PanelDetails reads this constant by reflection under the name typeID, so it must remain
		/// a public field with that name.
		/// </summary>
		public const byte typeID = 0xff;
		public override byte TypeID => typeID;
		public override int Inputs => 0;
		public override int MaxZones => 0;
		public override int MaxZoneLEDs => 0;
		public override int MaxLoops => 0;
		public override int MaxLoopDevices => 0;
		public override int MaxPreferedLoopDevices => 0;
		public override int MaxNetworkSize => 126;
		public override decimal MaxLoopCurrent => 0.0m;
		public override decimal MaxSounderCurrent => 0.0m;
		public override decimal LoopVoltage => 0.0m;
		public override int MaxSoundersPerLoop => 0;
		public override int MaxIOPerLoop => 0;
		public override int MaxZMUSpurDevices => 0;
		public override int ConventionalSounderOutputs => 0;
		public override bool SupportLogo => false;
		public override Image Image => Lorletor.Panel.ConfigTransfer.UK.Properties.Resources.ECO232_Icon;
		public override Type DeviceType => typeof(DeviceI);
		/// <summary>
		/// Because this list is empty, PanelDetails leaves DeviceType out of this panel's report.
		/// </summary>
		public override Type[] SupportedDevices => Type.EmptyTypes;

		protected override void InsertComponents(int panelID, IDbConnection db, IDbTransaction tx) {
			
		}

		protected override void insertLoops(int panelID, IDbConnection db, IDbTransaction tx) {
			
		}

	}
}
