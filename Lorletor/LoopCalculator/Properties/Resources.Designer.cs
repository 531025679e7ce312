namespace Lorletor.LoopCalculator.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lorletor.LoopCalculator.Properties.Resources", typeof(Resources).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Battery power too high.
        /// </summary>
        internal static string BatteryPowerTooHigh {
            get {
                return ResourceManager.GetString("BatteryPowerTooHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} ({1} Ohm/km).
        /// </summary>
        internal static string CableFullDescription {
            get {
                return ResourceManager.GetString("CableFullDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} hours.
        /// </summary>
        internal static string Hours {
            get {
                return ResourceManager.GetString("Hours", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop current too high.
        /// </summary>
        internal static string LoopCurrentTooHigh {
            get {
                return ResourceManager.GetString("LoopCurrentTooHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop {0}.
        /// </summary>
        internal static string LoopNumber {
            get {
                return ResourceManager.GetString("LoopNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop {0} devices.
        /// </summary>
        internal static string LoopNumberDevices {
            get {
                return ResourceManager.GetString("LoopNumberDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loop cable too long.
        /// </summary>
        internal static string LoopTooLong {
            get {
                return ResourceManager.GetString("LoopTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} minutes.
        /// </summary>
        internal static string Minutes {
            get {
                return ResourceManager.GetString("Minutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sounders current too high.
        /// </summary>
        internal static string SoundersCurrentTooHigh {
            get {
                return ResourceManager.GetString("SoundersCurrentTooHigh", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to To first device.
        /// </summary>
        internal static string ToFirstDevice {
            get {
                return ResourceManager.GetString("ToFirstDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many devices on the loop.
        /// </summary>
        internal static string TooManyDevices {
            get {
                return ResourceManager.GetString("TooManyDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many I/O devices on the loop.
        /// </summary>
        internal static string TooManyIOs {
            get {
                return ResourceManager.GetString("TooManyIOs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many sounders on the loop.
        /// </summary>
        internal static string TooManySounders {
            get {
                return ResourceManager.GetString("TooManySounders", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Too many zone monitor units on the loop.
        /// </summary>
        internal static string TooManyZMUs {
            get {
                return ResourceManager.GetString("TooManyZMUs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Voltage drop too high.
        /// </summary>
        internal static string VoltageDropTooHigh {
            get {
                return ResourceManager.GetString("VoltageDropTooHigh", resourceCulture);
            }
        }
    }
}
