/*
 * Carries the outcome of one product-information read to event handlers, bundling a read-only
 * snapshot of the items with the caller's state object.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    public class ProductInfoEventArgs : EventArgs
    {
        public ProductInfoEventArgs(IEnumerable<ProductInfoItem> informationCollection, object userState)
        {
            if (informationCollection == null)
            {
                informationCollection = new List<ProductInfoItem>();
            }

            // A null input became an empty list above, so Information is never null, and copying
            // here keeps later changes to the source list from showing through.
            Information = new List<ProductInfoItem>(informationCollection).AsReadOnly();
            UserState = userState;
        }

        public object UserState { get; private set; }
        public ReadOnlyCollection<ProductInfoItem> Information { get; private set; }
    }
}
