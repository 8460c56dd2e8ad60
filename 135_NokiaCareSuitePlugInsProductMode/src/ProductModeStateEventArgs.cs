#region [Using directives]

using System;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    public class ProductModeStateEventArgs : EventArgs
    {
        private readonly bool _oldProductModeAvailable;
        private readonly bool _newProductModeAvailable;

        public ProductModeStateEventArgs(bool oldProductModeAvailable, bool newProductModeAvailable)
        {
            _oldProductModeAvailable = oldProductModeAvailable;
            _newProductModeAvailable = newProductModeAvailable;
        }

        public bool OldProductModeAvailable
        {
            get { return _oldProductModeAvailable; }
        }

        public bool NewProductModeAvailable
        {
            get { return _newProductModeAvailable; }
        }
    }
}
