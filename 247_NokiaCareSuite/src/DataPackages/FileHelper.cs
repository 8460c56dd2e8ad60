/*
 * Wraps System.IO behind IFileHelper to list files in a directory and open one for reading.
 */
namespace Nokia.CareSuite.DataPackages
{
    using System.IO;

    /// <summary>
    /// IO helper class for getting multiple files from directory and reading file.
    /// </summary>
    internal class FileHelper : IFileHelper
    {
        /// <summary>
        /// Gets the files from directory.
        /// </summary>
        /// <param name="directory">Directory where to find files.</param>
        /// <param name="searchPattern">Search expression.</param>
        /// <returns>Return list of file paths if found, empty string[] if not.</returns>
        public string[] GetFilesFromDirectory(string directory, string searchPattern)
        {
            // Searches only the given directory, not its subfolders. Returns paths prefixed with
            // the directory as passed, or an empty array when nothing matches, and throws if the
            // directory does not exist.
            return Directory.GetFiles(directory, searchPattern);
        }

        /// <summary>
        /// Gets the content of the file.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>A read-only stream over the file contents.</returns>
        public Stream GetFileStream(string path)
        {
            // FileMode.Open throws if the file is missing. FileShare.Read lets others read but not
            // write while the stream is open, and the caller must dispose it.
            return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        }
    }
}
