namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration.Properties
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
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.DracoCameraConfiguration.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap BusyAnimation
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("BusyAnimation"); }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap ErrorIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ErrorIcon"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Camera Configuration.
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
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static global::System.Drawing.Bitmap SuccessIcon
        {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SuccessIcon"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Write failed.
        /// </summary>
        internal static string WriteFailed
        {
            get { return ResourceManager.GetString("WriteFailed"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to {0}: {1}.
        /// </summary>
        internal static string WriteFailedConnectionString
        {
            get { return ResourceManager.GetString("WriteFailedConnectionString"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Write successful.
        /// </summary>
        internal static string WriteSuccessful
        {
            get { return ResourceManager.GetString("WriteSuccessful"); }
        }
    }
}
