/*
 * Stand-in for the identity reads of the Product API (PAPI) of the Papi phones beyond the product
 * detection: serial numbers, production data and versions (IProductInfo15/16/17) and the RPC0
 * response, answered from the simulated phone of STANDIN_PHONE. Each value is read from the key
 * papi.<kind>.<name> (for example papi.serialnumber.imei), where name is the name of the enum value
 * without the enum's own prefix (eInfoSerialNumber_, EnumInfoSerialNumber, ...) in lower case;
 * stubs/README.md lists the keys that other reads share. Each value has one name, the one the
 * plug-ins call it by.
 */
namespace Nokia.ProductApi.ProductInformation
{
    using System;
    using System.Runtime.InteropServices;

    public enum EnumInfoSerialNumber
    {
        eInfoSerialNumber_IMEI = 0,
        eInfoSerialNumber_IMEI_SV,
        eInfoSerialNumber_IMEI_SPARE,
        eInfoSerialNumber_IMEI_2,
        eInfoSerialNumber_IMEI_2_SV,
        eInfoSerialNumber_IMEI_2_SPARE,
        ESN,
        MEID,
        PSEUDO_ENHANCED_SERIAL_NUMBER_PSN,
        SERIAL_NUMBER_OF_MOBILE_PHONE_SNMP,
        SERIAL_NUMBER_FULL,
        ACUS,
        ACUS2,
        ACUSV,
        EnumInfoSerialNumberA,
        EnumInfoSerialNumberC,
        EnumInfoSerialNumberD,
    }

    public enum EnumInfoProduction
    {
        eInfoProduction_PC = 0,
        PRODUCTION_NUMBER,
        EnumInfoProductionPsn,
        ACUSB,
        ACUSP,
        eInfoProduction_ATO,
        eInfoProduction_Color_Color,
        eInfoProduction_FLASH_CODE,
        eInfoProduction_LongSN,
        eInfoProduction_MODULE_CODE,
        eInfoProduction_OrderNbr,
        eInfoProduction_SN,
        eInfoProduction_SnDefaultType,
        eInfoProduction_Printing_History,
    }

    public enum EnumInfoVersion
    {
        EnumInfoVersionProduct = 0,
        eInfoVersion_DSP,
        eInfoVersion_FW_version,
        eInfoVersion_HW,
        eInfoVersion_LCD,
        eInfoVersion_RF_IC,
    }

    public enum EnumInfoVersion2
    {
        EnumInfoVersion2Software = 0,
        TaInfoApeVersion,
        eInfoVersion2_APE_VARIANT,
        eInfoVersion2_BLUETOOTH_VERSION,
        eInfoVersion2_CAMERA_VERSION,
        eInfoVersion2_CONTENT_PACKAGE,
        eInfoVersion2_DSP_VERSION,
        eInfoVersion2_DVBH_RX_BL,
        eInfoVersion2_DVBH_RX_HW,
        eInfoVersion2_DVBH_RX_SW,
        eInfoVersion2_ENO_VERSION,
        eInfoVersion2_FRONT_PL_VERSION,
        eInfoVersion2_GPS_VERSION,
        eInfoVersion2_HW_VERSION,
        eInfoVersion2_NAVISCROLL_VERSION,
        eInfoVersion2_NFC_VERSION,
        eInfoVersion2_RETU_VERSION,
        eInfoVersion2_TAHVO_VERSION,
        eInfoVersion2_TOUCHSENSOR_VERSION,
    }

    public enum EnumInfoVersion008_026
    {
        HARDWARE_VERSION = 0,
        eInfoVersion008_026_INFO_BT_MCM,
        eInfoVersion008_026_INFO_MEMORY,
        eInfoVersion008_026_INFO_SIM_SWITCH,
        eInfoVersion008_026_INFO_WLAN,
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
        /// The key of an enum value: papi.kind.name with the name of the value less the enum's prefix,
        /// or the key of another read for values that the phone holds once (product code, PSN,
        /// software version; the type label's ACUS reads of the product code, PSN, IMEIs and MEID).
        /// </summary>
        public static string Of<T>(string kind, T value)
        {
            var name = value.ToString();
            switch (typeof(T).Name + "." + name)
            {
                case "EnumInfoProduction.eInfoProduction_PC":
                case "EnumInfoProduction.eInfoProduction_Color_Color":
                case "EnumInfoProduction.ACUSB":
                    return "papi.productcode";
                case "EnumInfoSerialNumber.ACUS":
                    return "papi.serialnumber.imei";
                case "EnumInfoSerialNumber.ACUS2":
                    return "papi.serialnumber.imei_2";
                case "EnumInfoSerialNumber.ACUSV":
                    return "papi.serialnumber.meid";
                case "EnumInfoProduction.EnumInfoProductionPsn":
                case "EnumInfoProduction.ACUSP":
                case "EnumInfoSerialNumber.PSEUDO_ENHANCED_SERIAL_NUMBER_PSN":
                    return "papi.serialnumber";
                case "EnumInfoVersion2.EnumInfoVersion2Software":
                    return "software.version";
                default:
                    var prefix = "e" + typeof(T).Name.Substring(4) + "_";
                    name = name.StartsWith(prefix, StringComparison.Ordinal) ? name.Substring(prefix.Length)
                        : name.StartsWith(typeof(T).Name, StringComparison.Ordinal) ? name.Substring(typeof(T).Name.Length) : name;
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
