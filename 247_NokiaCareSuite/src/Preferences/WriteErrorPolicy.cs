namespace Nokia.CareSuite.Preferences
{
    /// <summary>
    /// Error handling policies encapsulation for write operations
    /// </summary>
    public enum WriteErrorPolicy
    {
        /// <summary>
        /// Throw application level exception during a write error
        /// </summary>
        ThrowException,

        /// <summary>
        /// Create new preferences file and save given preferences
        /// </summary>
        CreateNewFile
    }
}
