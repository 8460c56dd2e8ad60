/*
 * Event data carrying a read-only snapshot of product information items, together with the
 * caller's userState.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    public class ProductInfoEventArgs : EventArgs
    {
        public ProductInfoEventArgs(IEnumerable<ProductInfoItem> informationCollection, object userState)
        {
            // A null collection becomes an empty one, so handlers can test Information.Count
            // without a null check.
            if (informationCollection == null)
            {
                informationCollection = new List<ProductInfoItem>();
            }

            // Copying into a new list means later changes to the source collection are not visible
            // to handlers.
            this.Information = new List<ProductInfoItem>(informationCollection).AsReadOnly();
            this.UserState = userState;
        }

        public object UserState { get; private set; }

        public ReadOnlyCollection<ProductInfoItem> Information { get; private set; }
    }
}
