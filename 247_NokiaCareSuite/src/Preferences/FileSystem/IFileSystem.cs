using System.IO;

namespace Nokia.CareSuite.Preferences.FileSystem
{
    /// <summary>
    /// Gateway service to abstract file IO like operations. This service is introduced to support testability.
    /// </summary>
    internal interface IFileSystem
    {
        /// <summary>
        /// Check if the given file exists.
        /// </summary>
        /// <param name="fileName">Full name of the file</param>
        /// <returns>True if the file exists, false otherwise.</returns>
        bool FileExists(string fileName);

        /// <summary>
        /// Check if the given directory exists.
        /// </summary>
        /// <param name="directoryInfo">Directory info object (ex: new DirectoryInfo(path))</param>
        /// <returns>True if the directory exists, false otherwise.</returns>
        bool DirectoryExists(DirectoryInfo directoryInfo);

        /// <summary>
        /// Creates a directory for the given path.
        /// </summary>
        /// <param name="directoryInfo">Directory info object (ex: new DirectoryInfo(path))</param>
        void CreateDirectory(DirectoryInfo directoryInfo);

        /// <summary>
        /// Creates the given file and writes the given content into it.
        /// </summary>
        /// <param name="filePath">Full path of the file</param>
        /// <param name="content">Content to be written into the file</param>
        void CreateFile(string filePath, string content);
    }
}
