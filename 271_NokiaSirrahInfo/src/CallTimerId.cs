/*
 * Numbers call-timer selectors sequentially from 0 to 6, unlike the single-bit values of
 * CallTimers.
 */
using System;
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum CallTimerId : int
    {
        Last = 0,
        Active = 1,
        Received = 2,
        Dialled = 3,
        All = 4,
        Life = 5,
        Single = 6
    }
}
