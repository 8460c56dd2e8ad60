namespace Nokia.CareSuite.PlugIns.PapiProductInfo
{
    using System;

    /// <summary>
    /// One product information row: its name, the value read, and the error of a failed read.
    /// </summary>
    internal sealed class ProductInfoItem
    {
        public ProductInfoItem(string name, string value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; private set; }

        public string Value { get; private set; }

        public Exception Error { get; private set; }

        public void SetException(Exception error)
        {
            this.Error = error;
        }
    }
}
