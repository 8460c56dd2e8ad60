/*
 * The folders where an application keeps its data: under the common application data folder, in
 * Nokia\Nokia Care Suite\<application display name>, the same folder Preferences uses.
 */
namespace Nokia.CareSuite.Applications
{
    using System;
    using System.IO;

    /// <summary>
    /// Provides the data directories of an application.
    /// </summary>
    public static class ApplicationDirectories
    {
        /// <summary>
        /// Gets the path of the data directory of the application.
        /// </summary>
        /// <param name="applicationInfo">The application information.</param>
        /// <returns>The data directory path.</returns>
        public static string GetApplicationDataDirectoryPath(IApplicationInfo applicationInfo)
        {
            if (applicationInfo == null)
            {
                throw new ArgumentNullException("applicationInfo");
            }

            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Path.Combine(@"Nokia\Nokia Care Suite", applicationInfo.ApplicationDisplayName));
        }
    }
}
