/*
 * Supplies the reader's default factory, which builds an ISirrahInfo from the ISI connectivity
 * that the given ISirrahIsi exposes.
 */
namespace Nokia.CareSuite.PlugIns.ProductInformation.Helpers
{
    internal class SirrahComponentsFactory : ISirrahComponentsFactory
    {
        #region ISirrahComponentsFactory Members

        public Nokia.Sirrah.Info.ISirrahInfo CreateProductInformationComponent(ProductAdaptation.ISirrahIsi sirrah)
        {
            return Nokia.Sirrah.Info.SirrahInfo.CreateInstance(sirrah.GetIsiConnectivity());
        }

        #endregion
    }
}
