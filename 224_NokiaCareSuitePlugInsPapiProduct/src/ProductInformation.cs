/*
 * Reads identity, version, battery, call-time, radio-band, SIM and simlock details from a
 * connected product and turns them into display strings. Each public property getter returns a new
 * delegate, and each call of that delegate queries the device again, so nothing is cached between
 * reads. Many delegates cast the product's interfaces to a specific numbered version, and that
 * cast throws InvalidCastException when the product object does not implement it. Private helpers
 * do the shared work: formatting MAC addresses, call times and band lists, choosing and reading
 * the simlock block, and looking up country and operator names in XML resource text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Nokia.ProductApi.Product;
using System.Runtime.InteropServices;
using Nokia.ProductApi.Framework;
using System.Globalization;
using Nokia.ProductApi.CallControl;
using Nokia.ProductApi.CommonRf;
using Nokia.ProductApi.GsmRf;
using Nokia.ProductApi.HardwareTest;
using System.Xml;
using System.IO;
using Nokia.CareSuite.PlugIns.PapiProductInfo.Properties;
using Nokia.ProductApi.ProductInformation;
using Nokia.ProductApi.Security;
using Nokia.ProductApi.WcdmaRf;
using Nokia.ProductApi.NonCellularWireless;

namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    /// <summary>
    /// Holds no mutable state, only constant lookup paths, so the delegates can be called in any
    /// order and from separate callers without setup.
    /// </summary>
    internal static class ProductInformation
    {
        /// <summary>
        /// Composite-format template whose {0} takes the product type from ProductType;
        /// FirmwareVersion reads this setting to choose how the firmware version is read.
        /// </summary>
        private const String SoftwareSource =
            "/ProductApiConfiguration/ProductConfiguration[TypeDesignator='{0}']/SwVersionSource";

        /// <summary>
        /// Composite-format template filled with the product type; GetSimLockData compares the
        /// value at this path with "5" to pick a default simlock type.
        /// </summary>
        private const String ProductGeneration =
            "/ProductApiConfiguration/ProductConfiguration[TypeDesignator='{0}']/Generation";

        /// <summary>
        /// Path read from the current data package's own configuration, not the global one; it has
        /// no format placeholder, so formatting it returns it unchanged.
        /// </summary>
        private const String SimLockType = "/ProductConfiguration/Security/SimLockType";

        public static Func<IProduct, String> BatteryDesignator
        {
            get
            {
                return (product) =>
                {
                    // Reads the full detailed battery record for one field; the other battery
                    // delegates each repeat this read.
                    IDetailedBatteryInfo detailedBatteryInfo = ((IProductInfo15)product.ProductInformation.ProductInfo).ReadDetailedBatteryInfo();

                    return detailedBatteryInfo.BatteryDesignator;
                };
            }
        }

        public static Func<IProduct, String> BatteryTargetVoltage
        {
            get
            {
                return (product) =>
                {
                    IDetailedBatteryInfo detailedBatteryInfo = ((IProductInfo15)product.ProductInformation.ProductInfo).ReadDetailedBatteryInfo();

                    // Invariant culture keeps the decimal separator fixed, so a voltage of 4.2
                    // always prints as "4.2 V".
                    return String.Format(CultureInfo.InvariantCulture, "{0} V", detailedBatteryInfo.TargetVoltage);
                };
            }
        }

        public static Func<IProduct, String> BatteryCapacityNominal
        {
            get
            {
                return (product) =>
                {
                    IDetailedBatteryInfo detailedBatteryInfo = ((IProductInfo15)product.ProductInformation.ProductInfo).ReadDetailedBatteryInfo();
                    
                    return detailedBatteryInfo.CapacityNominal.ToString(CultureInfo.InvariantCulture);
                };
            }
        }

        public static Func<IProduct, String> BluetoothAddress
        {
            get
            {
                return (product) =>
                {
                    // The raw address comes back as a hex string; uppercasing before pairing
                    // gives, for example, "0a1b2c" becoming "0A 1B 2C".
                    string rawBluetooth = ((IBluetoothLocals6)product.NonCellularWireless.BluetoothLocals).ReadDeviceAddressUncrypted();
                    return FormatMacAddress(rawBluetooth.ToUpper(CultureInfo.CurrentUICulture));
                };
            }
        }

        public static Func<IProduct, String> ProductType
        {
            get 
            {
                return (product) =>
                {
                    // Refresh runs before ProductType is read, so each call reflects the device's
                    // current answer; FirmwareVersion and GetSimLockData rely on this delegate to
                    // build their configuration paths.
                    product.ProductInformation.Rpc0.Refresh();
                    return product.ProductInformation.Rpc0.ProductType;
                };
            }
        }

        public static Func<IProduct, String> ProductCode
        {
            get 
            {
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_Color_Color);
            }
        }

        public static Func<IProduct, String> FirmwareVersion
        {
            get 
            {
                return (product) =>
                {
                    String swVersionSource;

                    // A missing configuration entry for this product type surfaces as a
                    // COMException; it is turned into an empty source so the default read path
                    // below is used.
                    try
                    {
                        ITaFramework8 framework = (ITaFramework8)product.TaFramework;
                        swVersionSource = framework.TaApiConfiguration.GetString(
                            String.Format(CultureInfo.InvariantCulture, SoftwareSource, ProductType(product)));
                    }
                    catch (COMException)
                    {
                        swVersionSource = String.Empty;
                    }

                    // Ordinal, case-sensitive match: only the exact text "Ape" selects the
                    // ReadVersion2 path, and any other value, including the empty fallback, reads
                    // the firmware version.
                    if (String.Equals("Ape", swVersionSource))
                    {
                        // Waits up to 1000 ms for the product to come online before the version
                        // read; the conversion gives 1000 from TimeSpan.FromSeconds(1).
                        product.ProductInformation.ProductState.WaitForOnline((Int32)TimeSpan.FromSeconds(1).TotalMilliseconds);
                        return product.ProductInformation.ProductInfo.ReadVersion2(EnumInfoVersion2.eInfoVersion2_FRONT_PL_VERSION);
                    }
                    // The firmware version can span several lines, so only the text before the
                    // first '\n' is kept; "V 10.0\nbuild" yields "V 10.0", and a string with no
                    // newline is returned whole.
                    return product.ProductInformation.ProductInfo.ReadVersion(EnumInfoVersion.eInfoVersion_FW_version).Split(new Char[] { '\n' })[0];

                };
            }
        }

        public static Func<IProduct, String> McuSoftwareVersion
        {
            get
            {
                // Returns the same firmware version field as FirmwareVersion but without
                // splitting, so any extra lines are kept.
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion(EnumInfoVersion.eInfoVersion_FW_version);
            }
        }

        public static Func<IProduct, String> Rfic
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion(EnumInfoVersion.eInfoVersion_RF_IC);
            }
        }

        public static Func<IProduct, String> LCD
        {
            get 
            { 
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion(EnumInfoVersion.eInfoVersion_LCD); 
            }
        }

        public static Func<IProduct, String> DSP
        {
            get 
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion(EnumInfoVersion.eInfoVersion_DSP);
            }
        }

        public static Func<IProduct, String> Hardware
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion(EnumInfoVersion.eInfoVersion_HW);
            }
        }

        public static Func<IProduct, String> EnoSoftwareVersion
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_ENO_VERSION) ;
            }
        }

        public static Func<IProduct, String> WlanMacAddress
        {
            get
            {
                return (product) =>
                {
                    string rawWlan = ((IProductInfo15)product.ProductInformation.ProductInfo).ReadWlanMacAddress();
                    return FormatMacAddress(rawWlan.ToUpper(CultureInfo.CurrentUICulture));
                };
            }
        }

        public static Func<IProduct, String> ApeSwCore
        {
            get
            {
                // Same read as the "Ape" branch of FirmwareVersion, but without the wait for
                // online and without the IProductInfo15 cast.
                return (product) => product.ProductInformation.ProductInfo.ReadVersion2(EnumInfoVersion2.eInfoVersion2_FRONT_PL_VERSION);
            }
        }

        public static Func<IProduct, String> ApeHw
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_HW_VERSION);
            }
        }

        public static Func<IProduct, String> Bluetooth
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_BLUETOOTH_VERSION);
            }
        }
        public static Func<IProduct, String> GPS
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_GPS_VERSION);
            }
        }

        public static Func<IProduct, String> ApeAdsp
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_DSP_VERSION);
            }
        }

        public static Func<IProduct, String> Retu
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_RETU_VERSION);
            }
        }

        public static Func<IProduct, String> Tahvo
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_TAHVO_VERSION);
            }
        }

        public static Func<IProduct, String> Camera
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_CAMERA_VERSION);
            }
        }

        public static Func<IProduct, String> ContentPackage
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_CONTENT_PACKAGE);
            }
        }

        public static Func<IProduct, String> ApeVariant
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_APE_VARIANT);
            }
        }

        public static Func<IProduct, String> TouchSensor
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_TOUCHSENSOR_VERSION);
            }
        }

        public static Func<IProduct, String> Naviscroll
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_NAVISCROLL_VERSION);
            }
        }

        public static Func<IProduct, String> Nfc
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_NFC_VERSION);
            }
        }

        public static Func<IProduct, IDictionary<String, String>> NfcData
        {
            get
            {
                return (product) =>
                {
                    // Capacity 6 matches the largest number of entries this dictionary can hold.
                    Dictionary<String, String> returnValue = new Dictionary<String, String>(6);
                    String nfc = ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_NFC_VERSION);
                    // A null or empty NFC string yields an empty dictionary rather than a single
                    // entry.
                    if (!String.IsNullOrEmpty(nfc))
                    {
                        String[] data = nfc.Split(new Char[] { ',' });
                        // Only a string with exactly six comma-separated fields is split into
                        // labelled parts; "a,b,c" has three fields and is stored whole under the
                        // single Nfc key.
                        if (data.Length != 6)
                        {
                            returnValue.Add(Resources.Nfc, nfc);
                        }
                        else
                        {
                            // Field order is fixed: positions 0 to 5 map in turn to HAL interface,
                            // HAL version, firmware version, hardware id, hardware model and
                            // hardware vendor.
                            returnValue.Add(Resources.NfcHalInterface, data[0]);
                            returnValue.Add(Resources.NfcHalVersion, data[1]);
                            returnValue.Add(Resources.NfcFirmwareVersion, data[2]);
                            returnValue.Add(Resources.NfcHardwareId, data[3]);
                            returnValue.Add(Resources.NfcHardwareModel, data[4]);
                            returnValue.Add(Resources.NfcHardwareVendor, data[5]);
                        }
                    }

                    return returnValue;
                };
            }
        }

        public static Func<IProduct, String> DvbhRxBootloader
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_DVBH_RX_BL); 
            }
        }

        public static Func<IProduct, String> DvbhRxHw
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_DVBH_RX_HW);
            }
        }

        public static Func<IProduct, String> DvbhRxSw
        {
            get
            {
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadVersion2(EnumInfoVersion2.eInfoVersion2_DVBH_RX_SW);
            }
        }

        public static Func<IProduct, String> ProductionSerialNumber
        {
            get 
            {
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_SN);
            }
        }

        public static Func<IProduct, String> BasicProductCode
        {
            get 
            {
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_PC);
            }
        }

        public static Func<IProduct, String> ProductSpecificData
        {
            get 
            {
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_Printing_History);
            }
        }

        public static Func<IProduct, String> SnDefaultType
        {
            get 
            { 
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_SnDefaultType); 
            }
        }

        public static Func<IProduct, String> AtoInfo
        {
            get 
            { 
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_ATO); 
            }
        }

        public static Func<IProduct, String> ModuleCode
        {
            get 
            { 
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_MODULE_CODE); 
            }
        }

        public static Func<IProduct, String> FlashCode
        {
            get 
            {
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_FLASH_CODE); 
            }
        }

        public static Func<IProduct, String> LongProductionSn
        {
            get 
            { 
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_LongSN); 
            }
        }

        public static Func<IProduct, String> OrderNumber
        {
            get 
            { 
                return (product) => product.ProductInformation.ProductInfo.ReadProductionInfo(EnumInfoProduction.eInfoProduction_OrderNbr); 
            }
        }

        public static Func<IProduct, String> Imei
        {
            get 
            {
                // Uses the base product-info interface, while the spare and SV variants below need
                // the IProductInfo15 cast.
                return (product) => product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI); 
            }
        }

        public static Func<IProduct, String> Imei2
        {
            get 
            {
                return (product) => product.ProductInformation.ProductInfo.ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI_2); 
            }
        }

        public static Func<IProduct, String> ImeiSpareToNet
        {
            get 
            { 
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI_SPARE); 
            }
        }

        public static Func<IProduct, String> Imei2SpareToNet
        {
            get 
            { 
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI_2_SPARE); 
            }
        }

        public static Func<IProduct, String> ImeiSvToNet
        {
            get 
            { 
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI_SV); 
            }
        }

        public static Func<IProduct, String> Imei2SvToNet
        {
            get 
            { 
                return (product) => ((IProductInfo15)product.ProductInformation.ProductInfo).ReadSerialNumber(EnumInfoSerialNumber.eInfoSerialNumber_IMEI_2_SV); 
            }
        }

        public static Func<IProduct, String> TalkTime
        {
            get
            {
                return (product) =>
                {
                    // Takes the element at index 1 of the returned call-time collection, so the
                    // collection must hold at least two entries; the call-count and call-time
                    // delegates below follow the same pattern and differ only in the EnumCallTimes
                    // value.
                    ICallTime callTime = ((ICallControl4)product.CallControl).CallTest.GetCallTimes(
                        (Int32)EnumCallTimes.eCallTimes_Duration,
                        EnumCallSystem.eCallSystem_CallTime)[1];

                    // The Time value is treated as seconds and shown as hours:minutes:seconds
                    // through GetTimeFromSeconds.
                    return GetTimeFromSeconds(callTime.Time);
                };
            }
        }

        public static Func<IProduct, String> CallsDialled
        {
            get
            {
                return (product) =>
                {
                    // Although named for dialled calls, the value still passes through
                    // GetTimeFromSeconds, so it is shown in hh:mm:ss form.
                    ICallTime callTime = ((ICallControl4)product.CallControl).CallTest.GetCallTimes(
                        (Int32)EnumCallTimes.eCallTimes_MO_Attempt,
                        EnumCallSystem.eCallSystem_CallTime)[1];

                    return GetTimeFromSeconds(callTime.Time);
                };
            }
        }

        public static Func<IProduct, String> CallsReceived
        {
            get 
            {
                return (product) =>
                {
                    ICallTime callTime = ((ICallControl4)product.CallControl).CallTest.GetCallTimes(
                        (Int32)EnumCallTimes.eCallTimes_MT_Success,
                        EnumCallSystem.eCallSystem_CallTime)[1];

                    return GetTimeFromSeconds(callTime.Time);
                };
            }
        }

        public static Func<IProduct, String> CallsAll
        {
            get
            {
                return (product) =>
                {
                    ICallTime callTime = ((ICallControl4)product.CallControl).CallTest.GetCallTimes(
                        (Int32)EnumCallTimes.eCallTimes_Duration_Total,
                        EnumCallSystem.eCallSystem_CallTime)[1];

                    return GetTimeFromSeconds(callTime.Time);
                };
            }
        }

        public static Func<IProduct, String> CallsLastActive
        {
            get
            {
                return (product) =>
                {
                    ICallTime callTime = ((ICallControl4)product.CallControl).CallTest.GetCallTimes(
                        (Int32)EnumCallTimes.eCallTimes_Last_Duration,
                        EnumCallSystem.eCallSystem_CallTime)[1];

                    return GetTimeFromSeconds(callTime.Time);
                };
            }
        }

        public static Func<IProduct, String> GsmBands
        {
            get 
            {
                return (product) =>
                {
                    StringBuilder bands = new StringBuilder(256);
                    IGsmRfInfo2 gsmRfInfo = ((IGsmRf5)product.GsmRf).GsmRfInfo;
                    // ReadFromProduct loads the band data into the info object first;
                    // SupportedBandCount and SupportedBand are read only after it.
                    gsmRfInfo.ReadFromProduct();

                    for (Int32 i = 0; i < gsmRfInfo.SupportedBandCount; i++)
                    {
                        bands.AppendFormat("{0}, ", GetGsmBandName(gsmRfInfo.SupportedBand[i]));
                    }

                    // Each band is appended with ", ", so the last two characters are cut; names
                    // "A" and "B" give "A, B, " and then "A, B". With no bands the builder is
                    // empty and an empty string is returned.
                    return bands.Length > 0 ? bands.Remove(bands.Length - 2, 2).ToString() : String.Empty;
                };
            }
        }

        public static Func<IProduct, String> WcdmaBands
        {
            get
            {
                return (product) =>
                {
                    StringBuilder bands = new StringBuilder(256);
                    // Unlike GsmBands, this uses the WcdmaRfInfo class type directly and reads
                    // each band through get_SupportedBand(i).Band.
                    WcdmaRfInfo wcdmaRfInfo = ((IWcdmaRf7)product.WcdmaRf).WcdmaRfInfo;
                    wcdmaRfInfo.ReadFromProduct();

                    for (Int32 i = 0; i < wcdmaRfInfo.SupportedBandCount; i++)
                    {
                        bands.AppendFormat("{0}, ", GetWcdmaBandName(wcdmaRfInfo.get_SupportedBand(i).Band));
                    }

                    return bands.Length > 0 ? bands.Remove(bands.Length - 2, 2).ToString() : String.Empty;
                };
            }
        }

        public static Func<IProduct, String> SimCardStatus
        {
            get 
            {
                return (product) =>
                {
                    EnumSimStatus status = product.HardwareTest.SimStatus.GetSimStatus();
                    // Strips the enum prefix from the value name, leaving only the suffix, such as
                    // "_SimNotInserted" from "eSimStatus_SimNotInserted".
                    return status.ToString().Replace("eSimStatus", String.Empty);
                };
            }
        }

        public static Func<IProduct, String> SimCardCountry
        {
            get
            {
                return (product) =>
                {
                    EnumSimStatus status = product.HardwareTest.SimStatus.GetSimStatus();

                    String result = String.Empty;
                    // The IMSI is read only when a SIM is inserted; otherwise the result stays
                    // empty. Any status other than SimNotInserted leads to an IMSI read.
                    if (status != EnumSimStatus.eSimStatus_SimNotInserted)
                    {
                        String imsi = ((IProduct7)product).CallControl.Sim.ReadImsi();
                        // The first three IMSI characters are the lookup key; an IMSI shorter than
                        // three characters makes Substring throw.
                        result = ReadCountryName(imsi.Substring(0, 3));
                    }

                    return result;
                };
            }
        }

        public static Func<IProduct, String> SimCardOperator
        {
            get
            {
                return (product) =>
                {
                    EnumSimStatus status = product.HardwareTest.SimStatus.GetSimStatus();

                    String result = String.Empty;
                    if (status != EnumSimStatus.eSimStatus_SimNotInserted)
                    {
                        String imsi = ((IProduct7)product).CallControl.Sim.ReadImsi();
                        // The whole IMSI is passed; ReadOperatorName takes its 5- and 6-character
                        // prefixes itself.
                        result = ReadOperatorName(imsi);
                    }

                    return result;
                };
            }
        }

        public static Func<IProduct, String> ResetReason
        {
            get 
            { 
                return (product) =>
                {
                    EnumResetReason resetReason = ((IProductInfo15)product.ProductInformation.ProductInfo).ReadResetReason();

                    // Drops the "eResetReason" prefix from the enum name, keeping whatever follows
                    // it.
                    return resetReason.ToString().Replace("eResetReason", String.Empty);
                };
            }
        }

        public static Func<IProduct, String> SimlockStatus
        {
            get 
            {
                return (product) =>
                {
                    SimlockData simlockData = GetSimLockData(product);

                    // Byte 4 gives the page count, bytes 2 and 3 a big-endian base length, and
                    // indexes are computed from these header bytes; an index past the array end
                    // throws IndexOutOfRangeException.
                    Byte[] data = simlockData.SimlockData;

                    Int32 totalBytes = 0;
                    Boolean foundInactive = false;

                    // Loop through pages
                    for (Int32 page = 0; page < data[4] && !foundInactive; page++)
                    {
                        // 3rd and 4th bytes give the page length.
                        Int32 pageLength = data[2];
                        // Combines bytes 2 and 3 big-endian: data[2]=0x01 and data[3]=0x02 give
                        // 0x0102 = 258, and each later page adds 8 more.
                        pageLength <<= 8;
                        pageLength += data[3];
                        pageLength += 8 * page;
                        // Counts 8 bytes per page visited; this running total is subtracted from
                        // the status index below, so on page 0 the offset already includes 8.
                        totalBytes += 8;

                        // Loop through locks.
                        for (Int32 lockIndex = 0; lockIndex < data[pageLength + 4] && !foundInactive; lockIndex++)
                        {
                            // First 2 bytes give the total lock length
                            Int32 lockLength = data[pageLength];
                            // Reads the two length bytes at pageLength big-endian, then adds 20
                            // per lock and 19 to land on the status byte.
                            lockLength <<= 8;
                            lockLength += data[pageLength+1];

                            // Trace with data[2]=0, data[3]=10, page 0: pageLength=10 and
                            // totalBytes=8. If data[10]=0 and data[11]=5, lock 0 gives
                            // lockLength=5+19=24, and the byte checked is data[10+24-8] =
                            // data[26].
                            lockLength += 20 * lockIndex + 19;

                            // Byte 19 of the lock is the status.
                            if (data[pageLength + lockLength - totalBytes] != 0x03)
                            {
                                // Setting the flag ends both loops at the first status byte that
                                // is not 0x03.
                                foundInactive = true;
                            }
                        }
                    }

                    // "Not active" is returned only when every status byte checked equals 0x03,
                    // including when there are zero pages or zero locks; any other value gives
                    // "Active".
                    if (!foundInactive)
                    {
                        return "Not active";
                    }
                    return "Active";
                };
            }
        }

        public static Func<IProduct, String> SimlockCountry
        {
            get
            {
                return (product) =>
                {
                    SimlockData simlockData = GetSimLockData(product);

                    // Converts the config bytes to an unbroken uppercase hex string; bytes {0x24,
                    // 0x41, 0x0F} give "24410F".
                    String configData = BitConverter.ToString(simlockData.ConfigData).Replace("-", String.Empty);

                    // The first three hex digits are the country lookup key, so {0x24, 0x41}
                    // yields the key "244"; fewer than two config bytes make Substring throw.
                    return ReadCountryName(configData.Substring(0, 3));
                };
            }
        }

        public static Func<IProduct, String> SimlockOperator
        {
            get
            {
                return (product) =>
                {
                    SimlockData simlockData = GetSimLockData(product);

                    String configData = BitConverter.ToString(simlockData.ConfigData).Replace("-", String.Empty);

                    // The full hex string is passed, and ReadOperatorName matches its 5- and
                    // 6-character prefixes.
                    return ReadOperatorName(configData);
                };
            }
        }

        public static Func<IProduct, String> InfoSimSwitch
        {
            get
            {
                // These IProductInfo17 readers use the ReadVersion008_026 family; an object
                // lacking that interface throws on the cast.
                return (product) => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadVersion008_026(EnumInfoVersion008_026.eInfoVersion008_026_INFO_SIM_SWITCH);
            }
        }

        public static Func<IProduct, String> InfoMemory
        {
            get
            {
                return (product) => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadVersion008_026(EnumInfoVersion008_026.eInfoVersion008_026_INFO_MEMORY);
            }
        }

        public static Func<IProduct, String> InfoBtMcm
        {
            get
            {
                return (product) => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadVersion008_026(EnumInfoVersion008_026.eInfoVersion008_026_INFO_BT_MCM);
            }
        }

        public static Func<IProduct, String> InfoCwsChipId
        {
            get
            {
                return (product) => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadVersion2_008_026(EnumInfoVersion2_008_026.eInfoVersion2_008_026_INFO_CWS_CHIP_ID);
            }
        }

        public static Func<IProduct, String> WLanInfo
        {
            get
            {
                return (product) => ((IProductInfo17)product.ProductInformation.ProductInfo).ReadVersion008_026(EnumInfoVersion008_026.eInfoVersion008_026_INFO_WLAN);
            }
        }

        private static SimlockData GetSimLockData(IProduct product)
        {
            // ProductType refreshes and reads the type from the device; that value is used both in
            // the configuration path and in the data-package check below.
            String productType = ProductType(product);
            ITaSecurity12 taSecurity = (ITaSecurity12)product.TaSecurity;
            ITaFramework8 framework = (ITaFramework8)product.TaFramework;
            String productGen = framework.TaApiConfiguration.GetString(String.Format(CultureInfo.InvariantCulture, ProductGeneration, productType));
            // The default depends only on the configured generation: the exact text "5" selects
            // "BB5V1", and any other value selects "DCT4V3".
            String simLockType = (productGen != "5") ? "DCT4V3" : "BB5V1";

            TaDataPackage currentDataPackage = framework.TaDataPackageAccess.CurrentDataPackage;
            // The loaded data package must belong to the connected product type
            // (case-insensitive); otherwise a COMException stops the read before any simlock
            // access.
            if (String.Compare(currentDataPackage.TypeDesignator, productType, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                throw new COMException("Invalid datapackage");
            }

            try
            {
                // A SimLockType value in the data package overrides the default; when the package
                // defines none, the COMException is swallowed and the default stays.
                simLockType = currentDataPackage.ProductConfiguration.GetString(String.Format(CultureInfo.InvariantCulture, SimLockType));
            }
            catch (COMException)
            {
                // No value defined.
            }

            // Only the prefix decides the reader: "DCT..." uses the Dct4Simlock reader, "BB5..."
            // uses SimLock, and anything else throws COMException.
            if (simLockType.ToUpper().StartsWith("DCT"))
            {
                return taSecurity.Dct4Simlock.Read();
            }
            if (simLockType.ToUpper().StartsWith("BB5"))
            {
                return taSecurity.SimLock.ReadSimLock();
            }
            throw new COMException("Cannot determine simlock version.");
        }

        private static string GetGsmBandName(EnumGsmBand band)
        {
            return band.ToString().Replace("eGsmBand", String.Empty);
        }

        private static string GetWcdmaBandName(EnumWcdmaBand band)
        {
            // The prefix is replaced rather than removed, so a name such as "eWcdmaBandX" becomes
            // "WCDMA X".
            return band.ToString().Replace("eWcdmaBand", "WCDMA ");
        }

        private static String GetTimeFromSeconds(Int32 seconds)
        {
            TimeSpan time = TimeSpan.FromSeconds(seconds);

            // Hours come from the floored TotalHours, so counts beyond a day keep accumulating:
            // 3725 seconds gives "01:02:05" and 90000 seconds gives "25:00:00".
            return String.Format(
                CultureInfo.CurrentUICulture,
                "{0:00}:{1:00}:{2:00}",
                Math.Floor(time.TotalHours),
                time.Minutes,
                time.Seconds);
        }

        private static String FormatMacAddress(string raw)
        {
            StringBuilder address = new StringBuilder(20);
            // Takes the raw string two characters at a time and adds a space after each pair;
            // "A1B2C3" becomes "A1 B2 C3 " before the trailing space is cut.
            for (int i = 0; i < raw.Length; i += 2)
            {
                address.AppendFormat("{0}{1} ", raw[i], raw[i + 1]);
            }
            // The input needs an even, non-zero length: an odd length indexes past the end inside
            // the loop, and an empty string leaves nothing for this Remove to cut, so the call
            // throws.
            return address.Remove(address.Length - 1, 1).ToString();
        }

        private static String ReadCountryName(String code)
        {
            // When no entry matches, the code itself is returned as the name.
            String name = code;
            using (XmlReader reader = XmlReader.Create(new StringReader(Resources.CountryCodes)))
            {
                // Scans every node of the resource XML without stopping, so when several entries
                // share a code the last one read wins; ReadElementContentAsString moves the reader
                // past the element it reads.
                while (reader.Read())
                {
                    if (String.Compare(reader.GetAttribute("Code"), code, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        name = reader.ReadElementContentAsString();
                    }
                }
            }
            return name;
        }

        private static String ReadOperatorName(String imsi)
        {
            String name = imsi;

            // A string shorter than five characters gives empty prefixes; elements without a Code
            // attribute return null, which never compares equal to an empty string, so no match
            // occurs and the input is returned.
            String fiveDigitCode = imsi.Length >= 5 ? imsi.Substring(0, 5) : String.Empty;
            String sixDigitCode = imsi.Length >= 6 ? imsi.Substring(0, 6) : String.Empty;

            using (XmlReader reader = XmlReader.Create(new StringReader(Resources.OperatorCodes)))
            {
                while (reader.Read())
                {
                    String code = reader.GetAttribute("Code");
                    // An entry matching either the 5- or the 6-character prefix is taken, and
                    // scanning continues, so a later match replaces an earlier one regardless of
                    // prefix length.
                    if (String.Compare(code, fiveDigitCode, StringComparison.OrdinalIgnoreCase) == 0 ||
                        String.Compare(code, sixDigitCode, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        name = reader.ReadElementContentAsString();
                    }
                }
            }

            return name;
        }
    }
}
