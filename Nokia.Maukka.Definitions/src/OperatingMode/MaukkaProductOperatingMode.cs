namespace Nokia.Maukka.Definitions.OperatingMode
{
    /// <summary>
    /// Operating mode of the device.
    /// </summary>
    public enum MaukkaProductOperatingMode
    {
        /// <summary>
        /// Undefined or unknown product operating mode
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Value: 0421 069a or 0421 069b. Normal mode; the ISI and AT interfaces answer.
        /// </summary>
        Normal = 1,

        /// <summary>
        /// Value: 0421 069c. Local (test) mode.
        /// </summary>
        Local = 2,

        /// <summary>
        /// Value: 0421 06fb. Flash mode.
        /// </summary>
        Flash = 3,
    }
}
