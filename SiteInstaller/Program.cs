/*
 * Starts the Windows Forms site installer and loads the product catalogues that the rest of the
 * program reads through the public static fields. Main settles the UI culture first, from the
 * saved Language setting with a fallback to en-GB, and then parses command-line switches. Those
 * switches can change licence state, language, view modes or the sounder limit. A licence switch
 * saves settings and exits without showing any UI. Otherwise a splash form stays up while
 * sLoadProducts fills the shared catalogues and the main form is built from an optional file
 * argument. A separate routine, sGenerateProductList, writes the same catalogue data to a text
 * file on the desktop.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using System.Collections.Generic;
using System.Reflection;

using Lorletor;
using Lorletor.Panel.ConfigTransfer.UK;
using Lorletor.Reports;
using Lorletor.Utils;
using Lorletor.Panels.UK;
using Lorletor.LoopDevices;
using System.IO;

namespace Site_Installer
{
    static class Program
    {
        /// <summary>
        /// Shared product catalogues, filled by sLoadProducts in the order panel, loop,
        /// conventional, aux board. If one file fails to load, that field and the ones after it
        /// keep their previous value, which is null at startup.
        /// </summary>
        public static XMLPanelProducts PanelProducts;
        public static XMLLoopProducts LoopProducts;
        public static XMLConventionalProducts ConventionalProducts;
        public static XMLAuxBoardProducts AuxBoardProducts;

        public static bool EnglishMode = true; // If installer is running in English mode - alters report column header layout
        public static bool GermanZoneViewEnabled = false;   // If de-zones mode is enabled
        public static bool TechModeEnabled = false;     // If tech mode is enabled

        #region Product XMLs

        public static void sSpawnProductXMLs()
        {
        }

        /// <summary>
        /// Writes a plain-text listing of every loop, conventional, panel and aux board product,
        /// with its quiescent and alarm currents, to "site installer products.txt" on the desktop.
        /// It loads its own copies of the XML catalogues and does not touch the static fields.
        /// </summary>
        public static void sGenerateProductList()
        {
            // Product XMLs are read from a "Products" folder next to the entry executable, not
            // from the working directory.
            FileInfo fileinfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            string path = fileinfo.DirectoryName;
            path = Path.Combine(path, "Products");
            string ppath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), @"site installer products.txt");

            // File.Create overwrites any existing listing. The using blocks flush and close the
            // writer before the method returns.
            using (FileStream fs = File.Create(ppath))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {

                    List<Device> devices = new List<Device>();

                    // Loop products
                    foreach (Type type in Reflection.ImplementorsOf(new Type[] { typeof(FireDevice) }))
                    {
                        // Each FireDevice implementor must expose a constant field named DeviceID.
                        // Its raw constant is turned into a byte type ID and used to create one
                        // sample Device per type.
                        byte idtype = Convert.ToByte(type.GetField("DeviceID").GetRawConstantValue());
                        devices.Add(Device.Create(idtype, typeof(FireDevice)));
                    }

                    XMLLoopProducts loopproducts = XMLLoopProducts.sLoad(Path.Combine(path, "loopproducts.xml"));
                    loopproducts.PerformTranslations();
                    XMLConventionalProducts conventionalproducts = XMLConventionalProducts.sLoad(Path.Combine(path, "conventionalproducts.xml"));
                    conventionalproducts.PerformTranslations();
                    XMLPanelProducts panelproducts = XMLPanelProducts.sLoad(Path.Combine(path, "panelproducts.xml"));
                    panelproducts.PerformTranslations();
                    XMLAuxBoardProducts auxboardproducts = XMLAuxBoardProducts.sLoad(Path.Combine(path, "auxboardsproducts.xml"));
                    auxboardproducts.PerformTranslations();




                    // Spaces to insert
                    string spaces = "********************************************************************";

                    // Loop Devices
                    sw.WriteLine("*************");
                    sw.WriteLine("Loop Products");
                    sw.WriteLine("*************");
                    sw.WriteLine("");

                    // Loop products are grouped under the device type they belong to. A type with
                    // no matching products is still listed, followed by a single blank line.
                    foreach (Device device in devices)
                    {
                        sw.WriteLine(device.DeviceTypeName);
                        // Underlines the type name with asterisks cut from the spaces string, so a
                        // name of 10 characters gets 10 stars.
                        sw.WriteLine(spaces.Substring(0, device.DeviceTypeName.Length));

                        bool productfound = false;
                        // A device type can match several products, and each one is written.
                        // productfound only decides whether the fallback blank line is needed.
                        foreach (XMLLoopDeviceProduct product in loopproducts.Devices)
                        {
                            if (product.DeviceType == device.TypeID)
                            {
                                sw.WriteLine("Product:           " + product.IDAndFullName);
                                sw.WriteLine("Current Quiescent: " + product.LoopCurrentIdle.ToString());
                                sw.WriteLine("Current Alarm:     " + product.LoopCurrentAlarm.ToString());
                                sw.WriteLine("");

                                productfound = true;
                            }
                        }

                        if (!productfound)
                            sw.WriteLine("");
                    }


                    // Conventional Devices
                    sw.WriteLine("*********************");
                    sw.WriteLine("Conventional Products");
                    sw.WriteLine("*********************");
                    sw.WriteLine("");

                    // Conventional, panel and aux board products are written in catalogue order,
                    // with no grouping by type.
                    foreach (XMLConventionalDeviceProduct product in conventionalproducts.Devices)
                    {
                        sw.WriteLine("Product:           " + product.IDAndFullName);
                        sw.WriteLine("Current Quiescent: " + product.LoopCurrentIdle.ToString());
                        sw.WriteLine("Current Alarm:     " + product.LoopCurrentAlarm.ToString());
                        sw.WriteLine("");
                    }


                    // Panel Products
                    sw.WriteLine("**************");
                    sw.WriteLine("Panel Products");
                    sw.WriteLine("**************");
                    sw.WriteLine("");

                    foreach (XMLPanelProduct product in panelproducts.Panels)
                    {
                        sw.WriteLine("Product:           " + product.IDAndFullName);
                        sw.WriteLine("Current Quiescent: " + product.CurrentIdle.ToString());
                        sw.WriteLine("Current Alarm:     " + product.CurrentAlarm.ToString());
                        sw.WriteLine("");
                    }


                    // Aux Board Products
                    sw.WriteLine("******************");
                    sw.WriteLine("AUX Board Products");
                    sw.WriteLine("******************");
                    sw.WriteLine("");

                    foreach (XMLAuxBoardProduct product in auxboardproducts.AuxBoards)
                    {
                        sw.WriteLine("Product:           " + product.IDAndFullName);
                        sw.WriteLine("Current Quiescent: " + product.CurrentIdle.ToString());
                        sw.WriteLine("Current Alarm:     " + product.CurrentAlarm.ToString());
                        sw.WriteLine("");
                    }
                }
            }
        }

        /// <summary>
        /// Fills the static catalogues used by the rest of the program. A load failure shows an
        /// error and skips translation entirely, while a translation failure only shows a warning
        /// and leaves the loaded, untranslated data in place.
        /// </summary>
        public static void sLoadProducts()
        {
            FileInfo fileinfo = new FileInfo(Assembly.GetEntryAssembly().Location);
            string path = fileinfo.DirectoryName;
            path = Path.Combine(path, "Products");

            // Load panel and loop products
            try
            {
                PanelProducts = XMLPanelProducts.sLoad(Path.Combine(path, "panelproducts.xml"));
                LoopProducts = XMLLoopProducts.sLoad(Path.Combine(path, "loopproducts.xml"));
                ConventionalProducts = XMLConventionalProducts.sLoad(Path.Combine(path, "conventionalproducts.xml"));
                AuxBoardProducts = XMLAuxBoardProducts.sLoad(Path.Combine(path, "auxboardsproducts.xml"));
            }
            catch
            {
                MessageBox.Show(Properties.Resources.DataProductFilesMissing, Properties.Resources.GeneralError, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here skips PerformTranslations, which would otherwise be called on
                // fields that may still be null.
                return;
            }

            try
            {
                PanelProducts.PerformTranslations();
                LoopProducts.PerformTranslations();
                ConventionalProducts.PerformTranslations();
                AuxBoardProducts.PerformTranslations();
            }
            catch (Exception ex)
            {
                // Reports the first translation error only. Catalogues after the failing one stay
                // untranslated.
                MessageBox.Show(ex.Message, Properties.Resources.TranslationFailed, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion

        #region Application Initialisation

        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {

            #region Spawning XMLs
            sSpawnProductXMLs();
            #endregion

            #region Set Language With Checking
            // A saved culture name that CultureInfo does not recognise makes GetCultureInfo throw.
            // The exception is swallowed, leaving the thread's existing culture in place.
            try
            {
                if (Properties.Settings.Default.Language != null &&
                    Properties.Settings.Default.Language != "")
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                        CultureInfo.GetCultureInfo(Properties.Settings.Default.Language);
                else
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                        CultureInfo.GetCultureInfo("en-GB");   // Force resources to be loaded based off GB English as that's the UKs culture
            }
            catch
            {
            }

            // Check language satellite assembly exsists
            try
            {
                // Loading the satellite assembly for the chosen culture tests whether localized
                // resources exist. If the lookup throws, the culture falls back to en-GB.
                Assembly.GetExecutingAssembly().GetSatelliteAssembly(Thread.CurrentThread.CurrentCulture);
            }
            catch
            {
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture =
                    CultureInfo.GetCultureInfo("en-GB");   // Force resources to be loaded based off GB English as that's the UKs culture
            }

            // Set language back - may have been altered by the default Culture Info attempt
            try
            {
                // Writes back whichever culture ended up active, so a bad or missing setting is
                // replaced by the fallback on the next start.
                Properties.Settings.Default.Language = Thread.CurrentThread.CurrentCulture.Name;
                Properties.Settings.Default.Save();
            }
            catch
            {
            }
            #endregion

            #region Args
            // Any argument starting with '/' is a switch, and any other argument becomes the file
            // to open, with the last one winning. For example, "/sounderlimit 32 site.xml" sets
            // the sounder limit to 32 and opens site.xml.
            bool altered_license = false;
            string filename = null;

            for (int i = 0; i < args.Length; i++)
                if (args[i][0] == '/')
                {
                    // Switches other than /sounderlimit are matched exactly and case-sensitively.
                    // Unknown switches are ignored.
                    if (args[i] == "/licensefree")
                    {
                        try
                        {
                            Properties.Settings.Default.Reset();
                            Properties.Settings.Default.Save();
                        }
                        catch
                        {
                        }

                        // Both licence switches reset user settings before changing licence state,
                        // so the saved language is cleared as well.
                        TLicenseForm.TLicenseSecurity.SetLicenseFree();
                        altered_license = true;
                    }
                    else
                        if (args[i] == "/licensed")
                        {
                            try
                            {
                                Properties.Settings.Default.Reset();
                                Properties.Settings.Default.Save();
                            }
                            catch
                            {
                            }

                            TLicenseForm.TLicenseSecurity.SetLicensed();
                            altered_license = true;
                        }
                        else
                            if (args[i] == "/edition")
                            {
                                // /edition and /lang read the next argument as their value and
                                // advance i past it, so that value is not parsed as a switch or
                                // filename.
                                TLicenseForm.TLicenseSecurity.SetEdition(Convert.ToInt32(args[++i]));
                                altered_license = true;
                            }
                            else
                                if (args[i] == "/lang")
                                {
                                    // Unlike the startup check, a culture or satellite-assembly
                                    // failure here is not caught.
                                    Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(args[++i]);
                                    Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
                                    Assembly.GetExecutingAssembly().GetSatelliteAssembly(Thread.CurrentThread.CurrentCulture);
                                    Properties.Settings.Default.Language = Thread.CurrentThread.CurrentCulture.Name;
                                }
                                else if (args[i] == "/de-zones")
                                {
                                    GermanZoneViewEnabled = true;
                                } 
                                else if (args[i] == "/techmode")
                                {
                                    TechModeEnabled = true;
                                }
                                else if (args[i].StartsWith("/sounderlimit", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    if (++i < args.Length)
                                    {
                                        int limit;
                                        if (Int32.TryParse(args[i], out limit))
                                            SoundersPerLoopLimit.SounderLimit = limit;
                                    }
                                }
                }
                else
                    filename = args[i];
            #endregion

            #region Check Language
            string lang = Thread.CurrentThread.CurrentCulture.Name;

            // Only en-GB and en-US count as English. Other English cultures such as en-AU leave
            // EnglishMode false.
            EnglishMode = lang.Equals("en-GB", StringComparison.InvariantCultureIgnoreCase) || lang.Equals("en-US", StringComparison.InvariantCultureIgnoreCase);
            // A de-DE culture turns on the German zone view even without the /de-zones switch. The
            // |= keeps it on if the switch already set it.
            GermanZoneViewEnabled |= Application.CurrentCulture.Name == "de-DE";
            #endregion

            // Licence switches are meant for one-off configuration runs, so the program saves
            // settings and exits before any form is shown.
            if (altered_license)
            {
                Properties.Settings.Default.Save();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            TfrmSplash f_splash = new TfrmSplash();
            Form main;

            // Disposing the splash closes it once products are loaded and the main form is
            // constructed, just before the message loop starts.
            using (f_splash)
            {
                f_splash.Show();
                f_splash.Refresh();
                sLoadProducts();

                // filename is null when no non-switch argument was given.
                main = new TfrmMain(filename);
            }

            Application.Run(main);
        }
        #endregion
    }
}
