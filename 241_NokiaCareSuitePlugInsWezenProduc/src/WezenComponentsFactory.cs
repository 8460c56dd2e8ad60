/*
 * Builds product-information components over a Wezen connection. The Try variant first checks that
 * a product is connected and the Wezen is ready, and reports false instead of creating a component
 * otherwise.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Product.Information;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    internal class WezenComponentsFactory : IWezenComponentsFactory
    {
        public IWezenInformation CreateProductInformationComponent(IWezenConnection wezenConnection)
        {
            return WezenInformation.CreateInstance(wezenConnection);
        }

        public bool TryCreateProductInformationComponent(IWezen wezen, out IWezenInformation wezenInformation)
        {
            if (wezen == null)
            {
                throw new ArgumentNullException("wezen");
            }

            // If either flag is false, the out value is set to null and the method returns false,
            // so only a connected, ready Wezen gets a component.
            if (wezen.IsProductConnected == false || wezen.IsReady == false)
            {
                wezenInformation = null;
                return false;
            }

            wezenInformation = WezenInformation.CreateInstance(wezen.GetConnection());
            return true;
        }
    }
}
