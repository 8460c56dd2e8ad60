namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// What the repository holds for a product code: its product type, variant, software version and sizes.
    /// </summary>
    internal class FirmwareInfo
    {
        public FirmwareInfo(string productCode)
        {
            this.ProductCode = productCode;
        }

        public string ProductCode { get; private set; }

        public string ProductType { get; set; }

        public string VariantName { get; set; }

        public string SoftwareVersion { get; set; }

        public DataLength MandatoryFilesSize { get; set; }

        public DataLength MandatoryWithOptionalFilesSize { get; set; }
    }
}
