namespace Nokia.FiRe.Repository
{
    /// <summary>
    /// The fields of an update status report (ReportUpdateStatus3) sent to the repository.
    /// </summary>
    public class ReportUpdateStatus3Parameters
    {
        /// <summary>
        /// Gets or sets the OmsiModuleSessionId field of the report.
        /// </summary>
        public string OmsiModuleSessionId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UserSiteLanguageId field of the report.
        /// </summary>
        public string UserSiteLanguageId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the TimeStamp field of the report.
        /// </summary>
        public long TimeStamp
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the IP field of the report.
        /// </summary>
        public string IP
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ApplicationName field of the report.
        /// </summary>
        public string ApplicationName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ApplicationVersion field of the report.
        /// </summary>
        public string ApplicationVersion
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ApplicationVendorName field of the report.
        /// </summary>
        public string ApplicationVendorName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ProductType field of the report.
        /// </summary>
        public string ProductType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ProductCode field of the report.
        /// </summary>
        public string ProductCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the BasicProductCode field of the report.
        /// </summary>
        public string BasicProductCode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the HwId field of the report.
        /// </summary>
        public string HwId
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Imei field of the report.
        /// </summary>
        public string Imei
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Imsi field of the report.
        /// </summary>
        public string Imsi
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ActionDescription field of the report.
        /// </summary>
        public string ActionDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FlashDevice field of the report.
        /// </summary>
        public string FlashDevice
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Duration field of the report.
        /// </summary>
        public long Duration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the DownloadDuration field of the report.
        /// </summary>
        public long DownloadDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UpdateDuration field of the report.
        /// </summary>
        public long UpdateDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FirmwareVersionOld field of the report.
        /// </summary>
        public string FirmwareVersionOld
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FirmwareVersionNew field of the report.
        /// </summary>
        public string FirmwareVersionNew
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FwGrading field of the report.
        /// </summary>
        public string FwGrading
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the RdInfo field of the report.
        /// </summary>
        public string RdInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the CurrentMode field of the report.
        /// </summary>
        public string CurrentMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the TargetMode field of the report.
        /// </summary>
        public string TargetMode
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the LanguagePackageOld field of the report.
        /// </summary>
        public string LanguagePackageOld
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the LanguagePackageNew field of the report.
        /// </summary>
        public string LanguagePackageNew
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Uri field of the report.
        /// </summary>
        public long Uri
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the UriDescription field of the report.
        /// </summary>
        public string UriDescription
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ApiError field of the report.
        /// </summary>
        public string ApiError
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ApiErrorText field of the report.
        /// </summary>
        public string ApiErrorText
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the DebugField field of the report.
        /// </summary>
        public string DebugField
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext1 field of the report.
        /// </summary>
        public string Ext1
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext2 field of the report.
        /// </summary>
        public string Ext2
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext3 field of the report.
        /// </summary>
        public string Ext3
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The fields of an update status report (ReportUpdateStatus4) sent to the repository: those of
    /// <see cref="ReportUpdateStatus3Parameters"/> and a few more.
    /// </summary>
    public class ReportUpdateStatus4Parameters : ReportUpdateStatus3Parameters
    {
        /// <summary>
        /// Gets or sets the Ext4 field of the report.
        /// </summary>
        public string Ext4
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext5 field of the report.
        /// </summary>
        public string Ext5
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext6 field of the report.
        /// </summary>
        public string Ext6
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext7 field of the report.
        /// </summary>
        public string Ext7
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext8 field of the report.
        /// </summary>
        public string Ext8
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the Ext9 field of the report.
        /// </summary>
        public string Ext9
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the ServiceLayerInfo field of the report.
        /// </summary>
        public string ServiceLayerInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the SystemInfo field of the report.
        /// </summary>
        public string SystemInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the FlashDeviceInfo field of the report.
        /// </summary>
        public string FlashDeviceInfo
        {
            get;
            set;
        }
    }
}
