/*
 * Exported through MEF as the product info view, this control builds its designer layout, then
 * makes a model from the injected services and passes the model and itself to a presenter. The two
 * explicit interface setters accept an image or display name from any thread and marshal to the UI
 * thread before touching the controls.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration.ApplicationConfiguration;
using Nokia.CareSuite.PlugIns.ProductInfo.Properties;
using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    [Export(typeof(IProductInfoView))]
    public sealed partial class ProductInfoView : UserControl, IProductInfoView
    {
        /// <summary>
        /// Chaining to the parameterless constructor creates the controls before Initialize hands
        /// this view to the presenter.
        /// </summary>
        [ImportingConstructor]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public ProductInfoView(ISelectedProduct selectedProduct, IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, IActionReporting reportSender) : this()
        {
            Initialize(selectedProduct, applicationConfiguration, productSupportConfigurationReader, reportSender);
        }

        public ProductInfoView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Nothing keeps the presenter here, so each further call makes another model and presenter
        /// for this view.
        /// </summary>
        public void Initialize(ISelectedProduct selectedProduct, IApplicationConfiguration applicationConfiguration, IProductSupportConfigurationReader productSupportConfigurationReader, IActionReporting reportSender)
        {
            // 1. Create model
            ProductInfoModel model = new ProductInfoModel(selectedProduct, applicationConfiguration, productSupportConfigurationReader, reportSender);

            // 2. Create presenter
            new ProductInfoPresenter(this, model);
        }

        void IProductInfoView.SetProductImage(Image image)
        {
            if (InvokeRequired)
            {
                // Invoke blocks until the UI thread reruns this setter, where InvokeRequired is
                // false, and the return skips the cross-thread assignment.
                Invoke(new Action<Image>(((IProductInfoView)this).SetProductImage), image);
                return;
            }

            ProductImagePictureBox.Image = image;
        }

        void IProductInfoView.SetProductDisplayName(string displayName)
        {
            if (InvokeRequired)
            {
                Invoke(new Action<string>(((IProductInfoView)this).SetProductDisplayName), displayName);
                return;
            }

            ProductDisplayNameLabel.Text = displayName;
        }

        /// <summary>
        /// Only designer components are released here, and only on explicit disposal; base disposal
        /// handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
