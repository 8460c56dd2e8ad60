/*
 * Response status codes; Ok is 0, so an unassigned ResponseStatus reads as Ok.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum ResponseStatus : int
    {
        Ok = 0,
        Fail = 1,
        NoNumber = 2,
        NotSupported = 3
    }
}
