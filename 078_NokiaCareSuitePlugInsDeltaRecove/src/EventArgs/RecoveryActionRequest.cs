/*
 * Lists the actions a recovery can request, and reconnecting the device is the only one.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery.EventArgs
{
    public enum RecoveryActionRequest
    {
        ReconnectTheDevice
    }
}
