namespace Nokia.CareSuite.PlugIns.GammaProductMode.Properties
{
    using System.Resources;

    /// <summary>
    /// The resources of the Gamma product mode plug-in (Resources.resx): the feature's name and icon,
    /// which the shell reads by name, and the names of the product modes.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager ResourceManager = new ResourceManager(typeof(Resources));

        /// <summary>
        /// Gets the name of the normal mode.
        /// </summary>
        internal static string ModeNormal
        {
            get { return ResourceManager.GetString("ModeNormal"); }
        }

        /// <summary>
        /// Gets the name of the flash (fastboot) mode.
        /// </summary>
        internal static string ModeFlash
        {
            get { return ResourceManager.GetString("ModeFlash"); }
        }

        /// <summary>
        /// Gets the name shown when the mode can't be told.
        /// </summary>
        internal static string ModeUndetermined
        {
            get { return ResourceManager.GetString("ModeUndetermined"); }
        }
    }
}
