/*
 * Assigns integer identifiers to the four call-timer subblock kinds.
 */
using Nokia.Fuse;

namespace Nokia.Sirrah.Info
{
    internal enum CallTimerSubblock : int
    {
        Timer = 23,
        VoipTimer = 41,
        SingleTimers = 50,
        SimId = 58
    }
}
