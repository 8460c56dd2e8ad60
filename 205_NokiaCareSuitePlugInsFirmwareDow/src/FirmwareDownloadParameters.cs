namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// What to download: a variant package of a product code into a directory.
    /// </summary>
    internal class FirmwareDownloadParameters
    {
        public FirmwareDownloadParameters(string productType, string productCode, string softwareVersion, string downloadDirectoryPath, bool downloadOptionalFiles, object userState)
        {
            this.ProductType = productType;
            this.ProductCode = productCode;
            this.SoftwareVersion = softwareVersion;
            this.DownloadDirectoryPath = downloadDirectoryPath;
            this.DownloadOptionalFiles = downloadOptionalFiles;
            this.UserState = userState;
        }

        public string ProductType { get; private set; }

        public string ProductCode { get; private set; }

        public string SoftwareVersion { get; private set; }

        public string DownloadDirectoryPath { get; private set; }

        public bool DownloadOptionalFiles { get; private set; }

        public object UserState { get; private set; }
    }
}
