namespace Nokia.CareSuite.PlugIns.Downloads
{
    /// <summary>
    /// This interface is the wrapper for some system interaction helpers;
    /// besides, it can be used to mock them for unit test.
    /// </summary>
    internal interface ISystemHelper
    {
        /// <summary>
        /// Opens an Windows explorer.
        /// </summary>
        /// <param name="path">The specified path to be opened in the explorer.</param>
        void OpenWindowsExplorer(string path);
    }
}
