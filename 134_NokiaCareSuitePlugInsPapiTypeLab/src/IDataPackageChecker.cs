namespace Nokia.CareSuite.PlugIns.PapiTypeLabelPrint
{
    /// <summary>
    /// Checks package files against an expected CRC32, with a result cache that can be cleared per
    /// file.
    /// </summary>
    public interface IDataPackageChecker
    {
        /// <summary>
        ///     Determines whether [is crc32 calculated to file] [the specified file path].
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="crc">The crc.</param>
        /// <returns>True. If the specified file is calculated to the specified CRC32</returns>
        bool IsFileCrcEqual(string filePath, string crc);

        /// <summary>
        ///  Clears the cached crc value for specified package file. 
        /// </summary>
        /// <param name="filePath">The package file path.</param>
        void ClearCachedCrcValue(string filePath);
    }
}
