/*
 * The PackageDescription element of a package: what kind of package it is and whom it is for
 * (e.g. the type designator of a product for a feature support package).
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging
{
    /// <summary>
    /// Represents the description of a package.
    /// </summary>
    public sealed class PackageDescription
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageDescription"/> class.
        /// </summary>
        /// <param name="packageType">The package type.</param>
        /// <param name="identifier">The package identifier.</param>
        public PackageDescription(string packageType, string identifier)
        {
            this.PackageType = packageType;
            this.Identifier = identifier;
        }

        /// <summary>
        /// Gets the package type.
        /// </summary>
        public string PackageType { get; private set; }

        /// <summary>
        /// Gets the package identifier.
        /// </summary>
        public string Identifier { get; private set; }
    }
}
