using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Nokia.CareSuite.PlugIns.PelravikCdmaProductInfo
{
    /// <summary>
    /// Provides data for product information events.
    /// </summary>
    public class ProductInfoEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ProductInfoEventArgs class.
        /// </summary>
        /// <param name="informationCollection">The product information collection.</param>
        /// <param name="userState">The asynchronous operation's user state.</param>
        public ProductInfoEventArgs(IEnumerable<ProductInfoItem> informationCollection, object userState)
        {
            if (informationCollection == null)
            {
                informationCollection = new List<ProductInfoItem>();
            }

            this.Information = new List<ProductInfoItem>(informationCollection).AsReadOnly();
            this.UserState = userState;
        }

        /// <summary>
        /// Gets a read-only collection containing product information items.
        /// </summary>
        public ReadOnlyCollection<ProductInfoItem> Information
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a unique value that identifies the asynchronous operation.
        /// </summary>
        public object UserState
        {
            get;
            private set;
        }
    }
}
