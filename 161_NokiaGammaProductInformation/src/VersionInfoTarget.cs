namespace Nokia.Gamma.ProductInformation
{
    /// <summary>
    /// Version info targets.
    /// </summary>
    internal enum VersionInfoTarget
    {
        /// <summary>
        /// MCU SW version.
        /// </summary>
        Mcusw   = 0x01,

        /// <summary>
        /// Physical HW version.
        /// </summary>
        Hw      = 0x02
    }
}
