/*
 * Holds the application's settings singleton, whose data class keeps the settings in settings.xml
 * in nested vendor and Site Installer folders under the user's application-data directory.
 */
using System;
using Lorletor.Utils;
using System.IO;

namespace Site_Installer
{
	public class SISettings : AppSettings<SIData>
	{
		public static SISettings Settings = new SISettings();
	}

	public class SIData : AppData
	{
		public override string FilePath
		{
			get
			{
				return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Path.DirectorySeparatorChar +
					"Lorletor Lighting and Safety" + Path.DirectorySeparatorChar +
					"Site Installer" + Path.DirectorySeparatorChar +
					"settings.xml";
			}
		}
	}
}
