namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary>
    /// Default data package checker is used to check if the specified file needs to be checked.
    /// </summary>
    public interface IDataPackageChecker
    {
        /// <summary>
        /// Checks if the file checksum is as expected.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="crc">The CRC16 value as string.</param>
        /// <returns>Value indicating is CRC checksum is equal.</returns>
        bool IsFileCrcEqual(string filePath, string crc);

        /// <summary>
        /// Clears the cached CRC value.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        void ClearCachedCrcValue(string filePath);

        /// <summary>
        /// Checks if the file should be checked using FFU header.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="crc">The CRC code.</param>
        /// <returns>
        /// Flag whether the file needs to be checked.
        /// </returns>
        bool IsFileChecked(string filePath, string crc);

        /// <summary>
        /// Marks the file as checked.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="crc">The CRC code.</param>
        void MarkFileAsChecked(string filePath, string crc);
    }
}
