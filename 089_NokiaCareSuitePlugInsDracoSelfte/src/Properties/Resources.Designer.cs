namespace Nokia.CareSuite.PlugIns.DracoSelftest.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.DracoSelftest.Properties.Resources", typeof(Resources).Assembly);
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
        ///   Looks up a localized string similar to : .
        /// </summary>
        internal static string ColonAndSpace
        {
            get { return ResourceManager.GetString("ColonAndSpace"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed.
        /// </summary>
        internal static string Failed
        {
            get { return ResourceManager.GetString("Failed"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selftest.
        /// </summary>
        internal static string Feature_DisplayName
        {
            get { return ResourceManager.GetString("Feature_DisplayName"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not executed.
        /// </summary>
        internal static string Not_Executed
        {
            get { return ResourceManager.GetString("Not_Executed"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not supported.
        /// </summary>
        internal static string Not_Supported
        {
            get { return ResourceManager.GetString("Not_Supported"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passed.
        /// </summary>
        internal static string Passed
        {
            get { return ResourceManager.GetString("Passed"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to AutoReadTests.
        /// </summary>
        internal static string Preference_AutoReadTests
        {
            get { return ResourceManager.GetString("Preference_AutoReadTests"); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static global::System.Drawing.Icon Selftest
        {
            get { return (global::System.Drawing.Icon)ResourceManager.GetObject("Selftest"); }
        }
    }
}
