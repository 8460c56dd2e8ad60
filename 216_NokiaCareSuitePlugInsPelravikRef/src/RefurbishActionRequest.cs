/*
 * Lists the user actions the refurbish run can request partway through.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    internal enum RefurbishActionRequest
    {
        ModeChange,
        HoldVolumeUp,
        RemoveMemoryCard
    }
}
