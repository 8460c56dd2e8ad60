using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    /// <summary>
    /// Interface for WezenInformation factory.
    /// </summary>
    internal interface IWezenFactory
    {
        /// <summary>
        /// Used to create an instance of WezenInformation based on parameter.
        /// </summary>
        /// <param name="wezenConnection">The IWezenConnection used in WezenInformation.</param>
        /// <returns>Creates WezenInformation.</returns>
        IWezenInformation CreateWezenInformation(IWezenConnection wezenConnection);
    }
}
