namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Phonet message IDs.
    /// </summary>
    internal enum PnInfoMessageId
    {
        /// <summary>
        /// Serial number read request.
        /// </summary>
        SerialNumberReadReq     = 0x00,

        /// <summary>
        /// Serial number read response.
        /// </summary>
        SerialNumberReadResp    = 0x01,

        /// <summary>
        /// Version read request.
        /// </summary>
        VersionReadReq     = 0x07,

        /// <summary>
        /// Version read response.
        /// </summary>
        VersionReadResp    = 0x08,
        
        /// <summary>
        /// Product info request.
        /// </summary>
        ProdInfoReq = 0x0B,

        /// <summary>
        /// Product info response.
        /// </summary>
        ProdInfoResp = 0x0C,
        
        /// <summary>
        /// Product info write request.
        /// </summary>
        ProdInfoWriteReq = 0x0D,

        /// <summary>
        /// Product info write response.
        /// </summary>
        ProdInfoWriteResp = 0x0E,
        
        /// <summary>
        /// Product info request.
        /// </summary>
        ProductInfoReq = 0x15,

        /// <summary>
        /// Product info response.
        /// </summary>
        ProductInfoResp = 0x16,

        /// <summary>
        /// Rooting detection request.
        /// </summary>
        RootingDetectionReq = 0x44,

        /// <summary>
        /// Rooting detection response.
        /// </summary>
        RootingDetectionResp = 0x45
    }
}
