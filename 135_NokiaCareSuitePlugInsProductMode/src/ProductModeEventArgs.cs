#region [Using directives]

using System;

#endregion

namespace Nokia.CareSuite.PlugIns.ProductModePrimitives
{
    public class ProductModeEventArgs : EventArgs
    {
        private readonly string _productMode;

        public ProductModeEventArgs(string productMode)
        {
            _productMode = productMode;
        }

        public string ProductMode
        {
            get { return _productMode; }
        }
    }
}
