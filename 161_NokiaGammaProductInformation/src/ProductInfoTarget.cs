namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Product name targets.
    /// </summary>
    internal enum ProductInfoTarget
    {
        /// <summary>
        /// Product name.
        /// </summary>
        Name = 0x01
    }
}
