/*
 * One File element of a package: its type and the file it names, which lies beside the package
 * file. GetStream opens that file for reading; the caller disposes the stream.
 */
namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging
{
    using System.IO;

    /// <summary>
    /// Represents a file delivered in a package.
    /// </summary>
    public sealed class PackageFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PackageFile"/> class.
        /// </summary>
        /// <param name="path">The full path of the file.</param>
        /// <param name="fileType">The file type.</param>
        public PackageFile(string path, string fileType)
        {
            this.Path = path;
            this.FileType = fileType;
        }

        /// <summary>
        /// Gets the full path of the file.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// Gets the file type.
        /// </summary>
        public string FileType { get; private set; }

        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        /// <returns>A read-only stream on the file.</returns>
        public Stream GetStream()
        {
            return new FileStream(this.Path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
