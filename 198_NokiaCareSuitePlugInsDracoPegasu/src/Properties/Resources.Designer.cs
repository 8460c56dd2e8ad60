namespace Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.DracoPegasusCrashFilesManager.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PhoneEssentials\CrashTool.
        /// </summary>
        internal static string CrashFilePathPreferencesName
        {
            get { return ResourceManager.GetString("CrashFilePathPreferencesName"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Crash Files Manager.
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
    }
}
