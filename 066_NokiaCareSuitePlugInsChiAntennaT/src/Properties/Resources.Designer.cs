namespace Nokia.CareSuite.PlugIns.ChiAntennaTunerCalibration.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.ChiAntennaTunerCalibration.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Authentication of the product failed..
        /// </summary>
        internal static string AuthenticationError {
            get {
                return ResourceManager.GetString("AuthenticationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Antenna Tuner Calibration.
        /// </summary>
        internal static string Feature_DisplayName {
            get {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon {
            get {
                object obj = ResourceManager.GetObject("Feature_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No product connected..
        /// </summary>
        internal static string NoProductConnected {
            get {
                return ResourceManager.GetString("NoProductConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This plug-in calibrates the antenna tuner of the product..
        /// </summary>
        internal static string OverviewText {
            get {
                return ResourceManager.GetString("OverviewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The product was reset. Wait until it is connected again..
        /// </summary>
        internal static string ProductReset {
            get {
                return ResourceManager.GetString("ProductReset", resourceCulture);
            }
        }
    }
}
