namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// status codes for platform super m_cusw server traffic
    /// </summary>
    internal enum SosMcResponseStatus
    {
        /// <summary>
        /// Status value for no error
        /// </summary>
        Ok = 0xE0,

        /// <summary>
        /// Status value for error in processing request
        /// </summary>
        NotOk = 0xE1,

        /// <summary>
        /// Status value to indicate requested file is corrupted
        /// </summary>
        FileCorrupted = 0xE2,

        /// <summary>
        /// Status value to indicate invalid index in the request
        /// </summary>
        InvalidIndex = 0xE3,

        /// <summary>
        /// Status value to indicate invalid file part index in the request
        /// </summary>
        InvalidFilePartIndex = 0xE4,
    }
}
