/*
 * Actions that the refurbish dialog model asks the user for.
 */
namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    internal enum RefurbishActionRequest
    {
        ReconnectTheDevice
    }
}
