namespace Lorletor.Panel.ConfigTransfer.UK.Properties {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorletor.Panel.ConfigTransfer.UK.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static System.Drawing.Bitmap ECO232_Icon {
            get {
                object obj = ResourceManager.GetObject("ECO232_Icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ZoneNameNumber {
            get {
                return ResourceManager.GetString("ZoneNameNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ZoneGroupNumber {
            get {
                return ResourceManager.GetString("ZoneGroupNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PanelLoopAddressDevice {
            get {
                return ResourceManager.GetString("PanelLoopAddressDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string InputLoopAddressInputTrigger {
            get {
                return ResourceManager.GetString("InputLoopAddressInputTrigger", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OutputLoopAddressOutput {
            get {
                return ResourceManager.GetString("OutputLoopAddressOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OutputStageDesc {
            get {
                return ResourceManager.GetString("OutputStageDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Pulsing {
            get {
                return ResourceManager.GetString("Pulsing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Continuous {
            get {
                return ResourceManager.GetString("Continuous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DoubleKnock {
            get {
                return ResourceManager.GetString("DoubleKnock", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Coincidence {
            get {
                return ResourceManager.GetString("Coincidence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DelayOverrideNoSpace {
            get {
                return ResourceManager.GetString("DelayOverrideNoSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PanelLoopDevsInputsIsolatesOutputs {
            get {
                return ResourceManager.GetString("PanelLoopDevsInputsIsolatesOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ZoneBaseAddressPanelNo {
            get {
                return ResourceManager.GetString("ZoneBaseAddressPanelNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PanelOutputDesc {
            get {
                return ResourceManager.GetString("PanelOutputDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PanelDataNoOfNo {
            get {
                return ResourceManager.GetString("PanelDataNoOfNo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SendModeNever {
            get {
                return ResourceManager.GetString("SendModeNever", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SendModeAlways {
            get {
                return ResourceManager.GetString("SendModeAlways", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SendModeAsk {
            get {
                return ResourceManager.GetString("SendModeAsk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ZoneGroupsNotSupported {
            get {
                return ResourceManager.GetString("ZoneGroupsNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ZoneBaseAddressNotSupported {
            get {
                return ResourceManager.GetString("ZoneBaseAddressNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string T1T2DependentNotSupported {
            get {
                return ResourceManager.GetString("T1T2DependentNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ExcludeFromEvacNotSupported {
            get {
                return ResourceManager.GetString("ExcludeFromEvacNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PanelNameAddressType {
            get {
                return ResourceManager.GetString("PanelNameAddressType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ZoneNumber {
            get {
                return ResourceManager.GetString("ZoneNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TranslationNotExist {
            get {
                return ResourceManager.GetString("TranslationNotExist", resourceCulture);
            }
        }
    }
}
