using System.Windows.Forms;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Information;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Label.Label;
using NCSD = Nokia.Pelravik.Ncsd;
using LABEL = Nokia.Pelravik.Label.Label;

namespace Nokia.CareSuite.PlugIns.PelravikDualSIMProductInfo
{
    /// <summary>
    /// Single place that builds the phone-reading objects; each method only forwards its connection
    /// to the matching static CreateInstance and adds no caching, so every call yields whatever
    /// that factory returns.
    /// </summary>
    class PelravikFactory : IPelravikFactory
    {
        public NCSD.IPelravikNcsd CreateMurzumNcsdInformation(IPelravikConnection pelravikConnection)
        {
            return NCSD.PelravikNcsd.CreateInstance(pelravikConnection);
        }

        public LABEL.IPelravikLabel CreateMurzumLabelInformation(IPelravikConnection pelravikConnection)
        {
            return LABEL.PelravikLabel.CreateInstance(pelravikConnection);
        }

        /// <summary>
        /// Takes the test-mode connection rather than the Pelravik one, since test-mode product
        /// information is read over that separate link.
        /// </summary>
        public IChiInformation CreateMurzumChiTestInformation(IChiConnection chiConnection)
        {
            return ChiInformation.CreateInstance(chiConnection);
        }
    }
}
