/*
 * One package of the application configuration, read from its package (.dpl) file: the path of
 * that file and its content (description and files).
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging
{
    /// <summary>
    /// Represents a package of the application configuration.
    /// </summary>
    public sealed class Package
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Package"/> class.
        /// </summary>
        /// <param name="path">The path of the package file.</param>
        /// <param name="content">The package content.</param>
        public Package(string path, PackageContent content)
        {
            this.Path = path;
            this.Content = content;
        }

        /// <summary>
        /// Gets the path of the package file.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Gets the package content.
        /// </summary>
        public PackageContent Content { get; private set; }
    }
}
