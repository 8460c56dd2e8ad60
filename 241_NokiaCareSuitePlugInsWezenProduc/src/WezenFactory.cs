/*
 * Builds the information objects that product reads use: each call passes the given connection to
 * WezenInformation.CreateInstance and returns its result.
 */
using Nokia.Wezen.Product.Information;
using Nokia.Wezen.Connectivity;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    /// <summary>
    /// Implements IWezen based factory class.
    /// </summary>
    internal class WezenFactory : IWezenFactory
    {
        /// <summary>
        /// Used to create an instance of WezenInformation based on parameter.
        /// </summary>
        /// <param name="wezenConnection">The IWezenConnection used in WezenInformation.</param>
        /// <returns>Creates WezenInformation.</returns>
        public IWezenInformation CreateWezenInformation(IWezenConnection wezenConnection)
        {
            // The connection is passed through unchanged and unchecked.
            return WezenInformation.CreateInstance(wezenConnection);
        }
    }
}
