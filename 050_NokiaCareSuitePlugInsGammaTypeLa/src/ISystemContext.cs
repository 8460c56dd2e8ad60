using System.Collections.Generic;
using System.IO;

namespace Nokia.CareSuite.PlugIns.GammaTypeLabelPrint
{
    /// <summary>
    /// Information about current system execution context.
    /// </summary>
    internal interface ISystemContext
    {
        /// <summary>
        /// Gets installed printers.
        /// </summary>
        IList<string> InstalledPrinters { get; }

        /// <summary>
        /// Gets default printer.
        /// </summary>
        string DefaultPrinter { get; }

        /// <summary>
        /// Checks whether the file with the specified file path exists.
        /// </summary>
        /// <param name="filePath">File path.</param>
        /// <returns>True if the file exists.</returns>
        /// <exception cref="T:System.ArgumentException">
        /// path is a zero-length string, contains only white space, 
        /// or contains one or more invalid characters as defined by 
        /// System.IO.Path.InvalidPathChars.
        /// </exception>
        /// <exception cref="T:System.ArgumentNullException">
        /// path is null.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// path refers to a non-file device, such as "con:", "com1:", "lpt1:", etc. 
        /// in a non-NTFS environment.
        /// </exception>
        /// <exception cref="T:System.IO.PathTooLongException">
        /// The specified path, file name, or both exceed the system-defined maximum
        /// length. For example, on Windows-based platforms, paths must be less 
        /// than 248 characters and file names must be less than 260 characters.
        /// </exception>
        bool FileExists(string filePath);

        /// <summary>
        /// Queues a method for execution. The method executes when a thread pool
        /// thread becomes available.
        /// </summary>
        /// <returns>
        /// True if the method is successfully queued;
        /// System.NotSupportedException is thrown if the work item could not be
        /// queued.
        /// </returns>
        /// <param name="callback">
        /// A System.EventHandler that represents the method to be executed.
        /// </param>
        /// <exception cref="T:System.ArgumentNullException">
        /// callBack is null.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// The work item could not be queued.
        /// </exception>
        /// <exception cref="T:System.Security.SecurityException">
        /// The caller does not have the required permission.
        /// </exception>
        bool QueueUserWorkItem(System.EventHandler callback);

        /// <summary>
        /// Opens a file on a specified path built from relative path
        /// applied to the working system directory.
        /// </summary>
        /// <returns>
        /// Stream to a specified file
        /// </returns>
        /// <param name="file"> File. </param>
        /// <param name="mode">
        /// A System.IO.FileMode value that specifies whether a file is created
        /// if the specified file does not exist, and determines whether the
        /// contents of existing files are retained or overwritten.
        /// </param>
        /// <exception cref="T:System.ArgumentNullException">
        /// path is null.
        /// </exception>
        /// <exception cref="T:System.ArgumentException">
        /// path is empty or contains only white spaces.
        /// -OR-
        /// path contains invalid path characters.
        /// </exception>
        /// <exception cref="T:System.NotSupportedException">
        /// path refers to a non-file device, such as "con:", "com1:", "lpt1:", etc.
        /// in a non-NTFS environment.
        /// </exception>
        /// <exception cref="T:System.IO.PathTooLongException">
        /// The specified path, file name, or both exceed the system-defined maximum
        /// length. For example, on Windows-based platforms, paths must be less than
        /// 248 characters and file names must be less than 260 characters.
        /// </exception>
        /// <exception cref="T:System.IO.IOException">
        /// An I/O error occurred, such as specifying FileMode.CreateNew when the file
        /// specified by path already exists. -or-The stream has been closed.
        /// </exception>
        Stream OpenFile(string file, FileMode mode);
    }
}
