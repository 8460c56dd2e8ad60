/*
 * Requests that the recovery makes of the user. ReconnectTheDevice, the first, is what a request
 * without a kind (a prompt of its own text and image) carries.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRecovery.EventArgs
{
    public enum RecoveryActionRequest
    {
        ReconnectTheDevice,
        RemoveMemoryCard,
        NotSupportedProductCode
    }
}
