using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Label.Label;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Information;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    class PelravikFactory : IPelravikFactory
    {
        /// <summary>
        /// CreateMurzumNcsdInformation
        /// </summary>
        /// <param name="pelravikConnection">pelravikConnection</param>
        /// <returns>an instance of PelravikNcsd class</returns>
        public IPelravikNcsd CreateMurzumNcsdInformation(IPelravikConnection pelravikConnection)
        {
            return PelravikNcsd.CreateInstance(pelravikConnection);
        }

        /// <summary>
        /// CreateMurzumLabelInformation
        /// </summary>
        /// <param name="pelravikConnection">pelravikConnection</param>
        /// <returns>an instance of PelravikLabel class</returns>
        public IPelravikLabel CreateMurzumLabelInformation(IPelravikConnection pelravikConnection)
        {
            return PelravikLabel.CreateInstance(pelravikConnection);
        }

        /// <summary>
        /// CreateMurzumChiTestInformation
        /// </summary>
        /// <param name="chiConnection">chiConnection</param>
        /// <returns>an instance of ChiInformation class</returns>
        public IChiInformation CreateMurzumChiTestInformation(IChiConnection chiConnection)
        {
            return ChiInformation.CreateInstance(chiConnection);
        }
    }
}
