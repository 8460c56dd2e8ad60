/*
 * Supplies the admin and user folders scanned for application shortcuts, by expanding placeholder
 * strings through EnvironmentVariableExpander.
 */
namespace Nokia.CareSuite.Applications.ApplicationLauncher.InfoService
{
    using Application;

    /// <summary>
    /// Class responsible for correct redirectioning of Applications directory addresses.
    /// </summary>
    internal static class ApplicationShortcutsLocator
    {
        /// <summary>
        /// The default folder path.
        /// </summary>
        private const string DefaultFolderPath = @"\Nokia\Nokia Care Suite\Application Launcher\Applications";

        /// <summary>
        /// Gets the location of Administrator applications.
        /// </summary>
        internal static string AdminApplicationsLocation
        {
            get
            {
                // The placeholder is expanded again on every read, and nothing is cached.
                // ScanApplications reads each location four times per scan.
                return EnvironmentVariableExpander.Expand(@"$(AdminApplicationLocation)");
            }
        }

        /// <summary>
        /// Gets the location of User applications.
        /// </summary>
        internal static string UserApplicationsLocation
        {
            get
            {
                return EnvironmentVariableExpander.Expand(@"$(UserApplicationLocation)");
            }
        }
    }
}
