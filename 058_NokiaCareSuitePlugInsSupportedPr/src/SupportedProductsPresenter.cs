/*
 * Connects the view to the model: loading fills the grid and sets the count on the status line,
 * filter changes refill only the grid, and close requests go back to the view.
 */
using Nokia.CareSuite.PlugIns.SupportedProducts.Properties;

namespace Nokia.CareSuite.PlugIns.SupportedProducts
{
    internal sealed class SupportedProductsPresenter
    {
        private readonly ISupportedProductsView view;
        private readonly ISupportedProductsModel model;

        public SupportedProductsPresenter( ISupportedProductsView view, ISupportedProductsModel model )
        {
            this.view = view;
            this.model = model;
        }

        public void OnViewLoaded()
        {
            var supportedProducts = this.model.GetSupportedProducts();
            this.view.SetSupportedProductListItems( supportedProducts );
            // The count comes from the unfiltered list, so the status line keeps showing the total
            // number of supported products while the user filters.
            this.view.SetStatusText( string.Format( Resources.StatusLabel_Text_NumberOfProductsSupported, supportedProducts.Count ) );
        }

        public void OnCloseButtonClicked()
        {
            this.view.Close();
        }

        public void OnFilterChanged( string filter )
        {
            var supportedProducts = this.model.GetSupportedProducts( filter );
            this.view.SetSupportedProductListItems( supportedProducts );
        }
    }
}
