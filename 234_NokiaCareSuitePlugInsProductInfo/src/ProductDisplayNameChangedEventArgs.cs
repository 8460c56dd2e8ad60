/*
 * Event data that hands a newly chosen display name to handlers of the name-change event.
 */
using System;

namespace Nokia.CareSuite.PlugIns.ProductInfo
{
    internal class ProductDisplayNameChangedEventArgs : EventArgs
    {
        public ProductDisplayNameChangedEventArgs(string displayName)
        {
            DisplayName = displayName;
        }

        public string DisplayName { get; private set; }
    }
}
