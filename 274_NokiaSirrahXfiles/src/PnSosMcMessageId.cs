namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// sos message id's with platform super mcusw server
    /// </summary>
    internal enum PnSosMcMessageId
    {
        /// <summary>
        /// read number of files request
        /// </summary>
        ReadNumberOfFilesReq = 0x11,

        /// <summary>
        /// read number of files response
        /// </summary>
        ReadNumberOfFilesResp = 0x21,

        /// <summary>
        /// read file info request
        /// </summary>
        ReadFileInfoReq = 0x12,

        /// <summary>
        /// read file info response
        /// </summary>
        ReadFileInfoResp = 0x22,

        /// <summary>
        /// read file content request
        /// </summary>
        ReadFileContentReq = 0x13,

        /// <summary>
        /// read file content response
        /// </summary>
        ReadFileContentResp = 0x23,

        /// <summary>
        /// erase all files request
        /// </summary>
        EraseAllFilesReq = 0x14,

        /// <summary>
        /// erase all files response
        /// </summary>
        EraseAllFilesResp = 0x24,
    }
}
