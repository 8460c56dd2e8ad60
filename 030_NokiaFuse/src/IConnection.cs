namespace Nokia.Fuse
{
    /// <summary>
    /// A Fuse connection.
    /// </summary>
    public interface IConnection
    {
        /// <summary>
        /// Gets the attached Fuse connection.
        /// </summary>
        ConnectionIdentifier ConnectionIdentifier { get; }

        /// <summary>
        /// Converts the internal object to the given type.
        /// </summary>
        T Translate<T>();

        /// <summary>
        /// Attaches the connection to the given Fuse connection identifier.
        /// </summary>
        void Attach(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// Detaches the attached Fuse connection.
        /// </summary>
        void Detach();

        /// <summary>
        /// Connects the attached Fuse connection to media.
        /// </summary>
        void ConnectToMedia();

        /// <summary>
        /// Disconnects the attached Fuse connection from media.
        /// </summary>
        void DisconnectFromMedia();

        /// <summary>
        /// Gets the configuration of the attached Fuse connection.
        /// </summary>
        string GetConfiguration();
    }
}
