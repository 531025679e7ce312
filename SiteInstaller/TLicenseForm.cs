/*
 * Shows a borderless, topmost licence popup that displays a hex request code built from the C
 * drive's volume serial number and accepts a 20-digit hex licence key typed across four text
 * boxes. The nested TLicenseSecurity class does the work: EncodeKey scrambles volume bytes, a
 * product code and a date with a random discriminator and appends a checksum, and DecodeKey
 * reverses this into the static decoded_key that the Decoded* properties slice.
 * ValidProductLicenseKey adds override codes, an expiry check and a machine and product match, and
 * records the outcome in shared static fields. When a valid key is typed, the form writes it to
 * the registry and hides the entry controls.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Site_Installer.Properties;
using Microsoft.Win32;

namespace Site_Installer
{
    /// <summary>
    /// Licence entry popup; its four key boxes share one KeyPress, KeyDown and TextChanged handler,
    /// so every box is validated and navigated the same way.
    /// </summary>
    public class TLicenseForm : Form
    {
        private System.ComponentModel.IContainer components;
        #region Dims
        private Label lblLicense;
        private Label lblMsg;
        private Label lblCode;
        private Label lblEnterKey;
        private TextBox tbxCS1;
        private TextBox tbxCS2;
        private TextBox tbxCS3;
        private TextBox tbxCS4;
        private Button butClose;
        private Label lblDash1;
        private Label lblDash2;
        private Label lblDash3;
        private PictureBox pbxLogo;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TLicenseForm));
            this.lblLicense = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblCode = new System.Windows.Forms.Label();
            this.lblEnterKey = new System.Windows.Forms.Label();
            this.tbxCS1 = new System.Windows.Forms.TextBox();
            this.tbxCS2 = new System.Windows.Forms.TextBox();
            this.tbxCS3 = new System.Windows.Forms.TextBox();
            this.tbxCS4 = new System.Windows.Forms.TextBox();
            this.butClose = new System.Windows.Forms.Button();
            this.lblDash1 = new System.Windows.Forms.Label();
            this.lblDash2 = new System.Windows.Forms.Label();
            this.lblDash3 = new System.Windows.Forms.Label();
            this.pbxLogo = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // lblLicense
            // 
            this.lblLicense.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblLicense, "lblLicense");
            this.lblLicense.Name = "lblLicense";
            // 
            // lblMsg
            // 
            this.lblMsg.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblMsg, "lblMsg");
            this.lblMsg.Name = "lblMsg";
            // 
            // lblCode
            // 
            this.lblCode.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblCode, "lblCode");
            this.lblCode.Name = "lblCode";
            // 
            // lblEnterKey
            // 
            this.lblEnterKey.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblEnterKey, "lblEnterKey");
            this.lblEnterKey.Name = "lblEnterKey";
            // 
            // tbxCS1
            // 
            this.tbxCS1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxCS1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.tbxCS1, "tbxCS1");
            this.tbxCS1.Name = "tbxCS1";
            this.tbxCS1.Tag = global::Site_Installer.Properties.Report.ReportPrefix;
            this.tbxCS1.TextChanged += new System.EventHandler(this.tbxCS4_TextChanged);
            this.tbxCS1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCS1_KeyDown);
            this.tbxCS1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxCS1_KeyPress);
            // 
            // tbxCS2
            // 
            this.tbxCS2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxCS2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.tbxCS2, "tbxCS2");
            this.tbxCS2.Name = "tbxCS2";
            this.tbxCS2.Tag = global::Site_Installer.Properties.Report.ReportPrefix;
            this.tbxCS2.TextChanged += new System.EventHandler(this.tbxCS4_TextChanged);
            this.tbxCS2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCS1_KeyDown);
            this.tbxCS2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxCS1_KeyPress);
            // 
            // tbxCS3
            // 
            this.tbxCS3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxCS3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.tbxCS3, "tbxCS3");
            this.tbxCS3.Name = "tbxCS3";
            this.tbxCS3.Tag = global::Site_Installer.Properties.Report.ReportPrefix;
            this.tbxCS3.TextChanged += new System.EventHandler(this.tbxCS4_TextChanged);
            this.tbxCS3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCS1_KeyDown);
            this.tbxCS3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxCS1_KeyPress);
            // 
            // tbxCS4
            // 
            this.tbxCS4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tbxCS4.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.tbxCS4, "tbxCS4");
            this.tbxCS4.Name = "tbxCS4";
            this.tbxCS4.Tag = global::Site_Installer.Properties.Report.ReportPrefix;
            this.tbxCS4.TextChanged += new System.EventHandler(this.tbxCS4_TextChanged);
            this.tbxCS4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbxCS1_KeyDown);
            this.tbxCS4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbxCS1_KeyPress);
            // 
            // butClose
            // 
            this.butClose.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.butClose, "butClose");
            this.butClose.Name = "butClose";
            this.butClose.UseVisualStyleBackColor = false;
            this.butClose.Click += new System.EventHandler(this.butClose_Click);
            // 
            // lblDash1
            // 
            this.lblDash1.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDash1, "lblDash1");
            this.lblDash1.Name = "lblDash1";
            // 
            // lblDash2
            // 
            this.lblDash2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDash2, "lblDash2");
            this.lblDash2.Name = "lblDash2";
            // 
            // lblDash3
            // 
            this.lblDash3.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.lblDash3, "lblDash3");
            this.lblDash3.Name = "lblDash3";
            // 
            // pbxLogo
            // 
            this.pbxLogo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pbxLogo, "pbxLogo");
            this.pbxLogo.Image = global::Site_Installer.Properties.Resources.LorletorLogoBig;
            this.pbxLogo.Name = "pbxLogo";
            this.pbxLogo.TabStop = false;
            // 
            // TLicenseForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Site_Installer.Properties.Resources.LicenseBorder;
            this.ControlBox = false;
            this.Controls.Add(this.pbxLogo);
            this.Controls.Add(this.tbxCS4);
            this.Controls.Add(this.tbxCS3);
            this.Controls.Add(this.tbxCS2);
            this.Controls.Add(this.tbxCS1);
            this.Controls.Add(this.lblDash3);
            this.Controls.Add(this.lblDash2);
            this.Controls.Add(this.lblDash1);
            this.Controls.Add(this.butClose);
            this.Controls.Add(this.lblEnterKey);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.lblLicense);
            this.DataBindings.Add(new System.Windows.Forms.Binding("Opacity", global::Site_Installer.Properties.Settings.Default, "PopupOpacity", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TLicenseForm";
            this.Opacity = global::Site_Installer.Properties.Settings.Default.PopupOpacity;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TLicenseForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #region Dimproperties
        /// <summary>
        /// Thrown by the Decoded* properties when decoded_key does not hold an 18-character decoded
        /// key, which is the case until DecodeKey has accepted a checksum.
        /// </summary>
        public class TInvalidDecodeException : Exception
        {
            public TInvalidDecodeException() { }
        }

        #endregion

        #region Constructor
        public TLicenseForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clears any earlier entry and shows the request code, built for product 1 and the running
        /// assembly's major version, with yesterday as its date, so that code itself already fails
        /// the expiry test in ValidProductLicenseKey.
        /// </summary>
        private void TLicenseForm_Load(object sender, EventArgs e)
        {
            tbxCS1.Clear();
            tbxCS2.Clear();
            tbxCS3.Clear();
            tbxCS4.Clear();
            lblCode.Text = TLicenseSecurity.EncodeCustomerProductKey(1, (byte)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major, DateTime.Now.AddDays(-1));
        }

        /// <summary>
        /// Static helpers for building, descrambling and checking keys; the results of the last
        /// check live in static fields that every caller shares.
        /// </summary>
        public class TLicenseSecurity
        {
            /// <summary>
            /// Hex digit count of a full key: one discriminator byte and nine scrambled bytes, at
            /// two digits each.
            /// </summary>
            public const byte MAX_LENGTH = 20;
            /// <summary>
            /// Besides its name, this value 15 (0x0F) is used by EncodeKey as a mask for the random
            /// range and the product nibbles.
            /// </summary>
            public const int DAYS_WARNING_POINT = 15;
            private const string Path_Root = @"Software\Contoso Alarms\Site Installer";
            private const string Path_KeyRoot = @"HKEY_LOCAL_MACHINE\Software\Contoso Alarms\Site Installer";
            private const string Path_LicenseKey = @"LicenseKey";
            private const string Path_Edition = @"Edition";
            private const string OVERRIDE_CODE1 = @"OVERRIDE_CODE_1_PLACEHOLDER";
            private const string OVERRIDE_CODE2 = @"OVERRIDE_CODE_2_PLACEHOLDER";
            private const string OVERRIDE_CODE3 = @"OVERRIDE_CODE_3_PLACEHOLDER";
            private const string OVERRIDE_CODE4 = @"OVERRIDE_CODE_4_PLACEHOLDER";
            #region Dims
            /// <summary>
            /// Updated by ValidProductLicenseKey on every call, including failed ones.
            /// </summary>
            static DateTime msLastKnownExpireTime = DateTime.Now;
            static bool msIsLicenseFree = false;
            /// <summary>
            /// Holds the 18 descrambled hex digits of the last key whose checksum matched; a later
            /// failed decode leaves it unchanged.
            /// </summary>
            static string decoded_key = "";
            #endregion
            #region Properties
            public static string LicenseKey
            {
                // Registry.GetValue returns null when the key path does not exist and the default
                // "" when only the value is missing.
                get { return Registry.GetValue(Path_KeyRoot, Path_LicenseKey, "") as string; }
            }

            public static DateTime LastKnownExpireTime
            {
                get { return msLastKnownExpireTime; }
            }

            public static bool IsLicenseFree
            {
                get { return msIsLicenseFree; }
            }

            public static int Edition
            {
                // Convert.ToInt32 turns a null result from a missing key path into 0.
                get { return Convert.ToInt32(Registry.GetValue(Path_KeyRoot, Path_Edition, 0)); }
            }

            public static string DecodedVolumeID
            {
                get
                {
                    if (decoded_key.Length == 18)
                    {
                        return decoded_key.Substring(0, 8);
                    }
                    else { throw new TInvalidDecodeException(); }
                }
            }

            public static byte DecodedProductID
            {
                get
                {
                    if (decoded_key.Length == 18)
                    {
                        // Position 8 is the high nibble of the product code byte, which is the
                        // product id masked to four bits.
                        return byte.Parse(decoded_key.Substring(8, 1), System.Globalization.NumberStyles.HexNumber);
                    }
                    else { throw new TInvalidDecodeException(); }
                }
            }

            public static byte DecodedProductVersion
            {
                get
                {
                    if (decoded_key.Length == 18)
                    {
                        // Position 9 is the low nibble, the product version masked to four bits.
                        return byte.Parse(decoded_key.Substring(9, 1), System.Globalization.NumberStyles.HexNumber);
                    }
                    else { throw new TInvalidDecodeException(); }
                }
            }

            public static DateTime DecodedDate
            {
                get
                {
                    if (decoded_key.Length == 18)
                    {
                        // Reads digits 10-11, 12-13 and 14-15 as decimal day, month and two-digit
                        // year, e.g. "071225" gives 7 Dec 2025; EncodeKey wrote them that way by
                        // parsing the decimal text as hex.
                        return new DateTime(int.Parse(decoded_key.Substring(14, 2)) + 2000,
                            int.Parse(decoded_key.Substring(12, 2)),
                            int.Parse(decoded_key.Substring(10, 2)));
                    }
                    else { throw new TInvalidDecodeException(); }
                }
            }
            #endregion
            #region Methods
            public static void SetLicenseFree()
            {
                Console.WriteLine("Setting license free mode");
                // Stores the first override code, which ValidProductLicenseKey accepts as a
                // licence-free key.
                SetLicenseKey(OVERRIDE_CODE1);
            }
            public static void SetLicensed()
            {
                Console.WriteLine("Setting licensed mode");
                string key = (Registry.GetValue(Path_KeyRoot, Path_LicenseKey, null)) as string;
                // Only a missing key or an override code is cleared; a real stored key stays in
                // place.
                if (key == null || key == OVERRIDE_CODE1 || key == OVERRIDE_CODE2 || key == OVERRIDE_CODE3 || key == OVERRIDE_CODE4)
                {
                    SetLicenseKey("");
                }
            }
            public static void RevokeLicense()
            {
                SetLicenseKey("");
            }
            public static void SetLicenseKey(string newKey)
            {
                Registry.SetValue(Path_KeyRoot, Path_LicenseKey, newKey);
            }
            public static void SetEdition(int eid)
            {
                Console.WriteLine("Setting edition");
                Registry.SetValue(Path_KeyRoot, Path_Edition, eid);
            }
            /// <summary>
            /// Uppercases the input and keeps only characters that are char.IsNumber (which also
            /// admits non-ASCII numeric characters) or A-F, so " - " separators and dashes vanish.
            /// </summary>
            public static string RemoveInvalidChars(string value_str)
            {
                string result_str = "";
                value_str = value_str.ToUpper(); 

                foreach (char c in value_str)
                {
                    if (char.IsNumber(c) || (c >= 'A' && c < ('F' + 1)))
                    {
                        result_str += c;
                    }
                }
                return result_str;
            }
            /// <summary>
            /// Formats the 20 hex digits as four groups of five joined by " - ", the same layout
            /// the four text boxes use.
            /// </summary>
            public static string EncodeCustomerProductKey(byte product_id, byte product_vno, DateTime expiry_date)
            {
                string result_str = EncodeKey(Utility.GetVolumeSerialNo('C'), product_id, product_vno, expiry_date);
                return result_str.Substring(0, 5) + " - " +
                    result_str.Substring(5, 5) + " - " +
                    result_str.Substring(10, 5) + " - " +
                    result_str.Substring(15, 5);
            }
            /// <summary>
            /// Returns true for an override code, or for a key that decodes with a matching
            /// checksum, has not passed its date and matches this machine's C volume serial, the
            /// product id and the version.
            /// </summary>
            public static bool ValidProductLicenseKey(string key, byte product_id, byte product_version)
            {
                bool oResult = false;
                DateTime oNow;

                oNow = DateTime.Now;
                // Defaults to yesterday, so a key that never decodes reports as already expired.
                msLastKnownExpireTime = oNow.AddDays(-1);
                msIsLicenseFree = false;
                key = key.ToUpper();
                if (key == OVERRIDE_CODE1 || key == OVERRIDE_CODE2 || key == OVERRIDE_CODE3 || key == OVERRIDE_CODE4)
                {
                    oResult = true;
                    oNow = DateTime.Now;
                    // Override codes need no decoding and get a 365-day expiry and the
                    // licence-free flag.
                    msLastKnownExpireTime = oNow.AddDays(365);
                    msIsLicenseFree = true;
                }
                else
                {
                    if (DecodeKey(key))
                    {
                        // Set the expired time regardless of validity
                        msLastKnownExpireTime = (DecodedDate.Date).AddDays(1);
                        // Compares dates only, so a key dated 7 Dec stays valid all of 7 Dec while
                        // LastKnownExpireTime is set to 8 Dec at midnight.
                        if (DecodedDate.Date >= DateTime.Now.Date)
                        {
                            // The volume serial is compared as text against the first 8 decoded
                            // hex digits, so a key only validates on the machine whose request
                            // code it was built from.
                            if (Utility.GetVolumeSerialNo('C') == DecodedVolumeID && product_id == DecodedProductID && product_version == DecodedProductVersion)
                            {
                                oResult = true;
                            }
                        }
                    }
                }
                return oResult;
            }
            #endregion
            #region Methods_Private
            /// <summary>
            /// Builds the 20-digit key: the discriminator, then each byte b stored as ~(b ^ D) in
            /// two hex digits, covering four volume bytes, the product code, day, month, year and a
            /// checksum. The volume serial is read as four two-digit hex pairs.
            /// </summary>
            private static string EncodeKey(string vol_serialno, byte product_id, byte product_vno, DateTime expiry_date)
            {
                Random oRan = new Random();
                // Next(0, 15) yields 0..14, and OR with 0xA0 gives 0xA0..0xAE, so the key always
                // starts with 'A', which DecodeKey requires.
                byte Discriminator = (byte)((oRan.Next(0, TLicenseSecurity.DAYS_WARNING_POINT) | 0xA0));
                // Packs id and version into one byte, e.g. product 1, version 3 gives (1 << 4) + 3
                // = 0x13; values above 15 keep only their low four bits, so version 17 is stored
                // as 1.
                byte ProdCode = (byte)(((product_id & TLicenseSecurity.DAYS_WARNING_POINT) << 4) + (product_vno & TLicenseSecurity.DAYS_WARNING_POINT));
                long lCSum = 0;
                string result_str = "";

                lCSum = Discriminator;
                lCSum += byte.Parse(vol_serialno.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                lCSum += byte.Parse(vol_serialno.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                lCSum += byte.Parse(vol_serialno.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
                lCSum += byte.Parse(vol_serialno.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
                lCSum += ProdCode;
                // Date parts are parsed as hex from their decimal text, e.g. day 25 becomes 0x25
                // (37) and day 7 becomes 0x07, so the hex digits read back as the decimal date.
                lCSum += byte.Parse(expiry_date.Day.ToString(), System.Globalization.NumberStyles.HexNumber);
                lCSum += byte.Parse(expiry_date.Month.ToString(), System.Globalization.NumberStyles.HexNumber);
                lCSum += byte.Parse(expiry_date.Year.ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
                // The checksum is the sum of the discriminator and all eight data bytes, kept to
                // one byte.
                lCSum %= 256;
                result_str = Discriminator.ToString("X").PadLeft(2, '0');
                // Worked example with D = 0xA3 and volume byte 0x12: 0x12 ^ 0xA3 = 0xB1 and ~0xB1
                // = 0x4E, so "4E" is written.
                byte bData = (byte)~((byte.Parse(vol_serialno.Substring(0, 2), System.Globalization.NumberStyles.HexNumber) ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((byte.Parse(vol_serialno.Substring(2, 2), System.Globalization.NumberStyles.HexNumber) ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((byte.Parse(vol_serialno.Substring(4, 2), System.Globalization.NumberStyles.HexNumber) ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((byte.Parse(vol_serialno.Substring(6, 2), System.Globalization.NumberStyles.HexNumber) ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((ProdCode ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((byte.Parse(expiry_date.Day.ToString(), System.Globalization.NumberStyles.HexNumber) ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((byte.Parse(expiry_date.Month.ToString(), System.Globalization.NumberStyles.HexNumber) ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((byte.Parse(expiry_date.Year.ToString().Substring(2, 2), System.Globalization.NumberStyles.HexNumber) ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                bData = (byte)~((byte)(lCSum ^ Discriminator));
                result_str += bData.ToString("X").PadLeft(2, '0');
                return result_str;
            }
            /// <summary>
            /// Undoes EncodeKey for every byte after the discriminator: ~(~(b ^ D) ^ D) = b, e.g.
            /// "4E" with D = 0xA3 gives back 0x12. A 20-digit key yields 18 digits.
            /// </summary>
            private static string DescrambleKey(string scrambled_key)
            {
                string oResult = "";
                byte Discriminator = byte.Parse(scrambled_key.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);

                for (int intPos = 2; intPos < scrambled_key.Length; intPos += 2)
                {
                    byte bData = (byte)((~(byte.Parse(scrambled_key.Substring(intPos, 2), System.Globalization.NumberStyles.HexNumber) ^ Discriminator)));
                    oResult += bData.ToString("X").PadLeft(2, '0');
                }
                return oResult;
            }
            /// <summary>
            /// On success stores the descrambled digits in decoded_key for the Decoded* properties;
            /// keys of the wrong length, not starting with 'A' or with a bad checksum return false.
            /// </summary>
            private static bool DecodeKey(string key)
            {
                bool blnResult = false;

                key = RemoveInvalidChars(key);
                if (key.Length == TLicenseSecurity.MAX_LENGTH && key[0] == 'A')
                {
                    // The checksum starts from the discriminator, as in EncodeKey.
                    int intCSum = byte.Parse(key.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);

                    key = DescrambleKey(key);
                    // Sums every decoded byte except the last two digits, which hold the stored
                    // checksum.
                    for (int intPos = 0; (intPos < (key.Length - 2)); intPos += 2)
                    {
                        intCSum += byte.Parse(key.Substring(intPos, 2), System.Globalization.NumberStyles.HexNumber);
                    }
                    intCSum %= 256;
                    if (byte.Parse(key.Substring(key.Length - 2, 2), System.Globalization.NumberStyles.HexNumber) == (byte)intCSum)
                    {
                        decoded_key = key;
                        blnResult = true;
                    }
                }
                return blnResult;
            }
            #endregion
        }

        #endregion

        #region Methods

        private void butClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Uppercases each typed character and lets through only hex digits and backspace (char 8);
        /// any other character is replaced by char 0 and the console beeps.
        /// </summary>
        private void tbxCS1_KeyPress(object sender, KeyPressEventArgs e)
        {
            char[] oAcceptedChars = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F', (char)8 };
            bool blnReject = true;

            e.KeyChar = char.ToUpper(e.KeyChar);
            foreach (char oC in oAcceptedChars)
            {
                if (e.KeyChar == oC)
                {
                    blnReject = false;
                    break;
                }
            }
            if (blnReject)
            {
                e.KeyChar = (char)0;
                Console.Beep();
            }
        }

        /// <summary>
        /// Moves between the four boxes: Back or Left at the start of any box but the first goes to
        /// the end of the previous one; in any box but the last, Right at the end, or another key
        /// with the caret at or past MaxLength - 1, goes to the start of the next one.
        /// </summary>
        private void tbxCS1_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox[] cTBArray = new TextBox[] { tbxCS1, tbxCS2, tbxCS3, tbxCS4 };
            TextBox oTB = sender as TextBox;

            for (int intCnt = 0; intCnt < cTBArray.Length; intCnt++)
            {
                if (cTBArray[intCnt] == oTB)
                {
                    if (intCnt > 0 && oTB.SelectionStart < 1)
                    {
                        if ((e.KeyData == Keys.Back) || (e.KeyData == Keys.Left))
                        {
                            cTBArray[intCnt - 1].Focus();
                            cTBArray[intCnt - 1].SelectionStart = cTBArray[intCnt - 1].Text.Length;
                            cTBArray[intCnt - 1].SelectionLength = 0;
                            break;
                        }
                    }
                    if (intCnt < (cTBArray.Length - 1))
                    {
                        // Shift pressed on its own is excluded so that starting an uppercase
                        // letter does not jump boxes.
                        if (((e.KeyData == Keys.Right) && oTB.SelectionStart >= oTB.Text.Length) ||
                            ((e.KeyData != Keys.Back) && (e.KeyData != Keys.Left) && (e.KeyData != (Keys.ShiftKey | Keys.Shift)) && (oTB.SelectionStart >= (oTB.MaxLength - 1))))
                        {
                            cTBArray[intCnt + 1].Focus();
                            cTBArray[intCnt + 1].SelectionStart = 0;
                            cTBArray[intCnt + 1].SelectionLength = 0;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs for all four boxes and acts only once they hold 20 characters in total.
        /// </summary>
        private void tbxCS4_TextChanged(object sender, EventArgs e)
        {
            int intTotLength = tbxCS1.Text.Length + tbxCS2.Text.Length + tbxCS3.Text.Length + tbxCS4.Text.Length;

            if (intTotLength == TLicenseForm.TLicenseSecurity.MAX_LENGTH)
            {
                string strKey = tbxCS1.Text + " - " + tbxCS2.Text + " - " + tbxCS3.Text + " - " + tbxCS4.Text;

                // A typed key equal to the displayed request code, ignoring separators, is
                // rejected by clearing all boxes and returning focus to the first.
                if (TLicenseForm.TLicenseSecurity.RemoveInvalidChars(lblCode.Text) == TLicenseForm.TLicenseSecurity.RemoveInvalidChars(strKey))
                {
                    tbxCS1.Clear();
                    tbxCS2.Clear();
                    tbxCS3.Clear();
                    tbxCS4.Clear();
                    tbxCS1.Focus();
                }
                else
                {
                    // An invalid key leaves the text in place and shows nothing, so the user can
                    // edit it.
                    if (TLicenseForm.TLicenseSecurity.ValidProductLicenseKey(strKey, 1, (byte)System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major))
                    {
                        lblLicense.Text = Resources.LicenseValid;
                        MessageBox.Show(string.Format(Resources.KeyExpiryDate, TLicenseForm.TLicenseSecurity.DecodedDate.ToLongDateString()), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        lblCode.Text = strKey;
                        lblEnterKey.Hide();
                        lblMsg.Hide();
                        tbxCS1.Hide();
                        lblDash1.Hide();
                        tbxCS2.Hide();
                        lblDash2.Hide();
                        tbxCS3.Hide();
                        lblDash3.Hide();
                        tbxCS4.Hide();
                        // Hiding the boxes keeps their text, which is saved with single dashes;
                        // DecodeKey strips separators, so this form decodes the same as the " - "
                        // form.
                        TLicenseForm.TLicenseSecurity.SetLicenseKey(tbxCS1.Text + "-" + tbxCS2.Text + "-" + tbxCS3.Text + "-" + tbxCS4.Text);
                    }
                }
            }
        }
        #endregion
    }
}
