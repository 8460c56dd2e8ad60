namespace Nokia.CareSuite.PlugIns.PapiSelftest.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiSelftest.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Change the phone to local mode to run the self tests..
        /// </summary>
        internal static string ChangeProductCodeMessage
        {
            get { return ResourceManager.GetString("ChangeProductCodeMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selftest.
        /// </summary>
        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName"); }
        }

        /// <summary>
        ///   Looks up a localized System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon Feature_Icon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("Feature_Icon"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to AutoReadTests.
        /// </summary>
        internal static string Preference_AutoReadTests
        {
            get { return ResourceManager.GetString("Preference_AutoReadTests"); }
        }
    }
}
