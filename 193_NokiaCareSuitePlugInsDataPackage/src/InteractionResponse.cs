namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// Specifies the user's answer to an interaction request.
    /// </summary>
    public enum InteractionResponse
    {
        /// <summary>
        /// The offline data should be used.
        /// </summary>
        UseOffline,

        /// <summary>
        /// The offline data should not be used.
        /// </summary>
        DoNotUseOffline
    }
}
