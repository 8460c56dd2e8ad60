/*
 * Builds the device components the integrity check talks to, so the model gets them through
 * IDeltaComponentsFactory instead of creating them itself; each call returns a new object bound to
 * the connection passed in.
 */
using System;
using Nokia.Delta.Gemini.EmergencyDownload;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.ProductInformation;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Common;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    internal class DeltaComponentsFactory : IDeltaComponentsFactory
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
        /// The security object is handed back through the out parameter, and the returned
        /// disposable has an empty action, so disposing it at the end of the caller's using block
        /// does nothing to that object.
        /// </summary>
        public IDisposable CreateDeltaGeminiSecurity(Connection connectivity, out Security security)
        {
            security= Security.CreateInstance(connectivity, null);
            return new Generic.Primitives.Disposable(() =>
                {
                });
        }

    }
}
