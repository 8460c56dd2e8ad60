namespace Nokia.CareSuite.PlugIns.PapiPatternTest.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PapiPatternTest.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Switch the phone to test mode to run the pattern test..
        /// </summary>
        internal static string DisplayTest_ChangeProductMode
        {
            get { return ResourceManager.GetString("DisplayTest_ChangeProductMode"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No data package is selected for the phone..
        /// </summary>
        internal static string DisplayTest_DataPackageNotAvailable
        {
            get { return ResourceManager.GetString("DisplayTest_DataPackageNotAvailable"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The phone has no display test patterns..
        /// </summary>
        internal static string DisplayTest_NoTestsAvailable
        {
            get { return ResourceManager.GetString("DisplayTest_NoTestsAvailable"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please select a pattern test and try again.
        /// </summary>
        internal static string DisplayTest_PattenTestNotSelected
        {
            get { return ResourceManager.GetString("DisplayTest_PattenTestNotSelected"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Please verify that the product is connected and try again..
        /// </summary>
        internal static string DisplayTest_ProductNotConnected
        {
            get { return ResourceManager.GetString("DisplayTest_ProductNotConnected"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Display Test.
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
    }
}
