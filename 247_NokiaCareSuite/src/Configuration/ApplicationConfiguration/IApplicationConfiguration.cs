namespace Nokia.CareSuite.Configuration.ApplicationConfiguration
{
    using System;
    using System.Collections.ObjectModel;
    using Packaging;

    /// <summary>
    /// Provides access to metadata about application configuration package contained
    /// within an application package. The application configuration package indicates
    /// application configuration metadata supported by the application.
    /// </summary>
    public interface IApplicationConfiguration
    {
        /// <summary>
        /// Gets all extensions packages that are supported by the current version of the application package.
        /// </summary>
        /// <param name="match">The method that defines the conditions of the extensions package to search for.</param>
        /// <returns>
        /// All extensions packages that the <paramref name="match" /> predicate matches.
        /// If no matching extensions found this method returns an empty collection.
        /// </returns>
        ReadOnlyCollection<Package> GetPackages(Predicate<Package> match);

        /// <summary>
        /// Gets an extensions package that is supported by the current version of the application package.
        /// </summary>
        /// <param name="match">The method that defines the conditions of the extensions package to search for.</param>
        /// <returns>
        /// Extensions packages that the <paramref name="match" /> predicate matches.
        /// If no matching extensions found this method returns null.
        /// </returns>
        Package GetPackage(Predicate<Package> match);

        /// <summary>
        /// Gets extensions package for the specified file reference.
        /// </summary>
        /// <param name="packageFileName">The extensions package file reference.</param>
        /// <returns>
        /// The extensions package with the specified file reference. If not found this method returns null.
        /// </returns>
        Package GetPackage(string packageFileName);

        /// <summary>
        /// Sets the properties to configure how the application configuration is searched.
        /// If this method is not called than resular application is searched for at build time.
        /// </summary>
        /// <param name="properties">The application configuration properties.</param>
        void SetProperties(ApplicationConfigurationProperties properties);
    }
}
