namespace Nokia.Draco.Connectivity
{
    /// <summary>
    /// Interface for connection classes.
    /// </summary>
    public interface IDracoConnection
    {
        /// <summary>
        /// Gets the connection id.
        /// </summary>
        /// <returns>the connection id</returns>
        string GetConnectionId();

        /// <summary>
        /// Gets the messaging object.
        /// </summary>
        /// <returns>the messaging object</returns>
        IDracoMessaging GetMessaging();
    }
}
