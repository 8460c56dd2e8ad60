/*
 * Reads the product type, product code, software version and IMEI from a connected device through
 * Gamma. Each public getter builds a new InfoReader. That reader checks that the product is
 * connected and ready, creates a ProductInformation component through the injected factory and
 * initializes it before the single read. A ProductInformationException passes through unchanged.
 * Any other failure is logged as a warning and wrapped in a ProductInformationException, so
 * callers see only that one type.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Gamma.Diagnostics;
using Nokia.Gamma.ProductInformation;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    /// <summary>
    /// This is a plugin that does the reading of the productInformation.
    /// </summary>
    [PlugIn]
    [Feature("Product Information Reader", typeof(Resources), "Reader_DisplayName", "Feature_Icon")]
    public sealed class GammaProductInformationReader : IProductInformationReader
    {
        /// <summary>
        /// Constructor. Hide default GammaInfo constructor, make one that takes Gamma as parameter and use it.
        /// </summary>
        /// <param name="gamma">Gamma object used for obtaining gammaInfo object</param>
        [ImportingConstructor]
        [CLSCompliant(false)]
        public GammaProductInformationReader(IGammaIsi gamma) : this(gamma, new GammaComponentsFactory())
        {
        }

        /// <summary>
        /// Constructor for internal usage (UTs)
        /// Full constructor
        /// </summary>
        /// <param name="gamma">Gamma object used for obtaining gammaInfo object</param>
        /// <param name="gammaComponentsFactory">Helper object used for creating Gamma components</param>
        internal GammaProductInformationReader(IGammaIsi gamma, IGammaComponentsFactory gammaComponentsFactory)
        {
            // Both dependencies are checked here, so a missing one fails at construction rather
            // than at the first read inside InfoReader.
            if (gamma == null)
            {
                throw new ArgumentNullException("gamma");
            }

            if (gammaComponentsFactory == null)
            {
                throw new ArgumentNullException("gammaComponentsFactory");
            }

            this.gamma = gamma;
            this.gammaComponentsFactory = gammaComponentsFactory;
        }

        public string GetProductType()
        {
            try
            {
                // A new reader per call means the connection state is checked again and the
                // component is initialized again each time; nothing is cached between calls.
                var reader = new InfoReader(gamma, gammaComponentsFactory);
                return reader.Target.ReadTypeDesignator();
            }
            catch (ProductInformationException)
            {
                // Rethrown as-is so that InfoReader's "Product not connected." message, or one
                // raised by the Gamma component, is not wrapped a second time.
                throw;
            }
            catch (Exception exception)
            {
                // Logged before wrapping; the original exception is kept as the inner exception.
                Tracer<GammaProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading product type failed.", exception);
            }
        }

        public string GetProductCode()
        {
            try
            {
                var reader = new InfoReader(gamma, gammaComponentsFactory);
                return reader.Target.ReadProductCode();
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Tracer<GammaProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading product code failed.", exception);
            }
        }

        public string GetSoftwareVersion()
        {
            try
            {
                var reader = new InfoReader(gamma, gammaComponentsFactory);
                return reader.Target.ReadParsedSwVersion();
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Tracer<GammaProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading software version failed.", exception);
            }
        }

        public string GetImei()
        {
            try
            {
                var reader = new InfoReader(gamma, gammaComponentsFactory);
                return reader.Target.ReadImei();
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Tracer<GammaProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading imei failed.", exception);
            }
        }

        #region Private

        /// <summary>
        /// Holds the precondition check and component setup shared by the four getters; the
        /// constructor does all the work and Target only exposes the result.
        /// </summary>
        private class InfoReader
        {
            private readonly Nokia.Gamma.ProductInformation.ProductInformation gammaInfo;
            public InfoReader(IGammaIsi gammaIsi, IGammaComponentsFactory factory)
            {
                // Both flags must be true, so a connected product that is not yet ready is treated
                // like a disconnected one; the getters rethrow this exception unwrapped.
                if (!gammaIsi.IsProductConnected || !gammaIsi.IsReady)
                {
                    throw new ProductInformationException("Product not connected.");
                }

                gammaInfo = factory.CreateProductInformationComponent(gammaIsi);
                // If Initialize throws, the InfoReader is never constructed, so Target can only be
                // reached after initialization succeeds.
                gammaInfo.Initialize();
            }

            public Nokia.Gamma.ProductInformation.ProductInformation Target
            {
                get
                {
                    return gammaInfo;
                }
            }
        }

        /// <summary>
        /// Set once in the constructor and passed to every new InfoReader.
        /// </summary>
        private readonly IGammaIsi gamma;
        private readonly IGammaComponentsFactory gammaComponentsFactory;

        #endregion
    }
}
