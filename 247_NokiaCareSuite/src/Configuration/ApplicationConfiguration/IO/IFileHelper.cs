namespace Nokia.CareSuite.Configuration.ApplicationConfiguration.IO
{
    using System.IO;

    /// <summary>
    /// Represents a contract that provides methods to manipulate files.
    /// </summary>
    public interface IFileHelper
    {
        /// <summary>
        /// Gets the <see cref="Stream"/> object that wraps the file.
        /// </summary>
        /// <param name="path">The path to the file.</param>
        /// <param name="mode">One of the System.IO.FileMode values that 
        /// specifies whether a file is created if one does not exist, and 
        /// determines whether the contents of existing files are retained or 
        /// overwritten.</param>
        /// <param name="access">A bitwise combination of the enumeration values that determines how the file can be accessed by the stream object.</param>
        /// <param name="share">A bitwise combination of the enumeration values that determines how the file will be shared by processes.</param>
        /// <returns><b>null</b> if the file was not found or the <b>Stream</b> object that wraps the file.</returns>
        Stream GetFileStream(string path, FileMode mode, FileAccess access, FileShare share);

        /// <summary>
        /// Opens an existing file, reads the contents of the file into a byte array, 
        /// and then closes the file.
        /// </summary>
        /// <param name="path">The path of the file.</param>
        /// <returns>A byte array containing the contents of the file. This method returns <b>null</b>
        /// if the file is not found.</returns>
        byte[] ReadAllBytes(string path);

        /// <summary>
        /// Returns the names of files (including their paths) that match 
        /// the specified search pattern in the specified directory.
        /// </summary>
        /// <param name="path">The directory to search.</param>
        /// <param name="searchPattern">The search string to match against the names of files in path. 
        /// This parameter can contain a combination of valid literal path 
        /// and wildcard (* and ?) characters, but doesn't support regular 
        /// expressions.
        /// </param>
        /// <returns>
        /// An array of the full names (including paths) for the files in the specified 
        /// directory that match the specified search pattern, or an empty array if no 
        /// files are found.
        /// </returns>
        string[] GetFiles(string path, string searchPattern);
    }
}
