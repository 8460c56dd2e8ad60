namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Response status codes.
    /// </summary>
    internal enum ResponseStatus
    {
        /// <summary>
        /// Response status OK.
        /// </summary>
        Ok = 0x00,

        /// <summary>
        /// Response IMEI fail.
        /// </summary>
        Fail = 0x01,

        /// <summary>
        /// Response IMEI number not found.
        /// </summary>
        NoNumber = 0x02,

        /// <summary>
        /// Response not supported.
        /// </summary>
        NotSupported = 0x03,
    }
}
