namespace Nokia.CareSuite.Reporting.FiReReporting
{
    /// <summary>
    /// The report of one service action (product code change, recovery, refurbish ...) sent to FiRe.
    /// </summary>
    public sealed class FiReReport
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FiReReport"/> class.
        /// </summary>
        /// <param name="productType">The product type.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="basicProductCode">The basic product code.</param>
        /// <param name="hardwareId">The hardware id.</param>
        /// <param name="imei">The IMEI.</param>
        /// <param name="imsi">The IMSI.</param>
        /// <param name="actionDescription">The description of the action.</param>
        /// <param name="flashDevice">The flash device.</param>
        /// <param name="flashDeviceInfo">The information of the flash device.</param>
        /// <param name="duration">The duration of the action.</param>
        /// <param name="downloadDuration">The duration of the download.</param>
        /// <param name="updateDuration">The duration of the update.</param>
        /// <param name="oldFirmwareVersion">The firmware version before the action.</param>
        /// <param name="newFirmwareVersion">The firmware version after the action.</param>
        /// <param name="firmwareGrading">How the firmware changed.</param>
        /// <param name="rdInfo">The R&amp;D certification information.</param>
        /// <param name="currentMode">The product mode before the action.</param>
        /// <param name="targetMode">The product mode after the action.</param>
        /// <param name="oldLanguagePackage">The language package before the action.</param>
        /// <param name="newLanguagePackage">The language package after the action.</param>
        /// <param name="uri">The unique identifier of the report.</param>
        /// <param name="uriDescription">The description of the outcome.</param>
        /// <param name="apiError">The error code of the action.</param>
        /// <param name="apiErrorText">The error text of the action.</param>
        /// <param name="debugField">Debug information.</param>
        /// <param name="ext1">Extension field 1 (such as the execution path or the multi-ROFS versions).</param>
        /// <param name="ext2">Extension field 2 (such as the execution command or the self-test results).</param>
        /// <param name="ext3">Extension field 3 (such as the FSU or ENO software version).</param>
        public FiReReport(
            string productType,
            string productCode,
            string basicProductCode,
            string hardwareId,
            string imei,
            string imsi,
            string actionDescription,
            string flashDevice,
            string flashDeviceInfo,
            long duration,
            long downloadDuration,
            long updateDuration,
            string oldFirmwareVersion,
            string newFirmwareVersion,
            FirmwareGrading firmwareGrading,
            string rdInfo,
            string currentMode,
            string targetMode,
            string oldLanguagePackage,
            string newLanguagePackage,
            long uri,
            string uriDescription,
            int apiError,
            string apiErrorText,
            string debugField,
            string ext1,
            string ext2,
            string ext3)
        {
            this.ProductType = productType;
            this.ProductCode = productCode;
            this.BasicProductCode = basicProductCode;
            this.HardwareId = hardwareId;
            this.Imei = imei;
            this.Imsi = imsi;
            this.ActionDescription = actionDescription;
            this.FlashDevice = flashDevice;
            this.FlashDeviceInfo = flashDeviceInfo;
            this.Duration = duration;
            this.DownloadDuration = downloadDuration;
            this.UpdateDuration = updateDuration;
            this.OldFirmwareVersion = oldFirmwareVersion;
            this.NewFirmwareVersion = newFirmwareVersion;
            this.FirmwareGrading = firmwareGrading;
            this.RdInfo = rdInfo;
            this.CurrentMode = currentMode;
            this.TargetMode = targetMode;
            this.OldLanguagePackage = oldLanguagePackage;
            this.NewLanguagePackage = newLanguagePackage;
            this.Uri = uri;
            this.UriDescription = uriDescription;
            this.ApiError = apiError;
            this.ApiErrorText = apiErrorText;
            this.DebugField = debugField;
            this.Ext1 = ext1;
            this.Ext2 = ext2;
            this.Ext3 = ext3;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FiReReport"/> class with the computer and application fields.
        /// </summary>
        /// <param name="productType">The product type.</param>
        /// <param name="productCode">The product code.</param>
        /// <param name="basicProductCode">The basic product code.</param>
        /// <param name="hardwareId">The hardware id.</param>
        /// <param name="imei">The IMEI.</param>
        /// <param name="imsi">The IMSI.</param>
        /// <param name="actionDescription">The description of the action.</param>
        /// <param name="flashDevice">The flash device.</param>
        /// <param name="flashDeviceInfo">The information of the flash device.</param>
        /// <param name="duration">The duration of the action.</param>
        /// <param name="downloadDuration">The duration of the download.</param>
        /// <param name="updateDuration">The duration of the update.</param>
        /// <param name="oldFirmwareVersion">The firmware version before the action.</param>
        /// <param name="newFirmwareVersion">The firmware version after the action.</param>
        /// <param name="firmwareGrading">How the firmware changed.</param>
        /// <param name="rdInfo">The R&amp;D certification information.</param>
        /// <param name="currentMode">The product mode before the action.</param>
        /// <param name="targetMode">The product mode after the action.</param>
        /// <param name="oldLanguagePackage">The language package before the action.</param>
        /// <param name="newLanguagePackage">The language package after the action.</param>
        /// <param name="uri">The unique identifier of the report.</param>
        /// <param name="uriDescription">The description of the outcome.</param>
        /// <param name="apiError">The error code of the action.</param>
        /// <param name="apiErrorText">The error text of the action.</param>
        /// <param name="debugField">Debug information.</param>
        /// <param name="multiRofsVersions">The multi-ROFS versions (extension field 1).</param>
        /// <param name="selftestResults">The self-test results (extension field 2).</param>
        /// <param name="enoSoftwareVersion">The ENO software version (extension field 3).</param>
        /// <param name="userSiteLanguage">The user's site language.</param>
        /// <param name="timeStamp">The time of the action.</param>
        /// <param name="ip">The IP address of the computer.</param>
        /// <param name="applicationName">The name of the application.</param>
        /// <param name="applicationVersion">The version of the application.</param>
        /// <param name="applicationVendor">The vendor of the application.</param>
        /// <param name="uniqueComputerId">The unique id of the computer.</param>
        /// <param name="serviceLayerInfo">The service layer information.</param>
        /// <param name="systemInfo">The system information.</param>
        public FiReReport(
            string productType,
            string productCode,
            string basicProductCode,
            string hardwareId,
            string imei,
            string imsi,
            string actionDescription,
            string flashDevice,
            string flashDeviceInfo,
            long duration,
            long downloadDuration,
            long updateDuration,
            string oldFirmwareVersion,
            string newFirmwareVersion,
            FirmwareGrading firmwareGrading,
            string rdInfo,
            string currentMode,
            string targetMode,
            string oldLanguagePackage,
            string newLanguagePackage,
            long uri,
            string uriDescription,
            int apiError,
            string apiErrorText,
            string debugField,
            string multiRofsVersions,
            string selftestResults,
            string enoSoftwareVersion,
            string userSiteLanguage,
            long timeStamp,
            string ip,
            string applicationName,
            string applicationVersion,
            string applicationVendor,
            string uniqueComputerId,
            string serviceLayerInfo,
            string systemInfo)
            : this(
                productType, productCode, basicProductCode, hardwareId, imei, imsi, actionDescription, flashDevice, flashDeviceInfo, duration, downloadDuration, updateDuration, oldFirmwareVersion, newFirmwareVersion, firmwareGrading, rdInfo, currentMode, targetMode, oldLanguagePackage, newLanguagePackage, uri, uriDescription, apiError, apiErrorText, debugField,
                multiRofsVersions, selftestResults, enoSoftwareVersion)
        {
            this.UserSiteLanguage = userSiteLanguage;
            this.TimeStamp = timeStamp;
            this.Ip = ip;
            this.ApplicationName = applicationName;
            this.ApplicationVersion = applicationVersion;
            this.ApplicationVendor = applicationVendor;
            this.UniqueComputerId = uniqueComputerId;
            this.ServiceLayerInfo = serviceLayerInfo;
            this.SystemInfo = systemInfo;
        }

        /// <summary>
        /// Gets the product type.
        /// </summary>
        public string ProductType { get; private set; }

        /// <summary>
        /// Gets the product code.
        /// </summary>
        public string ProductCode { get; private set; }

        /// <summary>
        /// Gets the basic product code.
        /// </summary>
        public string BasicProductCode { get; private set; }

        /// <summary>
        /// Gets the hardware id.
        /// </summary>
        public string HardwareId { get; private set; }

        /// <summary>
        /// Gets the IMEI.
        /// </summary>
        public string Imei { get; private set; }

        /// <summary>
        /// Gets the IMSI.
        /// </summary>
        public string Imsi { get; private set; }

        /// <summary>
        /// Gets the description of the action.
        /// </summary>
        public string ActionDescription { get; private set; }

        /// <summary>
        /// Gets the flash device.
        /// </summary>
        public string FlashDevice { get; private set; }

        /// <summary>
        /// Gets the information of the flash device.
        /// </summary>
        public string FlashDeviceInfo { get; private set; }

        /// <summary>
        /// Gets the duration of the action.
        /// </summary>
        public long Duration { get; private set; }

        /// <summary>
        /// Gets the duration of the download.
        /// </summary>
        public long DownloadDuration { get; private set; }

        /// <summary>
        /// Gets the duration of the update.
        /// </summary>
        public long UpdateDuration { get; private set; }

        /// <summary>
        /// Gets the firmware version before the action.
        /// </summary>
        public string OldFirmwareVersion { get; private set; }

        /// <summary>
        /// Gets the firmware version after the action.
        /// </summary>
        public string NewFirmwareVersion { get; private set; }

        /// <summary>
        /// Gets how the firmware changed.
        /// </summary>
        public FirmwareGrading FirmwareGrading { get; private set; }

        /// <summary>
        /// Gets the R&amp;D certification information.
        /// </summary>
        public string RdInfo { get; private set; }

        /// <summary>
        /// Gets the product mode before the action.
        /// </summary>
        public string CurrentMode { get; private set; }

        /// <summary>
        /// Gets the product mode after the action.
        /// </summary>
        public string TargetMode { get; private set; }

        /// <summary>
        /// Gets the language package before the action.
        /// </summary>
        public string OldLanguagePackage { get; private set; }

        /// <summary>
        /// Gets the language package after the action.
        /// </summary>
        public string NewLanguagePackage { get; private set; }

        /// <summary>
        /// Gets the unique identifier of the report.
        /// </summary>
        public long Uri { get; private set; }

        /// <summary>
        /// Gets the description of the outcome.
        /// </summary>
        public string UriDescription { get; private set; }

        /// <summary>
        /// Gets the error code of the action.
        /// </summary>
        public int ApiError { get; private set; }

        /// <summary>
        /// Gets the error text of the action.
        /// </summary>
        public string ApiErrorText { get; private set; }

        /// <summary>
        /// Gets debug information.
        /// </summary>
        public string DebugField { get; private set; }

        /// <summary>
        /// Gets extension field 1 (such as the execution path or the multi-ROFS versions).
        /// </summary>
        public string Ext1 { get; private set; }

        /// <summary>
        /// Gets extension field 2 (such as the execution command or the self-test results).
        /// </summary>
        public string Ext2 { get; private set; }

        /// <summary>
        /// Gets extension field 3 (such as the FSU or ENO software version).
        /// </summary>
        public string Ext3 { get; private set; }

        /// <summary>
        /// Gets the user's site language.
        /// </summary>
        public string UserSiteLanguage { get; private set; }

        /// <summary>
        /// Gets the time of the action.
        /// </summary>
        public long TimeStamp { get; private set; }

        /// <summary>
        /// Gets the IP address of the computer.
        /// </summary>
        public string Ip { get; private set; }

        /// <summary>
        /// Gets the name of the application.
        /// </summary>
        public string ApplicationName { get; private set; }

        /// <summary>
        /// Gets the version of the application.
        /// </summary>
        public string ApplicationVersion { get; private set; }

        /// <summary>
        /// Gets the vendor of the application.
        /// </summary>
        public string ApplicationVendor { get; private set; }

        /// <summary>
        /// Gets the unique id of the computer.
        /// </summary>
        public string UniqueComputerId { get; private set; }

        /// <summary>
        /// Gets the service layer information.
        /// </summary>
        public string ServiceLayerInfo { get; private set; }

        /// <summary>
        /// Gets the system information.
        /// </summary>
        public string SystemInfo { get; private set; }
    }
}
