/*
 * Integer identifiers for three servers: call, SIM and phone info.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum ServerType : int
    {
        PnCall = 1,
        PnSim = 9,
        PnPhoneInfo = 27
    }
}
