namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// <see cref="FirmwareDownloadParameters"/> extensions.
    /// </summary>
    static class FirmwareDownloadParametersExtension
    {
        /// <summary>
        /// Gets an id for the specified download parameters.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <returns>String identifier.</returns>
        public static string GetId(this FirmwareDownloadParameters parameters)
        {
            return string.Concat(new object[] { parameters.ProductType, parameters.ProductCode, parameters.SoftwareVersion, parameters.DownloadDirectoryPath, parameters.DownloadOptionalFiles });
        }
    }
}
