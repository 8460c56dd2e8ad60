namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.DeltaFactory
{
    using System;
    using Nokia.CareSuite.Generic.Primitives;
    using Nokia.Delta.Connectivity;
    using Nokia.Delta.Gemini.EmergencyDownload;
    using Nokia.Delta.Gemini.Security;
    using Nokia.Delta.ProductInformation;

    internal class DeltaComponentsFactory : IDeltaComponentsFactory
    {
        /// <summary>
        /// INTERNAL USE ONLY: Creates a new product information instance for the connection.
        /// </summary>
        /// <returns>An implementation of <see cref="IProductInformation"/>.</returns>
        public IProductInformation CreateDeltaIsiConnectivity(Connection connection)
        {
            return ProductInformation.CreateInstance(connection);
        }

        /// <summary>
        /// INTERNAL USE ONLY: Creates a new emergency download instance.
        /// </summary>
        /// <returns>An implementation of <see cref="IEmergencyDownload"/>.</returns>
        public IEmergencyDownload CreateDeltaFlash()
        {
            return EmergencyDownload.CreateInstance();
        }

        /// <summary>
        /// INTERNAL USE ONLY: Creates a new product information instance.
        /// </summary>
        /// <returns>An implementation of <see cref="IProductInformation"/>.</returns>
        public IProductInformation CreateDeltaInfo(Connection deltaIsiConnectivity)
        {
            return new ProductInformation(deltaIsiConnectivity);
        }

        public IDisposable CreateDeltaGeminiSecurity(Connection connectivity, out Security security)
        {
            security = Security.CreateInstance(connectivity);
            return new Disposable(() => { });
        }
    }
}
