/*
 * Connects the model to the view by passing each picture or name change from the model straight to
 * the matching view setter. The constructor activates at once and subscribes before activating the
 * model, so the model's immediate first update already reaches the view.
 */
namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    internal sealed class ProductInfoPresenter : IActivatable
    {
        private readonly IProductInfoView view;
        private readonly IProductInfoModel model;

        public ProductInfoPresenter(IProductInfoView view, IProductInfoModel model)
        {
            this.view = view;
            this.model = model;
            Activate();
        }

        public void Activate()
        {
            this.model.ProductImageChanged += HandleModelProductImageChanged;
            this.model.ProductDisplayNameChanged += HandleModelProductDisplayNameChanged;
            this.model.Activate();
        }

        public void Deactivate()
        {
            // Teardown runs in reverse order: the model stops listening to the selection first,
            // and then this presenter stops listening to the model.
            this.model.Deactivate();
            this.model.ProductDisplayNameChanged -= HandleModelProductDisplayNameChanged;
            this.model.ProductImageChanged -= HandleModelProductImageChanged;
        }

        private void HandleModelProductDisplayNameChanged(object sender, ProductDisplayNameChangedEventArgs e)
        {
            this.view.SetProductDisplayName(e.DisplayName);
        }

        private void HandleModelProductImageChanged(object sender, ProductImageChangedEventArgs e)
        {
            this.view.SetProductImage(e.Image);
        }
    }
}
