namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Version info response subblocks.
    /// </summary>
    internal enum VersionInfoResponseSubblock
    {
        /// <summary>
        /// Mcusw.
        /// </summary>
        Mcusw   = 0x48,

        /// <summary>
        /// HW.
        /// </summary>
        Hw      = 0x49
    }
}
