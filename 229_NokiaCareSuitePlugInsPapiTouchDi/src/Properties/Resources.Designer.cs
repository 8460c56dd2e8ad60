namespace Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiTouchDisplayTest.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to Touch Display Test.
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
        ///   Looks up a localized string similar to This test shows where the touch display of the phone is touched. Touch the display of the phone: the cursor and the coordinates follow the touch..
        /// </summary>
        internal static string OverviewText
        {
            get { return ResourceManager.GetString("OverviewText", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No product is connected. Connect the product to start the touch display test..
        /// </summary>
        internal static string ProductDisconnectedMessage
        {
            get { return ResourceManager.GetString("ProductDisconnectedMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The touch display configuration of the product is not valid..
        /// </summary>
        internal static string TouchpadConfigurationErrorMessage
        {
            get { return ResourceManager.GetString("TouchpadConfigurationErrorMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The touch display configuration of the product was not found. Select the data package of the product..
        /// </summary>
        internal static string TouchpadConfigurationNotFoundMessage
        {
            get { return ResourceManager.GetString("TouchpadConfigurationNotFoundMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to read the touch display configuration from the data package of the product..
        /// </summary>
        internal static string TouchpadConfigurationReadFailedMessage
        {
            get { return ResourceManager.GetString("TouchpadConfigurationReadFailedMessage", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start the touch display test. Make sure that the product is connected and in Test mode..
        /// </summary>
        internal static string TouchpadTestFailedMessage
        {
            get { return ResourceManager.GetString("TouchpadTestFailedMessage", resourceCulture); }
        }
    }
}
