/*
 * Message ids of the PN_INFO requests and responses that SirrahInfo sends and checks.
 */
namespace Nokia.Sirrah.Info
{
    internal enum IsiMsgId : int
    {
        SerialNumberReadReq = 0x00,
        SerialNumberReadResp = 0x01,
        InfoReadReq = 0x07,
        InfoReadResp = 0x08,
        InfoWriteReq = 0x09,
        InfoWriteResp = 0x0A,
        ProductionInfoReadReq = 0x0B,
        ProductionInfoReadResp = 0x0C,
        ProductionInfoWriteReq = 0x0D,
        ProductionInfoWriteResp = 0x0E
    }
}
