namespace Nokia.CareSuite.PlugIns.DataPackageDownload
{
    /// <summary>
    /// Checks the files of a downloaded data package.
    /// </summary>
    public interface IDataPackageChecker
    {
        /// <summary>
        /// Compares a file's CRC with the expected value; ClearCachedCrcValue forces the next
        /// comparison to recompute it.
        /// </summary>
        bool IsFileCrcEqual(string filePath, string crc);

        void ClearCachedCrcValue(string filePath);
    }
}
