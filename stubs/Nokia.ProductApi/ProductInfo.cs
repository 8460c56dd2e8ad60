/*
 * Stand-in for the identity reads of the Product API (PAPI) of the Papi phones beyond the product
 * detection: serial numbers, production data and versions (IProductInfo15/16/17) and the RPC0
 * response, answered from the simulated phone of STANDIN_PHONE. Each value is read from the key
 * papi.<kind>.<name> (for example papi.serialnumber.imei), where name is the first (canonical)
 * name of the enum value in lower case; stubs/README.md lists the keys that other reads share.
 * The plug-ins spell some values differently: the enums give the other spellings as aliases.
 */
namespace Nokia.ProductApi.ProductInformation
{
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;

    public enum EnumInfoSerialNumber
    {
        IMEI = 0,
        IMEI_SV,
        IMEI_SPARE,
        IMEI_2,
        IMEI_2_SV,
        IMEI_2_SPARE,
        ESN,
        MEID,
        PSEUDO_ENHANCED_SERIAL_NUMBER_PSN,
        SERIAL_NUMBER_OF_MOBILE_PHONE_SNMP,
        SERIAL_NUMBER_FULL,
        ACUS,
        ACUS2,
        ACUSV,
        SERIAL_NUMBER_A,
        SERIAL_NUMBER_C,
        SERIAL_NUMBER_D,
        TaSnImei = IMEI,
        eInfoSerialNumber_IMEI = IMEI,
        eInfoSerialNumber_IMEI_SV = IMEI_SV,
        eInfoSerialNumber_IMEI_SPARE = IMEI_SPARE,
        eInfoSerialNumber_IMEI_2 = IMEI_2,
        eInfoSerialNumber_IMEI_2_SV = IMEI_2_SV,
        eInfoSerialNumber_IMEI_2_SPARE = IMEI_2_SPARE,
        EnumInfoSerialNumberA = SERIAL_NUMBER_A,
        EnumInfoSerialNumberC = SERIAL_NUMBER_C,
        EnumInfoSerialNumberD = SERIAL_NUMBER_D,
    }

    public enum EnumInfoProduction
    {
        PRODUCT_CODE = 0,
        PRODUCTION_NUMBER,
        PSN,
        ACUSB,
        ACUSP,
        ATO,
        COLOR,
        FLASH_CODE,
        LONG_SN,
        MODULE_CODE,
        ORDER_NUMBER,
        SN,
        SN_DEFAULT_TYPE,
        PRINTING_HISTORY,
        TaInfoProCode = PRODUCT_CODE,
        eInfoProduction_PC = PRODUCT_CODE,
        EnumInfoProductionPsn = PSN,
        eInfoProduction_ATO = ATO,
        eInfoProduction_Color_Color = PRODUCT_CODE,
        eInfoProduction_FLASH_CODE = FLASH_CODE,
        eInfoProduction_LongSN = LONG_SN,
        eInfoProduction_MODULE_CODE = MODULE_CODE,
        eInfoProduction_OrderNbr = ORDER_NUMBER,
        eInfoProduction_SN = SN,
        eInfoProduction_SnDefaultType = SN_DEFAULT_TYPE,
        eInfoProduction_Printing_History = PRINTING_HISTORY,
    }

    public enum EnumInfoVersion
    {
        PRODUCT = 0,
        DSP,
        FW_VERSION,
        HW,
        LCD,
        RF_IC,
        EnumInfoVersionProduct = PRODUCT,
        eInfoVersion_DSP = DSP,
        eInfoVersion_FW_version = FW_VERSION,
        eInfoVersion_HW = HW,
        eInfoVersion_LCD = LCD,
        eInfoVersion_RF_IC = RF_IC,
    }

    public enum EnumInfoVersion2
    {
        SOFTWARE = 0,
        APE_VERSION,
        APE_VARIANT,
        BLUETOOTH_VERSION,
        CAMERA_VERSION,
        CONTENT_PACKAGE,
        DSP_VERSION,
        DVBH_RX_BL,
        DVBH_RX_HW,
        DVBH_RX_SW,
        ENO_VERSION,
        FRONT_PL_VERSION,
        GPS_VERSION,
        HW_VERSION,
        NAVISCROLL_VERSION,
        NFC_VERSION,
        RETU_VERSION,
        TAHVO_VERSION,
        TOUCHSENSOR_VERSION,
        EnumInfoVersion2Software = SOFTWARE,
        TaInfoApeVersion = APE_VERSION,
        eInfoVersion2_APE_VARIANT = APE_VARIANT,
        eInfoVersion2_BLUETOOTH_VERSION = BLUETOOTH_VERSION,
        eInfoVersion2_CAMERA_VERSION = CAMERA_VERSION,
        eInfoVersion2_CONTENT_PACKAGE = CONTENT_PACKAGE,
        eInfoVersion2_DSP_VERSION = DSP_VERSION,
        eInfoVersion2_DVBH_RX_BL = DVBH_RX_BL,
        eInfoVersion2_DVBH_RX_HW = DVBH_RX_HW,
        eInfoVersion2_DVBH_RX_SW = DVBH_RX_SW,
        eInfoVersion2_ENO_VERSION = ENO_VERSION,
        eInfoVersion2_FRONT_PL_VERSION = FRONT_PL_VERSION,
        eInfoVersion2_GPS_VERSION = GPS_VERSION,
        eInfoVersion2_HW_VERSION = HW_VERSION,
        eInfoVersion2_NAVISCROLL_VERSION = NAVISCROLL_VERSION,
        eInfoVersion2_NFC_VERSION = NFC_VERSION,
        eInfoVersion2_RETU_VERSION = RETU_VERSION,
        eInfoVersion2_TAHVO_VERSION = TAHVO_VERSION,
        eInfoVersion2_TOUCHSENSOR_VERSION = TOUCHSENSOR_VERSION,
    }

