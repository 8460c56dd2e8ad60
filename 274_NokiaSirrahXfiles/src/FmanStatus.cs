namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// fman status
    /// </summary>
    internal enum FmanStatus
    {
        /// <summary>
        /// command failed
        /// </summary>
        Fail = 0,

        /// <summary>
        /// command successful
        /// </summary>
        Ok = 1,

        /// <summary>
        /// fman defined invalid folder
        /// </summary>
        InvalidFolder = 3,

        /// <summary>
        /// fman defined invalid sort order
        /// </summary>
        InvalidSortOrder = 8,

        /// <summary>
        /// fman defined target unavailable
        /// </summary>
        TargetUnavailable = 20,

        /// <summary>
        /// fman defined out of memory
        /// </summary>
        OutOfMemory = 21
    }
}
