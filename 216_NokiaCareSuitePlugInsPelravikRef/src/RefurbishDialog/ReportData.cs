#region

using System;
using Nokia.CareSuite.Reporting.FiReReporting;

#endregion

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    /// <summary>
    /// The data structure for the Report.
    /// </summary>
    internal class ReportData
    {
        /// <summary>
        /// Storage for the error property.
        /// </summary>
        private Exception error;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        public ReportData()
        {
        }

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        /// <param name="actionDescription">Action description.</param>
        public ReportData(string actionDescription)
        {
            ActionDescription = actionDescription;
        }
        /// <summary>
        /// Gets sets the action description.
        /// </summary>
        public string ActionDescription { get; set; }

        /// <summary>
        /// Gets or sets the duration of the download in seconds.
        /// </summary>
        public long DownloadDuration { get; set; }

        /// <summary>
        /// Gets or sets the duration of the refurbish in seconds.
        /// </summary>
        public long RefurbishDuration { get; set; }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        public int UniqueReportIdentifier { get; set; }

        /// <summary>
        /// Gets or sets uriDescription
        /// </summary>
        public string UriDescription { get; set; }

        /// <summary>
        ///gets or sets ApiError
        /// </summary>
        public int ApiError { get; set; }

        /// <summary>
        /// Gets or sets the Api error message.
        /// </summary>
        public string ApiErrorMessage { get; set; }

        /// <summary>
        /// gets or sets the product type.
        /// </summary>
        public string ProductType { get; set; }

        /// <summary>
        /// gets or sets the production code for the device.
        /// </summary>
        public string ProductCode { get; set; }

        /// <summary>
        /// Gets or sets the baisc product code of the device (for FwName).
        /// </summary>
        public string BasicProductCode { get; set; }

        /// <summary>
        /// Gets or sets the debug information.
        /// </summary>
        public string DebugInformation { get; set; }

        /// <summary>
        /// Gets or sets the eno software version if it is available.
        /// </summary>
        public string EnoSoftwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the firmware grading.
        /// </summary>
        public FirmwareGrading FirmwareGrading { get; set; }

        /// <summary>
        /// Gets or sets the flash device.
        /// </summary>
        public string FlashDevice { get; set; }

        /// <summary>
        /// Gets or sets the flash deice info.
        /// </summary>
        public string FlashDeviceInfo { get; set; }

        /// <summary>
        /// Gets or sets the hardware identifier.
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
        /// Gets or sets the multi RO fs versions.
        /// </summary>
        public string MultiRofsVersions { get; set; }

        /// <summary>
        /// Gets or sets the new version of the firmware.
        /// </summary>
        public string NewFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the new version of the language package.
        /// </summary>
        public string NewLanguagePackage { get; set; }

        /// <summary>
        /// Gets or sets the old version of the firmware.
        /// </summary>
        public string OldFirmwareVersion { get; set; }

        /// <summary>
        /// Gets or sets the old version of the language package
        /// </summary>
        public string OldLanguagePackage { get; set; }

        /// <summary>
        /// gets or sets the old product mode
        /// </summary>
        public string OldProductMode { get; set; }



        /// <summary>
        /// gets or sets the RD certification info.
        /// </summary>
        public string RDCertificationInfo { get; set; }

        /// <summary>
        /// Gets or sets the results of the selftest.
        /// </summary>
        public string SelftestResults { get; set; }

        /// <summary>
        /// Gets the total operation time.
        /// </summary>
        public long OperationDuration
        {
            get
            {
                return DownloadDuration + RefurbishDuration;
            }
        }

        /// <summary>
        /// Gets or sets user site language.
        /// </summary>
        public string UserSiteLanguage { get; set; }

        /// <summary>
        /// Gets of sets time stamp.
        /// </summary>
        public long TimeStamp { get; set; }

        /// <summary>
        /// Gets or sets IP.
        /// </summary>
        public string Ip { get; set; }

        /// <summary>
        /// Gets or sets ApplicationName
        /// </summary>
        public string ApplicationName { get; set; }

        /// <summary>
        /// Gets or sets Application version
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Gets or sets Application vendor
        /// </summary>
        public string ApplicationVendor { get; set; }

        /// <summary>
        /// Gets or sets UniqueComputerId
        /// </summary>
        public string UniqueComputerId { get; set; }

        /// <summary>
        /// Gets or sets service layer information
        /// </summary>
        public string ServiceLayerInfo { get; set; }

        /// <summary>
        /// Gets or sets the system information.
        /// </summary>
        public string SystemInfo { get; set; }

        /// <summary>
        /// Gets or sets error
        /// </summary>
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
                ApiErrorMessage = error != null ? error.Message : string.Empty;
                if (ApiErrorMessage.Length > 400)
                {
                    ApiErrorMessage = ApiErrorMessage.Substring(0, 400);
                }

                DebugInformation = error != null ? error.Message + error.StackTrace : string.Empty;
                if (DebugInformation.Length > 2000)
                {
                    DebugInformation = DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
