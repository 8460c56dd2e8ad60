/*
 * Tracks the current product, taken either from the selected connection or forced open by a
 * caller, and raises ProductTypeChanged when the reported type or name changes. Initialize
 * subscribes to the connection's change and update events and evaluates once at startup. Every
 * path except OpenProduct then goes through HandleSelectedConnectionChanged. The productForced
 * flag is the shared switch: while it is true, connection events leave type and name untouched.
 * Lookups resolve against a support list that is read from a configuration package on first need
 * and cached for the instance's lifetime.
 */
#region Usings

using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductSelection
{
    /// <summary>
    /// SelectedProduct. Class for selected product status
    /// </summary>
    [Export(typeof(ISelectedProductControl))]
    [Export(typeof(ISelectedProduct))]
    public sealed class SelectedProduct : ISelectedProductControl
    {
        #region Events

        /// <summary>
        /// ProductTypeChanged EventHandler
        /// </summary>
        public event EventHandler<SelectedProductEventArgs> ProductTypeChanged;
        
        #endregion
        
        #region Constants

        /// <summary>
        /// Name reported when a product has a type but no supported entry matches it.
        /// </summary>
        private const string NotSupportedString = "Not Supported";
        
        #endregion
        
        #region Private fields

        private readonly ISelectedConnection selectedConnection;
        private readonly IApplicationConfiguration applicationConfiguration;
        private string productType;
        private string productName;
        /// <summary>
        /// True from OpenProduct until CloseProduct, and while true HandleSelectedConnectionChanged
        /// leaves type and name alone.
        /// </summary>
        private bool productForced;
        /// <summary>
        /// Null until the first lookup with a non-empty type loads it, and never reset afterwards.
        /// </summary>
        private ReadOnlyCollection<IProductSupportInfo> supportedProducts;

        #endregion
        
        #region Constructors

        /// <summary>
        /// The importing constructor of SelectedProduct class.
        /// </summary>
        /// <param name="selectedConnection">Selected connection object instance</param>
        /// <param name="applicationConfiguration">Application configuration object instance</param>
        [ImportingConstructor]
        public SelectedProduct(ISelectedConnection selectedConnection, IApplicationConfiguration applicationConfiguration)
        {
            this.selectedConnection = selectedConnection;
            this.applicationConfiguration = applicationConfiguration;
        }
        
        #endregion
                
        #region Properties

        /// <summary>
        /// Gets product type
        /// </summary>
        public string ProductType
        {
            get { return productType; }
        }

        /// <summary>
        /// Gets product name
        /// </summary>
        public string ProductName
        {
            get { return productName; }
        }
        
        /// <summary>
        /// States if product type was forced
        /// </summary>
        public bool IsProductTypeForced
        {
            get { return productForced; }
        }

        #endregion
        
        #region Public methods
        
        /// <summary>
        /// This method should be used for initialize selected product component.
        /// </summary>
        public void Initialize()
        {
            // Both events share one handler, so an update to the same connection is re-evaluated
            // exactly like a change.
            selectedConnection.ConnectionChanged += HandleSelectedConnectionChanged;
            selectedConnection.ConnectionUpdated += HandleSelectedConnectionChanged;

            // Evaluates the current connection immediately, so state is set even if no event ever
            // fires.
            HandleSelectedConnectionChanged(this, new SelectedConnectionEventArgs(selectedConnection.Connection));
        }

        /// <summary>
        /// This method should be used for forcing refresh of selected product type.
        /// </summary>
        public void ScanProduct()
        {
            // The forced flag is cleared only around the handler call, so the rescan can replace
            // type and name from the connection and raise the event. The previous flag is then
            // restored, so later connection events still cannot override a forced product.
            var wasForced = productForced;
            productForced = false;
            HandleSelectedConnectionChanged(this, new SelectedConnectionEventArgs(selectedConnection.Connection));
            productForced = wasForced;
        }
        
        /// <summary>
        /// This method should be used for opening product configuration.
        /// </summary>
        /// <param name="productType">Product type</param>
        /// <param name="productName">Product name</param>
        public void OpenProduct(string productType, string productName)
        {
            // Defaults keep the caller's type with the name "Not Supported". A supported match
            // replaces both with the entry's type and model name.
            var oProductType = productType;
            var oProductName = NotSupportedString;
            var productInfo = GetProductTypeAndName(productType, productName);            
            if (productInfo != null && productInfo.IsProductSupported)
            {
                oProductType = productInfo.ProductType;
                oProductName = productInfo.ModelName;
            }

            // Forcing happens even for unsupported products, and the event fires every time, even
            // when the values are unchanged.
            productForced = true;
            this.productType = oProductType;
            this.productName = oProductName;
            
            RaiseEvent(ProductTypeChanged, new SelectedProductEventArgs(this.productType, this.productName, productForced));
        }

        /// <summary>
        /// This method should be used for closing product configuration.
        /// </summary>
        public void CloseProduct()
        {
            // Clearing to empty strings means the re-evaluation below compares against "". A
            // disconnected result of null still differs from "", so listeners are notified.
            productForced = false;
            productType = string.Empty;
            productName = string.Empty;
            
            HandleSelectedConnectionChanged(this, new SelectedConnectionEventArgs(selectedConnection.Connection));
        }
        
        #endregion
        
        #region Private methods

        private void HandleSelectedConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            // Null type and name stand for no identified product, and these nulls are what
            // listeners receive when nothing is connected.
            string connectedProductType = null;
            string connectedProductName = null;

            // Only a product that is both connected and identified is looked up. A connected
            // product with no supported entry yields its raw type plus "Not Supported".
            if (e.Connection != null && e.Connection.ProductConnected && e.Connection.ProductIdentified)
            {
                connectedProductType = e.Connection.ProductType;
                connectedProductName = NotSupportedString;
                var productInfo = GetProductTypeAndName(e.Connection.ProductType, e.Connection.ProductName);             
                if (productInfo != null && productInfo.IsProductSupported)
                {
                    connectedProductType = productInfo.ProductType;
                    connectedProductName = productInfo.ModelName;
                }
            }

            if (!productForced)
            {
                // The event fires only on an actual difference. For example, a repeated update
                // with the same type and "Not Supported" raises nothing.
                if (productType != connectedProductType || productName != connectedProductName)
                {
                    productType = connectedProductType;
                    productName = connectedProductName;
                    
                    RaiseEvent(ProductTypeChanged, new SelectedProductEventArgs(productType, productName, productForced));
                }
            }
        }
        
        private IProductSupportInfo GetProductTypeAndName(string productType, string productName)
        {
            // A null or empty type returns null without loading the configuration.
            if (!string.IsNullOrEmpty(productType))
            {
                if (supportedProducts == null)
                {
                    // On first use, loads the first package file of the expected file type. A
                    // missing file throws ApplicationConfigurationException out of the handler or
                    // OpenProduct, and supportedProducts stays null, so the next lookup tries
                    // again.
                    var package = applicationConfiguration.GetPackage("product_support.dpl");
                    var packageFile = package.Content.Files.FirstOrDefault((p) => p.FileType == "CareProductSupportConfiguration");
                    if (packageFile == null)
                    {
                        throw new ApplicationConfigurationException("Application configuration file not found", ApplicationConfigurationExceptionReason.File_Not_In_Package, null);
                    }

                    using (Stream stream = packageFile.GetStream())
                    {
                        var productSupportConfigurationReader = new ProductSupportConfigurationReader.ProductSupportConfigurationReader();
                        var productSupportConfiguration = productSupportConfigurationReader.Read(stream);
                        supportedProducts = productSupportConfiguration.SupportedProducts;
                    }
                }
                
                // Types are matched case-insensitively.
                var productsInfo = supportedProducts
                    .Where(productSupportInfo =>
                            productSupportInfo.ProductType.Equals(productType, StringComparison.OrdinalIgnoreCase))
                    .ToList();

                // A single type match wins whatever the name. With zero or several matches the
                // name decides instead.
                if (productsInfo.Count == 1)
                {
                    return productsInfo[0];
                }

                // For example, with two entries of type "RM-1", the given name is compared with
                // each ModelName after lowercasing both. No name, or no matching name, gives null.
                if (!string.IsNullOrEmpty(productName))
                {
                    var productInfo =
                        productsInfo.Find(
                            item =>
                            item.ModelName.ToLower() == productName.ToLower());
                    
                    if (productInfo != null)
                    {
                        return productInfo;
                    }
                }
            }

            return null;
        }
        
        /// <summary>
        /// The handler arrives as a parameter copy, so the null check and the call use the same
        /// delegate even if a subscriber detaches in between.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T args) where T: EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
        
        #endregion
    }
}
