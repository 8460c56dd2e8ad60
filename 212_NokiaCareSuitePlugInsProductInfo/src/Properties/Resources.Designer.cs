namespace Nokia.CareSuite.PlugIns.ProductInformation.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.ProductInformation.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software Version Comparer.
        /// </summary>
        internal static string Comparer_DisplayName
        {
            get { return ResourceManager.GetString("Comparer_DisplayName"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software Version Normalizer.
        /// </summary>
        internal static string Normalizer_DisplayName
        {
            get { return ResourceManager.GetString("Normalizer_DisplayName"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product Information Reader.
        /// </summary>
        internal static string Reader_DisplayName
        {
            get { return ResourceManager.GetString("Reader_DisplayName"); }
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
