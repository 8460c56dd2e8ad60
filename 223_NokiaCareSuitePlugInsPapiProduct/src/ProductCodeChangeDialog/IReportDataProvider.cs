namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// Collects the data of the firmware repository's report of a product code change.
    /// </summary>
    internal interface IReportDataProvider
    {
        int ApiError { get; }

        string ApiErrorMessage { get; }

        string ProductType { get; }

        string ProductCode { get; }

        string BasicProductCode { get; }

        string DebugInformation { get; }

        string EnoSoftwareVersion { get; }

        FirmwareGrading FirmwareGrading { get; }

        string FlashDevice { get; }

        string FlashDeviceInfo { get; }

        string HardwareId { get; }

        string Imei { get; }

        string Imsi { get; }

        string MultiRofsVersions { get; }

        string NewFirmwareVersion { get; }

        string NewLanguagePackage { get; }

        string OldFirmwareVersion { get; }

        string OldLanguagePackage { get; }

        string OldProductMode { get; }

        string RDCertificationInfo { get; }

        string SelftestResults { get; }

        long DownloadDuration { get; }

        long UpdateDuration { get; }

        long OperationDuration { get; }

        int Uri { get; }

        string UriDescription { get; }

        string UserSiteLanguage { get; }

        long TimeStamp { get; }

        string Ip { get; }

        string ApplicationName { get; }

        string ApplicationVersion { get; }

        string ApplicationVendor { get; }

        string UniqueComputerId { get; }

        string ServiceLayerInfo { get; }

        string SystemInfo { get; }

        void SetProductData(IProduct product, DataPackageInfo dataPackage);

        void SetDurations(long downloadDuration, long updateDuration);

        void SetErrorData(Exception error, int uri);
    }
}
