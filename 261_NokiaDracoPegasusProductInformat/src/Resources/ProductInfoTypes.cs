/*
 * The data types that IProductInfo returns for battery, product-specific data, reset reason, SIM
 * status and ISI server version. The enums carry the PN_INFO/PN_SIM values of the ISI servers.
 */
namespace Nokia.Draco.Pegasus.ProductInformation.Resources
{
    /// <summary>
    /// Detailed battery information of the product.
    /// </summary>
    public sealed class DetailedBatteryInfo
    {
    }

    /// <summary>
    /// Product specific data of the product.
    /// </summary>
    public sealed class ProductSpecificData
    {
        /// <summary>Gets or sets the self test status.</summary>
        public string SelfTestStatus { get; set; }

        /// <summary>Gets or sets the project.</summary>
        public string Project { get; set; }

        /// <summary>Gets or sets the customer.</summary>
        public string Customer { get; set; }

        /// <summary>Gets or sets the CS type.</summary>
        public string CsType { get; set; }

        /// <summary>Gets or sets the revision level.</summary>
        public string RevisionLevel { get; set; }
    }

    /// <summary>
    /// Version of an ISI server.
    /// </summary>
    public sealed class IsiServerVersion
    {
    }

    /// <summary>
    /// Reason of the last reset of the product.
    /// </summary>
    public enum ResetReasonType : int
    {
        ReasonUnknown = 1,
        ReasonPowerOffChargerConnected = 2,
        ReasonPowerOffKeyPressed = 3,
        ReasonSwResetRequested = 4,
        ReasonIntError = 5,
        ReasonStackOverflow = 6,
        ReasonWdResetRequested = 7,
        ReasonDivByZero = 8,
        ReasonDspNoResponseError = 9,
        ReasonDspError = 10,
        ReasonDspInvalidMsgError = 11,
        ReasonProductionReset = 12,
        ReasonAssertionFailed = 13,
        ReasonUndefinedInstruction = 14,
        ReasonIoAbort = 15,
        ReasonNullAccess = 16,
        ReasonAddressError = 17,
        ReasonAlignmentError = 18,
        ReasonFlashWriteProtection = 19,
        ReasonCbusError = 20,
        ReasonPowerOffRtc = 21,
        ReasonOsFatalHandler = 22,
        ReasonFlashBlockOverflow = 23,
        ReasonDspStartupFailed = 24,
        ReasonAsicWdReset = 25,
        ReasonEpocReset = 26,
        ReasonAdspNoResponseError = 27,
        ReasonAdspError = 28,
        ReasonAdspInvalidMsgError = 29,
        ReasonAdspStartupFailed = 30,
        ReasonAbortEbusc = 31,
        ReasonAbortPrefetch = 32,
        ReasonAbortData = 33,
        ReasonUnhandledAbort = 34,
        ReasonSisaExit = 35,
        ReasonOsWarningHandler = 36,
        ReasonSecureViolation = 37,
        ReasonUserReset = 38
    }

    /// <summary>
    /// Status of the SIM card.
    /// </summary>
    public enum SimStatus : int
    {
        Ok = 1,
        SimDisconnected = 6,
        NotOk = 28,
        DataNotAvailable = 36,
        SimNotInitialized = 75,
        NoService = 250,
        NotReady = 251,
        ServerError = 252
    }
}
