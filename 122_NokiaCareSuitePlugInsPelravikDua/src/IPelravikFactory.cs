using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Information;
using Nokia.Pelravik.Connectivity;
using NCSD = Nokia.Pelravik.Ncsd;
using LABEL = Nokia.Pelravik.Label.Label;

namespace Nokia.CareSuite.PlugIns.PelravikDualSIMProductInfo
{
    /// <summary>
    /// Creates the objects that read the phone.
    /// </summary>
    internal interface IPelravikFactory
    {
        NCSD.IPelravikNcsd CreateMurzumNcsdInformation(IPelravikConnection pelravikConnection);

        LABEL.IPelravikLabel CreateMurzumLabelInformation(IPelravikConnection pelravikConnection);

        IChiInformation CreateMurzumChiTestInformation(IChiConnection chiConnection);
    }
}
