/*
 * Exposes four reads from a connected phone as a plug-in: type designator, product code, software
 * version and IMEI. Each public read builds a fresh InfoReader. The InfoReader checks that the
 * product is connected and ready, asks the factory for an ISirrahInfo and initializes it, and then
 * one value is read from it. No info component is kept between calls, so every read pays for
 * creation and Initialize again. Failures leave only as ProductInformationException: ones already
 * of that type pass through unchanged, and any other exception is traced as a warning and wrapped
 * with a read-specific message.
 */
using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.RD.PlugIn.Attributes;
using Nokia.Sirrah.Diagnostics;
using Nokia.Sirrah.Info;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [PlugIn]
    [Feature(
        "Product Information Reader",
        typeof(Properties.Resources),
        "Reader_DisplayName",
        "Feature_Icon"
        )]
    public sealed class SirrahProductInformationReader : IProductInformationReader
    {
        /// <summary>
        /// Connection to the phone, checked for connection and readiness on every read.
        /// </summary>
        private readonly ISirrahIsi sirrah;
        /// <summary>
        /// Builds the info component; the internal constructor lets code in this assembly supply a
        /// different factory.
        /// </summary>
        private readonly ISirrahComponentsFactory sirrahComponentsFactory;

        /// <summary>
        /// The container calls this constructor, importing only the ISirrahIsi and pairing it with
        /// the default SirrahComponentsFactory.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "We want to attach to product file without further validations in this preissue release of CPI.")]
        [CLSCompliant(false)]
        [ImportingConstructor]
        public SirrahProductInformationReader(
            ISirrahIsi sirrah
            )
            : this(sirrah, new SirrahComponentsFactory())
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0",
            Justification = "We want to attach to product file without further validations in this preissue release of CPI.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1",
            Justification = "We want to attach to product file without further validations in this preissue release of CPI.")]
        internal SirrahProductInformationReader(
            ISirrahIsi sirrah,
            ISirrahComponentsFactory sirrahComponentsFactory
            )
        {
            // Both arguments are checked here, so a null passed to the importing constructor also
            // ends in ArgumentNullException.
            if (sirrah == null)
            {
                throw new ArgumentNullException("sirrah");
            }
            if (sirrahComponentsFactory == null)
            {
                throw new ArgumentNullException("sirrahComponentsFactory");
            }

            this.sirrah = sirrah;
            this.sirrahComponentsFactory = sirrahComponentsFactory;
        }

        public string GetProductType()
        {
            try
            {
                var infoReader = new InfoReader(this.sirrah, this.sirrahComponentsFactory);
                return infoReader.Target.ReadTypeDesignator();
            }
            catch (ProductInformationException)
            {
                // Rethrowing keeps the "Product not connected." error from InfoReader unwrapped,
                // so callers see it instead of a generic read failure.
                throw;
            }
            catch (Exception exception)
            {
                // Any other failure, such as one from Initialize or from the read itself, is
                // logged as a warning and wrapped, with the original kept as the inner exception.
                Tracer<SirrahProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading product type failed.", exception);
            }
        }

        public string GetProductCode()
        {
            try
            {
                var infoReader = new InfoReader(this.sirrah, this.sirrahComponentsFactory);
                return infoReader.Target.ReadProductCode();
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Tracer<SirrahProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading product code failed.", exception);
            }
        }

        public string GetSoftwareVersion()
        {
            try
            {
                var infoReader = new InfoReader(this.sirrah, this.sirrahComponentsFactory);
                return infoReader.Target.ReadSwVersion();
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Tracer<SirrahProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading software version failed.", exception);
            }
        }

        public string GetImei()
        {
            try
            {
                var infoReader = new InfoReader(sirrah, this.sirrahComponentsFactory);
                return infoReader.Target.ReadImei();
            }
            catch (ProductInformationException)
            {
                throw;
            }
            catch (Exception exception)
            {
                Tracer<SirrahProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException("Reading imei failed.", exception);
            }
        }

        /// <summary>
        /// Short-lived wrapper whose constructor does the connection check and the initialization,
        /// so Target is never handed out uninitialized.
        /// </summary>
        private class InfoReader
        {
            private readonly ISirrahInfo sirrahInfo;

            public InfoReader(ISirrahIsi sirrahIsi, ISirrahComponentsFactory factory)
            {
                // Either condition being false stops the read before the factory is used; for
                // example, a phone that is connected but not ready still gives "Product not
                // connected.".
                if (!sirrahIsi.IsProductConnected || !sirrahIsi.IsReady)
                {
                    throw new ProductInformationException("Product not connected.");
                }

                sirrahInfo = factory.CreateProductInformationComponent(sirrahIsi);
                // Must run before Target is used, because each public read calls a Read method
                // straight after construction.
                sirrahInfo.Initialize();
            }
            #region Properties

            public ISirrahInfo Target
            {
                get
                {
                    return sirrahInfo;
                }
            }

            #endregion
        }
    }
}
