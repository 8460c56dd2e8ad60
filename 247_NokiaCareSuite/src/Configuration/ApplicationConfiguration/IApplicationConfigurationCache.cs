namespace Nokia.CareSuite.Configuration.ApplicationConfiguration
{
    using System;
    using Packaging;

    /// <summary>
    /// Caches the packages parsed from the application configuration.
    /// </summary>
    public interface IApplicationConfigurationCache
    {
        /// <summary>
        /// Finds a first package that matches the predicate.
        /// </summary>
        /// <param name="match">The matching condition.</param>
        /// <returns>This first that matches the condition. Null if no package matches.</returns>
        Package Find(Predicate<Package> match);

        /// <summary>
        /// Finds a package based on its path.
        /// </summary>
        /// <param name="packagePath">The package path.</param>
        /// <returns>This first that matches the package path. Null if no package matches.</returns>
        Package Find(string packagePath);

        /// <summary>
        /// Adds a package in the application configuration cache.
        /// </summary>
        /// <param name="package">Package to be cached.</param>
        /// <param name="packagePath">The package path.</param>
        void Add(Package package, string packagePath);
    }
}
