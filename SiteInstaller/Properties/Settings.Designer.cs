namespace Site_Installer.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "8.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www." +
            "w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>##Product##</string>\r\n  <string>##ProductCode##</string>\r\n  <string>##Ve" +
            "rsion##</string>\r\n  <string>##Build##</string>\r\n  <string>##BuildCode##</string>\r\n" +
            "  <string>##BuildDate:\"W\"##</string>\r\n  <string>##BuildUrl##</string>\r\n  <string>#" +
            "#BuildNotes##</string>\r\n  <string>##Comment##</string>\r\n  <string>##Date:\"W\"##</s" +
            "tring>\r\n  <string>##Time##</string>\r\n  <string>##FolderDate:\"W, d MMM yy HH:mm:ss" +
            "\"##</string>\r\n  <string>##User##</string>\r\n  <string>##PanelFwMinVer##</string>\r\n " +
            " <string>##PanelFwMaxVer##</string>\r\n  <string>##Refreshed##</string>\r\n  <string>##" +
            "Downloaded##</string>\r\n  <string>##Uploaded##</string>\r\n  <string>##Processor##</s" +
            "tring>\r\n  <string>##Hdd##</string>\r\n  <string>##InstallerDate:\"f\"##</string>\r\n  <st" +
            "ring>##WCR##</string>\r\n  <string>##SystemPanels##</string>\r\n  <string>##FieldPanels" +
            "##</string>\r\n  <string>##FieldDevices##</string>\r\n  <string>##LoadingPanel##</string" +
            ">\r\n  <string>##LoadingPanelDate:\"W, d MMM yy HH:mm:ss\"##</string>\r\n  <string>##LPang" +
            "le##</string>\r\n  <string>##LTotal##</string>\r\n  <string>##LTable1##</string>\r\n  <st" +
            "ring>##LTable2##</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PanelStampReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PanelStampReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www." +
            "w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>##Product##</string>\r\n  <string>##ProductCode##</string>\r\n  <string>##Comme" +
            "nt##</string>\r\n  <string>##Date:\"W\"##</string>\r\n  <string>##Time##</string>\r\n  <st" +
            "ring>##FolderDate:\"W, d MMM yy HH:mm:ss\"##</string>\r\n  <string>##User##</string>\r\n  <" +
            "string>##CronosDeltaMinVer##</string>\r\n  <string>##Downloaded##</string>\r\n  <string>" +
            "##Uploaded##</string>\r\n  <string>##Processor##</string>\r\n  <string>##Hdd##</string>\r" +
            "\n  <string>##InstallerDate:\"f\"##</string>\r\n  <string>##LoadingPanel##</string>\r\n  <st" +
            "ring>##LoadingPanelDate:\"W, d MMM yy HH:mm:ss\"##</string>\r\n  <string>##UpperPanel##</" +
            "string>\r\n  <string>##UpperPanelDate:\"W, d MMM yy HH:mm:ss\"##</string>\r\n  <string>##F" +
            "ieldDevices##</string>\r\n  <string>##InstalledProducts##</string>\r\n  <string>##ADC500T" +
            "om##</string>\r\n  <string>##ADC500Peter##</string>\r\n  <string>##ADC550##</string>\r\n  <" +
            "string>##Expander##</string>\r\n  <string>##C70Placed##</string>\r\n  <string>##LPangle##" +
            "</string>\r\n  <string>##LTotal##</string>\r\n  <string>##LTable1##</string>\r\n  <string>#" +
            "#LTable2##</string>\r\n  <string>##UPangle##</string>\r\n  <string>##UTotal##</string>\r\n" +
            "  <string>##UTable1##</string>\r\n  <string>##UTable2##</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection USDStampReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["USDStampReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www." +
            "w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>##Product##</string>\r\n  <string>##ProductCode##</string>\r\n  <string>##Basel" +
            "ine##</string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection RouteShortStampReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RouteShortStampReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www." +
            "w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>##Product##</string>\r\n  <string>##ProductCode##</string>\r\n  <string>##Versi" +
            "on##</string>\r\n  <string>##Build##</string>\r\n  <string>##BuildCode##</string>\r\n  <st" +
            "ring>##BuildDate:\"W\"##</string>\r\n  <string>##BuildUrl##</string>\r\n  <string>##BuildN" +
            "otes##</string>\r\n  <string>##Comment##</string>\r\n  <string>##Date:\"W\"##</string>\r\n" +
            "  <string>##Time##</string>\r\n  <string>##FolderDate:\"W, d MMM yy HH:mm:ss\"##</string>" +
            "\r\n  <string>##User##</string>\r\n  <string>##PanelFwMinVer##</string>\r\n  <string>##Pane" +
            "lFwMaxVer##</string>\r\n  <string>##Refreshed##</string>\r\n  <string>##Downloaded##</st" +
            "ring>\r\n  <string>##Uploaded##</string>\r\n  <string>##Processor##</string>\r\n  <string>#" +
            "#Hdd##</string>\r\n  <string>##InstallerDate:\"f\"##</string>\r\n  <string>##Panel##</stri" +
            "ng>\r\n  <string>##PanelDate:\"W, d MMM yy HH:mm:ss\"##</string>\r\n  <string>##Devices##</" +
            "string>\r\n</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection PanelConfigReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["PanelConfigReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n<ArrayOfString xmlns:xsi=\"http://www." +
            "w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\">\r\n " +
            " <string>##Product##</string>\r\n  <string>##ProductCode##</string>\r\n  <string>##Versi" +
            "on##</string>\r\n  <string>##Build##</string>\r\n  <string>##BuildCode##</string>\r\n  <st" +
            "ring>##BuildDate:\"W\"##</string>\r\n  <string>##BuildUrl##</string>\r\n  <string>##BuildN" +
            "otes##</string>\r\n  <string>##Comment##</string>\r\n  <string>##Date:\"W\"##</string>\r\n" +
            "  <string>##Time##</string>\r\n  <string>##FolderDate:\"W, d MMM yy HH:mm:ss\"##</string>" +
            "\r\n  <string>##User##</string>\r\n  <string>##CronosDeltaMinVer##</string>\r\n  <string>##R" +
            "efreshed##</string>\r\n  <string>##Downloaded##</string>\r\n  <string>##Uploaded##</stri" +
            "ng>\r\n  <string>##Processor##</string>\r\n  <string>##Hdd##</string>\r\n  <string>##Instal" +
            "lerDate:\"f\"##</string>\r\n  <string>##Panel##</string>\r\n  <string>##PanelDate:\"W, d MM" +
            "M yy HH:mm:ss\"##</string>\r\n  <string>##Devices##</string>\r\n  <string>##abc123##</stri" +
            "ng>\r\n  <string>##TestCode##</string>\r\n  <string>##Customer##</string>\r\n</ArrayOfStrin" +
            "g>")]
        public global::System.Collections.Specialized.StringCollection UsdConfigReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["UsdConfigReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>##Product##</string>
  <string>##ProductCode##</string>
  <string>##Baseline##</string>
  <string>##Expected##</string>
  <string>##Comment##</string>
  <string>##Date:""W""##</string>
  <string>##Time##</string>
  <string>##FolderDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##User##</string>
  <string>##Downloaded##</string>
  <string>##Processor##</string>
  <string>##Hdd##</string>
  <string>##InstallerDate:""f""##</string>
  <string>##DevicesList##</string>
  <string>##DeviceID##</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection RouteConfigReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["RouteConfigReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>##Product##</string>
  <string>##ProductCode##</string>
  <string>##Versioxn##</string>
  <string>##Date:""W""##</string>
  <string>##Time##</string>
  <string>##FolderDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##Panel##</string>
  <string>##PanelDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##User##</string>
  <string>##Downloaded##</string>
  <string>##Processor##</string>
  <string>##Hdd##</string>
  <string>##InstallerDate:""f""##</string>
  <string>##Panel##</string>
  <string>##PanelDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##Devices##</string>
  <string>##BaselineField##</string>
  <string>##BaselineID##</string>
  <string>##ExpectedField##</string>
  <string>##ExpectedID##</string>
  <string>##ActualField##</string>
  <string>##ActualID##</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection LoopChecksReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["LoopChecksReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>##Product##</string>
  <string>##ProductCode##</string>
  <string>##Baseline##</string>
  <string>##Comment##</string>
  <string>##Date:""W""##</string>
  <string>##Time##</string>
  <string>##FolderDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##User##</string>
  <string>##Downloaded##</string>
  <string>##Processor##</string>
  <string>##Hdd##</string>
  <string>##InstallerDate:""f""##</string>
  <string>##DevicesList##</string>
  <string>##DeviceID##</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection cRouteConfigReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["cRouteConfigReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(@"<?xml version=""1.0"" encoding=""utf-16""?>
<ArrayOfString xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" xmlns:xsd=""http://www.w3.org/2001/XMLSchema"">
  <string>##Product##</string>
  <string>##ProductCode##</string>
  <string>##Versioxn##</string>
  <string>##Date:""W""##</string>
  <string>##Time##</string>
  <string>##FolderDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##Panel##</string>
  <string>##PanelDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##User##</string>
  <string>##Downloaded##</string>
  <string>##Processor##</string>
  <string>##Hdd##</string>
  <string>##InstallerDate:""f""##</string>
  <string>##Panel##</string>
  <string>##PanelDate:""W, d MMM yy HH:mm:ss""##</string>
  <string>##Devices##</string>
  <string>##BaselineField##</string>
  <string>##BaselineID##</string>
  <string>##ExpectedField##</string>
  <string>##ExpectedID##</string>
  <string>##ActualField##</string>
  <string>##ActualID##</string>
</ArrayOfString>")]
        public global::System.Collections.Specialized.StringCollection cLoopChecksReport {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["cLoopChecksReport"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("000000000000000000700000000200000005738797931C00000023043C87929C018697921E4C00000" +
            "022BE37E37D010186931E4C00000027044A87929C018697921E4C00000026CD90C2020001869242" +
            "4C00000029")]
        public byte[] rG_defaults {
            get {
                return ((byte[])(this["rG_defaults"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double InitialMiniMonitorX {
            get {
                return ((double)(this["InitialMiniMonitorX"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public double InitialMiniMonitorY {
            get {
                return ((double)(this["InitialMiniMonitorY"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("01-02-2005")]
        public global::System.DateTime ProfileMinDate1 {
            get {
                return ((global::System.DateTime)(this["ProfileMinDate1"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2016-12-07")]
        public global::System.DateTime ProfileMinDate2 {
            get {
                return ((global::System.DateTime)(this["ProfileMinDate2"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2016-12-07")]
        public global::System.DateTime ProfileMinDate3 {
            get {
                return ((global::System.DateTime)(this["ProfileMinDate3"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("01-Apr-2014")]
        public global::System.DateTime ProfileMinDate4 {
            get {
                return ((global::System.DateTime)(this["ProfileMinDate4"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("23-Oct-2041")]
        public global::System.DateTime ProfileMinDate5 {
            get {
                return ((global::System.DateTime)(this["ProfileMinDate5"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Language {
            get {
                return ((string)(this["Language"]));
            }
            set {
                this["Language"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::System.Collections.Specialized.StringCollection MRU {
            get {
                return ((global::System.Collections.Specialized.StringCollection)(this["MRU"]));
            }
            set {
                this["MRU"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SerialPort {
            get {
                return ((string)(this["SerialPort"]));
            }
            set {
                this["SerialPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SerialLog {
            get {
                return ((bool)(this["SerialLog"]));
            }
            set {
                this["SerialLog"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.96")]
        public double PopupOpacity {
            get {
                return ((double)(this["PopupOpacity"]));
            }
            set {
                this["PopupOpacity"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("LightSkyBlue")]
        public global::System.Drawing.Color BackgroundColour {
            get {
                return ((global::System.Drawing.Color)(this["BackgroundColour"]));
            }
            set {
                this["BackgroundColour"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Flat")]
        public global::System.Windows.Forms.FlatStyle ButtonFlatStyle {
            get {
                return ((global::System.Windows.Forms.FlatStyle)(this["ButtonFlatStyle"]));
            }
            set {
                this["ButtonFlatStyle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool AllowEasyZoneMove {
            get {
                return ((bool)(this["AllowEasyZoneMove"]));
            }
            set {
                this["AllowEasyZoneMove"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public decimal DeviceDetailsPopupDelay {
            get {
                return ((decimal)(this["DeviceDetailsPopupDelay"]));
            }
            set {
                this["DeviceDetailsPopupDelay"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogoClearBG {
            get {
                return ((bool)(this["LogoClearBG"]));
            }
            set {
                this["LogoClearBG"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool LogoInvert {
            get {
                return ((bool)(this["LogoInvert"]));
            }
            set {
                this["LogoInvert"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogoLastUsedPath {
            get {
                return ((string)(this["LogoLastUsedPath"]));
            }
            set {
                this["LogoLastUsedPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1")]
        public decimal LoopScale {
            get {
                return ((decimal)(this["LoopScale"]));
            }
            set {
                this["LoopScale"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        public int MaxTextLength {
            get {
                return ((int)(this["MaxTextLength"]));
            }
            set {
                this["MaxTextLength"] = value;
            }
        }
    }
}
