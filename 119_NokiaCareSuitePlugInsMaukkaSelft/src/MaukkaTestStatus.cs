namespace Nokia.CareSuite.PlugIns.MaukkaSelftest
{
    /// <summary>
    /// Represents the status of the Maukka test.
    /// </summary>
    public enum MaukkaTestStatus
    {
        /// <summary>
        /// Indicates that All is OK.
        /// </summary>
        Ok = 0,

        /// <summary>
        /// Indicates that Error.
        /// </summary>
        Error = 1
    }
}
