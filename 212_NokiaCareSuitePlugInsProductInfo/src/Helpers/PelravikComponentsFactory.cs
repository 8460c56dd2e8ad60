/*
 * Builds product information components bound to a caller-supplied connection. One method creates
 * the Ncsd-side component and the other creates the Label-side one, each through that type's
 * static CreateInstance.
 */
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Label.Label;
using Nokia.Pelravik.Ncsd;


namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    internal class PelravikComponentsFactory : IPelravikComponentsFactory
    {
        public IPelravikNcsd CreateProductInformationComponentInNcsd(IPelravikConnection pelravikConnection)
        {
            return PelravikNcsd.CreateInstance(pelravikConnection);
        }

        public IPelravikLabel CreateProductInformationComponentInLabel(IPelravikConnection pelravikConnection)
        {
            return PelravikLabel.CreateInstance(pelravikConnection);
        }
    }
}
