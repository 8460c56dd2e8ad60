/*
 * Holds the values of one refurbish report. ReportDataProvider fills the device and application
 * fields, callers set the durations and the error, and ReportFactory copies the properties into a
 * FiReReport. Most properties are plain auto-properties. OperationDuration is derived, and
 * assigning Error rewrites ApiError, ApiErrorMessage and DebugInformation, so set Error before any
 * manual change to those three or it will be overwritten.
 */
using System;
using Nokia.CareSuite.Reporting.FiReReporting;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    internal class ReportData
    {
        public ReportData()
        {
        }

        /// <summary>
        /// Sets only the action description and leaves every other property at its default.
        /// </summary>
        public ReportData(string actionDescription)
        {
            ActionDescription=actionDescription;
        }

        public string ActionDescription
        {
            get;
            set;
        }

        public long DownloadDuration
        {
            get;
            set;
        }

        public long RefurbishDuration
        {
            get;
            set;
        }

        public int UniqueReportIdentifier
        {
            get;
            set;
        }

        public string UriDescription
        {
            get;
            set;
        }

        public int ApiError
        {
            get;
            set;
        }

        public string ApiErrorMessage
        {
            get;
            set;
        }

        public string ProductType
        {
            get;
            set;
        }

        public string ProductCode
        {
            get;
            set;
        }

        public string BasicProductCode
        {
            get;
            set;
        }

        public string DebugInformation
        {
            get;
            set;
        }

        public string EnoSoftwareVersion
        {
            get;
            set;
        }

        /// <summary>
        /// ReportDataProvider sets this by comparing the old firmware version read from the device
        /// with the new version taken from the data package.
        /// </summary>
        public FirmwareGrading FirmwareGrading
        {
            get;
            set;
        }

        public string FlashDevice
        {
            get;
            set;
        }

        public string FlashDeviceInfo
        {
            get;
            set;
        }

        public string HardwareId
        {
            get;
            set;
        }

        public string Imei
        {
            get;
            set;
        }

        public string Imsi
        {
            get;
            set;
        }

        public string MultiRofsVersions
        {
            get;
            set;
        }

        public string NewFirmwareVersion
        {
            get;
            set;
        }

        public string NewLanguagePackage
        {
            get;
            set;
        }

        public string OldFirmwareVersion
        {
            get;
            set;
        }

        public string OldLanguagePackage
        {
            get;
            set;
        }

        public string OldProductMode
        {
            get;
            set;
        }

        public string RDCertificationInfo
        {
            get;
            set;
        }

        public string SelftestResults
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on every read rather than stored, so it tracks later changes to either part: a
        /// download of 120 and a refurbish of 300 give 420, in whatever unit the callers use.
        /// </summary>
        public long OperationDuration
        {
            get
            {
                return DownloadDuration+RefurbishDuration;
            }
        }

        public string UserSiteLanguage
        {
            get;
            set;
        }

        public long TimeStamp
        {
            get;
            set;
        }

        public string Ip
        {
            get;
            set;
        }

        public string ApplicationName
        {
            get;
            set;
        }

        public string ApplicationVersion
        {
            get;
            set;
        }

        public string ApplicationVendor
        {
            get;
            set;
        }

        public string UniqueComputerId
        {
            get;
            set;
        }

        public string ServiceLayerInfo
        {
            get;
            set;
        }

        public string SystemInfo
        {
            get;
            set;
        }

        public Exception Error
        {
            get
            {
                return error;
            }

            set
            {
                error=value;
                // Reset to 0 on every assignment, including null, so a code set earlier is lost.
                ApiError=0;
                // A null error gives an empty string, so the length check below never sees null.
                // Longer messages are cut to their first 400 characters.
                ApiErrorMessage=error!=null ? error.Message : string.Empty;
                if(ApiErrorMessage.Length>400)
                {
                    ApiErrorMessage=ApiErrorMessage.Substring(0, 400);
                }
                // The stack trace follows the message with no separator. Concatenating a null
                // StackTrace adds nothing. A 1500-character message with a 900-character trace
                // makes 2400 characters, which is cut to the first 2000.
                DebugInformation=error!=null ? error.Message+error.StackTrace : string.Empty;
                if(DebugInformation.Length>2000)
                {
                    DebugInformation=DebugInformation.Substring(0, 2000);
                }
            }
        }


        /// <summary>
        /// Backing field for Error, kept so the setter can derive the three dependent fields from
        /// it.
        /// </summary>
        private Exception error;
    }
}
