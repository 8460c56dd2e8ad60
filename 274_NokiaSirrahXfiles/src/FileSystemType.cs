namespace Nokia.Sirrah.Xfiles
{
    /// <summary>
    /// available file system options
    /// </summary>
    internal enum FileSystemType
    {
        /// <summary>
        /// no platform file system
        /// </summary>
        None,

        /// <summary>
        /// only fman file system available
        /// </summary>
        Fman,

        /// <summary>
        /// only file2 file system available
        /// </summary>
        File2,

        /// <summary>
        /// both fman and file2 available
        /// </summary>
        Both
    }
}
