namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// file2 status
    /// </summary>
    internal enum File2Status
    {
        /// <summary>
        /// command successful
        /// </summary>
        Ok = 0,

        /// <summary>
        /// generic failing state
        /// </summary>
        Fail = 1,
        
        /// <summary>
        /// The requested access was not permitted.
        /// </summary>
        EAccessDenied = 21,

        /// <summary>
        /// An attempt was made to read from a directory, where reading from a directory is not supported.
        /// </summary>
        EDevice = 25,

        /// <summary>
        /// File doesn't exist
        /// </summary>
        ENoEnt = 6,

        /// <summary>
        /// Not ready error, specified by fman file reading api
        /// </summary>
        ENotReady = 9,

        /// <summary>
        /// Generic error, specified by fman file reading api
        /// </summary>
        EFail = 12,

        /// <summary>
        /// defined in file2 protocol docx
        /// </summary>
        MoreData = 13,

        /// <summary>
        /// defined in file2 protocol docx
        /// </summary>
        Empty = 14,
    }
}
