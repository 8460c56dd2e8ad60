namespace Nokia.CareSuite.PlugIns.WezenTypeLabelPrint
{
    /// <summary>
    /// Data package checker interface
    /// </summary>
    public interface IDataPackageChecker
    {
        /// <summary>
        /// Checks if file's crc is equal to the specified crc
        /// </summary>
        /// <param name="filePath">Absolute path for which we will get and return the file crc</param>
        /// <param name="crc">Crc to check</param>
        /// <returns>True if the crc is equal to the specified crc, else False</returns>
        bool IsFileCrcEqual(string filePath, string crc);

        /// <summary>
        /// Clears the cached crc for the specified file path.
        /// </summary>
        /// <param name="filePath">
        /// The file path.
        /// </param>
        void ClearCachedCrcValue(string filePath);
    }
}
