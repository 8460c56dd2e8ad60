namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Info stirngs lengths.
    /// </summary>
    internal enum InfoStringLength
    {
        /// <summary>
        /// HW version string length.
        /// </summary>
        HwVersionStrLen = 5,
        
        /// <summary>
        /// Production search number string length.
        /// </summary>
        ProductionSnStrLen = 10,

        /// <summary>
        /// Product code string length.
        /// </summary>
        ProductCodeStrLen = 16,

        /// <summary>
        /// Basic product code string length.
        /// </summary>
        BasicProductCodeStrLen = 16,

        /// <summary>
        /// Module code string length.
        /// </summary>
        ModuleCodeStrLen = 16,

        /// <summary>
        /// Shortest product code that a write takes.
        /// </summary>
        ProductCode = 2,

        /// <summary>
        /// Longest code that a write takes (the string with its NUL fills 16 bytes).
        /// </summary>
        Max = ProductCodeStrLen - 1,
    }
}
