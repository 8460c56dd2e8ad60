namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// message id's with platform mon server
    /// </summary>
    internal enum PnMonMessageId
    {
        /// <summary>
        /// Gets available Mulder crash data
        /// </summary>
        MonMulderDumpIdGetReq = 45,

        /// <summary>
        /// Gets available Mulder crash data response
        /// </summary>
        MonMulderDumpIdGetResp = 46,

        /// <summary>
        /// Gets the informed Mulder crash file
        /// </summary>
        MonMulderDumpGetReq = 47,

        /// <summary>
        /// Gets the informed Mulder crash file response
        /// </summary>
        MonMulderDumpGetResp = 48,

        /// <summary>
        /// Delete informed Mulder crash file
        /// </summary>
        MonMulderDumpDeleteReq = 51,

        /// <summary>
        /// Delete informed Mulder crash file response
        /// </summary>
        MonMulderDumpDeleteResp = 52,
    }
}
