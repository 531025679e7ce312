/*
 * Shows the loop loading and battery calculation for one fire panel, and saves every setting the
 * user changes back to the site database. BecomeActive must run first: it reads site, panel,
 * battery, product and loop data, and builds a calculator panel with one loop object and one
 * PnlLoopStats control per loop. SelectLoop then loads one loop's cable and devices into the
 * calculator and, when mFillGrid is set, into a grid. xCalcThisLoop recalculates that loop and the
 * panel totals. The mSaveChanges flag is shared by all change handlers: while it is false, changes
 * the code makes to the controls are neither saved nor recalculated. In normal mode the loop holds
 * real addressed devices; in estimated mode it holds counted device types, and cable lengths are
 * spread across them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Lorletor.LoopCalculator;
using Lorletor.Utils;
using Database = Lorletor.Utils.Database;
using Lorletor.Panels.UK;
using static Lorletor.DeviceI;
using Lorletor.LoopDevices;
using Lorletor.Panel.ConfigTransfer.UK;
using Site_Installer.Properties;

namespace Site_Installer.LoopCalc
{
	public partial class PnlLoopCalc : UserControl
	{
		/// <summary>
		/// Set by BecomeActive on instances that are not for a sanity check. BecomeDeactive clears
		/// it only if it still points at this instance, so deactivating an older control cannot
		/// clear a newer one.
		/// </summary>
		public static PnlLoopCalc LastShownLoopCalc; 
		/// <summary>
		/// Battery capacity option held as a cboBatteryCap item. Percent is copied into the
		/// calculator. Conforms is one of the three flags xVerifyBS5839Conforming checks. ToString
		/// supplies the text the combo shows.
		/// </summary>
		protected class BatteryCap
		{
			public readonly int Percent;
			public readonly bool Conforms;
			public BatteryCap(int percent,bool conforms)
			{
				Percent = percent;
				Conforms = conforms;
			}

			public override string ToString()
			{
				return string.Format(Resources.BatteryCap, Percent);
			}
		}
		/// <summary>
		/// Standby-hours option for cboStandByTime. It follows the same pattern as BatteryCap:
		/// Hours feeds the calculator and Conforms feeds the caption check.
		/// </summary>
		protected class BatteryStandbyTime
		{
			public readonly int Hours;
			public readonly bool Conforms;
			public BatteryStandbyTime(int hours, bool conforms)
			{
				Hours = hours;
				Conforms = conforms;
			}

			public override string ToString()
			{
				return string.Format(Resources.BatteryStandbyTime, Hours);
			}
		}
		/// <summary>
		/// Alarm-minutes option for cboAlarmTime. Mins feeds the calculator and Conforms feeds the
		/// caption check.
		/// </summary>
		protected class BatteryAlarmTime
		{
			public readonly int Mins;
			public readonly bool Conforms;
			public BatteryAlarmTime(int mins, bool conforms)
			{
				Mins = mins;
				Conforms = conforms;
			}

			public override string ToString()
			{
				return string.Format(Resources.BatteryAlarmTime, Mins);
			}
		}
		/// <summary>
		/// Option for cboLEDsIlluminated. Count is a per-loop value that is stored in tblLoop and
		/// copied into the current calculator loop.
		/// </summary>
		protected class LEDsIlluminated
		{
			public readonly int Count;
			public LEDsIlluminated(int count)
			{
				Count = count;
			}

			public override string ToString()
			{
				return string.Format(Resources.LEDsIlluminated, Count);
			}
		}

		protected Font BoldFont = new Font("Microsoft Sans Serif",8.25F,FontStyle.Bold,GraphicsUnit.Point);
		protected Font NormalFont = new Font("Microsoft Sans Serif",8.25F,FontStyle.Regular,GraphicsUnit.Point);

		/// <summary>
		/// Upper bound for an estimated device count. dgvEstDevices_CellEndEdit caps the typed
		/// amount with it, so typing 5000 stores and shows 2000.
		/// </summary>
		public const int MAX_EST_DEVICES = 2000;
		/// <summary>
		/// Getter returns the selected combo item, or null when nothing is selected. The setter
		/// maps any cable onto a combo item and also pushes it into the current calculator loop, so
		/// mLoopCalc must be set before it is used.
		/// </summary>
		Lorletor.LoopCalculator.Cable CableType
		{
			get
			{
				Lorletor.LoopCalculator.Cable cable = cboCableType.SelectedItem as Lorletor.LoopCalculator.Cable;
				return cable;
			}
			set
			{
				Lorletor.LoopCalculator.Cable replacementCable = null;
				Lorletor.LoopCalculator.Cable matchingCable = null;
				foreach (Lorletor.LoopCalculator.Cable cable in cboCableType.Items)
				{
					if (cable.Equals(value))
						matchingCable = cable;
					if (cable.Type == Cable.TYPE.Custom)
						replacementCable = cable;
				}
				// A cable not in the list falls back to the Custom entry. For example, a stored
				// custom impedance read from tblLoop shows as Custom carrying that impedance.
				if (matchingCable == null)
					matchingCable = replacementCable;
				// True when the match is the Custom entry or when the fallback was taken. Copying
				// the values makes the shared Custom item carry the incoming cable's values.
				if (matchingCable == replacementCable)
					replacementCable.CopyValuesOnlyFrom(value);
				if(matchingCable != null)
				{
					cboCableType.SelectedItem = matchingCable;
					mLoopCalc.CableType = matchingCable;
				}
				else if(cboCableType.Items.Count > 0)
				{
					cboCableType.SelectedIndex = 0;
					mLoopCalc.CableType = cboCableType.SelectedItem as Lorletor.LoopCalculator.Cable;
				}
				// The handler does nothing while mSaveChanges is false. Callers that already hold
				// the flag false therefore get no save or recalculation from this call.
				cboCableType_SelectedIndexChanged(null,null);
			}
		}

		/// <summary>
		/// Picks the combo item whose Percent equals value.Percent, or the first item if none
		/// matches. It writes that percent into mPanelCalc. value must be non-null because its
		/// Percent is read inside the loop.
		/// </summary>
		BatteryCap BatteryState
		{
			get
			{
				BatteryCap battery = cboBatteryCap.SelectedItem as BatteryCap;
				return battery;
			}
			set
			{
				BatteryCap replacementBattery = null;
				foreach (BatteryCap battery in cboBatteryCap.Items)
				{
					if (battery.Percent == value.Percent)
						replacementBattery = battery;
				}
				if (replacementBattery != null)
				{
					cboBatteryCap.SelectedItem = replacementBattery;
					mPanelCalc.BatteryCapacity = replacementBattery.Percent;
				}
				else
				{
					cboBatteryCap.SelectedIndex = 0;
					mPanelCalc.BatteryCapacity = (cboBatteryCap.SelectedItem as BatteryCap).Percent;
				}
				cboBatteryCap_SelectedIndexChanged(null, null);
			}
		}
		/// <summary>
		/// Same pattern as BatteryState, matching on Hours and writing
		/// mPanelCalc.BatteryStandbyTimeHours.
		/// </summary>
		BatteryStandbyTime BatteryStandbyTimeState
		{
			get
			{
				BatteryStandbyTime bst = cboStandByTime.SelectedItem as BatteryStandbyTime;
				return bst;
			}
			set
			{
				BatteryStandbyTime replacementBST = null;
				foreach (BatteryStandbyTime bst in cboStandByTime.Items)
				{
					if (bst.Hours == value.Hours)
						replacementBST = bst;
				}
				if (replacementBST != null)
				{
					cboStandByTime.SelectedItem = replacementBST;
					mPanelCalc.BatteryStandbyTimeHours = replacementBST.Hours;
				}
				else
				{
					cboStandByTime.SelectedIndex = 0;
					mPanelCalc.BatteryStandbyTimeHours = (cboStandByTime.SelectedItem as BatteryStandbyTime).Hours;
				}
				cboStandByTime_SelectedIndexChanged(null, null);
			}
		}
		/// <summary>
		/// Same pattern as BatteryState, matching on Mins and writing
		/// mPanelCalc.BatteryAlarmTimeMins.
		/// </summary>
		BatteryAlarmTime BatteryAlarmTimeState
		{
			get
			{
				BatteryAlarmTime bat = cboAlarmTime.SelectedItem as BatteryAlarmTime;
				return bat;
			}
			set
			{
				BatteryAlarmTime replacementBAT = null;
				foreach (BatteryAlarmTime bst in cboAlarmTime.Items)
				{
					if (bst.Mins == value.Mins)
						replacementBAT = bst;
				}
				if (replacementBAT != null)
				{
					cboAlarmTime.SelectedItem = replacementBAT;
					mPanelCalc.BatteryAlarmTimeMins = replacementBAT.Mins;
				}
				else
				{
					cboAlarmTime.SelectedIndex = 0;
					mPanelCalc.BatteryAlarmTimeMins = (cboAlarmTime.SelectedItem as BatteryAlarmTime).Mins;
				}
				cboAlarmTime_SelectedIndexChanged(null, null);
			}
		}
		/// <summary>
		/// Same pattern, matching on Count. It writes into the current calculator loop rather than
		/// the panel, so it needs mLoopCalc set.
		/// </summary>
		LEDsIlluminated LEDsIlluminatedState
		{
			get
			{
				LEDsIlluminated bat = cboLEDsIlluminated.SelectedItem as LEDsIlluminated;
				return bat;
			}
			set
			{
				LEDsIlluminated replacementLI = null;
				foreach (LEDsIlluminated item in cboLEDsIlluminated.Items)
				{
					if (item.Count == value.Count)
						replacementLI = item;
				}
				if (replacementLI != null)
				{
					cboLEDsIlluminated.SelectedItem = replacementLI;
					mLoopCalc.LEDsIlluminated = replacementLI.Count;
				}
				else
				{
					cboLEDsIlluminated.SelectedIndex = 0;
					mLoopCalc.LEDsIlluminated = (cboLEDsIlluminated.SelectedItem as LEDsIlluminated).Count;
				}
				cboLEDsIlluminated_SelectedIndexChanged(null, null);
			}
		}
		
		/// <summary>
		/// The setter matches on product ID, ignoring case, and writes nothing into the calculator.
		/// xCalcThisLoop reads the selected product each time for battery ampere-hours and the
		/// panel's idle and alarm currents.
		/// </summary>
		public XMLPanelProduct PanelType
		{
			get
			{
				XMLPanelProduct prod = cboPanelProd.SelectedItem as XMLPanelProduct;
				return prod;
			}
			set
			{
				XMLPanelProduct replacementProd = null;
				foreach (XMLPanelProduct prod in cboPanelProd.Items)
				{
					if (prod.ID.Equals(value.ID, StringComparison.InvariantCultureIgnoreCase))
					{
						replacementProd = prod;
					}
				}
				if (replacementProd != null)
				{
					cboPanelProd.SelectedItem = replacementProd;
				}
				else
				{
					cboPanelProd.SelectedIndex = 0;
				}
				cboPanelProd_SelectedIndexChanged(null, null);
			}
		}

		/// <summary>
		/// These site fields are filled from tblSite by xReadFromDBInitial. The setters change only
		/// the in-memory copy; nothing in this class writes them back to the database.
		/// </summary>
		public string SiteName
		{ get { return mSiteName; } set { mSiteName = value; } }
		public string SiteAddress1
		{ get { return mSiteAddress1; } set { mSiteAddress1 = value; } }
		public string SiteAddress2
		{ get { return mSiteAddress2; } set { mSiteAddress2 = value; } }
		public string SiteAddress3
		{ get { return mSiteAddress3; } set { mSiteAddress3 = value; } }
		public string SitePostCode
		{ get { return mSitePostCode; } set { mSitePostCode = value; } }
		public string SiteText
		{ get { return mSiteText; } set { mSiteText = value; } }
		public string SiteTel
		{ get { return mSiteTel; } set { mSiteTel = value; } }
		public string SiteFax
		{ get { return mSiteFax; } set { mSiteFax = value; } }
		public string SiteEmail
		{ get { return mSiteEmail; } set { mSiteEmail = value; } }
		public string SiteComments
		{ get { return mSiteComments; } set { mSiteComments = value; } }

		/// <summary>
		/// Read from tblPanel.Name during BecomeActive. It stays null before that, and for RF or
		/// non-FirePanel panels, which return before the name is read.
		/// </summary>
		public string PanelName { get { return mPanelName; } }

		public PanelBase PanelBase { get { return mPanel; } }

		public PnlPanelStats PanelStats { get { return mPanelStats; } }
		/// <summary>
		/// Builds a new array on each call, in the dictionary's enumeration order. The code does
		/// not sort it by loop number.
		/// </summary>
		public PnlLoopStats[] LoopStats
		{
			get
			{
				List<PnlLoopStats> list = new List<PnlLoopStats>();
				foreach (int id in mLoopStats.Keys)
				{
					list.Add(mLoopStats[id]);
				}
				return list.ToArray();
			}
		}
		
		/// <summary>
		/// False after disposal, or after a BecomeActive that found no loops, which shows the
		/// no-loops label.
		/// </summary>
		public bool ValidForReport { get { return !this.IsDisposed && !lblNoWiredLoops.Visible; } }
		

		/// <summary>
		/// Replaced in BecomeActive with a calculator built from the panel. This initial instance
		/// only matters until that first call.
		/// </summary>
		Lorletor.LoopCalculator.Panel mPanelCalc = new Lorletor.LoopCalculator.Panel();

		PanelBase mPanel;
		string mPanelName;
		string mSiteName;
		string mSiteAddress1;
		string mSiteAddress2;
		string mSiteAddress3;
		string mSitePostCode;
		string mSiteText;
		string mSiteTel;
		string mSiteFax;
		string mSiteEmail;
		string mSiteComments;
		/// <summary>
		/// True for the hidden instances built by sSanityCheck. Those skip LastShownLoopCalc and
		/// always use normal mode without reading the stored mode.
		/// </summary>
		bool mForSanityCheck;
		/// <summary>
		/// Gate checked first by every change handler. Code clears it before filling controls and
		/// sets it again afterwards, so programmatic control changes do not write to the database
		/// or recalculate.
		/// </summary>
		bool mSaveChanges;
		/// <summary>
		/// Group caption captured right after InitializeComponent. xVerifyBS5839Conforming rebuilds
		/// the caption from it, so the suffix is never appended twice.
		/// </summary>
		string mOrigName;

		/// <summary>
		/// mLoopStats and mLoopIDs are both keyed by loop number. mLoopIDs gives the tblLoop.LoopID
		/// used by every per-loop query and update.
		/// </summary>
		Dictionary<int, PnlLoopStats> mLoopStats = new Dictionary<int, PnlLoopStats>();
		PnlPanelStats mPanelStats;
		Dictionary<int, int> mLoopIDs = new Dictionary<int, int>();

		/// <summary>
		/// Per device type ID, the loop products allowed for this panel's family, filled lazily by
		/// xGetDevicesProducts. xGetProductAndUpdate finds only types already cached, so
		/// xGetDevicesProducts must run for a type first.
		/// </summary>
		Dictionary<byte, List<XMLLoopDeviceProduct>> mProductCache = new Dictionary<byte, List<XMLLoopDeviceProduct>>();
		/// <summary>
		/// The loop currently loaded. It is null until SelectLoop gets past its combo-selection
		/// step for the first time.
		/// </summary>
		Lorletor.LoopCalculator.Loop mLoopCalc;
		/// <summary>
		/// When false, SelectLoop loads and calculates a loop without adding grid rows or scrolling
		/// the results. This lets every loop contribute to the panel totals.
		/// </summary>
		bool mFillGrid = true;

		/// <summary>
		/// These caches are reloaded for each activation and searched by product code, ignoring
		/// case. A code with no match gives a device with default currents.
		/// </summary>
		List<XMLConventionalDeviceProduct> mZMUProductCache = new List<XMLConventionalDeviceProduct>();
		List<XMLConventionalDeviceProduct> mConvSounderProductCache = new List<XMLConventionalDeviceProduct>();
		List<XMLAuxBoardProduct> mAuxBoardProductCache = new List<XMLAuxBoardProduct>();
		List<XMLPanelProduct> mPanelProdsCache = new List<XMLPanelProduct>();
		List<Lorletor.Device> mPanelDeviceCache = new List<Lorletor.Device>();
	
		/// <summary>
		/// Only builds the controls and stores the arguments. Nothing is read from the database
		/// until BecomeActive.
		/// </summary>
		public PnlLoopCalc(PanelBase panel, bool forSanityCheck)
		{
			InitializeComponent();
			mPanel = panel;
			mForSanityCheck = forSanityCheck;
			mOrigName = grpPanelConfig.Text;
		}
		/// <summary>
		/// Full reload from the database. targetLoop limits loading to the loop with that number;
		/// null loads all loops. mSaveChanges is held false until the first SelectLoop sets it
		/// again.
		/// </summary>
		public void BecomeActive(int? targetLoop = null)
		{
			if(!mForSanityCheck)
				LastShownLoopCalc = this;
			mSaveChanges = false;

			// A new calculator each time, because xReadFromDBInitial adds loops to it. Reusing the
			// old one would repeat loops on a second activation.
			mPanelCalc = new Lorletor.LoopCalculator.Panel(Resources.PanelBattery, mPanel);
			mLoopCalc = null;

			xReadFromDBInitial(targetLoop);
			// Loads loops from last to first with grid filling off, then turns it on for index 0.
			// With three loops, the loops at indices 2 and 1 are calculated silently and the first
			// loop ends up selected and shown.
			mFillGrid = false;
			for (int i = mPanelCalc.Loops.Count - 1; i >= 0; i--)
			{
				if (i == 0)
					mFillGrid = true;
				SelectLoop(mPanelCalc.Loops[i]);
			}
			// This also sets the no-loops label, so the next line corrects that label's visibility
			// afterwards.
			foreach (Control c in this.Controls)
				c.Visible = mPanelCalc.Loops.Count > 0;
			lblNoWiredLoops.Visible = mPanelCalc.Loops.Count == 0;
			xDoEnables();
		}

		/// <summary>
		/// Leaves every control as it is; only the static pointer changes.
		/// </summary>
		public void BecomeDeactive()
		{
			if (LastShownLoopCalc == this)
				LastShownLoopCalc = null;
		}

		/// <summary>
		/// Does nothing when no loaded loop has that number, for example when BecomeActive was
		/// limited to another loop.
		/// </summary>
		public void SelectLoop(int number)
		{
			foreach (Lorletor.LoopCalculator.Loop loop in mPanelCalc.Loops)
			{
				if (loop.Number == number)
				{
					SelectLoop(loop);
					break;
				}
			}
		}

		/// <summary>
		/// Works in two steps. If the combo does not show this loop yet, the method only selects it
		/// and returns; the combo's change handler then calls back here, where the check passes and
		/// the load runs once.
		/// </summary>
		public void SelectLoop(Lorletor.LoopCalculator.Loop loop)
		{
			if (cboLoop.SelectedItem != loop)
			{
				cboLoop.SelectedItem = loop;
				return;
			}
			// Held false while values are put into the length, cable and LED controls below, so
			// none of them save or recalculate. It is set back to true near the end.
			mSaveChanges = false;
			if (mLoopCalc != null)
				mLoopStats[mLoopCalc.Number].IsActive = false;
			mLoopCalc = loop;
			// Resets the calculator loop before reading, so a loop with no tblLoop row still
			// calculates from zero length and the default cable.
			mLoopCalc.Devices.Clear();
			mLoopCalc.LengthToFirst = 0;
			mLoopCalc.CableType = new Lorletor.LoopCalculator.Cable(Cable.TYPE.E36);

			if (mFillGrid)
			{
				// For the first loop, the status label at the top is scrolled into view before the
				// loop's stats, so the panel summary above it shows as well.
				if (mLoopCalc.Number <= 1)
				{
					pnlLoopResults.ScrollControlIntoView(lblStatus);
				}
				mLoopStats[mLoopCalc.Number].IsActive = true;
				pnlLoopResults.ScrollControlIntoView(mLoopStats[mLoopCalc.Number]);
			}
			int totalLength = 0;
			dgvDevices.Rows.Clear();
			dgvEstDevices.Rows.Clear();

			// COALESCE turns NULL columns into defaults: cable type 2, impedance 0, all lengths 0,
			// LEDs 1.
			using (IDbCommand cmd = Database.CreateCommand(
				@"SELECT COALESCE(CableType,2) as CableType, COALESCE(CableImpedance,0) as CableImpedance,
                         COALESCE(CableLengthToFirst,0) as CableLengthToFirst,
                         COALESCE(EstCableLengthToFirst,0) as EstCableLengthToFirst,
                         COALESCE(EstCableLengthFromLast,0) as EstCableLengthFromLast,
                         COALESCE(EstCableLengthTotal,0) as EstCableLengthTotal,
                         COALESCE(LEDsIlluminatedInAlarm,1) as LEDsIlluminatedInAlarm
				  FROM tblLoop
				  WHERE LoopID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "id", mLoopIDs[loop.Number]);
				using (IDataReader r = cmd.ExecuteReader())
				{
					if (r.Read())
					{
						// Normal mode keeps the measured first length in the calculator. Estimated
						// mode instead shows the three estimated lengths in the numeric boxes;
						// with saving off, their change handler does nothing.
						if (radNormalMode.Checked)
							mLoopCalc.LengthToFirst = Convert.ToInt32(r["CableLengthToFirst"]);
						else
						{
							numLenFirst.Value = Convert.ToInt32(r["EstCableLengthToFirst"]);
							numLenLast.Value = Convert.ToInt32(r["EstCableLengthFromLast"]);
							numLenTotal.Value = Convert.ToInt32(r["EstCableLengthTotal"]);
						}
						// Only a Custom cable takes its impedance from the row. If building the
						// cable fails, a message shows and the E36 cable set above stays; the LED
						// setting, which is inside the same try, is then also skipped.
						try
						{
							Lorletor.LoopCalculator.Cable cable = new Cable((Cable.TYPE)Convert.ToInt32(r["CableType"]));
							if (cable.Type == Cable.TYPE.Custom)
								cable.Impedance = Convert.ToDecimal(r["CableImpedance"]);
							CableType = cable;
							numImpedance.Value = cable.Impedance;

							LEDsIlluminatedState = new LEDsIlluminated(Convert.ToInt32(r["LEDsIlluminatedInAlarm"]));
						}
						catch
						{
							MessageBox.Show(this, "Cable type not found, using default.",Resources.GeneralError);
						}
					}
				}
				// The first grid row stands for the panel-to-first-device cable. Its ID of -1
				// makes dgvDevices_CellEndEdit write tblLoop.CableLengthToFirst instead of a zoned
				// device, and its product cell is read-only.
				if (mFillGrid && radNormalMode.Checked)
				{
					int rowIndex = dgvDevices.Rows.Add();
					dgvDevices.Rows[rowIndex].Cells[colID.Name].Value = -1;
					dgvDevices.Rows[rowIndex].Cells[colImage.Name].Value = Resources.panel50x50;
					dgvDevices.Rows[rowIndex].Cells[colType.Name].Value = "";
					dgvDevices.Rows[rowIndex].Cells[colAddress.Name].Value = "";
					dgvDevices.Rows[rowIndex].Cells[colText.Name].Value = Resources.CableLengthToFirstDevice;
					dgvDevices.Rows[rowIndex].Cells[colProduct.Name].ReadOnly = true;
					dgvDevices.Rows[rowIndex].Cells[colLengthToNext.Name].Style.BackColor = Color.LightYellow;
					dgvDevices.Rows[rowIndex].Cells[colLengthToNext.Name].Value = mLoopCalc.LengthToFirst.ToString();
				}
				totalLength += mLoopCalc.LengthToFirst;
			}

			if (radNormalMode.Checked)
			{
				// Ordered by address, so grid rows follow device addresses. A row whose type
				// Device.Create cannot build returns null and is skipped entirely: no grid row, no
				// calculator device, no length.
				using (IDbCommand cmd = Database.CreateCommand(
					@"SELECT zd.ZonedDeviceID, zd.Sensitivity, zd.DeviceID as DeviceType,
                         COALESCE(zd.DeviceText,'') as DeviceText, zd.Address as DeviceAddress,
                         COALESCE(zd.ProductCode,'') as ProductCode,
                         COALESCE(zd.CableLengthToNext,0) as CableLengthToNext
				  FROM tblZonedDevice zd
				  INNER JOIN tblZone z ON zd.ZoneID = z.ZoneID
				  INNER JOIN tblLoop l ON z.LoopID = l.LoopID
				  WHERE l.LoopID = ?
				  ORDER BY l.LoopNumber, zd.Address", TSite.DB))
				{
					Database.AddParameter(cmd, "id", mLoopIDs[loop.Number]);
					using (IDataReader r = cmd.ExecuteReader())
					{
						while (r.Read())
						{
							int zonedDeviceID = Convert.ToInt32(r["ZonedDeviceID"]);
							byte deviceType = Convert.ToByte(r["DeviceType"]);
							byte deviceAddress = Convert.ToByte(r["DeviceAddress"]);
							int cableLengthToNext = Convert.ToInt32(r["CableLengthToNext"]);
							int sensitivity = Convert.ToInt32(r["Sensitivity"]);
							string productCode = Convert.ToString(r["ProductCode"]);

							Lorletor.Device device = Lorletor.Device.Create(deviceType, deviceAddress, mPanel.DeviceType);
							if (device != null)
							{
								// Called first so the type's product list is in mProductCache
								// before the lookup on the next line.
								List<XMLLoopDeviceProduct> prods = xGetDevicesProducts(device);
								// For sounder products, the stored sensitivity selects the volume:
								// 0 low, 1 medium, 2 high.
								XMLLoopDeviceProduct currentProd = xGetProductAndUpdate(deviceType, productCode, sensitivity);

								Lorletor.LoopCalculator.Device calcDevice = new Lorletor.LoopCalculator.Device(deviceAddress, deviceType);
								calcDevice.Count = 1;
								calcDevice.IsSounder = device is Lorletor.Device.SounderType;
								calcDevice.IsIO = device is Lorletor.Device.IOType;
								calcDevice.IsZMU = device is Lorletor.Device.ZMUType;
								calcDevice.UpdateData(cableLengthToNext, currentProd);
								
								ZoneMonitorUnit zmu = device as ZoneMonitorUnit;
								if (zmu != null)
								{
									xUpdateZMUSubDevices(true, zonedDeviceID, calcDevice);//Call must occur after the length and product data have been set up
								}
								calcDevice.TypeDesc = device.DeviceTypeName;
								// A type with no products shows the placeholder, as its grid cell does.
								XMLProduct descProd = (XMLProduct)currentProd ?? new XMLProduct.NoProduct();
								calcDevice.ProductDesc = descProd.ID + ": " + descProd.Name;

								if (mFillGrid)
								{
									int rowIndex = dgvDevices.Rows.Add();
									dgvDevices.Rows[rowIndex].Cells[colID.Name].Value = zonedDeviceID;
									dgvDevices.Rows[rowIndex].Cells[colTypeID.Name].Value = deviceType;
									dgvDevices.Rows[rowIndex].Cells[colSensitivity.Name].Value = sensitivity;
									dgvDevices.Rows[rowIndex].Cells[colImage.Name].Value = device.DeviceImage;
									dgvDevices.Rows[rowIndex].Cells[colType.Name].Value = device.DeviceTypeName;
									dgvDevices.Rows[rowIndex].Cells[colAddress.Name].Value = deviceAddress;
									dgvDevices.Rows[rowIndex].Cells[colText.Name].Value = r["DeviceText"];
									dgvDevices.Rows[rowIndex].Cells[colProduct.Name].Style.BackColor = Color.LightYellow;
									// Each option shows as "ID: Name". The stored code is matched
									// ignoring case; otherwise the first option is used. When the
									// grid is edited, the code is recovered by cutting the text at
									// the first colon, so "X1: Name" is saved as "X1".
									DataGridViewComboBoxCell cells = (DataGridViewComboBoxCell)dgvDevices.Rows[rowIndex].Cells[colProduct.Name];
									cells.ValueType = typeof(string);
									foreach (XMLLoopDeviceProduct prod in prods)
									{
										int insertIndex = cells.Items.Add(prod.ID + ": " + prod.Name);
										if(prod.ID.Equals(productCode,StringComparison.InvariantCultureIgnoreCase))
											cells.Value = cells.Items[insertIndex];
									}
									if (prods.Count == 0)
									{
										XMLProduct prod = new XMLProduct.NoProduct();
										cells.Items.Add(prod.ID + ": " + prod.Name);
									}
									if (cells.Value == null && cells.Items.Count > 0)
										cells.Value = cells.Items[0];
									dgvDevices.Rows[rowIndex].Cells[colOptions.Name].Style.BackColor = Color.LightYellow;
									DataGridViewDisableButtonCell viewButton = (DataGridViewDisableButtonCell)dgvDevices.Rows[rowIndex].Cells[colOptions.Name];
									// Only zone monitor unit rows get a visible Edit button.
									// dgvDevices_CellClick ignores clicks on hidden buttons.
									if (zmu == null)
										viewButton.VisableButton = false;
									else
									{
										viewButton.VisableButton = true;
										viewButton.Value = Resources.Edit;
									}
									dgvDevices.Rows[rowIndex].Cells[colLengthToNext.Name].Style.BackColor = Color.LightYellow;
									dgvDevices.Rows[rowIndex].Cells[colLengthToNext.Name].Value = cableLengthToNext.ToString();
								}
								mLoopCalc.Devices.Add(calcDevice);

								// Running total of the cable. With a first length of 20 and
								// devices at 10, 15 and 30, it reaches 75, which
								// xDisplayTotalLength shows after the loop.
								totalLength += cableLengthToNext;
							}
						}
					}
				}
			}
			else
			{
				// Estimated mode fills only the grid here. mLoopCalc.Devices stays empty until
				// xCalcThisLoop calls xGenerateEstDevicesThisLoop, which rebuilds the devices from
				// these same rows.
				using (IDbCommand cmd = Database.CreateCommand(
					@"SELECT EstimatedDeviceID, DeviceType,
                         COALESCE(ProductCode,'') as ProductCode,
                         COALESCE(Config,'') as Config,
                         COALESCE(Amount,0) as Amount
				      FROM tblEstimatedDevice
				      WHERE LoopID = ?", TSite.DB))
				{
					Database.AddParameter(cmd, "id", mLoopIDs[loop.Number]);
					using (IDataReader r = cmd.ExecuteReader())
					{
						while (r.Read())
						{
							int estID = Convert.ToInt32(r["EstimatedDeviceID"]);
							byte deviceType = Convert.ToByte(r["DeviceType"]);
							string productCode = Convert.ToString(r["ProductCode"]);
							string config = Convert.ToString(r["Config"]);
							int amount = Convert.ToInt32(r["Amount"]);

							// Uses the overload without an address, since estimated rows have none
							// until xGenerateEstDevicesThisLoop numbers them.
							Lorletor.Device device = Lorletor.Device.Create(deviceType, mPanel.DeviceType);
							if (device != null)
							{
								xAddEstimatedDevice(estID, device, productCode, config, amount);
							}
						}
					}
				}
			}
			// The total is clamped to the box's range. The last length shows 0 for a loop with no
			// devices.
			if (radNormalMode.Checked)
			{
				xDisplayTotalLength(totalLength);
				numLenFirst.Value = mLoopCalc.LengthToFirst;
				numLenLast.Value = (mLoopCalc.Devices.Count > 0 ? mLoopCalc.Devices[mLoopCalc.Devices.Count - 1].LengthToNext : 0);
			}
			// Saving is turned back on before the recalculation, so later user edits are stored.
			mSaveChanges = true;
			xDoEnables();
			xCalcThisLoop();
		}
		/// <summary>
		/// errorMessage is written only when the loop is not OK. The number must be a loaded loop
		/// number, or the dictionary lookup throws KeyNotFoundException.
		/// </summary>
		public bool GetLoopStatus(int number, ref string errorMessage)
		{
			if (mLoopStats[number].IsOK)
				return true;
			errorMessage = mLoopStats[number].Message;
			return false;
		}

		/// <summary>
		/// Reads the panel-level result from the last xCalcThisLoop. mPanelStats is only created
		/// for fire panels that are not RF.
		/// </summary>
		public bool GetPanelStatus(ref string errorMessage)
		{
			if (mPanelStats.IsOK)
				return true;
			errorMessage = mPanelStats.Message;
			return false;
		}

		/// <summary>
		/// Sanity-check entry for one loop. Component joins the formatted panel and loop labels
		/// with " / ", and Message returns the text from the loop's stats.
		/// </summary>
		public class LoopLoading : CheckBase
		{
			int mPanelAddress;
			int mLoopNumber;
			string mMessage;
			public LoopLoading(int panelAddress, int loopNumber, string message)
			{
				mPanelAddress = panelAddress;
				mLoopNumber = loopNumber;
				mMessage = message;
			}
			public override object Component
			{
				get
				{
					string p = string.Format(Resources.PanelNumber, mPanelAddress);
					string l = string.Format(Resources.LoopNumber, mLoopNumber);
					return p + " / " + l;
				}
			}

			public override string Message
			{
				get
				{
					return mMessage;
				}
			}
		}
		/// <summary>
		/// Sanity-check entry for panel-level results. It shows only the formatted panel number as
		/// the component.
		/// </summary>
		public class PanelLoading : CheckBase
		{
			int mPanelAddress;
			string mMessage;
			public PanelLoading(int panelAddress, string message)
			{
				mPanelAddress = panelAddress;
				mMessage = message;
			}
			public override object Component
			{
				get
				{
					string p = string.Format(Resources.PanelNumber, mPanelAddress);
					return p;
				}
			}
			public override string Message
			{
				get
				{
					return mMessage;
				}
			}
		}

		/// <summary>
		/// RF panels are skipped. A hidden, disposable instance is built with forSanityCheck true,
		/// so normal mode is forced and LastShownLoopCalc is untouched. With a loop number, only
		/// that loop is loaded and checked; otherwise the panel and every loaded loop are checked,
		/// and a warning is added only for each failure.
		/// </summary>
		public static void sSanityCheck(PanelBase panel, int? loopNumber, List<CheckBase> warnings)
		{
			if (panel.IsRF)
				return;
			using (PnlLoopCalc temp = new PnlLoopCalc(panel, true))
			{
				temp.BecomeActive(loopNumber);
				if (loopNumber.HasValue)
				{
					temp.SelectLoop(loopNumber.Value);
					string msg = "";
					if (!temp.GetLoopStatus(loopNumber.Value, ref msg))
						warnings.Add(new LoopLoading(panel.NetworkAddress, loopNumber.Value, msg));
				}
				else
				{
					string msg = "";
					if (!temp.GetPanelStatus(ref msg))
						warnings.Add(new PanelLoading(panel.NetworkAddress, msg));

					foreach(int key in temp.mLoopStats.Keys)
					{
						if (!temp.GetLoopStatus(key, ref msg))
							warnings.Add(new LoopLoading(panel.NetworkAddress, key, msg));
					}
				}
			}
		}
		/// <summary>
		/// Builds the panel from its tblPanel row through a reflection lookup on the panel type ID.
		/// When no row matches, the method adds no warnings.
		/// </summary>
		public static void sSanityCheck(int panelID, int? loopNumber, List<CheckBase> warnings)
		{
			PanelBase panel = null;
			using (IDbCommand cmd = Database.CreateCommand(
				@"SELECT Address, PanelTypeID
				FROM tblPanel
				WHERE panelid = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "pid", panelID);
				IDataReader r = cmd.ExecuteReader();
				if (r.Read())
				{
					panel = Reflection.CreateObjectFor<PanelBase, byte>("typeID", Convert.ToByte(r["PanelTypeID"]));
					panel.ID = panelID;
					panel.NetworkAddress = Convert.ToByte(r["Address"]);
				}
			}
			if (panel != null)
			{
				sSanityCheck(panel, loopNumber, warnings);
			}
		}
		/// <summary>
		/// Replaces the list contents with the panel's products taken from the program-wide product
		/// set.
		/// </summary>
		public static void sGetPanelProducts(PanelBase panel, List<XMLPanelProduct> products)
		{
			products.Clear();
			products.AddRange(panel.Products(Program.PanelProducts));
		}
		public static void sGetPanelDevices(PanelBase panel, List<Lorletor.Device> devices)
		{
			devices.Clear();
			foreach (Type device in panel.SupportedDevices)
			{
				//We don't have an instance of these types, so we use reflection to grab description and image.
				//For this to work all supported devices must inherit from Lorletor.Device and fulfill the given contract
				byte type = Convert.ToByte(device.GetField("DeviceID").GetRawConstantValue());
				devices.Add(Lorletor.Device.Create(type, panel.DeviceType));
			}
		}
		#region methods/functions/properties - private
		/// <summary>
		/// Clears caches, stats and mappings, then reads in order: product caches, site, panel
		/// name, battery options, panel product, LED options, results layout, loops, cables and
		/// finally the stored mode. RF panels and panels that are not FirePanel return early with
		/// no loops, which makes BecomeActive show the no-loops label.
		/// </summary>
		void xReadFromDBInitial(int? targetLoop)
		{
			mProductCache.Clear();
			mZMUProductCache.Clear();
			mConvSounderProductCache.Clear();
			mAuxBoardProductCache.Clear();
			
			mLoopStats.Clear();
			mPanelStats = null;
			mLoopIDs.Clear();
			// Removes from the end so the remaining indices stay valid. lblStatus is kept because
			// the results layout is measured from it.
			for (int i = pnlLoopResults.Controls.Count - 1; i >= 0; i--)
			{
				if (pnlLoopResults.Controls[i] != lblStatus)
					pnlLoopResults.Controls.RemoveAt(i);
			}	
			if(mPanel.IsRF)
				return;
			if(!(mPanel is FirePanel))
				return;
			DlgZMU.sGetProducts(mPanel,mZMUProductCache);
			DlgConvSounders.sGetProducts(mPanel,mConvSounderProductCache);
			DlgAuxBoards.sGetProducts(mPanel,mAuxBoardProductCache);
			sGetPanelProducts(mPanel,mPanelProdsCache);
			sGetPanelDevices(mPanel,mPanelDeviceCache);

			using (IDbCommand cmd = Database.CreateCommand(
				@"SELECT Name, Address1, Address2, Address3, PostCode,
					SiteText, Comments, Tel, Fax, Email
				FROM tblSite", TSite.DB))
			{
				// If tblSite holds several rows, the values from the last one read are kept.
				IDataReader reader = cmd.ExecuteReader();
				while (reader.Read())
				{
					mSiteName = Convert.ToString(reader["Name"]);
					mSiteAddress1 = Convert.ToString(reader["Address1"]);
					mSiteAddress2 = Convert.ToString(reader["Address2"]);
					mSiteAddress3 = Convert.ToString(reader["Address3"]);
					mSitePostCode = Convert.ToString(reader["PostCode"]);
					mSiteText = Convert.ToString(reader["SiteText"]);
					mSiteComments = Convert.ToString(reader["Comments"]);
					mSiteTel = Convert.ToString(reader["Tel"]);
					mSiteFax = Convert.ToString(reader["Fax"]);
					mSiteEmail = Convert.ToString(reader["Email"]);
				}
			}
			using (IDbCommand cmdGetPanelName = Database.CreateCommand(
				@"SELECT Name
				  FROM tblPanel
				  WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmdGetPanelName, "panel", mPanel.ID);
				using (IDataReader r = cmdGetPanelName.ExecuteReader())
				{
					if (r.Read())
					{
						mPanelName = Convert.ToString(r["Name"]);
					}
				}
			}
			// Panels that are not UL get 80% (conforming) and 90% (not conforming); UL panels get
			// only 90%. The NULL default, 80 or 90, is always one of the listed options. A stored
			// value not in the list falls back to the first item.
			string defaultBatteryQuality = "90";
			cboBatteryCap.Items.Clear();
			if (!mPanel.IsUL)
			{
				cboBatteryCap.Items.Add(new BatteryCap(80, true));
				defaultBatteryQuality = "80";
			}
			cboBatteryCap.Items.Add(new BatteryCap(90, false));
			using (IDbCommand cmdGetBattery = Database.CreateCommand(
				@"SELECT COALESCE(BatteryCap," + defaultBatteryQuality + @") as BatteryCap
				  FROM tblPanel
				  WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmdGetBattery, "panel", mPanel.ID);
				using (IDataReader r = cmdGetBattery.ExecuteReader())
				{
					if (r.Read())
					{
						int battery = Convert.ToInt32(r["BatteryCap"]);
						foreach (BatteryCap bat in cboBatteryCap.Items)
						{
							if (bat.Percent == battery)
								cboBatteryCap.SelectedItem = bat;
						}
						if (cboBatteryCap.SelectedItem == null)
							cboBatteryCap.SelectedIndex = 0;
					}
				}
			}
			// Four standby options, all conforming. A NULL column reads as 24.
			cboStandByTime.Items.Clear();
			cboStandByTime.Items.Add(new BatteryStandbyTime(24, true));
			cboStandByTime.Items.Add(new BatteryStandbyTime(30, true));
			cboStandByTime.Items.Add(new BatteryStandbyTime(48, true));
			cboStandByTime.Items.Add(new BatteryStandbyTime(72, true));

			using (IDbCommand cmdGetBattery = Database.CreateCommand(
				@"SELECT COALESCE(BatteryIdleTime,24) as BatteryIdleTime
				  FROM tblPanel
				  WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmdGetBattery, "panel", mPanel.ID);
				using (IDataReader r = cmdGetBattery.ExecuteReader())
				{
					if (r.Read())
					{
						int battery = Convert.ToInt32(r["BatteryIdleTime"]);

						foreach (BatteryStandbyTime bat in cboStandByTime.Items)
						{
							if (bat.Hours == battery)
								cboStandByTime.SelectedItem = bat;
						}
						if (cboStandByTime.SelectedItem == null)
							cboStandByTime.SelectedIndex = 0;
					}
				}
			}
			cboAlarmTime.Items.Clear();
			// UL panels get a single 5-minute option that does not conform. Other panels get 5 to
			// 60 minutes in steps of 5, twelve options, conforming from 30 up. A NULL reads as 30,
			// which for UL is missing from the list and falls back to 5.
			if (mPanel.IsUL)
			{
				cboAlarmTime.Items.Add(new BatteryAlarmTime(5,false));
			}
			else
			{
				for (int i = 5; i <= 60; i += 5)
				{
					cboAlarmTime.Items.Add(new BatteryAlarmTime(i, (i>=30)));
				}
			}
			using (IDbCommand cmdGetBattery = Database.CreateCommand(
				@"SELECT COALESCE(BatteryAlarmTime,30) as BatteryAlarmTime
				  FROM tblPanel
				  WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmdGetBattery, "panel", mPanel.ID);
				using (IDataReader r = cmdGetBattery.ExecuteReader())
				{
					if (r.Read())
					{
						int battery = Convert.ToInt32(r["BatteryAlarmTime"]);

						foreach (BatteryAlarmTime bat in cboAlarmTime.Items)
						{
							if (bat.Mins == battery)
								cboAlarmTime.SelectedItem = bat;
						}
						if (cboAlarmTime.SelectedItem == null)
							cboAlarmTime.SelectedIndex = 0;
					}
				}
			}
			cboPanelProd.Items.Clear();
			cboPanelProd.Items.AddRange(mPanelProdsCache.ToArray());
			using (IDbCommand cmdGetPanelProd = Database.CreateCommand(
				@"SELECT COALESCE(ProductCode,'') as ProductCode
				  FROM tblPanel
				  WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmdGetPanelProd, "panel", mPanel.ID);
				using (IDataReader r = cmdGetPanelProd.ExecuteReader())
				{
					if (r.Read())
					{
						string prod = Convert.ToString(r["ProductCode"]);
						foreach (XMLPanelProduct prods in cboPanelProd.Items)
						{
							if (prods.ID.Equals(prod, StringComparison.InvariantCultureIgnoreCase))
								cboPanelProd.SelectedItem = prods;
						}
						if (cboPanelProd.SelectedItem == null)
							cboPanelProd.SelectedIndex = 0;
					}
				}
			}
			// Eleven options from 0 to 10. The per-loop value is selected later, in SelectLoop.
			cboLEDsIlluminated.Items.Clear();
			for (int i = 0; i <= 10; i++)
				cboLEDsIlluminated.Items.Add(new LEDsIlluminated(i));


			// Results controls are stacked under lblStatus with 4 pixels between them, inset 3
			// pixels on each side. This is why the panel width minus 6 is used.
			int panelY = lblStatus.Top + lblStatus.Height + 2;

			mPanelStats = new PnlPanelStats(mPanelCalc);
			mPanelStats.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			mPanelStats.Left = 3;
			mPanelStats.Top = panelY;
			mPanelStats.Width = pnlLoopResults.Width - 6;
			pnlLoopResults.Controls.Add(mPanelStats);

			panelY += mPanelStats.Height + 4;
			// Conventional sounders and aux boards belong to the panel calculator. They are loaded
			// once per activation and again after their dialogs commit.
			xUpdateConvSounderDevices();
			xUpdateAuxBoards();
			using(IDbCommand cmdLoad = Database.CreateCommand(
				@"SELECT LoopID, LoopNumber
				  FROM tblLoop
				  WHERE PanelID = ?
				  ORDER BY LoopNumber", TSite.DB))
			{
				Database.AddParameter(cmdLoad, "panel", mPanel.ID);
				using (IDataReader reader = cmdLoad.ExecuteReader())
				{
					while (reader.Read())
					{
						int loopNumber = Convert.ToInt32(reader["LoopNumber"]);
						if (targetLoop == null || targetLoop.Value == loopNumber)
						{
							Lorletor.LoopCalculator.Loop loop = new Lorletor.LoopCalculator.Loop(loopNumber);
							loop.Voltage = mPanel.LoopVoltage;
							loop.MaxDevices = mPanel.MaxPreferedLoopDevices;
							// A sounder limit set elsewhere in the program replaces the panel's
							// own per-loop sounder maximum.
							if (Lorletor.Panel.ConfigTransfer.UK.SoundersPerLoopLimit.SounderLimitModified)
								loop.MaxSounders = Lorletor.Panel.ConfigTransfer.UK.SoundersPerLoopLimit.SounderLimit;
							else
								loop.MaxSounders = mPanel.MaxSoundersPerLoop;
							loop.MaxIOs = mPanel.MaxIOPerLoop;
							loop.MaxZMUDevices = mPanel.MaxZMUSpurDevices;
							mPanelCalc.Loops.Add(loop);

							PnlLoopStats loopStats = new PnlLoopStats(mPanelCalc, loop);
							loopStats.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
							loopStats.Left = 3;
							loopStats.Top = panelY;
							loopStats.Width = mPanelStats.Width;
							mLoopStats[loop.Number] = loopStats;
							mLoopIDs[loop.Number] = Convert.ToInt32(reader["LoopID"]);
							pnlLoopResults.Controls.Add(mLoopStats[loop.Number]);

							panelY += loopStats.Height + 4;
						}
					}
				}
			}
			cboLoop.Items.Clear();
			cboLoop.Items.AddRange(mPanelCalc.Loops.ToArray());

			cboCableType.Items.Clear();
			cboCableType.Items.AddRange(Lorletor.LoopCalculator.Cable.sGetAllCables().ToArray());

			// Sanity-check instances skip the stored mode and use normal mode. The radios are
			// changed with saving off so their handlers neither reload loops nor save.
			if (mForSanityCheck)
			{
				mSaveChanges = false;
				radNormalMode.Checked = true;
				radEstMode.Checked = false;
				mSaveChanges = true;
				return;
			}

			// Mode 1 means estimated; 0 or any other value means normal. The switch functions are
			// called directly because the radio handlers return while saving is off.
			using (IDbCommand cmdGetMode = Database.CreateCommand(
					@"SELECT COALESCE(CalculationMode,0) as CalculationMode
				      FROM tblPanel
				      WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmdGetMode, "panel", mPanel.ID);
				using (IDataReader r = cmdGetMode.ExecuteReader())
				{
					if (r.Read())
					{
						int mode = Convert.ToInt32(r["CalculationMode"]);
						mSaveChanges = false;
						switch (mode)
						{
							case 1:	
								radNormalMode.Checked = false;
								radEstMode.Checked = true;
								xSwitchToEstMode();
								break;
							case 0:
							default:
								radNormalMode.Checked = true;
								radEstMode.Checked = false;
								xSwitchToNormalMode();
								break;
						}
						mSaveChanges = true;
					}
				}
			}
		}
		/// <summary>
		/// Changes only visibility and widths. The three length boxes are sized to end 5 pixels
		/// before the update button: with the button at X 300 and the box at X 120, the width is
		/// 175.
		/// </summary>
		void xSwitchToNormalMode()
		{
			dgvDevices.Visible = true;
			dgvEstDevices.Visible = false;
			btAddEstDevice.Visible = false;
			btSpread.Visible = false;
			btDeleteEstDevice.Visible = false;
			btUpdateAndyMethod.Visible = true;
			numLenTotal.Width = btUpdateAndyMethod.Location.X - numLenTotal.Location.X - 5;
			numLenFirst.Width = numLenTotal.Width;
			numLenLast.Width = numLenTotal.Width;
		}
		/// <summary>
		/// Estimated mode hides the update button, so the length boxes take numImpedance's width
		/// instead.
		/// </summary>
		void xSwitchToEstMode()
		{
			dgvDevices.Visible = false;
			dgvEstDevices.Visible = true;
			btAddEstDevice.Visible = true;
			btSpread.Visible = true;
			btDeleteEstDevice.Visible = true;
			btUpdateAndyMethod.Visible = false;
			numLenTotal.Width = numImpedance.Width;
			numLenFirst.Width = numLenTotal.Width;
			numLenLast.Width = numLenTotal.Width;
		}

		/// <summary>
		/// Builds a type's list once and returns that cached list on later calls. A product is kept
		/// when it supports the type and matches the panel's family interface; only the first
		/// matching family branch is tried.
		/// </summary>
		List<XMLLoopDeviceProduct> xGetDevicesProducts(Lorletor.Device device)
		{
			List<XMLLoopDeviceProduct> products;
			if (!mProductCache.ContainsKey(device.TypeID))
			{
				products = new List<XMLLoopDeviceProduct>();
				foreach (XMLLoopDeviceProduct prod in Program.LoopProducts.Devices)
				{
					if (prod.DeviceTypes.Contains(device.TypeID) && prod != null)
					{
						if (mPanel is IMenvier && prod.IsMenvier) products.Add(prod);
						else if (mPanel is ILorletor && prod.IsLorletor) products.Add(prod);
						else if (mPanel is IJSB && prod.IsJSB) products.Add(prod);
						else if (mPanel is IUltimate && prod.IsUltimate) products.Add(prod);
					}
				}
				mProductCache[device.TypeID] = products;
			}
			else
			{
				products = mProductCache[device.TypeID];
			}
			return products;
		}
		/// <summary>
		/// Rebuilds a ZMU's spur devices. loopDevice is true with a zoned device ID and false with
		/// an estimated device ID, and the ZMU dialog's helper also fills SpurCableLength. A spur
		/// whose product code is not cached is still counted, but with default currents.
		/// </summary>
		void xUpdateZMUSubDevices(bool loopDevice,int deviceID,Lorletor.LoopCalculator.Device device)
		{
			device.SpurDevices.Clear();

			List<DlgZMU.ZMUProduct> prods = new List<DlgZMU.ZMUProduct>();
			DlgZMU.sGetZMUProducts(loopDevice, deviceID, ref device.SpurCableLength, prods);
			
			device.SpurEndNodeCurrent = 0.0015M;
			foreach (DlgZMU.ZMUProduct zmuProd in prods)
			{
				Lorletor.LoopCalculator.Device spur = new Lorletor.LoopCalculator.Device();
				spur.Count = zmuProd.Amount;
				XMLConventionalDeviceProduct prod = xGetZMUProduct(zmuProd.ProductCode);
				if (prod != null)
				{
					spur.IdleCurrent = prod.LoopCurrentIdle;
					spur.AlarmCurrent = prod.LoopCurrentAlarm;
				}
				device.SpurDevices.Add(spur);
			}
		}
		/// <summary>
		/// Rebuilds the panel's conventional sounders from the database. An unknown product code
		/// still adds the sounder with its count, but without currents or descriptions.
		/// </summary>
		void xUpdateConvSounderDevices()
		{
			mPanelCalc.ConvSounders.Clear();
			List<DlgConvSounders.SounderProduct> prods = new List<DlgConvSounders.SounderProduct>();
			DlgConvSounders.sGetSounderProducts(mPanel.ID, prods);
			
			foreach (DlgConvSounders.SounderProduct beeperConvProd in prods)
			{
				Lorletor.LoopCalculator.Device beeper = new Lorletor.LoopCalculator.Device();
				beeper.Count = beeperConvProd.Amount;
				XMLConventionalDeviceProduct prod = xGetConvSounderProduct(beeperConvProd.ProductCode);
				if (prod != null)
				{
					beeper.IdleCurrent = prod.LoopCurrentIdle;
					beeper.AlarmCurrent = prod.LoopCurrentAlarm;
					beeper.TypeDesc = Resources.Conventional;
					beeper.ProductDesc = prod.ID + ": " + prod.Name;
				}
				mPanelCalc.ConvSounders.Add(beeper);
			}
		}
		/// <summary>
		/// Same pattern as the conventional sounders, for aux boards, using the board product's own
		/// idle and alarm currents.
		/// </summary>
		void xUpdateAuxBoards()
		{
			mPanelCalc.AuxBoards.Clear();
			List<DlgAuxBoards.AuxBoardProduct> prods = new List<DlgAuxBoards.AuxBoardProduct>();
			DlgAuxBoards.sGetProductsFromDB(mPanel.ID, prods);

			foreach(DlgAuxBoards.AuxBoardProduct auxProd in prods)
			{
				Lorletor.LoopCalculator.Device aux = new Lorletor.LoopCalculator.Device();
				aux.Count = auxProd.Amount;
				XMLAuxBoardProduct prod = xGetAuxBoardProduct(auxProd.ProductCode);
				if (prod != null)
				{
					aux.IdleCurrent = prod.CurrentIdle;
					aux.AlarmCurrent = prod.CurrentAlarm;
					aux.TypeDesc = Resources.AuxBoard;
					aux.ProductDesc = prod.ID + ": " + prod.Name;
				}
				mPanelCalc.AuxBoards.Add(aux);
			}
		}

		/// <summary>
		/// Returns early when no loops are loaded, because the cable combo may then have no
		/// selection to read. Impedance is editable only for a Custom cable.
		/// </summary>
		void xDoEnables()
		{
			if (mPanelCalc.Loops.Count == 0)
				return;

			numImpedance.Enabled = CableType.Type == Cable.TYPE.Custom;
			// At least two rows are needed: the first-length row plus one device.
			btUpdateAndyMethod.Enabled = dgvDevices.Rows.Count > 1;
			xVerifyBS5839Conforming();
		}
		/// <summary>
		/// This lookup and the two below are linear searches that ignore case and return null when
		/// no product has the code.
		/// </summary>
		XMLConventionalDeviceProduct xGetZMUProduct(string code)
		{
			foreach (XMLConventionalDeviceProduct prod in mZMUProductCache)
			{
				if (prod.ID.Equals(code, StringComparison.InvariantCultureIgnoreCase))
					return prod;
			}
			return null;
		}
		XMLConventionalDeviceProduct xGetConvSounderProduct(string code)
		{
			foreach (XMLConventionalDeviceProduct prod in mConvSounderProductCache)
			{
				if (prod.ID.Equals(code, StringComparison.InvariantCultureIgnoreCase))
					return prod;
			}
			return null;
		}
		XMLAuxBoardProduct xGetAuxBoardProduct(string code)
		{
			foreach (XMLAuxBoardProduct prod in mAuxBoardProductCache)
			{
				if (prod.ID.Equals(code, StringComparison.InvariantCultureIgnoreCase))
					return prod;
			}
			return null;
		}

		/// <summary>
		/// Returns the first device with that address, or null when no loop is loaded.
		/// </summary>
		Lorletor.LoopCalculator.Device xGetDeviceByAddress(int address)
		{
			if (mLoopCalc == null)
				return null;
			foreach (Lorletor.LoopCalculator.Device device in mLoopCalc.Devices)
			{
				if (device.Address == address)
					return device;
			}
			return null;
		}
		/// <summary>
		/// Applies a length change to the shown total. With a total of 100 and a segment changed
		/// from 10 to 25, the total becomes 115; a result below 0 becomes 0.
		/// </summary>
		void xOffsetTotalLength(int offset)
		{
			int total = (int)numLenTotal.Value + offset;
			if (total < 0)
				total = 0;
			xDisplayTotalLength(total);
		}
		/// <summary>
		/// Clamps to 0 through the box maximum, which is 10000. Setting the value raises
		/// numLen_ValueChanged, which returns in normal mode.
		/// </summary>
		void xDisplayTotalLength(int length)
		{
			if (length < 0)
				length = 0;
			if (length > numLenTotal.Maximum)
				length = (int)numLenTotal.Maximum;
			numLenTotal.Value = length;
		}
		/// <summary>
		/// Writes to the current loop's row, so mLoopCalc must be set. The enum type value and the
		/// impedance are written together.
		/// </summary>
		void xSaveCableToDB(Lorletor.LoopCalculator.Cable cable)
		{
			using (IDbCommand cmd = Database.CreateCommand(
				"UPDATE tblLoop SET CableType = ?, CableImpedance = ? WHERE LoopID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "type", cable.Type);
				Database.AddParameter(cmd, "imp", cable.Impedance);
				Database.AddParameter(cmd, "id", mLoopIDs[mLoopCalc.Number]);
				cmd.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// This save and the two after it write panel-level values keyed by mPanel.ID. The LED save
		/// writes per loop, keyed through mLoopIDs.
		/// </summary>
		void xSaveBatToDB(BatteryCap bat)
		{
			using (IDbCommand cmd = Database.CreateCommand(
			   "UPDATE tblPanel SET BatteryCap = ? WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "bc", bat.Percent);
				Database.AddParameter(cmd, "id", mPanel.ID);
				cmd.ExecuteNonQuery();
			}
		}
		void xSaveStandbyTimeToDB(BatteryStandbyTime bat)
		{
			using (IDbCommand cmd = Database.CreateCommand(
			   "UPDATE tblPanel SET BatteryIdleTime = ? WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "bc", bat.Hours);
				Database.AddParameter(cmd, "id", mPanel.ID);
				cmd.ExecuteNonQuery();
			}
		}
		void xSaveAlarmTimeToDB(BatteryAlarmTime bat)
		{
			using (IDbCommand cmd = Database.CreateCommand(
			   "UPDATE tblPanel SET BatteryAlarmTime = ? WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "bc", bat.Mins);
				Database.AddParameter(cmd, "id", mPanel.ID);
				cmd.ExecuteNonQuery();
			}
		}
		void xSaveLEDIlluminatedToDB(LEDsIlluminated bat)
		{
			using (IDbCommand cmd = Database.CreateCommand(
			   "UPDATE tblLoop SET LEDsIlluminatedInAlarm = ? WHERE LoopID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "bc", bat.Count);
				Database.AddParameter(cmd, "id", mLoopIDs[mLoopCalc.Number]);
				cmd.ExecuteNonQuery();
			}
		}
		void xSaveProdToDB(XMLPanelProduct prod)
		{
			using (IDbCommand cmd = Database.CreateCommand(
			   "UPDATE tblPanel SET ProductCode = ? WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "bc", prod.ID);
				Database.AddParameter(cmd, "id", mPanel.ID);
				cmd.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Stores 0 for normal and 1 for estimated, matching how xReadFromDBInitial reads
		/// CalculationMode.
		/// </summary>
		void xSaveMode(int mode)
		{
			using (IDbCommand cmd = Database.CreateCommand(
				"UPDATE tblPanel SET CalculationMode = ? WHERE PanelID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "bm", mode);
				Database.AddParameter(cmd, "id", mPanel.ID);
				cmd.ExecuteNonQuery();
			}
		}
		/// <summary>
		/// Rebuilds the calculator's devices from tblEstimatedDevice. Each row expands into Amount
		/// devices, numbered 1, 2, 3 and so on across all rows, and the estimated total cable
		/// length is then spread over them.
		/// </summary>
		void xGenerateEstDevicesThisLoop()
		{
			mLoopCalc.Devices.Clear();

			int first = 0;
			int last = 0;
			int total = 0;

			using (IDbCommand cmdLoad = Database.CreateCommand(
				@"SELECT COALESCE(EstCableLengthToFirst,0) as EstCableLengthToFirst,
                         COALESCE(EstCableLengthFromLast,0) as EstCableLengthFromLast,
                         COALESCE(EstCableLengthTotal,0) as EstCableLengthTotal
				  FROM tblLoop
				  WHERE LoopID = ?", TSite.DB))
			{
				Database.AddParameter(cmdLoad, "id", mLoopIDs[mLoopCalc.Number]);
				using (IDataReader reader = cmdLoad.ExecuteReader())
				{
					if (reader.Read())
					{
						first = Convert.ToInt32(reader["EstCableLengthToFirst"]);
						last = Convert.ToInt32(reader["EstCableLengthFromLast"]);
						total = Convert.ToInt32(reader["EstCableLengthTotal"]);
					}
				}
			}
			using (IDbCommand cmdLoad = Database.CreateCommand(
				@"SELECT EstimatedDeviceID, DeviceType,
                         COALESCE(ProductCode,'') as ProductCode,
                         COALESCE(Config,'') as Config,
                         COALESCE(Amount,0) as Amount
			      FROM tblEstimatedDevice
			      WHERE LoopID = ?", TSite.DB))
			{
				Database.AddParameter(cmdLoad, "id", mLoopIDs[mLoopCalc.Number]);
				using (IDataReader reader = cmdLoad.ExecuteReader())
				{
					byte address = 0;
					while (reader.Read())
					{
						int dbID = Convert.ToInt32(reader["EstimatedDeviceID"]);
						byte deviceType = Convert.ToByte(reader["DeviceType"]);
						string productCode = Convert.ToString(reader["ProductCode"]);
						string configS = Convert.ToString(reader["Config"]);
						int config = 0;
						// A non-numeric Config reads as 0. For sounders, this number is the volume
						// index passed to xGetProductAndUpdate.
						int.TryParse(configS, out config);
						int amount = Convert.ToInt32(reader["Amount"]);

						Lorletor.Device device = Lorletor.Device.Create(deviceType, address, mPanel.DeviceType);
						if (device != null)
						{
							xGetDevicesProducts(device);
							// The product is looked up once per row and used by every device
							// generated from that row.
							XMLLoopDeviceProduct prod = xGetProductAndUpdate(deviceType, productCode, config);

							for (int j = 0; j < amount; j++)
							{
								address++;
								device.Address = address;
								if (!(device is Lorletor.Device.SounderType))
									config = 0;
								Lorletor.LoopCalculator.Device calcDevice = new Lorletor.LoopCalculator.Device(address, deviceType);
								calcDevice.Count = 1;
								calcDevice.IsSounder = device is Lorletor.Device.SounderType;
								calcDevice.IsIO = device is Lorletor.Device.IOType;
								calcDevice.IsZMU = device is Lorletor.Device.ZMUType;
								calcDevice.UpdateData(0, prod);
								calcDevice.TypeDesc = device.DeviceTypeName;
								XMLProduct descProd = (XMLProduct)prod ?? new XMLProduct.NoProduct();
								calcDevice.ProductDesc = descProd.ID + ": " + descProd.Name;
								// Each generated copy of a type 14 row gets spur devices built
								// from that estimated row's ZMU products.
								if (deviceType == 14)
									xUpdateZMUSubDevices(false, dbID, calcDevice);
								mLoopCalc.Devices.Add(calcDevice);
							}
						}
					}
				}
			}
			// The first length counts only when the loop has at least one device.
			if (mLoopCalc.Devices.Count == 0)
				mLoopCalc.LengthToFirst = 0;
			else
				mLoopCalc.LengthToFirst = first;

			// Splits total minus first minus last evenly over the gaps between devices, gives any
			// remainder 1 each to the earliest gaps, and gives the last device the from-last
			// length. With total 100, first 10, last 20 and 4 devices: 70 over 3 gaps gives 24,
			// 23, 23, then 20. With 1 device, the 70 has no gap, so the last device gets 90.
			int each = 0;

			int len = total - first - last;
			if (len < 0)
				len = 0;

			int lenPerDevice = 0;
			if (mLoopCalc.Devices.Count > 1)
			{
				each = len / (mLoopCalc.Devices.Count - 1);
				lenPerDevice = each * (mLoopCalc.Devices.Count - 1);
			}
			int lenError = len - lenPerDevice;
			for (int i = 0, l = mLoopCalc.Devices.Count - 1; i < l; i++)
			{
				mLoopCalc.Devices[i].LengthToNext = each;
				if (lenError > 0)
				{
					lenError--;
					mLoopCalc.Devices[i].LengthToNext++;
				}
			}
			if (mLoopCalc.Devices.Count > 0)
				mLoopCalc.Devices[mLoopCalc.Devices.Count-1].LengthToNext = last + lenError;
		}
		/// <summary>
		/// Copies the panel limits and the selected panel product's battery capacity into the
		/// calculator, recalculates the current loop, then the panel over all loop stats. It needs
		/// mLoopCalc and a selected panel product.
		/// </summary>
		void xCalcThisLoop()
		{
			mPanelCalc.MaxCurrentSounders = mPanel.MaxSounderCurrent * mPanel.ConventionalSounderOutputs;
			mPanelCalc.MaxBatteryPower = PanelType.BatteryAH;
			mPanelCalc.MaxLoopLength = mPanel.MaxLoopLength;
			if (radNormalMode.Checked)
			{
				List<DeviceResult> device = mLoopStats[mLoopCalc.Number].Calculate();
				// Device i goes in grid row i + 1, because row 0 is the first-length row. After a
				// silent load the grid has no rows, so nothing is written.
				for (int i = 0; i < device.Count && i + 1 < dgvDevices.Rows.Count; i++)
				{
					// A negative spur drop means the value is not used, so the loop drop shows
					// instead. A spur drop of -1, a drop of 1.234 and a current of 0.01234 show as
					// "1.23 / 0.0123".
					dgvDevices.Rows[i + 1].Cells[colStatusIdle.Index].Value = string.Format("{0} / {1}", 
						Math.Round(device[i].SpurVoltageDropIdle < 0 ? device[i].VoltageDropIdle : device[i].SpurVoltageDropIdle,2), Math.Round(device[i].CurrentIdle,4));
					dgvDevices.Rows[i + 1].Cells[colStatusAlarm.Index].Value = string.Format("{0} / {1}", 
						Math.Round(device[i].SpurVoltageDropAlarm < 0 ? device[i].VoltageDropAlarm : device[i].SpurVoltageDropAlarm,2), Math.Round(device[i].CurrentAlarm,4));
				}
			}
			else
			{
				xGenerateEstDevicesThisLoop();
				mLoopStats[mLoopCalc.Number].Calculate();
			}
			// The battery settings are read from the combos on every recalculation. BatteryState
			// and the two other states must therefore have selections.
			mPanelCalc.BatteryCapacity = BatteryState.Percent;
			mPanelCalc.BatteryStandbyTimeHours = BatteryStandbyTimeState.Hours;
			mPanelCalc.BatteryAlarmTimeMins = BatteryAlarmTimeState.Mins;
			mPanelCalc.AmpsRequirementStandby = PanelType.CurrentIdle;
			mPanelCalc.AmpsRequirementAlarm = PanelType.CurrentAlarm;

			List<PnlLoopStats> list = new List<PnlLoopStats>();
			foreach (PnlLoopStats stats in mLoopStats.Values)
				list.Add(stats);
			mPanelStats.Calculate(list.ToArray());
		}
		/// <summary>
		/// Affects only the grid, and does nothing during silent loads; calculator devices come
		/// from xGenerateEstDevicesThisLoop. config is an index into the options: "2" on a sounder
		/// selects the third option, and a non-numeric or out-of-range value selects the first.
		/// </summary>
		void xAddEstimatedDevice(int id, Lorletor.Device device, string productCode, string config, int amount)
		{
			if (mFillGrid)
			{
				ZoneMonitorUnit zmu = device as ZoneMonitorUnit;
				
				int rowIndex = dgvEstDevices.Rows.Add();
				dgvEstDevices.Rows[rowIndex].Cells[colEstID.Name].Value = id;
				dgvEstDevices.Rows[rowIndex].Cells[colEstDeviceTypeID.Name].Value = device.TypeID;
				dgvEstDevices.Rows[rowIndex].Cells[colEstImage.Name].Value = device.DeviceImage;
				dgvEstDevices.Rows[rowIndex].Cells[colEstType.Name].Value = device.DeviceTypeName;
				dgvEstDevices.Rows[rowIndex].Cells[colEstCount.Name].Style.BackColor = Color.LightYellow;
				dgvEstDevices.Rows[rowIndex].Cells[colEstEdit.Name].Style.BackColor = Color.LightYellow;
				DataGridViewDisableButtonCell viewButton = (DataGridViewDisableButtonCell)dgvEstDevices.Rows[rowIndex].Cells[colEstEdit.Name];
				if (zmu == null)
					viewButton.VisableButton = false;
				else
				{
					viewButton.VisableButton = true;
					viewButton.Value = Resources.Edit;
				}
				dgvEstDevices.Rows[rowIndex].Cells[colEstCount.Name].Value = amount.ToString();

				List<XMLLoopDeviceProduct> prods = xGetDevicesProducts(device);
				dgvEstDevices.Rows[rowIndex].Cells[colEstProd.Name].Style.BackColor = Color.LightYellow;
				DataGridViewComboBoxCell cells = (DataGridViewComboBoxCell)dgvEstDevices.Rows[rowIndex].Cells[colEstProd.Name];
				cells.ValueType = typeof(string);
				foreach (XMLLoopDeviceProduct prod in prods)
				{
					int insertIndex = cells.Items.Add(prod.ID + ": " + prod.Name);
					if (prod.ID.Equals(productCode, StringComparison.InvariantCultureIgnoreCase))
						cells.Value = cells.Items[insertIndex];
				}
				if (prods.Count == 0)
				{
					XMLProduct prod = new XMLProduct.NoProduct();
					cells.Items.Add(prod.ID + ": " + prod.Name);
				}
				if (cells.Value == null && cells.Items.Count > 0)
					cells.Value = cells.Items[0];

				List<string> options = xGetEstConfigOptions(device);
				dgvEstDevices.Rows[rowIndex].Cells[colEstConfig.Name].Style.BackColor = Color.LightYellow;
				DataGridViewComboBoxCell optCells = (DataGridViewComboBoxCell)dgvEstDevices.Rows[rowIndex].Cells[colEstConfig.Name];
				optCells.ValueType = typeof(string);
				foreach (string opt in options)
				{
					optCells.Items.Add(opt);
				}
				int confi = 0;
				if (config != null && int.TryParse(config, out confi) && confi < optCells.Items.Count)
					optCells.Value = optCells.Items[confi];
				if (optCells.Value == null && optCells.Items.Count > 0)
					optCells.Value = optCells.Items[0];
			}
		}
		/// <summary>
		/// Sounders get three volume levels in order low, medium, high, so the list index matches
		/// the stored config 0, 1, 2. Other types get one placeholder option.
		/// </summary>
		List<string> xGetEstConfigOptions(Lorletor.Device device)
		{
			List<string> list = new List<string>();
			if (device is Lorletor.Device.SounderType)
			{
				list.Add(Resources.VolumeLow);
				list.Add(Resources.VolumeMed);
				list.Add(Resources.VolumeHigh);
			}
			else
			{
				list.Add(Resources.NoOptions);
			}
			return list;
		}
		/// <summary>
		/// Finds the code in the type's cached list, ignoring case, or falls back to the first
		/// product. It returns null when the type is not cached or has no products. For a sounder,
		/// sensitivity 0, 1 or 2 selects the volume on that cached product object; other values
		/// leave the volume as it was.
		/// </summary>
		XMLLoopDeviceProduct xGetProductAndUpdate(byte type, string productCode, int sensitivity)
		{
			XMLLoopDeviceProduct prod = null;
			if (mProductCache.ContainsKey(type))
			{
				foreach (XMLProduct product in mProductCache[type])
				{
					if (productCode.Equals(product.ID, StringComparison.InvariantCultureIgnoreCase))
					{
						prod = product as XMLLoopDeviceProduct;
						break;
					}
				}
				if (prod == null && mProductCache[type].Count > 0)
					prod = mProductCache[type][0];
			}
			if (prod != null && prod.IsSounder)
			{
				if (sensitivity == 0)
					prod.SelectVolume(XMLLoopDeviceProduct.VOLUME.LOW);
				else if (sensitivity == 1)
					prod.SelectVolume(XMLLoopDeviceProduct.VOLUME.MED);
				else if (sensitivity == 2)
					prod.SelectVolume(XMLLoopDeviceProduct.VOLUME.HIGH);
			}
			return prod;
		}
		/// <summary>
		/// Appends the lblBS5839 text to the caption only when capacity, alarm time and standby
		/// time all conform. For a panel that is not UL, 80%, 24 hours and 30 minutes get the
		/// suffix; 90% does not.
		/// </summary>
		void xVerifyBS5839Conforming()
		{
			if (BatteryState.Conforms && BatteryAlarmTimeState.Conforms && BatteryStandbyTimeState.Conforms)
				grpPanelConfig.Text = string.Format(Resources.GenericTextValue, mOrigName, lblBS5839.Text);
			else
				grpPanelConfig.Text = mOrigName; 
		}
		#endregion

		#region events/delegates - private
		/// <summary>
		/// Saving is turned off while numImpedance and CableType are set, so
		/// numImpedance_ValueChanged and the recursive call from the setter return at once. Then
		/// the cable is saved and recalculated once.
		/// </summary>
		private void cboCableType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			Lorletor.LoopCalculator.Cable cable = CableType;
			if(cable == null)
				return;
			mSaveChanges = false;
			numImpedance.Value = cable.Impedance;
			CableType = cable;
			
			mSaveChanges = true;
			xSaveCableToDB(cable);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Changes the impedance on the selected combo item itself and reapplies it to the loop.
		/// Because saving is on here, the CableType setter runs the cable handler, which also saves
		/// and recalculates before the lines below do so again.
		/// </summary>
		private void numImpedance_ValueChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			Lorletor.LoopCalculator.Cable cable = CableType;
			if (cable == null)
				return;
			cable.Impedance = numImpedance.Value;
			CableType = cable;

			xSaveCableToDB(cable);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Completes SelectLoop's two-step: by now the combo shows the loop, so the load runs.
		/// </summary>
		private void cboLoop_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelectLoop(cboLoop.SelectedItem as Lorletor.LoopCalculator.Loop);
		}

		/// <summary>
		/// Saves one edited device row. A row with a positive ID updates tblZonedDevice and the
		/// calculator device; the -1 first-length row updates tblLoop. The shown total moves by the
		/// change in length. Any exception shows its message and sets the edited cell to 0, and the
		/// loop is recalculated either way.
		/// </summary>
		private void dgvDevices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!mSaveChanges)
				return;
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			try
			{
				byte type = Convert.ToByte(dgvDevices.Rows[e.RowIndex].Cells[colTypeID.Name].Value);
				int zonedDeviceID = Convert.ToInt32(dgvDevices.Rows[e.RowIndex].Cells[colID.Name].Value);
				// The first-length row has a blank address, so the address is read only for real
				// device rows.
				int address = zonedDeviceID > 0 ? Convert.ToInt32(dgvDevices.Rows[e.RowIndex].Cells[colAddress.Name].Value) : 0;
				string productCode = dgvDevices.Rows[e.RowIndex].Cells[colProduct.Name].Value as string;
				int sensitivity = Convert.ToInt32(dgvDevices.Rows[e.RowIndex].Cells[colSensitivity.Name].Value);
				int length;
				// Text that is not a number, such as "abc", fails to parse and becomes 0. A
				// negative value such as "-5" parses and is then set to 0. Either way the cell
				// text is rewritten.
				if (!int.TryParse(dgvDevices.Rows[e.RowIndex].Cells[colLengthToNext.Name].Value as string, out length) || length < 0)
					dgvDevices.Rows[e.RowIndex].Cells[colLengthToNext.Name].Value = (length = 0).ToString();
				if (productCode != null)
				{
					int colon = productCode.IndexOf(':');
					// A colon at position 0 is not treated as a separator, so such text is kept
					// whole.
					if (colon > 0)
						productCode = productCode.Substring(0, colon);
				}

				if (zonedDeviceID > 0)
				{
					using (IDbCommand cmd = Database.CreateCommand(
						@"UPDATE tblZonedDevice SET ProductCode = ?, CableLengthToNext = ?
                          WHERE ZonedDeviceID = ?", TSite.DB))
					{
						Database.AddParameter(cmd, "product", productCode == null ? null : productCode);
						Database.AddParameter(cmd, "length", length);
						Database.AddParameter(cmd, "id", zonedDeviceID);
						cmd.ExecuteNonQuery();
						XMLLoopDeviceProduct prod = xGetProductAndUpdate(type, productCode, sensitivity);
						int old = 0;
						// UpdateDeviceData returns the device's previous length in old, and the
						// shown total is offset by the difference.
						mLoopCalc.UpdateDeviceData(address, length, prod, ref old);
						xOffsetTotalLength(length - old);
						// An edit to the last row mirrors into numLenLast, as an edit to the
						// first-length row mirrors into numLenFirst.
						if (e.RowIndex == dgvDevices.Rows.Count - 1)
							numLenLast.Value = length;
					}
				}
				else
				{
					using (IDbCommand cmd = Database.CreateCommand(
						"UPDATE tblLoop SET CableLengthToFirst = ? WHERE LoopID = ?", TSite.DB))
					{
						Database.AddParameter(cmd, "length", length);
						Database.AddParameter(cmd, "id", mLoopIDs[mLoopCalc.Number]);
						cmd.ExecuteNonQuery();
						int old = mLoopCalc.LengthToFirst;
						mLoopCalc.LengthToFirst = length;
						xOffsetTotalLength(length - old);
						numLenFirst.Value = length;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Resources.GeneralError);
				dgvDevices.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
			}
			xCalcThisLoop();
		}

		/// <summary>
		/// Acts only on a visible Edit button in a type 14 row. The dialog works inside a
		/// transaction: OK commits, rebuilds that device's spurs from the database and
		/// recalculates; Cancel or an exception rolls back.
		/// </summary>
		private void dgvDevices_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex != colOptions.Index)
				return;
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DataGridViewDisableButtonCell button = (DataGridViewDisableButtonCell)dgvDevices.Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (!button.VisableButton)
				return;
			byte type = Convert.ToByte(dgvDevices.Rows[e.RowIndex].Cells[colTypeID.Name].Value);
			int zonedDeviceID = Convert.ToInt32(dgvDevices.Rows[e.RowIndex].Cells[colID.Name].Value);
			int address = Convert.ToInt32(dgvDevices.Rows[e.RowIndex].Cells[colAddress.Name].Value);
			if (type == 14)
			{
				IDbTransaction transaction = TSite.DB.BeginTransaction();
				try
				{
					using (DlgZMU ZMU = new DlgZMU(mPanel, true, zonedDeviceID, transaction))
					{
						if (ZMU.ShowDialog(this) == DialogResult.OK)
						{
							transaction.Commit();
							Lorletor.LoopCalculator.Device device = xGetDeviceByAddress(address);
							if (device != null)
								xUpdateZMUSubDevices(true, zonedDeviceID, device);
							xCalcThisLoop();
						}
						else
							transaction.Rollback();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					try
					{
						transaction.Rollback();
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// Spreads numLenTotal across the grid through dgvDevices_CellEndEdit, so each row is saved
		/// and the calculator is updated. Row 0 gets the first length, the last row the last
		/// length, and the rows between get an equal whole share. With total 100, first 10, last 20
		/// and four devices, 70 over 3 rows is 23 each and the leftover 1 goes to row 1: 10, 24,
		/// 23, 23, 20.
		/// </summary>
		private void btUpdateAndyMethod_Click(object sender, EventArgs e)
		{
			if (dgvDevices.Rows.Count < 2)
				return;
			if (MessageBox.Show(this, Resources.UpdateLengthsMsg,
				Resources.PleaseConfirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.Cancel)
				return;
			// The first and last lengths must fit inside the total, or the share for the middle
			// rows would be negative.
			if (numLenFirst.Value + numLenLast.Value > numLenTotal.Value)
			{
				MessageBox.Show(this, Resources.FirstNLastTooBig, Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return;
			}
			int total = (int)numLenTotal.Value;
			dgvDevices.Rows[0].Cells[colLengthToNext.Name].Value = numLenFirst.Value.ToString();
			dgvDevices_CellEndEdit(sender, new DataGridViewCellEventArgs(colLengthToNext.Index, 0));
			dgvDevices.Rows[dgvDevices.Rows.Count - 1].Cells[colLengthToNext.Name].Value = numLenLast.Value.ToString();
			dgvDevices_CellEndEdit(sender, new DataGridViewCellEventArgs(colLengthToNext.Index, dgvDevices.Rows.Count - 1));
			int spurLenTotal = (int)(total - numLenFirst.Value - numLenLast.Value);
			int spurCount = dgvDevices.Rows.Count - 2;
			int spurEach = 0;
			if (spurCount > 0)
				spurEach = spurLenTotal / spurCount;
			int len = 0;
			for (int i = 1; i < dgvDevices.Rows.Count - 1; i++)
			{
				len += spurEach;
				dgvDevices.Rows[i].Cells[colLengthToNext.Name].Value = spurEach.ToString();
				dgvDevices_CellEndEdit(sender, new DataGridViewCellEventArgs(colLengthToNext.Index, i));
			}

			if (len < spurLenTotal)
			{
				int diff = spurLenTotal - len;
				// With only the first row and one device there are no middle rows, so the
				// remainder is halved: total 100, first 10, last 20 gives 45 and 55, the odd metre
				// going to the last row.
				if (dgvDevices.Rows.Count == 2)
				{
					int extra = diff % 2;
					diff /= 2;
					dgvDevices.Rows[0].Cells[colLengthToNext.Name].Value = (numLenFirst.Value + diff).ToString();
					dgvDevices_CellEndEdit(sender, new DataGridViewCellEventArgs(colLengthToNext.Index, 0));
					dgvDevices.Rows[dgvDevices.Rows.Count - 1].Cells[colLengthToNext.Name].Value = (numLenLast.Value + diff + extra).ToString();
					dgvDevices_CellEndEdit(sender, new DataGridViewCellEventArgs(colLengthToNext.Index, dgvDevices.Rows.Count - 1));
				}
				else
				{
					int index = 1;
					while (diff-- > 0)
					{
						decimal l = 0;
						// Reads the cell's current text back, falling back to the share if it
						// cannot be parsed, and adds 1. It cycles from row 1 through the
						// second-to-last row.
						if (!decimal.TryParse(dgvDevices.Rows[index].Cells[colLengthToNext.Name].Value as string, out l))
							l = spurEach;
						l++;
						dgvDevices.Rows[index].Cells[colLengthToNext.Name].Value = l.ToString();
						dgvDevices_CellEndEdit(sender, new DataGridViewCellEventArgs(colLengthToNext.Index, index));
						index++;
						if (index >= dgvDevices.Rows.Count - 1)
							index = 1;
					}
				}
			}
			// Shows the requested total again, because each call to dgvDevices_CellEndEdit above
			// shifted the shown total by its own change.
			xDisplayTotalLength(total);
		}

		/// <summary>
		/// The dialog writes inside this transaction. OK commits and reloads the conventional
		/// sounders into the calculator; Cancel or any exception rolls back.
		/// </summary>
		private void btConvSounders_Click(object sender, EventArgs e)
		{
			IDbTransaction transaction = TSite.DB.BeginTransaction();
			try
			{
				using (DlgConvSounders convSounders = new DlgConvSounders(mPanel, transaction))
				{
					if (convSounders.ShowDialog(this) == DialogResult.OK)
					{
						transaction.Commit();
						xUpdateConvSounderDevices();
						xCalcThisLoop();
					}
					else
						transaction.Rollback();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				try
				{
					transaction.Rollback();
				}
				catch { }
			}
		}

		/// <summary>
		/// Same gate pattern as the cable handler. Reapplying the state with saving off writes the
		/// percent into the calculator without running this handler again.
		/// </summary>
		private void cboBatteryCap_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			BatteryCap bat = BatteryState;
			if (bat == null)
				return;
			mSaveChanges = false;
			BatteryState = bat;
			
			mSaveChanges = true;
			xSaveBatToDB(bat);
			xDoEnables();
			xCalcThisLoop();
		}
		/// <summary>
		/// The PanelType setter writes nothing into the calculator; xCalcThisLoop reads the new
		/// product's values.
		/// </summary>
		private void cboPanelProd_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			XMLPanelProduct prod = PanelType;
			if (prod == null)
				return;
			mSaveChanges = false;
			PanelType = prod;

			mSaveChanges = true;
			xSaveProdToDB(prod);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Same pattern as the battery capacity handler, for standby hours.
		/// </summary>
		private void cboStandByTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			BatteryStandbyTime bat = BatteryStandbyTimeState;
			if (bat == null)
				return;
			mSaveChanges = false;
			BatteryStandbyTimeState = bat;
			
			mSaveChanges = true;
			xSaveStandbyTimeToDB(bat);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Same pattern as the battery capacity handler, for alarm minutes.
		/// </summary>
		private void cboAlarmTime_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			BatteryAlarmTime bat = BatteryAlarmTimeState;
			if (bat == null)
				return;
			mSaveChanges = false;
			BatteryAlarmTimeState = bat;
			
			mSaveChanges = true;
			xSaveAlarmTimeToDB(bat);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Both radios raise CheckedChanged, so only the one becoming checked acts. Loops are
		/// reloaded from last to first with grid filling off, skipping any loop that is already the
		/// loaded one at that step; the loop numbered currentID, or 1 if none was loaded, is then
		/// reloaded with its grid, and the mode is saved.
		/// </summary>
		private void radNormalMode_CheckedChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			if (!radNormalMode.Checked)
				return;
			mSaveChanges = false;
			xSwitchToNormalMode();
			
			int currentID = mLoopCalc == null ? 1 :  mLoopCalc.Number;
			mFillGrid = false;
			for (int i = mPanelCalc.Loops.Count - 1; i >= 0; i--)
			{
				if(mPanelCalc.Loops[i] != mLoopCalc)
					SelectLoop(mPanelCalc.Loops[i]);
			}
			mFillGrid = true;
			SelectLoop(currentID);

			mSaveChanges = true;
			xSaveMode(0);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Inserts a row for the chosen type with an empty product and config and an amount of 1,
		/// then adds its grid row using the new ID. The recalculation picks it up because estimated
		/// devices are rebuilt from the database.
		/// </summary>
		private void btAddEstDevice_Click(object sender, EventArgs e)
		{
			DlgAddEstDevice dlg = new DlgAddEstDevice(mPanelDeviceCache);
			if (dlg.ShowDialog(this) != DialogResult.OK)
				return;
			int id = 0;
			using (IDbCommand cmd = Database.CreateCommand(
				@"INSERT INTO tblEstimatedDevice(LoopID, DeviceType, ProductCode, Config, Amount)
                  values(?,?,?,?,?)", TSite.DB))
			{
				Database.AddParameter(cmd, "id", mLoopIDs[mLoopCalc.Number]);
				Database.AddParameter(cmd, "type", dlg.Selected.TypeID);
				Database.AddParameter(cmd, "code", "");
				Database.AddParameter(cmd, "config", "");
				Database.AddParameter(cmd, "amount", 1);
				if (cmd.ExecuteNonQuery() > 0)
				{
					id = Database.GetLastUsedID(TSite.DB);
					xAddEstimatedDevice(id, dlg.Selected, "", "", 1);
				}
			}
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Deletes the row of the first selected cell. The grid row is removed only when the
		/// database delete affected a row.
		/// </summary>
		private void btDeleteEstDevice_Click(object sender, EventArgs e)
		{
			if (dgvEstDevices.SelectedCells.Count > 0)
			{
				int row = dgvEstDevices.SelectedCells[0].RowIndex;
				using (IDbCommand cmd = Database.CreateCommand(
					@"DELETE FROM tblEstimatedDevice
			          WHERE EstimatedDeviceID = ?", TSite.DB))
				{
					Database.AddParameter(cmd, "id", Convert.ToInt32(dgvEstDevices.Rows[row].Cells[colEstID.Name].Value));
					if (cmd.ExecuteNonQuery() > 0)
					{
						dgvEstDevices.Rows.RemoveAt(row);
					}
				}
			}
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Mirror of the normal-mode handler: the same reload order, then the mode is saved as 1.
		/// </summary>
		private void radEstMode_CheckedChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			if (!radEstMode.Checked)
				return;
			mSaveChanges = false;
			xSwitchToEstMode();
			
			int currentID = mLoopCalc == null ? 1 : mLoopCalc.Number;
			mFillGrid = false;
			for (int i = mPanelCalc.Loops.Count - 1; i >= 0; i--)
			{
				if (mPanelCalc.Loops[i] != mLoopCalc)
					SelectLoop(mPanelCalc.Loops[i]);
			}
			mFillGrid = true;
			SelectLoop(currentID);

			mSaveChanges = true;
			xSaveMode(1);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Maps the volume text back to 0, 1 or 2; any other option stores 0. The amount becomes 0
		/// if it cannot be parsed and is capped to 0 through MAX_EST_DEVICES, so "-3" becomes 0.
		/// The product code is cut at the colon before saving.
		/// </summary>
		private void dgvEstDevices_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!mSaveChanges)
				return;
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			try
			{
				int id = Convert.ToInt32(dgvEstDevices.Rows[e.RowIndex].Cells[colEstID.Name].Value);
				string productCode = dgvEstDevices.Rows[e.RowIndex].Cells[colEstProd.Name].Value as string;
				int config = 0;
				string options = dgvEstDevices.Rows[e.RowIndex].Cells[colEstConfig.Name].Value as string;
				if (options.Equals(Resources.VolumeLow, StringComparison.InvariantCultureIgnoreCase))
					config = 0;
				else if (options.Equals(Resources.VolumeMed, StringComparison.InvariantCultureIgnoreCase))
					config = 1;
				else if (options.Equals(Resources.VolumeHigh, StringComparison.InvariantCultureIgnoreCase))
					config = 2;
				int amount;
				if (!int.TryParse(dgvEstDevices.Rows[e.RowIndex].Cells[colEstCount.Name].Value as string, out amount))
					dgvEstDevices.Rows[e.RowIndex].Cells[colEstCount.Name].Value = (amount = 0).ToString();
				int val = Maths.sCap(amount, 0, MAX_EST_DEVICES);
				if (val != amount)
					dgvEstDevices.Rows[e.RowIndex].Cells[colEstCount.Name].Value = (amount = val).ToString();
				if (productCode != null)
				{
					int colon = productCode.IndexOf(':');
					if (colon > 0)
						productCode = productCode.Substring(0, colon);
				}

				using (IDbCommand cmd = Database.CreateCommand(
					@"UPDATE tblEstimatedDevice SET ProductCode = ?, Config = ?, Amount = ?
                      WHERE EstimatedDeviceID = ?", TSite.DB))
				{
					Database.AddParameter(cmd, "product", productCode == null ? null : productCode);
					Database.AddParameter(cmd, "config", config);
					Database.AddParameter(cmd, "count", amount);
					Database.AddParameter(cmd, "id", id);
					cmd.ExecuteNonQuery();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Resources.GeneralError);
				dgvEstDevices.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0;
			}
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Acts only in estimated mode; in normal mode the boxes are set by code and this returns.
		/// If first plus last exceeds the total, the total is raised to their sum with saving off:
		/// 60 and 50 against 100 makes the total 110. All three lengths are then saved and the loop
		/// is recalculated.
		/// </summary>
		private void numLen_ValueChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			if (!radEstMode.Checked)
				return;
			decimal lastValues = numLenFirst.Value + numLenLast.Value;
			if (lastValues > numLenTotal.Value)
			{
				mSaveChanges = false;
				numLenTotal.Value = numLenFirst.Value + numLenLast.Value;
				mSaveChanges = true;
			}
			using (IDbCommand cmd = Database.CreateCommand(
				@"UPDATE tblLoop SET EstCableLengthToFirst = ?,
                                     EstCableLengthFromLast = ?,
                                     EstCableLengthTotal = ?
                  WHERE LoopID = ?", TSite.DB))
			{
				Database.AddParameter(cmd, "first", (int)numLenFirst.Value);
				Database.AddParameter(cmd, "last", (int)numLenLast.Value);
				Database.AddParameter(cmd, "total", (int)numLenTotal.Value);
				Database.AddParameter(cmd, "id", mLoopIDs[mLoopCalc.Number]);
				cmd.ExecuteNonQuery();
			}
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Same gate pattern, saving the LED count to the current loop's row.
		/// </summary>
		private void cboLEDsIlluminated_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!mSaveChanges)
				return;
			LEDsIlluminated li = LEDsIlluminatedState;
			if (li == null)
				return;
			mSaveChanges = false;
			LEDsIlluminatedState = li;

			mSaveChanges = true;
			xSaveLEDIlluminatedToDB(li);
			xDoEnables();
			xCalcThisLoop();
		}

		/// <summary>
		/// Keeps the right-hand pane a fixed width: 266 pixels in English mode, otherwise 350. A
		/// width of 1000 in English mode puts the splitter at 734; a narrower control leaves the
		/// splitter where it is.
		/// </summary>
		private void PnlLoopCalc_Resize(object sender, EventArgs e)
		{
			if (Program.EnglishMode)
			{
				if(Width > 266)
					splitContainer1.SplitterDistance = Width - 266;
			}
			else if (Width > 350)
				splitContainer1.SplitterDistance = Width - 350;
		}

		/// <summary>
		/// Same transaction pattern as the conventional sounder dialog, reloading the aux boards on
		/// OK.
		/// </summary>
		private void btAuxBoards_Click(object sender, EventArgs e)
		{
			IDbTransaction transaction = TSite.DB.BeginTransaction();
			try
			{
				using (DlgAuxBoards auxBoards = new DlgAuxBoards(mPanel, transaction))
				{
					if (auxBoards.ShowDialog(this) == DialogResult.OK)
					{
						transaction.Commit();
						xUpdateAuxBoards();
						xCalcThisLoop();
					}
					else
						transaction.Rollback();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				try
				{
					transaction.Rollback();
				}
				catch { }
			}
		}

		/// <summary>
		/// Opens the ZMU dialog for an estimated row. After a commit, only a recalculation is
		/// needed, because xGenerateEstDevicesThisLoop rebuilds the spur devices from the database.
		/// </summary>
		private void dgvEstDevices_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex != colEstEdit.Index)
				return;
			if (e.RowIndex < 0 || e.ColumnIndex < 0)
				return;
			DataGridViewDisableButtonCell button = (DataGridViewDisableButtonCell)dgvEstDevices.Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (!button.VisableButton)
				return;
			byte type = Convert.ToByte(dgvEstDevices.Rows[e.RowIndex].Cells[colEstDeviceTypeID.Name].Value);
			int zonedDeviceID = Convert.ToInt32(dgvEstDevices.Rows[e.RowIndex].Cells[colEstID.Name].Value);
			if (type == 14)
			{
				IDbTransaction transaction = TSite.DB.BeginTransaction();
				try
				{
					using (DlgZMU ZMU = new DlgZMU(mPanel, false, zonedDeviceID, transaction))
					{
						if (ZMU.ShowDialog(this) == DialogResult.OK)
						{
							transaction.Commit();
							xCalcThisLoop();
						}
						else
							transaction.Rollback();
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
					try
					{
						transaction.Rollback();
					}
					catch { }
				}
			}
		}

		/// <summary>
		/// The distribution dialog works inside this transaction for the current loop. After OK,
		/// loops are reloaded in the same order as in the mode-switch handlers, so the grid and
		/// every loop's stats show the committed data.
		/// </summary>
		private void btSpread_Click(object sender, EventArgs e)
		{
			IDbTransaction transaction = TSite.DB.BeginTransaction();
			try
			{
				using (DlgDistribute dist = new DlgDistribute(mPanel, PanelType, mLoopIDs[mLoopCalc.Number], transaction))
				{
					if (dist.ShowDialog(this) == DialogResult.OK)
					{
						transaction.Commit();

						int currentID = mLoopCalc.Number;
						mFillGrid = false;
						for (int i = mPanelCalc.Loops.Count - 1; i >= 0; i--)
						{
							if (mPanelCalc.Loops[i] != mLoopCalc)
								SelectLoop(mPanelCalc.Loops[i]);
						}
						mFillGrid = true;
						SelectLoop(currentID);

						mSaveChanges = true;
						xDoEnables();
						xCalcThisLoop();
					}
					else
						transaction.Rollback();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				try
				{
					transaction.Rollback();
				}
				catch { }
			}
		}
		#endregion

		#region Disposal Functions
		/// <summary>
		/// Disposes the designer's component container, if any, before the base control.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Disposal Functions
	}
}
