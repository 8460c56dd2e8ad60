using System;
using System.ComponentModel.Composition;
using System.Linq;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.Delta.Diagnostics;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.ProductInformation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// Delta product information reader
    /// </summary>
    [PlugIn()]
    [Feature("Product Information Reader", typeof(Resources), "Reader_DisplayName", "Feature_Icon")]
    public sealed class DeltaProductInformationReader : IProductInformationReader
    {
        /// <summary>
        /// delta
        /// </summary>
        private readonly IDeltaIsi delta;
        /// <summary>
        /// delta components factory
        /// </summary>
        private readonly IDeltaComponentsFactory deltaComponentsFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductInformationReader" /> class.
        /// </summary>
        /// <param name="delta">The delta.</param>
        [ImportingConstructor]
        [System.CLSCompliant(false)]
        public DeltaProductInformationReader(IDeltaIsi delta) :
            this(delta, new DeltaComponentsFactory())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DeltaProductInformationReader"/> class.
        /// </summary>
        /// <param name="delta">The delta.</param>
        /// <param name="deltaComponentsFactory">The delta components factory.</param>
        internal DeltaProductInformationReader(IDeltaIsi delta, IDeltaComponentsFactory deltaComponentsFactory)
        {
            // Both dependencies are checked here so that a missing one fails at construction
            // rather than on the first read.
            if (delta == null) throw new ArgumentNullException("delta");
            if (deltaComponentsFactory == null) throw new ArgumentNullException("deltaComponentsFactory");

            this.delta = delta;
            this.deltaComponentsFactory = deltaComponentsFactory;
        }

        /// <summary>
        /// Gets the type of the product.
        /// </summary>
        /// <returns>
        /// The type of the product
        /// </returns>
        public string GetProductType()
        {
            // Every read follows one pattern: a ProductInformationException passes through
            // unchanged, and any other failure is traced and wrapped, so callers only ever see
            // ProductInformationException.
            try
            {
                // A fresh InfoReader is opened per call and disposed straight after, so each read
                // sets up and releases its own connectivity provider.
                using (InfoReader reader = new InfoReader(delta, deltaComponentsFactory))
                {
                    return reader.Target.ReadTypeDesignator();
                }
            }
            catch (ProductInformationException)
            {
                // Rethrown as is, so the "Product not connected." message from InfoReader is not
                // wrapped a second time.
                throw;
            }
            catch (Exception ex)
            {
                Tracer<DeltaProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading product type failed.", ex);
            }
        }

        /// <summary>
        /// Gets the product code.
        /// </summary>
        /// <returns> The product code </returns>
        /// <exception cref="ProductInformationException">Product not connected.</exception>
        public string GetProductCode()
        {
            try
            {
                using (InfoReader reader = new InfoReader(delta, deltaComponentsFactory))
                {
                    return reader.Target.ReadProductCode();
                }
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Tracer<DeltaProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading product code failed.", ex);
            }
        }

        /// <summary>
        /// Gets the software version.
        /// </summary>
        /// <returns>
        /// The software version
        /// </returns>
        public string GetSoftwareVersion()
        {
            try
            {
                using (InfoReader reader = new InfoReader(delta, deltaComponentsFactory))
                {
                    // The parsed version, not the raw one, is returned; the comparer below strips
                    // text between '!' marks and splits on non-digits.
                    return reader.Target.ReadParsedSwVersion();
                }
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Tracer<DeltaProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading software version failed.", ex);
            }
        }
        
        /// <summary>
        /// Gets the IMEI.
        /// </summary>
        /// <returns>The IMEI.</returns>
        public string GetImei()
        {
            try
            {
                using (InfoReader reader = new InfoReader(delta, deltaComponentsFactory))
                {
                    // The IMEI is read through the security component rather than the product
                    // information component, but it still needs the same initialized reader.
                    return reader.IMEI;
                }
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception ex)
            {
                Tracer<DeltaProductInformationReader>.WriteWarning(ex);
                throw new ProductInformationException("Reading imei failed.", ex);
            }
        }

        /// <summary>
        /// Helper class for reading product information
        /// </summary>
        /// <remarks>
        /// Since Delta requires some initialization before reading the calls reading product information
        /// are collected in to this class.
        /// </remarks>
        private class InfoReader : IDisposable
        {
            /// <summary>
            /// product info provider
            /// </summary>
            private readonly ConnectivityProvider provider;
            /// <summary>
            /// delta product info
            /// </summary>
            private readonly Delta.ProductInformation.ProductInformation deltaInfo;
            /// <summary>
            /// security object
            /// </summary>
            private readonly Security security;
            
            /// <summary>
            /// Initializes a new instance of the <see cref="InfoReader"/> class.
            /// </summary>
            /// <param name="deltaIsi">The delta isi.</param>
            /// <param name="factory">delta components factory</param>
            /// <exception cref="ProductInformationException">Product not connected.</exception>
            public InfoReader(IDeltaIsi deltaIsi, IDeltaComponentsFactory factory)
            {
                // Reading is refused unless the product is both connected and ready; either
                // condition alone is not enough.
                if (!deltaIsi.IsProductConnected || !deltaIsi.IsReady)
                {
                    throw new ProductInformationException("Product not connected.");
                }

                // Order matters: the provider must exist before the component and security object
                // are built on its connection, and each is initialized before any read.
                provider = deltaIsi.GetIsiConnectivity();
                try
                {
                    deltaInfo = factory.CreateProductInformationComponent(provider);
                    deltaInfo.Initialize();
                    // The security object is created on the same connection as the product information
                    // component.
                    security = Security.CreateInstance(provider.Connection, null);
                    security.Initialize();
                }
                catch
                {
                    provider.Dispose();
                    throw;
                }
            }

            /// <summary>
            /// Gets the delta.
            /// </summary>
            /// <value>The delta.</value>
            public Delta.ProductInformation.ProductInformation Target
            {
                get { return deltaInfo; }
            }
            
            /// <summary>
            /// Gets the IMEI.
            /// </summary>
            public string IMEI
            {
                get 
                {
                    // read raw imei from phone
                    var lists = security.ReadImei().ToList();
                    // convert to string
                    return lists[0].Select(e => new string(e.ToString("X2").Reverse().ToArray()).Replace("A", string.Empty)).Aggregate((a, b) => a + b);
                }
            }

            /// <summary>
            /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
            /// </summary>
            /// <filterpriority>2</filterpriority>
            public void Dispose()
            {
                // Only the provider is disposed; the component and security object are built on
                // its connection.
                provider.Dispose();
            }
        }
    }
}
