/*
 * Watcher states numbered from 1, so a default zero value matches none.
 */
namespace Nokia.CareSuite.PlugIns.DracoTouchDisplayTest
{
    public enum WatcherState
    {
        Started = 0x1,
        CancelRequested = 0x2,
        Stopped = 0x3,
    }
}
