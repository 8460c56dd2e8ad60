namespace Nokia.CareSuite.PlugIns.DataPackageAccess
{
    /// <summary>
    /// Specifies the interaction request that is given in the event when the online-offline data combination failed.
    /// </summary>
    /// <remarks>
    /// The UI will need to interact with the user, based on the reason for the failure of the combination.
    /// </remarks>
    public enum InteractionRequest
    {
        /// <summary>
        /// The offline data is newer than the online data. No interaction is required just display the reason for the failure.
        /// </summary>
        OlderOnlineNewerOffline,

        /// <summary>
        /// <para>There is no online data in the response.</para>
        /// The UI should ask if the user wants to use offline data if this exists.
        /// </summary>
        NoOnlineOffline
    }
}
