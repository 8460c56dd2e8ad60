namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// mon interface response status value
    /// </summary>
    internal enum MonResponseStatus
    {
        /// <summary>
        /// command successful
        /// </summary>
        Ok = 0,

        /// <summary>
        /// command failed
        /// </summary>
        Fail = 1,

        /// <summary>
        /// no (x_files) crash log found.
        /// </summary>
        NoItemFound = 4,
    }
}
