/*
 * Routes refurbish requests to product-specific implementations. Adaptations register under their
 * type name. Each lookup reads the connection's product type and asks the features configuration
 * whether that product is supported and which adaptation serves it, then delegates to the
 * registered implementation. The class implements IMultiRefurbish itself, so callers can use it
 * wherever a single adaptation is expected.
 */
using System;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    public class MultiRefurbishContainer : IMultiRefurbish
    {
        #region Fields

        private readonly Dictionary<string, IMultiRefurbish> refurbishes;
        private readonly IApplicationFeaturesConfiguration productConfiguration;

        #endregion

        #region Constructors

        public MultiRefurbishContainer(IApplicationFeaturesConfiguration productConfiguration)
        {
            this.productConfiguration = productConfiguration;
            // Keys compare ignoring case, so an adaptation registered as "abc" matches a support
            // entry naming "ABC".
            refurbishes = new Dictionary<string, IMultiRefurbish>(4, StringComparer.OrdinalIgnoreCase);
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// A second registration for the same adaptation type replaces the first.
        /// </summary>
        public void AddSupport(IProductAdaptation adaptation, IMultiRefurbish multiRefurbish)
        {
            refurbishes[adaptation.AdaptationType] = multiRefurbish;
        }

        public IRefurbish GetRefurbish(IConnection connection)
        {
            IMultiRefurbish multiRefurbish = GetMultiRefurbishAdaptation(connection);
            if (multiRefurbish != null)
            {
                return multiRefurbish.GetRefurbish(connection);
            }
            return null;
        }

        public IProductInfoReader GetProductInfoReader(IConnection connection)
        {
            IMultiRefurbish multiRefurbish = GetMultiRefurbishAdaptation(connection);
            if (multiRefurbish != null)
            {
                return multiRefurbish.GetProductInfoReader(connection);
            }
            return null;
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Returns null when the product type is empty, the product is unsupported, or no
        /// adaptation is registered under its name. Both public methods pass that null on to their
        /// callers.
        /// </summary>
        private IMultiRefurbish GetMultiRefurbishAdaptation(IConnection connection)
        {
            string productType = connection.ProductType;
            if (string.IsNullOrEmpty(productType))
            {
                return null;
            }
            IProductSupportInfo support = productConfiguration.GetProductSupport(productType);
            if (support.IsProductSupported && refurbishes.ContainsKey(support.ProductAdaptationName))
            {
                return refurbishes[support.ProductAdaptationName];
            }
            return null;
        }
        #endregion
    }
}
