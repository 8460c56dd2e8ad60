/*
 * Tracks the device connections reported by the FuseLib COM library, keeps one
 * FuseConnectionInternal for each, and raises events when an entry is added, removed, renamed or
 * changes product state. MEF calls OnImportsSatisfied, which starts LoadFuse; after that,
 * connection-service callbacks create or drop entries, and presence and identification callbacks
 * update the product fields of existing entries. Every callback, and the queued work of
 * RefreshConnection, changes state under syncRoot and raises its event only after leaving that
 * lock. Connections whose friendly name contains "CU-4" never get an entry; only the latest one is
 * kept in serviceAdapterConnection. Dispose unregisters events and releases the COM objects, after
 * which GetConnections and RefreshConnection throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

using Nokia.CareSuite.Diagnostics;

using FuseLib;

namespace Nokia.CareSuite.Connectivity
{
    [Export(typeof(IFuseConnectivity))]
    public sealed partial class FuseConnectivity : IFuseConnectivity, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Guards internalConnections, the COM fields and isDisposed; handlers hold it for the
        /// whole update and release it before raising events, so subscriber code never runs while
        /// it is held.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// One entry per non-CU-4 connection, found by ConnectionId, which holds the DTL connection
        /// Guid.
        /// </summary>
        private readonly List<FuseConnectionInternal> internalConnections = new List<FuseConnectionInternal>();

        private FuseLoader fuseLoader;
        private ConnectionServices connectionServices;
        private Detection fuseDetection;
        private ProductPresence fuseProductPresence;
        private ProductIdentification fuseProductIdentification;
        /// <summary>
        /// The most recent connection whose friendly name contains "CU-4"; such connections stay
        /// out of internalConnections and raise no events.
        /// </summary>
        private DtlConnectionIdentifier serviceAdapterConnection;

        /// <summary>
        /// Volatile because VerifyNotDisposed reads it without syncRoot, as RefreshConnection does
        /// before it queues its work.
        /// </summary>
        private volatile bool isDisposed;

        /// <summary>
        /// Each event runs on the thread that delivered the triggering callback, or on a
        /// thread-pool thread for RefreshConnection.
        /// </summary>
        public event EventHandler<FuseConnectionInternalEventArgs> ConnectionAdded;
        public event EventHandler<FuseConnectionInternalEventArgs> ConnectionRemoved;
        public event EventHandler<FuseConnectionInternalEventArgs> ConnectionParametersUpdated;
        public event EventHandler<FuseConnectionInternalEventArgs> ConnectionUpdated;

        /// <summary>
        /// The returned array is a snapshot, so later adds and removes do not change it, but its
        /// elements are the same live objects that the handlers keep changing.
        /// </summary>
        public ReadOnlyCollection<FuseConnectionInternal> GetConnections()
        {
            lock (syncRoot)
            {
                VerifyNotDisposed();

                return Array.AsReadOnly(internalConnections.ToArray());
            }
        }

        /// <summary>
        /// Returns at once; the refresh runs on a thread-pool thread and reports only through
        /// ConnectionUpdated, and failures are traced rather than thrown to the caller.
        /// </summary>
        public void RefreshConnection(FuseConnectionInternal connection)
        {
            VerifyNotDisposed();

            ThreadPool.QueueUserWorkItem(delegate
            {
                // Locking the connection object makes refreshes of one connection exclusive: a
                // request that arrives while another is running is dropped, not queued. Returning
                // before the try keeps the finally from exiting a monitor that was never entered.
                if (!Monitor.TryEnter(connection))
                {
                    return;
                }

                try
                {
                    // Locks are taken in the order connection, then syncRoot, and the monitor on
                    // connection is still held while ConnectionUpdated runs.
                    lock (syncRoot)
                    {
                        if (isDisposed)
                        {
                            return;
                        }

                        // IsProductPresence also writes ProductConnected, so in the else branch it
                        // has already been set to false.
                        if (IsProductPresence(connection.ConnectionId))
                        {
                            UpdateConnectionProductData(connection.ConnectionId);
                        }
                        else
                        {
                            // Cleared to empty strings here, whereas an absent-state presence
                            // event sets the same fields to null.
                            connection.ProductType = string.Empty;
                            connection.ProductName = string.Empty;
                            connection.ProductId = string.Empty;
                            connection.ProductIdentified = false;
                        }
                    }

                    OnConnectionUpdated(new FuseConnectionInternalEventArgs(connection));
                }
                catch (Exception exception)
                {
                    Tracer<FuseConnectivity>.WriteError(exception, "Unexpected error during refresh");
                }
                finally
                {
                    Monitor.Exit(connection);
                }
            });
        }

        /// <summary>
        /// A second call finds isDisposed set and returns without doing anything.
        /// </summary>
        public void Dispose()
        {
            lock (syncRoot)
            {
                if (isDisposed)
                {
                    return;
                }

                // Do not listen for any events any more.
                foreach (var connectionIdentifier in internalConnections.Select(c => connectionServices.GetConnectionIdentifier(c.ConnectionId)))
                {
                    // Each entry is mapped back to its COM identifier through connectionServices,
                    // which is why the objects are released only after this loop.
                    fuseProductPresence.UnregisterProductPresenceEvents(connectionIdentifier);
                    fuseProductIdentification.UnregisterProductIdentificationEvents(connectionIdentifier);
                }

                // Release all created objects.
                ReleaseComObject(connectionServices);
                ReleaseComObject(serviceAdapterConnection);
                ReleaseComObject(fuseProductIdentification);
                ReleaseComObject(fuseProductPresence);
                ReleaseComObject(fuseDetection);
                ReleaseComObject(fuseLoader);

                // Clear any references to these objects.
                connectionServices = null;
                serviceAdapterConnection = null;
                fuseProductIdentification = null;
                fuseProductPresence = null;
                fuseDetection = null;
                fuseLoader = null;

                // Mark this object as disposed.
                isDisposed = true;
            }
        }

        /// <summary>
        /// MEF calls this once the imports are satisfied; all Fuse set-up is done in LoadFuse.
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            LoadFuse();
        }

        /// <summary>
        /// Skips null and plain managed objects, so any field can be passed, including one that was
        /// already cleared.
        /// </summary>
        private static void ReleaseComObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
            {
                Marshal.ReleaseComObject(o);
            }
        }

        private void VerifyNotDisposed()
        {
            if (isDisposed)
            {
                throw new ObjectDisposedException(null);
            }
        }

        /// <summary>
        /// For a Guid that is already known, the existing entry is kept, but its product data is
        /// read again and both event registrations are repeated; ConnectionAdded is raised with the
        /// stored instance in either case.
        /// </summary>
        private void HandleConnectionServicesOnConnectionAdded(DtlConnectionIdentifier dtlConnectionIdentifier)
        {
            try
            {
                FuseConnectionInternal connectionAdded;
                lock (syncRoot)
                {
                    if (isDisposed)
                    {
                        return;
                    }

                    // A CU-4 connection replaces serviceAdapterConnection and gets no entry, no
                    // registrations and no event.
                    if (dtlConnectionIdentifier.FriendlyName.Contains("CU-4"))    //IRC modems
                    {
                        serviceAdapterConnection = dtlConnectionIdentifier;
                        return;
                    }

                    if (GetInternalConnection(dtlConnectionIdentifier.Guid) == null)
                    {
                        CreateNewConnection(dtlConnectionIdentifier);
                    }
                    // Presence and identity are read here so the entry is filled before
                    // ConnectionAdded fires; the registrations that follow send later changes to
                    // the presence and identification handlers.
                    if (IsProductPresence(dtlConnectionIdentifier.Guid))
                    {
                        UpdateConnectionProductData(dtlConnectionIdentifier.Guid);
                    }
                    RegisterToProductPresence(dtlConnectionIdentifier);
                    RegisterToProductIdentification(dtlConnectionIdentifier);

                    connectionAdded = GetInternalConnection(dtlConnectionIdentifier.Guid);
                }

                OnConnectionAdded(new FuseConnectionInternalEventArgs(connectionAdded));
            }
            catch (Exception exception)
            {
                Tracer<FuseConnectivity>.WriteError(exception);
            }
        }

        private void OnConnectionAdded(FuseConnectionInternalEventArgs args)
        {
            var connectionAddedHandler = ConnectionAdded;
            if (connectionAddedHandler != null)
            {
                connectionAddedHandler(this, args);
            }
        }

        /// <summary>
        /// For an unknown Guid, RemoveConnection returns null and the event-args constructor throws
        /// ArgumentNullException; the catch only traces it, so no ConnectionRemoved is raised.
        /// </summary>
        private void HandleConnectionServicesOnConnectionRemoved(DtlConnectionIdentifier dtlConnectionIdentifier)
        {
            try
            {
                FuseConnectionInternal connectionRemoved;
                lock (syncRoot)
                {
                    if (isDisposed)
                    {
                        return;
                    }

                    if (dtlConnectionIdentifier.FriendlyName.Contains("CU-4"))    //IRC modems
                    {
                        // Any CU-4 removal clears serviceAdapterConnection, whichever CU-4
                        // connection was stored.
                        serviceAdapterConnection = null;
                        return;
                    }
                    connectionRemoved = RemoveConnection(dtlConnectionIdentifier);
                }

                OnConnectionRemoved(new FuseConnectionInternalEventArgs(connectionRemoved));
            }
            catch (Exception exception)
            {
                Tracer<FuseConnectivity>.WriteError(exception);
            }
        }

        private void OnConnectionRemoved(FuseConnectionInternalEventArgs args)
        {
            var connectionRemovedHandler = ConnectionRemoved;
            if (connectionRemovedHandler != null)
            {
                connectionRemovedHandler(this, args);
            }
        }

        /// <summary>
        /// Only ConnectionName is refreshed; media type, port and Information keep the values read
        /// when the entry was created.
        /// </summary>
        private void HandleConnectionServicesOnConnectionModified(DtlConnectionIdentifier dtlConnectionIdentifier)
        {
            try
            {
                FuseConnectionInternal connectionModified;
                lock (syncRoot)
                {
                    if (isDisposed)
                    {
                        return;
                    }

                    if (dtlConnectionIdentifier.FriendlyName.Contains("CU-4"))
                    {
                        serviceAdapterConnection = dtlConnectionIdentifier;
                        return;
                    }

                    connectionModified = GetInternalConnection(dtlConnectionIdentifier.Guid);
                    connectionModified.ConnectionName = dtlConnectionIdentifier.FriendlyName;
                }

                OnConnectionParametersUpdated(new FuseConnectionInternalEventArgs(connectionModified));
            }
            catch (Exception exception)
            {
                Tracer<FuseConnectivity>.WriteError(exception);
            }
        }

        /// <summary>
        /// Presence changes touch only ProductConnected and the product fields; identity data
        /// arrives separately through HandleProductIdentificationOnProductIdentified.
        /// </summary>
        private void HandleFuseProductPresenceOnProductPresenceChanged(DtlConnectionIdentifier dtlConnectionIdentifier,
                                                                       EnumDtlProductPresenceState dtlProductPresenceState)
        {
            try
            {
                FuseConnectionInternal connectionModified;
                lock (syncRoot)
                {
                    if (isDisposed)
                    {
                        return;
                    }

                    if (dtlConnectionIdentifier.FriendlyName.Contains("CU-4"))
                    {
                        return;
                    }

                    ChangeConnectionState(dtlConnectionIdentifier, dtlProductPresenceState);
                    connectionModified = GetInternalConnection(dtlConnectionIdentifier.Guid);
                }

                OnConnectionUpdated(new FuseConnectionInternalEventArgs(connectionModified));
            }
            catch (Exception exception)
            {
                Tracer<FuseConnectivity>.WriteError(exception, "Unexpected error during presence event handling");
            }
        }

        private void OnConnectionUpdated(FuseConnectionInternalEventArgs args)
        {
            var connectionUpdatedHandler = ConnectionUpdated;
            if (connectionUpdatedHandler != null)
            {
                connectionUpdatedHandler(this, args);
            }
        }

        private void OnConnectionParametersUpdated(FuseConnectionInternalEventArgs args)
        {
            var connectionParametersUpdatedHandler = ConnectionParametersUpdated;
            if (connectionParametersUpdatedHandler != null)
            {
                connectionParametersUpdatedHandler(this, args);
            }
        }

        private void HandleProductIdentificationOnProductIdentified(
            DtlConnectionIdentifier dtlConnectionIdentifier,
            ProductIdentity productIdentificationFields)
        {
            try
            {
                FuseConnectionInternal connectionModified;
                lock (syncRoot)
                {
                    if (isDisposed)
                    {
                        return;
                    }

                    ChangeConnectionIdentification(dtlConnectionIdentifier, productIdentificationFields);
                    connectionModified = GetInternalConnection(dtlConnectionIdentifier.Guid);
                }

                OnConnectionUpdated(new FuseConnectionInternalEventArgs(connectionModified));
            }
            catch (Exception exception)
            {
                Tracer<FuseConnectivity>.WriteError(exception, "Unexpected error during identification event handling");
            }
        }

        /// <summary>
        /// Copies the four fields from identity data pushed by the identification event, then marks
        /// the entry identified; a Guid with no entry changes nothing here.
        /// </summary>
        private void ChangeConnectionIdentification(DtlConnectionIdentifier dtlConnectionIdentifier, ProductIdentity productIdentificationFields)
        {
            FuseConnectionInternal connection = GetInternalConnection(dtlConnectionIdentifier.Guid);
            if (connection == null)
            {
                return;
            }

            connection.ProductType = ReadProductData(productIdentificationFields, EnumProductIdentification.PiProductSeries);
            connection.ProductName = ReadProductData(productIdentificationFields, EnumProductIdentification.PiSalesCode);
            connection.ProductId = ReadProductData(productIdentificationFields, EnumProductIdentification.PiProductCode);
            connection.DeviceInterfaceGuid = ReadProductData(productIdentificationFields, EnumProductIdentification.PiInternalType);

            connection.ProductIdentified = true;
        }

        /// <summary>
        /// ProductIdentified is reset to false in both branches, so a newly present device counts
        /// as unidentified until an identification event or a refresh sets it again;
        /// DeviceInterfaceGuid is left unchanged.
        /// </summary>
        private void ChangeConnectionState(DtlConnectionIdentifier dtlConnectionIdentifier, EnumDtlProductPresenceState dtlProductPresenceState)
        {
            FuseConnectionInternal connection = GetInternalConnection(dtlConnectionIdentifier.Guid);
            if (connection == null)
            {
                return;
            }

            if (dtlProductPresenceState == EnumDtlProductPresenceState.DtlPrsPresent)
            {
                connection.ProductConnected = true;
            }
            else
            {
                connection.ProductConnected = false;
                connection.ProductType = null;
                connection.ProductName = null;
                connection.ProductId = null;
            }

            connection.ProductIdentified = false;
        }

        /// <summary>
        /// Matches on Guid only, removes the first match and returns it, or returns null when there
        /// is none.
        /// </summary>
        private FuseConnectionInternal RemoveConnection(DtlConnectionIdentifier connectionIdentifier)
        {
            var connectionToBeRemoved = internalConnections.FirstOrDefault(c => c.ConnectionId == connectionIdentifier.Guid);
            if (connectionToBeRemoved != null)
            {
                internalConnections.Remove(connectionToBeRemoved);
            }

            return connectionToBeRemoved;
        }

        /// <summary>
        /// Product strings start empty, both flags start false, DeviceInterfaceGuid stays null from
        /// the constructor, and Information takes the identifier's IP information text.
        /// </summary>
        private void CreateNewConnection(DtlConnectionIdentifier connectionIdentifier)
        {
            //Find out if product is WLAN or USB, also read PortId
            string mediaType = GetMediaType(connectionIdentifier);
            string portId = GetPortId(connectionIdentifier);

            var connection = new FuseConnectionInternal
                                 {
                                     ConnectionId = connectionIdentifier.Guid,
                                     ConnectionName = connectionIdentifier.FriendlyName,
                                     MediaType = mediaType,
                                     ProductConnected = false,
                                     ProductIdentified = false,
                                     ProductType = string.Empty,
                                     ProductName = string.Empty,
                                     ProductId = string.Empty,
                                     PortId = portId,
                                     Information = connectionIdentifier.IpInformation
                                 };

            internalConnections.Add(connection);
        }

        /// <summary>
        /// Opens a temporary DTL connection only to read its configuration string, and releases it
        /// before parsing. Tokens are split on spaces and then on colons; the piece after the first
        /// colon of the first token whose key equals BUS_NAME, ignoring case, is returned, so the
        /// sample above gives "Ethernet". With no such token the result is empty, and a value that
        /// contains a colon is cut off at that colon.
        /// </summary>
        string GetMediaType(DtlConnectionIdentifier connectionIdentifier)
        {
            DtlConnection connection = fuseLoader.CreateDtlConnection();
            connection.Attach(connectionIdentifier);
            // The result is supposedly in the form "BUS_NAME:Ethernet PORT_ID:Castor_LAN_C_Connection IP_ADDRESS:<address>"
            string properties = connection.GetConfiguration();
            ReleaseComObject(connection);
            string[] dtlConnectionItemsString = properties.Split(' ');
            foreach (string dtlConnectionItemString in dtlConnectionItemsString)
            {
                string[] dtlConnectionItemStringPair = dtlConnectionItemString.Split(':');

                if (dtlConnectionItemStringPair[0].Equals("BUS_NAME", StringComparison.OrdinalIgnoreCase))
                {
                    return dtlConnectionItemStringPair[1];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Same parsing as GetMediaType, using the key PORT_ID on a second connection that is
        /// attached separately; for the sample it returns the text between "PORT_ID:" and the next
        /// space.
        /// </summary>
        string GetPortId(DtlConnectionIdentifier connectionIdentifier)
        {
            DtlConnection connection = fuseLoader.CreateDtlConnection();
            connection.Attach(connectionIdentifier);
            // The result is supposedly in the form "BUS_NAME:Ethernet PORT_ID:Castor_LAN_C_Connection IP_ADDRESS:<address>"
            string properties = connection.GetConfiguration();
            ReleaseComObject(connection);
            string[] dtlConnectionItemsString = properties.Split(' ');
            foreach (string dtlConnectionItemString in dtlConnectionItemsString)
            {
                string[] dtlConnectionItemStringPair = dtlConnectionItemString.Split(':');

                if (dtlConnectionItemStringPair[0].Equals("PORT_ID", StringComparison.OrdinalIgnoreCase))
                {
                    return dtlConnectionItemStringPair[1];
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Linear search that returns the first entry with this ConnectionId, or null.
        /// </summary>
        private FuseConnectionInternal GetInternalConnection(string id)
        {
            return internalConnections.FirstOrDefault(fuseConnectionInternal => id == fuseConnectionInternal.ConnectionId);
        }

        /// <summary>
        /// Walks the COM collection with indexes 1 through Count. Unlike the added handler, it
        /// registers before creating the entry and does not check for an existing one, and it
        /// raises no events.
        /// </summary>
        private void UpdateConnectionsAndEvents()
        {
            var dtlConnectionIdentifiers = connectionServices.ConnectionIdentifiers;
            for (int i = 1; i <= dtlConnectionIdentifiers.Count; ++i)
            {
                DtlConnectionIdentifier connectionIdentifier = dtlConnectionIdentifiers[i];
                if (connectionIdentifier.FriendlyName.Contains("CU-4"))   //IRC-modems
                {
                    serviceAdapterConnection = connectionIdentifier;
                    continue;
                }

                RegisterToProductPresence(connectionIdentifier);
                RegisterToProductIdentification(connectionIdentifier);

                CreateNewConnection(connectionIdentifier);

                if (IsProductPresence(connectionIdentifier.Guid))
                {
                    UpdateConnectionProductData(connectionIdentifier.Guid);
                }
            }
        }

        /// <summary>
        /// True only when the connection services know the Guid and report DtlPrsPresent. As a side
        /// effect, the result is also written to ProductConnected on the stored entry, if there is
        /// one.
        /// </summary>
        private bool IsProductPresence(string connectionId)
        {
            var connectionIdentifier = connectionServices.GetConnectionIdentifier(connectionId);
            var connection = GetInternalConnection(connectionId);
            bool isProductPresence = false;
            if (connectionIdentifier != null)
            {
                EnumDtlProductPresenceState presenceState =
                    fuseDetection.ProductPresence.ReadProductPresence(connectionIdentifier);
                if (presenceState == EnumDtlProductPresenceState.DtlPrsPresent)
                {
                    isProductPresence = true;
                }
            }

            if (connection != null)
            {
                connection.ProductConnected = isProductPresence;
            }
            return isProductPresence;
        }

        /// <summary>
        /// Reads the identity synchronously, passing the same 77u used when registering for
        /// identification events. The finally sets ProductIdentified to true even when the read
        /// fails: a COMException is traced and leaves the three product strings empty while
        /// DeviceInterfaceGuid keeps its old value, and any other exception propagates after the
        /// flag is set.
        /// </summary>
        private void UpdateConnectionProductData(string connectionId)
        {
            var connectionIdentifier = connectionServices.GetConnectionIdentifier(connectionId);
            var connection = GetInternalConnection(connectionId);
            if (connection == null)
            {
                return;
            }

            try
            {
                ProductIdentity productReadResult =
                    fuseDetection.ProductIdentification.ReadProductIdentity(connectionIdentifier, 77u);
                connection.ProductType = ReadProductData(productReadResult, EnumProductIdentification.PiProductSeries);
                connection.ProductName = ReadProductData(productReadResult, EnumProductIdentification.PiSalesCode);
                connection.ProductId = ReadProductData(productReadResult, EnumProductIdentification.PiProductCode);
                connection.DeviceInterfaceGuid = ReadProductData(productReadResult, EnumProductIdentification.PiInternalType);
            }
            catch (COMException comException)
            {
                Tracer<FuseConnectivity>.WriteWarning(comException);
                connection.ProductType = string.Empty;
                connection.ProductName = string.Empty;
                connection.ProductId = string.Empty;
            }
            finally
            {
                connection.ProductIdentified = true;
            }
        }

        /// <summary>
        /// Each EnumProductIdentification value is tested as a bit in
        /// AvailableIdentificationValues; a field not marked as available yields an empty string
        /// without a GetIdentityValue call.
        /// </summary>
        private string ReadProductData(ProductIdentity productIdentity, EnumProductIdentification identification)
        {
            if ((productIdentity.AvailableIdentificationValues & (uint)identification) > 0u)
            {
                return productIdentity.GetIdentityValue(identification);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Passes the same 77u that UpdateConnectionProductData gives to ReadProductIdentity;
        /// Dispose undoes this registration for each stored entry.
        /// </summary>
        private void RegisterToProductIdentification(DtlConnectionIdentifier connectionIdentifier)
        {
            fuseProductIdentification.RegisterToProductIdentificationEvents(
                connectionIdentifier, 77u);
        }

        private void RegisterToProductPresence(DtlConnectionIdentifier connectionIdentifier)
        {
            fuseProductPresence.RegisterToProductPresenceEvents(
                connectionIdentifier);
        }
    }
}
