namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Serial number targets.
    /// </summary>
    internal enum SerialNumberTarget
    {
        /// <summary>
        /// Serial number target IMEI.
        /// </summary>
        ImeiPlain = 0x41,

        /// <summary>
        /// Serial number target IMEI2.
        /// </summary>
        Imei2Plain = 0x64,

        /// <summary>
        /// Serial number target InfoSbSnDefault.
        /// </summary>
        InfoSnDefault = 0x5D,
    }
}
