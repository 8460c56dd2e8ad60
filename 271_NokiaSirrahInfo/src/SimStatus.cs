/*
 * SIM status codes, sparse and starting at 1, so zero has no named member.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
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
