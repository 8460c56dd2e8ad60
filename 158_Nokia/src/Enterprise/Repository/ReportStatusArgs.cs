using System;

namespace Nokia.Enterprise.Repository
{
  /// <summary>
  /// Using this class an application can specify all aspects for ReportStatus-- ota diagnostics api in a program.
  /// </summary>
  public class ReportStatusArgs
  {
    #region Default Constructor
    /// <summary>
    /// Constructs an instance of the ReportStatusArgs class.
    /// </summary>
    public ReportStatusArgs()
    {
    }
    #endregion

    #region OverLoad Constructor
    /// <summary>
    /// Constructs an instance of the ReportStatusArgs class.
    /// </summary>
    /// <param name="OmsiModuleSessionId"></param>
    /// <param name="UserSiteLanguageID"></param>
    /// <param name="TimeStamp"></param>
    /// <param name="IP"></param>
    /// <param name="ApplicationName"></param>
    /// <param name="ApplicationVersion"></param>
    /// <param name="ApplicationVendorName"></param>
    /// <param name="ProductType"></param>
    /// <param name="ProductCode"></param>
    /// <param name="BasicProductCode"></param>
    /// <param name="HwId"></param>
    /// <param name="Imei"></param>
    /// <param name="Imsi"></param>
    /// <param name="ActionDescription"></param>
    /// <param name="FlashDevice"></param>
    /// <param name="Duration"></param>
    /// <param name="DownloadDuration"></param>
    /// <param name="UpdateDuration"></param>
    /// <param name="FirmwareVersionOld"></param>
    /// <param name="FirmwareVersionNew"></param>
    /// <param name="FwGrading"></param>
    /// <param name="RdInfo"></param>
    /// <param name="CurrentMode"></param>
    /// <param name="TargetMode"></param>
    /// <param name="LanguagePackageOld"></param>
    /// <param name="LanguagePackageNew"></param>
    /// <param name="Uri"></param>
    /// <param name="UriDescription"></param>
    /// <param name="ApiError"></param>
    /// <param name="ApiErrorText"></param>
    /// <param name="DebugField"></param>
    /// <param name="Ext1"></param>
    /// <param name="Ext2"></param>
    /// <param name="Ext3"></param>
    public ReportStatusArgs(
      string OmsiModuleSessionId,
      string UserSiteLanguageID,
      long TimeStamp,
      string IP,
      string ApplicationName,
      string ApplicationVersion,
      string ApplicationVendorName,
      string ProductType,
      string ProductCode,
      string BasicProductCode,
      string HwId,
      string Imei,
      string Imsi,
      string ActionDescription,
      string FlashDevice,
      long Duration,
      long DownloadDuration,
      long UpdateDuration,
      string FirmwareVersionOld,
      string FirmwareVersionNew,
      string FwGrading,
      string RdInfo,
      string CurrentMode,
      string TargetMode,
      string LanguagePackageOld,
      string LanguagePackageNew,
      long Uri,
      string UriDescription,
      string ApiError,
      string ApiErrorText,
      string DebugField,
      string Ext1,
      string Ext2,
      string Ext3
      )
    {
      this.OmsiModuleSessionId = OmsiModuleSessionId;
      this.UserSiteLanguageID = UserSiteLanguageID;
      this.TimeStamp = TimeStamp;
      this.IP = IP;
      this.ApplicationName = ApplicationName;
      this.ApplicationVersion = ApplicationVersion;
      this.ApplicationVendorName = ApplicationVendorName;
      this.ProductType = ProductType;
      this.ProductCode = ProductCode;
      this.BasicProductCode = BasicProductCode;
      this.HwId = HwId;
      this.Imei = Imei;
      this.Imsi = Imsi;
      this.ActionDescription = ActionDescription;
      this.FlashDevice = FlashDevice;
      this.Duration = Duration;
      this.DownloadDuration = DownloadDuration;
      this.UpdateDuration = UpdateDuration;
      this.FirmwareVersionOld = FirmwareVersionOld;
      this.FirmwareVersionNew = FirmwareVersionNew;
      this.FwGrading = FwGrading;
      this.RdInfo = RdInfo;
      this.CurrentMode = CurrentMode;
      this.TargetMode = TargetMode;
      this.LanguagePackageOld = LanguagePackageOld;
      this.LanguagePackageNew = LanguagePackageNew;
      this.Uri = Uri;
      this.UriDescription = UriDescription;
      this.ApiError = ApiError;
      this.ApiErrorText = ApiErrorText;
      this.DebugField = DebugField;
      this.Ext1 = Ext1;
      this.Ext2 = Ext2;
      this.Ext3 = Ext3;
    }
    #endregion

