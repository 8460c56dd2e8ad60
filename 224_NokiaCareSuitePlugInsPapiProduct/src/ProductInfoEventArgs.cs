namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// The rows of a finished product information read, the state object of its request, and the
    /// message of its first failed row (empty when none failed).
    /// </summary>
    internal sealed class ProductInfoEventArgs : EventArgs
    {
        public ProductInfoEventArgs(IEnumerable<ProductInfoItem> information, object userState, string errorMessage)
        {
            this.Information = new List<ProductInfoItem>(information).AsReadOnly();
            this.UserState = userState;
            this.ErrorMessage = errorMessage;
        }

        public ReadOnlyCollection<ProductInfoItem> Information { get; private set; }

        public object UserState { get; private set; }

        public string ErrorMessage { get; private set; }
    }
}
