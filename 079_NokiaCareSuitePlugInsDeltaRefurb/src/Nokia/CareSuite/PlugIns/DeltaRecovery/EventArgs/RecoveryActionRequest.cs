/*
 * Lists actions a recovery process can request from the user; reconnecting the device is its only
 * member.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRecovery.EventArgs
{
    public enum RecoveryActionRequest
    {
        ReconnectTheDevice = 0
    }
}
