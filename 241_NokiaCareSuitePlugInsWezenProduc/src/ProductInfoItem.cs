/*
 * Immutable name/value pair for one piece of product information, with Error holding the exception
 * if reading it failed.
 */
using System;

namespace Nokia.CareSuite.PlugIns.WezenProductInfo
{
    public sealed class ProductInfoItem
    {
        public ProductInfoItem(string name, string value, Exception error)
        {
            Name = name;
            Value = value;
            Error = error;
        }

        public string Name { get; private set; }
        public string Value { get; private set; }
        public Exception Error { get; private set; }
    }
}
