/*
 * Names the user actions that the refurbish model can ask the dialog for.
 */
namespace Nokia.CareSuite.PlugIns.WezenRefurbish
{
    internal enum RefurbishActionRequest
    {
        ModeChange,
        HoldVolumeUp
    }
}
