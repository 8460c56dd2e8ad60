namespace Nokia.WindowsPhone8.Definitions.Ncsd
{
    /// <summary>
    /// SIM lock state read through NCSD.
    /// </summary>
    public class SimLockActiveInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether a SIM lock is active.
        /// </summary>
        public bool IsActive { get; set; }
    }
}
