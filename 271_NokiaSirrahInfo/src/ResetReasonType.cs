/*
 * Numbers device reset reasons contiguously from 1 to 38 with no zero member. As a result,
 * default(ResetReasonType) and any integer outside 1 to 38 have no name, and ToString on them
 * gives just the number.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    public enum ResetReasonType : int
    {
        /// <summary>
        /// ReasonUnknown is 1, not 0; check Enum.IsDefined before relying on a raw integer cast to
        /// this type.
        /// </summary>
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
        /// <summary>
        /// ReasonUserReset, 38, is the highest value.
        /// </summary>
        ReasonUserReset = 38
    }
}
