/*
 * Defines the requests a product code change can raise for user action.
 */
namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.EventArgs
{
    public enum ProductCodeChangeActionRequest
    {
        ReconnectTheDevice
    }
}
