using System.IO;

namespace Nokia.CareSuite.DataPackages
{
    /// <summary>
    /// Contains methods to re-use file based operations.
    /// </summary>
    internal interface IFileHelper
    {
        /// <summary>
        /// Retuns the list of files under a specific directory.
        /// </summary>
        /// <param name="directory">Directory to search</param>
        /// <param name="searchPattern">Search pattern</param>
        string[] GetFilesFromDirectory(string directory, string searchPattern);

        /// <summary>
        /// Returns a file stream of a given file path.
        /// </summary>
        /// <remarks>
        /// Caller is responsible for disposing the stream.
        /// </remarks>
        /// <param name="path">Path of the file</param>
        Stream GetFileStream(string path);
    }
}
