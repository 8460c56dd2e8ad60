/*
 * Implements IPelravikFactory by passing each given connection to a static CreateInstance method
 * and returning that result: NCSD and label objects from a Pelravik connection, and a CHI
 * information object from a CHI connection. The factory holds no state between calls.
 */
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Information;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Label.Label;
using Nokia.Pelravik.Ncsd;

namespace Nokia.CareSuite.PlugIns.PelravikProductInfo
{
    internal class PelravikFactory:IPelravikFactory
    {

        #region IPelravikFactory implementation

        public IPelravikNcsd CreateMurzumNcsdInformation(IPelravikConnection pelravikConnection)
        {
            return PelravikNcsd.CreateInstance(pelravikConnection);
        }

        public IPelravikLabel CreateMurzumLabelInformation(IPelravikConnection pelravikConnection)
        {
            return PelravikLabel.CreateInstance(pelravikConnection);
        }

        /// <summary>
        /// Unlike the other two methods, this one takes an IChiConnection, so a caller needs both
        /// connection kinds to use every method here.
        /// </summary>
        public IChiInformation CreateMurzumChiTestInformation(IChiConnection chiConnection)
        {
            return ChiInformation.CreateInstance(chiConnection);
        }

        #endregion
    }
}
