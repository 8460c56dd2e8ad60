namespace Nokia.Pelravik.Label.Label
{
    /// <summary>
    /// Defines debug info data.
    /// </summary>
    public class RdcDebugInfo
    {
        /// <summary>
        /// Gets HW debug state value.
        /// </summary>
        public byte[] HwDebug { get; internal set; }

        /// <summary>
        /// Gets SW debug state value.
        /// </summary>
        public byte[] SwDebug { get; internal set; }

        /// <summary>
        /// Gets security mode value.
        /// </summary>
        public byte[] SecurityMode { get; internal set; }
    }
}
