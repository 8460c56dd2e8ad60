namespace Nokia.CareSuite.Preferences
{
    /// <summary>
    /// Error handling policies encapsulation for read operations
    /// </summary>
    public enum ReadErrorPolicy
    {
        /// <summary>
        /// Throw application level exception during a read error
        /// </summary>
        ThrowException,

        /// <summary>
        /// Ignore read error and continue with a default value
        /// </summary>
        ReadDefault
    }
}
