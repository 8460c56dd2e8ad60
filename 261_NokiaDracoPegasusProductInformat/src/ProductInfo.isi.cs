/*
 * Holds the shared definitions for reading product details from a phone: the numeric message
 * identifiers, bit-flag enums for lifetime counters and E-UTRAN bands, the filter command codes,
 * and the IProductInfo contract. IProductInfo inherits IInitializable and IReleasable alongside
 * its read methods. Most read methods return plain strings. Battery, product-specific data, reset
 * reason, SIM status and ISI server version come back as their own types. Band queries return
 * read-only collections, and the service-tag read takes challenge bytes and returns bytes.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Nokia.Draco;
using Nokia.Draco.Pegasus.ProductInformation.Resources;
using Nokia.Fuse.Crypto;
using Nokia.Draco.Quasar.ProductInformation;
namespace Nokia.Draco.Pegasus.ProductInformation
{
    /// <summary>
    /// Each response identifier is its request identifier plus one, for example SerialNumberReadReq
    /// 0x00 and SerialNumberReadResp 0x01, or InfoLifetimeReadReq 0x38 and InfoLifetimeReadResp
    /// 0x39. New pairs should keep that step so requests and replies stay matched.
    /// </summary>
    internal enum PnInfoMessageId : int
    {
        SerialNumberReadReq = 0x00,
        SerialNumberReadResp = 0x01,
        VersionReadReq = 0x07,
        VersionReadResp = 0x08,
        /// <summary>
        /// ProdInfoReq (0x0B) and ProductInfoReq (0x15) are separate messages with different
        /// identifiers despite the similar names.
        /// </summary>
        ProdInfoReq = 0x0B,
        ProdInfoResp = 0x0C,
        ProductInfoReq = 0x15,
        ProductInfoResp = 0x16,
        BluetoothIdReadReq = 0x17,
        BluetoothIdReadResp = 0x18,
        WlanInfoReadReq = 0x23,
        WlanInfoReadResp = 0x24,
        ProductRatBandReadReq = 0x2E,
        ProductRatBandReadResp = 0x2F,
        ResetReasonReadReq = 0x34,
        ResetReasonReadResp = 0x35,
        InfoLifetimeReadReq = 0x38,
        InfoLifetimeReadResp = 0x39
    }

    /// <summary>
    /// Security messages are numbered in their own enum, so an int value alone does not say which
    /// of these three enums it belongs to. Every pair here also follows the request plus one rule,
    /// for example 0x1B and 0x1C.
    /// </summary>
    internal enum PnSecurityMessageId : int
    {
        SecReadReq = 0x1B,
        SecReadResp = 0x1C,
        SecSdAuthInitReq = 0x1F,
        SecSdAuthInitResp = 0x20,
        SecSvctagDataReq = 0x55,
        SecSvctagDataResp = 0x56
    }
    /// <summary>
    /// Holds only the call timer pair, 0x2B and 0x2C, which again keeps the response as the request
    /// plus one.
    /// </summary>
    internal enum PnCallMessageId : int
    {
        CallTimerReq = 0x2B,
        CallTimerResp = 0x2C,
    }
		
		
		
    /// <summary>
    /// Each member is a single bit, so targets can be combined, for example Lifetime | Updates = 1
    /// | 4 = 5.
    /// </summary>
    [Flags]
    internal enum InfoLifetimeTarget
    {
        Lifetime = (1 << 0),
        Reboots = (1 << 1),
        Updates = (1 << 2)
    }

    /// <summary>
    /// E-UTRAN bands.
    /// </summary>
    internal enum EutranBand : int
    {
        /// <summary>
        /// Band N sits at bit N minus 1, so EutranBand7 = 1 &lt;&lt; 6 = 64 and a mask of 65 means
        /// bands 1 and 7.
        /// </summary>
        EutranBand1 = (1 << 0),
        EutranBand2 = (1 << 1),
        EutranBand3 = (1 << 2),
        EutranBand4 = (1 << 3),
        EutranBand5 = (1 << 4),
        EutranBand6 = (1 << 5),
        EutranBand7 = (1 << 6),
        EutranBand8 = (1 << 7),
        EutranBand9 = (1 << 8),
        EutranBand10 = (1 << 9),
        EutranBand11 = (1 << 10),
        EutranBand12 = (1 << 11),
        EutranBand13 = (1 << 12),
        EutranBand14 = (1 << 13),
        EutranBand15 = (1 << 14),
        EutranBand16 = (1 << 15),
        EutranBand17 = (1 << 16),
        EutranBand18 = (1 << 17),
        EutranBand19 = (1 << 18),
        EutranBand20 = (1 << 19),
        EutranBand21 = (1 << 20),
        EutranBand22 = (1 << 21),
        EutranBand23 = (1 << 22),
        EutranBand24 = (1 << 23),
        EutranBand25 = (1 << 24),
        EutranBand26 = (1 << 25),
        EutranBand27 = (1 << 26),
        EutranBand28 = (1 << 27),
        EutranBand29 = (1 << 28),
        EutranBand30 = (1 << 29),
        EutranBand31 = (1 << 30),
        /// <summary>
        /// With an int base type, 1 &lt;&lt; 31 is int.MinValue (-2147483648), which reads as
        /// 0x80000000 once converted to an unsigned value. The enum has no Flags attribute, so
        /// ToString on a combined mask prints the number rather than band names.
        /// </summary>
        EutranBand32 = (1 << 31)
    }

    /// <summary>
    /// <para>An enumeration containing GSM bands.</para> 
    /// <para>Used to notify the product's GMS bands during runtime and device capabilities querying.</para>
    /// </summary>
    [SuppressMessage( "Microsoft.Performance", "CA1815:OverrideEqualsAndOperatorEqualsOnValueTypes" )]
    [SuppressMessage( "Nokia.Performance", "N1000:SuppressAllWarningsForStructure" )]
    [Flags]
    public enum GsmBands
    {
        /// <summary>
        /// 850 band.
        /// </summary>
        Gsm850 = 1,
        /// <summary>
        /// 900 band.
        /// </summary>
        Gsm900 = 1 << 1,
        /// <summary>
        /// 1800 band.
        /// </summary>
        Gsm1800 = 1 << 2,
        /// <summary>
        /// 1900 band.
        /// </summary>
        Gsm1900 = 1 << 3,
        /// <summary>
        /// EDGE 850 band.
        /// </summary>
        Gsm850Edge = Gsm850 | 1 << 3,
        /// <summary>
        /// EDGE 900 band.
        /// </summary>
        Gsm900Edge = Gsm900 | 1 << 3,
        /// <summary>
        /// EDGE 1800 band.
        /// </summary>
        Gsm1800Edge = 11,
        /// <summary>
        /// EDGE 1900 band.
        /// </summary>
        Gsm1900Edge = 12
    }

    #region Filtering enums and structs

    /// <summary>
    /// Macro helper.
    /// </summary>
    internal enum FilterCommands : int
    {
        /// <summary>
        /// Every command carries the 0x10000000 bit, and Empty is that bit alone. The comparison
        /// kinds use the low bits 1, 2, 4, 8 and 16, while the structural kinds use separate bits
        /// from 0x020 up to 0x1000. This lets them be OR-ed, for example Not | Equal = 0x10000102.
        /// </summary>
        Empty = 0x10000000,
        Index = 0x10000000 | 0x000 | 1,
        Equal = 0x10000000 | 0x000 | 2,
        Less = 0x10000000 | 0x000 | 4,
        Greater = 0x10000000 | 0x000 | 8,
        Between = 0x10000000 | 0x000 | 16,
        /// <summary>
        /// Array's 0x020 is the next bit above Between's 16 (0x010), so no command shares a bit
        /// with another.
        /// </summary>
        Array = 0x10000000 | 0x020,
        List = 0x10000000 | 0x040,
        Not = 0x10000000 | 0x100,
        And = 0x10000000 | 0x200,
        Or = 0x10000000 | 0x400,
        LogAnd = 0x10000000 | 0x800,
        LogOr = 0x10000000 | 0x1000
    }

    #endregion

    /// <summary>
    /// Reads product information from the device.
    /// </summary>
    public interface IProductInfo : IInitializable, IReleasable, Quasar.ProductInformation.IProductInfo
    {
        /// <summary>
        /// The methods that return string give no typed parsing, so any formatting or conversion of
        /// identifiers and versions is left to the caller.
        /// </summary>
        string ReadRpc0();
        string ReadTypeDesignator();
        string ReadProductType();
        string ReadProductName();
        string ReadPsn();
        string ReadLongPsn();
        string ReadProductCode();
        string ReadModuleCode();
        string ReadBasicProductCode();
        string ReadSnDefaultType();
        string ReadFlashCode();
        string ReadAtoInfo();
        string ReadImei();
        string ReadImei2();
        string ReadImeiSpareToNet();
        string ReadImeiSvToNet();
        string ReadImei2SpareToNet();
        string ReadImei2SvToNet();
        string ReadOrderNumber();
        string ReadMcuswVersion();
        string ReadHwVersion();
        string ReadDspVersion();
        string ReadRficVersion();
        string ReadLcdVersion();
        string ReadRofsFotaidVersion();
        string ReadContentPackVersion();
        string ReadWlanVersion();
        string ReadGpsVersion();
        string ReadChargerDetVersion();
        string ReadContentFotaidVersion();
        string ReadSwVersion();
        string ReadEmAsicVersion();
        string ReadMcuswFotaidVersion();
        string ReadProximitySensorIdVersion();
        DetailedBatteryInfo ReadDetailedBatteryInfo();
        ProductSpecificData ReadProductSpecificData();
        string ReadWlanMacAddress();
        string ReadBluetoothMacAddress();
        ResetReasonType ReadResetReason();
        /// <summary>
        /// GSM bands come back as a collection of separate GsmBands values rather than as one
        /// combined flags value.
        /// </summary>
        ReadOnlyCollection<GsmBands> ReadGsmBands();
        ReadOnlyCollection<WcdmaBand> ReadWcdmaBands();
        SimStatus ReadSimStatus();
        string ReadImsi();
        /// <summary>
        /// Lifetime information is returned as a single uint, with no InfoLifetimeTarget argument.
        /// </summary>
        uint ReadLifetimeInfo();
        string ReadPublicId();

        /// <summary>
        /// Returns the Service Tag data for the given challenge data.
        /// </summary>
        /// <param name="challengeData">The challenge data.</param>
        /// <returns>The service tag data if ok, null on error.</returns>
        ReadOnlyCollection<byte> ReadServiceTag( ReadOnlyCollection<byte> challengeData );

        /// <summary>
        /// Reads product sim slots information.
        /// </summary>
        /// <returns>The number of product SIM slots.</returns>
        int ReadSimSlotsNumber();

        /// <summary>
        /// Reads product manufacturer information.
        /// </summary>
        /// <returns>Product manufacturer.</returns>
        string ReadManufacturer();

        /// <summary>
        /// Reads product category information.
        /// </summary>
        /// <returns>String containing product category.</returns>
        string ReadProductCategory();

        /// <summary>
        /// Gets information about ISI server version.
        /// </summary>
        /// <returns>Current ISI server version.</returns>
        IsiServerVersion ReadIsiInfoServerVersion();
    }
}
