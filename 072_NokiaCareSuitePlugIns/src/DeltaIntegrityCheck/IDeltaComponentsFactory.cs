using System;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Gemini.EmergencyDownload;
using Nokia.Delta.ProductInformation;
using Nokia.Delta.Gemini.Security;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    /// <summary>
    /// Factory which provides all delta components used in the plugin.
    /// </summary>
    [CLSCompliant(false)]
    public interface IDeltaComponentsFactory
    {
        /// <summary>
        /// Creates a <see cref="ProductInformation"/> instance.
        /// </summary>
        /// <returns>Return a new <see cref="ProductInformation"/> instance.</returns>
        [CLSCompliant(false)]
        IProductInformation CreateDeltaIsiConnectivity(Connection connection);

        /// <summary>
        ///  Creates a <see cref="EmergencyDownload"/> instance.
        /// </summary>
        /// <returns>Return a new <see cref="EmergencyDownload"/> instance.</returns>
        [CLSCompliant(false)]
        IEmergencyDownload CreateDeltaFlash();

        ///<summary>
        /// Creates delta product information.
        /// </summary>
        /// <returns>New delta product information.</returns>
        [CLSCompliant(false)]
        IProductInformation CreateDeltaInfo(Connection deltaIsiConnectivity);

        /// <summary>
        /// Creates delta Security component
        /// </summary>
        /// <returns>New delta Security component</returns>
        IDisposable CreateDeltaGeminiSecurity(Connection connectivity, out Security security);
    }
}
