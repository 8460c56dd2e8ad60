using System;
using System.CodeDom.Compiler;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Gemini.EmergencyDownload;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.ProductInformation;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.DeltaFactory
{
    /// <summary>
    /// Factory class for Delta components creation
    /// </summary>
    [CLSCompliant(false)]
    public interface IDeltaComponentsFactory
    {
        /// <summary>
        /// Creates IProductInformation object from Delta library with given connection
        /// </summary>
        /// <param name="connection">The Delta Connection</param>
        /// <returns>The IProductInformation instance</returns>
        [CLSCompliant(false)]
        IProductInformation CreateDeltaIsiConnectivity(Connection connection);

        /// <summary>
        /// Creates EmergencyDownload object from the Delta library.
        /// </summary>
        /// <returns>The EmergencyDownload instance.</returns>
        [CLSCompliant(false)]
        IEmergencyDownload CreateDeltaFlash();

        /// <summary>
        /// Creates IProductInformation object.
        /// </summary>
        /// <param name="deltaIsiConnectivity">The Delta Isi connection.</param>
        /// <returns>The IProductInformation instance.</returns>
        [CLSCompliant(false)]
        IProductInformation CreateDeltaInfo(Connection deltaIsiConnectivity);

        /// <summary>
        /// Creates DeltaGeminiSecurity object.
        /// </summary>
        /// <param name="connectivity">The Delta connection.</param>
        /// <param name="security">Security instance.</param>
        /// <returns>The IDispoable interface.</returns>
        IDisposable CreateDeltaGeminiSecurity(Connection connectivity, out Security security);
    }
}
