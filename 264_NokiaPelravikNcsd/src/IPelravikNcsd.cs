namespace Nokia.Pelravik.Ncsd
{
    #region Using Directives

    using System.Collections.Generic;
    using Nokia.Pelravik.Label.Label;
    using Nokia.WindowsPhone8.Definitions;
    using Nokia.WindowsPhone8.Definitions.Ncsd;
    using Nokia.WindowsPhone8.Definitions.OperatingMode;
    using Nokia.WindowsPhone8.Definitions.Uefi;

    #endregion

    /// <summary>
    /// this interface describe the services NCSD provide.
    /// </summary>
    public interface IPelravikNcsd : IInitializable, IReleasable
    {
        #region Public Methods

        /// <summary>
        /// Read Phone Type Designator
        /// </summary>
        /// <returns> Phone Type Designator(PH4612)</returns>
        string ReadTypeDesignator();

        /// <summary>
        /// Read Phone Model Name
        /// </summary>
        /// <returns> Phone model name (PHONE_MODEL_NAME)</returns>
        string ReadModelName();

        /// <summary>
        /// Read Phone Codes
        /// </summary>
        /// <returns>10101234569999</returns>
        string ReadProductCode();

        /// <summary>
        /// Read IMEI
        /// </summary>
        /// <returns>35066700000666</returns>
        string ReadImei();

        /// <summary>
        /// Read PSN
        /// </summary>
        /// <returns>PH-12_RM-666 100  499  0430</returns>
        string ReadPsn();

        /// <summary>
        /// Read Basic Product Code
        /// </summary>
        /// <returns>1010123</returns>
        string ReadBasicProductCode();

        /// <summary>
        /// Read Module Code
        /// </summary>
        /// <returns>4569</returns>
        string ReadModuleCode();

        /// <summary>
        /// Read HW Version
        /// </summary>
        /// <returns>8</returns>
        string ReadHwVersion();

        /// <summary>
        /// Read S/W Version
        /// </summary>
        /// <returns>2011.23.30.8342</returns>
        string ReadSwVersion();

        /// <summary>
        /// ReadPublicId
        /// </summary>
        /// <returns>000000000000000000000000000000000000101010000000000000000000000</returns>
        string ReadPublicId();

        /// <summary>
        /// Read NCSD Version
        /// </summary>
        /// <returns>3.2.00</returns>
        string ReadNcsdVersion();

        /// <summary>
        /// ReadBtId
        /// </summary>
        /// <returns>000000000101</returns>
        string ReadBtId();

        /// <summary>
        /// Read WLAN MAC Address
        /// </summary>
        /// <returns>000000009999</returns>
        IList<string> ReadWlanMacAddress();

        /// <summary>
        /// Read Current SimLock Setting
        /// </summary>
        /// <returns>SIMLOCK Active Info</returns>
        SimLockActiveInfo ReadSimLockActive();

        /// <summary>
        /// Read Temporarily Unlocked SimLock of the device
        /// </summary>
        /// <returns>Temporarily Unlocked SimLock State </returns>
        SimLockActiveInfo ReadSimLockActiveTemp();

        /// <summary>
        /// Read Current Battery level percentage
        /// </summary>
        /// <returns>Battery level percentage</returns>
        int ReadBatteryLevel();

        /// <summary>
        /// Read Operator Name
        /// </summary>
        /// <returns>Operator name</returns>
        string ReadOperatorName();

        /// <summary>
        /// Function to set the Test Mode settings
        /// </summary>
        /// <param name="enable">do we enable testmode settings or not?</param>
        void SetImsTestModeSetting(bool enable);

        /// <summary>
        /// Function to read the test mode settings
        /// </summary>
        /// <returns>The test mode settings</returns>
        WindowsPhone8ImsTestModeSettings ReadImsTestModeSetting();

        /// <summary>
        /// Set Product Mode
        /// </summary>
        /// <param name="eMode">Product Operating mode</param>
        /// <param name="eResetMethod">Reset Method</param>
        void SetDeviceMode(WindowsPhone8UefiStartFlag eMode, WindowsPhone8ResetMethod eResetMethod);

        /// <summary>
        /// Unlock the  NV SPC or Reflash SPC
        /// </summary>
        /// <param name="codeString">Account credentials data, which include the operator code and the device unlocking password</param>
        void UnlockNvSpc(string codeString);

        /// <summary>
        ///  Read Manufacturer Model Name
        /// </summary>
        /// <return>RM-839</return>
        string ReadManufacturerModelName();

        /// <summary>
        /// ReadPvkAvailable
        /// </summary>
        /// <returns>PVK Available</returns>
        bool ReadPvkAvailable();

        /// <summary>
        /// Read MEID
        /// </summary>
        /// <returns>MEID</returns>
        string ReadMeid();

        /// <summary>
        /// ReadServiceTag
        /// </summary>
        /// <param name="terminalChallenge">Terminal Challenge</param>
        /// <returns>Service Tag</returns>
        byte[] ReadServiceTag(byte[] terminalChallenge);

        /// <summary>
        /// ReadServiceTag
        /// </summary>
        /// <param name="terminalChallenge">Terminal Challenge</param>
        /// <param name="version">Version</param>
        /// <returns>Service Tag</returns>
        byte[] ReadServiceTag(byte[] terminalChallenge, int version);

        /// <summary>
        /// ReadSecurityMode
        /// </summary>
        /// <returns>WindowsPhone8Security Mode</returns>
        WindowsPhone8SecurityMode ReadSecurityMode();

         /// <summary>
        /// ReadConfigAccessMode
        /// </summary>
        /// <returns>WindowsPhone8 Config Access Mode</returns>
        WindowsPhone8ConfigAccessMode ReadConfigAccessMode();

        /// <summary>
        /// ReadRdCertificateAvailable
        /// </summary>
        /// <returns>Rd Certificate availbale yes or no</returns>
        bool ReadRdCertificateAvailable();

        /// <summary>
        /// Read BSP Version
        /// </summary>
        /// <returns>BSP Version</returns>
        string ReadBspVersion();

        /// <summary>
        /// Read AK Version
        /// </summary>
        /// <returns>AK Version</returns>
        string ReadAkVersion();

        /// <summary>
        /// ReadLogFileSize
        /// </summary>
        /// <param name="logFileName">Log File Name</param>
        /// <returns>Log file Size</returns>
        int ReadLogFileSize(string logFileName);

        /// <summary>
        /// ReadLogFile
        /// </summary>
        /// <param name="logFileName">Log File Name</param>
        /// <param name="offset">Offset</param>
        /// <param name="size">size</param>
        /// <returns>Log File Content</returns>
        LogFileContent ReadLogFile(string logFileName, int offset, int size);

        /// <summary>
        /// DeleteLogFile
        /// </summary>
        /// <param name="logFileName">Log File Name</param>
        void DeleteLogFile(string logFileName);

        /// <summary>
        /// SetSecurityDriverLogLevel
        /// </summary>
        /// <param name="eLogLevel">Log Level</param>
        void SetSecurityDriverLogLevel(WindowsPhone8SecurityDriverLogLevel eLogLevel);

        /// <summary>
        /// Read NC SD Type Designator
        /// </summary>
        /// <returns>NCSD Type Designator</returns>
        string ReadNCSdTypeDesignator();

        /// <summary>
        /// Read Production Done State
        /// </summary>
        /// <returns>Production Done State</returns>
        bool ReadProductionDoneState();

        /// <summary>
        /// Read UEFI Secure Boot switch
        /// </summary>
        /// <returns>UEFI Secure Boot switch</returns>
        bool ReadUefiSecureBootEnabled();

        /// <summary>
        ///  Read HV Battery Auth Success count
        /// </summary>
        /// <returns>HV Battery Auth Success count</returns>
        int ReadHVBatteryAuthSuccessCount();

        /// <summary>
        /// Read HV Battery Auth Failed count
        /// </summary>
        /// <returns>HV Battery Auth Failed count</returns>
        int ReadHVBatteryAuthFailedCount();

        /// <summary>
        /// Read HV Battery Max Tries count
        /// </summary>
        /// <returns>HV Battery Max Tries count</returns>
        int ReadHVBatteryMaxTriesCount();

        /// <summary>
        /// Read HV Battery UID
        /// </summary>
        /// <returns>HV Battery UID</returns>
        byte[] ReadHVBatteryUid();

        /// <summary>
        /// Read Supported Log Files
        /// </summary>
        /// <returns>Log files</returns>
        IList<string> ReadSupportedLogFiles();

        /// <summary>
        /// Read Platform Secure Boot
        /// </summary>
        /// <returns>Platform Secure Boot switch</returns>
        bool ReadPlatformSecureBootEnabled();

        /// <summary>
        /// Read Secure Ffu
        /// </summary>
        /// <returns>Secure Ffu switch</returns>
        bool ReadSecureFfuEnabled();

        /// <summary>
        /// Read Debug Disabled
        /// </summary>
        /// <returns>Debug Disabled switch</returns>
        bool ReadDebugDisabled();

        /// <summary>
        /// Read SHK Enabled
        /// </summary>
        /// <returns>SHK Enabled switch</returns>
        bool ReadSHKEnabled();

        /// <summary>
        /// Set Apn Settings
        /// </summary>
        void SetApnSettings();

        /// <summary>
        /// Read DeviceMode
        /// </summary>
        /// <returns>Product operating mode</returns>
        WindowsPhone8ProductOperatingMode ReadDeviceMode();

        /// <summary>
        /// ReadSerialNumber
        /// </summary>
        /// <param name="subscriptionId">Sim card/subscription ID</param>
        /// <returns>Serial Number</returns>
        string ReadSerialNumber(int subscriptionId);

        /// <summary>
        /// Read PRL ID
        /// </summary>
        /// <returns>PRL ID</returns>
        string ReadPrlId();

        /// <summary>
        /// Read Label ID
        /// </summary>
        /// <returns>Label ID</returns>
        string ReadLabelId();

        /// <summary>
        /// Read Configuration ID
        /// </summary>
        /// <returns>Configuration ID</returns>
        string ReadConfigurationId();

        /// <summary>
        /// Reset Phone
        /// </summary>
        void ResetPhone();

        /// <summary>
        /// Read Supported Test Mode Boot Methods
        /// </summary>
        /// <returns>supported test mode boot methods</returns>
        IList<string> ReadSupportedTestModeBootMethods();

        #endregion
    }
}
