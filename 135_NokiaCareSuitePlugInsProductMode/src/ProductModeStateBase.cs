#region [Using directives]

using System;
using System.Collections.ObjectModel;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    /// <summary>
    /// Base of the product family mode states: the family answers the queries and the change,
    /// the base raises the events.
    /// </summary>
    public abstract class ProductModeStateBase : IProductModeState
    {
        public event EventHandler<ProductModeStateEventArgs> ProductModeStateChanged;

        public event EventHandler<ProductModeEventArgs> ProductModeChanged;

        public event EventHandler<ChangingModeInfoEventArgs> ModeChangingInfoReceived;

        public abstract ReadOnlyCollection<string> QueryAvailableProductModes();

        public abstract string QueryCurrentMode();

        public abstract void SetCurrentMode(string mode);

        public abstract bool QueryProductModeAvailable();

        /// <summary>
        /// A product whose mode can be queried can have its mode changed, unless the family says
        /// otherwise.
        /// </summary>
        public virtual bool QueryCanChangeProductMode()
        {
            return QueryProductModeAvailable();
        }

        protected virtual void OnProductModeStateChanged(ProductModeStateEventArgs e)
        {
            EventHandler<ProductModeStateEventArgs> handler = ProductModeStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnProductModeChanged(ProductModeEventArgs e)
        {
            EventHandler<ProductModeEventArgs> handler = ProductModeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnModeChangingInfoReceived(ChangingModeInfoEventArgs e)
        {
            EventHandler<ChangingModeInfoEventArgs> handler = ModeChangingInfoReceived;
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
