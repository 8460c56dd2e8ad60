/*
 * Reads one identity value at a time from a Pelravik phone in NCSD mode, as the Wezen reader does
 * from its phone: it refuses with a ProductInformationException unless the NCSD adaptation reports
 * the product as connected and ready, then creates the NCSD component on the current connection,
 * initializes it, reads one value and releases it. A failure in that sequence is traced as a
 * warning and rethrown as a ProductInformationException that holds the cause.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.ProductInformation.Helpers;
using Nokia.CareSuite.PlugIns.ProductInformation.Properties;
using Nokia.Pelravik.Ncsd;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ProductInformation
{
    [PlugIn]
    [Feature("Product Information Reader", typeof(Resources), "Reader_DisplayName", "Feature_Icon")]
    public sealed class PelravikProductInformationReader : IProductInformationReader
    {
        private readonly Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd;
        private readonly IPelravikComponentsFactory pelravikComponentsFactory;

        [CLSCompliant(false)]
        [ImportingConstructor]
        public PelravikProductInformationReader(Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd)
            : this(pelravikNcsd, new PelravikComponentsFactory())
        {
        }

        internal PelravikProductInformationReader(Nokia.CareSuite.ProductAdaptation.IPelravikNcsd pelravikNcsd, IPelravikComponentsFactory pelravikComponentsFactory)
        {
            if (pelravikNcsd == null)
            {
                throw new ArgumentNullException("pelravikNcsd");
            }

            if (pelravikComponentsFactory == null)
            {
                throw new ArgumentNullException("pelravikComponentsFactory");
            }

            this.pelravikNcsd = pelravikNcsd;
            this.pelravikComponentsFactory = pelravikComponentsFactory;
        }

        public string GetProductType()
        {
            return Read(component => component.ReadTypeDesignator(), "Reading product type failed.");
        }

        public string GetProductCode()
        {
            return Read(component => component.ReadProductCode(), "Reading product code failed.");
        }

        public string GetSoftwareVersion()
        {
            return Read(component => component.ReadSwVersion(), "Reading software version failed.");
        }

        public string GetImei()
        {
            return Read(component => component.ReadImei(), "Reading imei failed.");
        }

        private string Read(Func<IPelravikNcsd, string> read, string failureMessage)
        {
            if (!pelravikNcsd.IsProductConnected || !pelravikNcsd.IsReady)
            {
                throw new ProductInformationException("Product not connected.");
            }

            try
            {
                var informationComponent = pelravikComponentsFactory.CreateProductInformationComponentInNcsd(pelravikNcsd.GetConnection());
                try
                {
                    informationComponent.Initialize();
                    return read(informationComponent);
                }
                finally
                {
                    informationComponent.Release();
                }
            }
            catch (Exception exception)
            {
                Tracer<PelravikProductInformationReader>.WriteWarning(exception);
                throw new ProductInformationException(failureMessage, exception);
            }
        }
    }
}
