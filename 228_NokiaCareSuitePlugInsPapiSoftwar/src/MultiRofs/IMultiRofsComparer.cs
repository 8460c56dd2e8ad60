using System.Collections.Generic;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.MultiRofs
{
    /// <summary>
    /// Allows to check whether it is possible to perform a software reset using PAPI having
    /// product attached and a VPL with language pack resources.
    /// </summary>
    internal interface IMultiRofsComparer
    {
        /// <summary>
        /// Checks whether it is possible to perform a software reset.
        /// </summary>
        /// <param name="rofsFromProduct">Dictionary with ROFS numbers and versions from product</param>
        /// <param name="rofsFromVpl">Dictionary with ROFS numbers and versions from VPL</param>
        /// <returns>True if software reset is possible; false otherwise</returns>
        bool CanSoftwareReset(IDictionary<int, string> rofsFromProduct, IDictionary<int, string> rofsFromVpl);

        /// <summary>
        /// Reads ROFS versions from a given VPL.
        /// </summary>
        /// <param name="vplPath">Path to a VPL</param>
        /// <returns>Dictionary with ROFS numbers and versions form VPL</returns>
        IDictionary<int, string> ReadRofsVersionsFromVpl(string vplPath);

        /// <summary>
        /// Reads ROFS versions from a given product.
        /// </summary>
        /// <param name="product">Product from which ROFS versions have to be read</param>
        /// <returns>Dictionary with ROFS numbers and versions from product</returns>
        IDictionary<int, string> ReadRofsVersionsFromProduct(IProduct product);
    }
}
