/*
 * Lends one DtlConnection per connection id to one client at a time. Attach records the holder and
 * gets the connection, creating it through the loader and binding it to the identifier resolved
 * for the id. Only an id's first client triggers ConnectToMedia. A later, different client causes
 * the previous holder to be detached first.
 */
using System.Collections.Generic;
using FuseLib;

namespace Nokia.CareSuite.MultiTools.FuseConnectionManager
{
    public class FuseConnectionManager : IFuseConnectionManager
    {
        /// <summary>
        /// Current holder per connection id. Ids compare ignoring case, so "USB1" and "usb1" name
        /// the same slot.
        /// </summary>
        private readonly Dictionary<string, IFuseConnectionClient> attachedClients =
            new Dictionary<string, IFuseConnectionClient>(8 /* initial capacity */, System.StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Connections created so far, one per id and reused on every later attach; nothing here
        /// removes an entry.
        /// </summary>
        private readonly Dictionary<string, DtlConnection> connections =
            new Dictionary<string, DtlConnection>(8 /* initial capacity */, System.StringComparer.OrdinalIgnoreCase);

        private readonly FuseLoader fuseLoader;
        private readonly IConnectionServices connectionServices;

        public FuseConnectionManager()
            : this(new FuseLoaderClass())
        {
        }

        internal FuseConnectionManager(FuseLoader fuseLoader)
        {
            this.fuseLoader = fuseLoader;
            // Created once and reused by GetConnection to turn ids into connection identifiers.
            this.connectionServices = fuseLoader.CreateConnectionServices();
        }

        FuseLoader IFuseConnectionManager.FuseLoader
        {
            get
            {
                return this.fuseLoader;
            }
        }

        void IFuseConnectionManager.Attach(IFuseConnectionClient client, string connectionId)
        {
            if (this.AnyClientIsAttachedToConnection(connectionId))
            {
                var currentAttachedClient = this.attachedClients[connectionId];
                // Re-attaching the current holder does nothing: it is neither detached nor handed
                // the connection again.
                if (!ReferenceEquals(client, currentAttachedClient))
                {
                    // The old holder is told before the slot is replaced. The media link is not
                    // reopened because the connection already exists.
                    currentAttachedClient.Detach(connectionId);
                    this.attachedClients[connectionId] = client;
                    client.Attach(connectionId, this.GetConnection(connectionId));
                }
            }
            else
            {
                // The id's first client: the connection is handed over before ConnectToMedia opens
                // the media link.
                this.attachedClients[connectionId] = client;
                var connection = this.GetConnection(connectionId);
                client.Attach(connectionId, connection);
                ((IDtlConnection)connection).ConnectToMedia();
            }
        }

        private DtlConnection GetConnection(string connectionId)
        {
            // Lazily creates the connection and attaches it to the resolved identifier, so later
            // calls return the same instance.
            if (!this.connections.ContainsKey(connectionId))
            {
                this.connections[connectionId] = this.fuseLoader.CreateDtlConnection();
                var connectionIdentifier = this.connectionServices.GetConnectionIdentifier(connectionId);
                ((IDtlConnection)this.connections[connectionId]).Attach(connectionIdentifier);
            }

            return this.connections[connectionId];
        }

        private bool AnyClientIsAttachedToConnection(string connectionId)
        {
            return this.attachedClients.ContainsKey(connectionId);
        }
    }
}
