namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// Represents CHI connectivity entry point to make debug connection to a device over Lucid.
    /// </summary>
    public interface IChiLucidConnection : IChiConnection
    {
        /// <summary>
        /// Returns a messaging object for this connection.
        /// </summary>
        /// <returns>IBaseMessaging object</returns>
        IBaseMessaging CreateMessaging();
    }
}