    #region Public properties

    public string OmsiModuleSessionId
    {
      get { return omsiModuleSessionId; }
      set { omsiModuleSessionId = value; }
    }

    public string UserSiteLanguageID
    {
      get { return userSiteLanguageId; }
      set { userSiteLanguageId = value; }
    }

    public long TimeStamp
    {
      get { return timeStamp; }
      set { timeStamp = value; }
    }

    public string IP
    {
      get { return ip; }
      set { ip = value; }
    }

    public string ApplicationName
    {
      get { return applicationName; }
      set { applicationName = value; }
    }

    public string ApplicationVersion
    {
      get { return applicationVersion; }
      set { applicationVersion = value; }
    }

    public string ApplicationVendorName
    {
      get { return applicationVendorName; }
      set { applicationVendorName = value; }
    }

    public string ProductType
    {
      get { return productType; }
      set { productType = value; }
    }

    public string ProductCode
    {
      get { return productCode; }
      set { productCode = value; }
    }

    public string BasicProductCode
    {
      get { return basicProductCode; }
      set { basicProductCode = value; }
    }

    public string HwId
    {
      get { return hwId; }
      set { hwId = value; }
    }

    public string Imei
    {
      get { return imei; }
      set { imei = value; }
    }

    public string Imsi
    {
      get { return imsi; }
      set { imsi = value; }
    }

    public string ActionDescription
    {
      get { return actionDescription; }
      set { actionDescription = value; }
    }

    public string FlashDevice
    {
      get { return flashDevice; }
      set { flashDevice = value; }
    }

    public long Duration
    {
      get { return duration; }
      set { duration = value; }
    }

    public long DownloadDuration
    {
      get { return downloadDuration; }
      set { downloadDuration = value; }
    }

    public long UpdateDuration
    {
      get { return updateDuration; }
      set { updateDuration = value; }
    }

    public string FirmwareVersionOld
    {
      get { return firmwareVersionOld; }
      set { firmwareVersionOld = value; }
    }

    public string FirmwareVersionNew
    {
      get { return firmwareVersionNew; }
      set { firmwareVersionNew = value; }
    }

    public string FwGrading
    {
      get { return fwGrading; }
      set { fwGrading = value; }
    }

    public string RdInfo
    {
      get { return rdInfo; }
      set { rdInfo = value; }
    }

    public string CurrentMode
    {
      get { return currentMode; }
      set { currentMode = value; }
    }

    public string TargetMode
    {
      get { return targetMode; }
      set { targetMode = value; }
    }

    public string LanguagePackageOld
    {
      get { return languagePackageOld; }
      set { languagePackageOld = value; }
    }

    public string LanguagePackageNew
    {
      get { return languagePackageNew; }
      set { languagePackageNew = value; }
    }

    public long Uri
    {
      get { return uri; }
      set { uri = value; }
    }

    public string UriDescription
    {
      get { return uriDescription; }
      set { uriDescription = value; }
    }

    public string ApiError
    {
      get { return apiError; }
      set { apiError = value; }
    }

    public string ApiErrorText
    {
      get { return apiErrorText; }
      set { apiErrorText = value; }
    }

    public string DebugField
    {
      get { return debugField; }
      set { debugField = value; }
    }

    public string Ext1
    {
      get { return ext1; }
      set { ext1 = value; }
    }

    public string Ext2
    {
      get { return ext2; }
      set { ext2 = value; }
    }

    public string Ext3
    {
      get { return ext3; }
      set { ext3 = value; }
    }
    #endregion

    #region Data Fields

    // Unique Id of the omsi module
    private string omsiModuleSessionId;

    // Unique Id of a site language
    private string userSiteLanguageId;

    // The time when OMSI module call was initiated by the integration client
    private long timeStamp;

    // Ip address
    private string ip;

    // Application Name
    private string applicationName;

    // Application version
    private string applicationVersion;

    // Vendor Name
    private string applicationVendorName;

    // Product type
    private string productType;

    // Product Code
    private string productCode;

    // variant product code
    private string basicProductCode;

    // Hardware Id
    private string hwId;

    // Imei number
    private string imei;

    // imsi number
    private string imsi;

    // Description of the action being executed
    private string actionDescription;

    // Flash device type
    private string flashDevice;

    // Time taken from the start of a session till TimeStamp
    private long duration;

    // Total time taken from the start of a firmware download till the completion of the download
    private long downloadDuration;

    // Total time taken from the start of firmware update till the completion of the flashing
    private long updateDuration;

