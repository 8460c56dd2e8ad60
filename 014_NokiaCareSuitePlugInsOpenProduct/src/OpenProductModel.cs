/*
 * Reads the product support configuration out of an application package, turns each entry into a
 * SupportedProductInfo, and passes the chosen product on to the product selection service.
 * GetSupportedProducts finds the package, takes the file whose type is
 * "CareProductSupportConfiguration", parses its stream with the injected reader, and copies four
 * fields of each entry. OpenProduct hands the selected product's type and model name to the
 * injected selected-product service. All three services are required at construction and are never
 * replaced afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.RD.PlugIn.Attributes;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.OpenProduct
{
    [PlugIn]
    public class OpenProductModel : IOpenProductModel
    {
        private readonly IApplicationConfiguration applicationConfiguration;
        private readonly IProductSupportConfigurationReader productSupportConfigurationReader;
        private readonly ISelectedProduct selectedProduct;

        /// <summary>
        /// A null argument throws ArgumentNullException with that parameter's name, so the methods
        /// below can use the fields without checking them.
        /// </summary>
        public OpenProductModel( IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, ISelectedProduct selectedProduct )
        {
            if( applicationConfiguration == null )
            {
                throw new ArgumentNullException( "applicationConfiguration" );
            }
            if( selectedProduct == null )
            {
                throw new ArgumentNullException( "selectedProduct" );
            }
            if( productSupportConfigurationReader == null )
            {
                throw new ArgumentNullException( "productSupportConfigurationReader" );
            }

            this.applicationConfiguration = applicationConfiguration;
            this.productSupportConfigurationReader = productSupportConfigurationReader;
            this.selectedProduct = selectedProduct;
        }

        public ReadOnlyCollection<SupportedProductInfo> GetSupportedProducts()
        {
            IProductSupportConfiguration productSupportConfiguration;
            Package productSupportPackage = applicationConfiguration.GetPackage( "product_support.dpl" );

            // FirstOrDefault takes the first file whose type matches exactly and ignores any later
            // matches. When nothing matches it yields null, which is handled next.
            PackageFile packageFile = productSupportPackage.Content.Files.FirstOrDefault( p => p.FileType == "CareProductSupportConfiguration" );
            if( packageFile == null )
            {
                // A missing configuration file raises an exception with reason
                // ConfigurationNotFound. The caller gets that exception, not an empty product
                // list.
                throw new ApplicationConfigurationException( "Application configuration file not found",
                                                             ApplicationConfigurationExceptionReason.ConfigurationNotFound );
            }
            // The stream is disposed as soon as Read returns, so all parsing happens inside this
            // block.
            using( var stream = packageFile.GetStream() )
            {
                productSupportConfiguration = productSupportConfigurationReader.Read( stream );
            }
            var supportedProducts = new List<SupportedProductInfo>();
            foreach( IProductSupportInfo productSupportInfo in productSupportConfiguration.SupportedProducts )
            {
                // Only these four values are carried over. The SupportedProductInfo constructor
                // throws if the type, model name or nickname is null.
                var supportedProductInfo = new SupportedProductInfo( productSupportInfo.ProductType, productSupportInfo.ModelName, productSupportInfo.Nickname, productSupportInfo.ProductAdaptationName );
                supportedProducts.Add( supportedProductInfo );
            }
            // AsReadOnly wraps the list so callers cannot add or remove entries. The order follows
            // the order in the configuration.
            return supportedProducts.AsReadOnly();
        }

        public void OpenProduct( SupportedProductInfo supportedProductInfo )
        {
            // The cast requires the injected ISelectedProduct to also implement
            // ISelectedProductControl, otherwise it throws InvalidCastException. Only the type and
            // model name are passed on; the nickname and adaptation name are not used here.
            var productSelectionControl = (ISelectedProductControl)selectedProduct;
            productSelectionControl.OpenProduct( supportedProductInfo.ProductType, supportedProductInfo.ModelName );
        }
    }
}
