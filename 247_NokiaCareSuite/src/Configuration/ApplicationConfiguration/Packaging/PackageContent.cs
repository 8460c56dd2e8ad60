/*
 * The Content element of a package: its description and the files it delivers.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents the content of a package.
    /// </summary>
    public sealed class PackageContent
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageContent"/> class.
        /// </summary>
        /// <param name="description">The package description.</param>
        /// <param name="files">The package files.</param>
        public PackageContent(PackageDescription description, ReadOnlyCollection<PackageFile> files)
        {
            this.Description = description;
            this.Files = files;
        }

        /// <summary>
        /// Gets the package description.
        /// </summary>
        public PackageDescription Description { get; private set; }

        /// <summary>
        /// Gets the files of the package.
        /// </summary>
        public ReadOnlyCollection<PackageFile> Files { get; private set; }
    }
}
