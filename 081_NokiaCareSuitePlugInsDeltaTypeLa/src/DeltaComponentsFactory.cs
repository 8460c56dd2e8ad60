using System;
using Nokia.CareSuite.Generic.Primitives;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.ProductInformation;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    /// <summary>
    /// This class implements the IDeltaComponentsFactory interface.
    /// </summary>
    internal class DeltaComponentsFactory : IDeltaComponentsFactory
    {
        /// <inheritdoc />
        public ProductInformation CreateProductInformationComponent(Connection deltaConnection)
        {
            return new ProductInformation(deltaConnection);
        }

        /// <inheritdoc />
        public IDisposable CreateDeltaGeminiSecurity(Connection connectivity, out Security security)
        {
            security = Security.CreateInstance(connectivity);
            return new Disposable(() => { });
        }
    }
}
