namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Production info targets.
    /// </summary>
    internal enum ProductionInfoTarget
    {
        /// <summary>
        /// PSN.
        /// </summary>
        Psn = 0x01,

        /// <summary>
        /// Product code.
        /// </summary>
        ProductCode = 0x02
    }
}
