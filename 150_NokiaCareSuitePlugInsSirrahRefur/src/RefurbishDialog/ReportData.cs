/*
 * Holds every value that goes into one refurbish report; ReportDataProvider fills part of it and
 * ReportFactory copies it field by field into a FiReReport. Most members are plain properties.
 * OperationDuration is derived from the two phase durations, and assigning Error also rewrites the
 * other error fields.
 */
using System;
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    internal class ReportData
    {
        /// <summary>
        /// Backing field for Error. The other error fields are derived from it only at the moment
        /// Error is assigned.
        /// </summary>
        private Exception error;

        public ReportData()
        {
        }

        public ReportData(string actionDescription)
        {
            ActionDescription = actionDescription;
        }

        public string ActionDescription { get; set; }

        public long DownloadDuration { get; set; }

        /// <summary>
        /// Recomputed on every read as the sum of the two phase durations. For example,
        /// DownloadDuration 3000 and RefurbishDuration 5000 give 8000.
        /// </summary>
        public long OperationDuration
        {
            get { return DownloadDuration + RefurbishDuration; }
        }

        public long RefurbishDuration { get; set; }

        public string UserSiteLanguage { get; set; }

        public int UniqueReportIdentifier { get; set; }

        public string UriDescription { get; set; }

        public long TimeStamp { get; set; }

        public string Ip { get; set; }

        public string ApiErrorMessage { get; set; }

        public int ApiError { get; set; }

        public string ApplicationName { get; set; }

        public string ApplicationVersion { get; set; }

        public string ApplicationVendor { get; set; }

        public string ProductType { get; set; }

        public string ProductCode { get; set; }

        public string BasicProductCode { get; set; }

        public string DebugInformation { get; set; }

        public string EnoSoftwareVersion { get; set; }

        public FirmwareGrading FirmwareGrading { get; set; }

        public string FlashDevice { get; set; }

        public string FlashDeviceInfo { get; set; }

        public string HardwareId { get; set; }

        public string Imei { get; set; }

        public string Imsi { get; set; }

        public string MultiRofsVersions { get; set; }

        public string NewFirmwareVersion { get; set; }

        public string NewLanguagePackage { get; set; }

        public string OldFirmwareVersion { get; set; }

        public string OldLanguagePackage { get; set; }

        public string OldProductMode { get; set; }

        public string RDCertificationInfo { get; set; }

        public string SelftestResults { get; set; }

        public string UniqueComputerId { get; set; }

        public string ServiceLayerInfo { get; set; }

        public string SystemInfo { get; set; }

        /// <summary>
        /// Assigning resets ApiError to 0 and derives ApiErrorMessage and DebugInformation from the
        /// exception. Assigning null clears both to empty strings.
        /// </summary>
        public Exception Error
        {
            get { return error; }

            set
            {
                error = value;
                ApiError = 0;
                // Capped at 400 characters, so a 450-character message keeps only its first 400.
                ApiErrorMessage = error != null ? error.Message : string.Empty;
                if (ApiErrorMessage.Length > 400)
                {
                    ApiErrorMessage = ApiErrorMessage.Substring(0, 400);
                }

                // The message is followed directly by the stack trace, and the result is capped at
                // 2000 characters.
                DebugInformation = error != null ? error.Message + error.StackTrace : string.Empty;
                if (DebugInformation.Length > 2000)
                {
                    DebugInformation = DebugInformation.Substring(0, 2000);
                }
            }
        }
    }
}
