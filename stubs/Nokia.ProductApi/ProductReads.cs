/*
 * Stand-in for the further product reads of the Product API (PAPI) of the Papi phones that the
 * product info and product code change plug-ins use: the hardware id (papi.hwid), the detailed
 * battery information (papi.battery.designator, papi.battery.targetvoltage in volts,
 * papi.battery.capacity in mAh), the WLAN MAC address (papi.wlan.mac, 12 hex digits), the reset
 * reason (papi.resetreason, e.g. PowerOn), the SIM card status of the first slot (papi.sim1.status:
 * OK, FAIL, none without a SIM) and the product's call control, security and RF parts.
 * Only the members that the code calls.
 */
namespace Nokia.ProductApi.ProductInformation
{
    using System;
    using System.Globalization;

    public enum EnumResetReason
    {
        eResetReasonPowerOn = 0,
        eResetReasonSwReset = 1,
        eResetReasonWatchdog = 2,
        eResetReasonCharger = 3,
    }

    public enum EnumInfoVersion2_008_026
    {
        eInfoVersion2_008_026_INFO_CWS_CHIP_ID = 0,
    }

    public interface IDetailedBatteryInfo
    {
        string BatteryDesignator { get; }

        double TargetVoltage { get; }

        int CapacityNominal { get; }
    }

    public partial interface IProductInfo15
    {
        IDetailedBatteryInfo ReadDetailedBatteryInfo();

        string ReadWlanMacAddress();

        EnumResetReason ReadResetReason();
    }

    public partial interface IProductInfo17
    {
        string ReadVersion2_008_026(EnumInfoVersion2_008_026 version);
    }

    internal sealed partial class ProductInformationClass : IDetailedBatteryInfo
    {
        public string HwId
        {
            get { return this.ReadRequired("papi.hwid"); }
        }

        public string BatteryDesignator
        {
            get { return this.ReadRequired("papi.battery.designator"); }
        }

        public double TargetVoltage
        {
            get { return double.Parse(this.ReadRequired("papi.battery.targetvoltage"), CultureInfo.InvariantCulture); }
        }

        public int CapacityNominal
        {
            get { return int.Parse(this.ReadRequired("papi.battery.capacity"), CultureInfo.InvariantCulture); }
        }

        public IDetailedBatteryInfo ReadDetailedBatteryInfo()
        {
            this.ReadRequired("papi.battery.designator");
            return this;
        }

        public string ReadWlanMacAddress()
        {
            return this.ReadRequired("papi.wlan.mac");
        }

        public EnumResetReason ReadResetReason()
        {
            return (EnumResetReason)Enum.Parse(typeof(EnumResetReason), "eResetReason" + this.ReadRequired("papi.resetreason").Trim(), true);
        }

        public string ReadVersion2_008_026(EnumInfoVersion2_008_026 version)
        {
            return this.ReadRequired(PhoneKeys.Of("version", version));
        }
    }
}

namespace Nokia.ProductApi.HardwareTest
{
    using System;

    public enum EnumSimStatus
    {
        eSimStatusOk = 0,
        eSimStatusFailed = 1,
        eSimStatus_SimNotInserted = 2,
    }

    public partial interface ISimStatus
    {
        EnumSimStatus GetSimStatus();
    }

    internal sealed partial class HardwareTestClass
    {
        /// <summary>The SIM card of the first slot: papi.sim1.status, OK or FAIL; none inserted without a value.</summary>
        public EnumSimStatus GetSimStatus()
        {
            var value = this.phone.Read("papi.sim1.status");
            return string.IsNullOrEmpty(value) ? EnumSimStatus.eSimStatus_SimNotInserted
                : string.Equals(value.Trim(), "OK", StringComparison.OrdinalIgnoreCase) ? EnumSimStatus.eSimStatusOk : EnumSimStatus.eSimStatusFailed;
        }
    }
}

namespace Nokia.ProductApi.Product
{
    using Nokia.ProductApi.Security;

    public partial interface IProduct
    {
        GsmRf.GsmRf GsmRf { get; }

        WcdmaRf.WcdmaRf WcdmaRf { get; }
    }

    public partial class ProductClass
    {
        private CallControl.CallControlClass callControl;
        private TaSecurityClass taSecurity;
        private RfClass rf;

        public CallControl.CallControl CallControl
        {
            get { return this.callControl ?? (this.callControl = new CallControl.CallControlClass(this.phone)); }
        }

        public TaSecurity TaSecurity
        {
            get { return this.taSecurity ?? (this.taSecurity = new TaSecurityClass(this.phone)); }
        }

        public GsmRf.GsmRf GsmRf
        {
            get { return this.Rf; }
        }

        public WcdmaRf.WcdmaRf WcdmaRf
        {
            get { return this.Rf; }
        }

        private RfClass Rf
        {
            get { return this.rf ?? (this.rf = new RfClass(this.phone)); }
        }
    }
}
