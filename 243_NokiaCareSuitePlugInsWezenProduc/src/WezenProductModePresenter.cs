/*
 * Relays product modes from a model to a view: both the mode carried by each ProductModeChanged
 * event and the model's current ProductMode, read whenever HandleRefresh is called, go to
 * UpdateProductMode.
 */
namespace Nokia.CareSuite.PlugIns.WezenProductMode
{

    internal sealed class WezenProductModePresenter : IActivatable
    {
        private readonly IWezenProductModeView view;
        private readonly IWezenProductModeModel model;

        public WezenProductModePresenter(IWezenProductModeView view, IWezenProductModeModel model)
        {
            this.view = view;
            this.model = model;

            this.model.ProductModeChanged += HandleProductModeChanged;
        }

        /// <summary>
        /// Activation is forwarded to the model, which must also implement IActivatable, or this
        /// cast throws InvalidCastException.
        /// </summary>
        void IActivatable.Activate()
        {
            ((IActivatable)this.model).Activate();
        }

        void IActivatable.Deactivate()
        {
            ((IActivatable)this.model).Deactivate();
        }

        public void HandleRefresh()
        {
            this.view.UpdateProductMode(this.model.ProductMode);
        }

        private void HandleProductModeChanged(object sender, ProductModeChangedEventArgs e)
        {
            this.view.UpdateProductMode(e.ProductMode);
        }
    }
}
