/*
 * Reads the product support configuration from an installed package and turns each supported
 * product into a sorted, read-only list of display items. The unfiltered call finds the package by
 * name, parses it once and caches the product infos for later unfiltered calls. The filtered call
 * finds the package by its declared package type and parses it again on every call. Both calls
 * format items and sort them the same way, so the two lists share one order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Packaging;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;

namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
    internal sealed class SupportedProductsModel : ISupportedProductsModel
    {
        private readonly IApplicationConfiguration applicationConfiguration;
        private readonly IProductSupportConfigurationReader productSupportConfigurationReader;

        /// <summary>
        /// Null until the first unfiltered call; once set, it is reused for the instance's
        /// lifetime, so a configuration change after that does not reach the unfiltered list.
        /// </summary>
        private ReadOnlyCollection<IProductSupportInfo> cachedProductSupportInfos;

        public SupportedProductsModel( IApplicationConfiguration applicationConfiguration,
                                       IProductSupportConfigurationReader productSupportConfigurationReader )
        {
            if ( applicationConfiguration == null )
            {
                throw new ArgumentNullException( "applicationConfiguration" );
            }

            if ( productSupportConfigurationReader == null )
            {
                throw new ArgumentNullException( "productSupportConfigurationReader" );
            }

            this.applicationConfiguration = applicationConfiguration;
            this.productSupportConfigurationReader = productSupportConfigurationReader;
        }

        public ReadOnlyCollection<SupportedProductListItem> GetSupportedProducts()
        {
            // Only the first call reads the package; if reading throws, the cache stays null and
            // the next call tries again.
            if ( this.cachedProductSupportInfos == null )
            {
                var package = this.applicationConfiguration.GetPackage( "product_support.dpl" );
                var productSupportConfigurationFile = package.Content.Files
                                                        .FirstOrDefault( p => p.FileType == "CareProductSupportConfiguration" );

                // A package with no file of the expected type is reported as a configuration
                // exception instead of failing later on a null file.
                if ( productSupportConfigurationFile == null )
                {
                    throw new ApplicationConfigurationException( "Application configuration file not found",
                                                                 ApplicationConfigurationExceptionReason.FileNotFoundException );
                }

                // The stream is disposed as soon as the reader returns, so parsing must finish
                // inside this block; only the parsed collection is kept.
                using ( Stream productSupportConfigurationFileStream = productSupportConfigurationFile.GetStream() )
                {
                    IProductSupportConfiguration productSupportConfiguration =
                        this.productSupportConfigurationReader.Read( productSupportConfigurationFileStream );
                    this.cachedProductSupportInfos = productSupportConfiguration.SupportedProducts;
                }
            }

            var listItems = new List<SupportedProductListItem>( this.cachedProductSupportInfos.Count );
            foreach ( ProductSupportInfo supportInfo in this.cachedProductSupportInfos )
            {
                listItems.Add( CreateProductListItem( supportInfo ) );
            }

            // Sorting runs on the formatted display text, so "alpha (x)" comes before "Beta (y)"
            // because the comparison ignores case.
            listItems.Sort( SupportedProductComparer );
            return listItems.AsReadOnly();
        }

        public ReadOnlyCollection<SupportedProductListItem> GetSupportedProducts( string filter )
        {
            // This overload finds the package by its declared type and keeps no cache, so each
            // filter change rereads and reparses the file.
            var package = this.applicationConfiguration.GetPackage( p => p.Content.Description.PackageType == "CareProductSupportConfiguration" );
            var productSupportConfigurationFile = package.Content.Files.FirstOrDefault( p => p.FileType == "CareProductSupportConfiguration" );

            if ( productSupportConfigurationFile == null )
            {
                throw new ApplicationConfigurationException( "Application configuration file not found",
                                                             ApplicationConfigurationExceptionReason.FileNotFoundException );
            }

            IProductSupportConfiguration productSupportConfiguration;
            using ( Stream productSupportConfigurationFileStream = productSupportConfigurationFile.GetStream() )
            {
                productSupportConfiguration = this.productSupportConfigurationReader.Read( productSupportConfigurationFileStream );
            }

            var listItems = new List<SupportedProductListItem>();
            foreach ( ProductSupportInfo supportInfo in productSupportConfiguration.SupportedProducts )
            {
                // An empty filter matches every product, because IndexOf with an empty string
                // returns 0.
                if ( MatchesFilter( supportInfo, filter ) )
                {
                    listItems.Add( CreateProductListItem( supportInfo ) );
                }
            }

            listItems.Sort( SupportedProductComparer );
            return listItems.AsReadOnly();
        }

        private static bool MatchesFilter( ProductSupportInfo supportInfo, string filter )
        {
            // Matches when the filter appears anywhere in the product type, model name or
            // nickname, ignoring case; filter "ab" matches model name "XaBc" at index 1.
            return supportInfo.ProductType.IndexOf( filter, StringComparison.OrdinalIgnoreCase ) >= 0
                || supportInfo.ModelName.IndexOf( filter, StringComparison.OrdinalIgnoreCase ) >= 0
                || supportInfo.Nickname.IndexOf( filter, StringComparison.OrdinalIgnoreCase ) >= 0;
        }

        private static int SupportedProductComparer( SupportedProductListItem x, SupportedProductListItem y )
        {
            return string.Compare( x.Text, y.Text, StringComparison.OrdinalIgnoreCase );
        }

        private static SupportedProductListItem CreateProductListItem( ProductSupportInfo supportInfo )
        {
            // Shows the product type, then the model name in parentheses, falling back to the
            // nickname when the model name is empty: type "T1", model "" and nickname "Nick" give
            // "T1 (Nick)".
            var listItemText = string.Format( "{0} ({1})",
                                              supportInfo.ProductType,
                                              supportInfo.ModelName.Length > 0 ? supportInfo.ModelName : supportInfo.Nickname );

            return new SupportedProductListItem( listItemText );
        }
    }
}
