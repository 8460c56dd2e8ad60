/*
 * Describes what one download fetches: the addresses of its files, the local file name and the
 * size of each, and a text for logs. DownloadManager and DownloadTaskRunner only read a task
 * through these members; decorators (see Extensions) wrap a task to change one of them.
 */
namespace Nokia.CareSuite.Downloads {
    using System.Collections.Generic;

    /// <summary>
    /// Base class for the content of a download run by <see cref="IDownloadManager"/>.
    /// </summary>
    public abstract class DownloadTask {
        /// <summary>
        /// Gets the addresses of the files to download.
        /// </summary>
        /// <returns>The file addresses.</returns>
        public abstract IEnumerable<string> GetAddresses();

        /// <summary>
        /// Gets the local file name to which the file at the address is downloaded.
        /// </summary>
        /// <param name="address">The file address.</param>
        /// <returns>The local file name.</returns>
        public abstract string GetFileName(string address);

        /// <summary>
        /// Gets the size of the file at the address, or null when it is unknown.
        /// </summary>
        /// <param name="address">The file address.</param>
        /// <returns>The file size in bytes.</returns>
        public abstract long? GetFileSize(string address);

        /// <summary>
        /// Gets the description of the download.
        /// </summary>
        /// <returns>The description.</returns>
        public abstract string GetDescription();
    }
}
