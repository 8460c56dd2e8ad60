using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog
{
    /// <summary>
    /// Collects data required to fill data exchange reporting report placeholders.
    /// </summary>
    internal interface IReportDataProvider
    {
        /// <summary>
        /// Native results code returned by API.
        /// </summary>
        int ApiError { get; }

        /// <summary>
        /// Error code returned by API.
        /// </summary>
        string ApiErrorMessage { get; }

        /// <summary>
        /// Type of the product = PHONE_TYPE_ID.
        /// </summary>
        string ProductType { get; }

        /// <summary>
        /// Full product code of the product.
        /// </summary>
        string ProductCode { get; }

        /// <summary>
        /// Basic (short) product code of the product.
        /// </summary>
        string BasicProductCode { get; }

        /// <summary>
        /// ENO software version = ENO_UP_VARIANT_ID + ENO_UP_VERSION.
        /// </summary>
        string EnoSoftwareVersion { get; }

        /// <summary>
        /// Firmware grading number based on FiRe assessment.
        /// </summary>
        FirmwareGrading FirmwareGrading { get; }

        /// <summary>
        /// The internal flash device type = FLASH_DEVICE_TYPES.
        /// </summary>
        string FlashDevice { get; }

        /// <summary>
        /// The internal flash device info = FLASH_INFO.
        /// </summary>
        string FlashDeviceInfo { get; }

        /// <summary>
        /// Hardware ID = PRODUCT_INFO.PRODUCT_DUID.
        /// </summary>
        string HardwareId { get; }

        /// <summary>
        /// Phone IMEI code. Only Valid for GSM.
        /// </summary>
        string Imei { get; }

        /// <summary>
        /// Phone IMSI code. Only Valid for GSM.
        /// </summary>
        string Imsi { get; }

        /// <summary>
        /// Multi ROFS versions
        /// </summary>
        string MultiRofsVersions { get; }

        /// <summary>
        /// New software version to be flashed after operation.
        /// </summary>
        string NewFirmwareVersion { get; }

        /// <summary>
        /// New LP version to be flashed after operation.
        /// </summary>
        string NewLanguagePackage { get; }

        /// <summary>
        /// Software version before operation.
        /// </summary>
        string OldFirmwareVersion { get; }

        /// <summary>
        /// LP version before operation, if any.
        /// </summary>
        string OldLanguagePackage { get; }

        /// <summary>
        /// Product modes before the activation.
        /// </summary>
        string OldProductMode { get; }

        /// <summary>
        /// RD certification information form remote IVE, ENIO4CP.
        /// </summary>
        string RDCertificationInfo { get; }

        /// <summary>
        /// Self-test result shows the RF is Operation or closed.
        /// </summary>
        string SelftestResults { get; }

        /// <summary>
        /// Update time, in milliseconds
        /// </summary>
        long UpdateDuration { get; }

        /// <summary>
        /// Download time, in milliseconds
        /// </summary>
        long DownloadDuration { get; }

        /// <summary>
        /// Elapsed interval between starting and completing software installation
        /// </summary>
        long OperationDuration { get; }

        /// <summary>
        /// Debug information that is normally not also reported to FiRe
        /// </summary>
        string DebugInformation { get; }

        int Uri { get; }

        string UriDescription { get; }
        /// <summary>
        /// Updates the product related reporting data from the given product.
        /// </summary>
        /// <param name="product">The product to take the data from.</param>
        void SetProductData(IProduct product, DataPackageInfo dataPackage);

        /// <summary>
        /// Updates the report data with durations of performed operations.
        /// </summary>
        /// <param name="downloadDuration">Download duration (milliseconds).</param>
        /// <param name="updateDuration">Update duration (milliseconds).</param>
        void SetDurations(long downloadDuration, long updateDuration);

        /// <summary>
        /// Updates the report data with error information and URI.
        /// </summary>
        /// <param name="error">The error occurred during the operation.</param>
        /// <param name="uri">The URI of the error.</param>
        void SetErrorData(System.Exception error, int uri);
    }
}
