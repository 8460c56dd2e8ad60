/*
 * Lists phone-info message ids in request and response pairs; in every pair the response is the
 * request plus one, e.g. VersionReadReq 7 and VersionReadResp 8.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum PnInfoMessageId : int
    {
        /// <summary>
        /// SerialNumberReadReq is 0, so an unassigned field of this enum type reads as this value.
        /// </summary>
        SerialNumberReadReq = 0,
        SerialNumberReadResp = 1,
        VersionReadReq = 7,
        VersionReadResp = 8,
        VersionWriteReq = 9,
        VersionWriteResp = 10,
        ProdInfoReq = 11,
        ProdInfoResp = 12,
        ProdInfoWriteReq = 13,
        ProdInfoWriteResp = 14,
        ProductInfoReq = 21,
        ProductInfoResp = 22,
        BluetoothIdReadReq = 23,
        BluetoothIdReadResp = 24,
        WlanInfoReadReq = 35,
        WlanInfoReadResp = 36,
        ProductRatBandReadReq = 46,
        ProductRatBandReadResp = 47,
        ResetReasonReadReq = 52,
        ResetReasonReadResp = 53
    }
}
