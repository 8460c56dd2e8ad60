using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Label.Label;
using Nokia.Pelravik.Ncsd;

namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    /// <summary>
    /// Creates the product information components of a Pelravik phone, in NCSD mode and in label mode.
    /// </summary>
    internal interface IPelravikComponentsFactory
    {
        IPelravikNcsd CreateProductInformationComponentInNcsd(IPelravikConnection pelravikConnection);

        IPelravikLabel CreateProductInformationComponentInLabel(IPelravikConnection pelravikConnection);
    }
}
