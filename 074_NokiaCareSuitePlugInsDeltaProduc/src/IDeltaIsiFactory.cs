/*
 * Seam of the Delta product info state for creating the Delta libraries on a connection
 * (DeltaIsiFactory implements it; tests give their own).
 */
using System;
using Nokia.Delta.Gemini.Security;

namespace Nokia.CareSuite.PlugIns.DeltaProductInfo
{
    // This interface enables factory injection
    internal interface IDeltaIsiFactory
    {
        Delta.ProductInformation.IProductInformation CreateDeltaIsiInformation(Delta.Connectivity.Connection deltaIsiConnectivity);

        IDisposable CreateDeltaGeminiSecurity(Delta.Connectivity.Connection connectivity, out Security security);
    }
}
