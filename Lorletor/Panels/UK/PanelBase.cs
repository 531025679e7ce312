using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using OutputTypeID = Lorletor.Panel.ConfigTransfer.UK.PanelConfig.Panel.OutputTypeID;

namespace Lorletor.Panels.UK {
	/// <summary>
	/// Limits and capabilities of one panel model. Each model is built by reflection from its
	/// public typeID constant and a parameterless constructor.
	/// </summary>
	public abstract class PanelBase {
		/// <summary>
		/// The panel's row in tblPanel and its network address, set by whoever loaded it.
		/// </summary>
		public int ID { get; set; }
		public byte NetworkAddress { get; set; }

		public abstract byte TypeID { get; }
		public abstract int Inputs { get; }
		public abstract int MaxZones { get; }
		public abstract int MaxZoneLEDs { get; }
		public abstract int MaxLoops { get; }
		public abstract int MaxLoopDevices { get; }
		public abstract int MaxPreferedLoopDevices { get; }
		public abstract int MaxNetworkSize { get; }
		public abstract decimal MaxLoopCurrent { get; }
		public abstract decimal MaxSounderCurrent { get; }
		public abstract decimal LoopVoltage { get; }
		public abstract int MaxSoundersPerLoop { get; }
		public abstract int MaxIOPerLoop { get; }
		public abstract int MaxZMUSpurDevices { get; }
		public abstract int ConventionalSounderOutputs { get; }
		public abstract bool SupportLogo { get; }
		public abstract Type DeviceType { get; }
		public abstract Type[] SupportedDevices { get; }

		public virtual string TypeName => GetType().Name;
		public virtual bool IsRF => false;
		public virtual bool IsUL => false;
		public virtual bool SupportIFC => false;
		public virtual Image Image => null;
		/// <summary>
		/// Cable length in metres a loop may have.
		/// </summary>
		public virtual int MaxLoopLength => 2000;
		/// <summary>
		/// The same 25-character limit that CheckDeviceText, CheckPanelText and CheckZoneText apply.
		/// </summary>
		public virtual int MaxDeviceTextLength => 25;
		public virtual int MaxPanelTextLength => 25;
		public virtual int MaxZoneTextLength => 25;
		public virtual bool DefaultMemberOfGlobalZones => true;
		public virtual TimeSpan DelayMax => new TimeSpan(0, 15, 0);
		public virtual TimeSpan DelayGranularity => new TimeSpan(0, 1, 0);
		public virtual int PulseWidthMax => 15;
		public virtual string DelayFormatString => "{0}";
		public virtual bool AllowAnyAllocatedDevice => false;
		public virtual OutputTypeID[] Outputs => new OutputTypeID[] { };

		/// <summary>
		/// The encoding the configuration's texts are sent in: its own unless the model needs another.
		/// </summary>
		public virtual Encoding PreferredEncoding(Lorletor.Panel.ConfigTransfer.UK.PanelConfig config) {
			return config.Encoding;
		}

		/// <summary>
		/// Panel products of the catalogue made for this model.
		/// </summary>
		public IEnumerable<XMLPanelProduct> Products(XMLPanelProducts all) {
			return all.Panels.Where(p => p != null && p.PanelTypeID == TypeID);
		}

		protected virtual void InsertComponents(int panelID, IDbConnection db, IDbTransaction tx) {
		}

		protected virtual void insertLoops(int panelID, IDbConnection db, IDbTransaction tx) {
		}
	}
}
