namespace Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PelravikHVBatteryInfo.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aborted.
        /// </summary>
        internal static string Aborted
        {
            get { return ResourceManager.GetString("Aborted"); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BusyAnimation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BusyAnimation"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Can't read information.
        /// </summary>
        internal static string CantReadInformation
        {
            get { return ResourceManager.GetString("CantReadInformation"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to HV Battery Info.
        /// </summary>
        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName"); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static global::System.Drawing.Icon Feature_Icon
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Feature_Icon"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to N/A.
        /// </summary>
        internal static string NotAvailable
        {
            get { return ResourceManager.GetString("NotAvailable"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reading....
        /// </summary>
        internal static string Reading
        {
            get { return ResourceManager.GetString("Reading"); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap WarningIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("WarningIcon"); }
        }
    }
}
