using System;
using Nokia.Delta.Connectivity;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.ProductInformation;

namespace Nokia.CareSuite.PlugIns.DeltaTypeLabelPrint
{
    /// <summary>
    /// Interface to encapsulate creation of Delta types. It is used to abstract and to simplify code testing.
    /// </summary>
    [System.CLSCompliant(false)]
    public interface IDeltaComponentsFactory
    {
        /// <summary>
        /// Creates the product information component over an existing Delta connection; kept behind
        /// this interface so tests can substitute it.
        /// </summary>
        ProductInformation CreateProductInformationComponent(Connection deltaConnection);

        /// <summary>
        /// Returns a disposable that the caller must dispose to release the security object handed
        /// back through the out parameter.
        /// </summary>
        IDisposable CreateDeltaGeminiSecurity(Connection connectivity, out Security security);
    }
}
