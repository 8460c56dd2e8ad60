/*
 * Abstracts how the plug-in obtains its device components: a product-information object built from
 * a connection, an emergency-download object built from nothing, and a security object. Callers
 * get these from an implementation of this interface instead of constructing them directly.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    using Nokia.Delta.Connectivity;
    using Nokia.Delta.Gemini.EmergencyDownload;
    using Nokia.Delta.Gemini.Security;
    using Nokia.Delta.ProductInformation;
    using System;

    [System.CLSCompliant(false)]
    public interface IDeltaComponentsFactory
    {
        [System.CLSCompliant(false)]
        IProductInformation CreateDeltaIsiConnectivity(Connection connection);

        [System.CLSCompliant(false)]
        IEmergencyDownload CreateDeltaFlash();

        [System.CLSCompliant(false)]
        IProductInformation CreateDeltaInfo(Connection deltaIsiConnectivity);

        /// <summary>
        /// Gives two results from one call: an IDisposable as the return value and a Security
        /// instance through the out parameter.
        /// </summary>
        IDisposable CreateDeltaGeminiSecurity(Connection connectivity, out Security security);
    }
}
