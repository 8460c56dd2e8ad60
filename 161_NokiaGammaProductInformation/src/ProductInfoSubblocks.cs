namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Product info subblocks.
    /// </summary>
    internal enum ProductInfoSubblocks
    {
        /// <summary>
        /// Name sub-block.
        /// </summary>
        Name = 0x01,
    }
}
