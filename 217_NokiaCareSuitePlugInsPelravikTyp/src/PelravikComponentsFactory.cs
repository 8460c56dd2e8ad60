using Nokia.Pelravik.Connectivity;

namespace Nokia.CareSuite.PlugIns.PelravikTypeLabelPrint
{
    /// <summary>
    /// Creates the NCSD product information component on a connection.
    /// </summary>
    internal interface IPelravikComponentsFactory
    {
        Nokia.Pelravik.Ncsd.IPelravikNcsd CreateProductInformationComponent(IPelravikConnection pelravikConnection);
    }

    /// <summary>
    /// Creates the NCSD product information component of the Pelravik libraries.
    /// </summary>
    internal class PelravikComponentsFactory : IPelravikComponentsFactory
    {
        public Nokia.Pelravik.Ncsd.IPelravikNcsd CreateProductInformationComponent(IPelravikConnection pelravikConnection)
        {
            return Nokia.Pelravik.Ncsd.PelravikNcsd.CreateInstance(pelravikConnection);
        }
    }
}
