/*
 * Fills in a connection's product name when its product type matches more than one supported
 * model. Initialize hooks HandleConnectionChanged to both the changed and updated events of the
 * selected connection. For NCCD connections that report a product type, the handler loads the
 * supported-product list from the "product_support.dpl" package and keeps it in
 * CachedProductSupportInfos for later calls. It counts the entries whose type matches, ignoring
 * case. Only when more than one model matches does it ask the connected product, through the papi
 * interface, for its user-friendly name. COM failures are traced as warnings.
 */
namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;
    using System.Collections.Generic;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration;
    using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.ProductApi.Product;
    using Nokia.ProductApi.ProductInformation;

    public class PapiConnectionModelNameReader
    {
        private readonly IPapi papi;

        private readonly IApplicationConfiguration applicationConfiguration;
        private readonly ISelectedConnection selectedConnection;

        [CLSCompliant(false)]
        public PapiConnectionModelNameReader(
            IPapi papi,
            IApplicationConfiguration applicationConfiguration,
            ISelectedConnection selectedConnection)
        {
            this.papi = papi;
            this.applicationConfiguration = applicationConfiguration;
            this.selectedConnection = selectedConnection;
        }

        /// <summary>
        /// Stays null until a matching package file has been read; after that, every later call
        /// reuses the list without reading the package again.
        /// </summary>
        internal List<IProductSupportInfo> CachedProductSupportInfos { get; set; }

        public void Initialize()
        {
            // Nothing is handled until Initialize is called, and both events run the same handler.
            this.selectedConnection.ConnectionChanged += this.HandleConnectionChanged;
            this.selectedConnection.ConnectionUpdated += this.HandleConnectionChanged;
        }

        private List<IProductSupportInfo> GetProductSupportInfos()
        {
            if (this.CachedProductSupportInfos == null)
            {
                var productSupportView =
                    this.applicationConfiguration.GetPackage("product_support.dpl");
                // Only files typed "CareProductSupportConfiguration" are read; if several are
                // present, each read replaces the list, so the last one wins.
                foreach (PackageFile file in productSupportView.Content.Files)
                {
                    if (file.FileType != "CareProductSupportConfiguration")
                    {
                        continue;
                    }

                    using (var stream = file.GetStream())
                    {
                        var reader = new ProductSupportConfigurationReader();
                        var productSupportInfos = reader.Read(stream);
                        this.CachedProductSupportInfos =
                            new List<IProductSupportInfo>(productSupportInfos.SupportedProducts);
                    }
                }
            }

            return this.CachedProductSupportInfos;
        }

        private void HandleConnectionChanged(
            object sender,
            SelectedConnectionEventArgs args)
        {
            NccdConnectionInternal connection =
                args.Connection as NccdConnectionInternal;
            // Other connection kinds, and connections with no product type yet, are left
            // unchanged.
            if (connection == null ||
                String.IsNullOrEmpty(connection.ProductType))
            {
                return;
            }

            List<IProductSupportInfo> productSupportInfos =
                this.GetProductSupportInfos();
            // If two entries share the connection's type, the count is 2 and the name is read from
            // the device; with one or no match the reported type already identifies the model.
            if (productSupportInfos.FindAll(
                (info) => connection.ProductType.Equals(
                    info.ProductType,
                    StringComparison.InvariantCultureIgnoreCase)).Count <= 1)
            {
                return;
            }

            Tracer<PapiConnectionModelNameReader>
                .WriteInformation("More then one model for this type designator.");
            try
            {
                // When the product is not connected or not ready, ProductName is left as it was.
                if (this.papi.IsProductConnected &&
                    this.papi.IsReady)
                {
                    IProduct7 product = (IProduct7)this.papi.GetProduct();
                    connection.ProductName = product
                        .ProductInformation.ProductInfo.ReadProductInfo(
                            EnumInfoProduct.EnumInfoProductUserFriendlyName);
                }
            }
            catch (System.Runtime.InteropServices.COMException exception)
            {
                // Only COM exceptions are caught here; any other exception leaves the handler.
                Tracer<PapiConnectionModelNameReader>
                    .WriteWarning("Could not read model name.", exception);
            }
        }
    }
}
