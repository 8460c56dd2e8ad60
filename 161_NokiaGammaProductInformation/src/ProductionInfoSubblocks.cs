namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Production info subblock codes.
    /// </summary>
    internal enum ProductionInfoSubblocks
    {
        /// <summary>
        /// PSN subblock.
        /// </summary>
        PsnSubblock = 0x4D,

        /// <summary>
        /// Product code.
        /// </summary>
        ProductCode = 0x4E,

        /// <summary>
        /// Basic product code.
        /// </summary>
        BasicProductCode = 0x4F,

        /// <summary>
        /// Module code.
        /// </summary>
        ModuleCode = 0x50,

        /// <summary>
        /// Flash code.
        /// </summary>
        FlashCode = 0x51,

        /// <summary>
        /// Order number.
        /// </summary>
        OrderNumber = 0x52,

        /// <summary>
        /// Product specific data.
        /// </summary>
        ProductSpecificData = 0x53,

        /// <summary>
        /// ATO.
        /// </summary>
        Ato = 0x5C,

        /// <summary>
        /// Long format PSN.
        /// </summary>
        LongPsnSubblock = 0x59,

        /// <summary>
        /// Serial number default type.
        /// </summary>
        SnDefaultType = 0x5E,

        /// <summary>
        /// Secure chip SN (64-bit identifier of the security chip).
        /// </summary>
        SecureChipSn = 0x90
        
    }
}
