namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;

    /// <summary>
    /// Registry, file, process and window calls of the application, behind an interface so that they can be replaced.
    /// </summary>
    public interface ISystemHelper
    {
        /// <summary>
        /// Reads a value of a key under HKEY_LOCAL_MACHINE.
        /// </summary>
        /// <param name="registryKey">The registry key.</param>
        /// <param name="registryValue">The name of the value.</param>
        /// <returns>The value as a string, or null when the key or value is missing.</returns>
        string GetRegistryValue(string registryKey, string registryValue);

        /// <summary>
        /// Verifies that the file with specified path exists.
        /// </summary>
        /// <param name="filePath">Path to the file.</param>
        /// <returns>True if file exists.</returns>
        bool FileExists(string filePath);

        /// <summary>
        /// Starts a process.
        /// </summary>
        /// <param name="filePath">The file to start.</param>
        void StartProcess(string filePath);

        /// <summary>
        /// Opens the folder of a file in the file explorer, with the file selected.
        /// </summary>
        /// <param name="path">The file path.</param>
        void OpenExplorer(string path);

        /// <summary>
        /// Brings the window to the front.
        /// </summary>
        /// <param name="handle">The window handle.</param>
        void BringToFront(IntPtr handle);
    }
}
