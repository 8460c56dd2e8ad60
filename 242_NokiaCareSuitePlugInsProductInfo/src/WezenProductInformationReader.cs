/*
 * Reads one identity value at a time from a connected phone. Each reader method first refuses with
 * a ProductInformationException unless the adaptation layer reports the product as both connected
 * and ready. It then asks the factory for a new component on the current connection, initializes
 * it, reads one value and releases the component in a finally block. Any failure inside that
 * sequence is traced as a warning and rethrown as a ProductInformationException that holds the
 * cause. Calls share only the two readonly fields.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [PlugIn]
    [Feature("Product Information Reader", typeof(Properties.Resources), "Reader_DisplayName", "Feature_Icon")]
    public sealed class WezenProductInformationReader : IProductInformationReader
    {
        private readonly Nokia.CareSuite.ProductAdaptation.IWezen wezen;
        private readonly IWezenComponentsFactory wezenComponentsFactory;

        /// <summary>
        /// Constructor used by composition; it supplies the default factory so components come from
        /// WezenInformation.CreateInstance.
        /// </summary>
        [CLSCompliant(false)]
        [ImportingConstructor]
        public WezenProductInformationReader(Nokia.CareSuite.ProductAdaptation.IWezen wezen)
            : this(wezen, new WezenComponentsFactory())
        {
        }

        /// <summary>
        /// Accepts any factory, so component creation can be replaced. A null for either argument
        /// throws ArgumentNullException before any field is set.
        /// </summary>
        internal WezenProductInformationReader(Nokia.CareSuite.ProductAdaptation.IWezen wezen, IWezenComponentsFactory wezenComponentsFactory)
        {
            if (wezen == null)
            {
                throw new ArgumentNullException("wezen");
            }

            if (wezenComponentsFactory == null)
            {
                throw new ArgumentNullException("wezenComponentsFactory");
            }

            this.wezen = wezen;
            this.wezenComponentsFactory = wezenComponentsFactory;
        }

        public string GetProductType()
        {
            // Both flags must be true, so a product that is connected but not yet ready is also
            // rejected. This check sits outside the try, so its message is not rewrapped as a read
            // failure.
            if (!wezen.IsProductConnected || !wezen.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                // A fresh component is made on every call and nothing is cached, so two reads open
                // and release two separate components.
                var informationComponent = wezenComponentsFactory.CreateProductInformationComponent(wezen.GetConnection());
                try
                {
                    // Initialize must come before the read; if either throws, the finally block
                    // still releases the component.
                    informationComponent.Initialize();
                    return informationComponent.GetTypeDesignator();
                }
                finally
                {
                    // Runs on success and failure alike. If Release throws after a successful
                    // read, the value is lost and that exception is wrapped by the catch below.
                    informationComponent.Release();
                }
            }
            catch (Exception exception)
            {
                // Because GetConnection and the factory call sit inside this try, their exceptions
                // are also traced and wrapped here.
                Tracer<WezenProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading product type failed.", exception);
            }
        }

        /// <summary>
        /// Same check, create, initialize, read and release sequence as GetProductType; only the
        /// value read and the failure message differ.
        /// </summary>
        public string GetProductCode()
        {
            if (!wezen.IsProductConnected || !wezen.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                var informationComponent = wezenComponentsFactory.CreateProductInformationComponent(wezen.GetConnection());
                try
                {
                    informationComponent.Initialize();
                    return informationComponent.GetProductCode();
                }
                finally
                {
                    informationComponent.Release();
                }
            }
            catch (Exception exception)
            {
                Tracer<WezenProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading product code failed.", exception);
            }
        }

        /// <summary>
        /// Follows the same sequence and reads the version through GetSwVersion.
        /// </summary>
        public string GetSoftwareVersion()
        {
            if (!wezen.IsProductConnected || !wezen.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                var informationComponent = wezenComponentsFactory.CreateProductInformationComponent(wezen.GetConnection());
                try
                {
                    informationComponent.Initialize();
                    return informationComponent.GetSwVersion();
                }
                finally
                {
                    informationComponent.Release();
                }
            }
            catch (Exception exception)
            {
                Tracer<WezenProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading software version failed.", exception);
            }
        }

        /// <summary>
        /// Same sequence again; a missing connection is reported with the shared not-connected
        /// message.
        /// </summary>
        public string GetImei()
        {
            if (!wezen.IsProductConnected || !wezen.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                var informationComponent = wezenComponentsFactory.CreateProductInformationComponent(wezen.GetConnection());
                try
                {
                    informationComponent.Initialize();
                    return informationComponent.GetImei();
                }
                finally
                {
                    informationComponent.Release();
                }
            }
            catch (Exception exception)
            {
                Tracer<WezenProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading imei failed.", exception);
            }
        }
    }
}
