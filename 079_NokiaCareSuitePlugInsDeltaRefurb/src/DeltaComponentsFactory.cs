/*
 * Implements IDeltaComponentsFactory by building Delta library objects over a given connection:
 * product information readers, an emergency download instance and a Gemini security object.
 * ReportDataProvider uses CreateDeltaInfo and CreateDeltaGeminiSecurity through this interface.
 */
using System;
using Nokia.Delta;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Gemini.EmergencyDownload;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.ProductInformation;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    internal class DeltaComponentsFactory:IDeltaComponentsFactory
    {
        public IProductInformation CreateDeltaIsiConnectivity(Connection connection)
        {
            return ProductInformation.CreateInstance(connection);
        }

        public IEmergencyDownload CreateDeltaFlash()
        {
            return EmergencyDownload.CreateInstance();
        }

        public IProductInformation CreateDeltaInfo(Connection deltaIsiConnectivity)
        {
            return new ProductInformation(deltaIsiConnectivity);
        }

        /// <summary>
        /// The security object is returned through the out parameter, and the returned IDisposable
        /// has an empty dispose action, so a caller's using block around it releases nothing.
        /// </summary>
        public IDisposable CreateDeltaGeminiSecurity(Nokia.Delta.Connectivity.Connection connectivity, out Security security)
        {
            security=Security.CreateInstance(connectivity, null);
            return new Generic.Primitives.Disposable(() => {});
        }
    }
}
