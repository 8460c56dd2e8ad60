using System.Collections.ObjectModel;

namespace Nokia.Fuse
{
    /// <summary>
    /// Manages the Fuse connections.
    /// </summary>
    public interface IConnectionManagement
    {
        /// <summary>
        /// Gets the list of connection identifiers.
        /// </summary>
        IConnectionIdentifierList ConnectionIdentifiers { get; }

        /// <summary>
        /// Converts the internal object to the given type.
        /// </summary>
        T Translate<T>();

        /// <summary>
        /// Gets the connection identifier of a connection id.
        /// </summary>
        ConnectionIdentifier GetConnectionIdentifier(string connectionId);

        /// <summary>
        /// Makes Fuse read the connection's information again.
        /// </summary>
        void RefreshConnection(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// Changes the name and configuration of a connection.
        /// </summary>
        ConnectionIdentifier ModifyConnection(ConnectionIdentifier connectionIdentifier, string connectionName, string configuration);

        /// <summary>
        /// Pairs the service adapter with a connection.
        /// </summary>
        void PairServiceAdapterWithConnection(ConnectionIdentifier pairedConnection);

        /// <summary>
        /// Removes the service adapter pairing.
        /// </summary>
        void UnpairServiceAdapter();

        /// <summary>
        /// Gets the connection that the service adapter is paired to.
        /// </summary>
        ConnectionIdentifier GetServiceAdapterPairedConnection();

        /// <summary>
        /// Gets the media instances that a connection can be made with.
        /// </summary>
        ReadOnlyCollection<ConnectivityMedia> GetAvailableMedias();
    }
}
