namespace Nokia.CareSuite.Applications
{
    /// <summary>
    /// Contains information about the application that was created at the build time.
    /// </summary>
    public interface IApplicationInfo
    {
        /// <summary>
        /// Gets the absolute file path of the application assembly
        /// </summary>
        string ApplicationAssemblyFilePath { get; }

        /// <summary>
        /// Gets the directory path of the application assembly
        /// </summary>
        string ApplicationAssemblyDirectoryPath { get; }

        /// <summary>
        /// Gets the file name of the application assembly
        /// </summary>
        string ApplicationAssemblyFileName { get; }

        /// <summary>
        /// Gets the assembly name of the application assembly
        /// </summary>
        string ApplicationAssemblyName { get; }

        /// <summary>
        /// Gets the Id of the application
        /// </summary>
        int ApplicationId { get; }

        /// <summary>
        /// Gets the name of the application
        /// </summary>
        string ApplicationName { get; }

        /// <summary>
        /// Gets the display name of the application
        /// </summary>
        string ApplicationDisplayName { get; }

        /// <summary>
        /// Gets the name of the company that created the application
        /// </summary>
        string CompanyName { get; }

        /// <summary>
        /// Gets the version of the application
        /// </summary>
        string ApplicationVersion { get; }
    }
}
