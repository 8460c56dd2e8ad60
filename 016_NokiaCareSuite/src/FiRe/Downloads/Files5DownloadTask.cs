/*
 * The content of a download of FiRe repository files (File5, as the repository client lists them):
 * each file is fetched from its download address to its relative path and name, with the size that
 * the repository gives.
 */
namespace Nokia.CareSuite.FiRe.Downloads
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using Nokia.CareSuite.Downloads;
    using Nokia.FiRe.Repository;

    /// <summary>
    /// Download task for a set of FiRe repository files.
    /// </summary>
    public sealed class Files5DownloadTask : DownloadTask
    {
        private readonly ReadOnlyCollection<File5> files;

        private Files5DownloadTask(ReadOnlyCollection<File5> files)
        {
            this.files = files;
        }

        /// <summary>
        /// Creates the download task for the files.
        /// </summary>
        /// <param name="files">The repository files to download.</param>
        /// <returns>The download task.</returns>
        public static Files5DownloadTask Create(ReadOnlyCollection<File5> files)
        {
            return new Files5DownloadTask(files);
        }

        /// <summary>
        /// Gets the download addresses of the files.
        /// </summary>
        /// <returns>The file addresses.</returns>
        public override IEnumerable<string> GetAddresses()
        {
            return this.files.Select(file => file.DownloadUrl);
        }

        /// <summary>
        /// Gets the relative path and name of the file at the address.
        /// </summary>
        /// <param name="address">The file address.</param>
        /// <returns>The local file name.</returns>
        public override string GetFileName(string address)
        {
            File5 file = this.GetFile(address);
            return Path.Combine(file.RelativePath ?? string.Empty, file.FileName);
        }

        /// <summary>
        /// Gets the size of the file at the address.
        /// </summary>
        /// <param name="address">The file address.</param>
        /// <returns>The file size in bytes.</returns>
        public override long? GetFileSize(string address)
        {
            return this.GetFile(address).FileSize;
        }

        /// <summary>
        /// Gets the description of the download: the names of its files.
        /// </summary>
        /// <returns>The description.</returns>
        public override string GetDescription()
        {
            return string.Join(", ", this.files.Select(file => file.FileName).ToArray());
        }

        private File5 GetFile(string address)
        {
            return this.files.First(file => file.DownloadUrl == address);
        }
    }
}
