/*
 * Turns loop-calculator results into an XML tree for the reporting engine. LoopCalcReport collects
 * site details through SetSite and panels through AddPanel into one PanelsData cache.
 * GenerateReport can first ask the user for a save path, then passes that cache and itself to
 * ReportConfiguration.Build. CalcResultXML.AddData expects that PanelsData object back as its data
 * source. It writes a site element, then for each panel a "panel" element holding general figures,
 * conventional sounders, aux boards, per-loop stats and per-loop device listings. Every value
 * becomes a text child element, and panels and loops each end with a "state" element.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lorletor.Panels.UK;
using Lorletor.Reports;
using static Lorletor.Reports.ReportDataTemplate;
using Lorletor.Utils;
using System.Xml;

namespace Lorletor.LoopCalculator
{
	/// <summary>
	/// Datasource returned from <see cref="LoopCalcReport">LoopCalcReport</see> into the reporting engine.
	/// </summary>
	public class CalcResultXML : XmlReportSource
	{
		#region XML structure data
		/// <summary>
		/// Root of the data cache. SiteData starts as an empty SiteData and Panels starts empty, so
		/// with no panels added AddData writes only the site element.
		/// </summary>
		public class PanelsData
		{
			public SiteData SiteData = new SiteData();
			public List< PanelData > Panels = new List< PanelData >();
		}
		
		/// <summary>
		/// Each field is written through xMakeNotEmpty, so a null field appears in the XML as a
		/// single space rather than throwing.
		/// </summary>
		public class SiteData
		{
			public string SiteName;
			public string SiteAddress1;
			public string SiteAddress2;
			public string SiteAddress3;
			public string SitePostCode;
			public string SiteText;
			public string SiteTel;
			public string SiteFax;
			public string SiteEmail;
			public string SiteComments;
		}

		/// <summary>
		/// AddData reads Panel.PanelSettings, Loops, PanelBase and Product with no null checks, so
		/// every field must be set; AddPanel fills all five from its arguments.
		/// </summary>
		public class PanelData
		{
			public string Name;
			public XMLPanelProduct Product;
			public PanelBase PanelBase;
			public PnlPanelStats Panel;
			public PnlLoopStats[] Loops;
		}
		#endregion
		#region XML reporting methods
		/// <summary>
		/// Add data to xml file with node and sub nodes.
		/// </summary>
		/// <inheritdoc cref="LoopCalcReport.AddParam(Lorletor.Reports.ReportDataTemplate.Parameter)" />
		public void AddData(XmlNode node, string name, object dataSource)
		{
			// Any other type, null included, fails the "as" cast and throws before anything is
			// appended, so no partial element is left behind.
			PanelsData pd = dataSource as PanelsData;
			if (pd == null)
				throw new Exception("CalcResultXML: dataSource is not Data.");
				
			// Every element is created through node.OwnerDocument, so node must be a node inside a
			// document; an XmlDocument passed itself has a null OwnerDocument.
			XmlNode n = node.AppendChild(node.OwnerDocument.CreateElement(name));
				
			// Site Data
			xAddData(n, NODE_SITE, pd.SiteData);

			// For each selected panel
			XmlNode xN;
			XmlNode xN2;
			XmlNode xN3;
			// Panel elements appear in the order of the Panels list, which is the order of
			// AddPanel calls.
			foreach(PanelData p in pd.Panels)
			{
				// General
				xN = n.AppendChild(node.OwnerDocument.CreateElement(NODE_PANELS));
				// The general section carries the panel's identity, battery and current figures,
				// and its status.
				xAddData(xN, NODE_GENERAL, p.PanelBase, p.Product, p.Name, p.Panel);
				
				// Conventional sounders
				xAddData(xN, NODE_CONVSOUNDERS, p.Panel.PanelSettings.ConvSounders);

				// Aux Boards
				xAddData(xN, NODE_AUXBOARDS, p.Panel.PanelSettings.AuxBoards);
				
				// Loops Stats
				xN2 = xN.AppendChild(node.OwnerDocument.CreateElement(NODE_LOOPS));
				// The loops are walked twice. The first pass writes stats under "loops" and the
				// second writes device listings under "loopdevices". Both passes use the element
				// name "loop", so the same loop appears in both sections at the same position.
				foreach( PnlLoopStats lps in p.Loops )
					xAddDataStats(xN2, NODE_LOOP, lps);

				// Loops Devices
				xN3 = xN.AppendChild(node.OwnerDocument.CreateElement(NODE_LOOPDEVICES));
				foreach( PnlLoopStats lps in p.Loops )
					xAddDataDevices(xN3, NODE_LOOP, lps);
			}
		}
		
		// XML Nodes
		public const string NODE_SITE = "site";
		public const string NODE_PANEL = "panel";
		/// <summary>
		/// NODE_PANELS is an alias, so each per-panel element is named "panel".
		/// </summary>
		public const string NODE_PANELS = NODE_PANEL;
		public const string NODE_GENERAL = "general";
		public const string NODE_CONVSOUNDERS = "conventionalsounders";
		public const string NODE_AUXBOARDS = "auxboards";
		public const string NODE_SUBDEVICE = "subdevice";
		public const string NODE_LOOP = "loop";
		public const string NODE_LOOPS = "loops";
		public const string NODE_LOOPDEVICES = "loopdevices";
		public const string NODE_DEVICES = "devices";
		public const string NODE_DEVICE = "device";

		/// <summary>
		/// Adds site based data
		/// </summary>
		/// <param name="node">Keys node</param>
		protected void xAddData(XmlNode node, string name, SiteData site)
		{
			// Child elements are written in a fixed order, and the report layout presumably relies
			// on these names rather than on position.
			XmlNode n = node.AppendChild(node.OwnerDocument.CreateElement(name));
			
			XmlNode n1 = n.AppendChild(node.OwnerDocument.CreateElement("sitename"));
			n1.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteName)));
			
			XmlNode n2 = n.AppendChild(node.OwnerDocument.CreateElement("siteaddress1"));
			n2.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteAddress1)));
			
			XmlNode n3 = n.AppendChild(node.OwnerDocument.CreateElement("siteaddress2"));
			n3.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteAddress2)));
			
			XmlNode n4 = n.AppendChild(node.OwnerDocument.CreateElement("siteaddress3"));
			n4.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteAddress3)));
			
			XmlNode n5 = n.AppendChild(node.OwnerDocument.CreateElement("sitepostcode"));
			n5.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SitePostCode)));
			
			XmlNode n6 = n.AppendChild(node.OwnerDocument.CreateElement("sitetext"));
			n6.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteText)));
			
			XmlNode n7 = n.AppendChild(node.OwnerDocument.CreateElement("sitetel"));
			n7.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteTel)));

			XmlNode n8 = n.AppendChild(node.OwnerDocument.CreateElement("sitefax"));
			n8.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteFax)));
			
			XmlNode n9 = n.AppendChild(node.OwnerDocument.CreateElement("siteemail"));
			n9.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteEmail)));
			
			XmlNode nx = n.AppendChild(node.OwnerDocument.CreateElement("sitecomments"));
			nx.AppendChild(node.OwnerDocument.CreateTextNode(xMakeNotEmpty(site.SiteComments)));
			
			// This is the time the XML is built, not the time of the calculation, and it uses the
			// current culture's long date format.
			XmlNode n10 = n.AppendChild(node.OwnerDocument.CreateElement("generateddate"));
			n10.AppendChild(node.OwnerDocument.CreateTextNode(DateTime.Now.ToLongDateString()));
		}

		/// <summary>
		/// Adds panel details
		/// </summary>
		/// <param name="node">Keys node</param>
		/// <param name="panel">Panel Stats</param>
		protected void xAddData(XmlNode node, string name, PanelBase panelBase, XMLPanelProduct product, string panelName, PnlPanelStats panel)
		{
			// Numbers below are turned into text with ToString under the current culture, so
			// decimal separators follow the user's locale.
			XmlNode n0 = node.AppendChild(node.OwnerDocument.CreateElement(name));
			
			XmlNode n1 = n0.AppendChild(node.OwnerDocument.CreateElement("panelname"));
			n1.AppendChild(node.OwnerDocument.CreateTextNode(panelName));
			
			XmlNode n2 = n0.AppendChild(node.OwnerDocument.CreateElement("paneladdress"));
			n2.AppendChild(node.OwnerDocument.CreateTextNode(panelBase.NetworkAddress.ToString()));
			
			XmlNode n3 = n0.AppendChild(node.OwnerDocument.CreateElement("paneltype"));
			n3.AppendChild(node.OwnerDocument.CreateTextNode(panelBase.TypeName));

			XmlNode n4 = n0.AppendChild(node.OwnerDocument.CreateElement("panelproduct"));
			n4.AppendChild(node.OwnerDocument.CreateTextNode(product.IDAndFullName));

			XmlNode n7x = n0.AppendChild(node.OwnerDocument.CreateElement("title"));
			n7x.AppendChild(node.OwnerDocument.CreateTextNode(panel.Title));

			XmlNode n7 = n0.AppendChild(node.OwnerDocument.CreateElement("batterystandbytime"));
			// Hours and Minutes are resource format strings that receive the value as their single
			// argument.
			n7.AppendChild(node.OwnerDocument.CreateTextNode(string.Format(Properties.Resources.Hours, panel.BatteryStandbyTimeHours)));

			XmlNode n8 = n0.AppendChild(node.OwnerDocument.CreateElement("batteryalarmtime"));
			n8.AppendChild(node.OwnerDocument.CreateTextNode(string.Format(Properties.Resources.Minutes, panel.BatteryAlarmTimeMins)));

			XmlNode n9 = n0.AppendChild(node.OwnerDocument.CreateElement("batterypower"));
			n9.AppendChild(node.OwnerDocument.CreateTextNode(panel.BatteryPower.ToString()));

			XmlNode n10 = n0.AppendChild(node.OwnerDocument.CreateElement("batterymax"));
			n10.AppendChild(node.OwnerDocument.CreateTextNode(panel.BatteryMax.ToString()));
			
			XmlNode n11 = n0.AppendChild(node.OwnerDocument.CreateElement("batterycapacity"));
			n11.AppendChild(node.OwnerDocument.CreateTextNode(panel.PanelSettings.BatteryCapacity.ToString()));
			
			XmlNode n12 = n0.AppendChild(node.OwnerDocument.CreateElement("convsoundercurrent"));
			n12.AppendChild(node.OwnerDocument.CreateTextNode(panel.ConvSounderCurrent.ToString()));

			XmlNode n13 = n0.AppendChild(node.OwnerDocument.CreateElement("panelcurrentidle"));
			n13.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentPanelIdle.ToString()));
			
			XmlNode n14 = n0.AppendChild(node.OwnerDocument.CreateElement("auxcurrentidle"));
			n14.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentAuxBoardIdle.ToString()));
			
			XmlNode n15 = n0.AppendChild(node.OwnerDocument.CreateElement("loopscurrentidle"));
			n15.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentLoopsIdle.ToString()));
			
			XmlNode n16 = n0.AppendChild(node.OwnerDocument.CreateElement("totalcurrentidle"));
			n16.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentTotalIdle.ToString()));
			
			XmlNode n17 = n0.AppendChild(node.OwnerDocument.CreateElement("panelcurrentalarm"));
			n17.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentPanelAlarm.ToString()));
			
			XmlNode n18 = n0.AppendChild(node.OwnerDocument.CreateElement("auxcurrentalarm"));
			n18.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentAuxBoardAlarm.ToString()));
			
			XmlNode n19 = n0.AppendChild(node.OwnerDocument.CreateElement("loopscurrentalarm"));
			n19.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentLoopsAlarm.ToString()));
			
			XmlNode n20 = n0.AppendChild(node.OwnerDocument.CreateElement("totalcurrentalarm"));
			n20.AppendChild(node.OwnerDocument.CreateTextNode(panel.CurrentTotalAlarm.ToString()));
			
			// The status comes last, after all figures, inside the general element.
			xAddDataStatus(n0, panel.IsOK, panel.Message);
		}

		/// <summary>
		/// Adds panel sub devices
		/// </summary>
		/// <param name="node">Keys node</param>
		/// <param name="panelSubDevices">Panel sub devices</param>
		protected void xAddData(XmlNode node, string name, List<Device> panelSubDevices)
		{
			// Writes one "subdevice" per list entry with its description and count; an empty list
			// still produces an empty container element.
			XmlNode n1 = node.AppendChild(node.OwnerDocument.CreateElement(name));
			foreach (Device device in panelSubDevices)
			{
				XmlNode n2 = n1.AppendChild(node.OwnerDocument.CreateElement(NODE_SUBDEVICE));
				XmlNode n3 = n2.AppendChild(node.OwnerDocument.CreateElement("productdescription"));
				n3.AppendChild(node.OwnerDocument.CreateTextNode(device.ProductDesc));
				XmlNode n4 = n2.AppendChild(node.OwnerDocument.CreateElement("amount"));
				n4.AppendChild(node.OwnerDocument.CreateTextNode(device.Count.ToString()));
			}
		}

		/// <summary>
		/// Add loop stats
		/// </summary>
		protected void xAddDataStats(XmlNode node, string name, PnlLoopStats loop)
		{

			// One loop's stats element. Counts and settings come from the stats object, while LED
			// and cable type come from its LoopSettings.
			XmlNode n1 = node.AppendChild(node.OwnerDocument.CreateElement(name));

			XmlNode n2 = n1.AppendChild(node.OwnerDocument.CreateElement("enabled"));
			n2.AppendChild(node.OwnerDocument.CreateTextNode(loop.LoopEnabled.ToString()));

			XmlNode n3 = n1.AppendChild(node.OwnerDocument.CreateElement("title"));
			n3.AppendChild(node.OwnerDocument.CreateTextNode(loop.Title));

			XmlNode n4 = n1.AppendChild(node.OwnerDocument.CreateElement("devicecount"));
			n4.AppendChild(node.OwnerDocument.CreateTextNode(loop.DeviceCount.ToString()));

			XmlNode n5 = n1.AppendChild(node.OwnerDocument.CreateElement("sounderdevicecount"));
			n5.AppendChild(node.OwnerDocument.CreateTextNode(loop.SounderDeviceCount.ToString()));

			XmlNode n6 = n1.AppendChild(node.OwnerDocument.CreateElement("iodevicecount"));
			n6.AppendChild(node.OwnerDocument.CreateTextNode(loop.IODeviceCount.ToString()));

			XmlNode n7 = n1.AppendChild(node.OwnerDocument.CreateElement("zmudevicecount"));
			n7.AppendChild(node.OwnerDocument.CreateTextNode(loop.ZMUDeviceCount.ToString()));

			XmlNode n8 = n1.AppendChild(node.OwnerDocument.CreateElement("ledsilluminated"));
			n8.AppendChild(node.OwnerDocument.CreateTextNode(loop.LoopSettings.LEDsIlluminated.ToString()));

			XmlNode n9 = n1.AppendChild(node.OwnerDocument.CreateElement("cablelength"));
			n9.AppendChild(node.OwnerDocument.CreateTextNode(loop.CableLength.ToString()));

			XmlNode n10 = n1.AppendChild(node.OwnerDocument.CreateElement("cabletype"));
			n10.AppendChild(node.OwnerDocument.CreateTextNode(loop.LoopSettings.CableType.FullDescription));

			XmlNode n11 = n1.AppendChild(node.OwnerDocument.CreateElement("voltagedropnormal"));
			n11.AppendChild(node.OwnerDocument.CreateTextNode(loop.VoltageDropNormal.ToString()));

			XmlNode n12 = n1.AppendChild(node.OwnerDocument.CreateElement("voltagedropalarm"));
			n12.AppendChild(node.OwnerDocument.CreateTextNode(loop.VoltageDropAlarm.ToString()));

			XmlNode n13 = n1.AppendChild(node.OwnerDocument.CreateElement("voltagedropmax"));
			n13.AppendChild(node.OwnerDocument.CreateTextNode(loop.VoltageDropMax.ToString()));

			XmlNode n16 = n1.AppendChild(node.OwnerDocument.CreateElement("currentnormal"));
			n16.AppendChild(node.OwnerDocument.CreateTextNode(loop.CurrentNormal.ToString()));

			XmlNode n17 = n1.AppendChild(node.OwnerDocument.CreateElement("currentalarm"));
			n17.AppendChild(node.OwnerDocument.CreateTextNode(loop.CurrentAlarm.ToString()));

			// Appends the loop's "state": "OK" when IsOK is true, otherwise its message.
			xAddDataStatus(n1, loop.IsOK, loop.Message);

		}

		/// <summary>
		/// Writes one loop's device listing: enabled flag, a numbered title, then a "devices"
		/// element holding one "device" per row.
		/// </summary>
		protected void xAddDataDevices(XmlNode node, string name, PnlLoopStats loop)
		{

			XmlNode n1 = node.AppendChild(node.OwnerDocument.CreateElement(name));

			XmlNode n2 = n1.AppendChild(node.OwnerDocument.CreateElement("enabled"));
			n2.AppendChild(node.OwnerDocument.CreateTextNode(loop.LoopEnabled.ToString()));

			XmlNode n3 = n1.AppendChild(node.OwnerDocument.CreateElement("title"));
			// LoopNumberDevices is a resource format string given the loop number as its argument.
			n3.AppendChild(node.OwnerDocument.CreateTextNode(string.Format(Properties.Resources.LoopNumberDevices, loop.LoopSettings.Number)));

			XmlNode n4 = n1.AppendChild(node.OwnerDocument.CreateElement(NODE_DEVICES));

			// A synthetic first row is added only when the loop has devices. Its address is 0, its
			// type text is ToFirstDevice, its length is LengthToFirst and its Results are null.
			// This makes xAddData render its address and both result cells as empty text. A loop
			// with no devices gets an empty "devices" element.
			if (loop.LoopSettings.Devices.Count > 0)
			{
				Device d = new Device();
				d.Address = 0;
				d.LengthToNext = loop.LoopSettings.LengthToFirst;
				d.TypeDesc = Properties.Resources.ToFirstDevice;
				d.ProductDesc = string.Empty;
				d.Results = null;
				xAddData(n4, NODE_DEVICE, d);
			}

			// Real devices follow in the list's own order, each with its LengthToNext.
			foreach (Device d in loop.LoopSettings.Devices)
			{
				xAddData(n4, NODE_DEVICE, d);
			}

		}

		/// <summary>
		/// Add data to xml reporting node.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="device"></param>
		protected void xAddData(XmlNode node, string name, Device device)
		{
			XmlNode n = node.AppendChild(node.OwnerDocument.CreateElement(name));

			// Address 0 is rendered as empty text. This is what blanks the synthetic lead-in row,
			// and it would equally blank any real device stored with address 0.
			if (device.Address == 0)
			{
				XmlNode n2 = n.AppendChild(node.OwnerDocument.CreateElement("address"));
				n2.AppendChild(node.OwnerDocument.CreateTextNode(string.Empty));
			}
			else
			{
				XmlNode n2 = n.AppendChild(node.OwnerDocument.CreateElement("address"));
				n2.AppendChild(node.OwnerDocument.CreateTextNode(device.Address.ToString()));
			}

			XmlNode n3 = n.AppendChild(node.OwnerDocument.CreateElement("typedescription"));
			n3.AppendChild(node.OwnerDocument.CreateTextNode(device.TypeDesc));

			XmlNode n4 = n.AppendChild(node.OwnerDocument.CreateElement("productdescription"));
			n4.AppendChild(node.OwnerDocument.CreateTextNode(device.ProductDesc));

			XmlNode n5 = n.AppendChild(node.OwnerDocument.CreateElement("lengthtonext"));
			n5.AppendChild(node.OwnerDocument.CreateTextNode(device.LengthToNext.ToString()));

			// With no results, both result cells are written empty and the method returns early,
			// so the element always has the same set of children.
			if (device.Results == null)
			{
				XmlNode n6 = n.AppendChild(node.OwnerDocument.CreateElement("resultidle"));
				n6.AppendChild(node.OwnerDocument.CreateTextNode(string.Empty));

				XmlNode n7 = n.AppendChild(node.OwnerDocument.CreateElement("resultalarm"));
				n7.AppendChild(node.OwnerDocument.CreateTextNode(string.Empty));
				return;
			}
			else
			{

				XmlNode n6 = n.AppendChild(node.OwnerDocument.CreateElement("resultidle"));
				// A non-negative spur drop takes priority, and a negative spur value falls back to
				// the loop drop. For example, spur -1, loop drop 1.23456 and current 0.01234567
				// give "1.23 / 0.0123": volts are rounded to 2 places and current to 4. The alarm
				// cell follows the same rule.
				n6.AppendChild(node.OwnerDocument.CreateTextNode(string.Format("{0} / {1}", Math.Round(device.Results.SpurVoltageDropIdle < 0 ? device.Results.VoltageDropIdle : device.Results.SpurVoltageDropIdle, 2), Math.Round(device.Results.CurrentIdle, 4))));

				XmlNode n7 = n.AppendChild(node.OwnerDocument.CreateElement("resultalarm"));
				n7.AppendChild(node.OwnerDocument.CreateTextNode(string.Format("{0} / {1}", Math.Round(device.Results.SpurVoltageDropAlarm < 0 ? device.Results.VoltageDropAlarm : device.Results.SpurVoltageDropAlarm, 2), Math.Round(device.Results.CurrentAlarm, 4))));
			}

			return;
		}

		/// <summary>
		/// Add staus elements to node.
		/// </summary>
		/// <param name="node"></param>
		/// <param name="ok"></param>
		/// <param name="errorMsg"></param>
		protected void xAddDataStatus(XmlNode node, bool ok, string errorMsg)
		{
			// Either branch writes exactly one "state" element, holding "OK" or the supplied
			// message.
			if (ok)
			{
				XmlNode ns = node.AppendChild(node.OwnerDocument.CreateElement("state"));
				ns.AppendChild(node.OwnerDocument.CreateTextNode("OK"));
			}
			else
			{
				XmlNode ns = node.AppendChild(node.OwnerDocument.CreateElement("state"));
				ns.AppendChild(node.OwnerDocument.CreateTextNode(errorMsg));
			}
		}

		/// <summary>
		/// Maps "-", null and "" to a single space and returns anything else unchanged. For
		/// example, "-" becomes " " and "Leeds" stays "Leeds". Site text elements therefore never
		/// get an empty text node.
		/// </summary>
		protected string xMakeNotEmpty(string orig)
		{
			if (orig == "-")
			{
				return " ";
			}
			else if (!string.IsNullOrEmpty(orig))
			{
				return orig;
			}
			else
			{
				return " ";
			}
		}
		#endregion
	}

	/// <summary>
	/// Calculator band implements a <see cref="BindSource">BindSource</see> for <see cref="Lorletor.Report"></see>.
	/// </summary>
	public class LoopCalcReport : BindSource
	{
		/// <summary>
		/// Data Cache
		/// </summary>
		private CalcResultXML.PanelsData mData = new CalcResultXML.PanelsData();
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public LoopCalcReport() { }
		
		/// <summary>
		/// Replaces the whole SiteData reference. Passing null would make the site writer throw
		/// when it reads the first field.
		/// </summary>
		public void SetSite(CalcResultXML.SiteData data)
		{
			this.mData.SiteData = data;
		}

		/// <summary>
		/// Add a panel for report
		/// </summary>
		public void AddPanel(PanelBase pb, XMLPanelProduct product, string name, PnlPanelStats panel, PnlLoopStats[] loops)
		{
			// Appends with no duplicate check, so adding the same panel twice puts it in the
			// report twice. The cache is never cleared, so panels from earlier calls remain for
			// later reports.
			CalcResultXML.PanelData pd = new CalcResultXML.PanelData();
			pd.PanelBase = pb;
			pd.Product = product;
			pd.Name = name;
			pd.Panel = panel;
			pd.Loops = loops;
			this.mData.Panels.Add(pd);
		}
		
		/// <summary>
		/// Builds the report from everything added so far. Calling it again reuses the same cache.
		/// </summary>
		public void GenerateReport(IWin32Window owner, ReportConfiguration r, string filename)
		{
			if (owner == null || r == null)
			{
				// Only owner and r are checked; filename may be null or empty when SaveAs replaces
				// it.
				throw new ArgumentNullException();
			}

			// When SaveAs is set, the user chooses the path. Cancelling returns without building,
			// and otherwise the chosen path overrides the filename argument.
			if (r.SaveAs)
			{
				using (SaveFileDialog fileSaveAs = new SaveFileDialog())
				{
					// The filter takes the form "description|*.extension", built from the
					// configuration's content type and extension.
					fileSaveAs.Filter = string.Format("{0}|*.{1}", r.ContentType, r.Extension);
					fileSaveAs.Title = r.Title;
					if (fileSaveAs.ShowDialog(owner) != DialogResult.OK)
					{
						return;
					}
					filename = fileSaveAs.FileName;
				}
			}
			// Build receives null as its first argument, the target path, this object as bind
			// source and the cached PanelsData as data.
			r.Build(null, filename, this, this.mData);
		}

		#region BindSource<object> Members
		/// <summary>
		/// Ignored. Properties and Methods are bound directly by  <see cref="GenerateReport">Lorletor.Report.GenerateReport</see>.
		/// </summary>
		/// <inheritdoc cref="LoopCalcReport.AddParam(Parameter)" />
		public object this[string name]
		{
			// Returns null for every name, so no value is ever resolved through this indexer.
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Ignored. Properties and Methods are bound directly by <see cref="GenerateReport">Lorletor.Report.GenerateReport</see>.
		/// </summary>
		/// <inheritdoc cref="LoopCalcReport.AddParam(Parameter)" />
		public List<string> AllKeys
		{
			get
			{
				// A new empty list is returned on each read, so no keys are exposed.
				return new List<string>();
			}
		}
		
		/// <summary>
		/// Ignored. Properties and Methods are bound directly by <see cref="GenerateReport">Lorletor.Report.GenerateReport</see>.
		/// </summary>
		public void AddParam(Parameter p) { }
		#endregion
	}
}
