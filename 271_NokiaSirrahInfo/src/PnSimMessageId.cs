/*
 * SIM message ids in request and response pairs, each response one above its request.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum PnSimMessageId : int
    {
        SimImsiReq = 29,
        SimImsiResp = 30,
        SimstatusReq = 192,
        SimstatusResp = 193
    }
}
