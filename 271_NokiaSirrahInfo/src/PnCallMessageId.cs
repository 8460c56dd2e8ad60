/*
 * Call timer message ids; the response id is the request id plus one.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum PnCallMessageId : int
    {
        CallTimerReq = 43,
        CallTimerResp = 44
    }
}
