using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration.Properties {
	[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
	internal class Resources {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
		
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }

                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }

            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The calibration failed.
        /// </summary>
        internal static string CalibrationFailed {
            get {
                return ResourceManager.GetString("CalibrationFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The calibration failed due to connection lost.
        /// </summary>
        internal static string CalibrationFailedDeviceLost {
            get {
                return ResourceManager.GetString("CalibrationFailedDeviceLost", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The calibration was successful.
        /// </summary>
        internal static string CalibrationSucceeded {
            get {
                return ResourceManager.GetString("CalibrationSucceeded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The connection could not be opened..
        /// </summary>
        internal static string ConnectionCouldNotOpen {
            get {
                return ResourceManager.GetString("ConnectionCouldNotOpen", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Proximity Sensor Calibration.
        /// </summary>
        internal static string Feature_DisplayName {
            get {
                return ResourceManager.GetString("Feature_DisplayName", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static Icon BraretixProximitySensorCalibrationIcon {
            get {
                object obj = ResourceManager.GetObject("BraretixProximitySensorCalibrationIcon", resourceCulture);
                return ((Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This tool performs the proximity sensor calibration..
        /// </summary>
        internal static string OverviewText {
            get {
                return ResourceManager.GetString("OverviewText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to At least one reference model must be found.
        /// </summary>
        internal static string PluginConditionsText {
            get {
                return ResourceManager.GetString("PluginConditionsText", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Setting the calibration parameter failed.
        /// </summary>
        internal static string PluginFailedMessage {
            get {
                return ResourceManager.GetString("PluginFailedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap proximity_calib {
            get {
                object obj = ResourceManager.GetObject("proximity_calib", resourceCulture);
                return ((Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static Bitmap RefreshButton {
            get {
                object obj = ResourceManager.GetObject("RefreshButton", resourceCulture);
                return ((Bitmap)(obj));
            }
        }
    }
}
