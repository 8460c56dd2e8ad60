/*
 * Connects the dialog view to the model. On load it fetches the products, wraps each one in a
 * SupportedProductListItem and hands the list to the view. An open request goes to the model and
 * then closes the view with true, and cancel closes it with false. The presenter holds no state
 * besides the two references it is given.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.OpenProduct
{
    internal class OpenProductPresenter
    {
        private readonly IOpenProductView view;
        private readonly IOpenProductModel model;

        public OpenProductPresenter( IOpenProductView view, IOpenProductModel model )
        {
            this.view = view;
            this.model = model;
        }

        public void OnViewLoaded()
        {
            ReadOnlyCollection<SupportedProductInfo> supportedProducts = model.GetSupportedProducts();

            var supportedProductListItems = new List<SupportedProductListItem>( supportedProducts.Count );
            foreach( SupportedProductInfo supportedProductInfo in supportedProducts )
            {
                var supportedProductListItem = new SupportedProductListItem( supportedProductInfo );
                supportedProductListItems.Add( supportedProductListItem );
            }

            view.SetSupportedProductListItems( supportedProductListItems );
        }

        public void OnCloseButtonClicked()
        {
            view.Close( false );
        }

        public void OnOpenProductButtonClicked( SupportedProductListItem supportedProductListItem )
        {
            // The product is opened before the view closes. If OpenProduct throws, Close is never
            // reached and the dialog stays open.
            model.OpenProduct( supportedProductListItem.SupportedProductInfo );
            view.Close( true );
        }

        public void OnProductsRowSelected( SupportedProductListItem supportedProductListItem )
        {
            // Entering any row enables the Open button, whatever item the row holds.
            view.AllowOpenProduct( true );
        }
    }
}
