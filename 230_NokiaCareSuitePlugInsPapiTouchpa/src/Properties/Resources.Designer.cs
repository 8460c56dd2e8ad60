namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to Touchpad Calibration.
        /// </summary>
        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("Feature_Icon", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No product is connected. Connect the product to calibrate its touchpad..
        /// </summary>
        internal static string ProductDisconnectedMessage
        {
            get { return ResourceManager.GetString("ProductDisconnectedMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The product should be in Test mode, otherwise the touchpad calibration may not be available..
        /// </summary>
        internal static string ProductNotInTestModeMessage
        {
            get { return ResourceManager.GetString("ProductNotInTestModeMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The touchpad calibration failed. Make sure that the product is connected and in Test mode, and start the calibration again..
        /// </summary>
        internal static string TouchpadCalibrationFailedMessage
        {
            get { return ResourceManager.GetString("TouchpadCalibrationFailedMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The touchpad was calibrated and the calibration was written to the product..
        /// </summary>
        internal static string TouchpadCalibrationSucceededMessage
        {
            get { return ResourceManager.GetString("TouchpadCalibrationSucceededMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to read the touchpad configuration from the data package of the product. Select the data package of the product..
        /// </summary>
        internal static string TouchpadConfigurationReadFailedMessage
        {
            get { return ResourceManager.GetString("TouchpadConfigurationReadFailedMessage", resourceCulture); }
        }
    }
}