    public enum EnumInfoVersion008_026
    {
        HARDWARE_VERSION = 0,
        INFO_BT_MCM,
        INFO_MEMORY,
        INFO_SIM_SWITCH,
        INFO_WLAN,
        eInfoVersion008_026_INFO_BT_MCM = INFO_BT_MCM,
        eInfoVersion008_026_INFO_MEMORY = INFO_MEMORY,
        eInfoVersion008_026_INFO_SIM_SWITCH = INFO_SIM_SWITCH,
        eInfoVersion008_026_INFO_WLAN = INFO_WLAN,
    }

    public partial interface IProductInfo15 : IProductInfo
    {
        string ReadSerialNumber(EnumInfoSerialNumber serialNumber);

        string ReadProductionInfo(EnumInfoProduction production);

        string ReadVersion(EnumInfoVersion version);

        string ReadVersion2(EnumInfoVersion2 version);
    }

    public interface IProductInfo16 : IProductInfo15
    {
        string ReadVersion008_026(EnumInfoVersion008_026 version);
    }

    public partial interface IProductInfo17 : IProductInfo16
    {
        int ReadRofsCount();

        string ReadRofsVersion(int rofsNumber);
    }

    /// <summary>The response of the product's RPC0 (version) request.</summary>
    public interface IRpc0
    {
        string FullResponse { get; }

        string ProductType { get; }

        void Refresh();
    }

    public interface Rpc0 : IRpc0
    {
    }

    /// <summary>Keys of the phone file that the identity reads use.</summary>
    internal static class PhoneKeys
    {
        /// <summary>
        /// The key of an enum value: papi.kind.name with the first declared name of the value, or
        /// the key of another read for values that the phone holds once (product code, PSN,
        /// software version; the type label's ACUS reads of the product code, PSN, IMEIs and MEID).
        /// </summary>
        public static string Of<T>(string kind, T value)
        {
            var name = typeof(T).GetFields(BindingFlags.Public | BindingFlags.Static)
                .First(field => field.GetValue(null).Equals(value)).Name;
            switch (typeof(T).Name + "." + name)
            {
                case "EnumInfoProduction.PRODUCT_CODE":
                case "EnumInfoProduction.ACUSB":
                    return "papi.productcode";
                case "EnumInfoSerialNumber.ACUS":
                    return "papi.serialnumber.imei";
                case "EnumInfoSerialNumber.ACUS2":
                    return "papi.serialnumber.imei_2";
                case "EnumInfoSerialNumber.ACUSV":
                    return "papi.serialnumber.meid";
                case "EnumInfoProduction.PSN":
                case "EnumInfoProduction.ACUSP":
                case "EnumInfoSerialNumber.PSEUDO_ENHANCED_SERIAL_NUMBER_PSN":
                    return "papi.serialnumber";
                case "EnumInfoVersion2.SOFTWARE":
                    return "software.version";
                default:
                    return "papi." + kind + "." + name.ToLowerInvariant();
            }
        }
    }

    internal sealed partial class ProductInformationClass : IProductInfo17, Rpc0
    {
        private string rpc0Response;

        public Rpc0 Rpc0
        {
            get { return this; }
        }

        /// <summary>The RPC0 response read by the last Refresh: the software version text.</summary>
        public string FullResponse
        {
            get { return this.rpc0Response ?? string.Empty; }
        }

        /// <summary>The product type (type designator) of the RPC0 response.</summary>
        public string ProductType
        {
            get { return this.phone.Read("product.series"); }
        }

        public void Refresh()
        {
            this.rpc0Response = (this.phone.Read("software.version") ?? string.Empty).Replace("\\n", "\n");
        }

        public string ReadSerialNumber(EnumInfoSerialNumber serialNumber)
        {
            return this.ReadRequired(PhoneKeys.Of("serialnumber", serialNumber));
        }

        public string ReadProductionInfo(EnumInfoProduction production)
        {
            return this.ReadRequired(PhoneKeys.Of("production", production));
        }

        public string ReadVersion(EnumInfoVersion version)
        {
            return this.ReadRequired(PhoneKeys.Of("version", version));
        }

        public string ReadVersion2(EnumInfoVersion2 version)
        {
            return this.ReadRequired(PhoneKeys.Of("version", version));
        }

        public string ReadVersion008_026(EnumInfoVersion008_026 version)
        {
            return this.ReadRequired(PhoneKeys.Of("version", version));
        }

        /// <summary>A value of the phone; a COMException, as in the real library, for one it doesn't have.</summary>
        private string ReadRequired(string key)
        {
            var value = this.phone.Read(key);
            if (value == null)
            {
                throw new COMException("The product information is not available: " + key, unchecked((int)0x80004005));
            }

            return value;
        }
    }
}
