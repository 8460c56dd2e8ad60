/*
 * Names five call timers as single bits, so they can be OR-combined; all five together give 31.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum CallTimers : int
    {
        LastActive = 1,
        Received = 2,
        Dialled = 4,
        All = 8,
        Life = 16
    }
}
