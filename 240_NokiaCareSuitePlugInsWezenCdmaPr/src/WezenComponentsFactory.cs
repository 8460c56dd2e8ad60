/*
 * Builds Wezen information and CDMA information components through their static CreateInstance
 * factories. The Create methods pass the given connection straight through. The Try methods first
 * check the product's state and open a connection only for a product that is both connected and
 * ready.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;

    using Nokia.Wezen.Connectivity;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Wezen.Product.CdmaInformation;
    using Nokia.Wezen.Product.Information;

    internal class WezenComponentsFactory : IWezenComponentsFactory
    {
        #region IWezenComponentsFactory Members

        public IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection)
        {
            return WezenInformation.CreateInstance(wezenConnection);
        }

        /// <summary>
        /// A null wezen throws. A product that is disconnected or not ready returns false with a
        /// null component, instead of calling GetConnection on it.
        /// </summary>
        public bool TryCreateProductInformationComponent(IWezen wezen, out IWezenInformation wezenInformation)
        {
            if (wezen == null)
            {
                throw new ArgumentNullException("wezen");
            }

            if (wezen.IsProductConnected == false || wezen.IsReady == false)
            {
                wezenInformation = null;
                return false;
            }

            wezenInformation = WezenInformation.CreateInstance(wezen.GetConnection());
            return true;
        }

        public IWezenCdmaInformation CreateCdmaInformationComponent(IWezenConnection wezenConnection)
        {
            return WezenCdmaInformation.CreateInstance(wezenConnection);
        }

        /// <summary>
        /// Uses the same state check and null handling as TryCreateProductInformationComponent, but
        /// builds a CDMA component.
        /// </summary>
        public bool TryCreateCdmaInformationComponent(IWezen wezen, out IWezenCdmaInformation wezenCdmaInformation)
        {
            if (wezen == null)
            {
                throw new ArgumentNullException("wezen");
            }

            if (wezen.IsProductConnected == false || wezen.IsReady == false)
            {
                wezenCdmaInformation = null;
                return false;
            }

            wezenCdmaInformation = WezenCdmaInformation.CreateInstance(wezen.GetConnection());
            return true;
        }

        #endregion
    }
}
