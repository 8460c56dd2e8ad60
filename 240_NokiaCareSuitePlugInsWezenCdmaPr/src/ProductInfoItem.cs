/*
 * Immutable name and value pair for one product information row; Error holds the failure when that
 * value could not be read.
 */
namespace Nokia.CareSuite.PlugIns.WezenCdmaProductInfo
{
    using System;

    public sealed class ProductInfoItem
    {
        public ProductInfoItem(string name, string value, Exception error)
        {
            this.Name = name;
            this.Value = value;
            this.Error = error;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        public Exception Error { get; private set; }
    }
}
