using System;
using Nokia.CareSuite.Framework;
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.WezenRefurbish.RefurbishDialog
{
    /// <summary>
    /// Contains dynamic data that is used in the execution of Flash process
    /// </summary>
    internal class ReportData
    {
        #region Fields (1)

        private Exception error;

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportData" /> class.
        /// </summary>
        public ReportData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReportData" /> class.
        /// </summary>
        /// <param name="actionDescription">The action description.</param>
        public ReportData(string actionDescription)
        {
            ActionDescription = actionDescription;
        }

        #endregion Constructors

        #region Properties (36)

        /// <summary>
        /// Gets or sets the action description.
        /// </summary>
        public string ActionDescription { get; set; }

        /// <summary>
        /// Gets or sets the duration of the download.
        /// </summary>
        public long DownloadDuration { get; set; }

        /// <summary>
        /// Gets or sets the duration of the refurbish.
        /// </summary>
        public long RefurbishDuration { get; set; }

        /// <summary>
        /// Gets or sets the unique report identifier.
        /// </summary>
        public int UniqueReportIdentifier { get; set; }

        /// <summary>
        /// Gets or sets the description for the URI e.g. Local Storage SPS/MCU Pack
        /// </summary>
        public string UriDescription { get; set; }

        /// <summary>
        /// Gets or sets the API error.
        /// </summary>
        public int ApiError { get; set; }

        /// <summary>
        /// Gets or sets the API error message.
        /// </summary>
        public string ApiErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets the type of the product.
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// Gets or sets the product code.
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the basic product code.
        /// </summary>
        public string BasicProductCode { get; set; }

        /// <summary>
        /// Gets or sets the debug information.
        /// </summary>
        public string DebugInformation { get; set; }

        /// <summary>
        /// Gets or sets the eno software version.
        /// </summary>
        public string EnoSoftwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the firmware grading.
        /// </summary>
        public FirmwareGrading FirmwareGrading { get; set; }

        /// <summary>
        /// Gets or sets the flash device e.g eMMC
        /// </summary>
        public string FlashDevice { get; set; }

        /// <summary>
        /// Gets or sets the flash device info.
        /// </summary>
        public string FlashDeviceInfo { get; set; }

        /// <summary>
        /// Gets or sets the hardware id.
        /// </summary>
        public string HardwareId { get; set; }

        /// <summary>
        /// Gets or sets the imei.
        /// </summary>
        public string Imei { get; set; }

        /// <summary>
        /// Gets or sets the imsi.
        /// </summary>
        public string Imsi { get; set; }

        /// <summary>
        /// Gets or sets the multi rofs versions.
        /// </summary>
        public string MultiRofsVersions { get; set; }

        /// <summary>
        /// Gets or sets the new firmware version.
        /// </summary>
        public string NewFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the new LP.
        /// </summary>
        public string NewLanguagePackage { get; set; }

        /// <summary>
        /// Gets or sets the old SW version.
        /// </summary>
        public string OldFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the old LP.
        /// </summary>
        public string OldLanguagePackage { get; set; }

        /// <summary>
        /// Gets or sets the mode of the old product.
        /// </summary>
        public string OldProductMode { get; set; }

        /// <summary>
        /// Gets or sets the RD information.
        /// </summary>
        public string RDCertificationInfo { get; set; }

        /// <summary>
        /// Gets or sets the selftest results.
        /// </summary>
        public string SelftestResults { get; set; }

        /// <summary>
        /// Gets the operation duration.
        /// </summary>
        public long OperationDuration
        {
            get
            {
                return DownloadDuration + RefurbishDuration;
            }
        }

        /// <summary>
        /// Gets or sets the user site language.
        /// </summary>
        public string UserSiteLanguage { get; set; }

        /// <summary>
        /// Gets or sets the time stamp.
        /// </summary>
        public long TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets the ip.
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// Gets or sets the name of the application.
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets the application version.
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Gets or sets the application vendor.
        /// </summary>
        public string ApplicationVendor { get; set; }

        /// <summary>
        /// Gets or sets the unique computer id.
        /// </summary>
        public string UniqueComputerId { get; set; }

        /// <summary>
        /// Gets or sets the service layer info.
        /// </summary>
        public string ServiceLayerInfo { get; set; }

        /// <summary>
        /// Gets or sets the system info.
        /// </summary>
        public string SystemInfo { get; set; }

        #endregion Properties

        public Exception Error
        {
            get
            {
                return error;
            }

            set
            {
                error = value;

                ApiError = 0;
                ApiErrorMessage = null != error ? error.Message : string.Empty;
                if (ApiErrorMessage.Length > 400)
                {
                    ApiErrorMessage = ApiErrorMessage.Substring(0, 400);
                }

                DebugInformation = null != error
                    ? (error.Message + error.StackTrace)
                    : string.Empty;
                if (DebugInformation.Length > 2000)
                {
                    DebugInformation = DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
