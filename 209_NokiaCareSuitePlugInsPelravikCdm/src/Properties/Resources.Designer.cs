namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo.Properties.Resources", typeof(Resources).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Consecutive Number.
        /// </summary>
        internal static string DisplayConsecutiveNumber
        {
            get { return ResourceManager.GetString("DisplayConsecutiveNumber"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Horizontal Resolution In Pixels.
        /// </summary>
        internal static string DisplayHorizontalResolutionInPixels
        {
            get { return ResourceManager.GetString("DisplayHorizontalResolutionInPixels"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Display Type.
        /// </summary>
        internal static string DisplayType
        {
            get { return ResourceManager.GetString("DisplayType"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Vertical Resolution In Pixels.
        /// </summary>
        internal static string DisplayVerticalResolutionInPixels
        {
            get { return ResourceManager.GetString("DisplayVerticalResolutionInPixels"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error: {0}.
        /// </summary>
        internal static string ErrorValue
        {
            get { return ResourceManager.GetString("ErrorValue"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Firmware Version.
        /// </summary>
        internal static string FirmwareVersion
        {
            get { return ResourceManager.GetString("FirmwareVersion"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flash (MCU).
        /// </summary>
        internal static string FlashInfo1
        {
            get { return ResourceManager.GetString("FlashInfo1"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Flash (Main).
        /// </summary>
        internal static string FlashInfo2
        {
            get { return ResourceManager.GetString("FlashInfo2"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hardware Design.
        /// </summary>
        internal static string HardwareDesign
        {
            get { return ResourceManager.GetString("HardwareDesign"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hardware Version.
        /// </summary>
        internal static string HardwareVersion
        {
            get { return ResourceManager.GetString("HardwareVersion"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Life Timer.
        /// </summary>
        internal static string LifeTimer
        {
            get { return ResourceManager.GetString("LifeTimer"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Main ASIC Version.
        /// </summary>
        internal static string MainAsicVersion
        {
            get { return ResourceManager.GetString("MainAsicVersion"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manufacture ID.
        /// </summary>
        internal static string ManufactureId
        {
            get { return ResourceManager.GetString("ManufactureId"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Manufacturer.
        /// </summary>
        internal static string Manufacturer
        {
            get { return ResourceManager.GetString("Manufacturer"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model.
        /// </summary>
        internal static string Model
        {
            get { return ResourceManager.GetString("Model"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model ID.
        /// </summary>
        internal static string ModelId
        {
            get { return ResourceManager.GetString("ModelId"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not Supported.
        /// </summary>
        internal static string NotSupported
        {
            get { return ResourceManager.GetString("NotSupported"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pmic Model.
        /// </summary>
        internal static string PmicModel
        {
            get { return ResourceManager.GetString("PmicModel"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pmic Number.
        /// </summary>
        internal static string PmicNumber
        {
            get { return ResourceManager.GetString("PmicNumber"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pmic Revision.
        /// </summary>
        internal static string PmicRevision
        {
            get { return ResourceManager.GetString("PmicRevision"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Basic Info reading complete.
        /// </summary>
        internal static string ReadingBasicInfoCompletedMessage
        {
            get { return ResourceManager.GetString("ReadingBasicInfoCompletedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Basic Info reading failed.
        /// </summary>
        internal static string ReadingBasicInfoFailedMessage
        {
            get { return ResourceManager.GetString("ReadingBasicInfoFailedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extended Info reading complete.
        /// </summary>
        internal static string ReadingExtendedInfoCompletedMessage
        {
            get { return ResourceManager.GetString("ReadingExtendedInfoCompletedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Extended Info reading failed.
        /// </summary>
        internal static string ReadingExtendedInfoFailedMessage
        {
            get { return ResourceManager.GetString("ReadingExtendedInfoFailedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Life Timer Info reading complete.
        /// </summary>
        internal static string ReadingLifeTimerInfoCompletedMessage
        {
            get { return ResourceManager.GetString("ReadingLifeTimerInfoCompletedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Life Timer Info reading failed.
        /// </summary>
        internal static string ReadingLifeTimerInfoFailedMessage
        {
            get { return ResourceManager.GetString("ReadingLifeTimerInfoFailedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Test Mode Phone Info reading complete.
        /// </summary>
        internal static string ReadingTestModePhoneInfoCompletedMessage
        {
            get { return ResourceManager.GetString("ReadingTestModePhoneInfoCompletedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Test Mode Phone Info reading failed.
        /// </summary>
        internal static string ReadingTestModePhoneInfoFailedMessage
        {
            get { return ResourceManager.GetString("ReadingTestModePhoneInfoFailedMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Revision.
        /// </summary>
        internal static string Revision
        {
            get { return ResourceManager.GetString("Revision"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Information not available.
        /// </summary>
        internal static string SectionNotAvailable
        {
            get { return ResourceManager.GetString("SectionNotAvailable"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sensor ID.
        /// </summary>
        internal static string SensorId
        {
            get { return ResourceManager.GetString("SensorId"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Serial Number.
        /// </summary>
        internal static string SerialNumber
        {
            get { return ResourceManager.GetString("SerialNumber"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software Status className.
        /// </summary>
        internal static string SoftwareStatus
        {
            get { return ResourceManager.GetString("SoftwareStatus"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not available.
        /// </summary>
        internal static string SoftwareStatus_NotAvailable
        {
            get { return ResourceManager.GetString("SoftwareStatus_NotAvailable"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not upgradeable.
        /// </summary>
        internal static string SoftwareStatus_NotUpgradeable
        {
            get { return ResourceManager.GetString("SoftwareStatus_NotUpgradeable"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Out of date.
        /// </summary>
        internal static string SoftwareStatus_OutOfDate
        {
            get { return ResourceManager.GetString("SoftwareStatus_OutOfDate"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Up to date.
        /// </summary>
        internal static string SoftwareStatus_UpToDate
        {
            get { return ResourceManager.GetString("SoftwareStatus_UpToDate"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Changing Product Information read mode...
        /// </summary>
        internal static string SwitchModeMessage
        {
            get { return ResourceManager.GetString("SwitchModeMessage"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Basic Product Code.
        /// </summary>
        internal static string BasicProductCode
        {
            get { return ResourceManager.GetString("BasicProductCode"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bluetooth ID.
        /// </summary>
        internal static string BluetoothId
        {
            get { return ResourceManager.GetString("BluetoothId"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to MEID.
        /// </summary>
        internal static string Meid
        {
            get { return ResourceManager.GetString("Meid"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Model Name.
        /// </summary>
        internal static string ModelName
        {
            get { return ResourceManager.GetString("ModelName"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Module Code.
        /// </summary>
        internal static string ModuleCode
        {
            get { return ResourceManager.GetString("ModuleCode"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to PRL ID.
        /// </summary>
        internal static string PrlId
        {
            get { return ResourceManager.GetString("PrlId"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Product Code.
        /// </summary>
        internal static string ProductCode
        {
            get { return ResourceManager.GetString("ProductCode"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to PSN Number.
        /// </summary>
        internal static string PsnNumber
        {
            get { return ResourceManager.GetString("PsnNumber"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Public ID.
        /// </summary>
        internal static string PublicId
        {
            get { return ResourceManager.GetString("PublicId"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Software Version.
        /// </summary>
        internal static string SoftwareVersion
        {
            get { return ResourceManager.GetString("SoftwareVersion"); }
        }

        /// <summary>
        ///   Looks up a localized string similar to Type Designator.
        /// </summary>
        internal static string TypeDesignator
        {
            get { return ResourceManager.GetString("TypeDesignator"); }
        }
    }
}
