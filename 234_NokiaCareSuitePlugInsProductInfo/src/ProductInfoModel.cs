/*
 * Turns the selected product type and model name into a picture and a display name, and raises an
 * event only when either value actually changes. Activate subscribes to the selection source and
 * runs the handler once straight away; Deactivate unsubscribes. The handler reads the support
 * configuration once and caches it, looks up the product, then loads the product's picture from
 * its package or falls back to a stock picture. Every selection with a non-null type ends with an
 * action report.
 */
using System;
using System.Drawing;
using System.IO;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.Configuration.ApplicationConfiguration.Exception;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.Reporting.ActionReporting;
using System.Linq;
using Nokia.CareSuite.PlugIns.ProductInfo.Properties;

namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    internal sealed class ProductInfoModel : IProductInfoModel
    {
        private readonly ISelectedProduct selectedProduct;
        private readonly IApplicationConfiguration applicationConfiguration;
        private readonly IProductSupportConfigurationReader productSupportConfigurationReader;
        private readonly IActionReporting reportSender;
        private Image productImage;
        private string productDisplayName;
        /// <summary>
        /// Parsed support configuration, read on the first non-empty selection and reused
        /// afterwards; if reading throws, it stays null and the next selection tries again.
        /// </summary>
        private IProductSupportConfiguration cachedProductSupportConfiguration;

        public ProductInfoModel(ISelectedProduct selectedProduct, IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, IActionReporting reportSender)
        {
            this.selectedProduct = selectedProduct;
            this.applicationConfiguration = applicationConfiguration;
            this.productSupportConfigurationReader = productSupportConfigurationReader;
            this.reportSender = reportSender;
        }

        public event EventHandler<ProductImageChangedEventArgs> ProductImageChanged;

        public event EventHandler<ProductDisplayNameChangedEventArgs> ProductDisplayNameChanged;

        public Image ProductImage
        {
            get
            {
                return this.productImage;
            }

            private set
            {
                // Image has no equality operator, so this compares references: a freshly loaded
                // picture always counts as a change.
                if (this.productImage != value)
                {
                    this.productImage = value;
                    RaiseEvent(ProductImageChanged, new ProductImageChangedEventArgs(value));
                }
            }
        }

        public string ProductDisplayName
        {
            get
            {
                return this.productDisplayName;
            }

            private set
            {
                // Strings compare by value, so selecting another product with the same name raises
                // no event.
                if (this.productDisplayName != value)
                {
                    this.productDisplayName = value;
                    RaiseEvent(ProductDisplayNameChanged, new ProductDisplayNameChangedEventArgs(value));
                }
            }
        }

        public void Activate()
        {
            this.selectedProduct.ProductTypeChanged += HandleSelectedProductProductTypeChanged;
            // Pushes the current selection through the handler at once, so listeners get a
            // picture, a name and a report before any change event arrives.
            HandleSelectedProductProductTypeChanged(this.selectedProduct, new SelectedProductEventArgs(this.selectedProduct.ProductType, this.selectedProduct.ProductName, false));
        }

        public void Deactivate()
        {
            this.selectedProduct.ProductTypeChanged -= HandleSelectedProductProductTypeChanged;
        }

        private void HandleSelectedProductProductTypeChanged(object sender, SelectedProductEventArgs e)
        {
            // A null type means nothing is selected: only the "no product" picture and name are
            // set, and no report is sent. An empty type goes to the unknown branch and is reported
            // as failed.
            if (e.ProductType != null)
            {
                ActionStatus status;
                string resultString;

                if (e.ProductType != string.Empty)
                {
                    if (this.cachedProductSupportConfiguration == null)
                    {
                        var package = this.applicationConfiguration.GetPackage("product_support.dpl");
                        var packageFile = package.Content.Files.FirstOrDefault(p => p.FileType == "CareProductSupportConfiguration");
                        // Without the support file nothing can be looked up, so the selection ends
                        // in an exception instead of a stock picture.
                        if (packageFile == null)
                        {
                            throw new ApplicationConfigurationException("Application configuration file not found", ApplicationConfigurationExceptionReason.PackageFileNotFound, null);
                        }

                        using (var stream = packageFile.GetStream())
                        {
                            cachedProductSupportConfiguration = this.productSupportConfigurationReader.Read(stream);
                        }
                    }

                    // Type matches ignoring case but the model name must match exactly: type
                    // "AB-1" selected as "ab-1" matches, while model "X" selected as "x" does not.
                    var productSupport = this.cachedProductSupportConfiguration.GetProductSupport(p => p.ProductType.Equals(e.ProductType, StringComparison.OrdinalIgnoreCase) && p.ModelName.Equals(e.ProductName));

                    // Only an explicit true counts as supported; any other value takes the
                    // not-supported branch.
                    if (productSupport.IsProductSupported == true)
                    {
                        var package = this.applicationConfiguration.GetPackage(productSupport.FeatureSupportConfigurationPath);
                        var packageFile = package.Content.Files.FirstOrDefault(p => p.FileType == "CareProductImage");
                        // A supported product whose package has no picture file shows the default
                        // picture instead of failing.
                        if (packageFile == null)
                        {
                            ProductImage = Resources.DefaultProductImage;
                        }
                        else
                        {
                            // Only read and access errors fall back to the default picture; any
                            // other exception, such as invalid image data, leaves this handler.
                            try
                            {
                                using (var imageStream = packageFile.GetStream())
                                {
                                    using (var loadedImage = Image.FromStream(imageStream))
                                    {
                                        ProductImage = new Bitmap(loadedImage);
                                    }
                                }
                            }
                            catch (UnauthorizedAccessException)
                            {
                                ProductImage = Resources.DefaultProductImage;
                            }
                            catch (IOException)
                            {
                                ProductImage = Resources.DefaultProductImage;
                            }
                        }

                        // ModelName wins when it is non-empty; for example, ModelName "" with
                        // Nickname "Y" shows "Y".
                        bool hasModelName = !string.IsNullOrEmpty(productSupport.ModelName);
                        ProductDisplayName = hasModelName ? productSupport.ModelName : productSupport.Nickname;
                        status = ActionStatus.Succeeded;
                        resultString = Resources.Report_Status_SelectedProductChanged_ProductSupported;
                    }
                    else
                    {
                        // In every branch the picture is assigned before the name, so the picture
                        // event fires first.
                        ProductImage = Resources.NotSupportedProductImage;
                        ProductDisplayName = Resources.NotSupportedProductDisplayName;
                        status = ActionStatus.Failed;
                        resultString = Resources.Report_Status_SelectedProductChanged_ProductNotSupported;
                    }
                }
                else
                {
                    ProductImage = Resources.UnknownProductImage;
                    ProductDisplayName = Resources.UnknownProductDisplayName;
                    status = ActionStatus.Failed;
                    resultString = Resources.Report_Status_SelectedProductChanged_UnknownProduct;
                }

                // The report is sent only after the picture and name are set, and it carries the
                // raw product type together with the outcome.
                var report = new ActionReport(
                    Resources.Report_FeatureName_ProductInfo,
                    Resources.Report_Action_SelectedProductChanged,
                    status,
                    null,
                    null,
                    e.ProductType,
                    resultString);

                this.reportSender.Send(report);
            }
            else
            {
                ProductImage = Resources.NoProductImage;
                ProductDisplayName = Resources.NoProductDisplayName;
            }
        }

        /// <summary>
        /// The delegate passed in is a snapshot, so the null check and the call use the same
        /// handler list even if a handler unsubscribes in between.
        /// </summary>
        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> eventHandler, TEventArgs eventArgs)
            where TEventArgs : EventArgs
        {
            if (eventHandler != null)
            {
                eventHandler(this, eventArgs);
            }
        }
    }
}
