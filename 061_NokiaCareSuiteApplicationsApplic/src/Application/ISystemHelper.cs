using System;
using System.IO;
using System.Text;
using System.Threading;

namespace Nokia.CareSuite.Applications.ApplicationLauncher.Application
{
    /// <summary>
    /// System helper interface
    /// </summary>
    public interface ISystemHelper
    {
        /// <summary>
        /// Converts a value
        /// </summary>
        /// <typeparam name="T">Target type</typeparam>
        /// <param name="sourceValue">The source value</param>
        /// <returns>The converted value</returns>
        T ConvertValue<T>(object sourceValue) where T : IConvertible;

        /// <summary>
        /// Opens required Registry key and returns registry value matched to given value.
        /// </summary>
        /// <param name="registryKey">Registry key.</param>
        /// <param name="registryValue">Registry value.</param>
        /// <returns>value from registry key matching given value.</returns>
        string GetRegistryValue(string registryKey, string registryValue);

        /// <summary>
        /// Creates a directory
        /// </summary>
        /// <param name="directory">Directory</param>
        void CreateDirectory(string directory);

        /// <summary>
        /// Indicates whether a directory with the given path exists or not.
        /// </summary>
        /// <param name="directory">Directory path</param>
        /// <returns>True if directory exists, false otherwise</returns>
        bool DirectoryExist(string directory);

        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="filePath">The path of the file to locate.</param>
        /// <returns>True if the file exists, false otherwise.</returns>
        bool FileExists(string filePath);

        /// <summary>
        /// Creates the stream writer.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="append">if set to <c>true</c> append, otherwise <c>false</c>.</param>
        /// <param name="encoding">The encoding.</param>
        /// <returns>Reference to the created stream writer object.</returns>
        StreamWriter CreateStreamWriter(string fileName, bool append, Encoding encoding);

        /// <summary>
        /// Creates the text reader.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Reference to the created text reader object.</returns>
        TextReader CreateTextReader(string fileName);

        /// <summary>
        /// Deletes the file.
        /// </summary>
        void DeleteFile(string fileName);

        /// <summary>
        /// Deletes a directory
        /// </summary>
        /// <param name="directoryPath">Path of folder to be deleted</param>
        void DeleteDirectory(string directoryPath);

        /// <summary>
        /// Gets a stream of the requested file through the Castor fire system
        /// </summary>
        /// <param name="filePath">the path of the file</param>
        /// <param name="mode">the mode of creation of the file</param>
        /// <param name="access">the file access level from the thrown filemode</param>
        /// <param name="share">the share level from the thrown filemode</param>
        /// <returns>A reference to the stream of the file </returns>
        Stream GetFileStream(string filePath, FileMode mode, FileAccess access, FileShare share);

        /// <summary>
        /// Gets the temporary directory path
        /// </summary>
        /// <returns>the requested temporary directory</returns>
        DirectoryInfo GetTemporaryDirectory();

        /// <summary>
        /// Gets the temporary directory path
        /// </summary>
        /// <param name="randomDirectoryPrefix">The prefix for temp folder with random numbers</param>
        /// <returns>the requested temporary directory</returns>
        DirectoryInfo GetTemporaryDirectory(string randomDirectoryPrefix);

        /// <summary>
        /// Starts a process from a file path
        /// </summary>
        /// <param name="path">Path of the file to be executed</param>
        void StartProcess(string path);

        /// <summary>
        /// Check if an application with name applicationName is running
        /// </summary>
        /// <param name="applicationName">Name of the application to check</param>
        /// <returns>True if the application is running, false otherwise</returns>
        bool ApplicationIsRunning(string applicationName);

        /// <summary>
        /// Queues the user work item.
        /// </summary>
        /// <param name="waitCallback">The method to call.</param>
        /// <param name="state">The object that contains the private data of the caller.</param>
        void QueueUserWorkItem(WaitCallback waitCallback, Object state);

        /// <summary>
        /// Closes the application
        /// </summary>
        void CloseApplication();

        /// <summary>
        /// Brings to front the given window
        /// </summary>
        /// <param name="handle">A pointer to a window</param>
        void BringToFront(IntPtr handle);
    }
}