    // Old firmware version
    private string firmwareVersionOld;

    // New firmware version
    private string firmwareVersionNew;

    // firmware quality grade
    private string fwGrading;

    // Label and revision information
    private string rdInfo;

    // current mode
    private string currentMode;

    // target mode
    private string targetMode;

    // Old language pack details
    private string languagePackageOld;

    // New language pack details
    private string languagePackageNew;

    // Error code returned by phone flash api
    private long uri;

    // A brief description of the error code returned by the phone flash api
    private string uriDescription;

    // Api Error
    private string apiError;

    // Api Error text
    private string apiErrorText;

    // device status. May be used for adding custom information about the device
    private string debugField;

    // extension variable 1
    private string ext1;

    // extension variable 2
    private string ext2;

    // extension variable 3
    private string ext3;

    #endregion

  }

  public class ReportStatus4Parameters : ReportStatusArgs
  {
        public ReportStatus4Parameters()
            : base()
        {
        }

        public ReportStatus4Parameters(
            string omsiModuleSessionId,
            string userSiteLanguageId,
            long timeStamp,
            string ip,
            string applicationName,
            string applicationVersion,
            string applicationVendorName,
            string productType,
            string productCode,
            string basicProductCode,
            string hardwareId,
            string imei,
            string imsi,
            string actionDescription,
            string flashDevice,
            long duration,
            long downloadDuration,
            long updateDuration,
            string firmwareVersionOld,
            string firmwareVersionNew,
            string fwgrading,
            string rdinfo,
            string currentMode,
            string targetMode,
            string languagePackageOld,
            string languagePackageNew,
            long uri,
            string uriDescription,
            string apiError,
            string apiErrorText,
            string debugField,
            string ext1,
            string ext2,
            string ext3,
            string ext4,
            string ext5,
            string ext6,
            string ext7,
            string ext8,
            string ext9,
            string serviceLayerInfo,
            string systemInfo,
            string flashDeviceInfo
            )
            : base(
            omsiModuleSessionId, 
            userSiteLanguageId, 
            timeStamp, 
            ip, 
            applicationName, 
            applicationVersion, 
            applicationVendorName, 
            productType, 
            productCode,
            basicProductCode,
            hardwareId,
            imei,
            imsi,
            actionDescription, 
            flashDevice,
            duration,
            downloadDuration,
            updateDuration,
            firmwareVersionOld,
            firmwareVersionNew,
            fwgrading,
            rdinfo,
            currentMode,
            targetMode,
            languagePackageOld,
            languagePackageNew, 
            uri, 
            uriDescription, 
            apiError, 
            apiErrorText, 
            debugField, 
            ext1, 
            ext2, 
            ext3
            )
        {
            this.Ext4 = ext4;
            this.Ext5 = ext5;
            this.Ext6 = ext6;
            this.Ext7 = ext7;
            this.Ext8 = ext8;
            this.Ext9 = ext9;
            this.ServiceLayerInfo = serviceLayerInfo;
            this.SystemInfo = systemInfo;
            this.FlashDeviceInfo = flashDeviceInfo;
        }

        /// <summary>
        /// Extension field 4
        /// This extra parameter can be used based on customer needs
        /// </summary>
        public string Ext4
        {
            get;
            set;
        }

        /// <summary>
        /// Extension field 5
        /// This extra parameter can be used based on customer needs
        /// </summary>
        public string Ext5
        {
            get;
            set;
        }

        /// <summary>
        /// Extension field 6
        /// This extra parameter can be used based on customer needs
        /// </summary>
        public string Ext6
        {
            get;
            set;
        }

        /// <summary>
        /// Extension field 7
        /// This extra parameter can be used based on customer needs
        /// </summary>
        public string Ext7
        {
            get;
            set;
        }

        /// <summary>
        /// Extension field 8
        /// This extra parameter can be used based on customer needs
        /// </summary>
        public string Ext8
        {
            get;
            set;
        }

        /// <summary>
        /// Extension field 9
        /// This extra parameter can be used based on customer needs
        /// </summary>
        public string Ext9
        {
            get;
            set;
        }

        /// <summary>
        /// Extension field for Service Layer Info such as WP major and minor versions
        /// </summary>
        public string ServiceLayerInfo
        {
            get;
            set;
        }

        /// <summary>
        /// Extension for System information
        /// </summary>
        public string SystemInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Extension for Device information like Flash mode, Software updated OS Version and Target Device
        /// </summary>
        public string FlashDeviceInfo
        {
            get;
            set;
        }
    }
}
