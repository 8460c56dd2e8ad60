/*
 * Declares the contract for managing connections on a server, whose address FuseServerAddress
 * exposes. Callers list, add, modify, remove, refresh and reorder connections identified by
 * ConnectionIdentifier. They can also query whether a product is present and its type, and pair a
 * connection with a service adapter. Five events report added, removed and modified connections,
 * product information changes and connection order changes.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Nokia.Fuse;

namespace FuseUINext
{
    public interface ICommunicationService
    {
        event EventHandler<ConnectionEventArgs> ConnectionAdded;

        event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        event EventHandler<ConnectionEventArgs> ConnectionModified;

        event EventHandler<ProductInformationEventArgs> ProductInformationChanged;

        event EventHandler<EventArgs> ConnectionOrderChanged;

        string FuseServerAddress { get; }

        ReadOnlyCollection<ConnectionIdentifier> ReadConnectionIdentifiers();

        void RefreshConnection(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// This is the Task-returning counterpart of RefreshConnection, for callers that await the
        /// refresh.
        /// </summary>
        Task RefreshConnectionAsync(ConnectionIdentifier connectionIdentifier);

        void RemoveConnection(ConnectionIdentifier connectionIdentifier);

        void SwapConnections(ConnectionIdentifier firstConnectionIdentifier, ConnectionIdentifier secondConnectionIdentifier);

        ConnectionIdentifier AddConnection(string connectionName, string connectionConfiguration);

        FuseMediaConfiguration GetConnectionConfiguration(ConnectionIdentifier connectionIdentifier);

        ReadOnlyCollection<FuseMediaConfiguration> GetInitialConfigurations();

        void ModifyConnection(ConnectionIdentifier connectionIdentifier, string connectionName, string connectionParameters);

        bool ReadIsProductPresent(ConnectionIdentifier connectionIdentifier);

        string ReadProductType(ConnectionIdentifier connectionIdentifier);

        /// <summary>
        /// It takes no identifier and returns a single one, matching
        /// UnpairServiceAdapterConnection, which also takes no identifier.
        /// </summary>
        ConnectionIdentifier GetPairedConnectionIdentifier();

        void PairConnectionWithServiceAdapter(ConnectionIdentifier connectionIdentifier);

        void UnpairServiceAdapterConnection();

        ServiceAdapterPairState GetServiceAdapterState(ConnectionIdentifier connectionIdentifier);

        ReadOnlyCollection<ConnectionIdentifier> GetConnectionIdentifiers();
    }
}
