using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// Pelravik CDMA ProductInfo Components Factory interface.
    /// </summary>
    internal interface IPelravikComponentsFactory
    {
        /// <summary>
        /// Tries to create ProductInformation component.
        /// </summary>
        /// <param name="pelravikNcsd">The pelravik ncsd.</param>
        /// <param name="pelravikInformation">The ProductInformation component create</param>
        /// <returns>
        /// True  - if the component is created.
        /// False - if the component is NOT created.
        /// </returns>
        bool TryCreateProductInformationComponent(IPelravikNcsd pelravikNcsd, out Pelravik.Ncsd.IPelravikNcsd pelravikInformation);

        /// <summary>
        /// Tries to create ProductInformation component.
        /// </summary>
        /// <param name="pelravikLabel">The pelravik label.</param>
        /// <param name="pelravikInformation">The ProductInformation component create</param>
        /// <returns>
        /// True  - if the component is created.
        /// False - if the component is NOT created.
        /// </returns>
        bool TryCreateProductInformationComponent(IPelravikLabel pelravikLabel, out Pelravik.Label.Label.IPelravikLabel pelravikInformation);

        /// <summary>
        /// Tries to create Chi Information component.
        /// </summary>
        /// <param name="chiTest">The CHI Test adapter.</param>
        /// <param name="chiInformation">The Information component to create.</param>
        /// <returns>
        /// True - if the component is created.
        /// False - if the component is NOT created.
        /// </returns>
        bool TryCreateProductInformationComponent(IChiTest chiTest, out Chi.Product.Information.IChiInformation chiInformation);
    }
}
