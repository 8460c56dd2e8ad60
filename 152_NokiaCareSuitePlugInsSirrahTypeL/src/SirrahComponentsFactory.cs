/*
 * Creates the product information component for a SIRRAH ISI connection by handing the connection
 * to SirrahInfo.CreateInstance.
 */
namespace Nokia.CareSuite.PlugIns.SirrahTypeLabelPrint
{
    using Nokia.Sirrah.Connectivity.Isi;
    using Nokia.Sirrah.Info;

    /// <summary>
    /// This class implements the ISirrahComponentsFactory interface.
    /// </summary>
    internal class SirrahComponentsFactory : ISirrahComponentsFactory
    {
        /// <inheritdoc />
        public ISirrahInfoIsi CreateProductInformationComponent(ISirrahIsiConnectivity sirrahConnection)
        {
            // Returns whatever SirrahInfo.CreateInstance yields for the connection, with no checks
            // of its own.
            return SirrahInfo.CreateInstance(sirrahConnection);
        }
    }
}
