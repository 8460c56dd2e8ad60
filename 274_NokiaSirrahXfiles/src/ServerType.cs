namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// server id's for platform mon, platform file server and platform super mcusw servers
    /// </summary>
    internal enum ServerType
    {
        /// <summary>
        /// platform mon server id
        /// </summary>
        PnMon = 56,

        /// <summary>
        /// platform super mcusw server id
        /// </summary>
        PnSosMc = 224,

        /// <summary>
        /// platform file server id
        /// </summary>
        PnFile = 109,
    }
}
