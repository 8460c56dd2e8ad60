namespace Nokia.CareSuite.PlugIns.MaukkaSimTest
{
    /// <summary>
    /// Maukka test status.
    /// </summary>
    public enum MaukkaTestStatus
    {
        /// <summary>
        /// OK status.
        /// </summary>
        Ok,

        /// <summary>
        /// Error status.
        /// </summary>
        Error
    }

    /// <summary>
    /// Maukka Sim Status.
    /// </summary>
    public enum MaukkaSimStatus
    {
        /// <summary>
        /// No Sim Found.
        /// </summary>
        NoSimFound,

        /// <summary>
        /// Sim 1 Found.
        /// </summary>
        Sim1Found,

        /// <summary>
        /// Sim 2 Found.
        /// </summary>
        Sim2Found,

        /// <summary>
        /// Sim1 and Sim2 Found.
        /// </summary>
        Sim1Sim2Found,

        /// <summary>
        /// Error.
        /// </summary>
        Error
    }
}
