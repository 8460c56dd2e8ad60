/*
 * Keeps a per-connection view model for refurbishing several connected products at once: it turns
 * connection manager events into list item added, removed and updated events, reads each product's
 * software information asynchronously, and drives one refurbish run per connection. Three
 * case-insensitive dictionaries keyed by connection id (read product info, chosen software
 * package, running refurbish) are shared across threads and guarded by a single lock. A typical
 * order is Activate, InitializeAllConnectionListItems, then product info reads that pick a default
 * package, CanStartRefurbish, StartRefurbish, forwarded user prompts answered through the
 * Handle...Response methods, and finally HandleRefurbishCompleted, which releases the connection's
 * reservation. Deactivate detaches the connection and network mode handlers that Activate
 * attached.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.MultiRefurbish.Properties;
using Nokia.CareSuite.PlugIns.ProductSupportConfigurationReader;
using Nokia.CareSuite.Reporting.ActionReporting;
using IAdvancedUserInteraction = Nokia.CareSuite.MultiTools.Primitives.IAdvancedUserInteraction;
using IInputUserInteraction = Nokia.CareSuite.MultiTools.Primitives.IInputUserInteraction;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    /// <summary>
    /// Model behind the multi-refurbish view; every dictionary access goes through locker, while
    /// events are raised outside the lock.
    /// </summary>
    sealed class MultiRefurbishModel : IMultiRefurbishModel
    {
        private readonly IConnectionManager connectionManager;

        private readonly IApplicationFeaturesConfiguration applicationFeaturesConfiguration;

        private readonly IActionReporting reporting;

        private readonly IApplicationNetworkMode applicationNetworkMode;

        /// <summary>
        /// Connection ids are reserved here while a refresh or a refurbish runs on them and
        /// released when that work ends.
        /// </summary>
        private readonly IReservationManager reservationManagerManager;

        /// <summary>
        /// Supplies the per-connection refurbish adaptation and product info reader.
        /// </summary>
        private readonly IMultiRefurbish multiRefurbishContainer;

        /// <summary>
        /// Feature name used with the product type and media type to ask the configuration whether
        /// refurbish is enabled.
        /// </summary>
        private readonly string featureName;
        
        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Package chosen for each connection id; the comparer makes "abc" and "ABC" the same key.
        /// A null value means no package, which makes CanStartRefurbish return false.
        /// </summary>
        private readonly Dictionary<string, DataPackageDescription> selectedSoftwareInfos = new Dictionary<string, DataPackageDescription>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Last product info read per connection id, used by CanStartRefurbish to check the
        /// software status.
        /// </summary>
        private readonly Dictionary<string, IProductInfo> productInfos = new Dictionary<string, IProductInfo>(StringComparer.OrdinalIgnoreCase);

        private readonly object locker = new object();

        /// <summary>
        /// Refurbish runs in progress by connection id. An entry is added in StartRefurbish and
        /// removed in HandleRefurbishCompleted; while it exists, connection added, removed and
        /// updated events for that id are ignored.
        /// </summary>
        private readonly Dictionary<string, IRefurbish> connectionsWithOnGoingFlashing = new Dictionary<string, IRefurbish>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Public constructor that builds the default container and system helper; the internal
        /// overload lets tests inject both.
        /// </summary>
        public MultiRefurbishModel(IConnectionManager connectionManager, IApplicationFeaturesConfiguration applicationFeaturesConfiguration, IActionReporting reporting, IApplicationNetworkMode applicationNetworkMode, IReservationManager reservationManager)
            : this(connectionManager, applicationFeaturesConfiguration, reporting, applicationNetworkMode, reservationManager, new MultiRefurbishContainer(applicationFeaturesConfiguration), new SystemHelper())
        { }

        /// <summary>
        /// Only the first four dependencies are checked for null. The feature name is read from the
        /// FeatureAttribute on MultiRefurbishView, so that attribute must be present for
        /// construction to complete.
        /// </summary>
        internal MultiRefurbishModel(IConnectionManager connectionManager, IApplicationFeaturesConfiguration applicationFeaturesConfiguration, IActionReporting reporting, IApplicationNetworkMode applicationNetworkMode, IReservationManager reservationManager, IMultiRefurbish multiRefurbishContainer, ISystemHelper systemHelper)
        {
            if (connectionManager == null)
            {
                throw new ArgumentNullException("connectionManager");
            }
            if (applicationFeaturesConfiguration == null)
            {
                throw new ArgumentNullException("applicationFeaturesConfiguration");
            }
            if (reporting == null)
            {
                throw new ArgumentNullException("reporting");
            }
            if (applicationNetworkMode == null)
            {
                throw new ArgumentNullException("applicationNetworkMode");
            }
            this.connectionManager = connectionManager;
            this.applicationFeaturesConfiguration = applicationFeaturesConfiguration;
            this.reporting = reporting;
            this.applicationNetworkMode = applicationNetworkMode;
            this.reservationManagerManager = reservationManager;
            this.multiRefurbishContainer = multiRefurbishContainer;
            this.systemHelper = systemHelper;
            var featureAttribute = (FeatureAttribute)Attribute.GetCustomAttribute(typeof(MultiRefurbishView), typeof(FeatureAttribute));
            this.featureName = featureAttribute.FeatureName;
        }

        public event EventHandler<ConnectionListItemEventArgs> ConnectionListItemAdded;

        public event EventHandler<ConnectionListItemEventArgs> ConnectionListItemRemoved;

        public event EventHandler<ConnectionListItemEventArgs> ConnectionListItemUpdated;

        public event EventHandler<FlashingProgressEventArgs> ProgressChanged;

        public event EventHandler<UserInteractionEventArgs> UserInteractionRequested;

        public event EventHandler<AdvancedUserInteractionEventArgs> AdvancedUserInteractionRequested;

        public event EventHandler<InputUserInteractionEventArgs> InputUserInteractionRequested;

        public event EventHandler<FlashingCompletedEventArgs> RefurbishCompleted;

        /// <summary>
        /// Builds one list item per current connection and, for each, starts an asynchronous
        /// product info read. Results come back later through HandleProductInfoReadingCompleted as
        /// update events, so the returned items show only the connection state and product
        /// description.
        /// </summary>
        ReadOnlyCollection<ConnectionListItem> IMultiRefurbishModel.InitializeAllConnectionListItems()
        {
            var connectionListItems = new List<ConnectionListItem>();
            foreach (var connection in this.connectionManager.GetAllConnections())
            {
                var connectionListItem = this.CreateConnectionListItem(connection);
                this.ReadProductSoftwareInformations(connection);
                connectionListItems.Add(connectionListItem);
            }

            return connectionListItems.AsReadOnly();
        }

        ReadOnlyCollection<IConnection> IMultiRefurbishModel.GetAllConnection()
        {
            return this.connectionManager.GetAllConnections();
        }

        /// <summary>
        /// Runs the refresh on a queued work item so the caller returns at once. The connection is
        /// reserved first and released in finally, so the reservation is freed even if the refresh
        /// throws; in that case no success report is sent.
        /// </summary>
        void IMultiRefurbishModel.RefreshConnection(IConnection connection)
        {
            this.systemHelper.QueueWorkItem(state =>
            {
                var conn = (IConnection)state;
                this.reservationManagerManager.Reserve(conn.ConnectionId);
                // Shows a "refreshing" item with an empty status before the blocking refresh call,
                // so the view reflects the pending work.
                this.OnConnectionListItemUpdated(new ConnectionListItemEventArgs(new ConnectionListItem(connection, Resources.ProductInfo_Refreshing, new StatusEntry(StatusType.Empty), null, this.FeatureSupported(connection))));
            
                try
                {
                    this.connectionManager.RefreshConnection(conn);
                    reporting.Send(new ActionReport(Resources.Report_FeatureName_MultiRefurbish, "Refresh", ActionStatus.Succeeded, conn.ConnectionId, conn.ConnectionName, "Refresh completed"));
                }
                finally
                {
                    this.reservationManagerManager.Release(conn.ConnectionId);
                }
            }, connection);
        }

        /// <summary>
        /// Starts at most one refurbish per connection id. Without an adaptation the completion
        /// path is run directly with an error whose message contains "no refurbish adaptation",
        /// which HandleRefurbishCompleted recognises to skip the flashing report.
        /// </summary>
        void IMultiRefurbishModel.StartRefurbish(IConnection connection)
        {
            var refurbish = this.multiRefurbishContainer.GetRefurbish(connection);
            if (refurbish == null)
            {
                Tracer<MultiRefurbishModel>.WriteWarning("Connection {0} has no adaptation of refurbish", connection.ConnectionId);
                this.HandleRefurbishCompleted(this, new FlashingCompletedEventArgs(connection, new Exception(string.Format("Connection {0} has no refurbish adaptation", connection.ConnectionId))));
                return;
            }

            // The check and the add happen under one lock, so two concurrent starts for the same
            // id cannot both pass; the second just logs a warning and returns.
            lock (this.locker)
            {
                if (connectionsWithOnGoingFlashing.ContainsKey(connection.ConnectionId))
                {
                    Tracer<MultiRefurbishModel>.WriteWarning("Connection {0} has refurbish ongoing", connection.ConnectionId);
                    return;
                }

                connectionsWithOnGoingFlashing.Add(connection.ConnectionId, refurbish);
            }

            // Handlers are attached before Start so no progress, prompt or completion event from
            // the run is missed. The optional advanced and input prompt interfaces are attached
            // only when the adaptation implements them.
            refurbish.OnProgress += this.HandleRefurbishProgress;
            refurbish.OnCompleted += this.HandleRefurbishCompleted;
            refurbish.OnUserInteraction += this.HandleRefurbishUserInteraction;

            var advancedUserInteraction = refurbish as IAdvancedUserInteraction;
            if (advancedUserInteraction != null)
            {
                advancedUserInteraction.OnAdvancedUserInteraction += this.HandleRefurbishAdvancedUserInteraction;
            }

            var inputUserInteraction = refurbish as IInputUserInteraction;
            if (inputUserInteraction != null)
            {
                inputUserInteraction.OnInputUserInteraction += this.HandleRefurbishInputUserInteraction;
            }

            // Reserved here and released in HandleRefurbishCompleted. Start receives null if no
            // package was chosen for this id.
            this.reservationManagerManager.Reserve(connection.ConnectionId);
            refurbish.Start(this.GetSelectedSoftwareInfo(connection.ConnectionId));
        }

        /// <summary>
        /// A null connection is rejected, but a null package is stored as is and later blocks
        /// CanStartRefurbish. Storing again for the same id replaces the earlier choice.
        /// </summary>
        void IMultiRefurbishModel.SetSelectedSoftwareInfo(IConnection connection, DataPackageDescription selectedSoftwareInfo)
        {
            if (connection == null)
            {
                throw new ArgumentException(Resources.ArgumentException_ConnectionIdCannotBeNullNorEmpty, "connection");
            }

            lock (this.locker)
            {
                this.selectedSoftwareInfos[connection.ConnectionId] = selectedSoftwareInfo;
            }
        }

        /// <summary>
        /// Passes the user's yes/no answer to the running refurbish for this connection. If no run
        /// is registered for the id, the answer is dropped without a log entry.
        /// </summary>
        void IMultiRefurbishModel.HandleUserInteractionResponse(IConnection connection, bool continueAction)
        {
            IRefurbish refurbish;
            lock (this.locker)
            {
                if (connectionsWithOnGoingFlashing.TryGetValue(connection.ConnectionId, out refurbish))
                {
                    Tracer<MultiRefurbishModel>.WriteInformation("User interaction for connection {0} returned '{1}'.", connection.ConnectionId, continueAction);
                    refurbish.SetUserInteraction(continueAction);
                }
            }
        }

        /// <summary>
        /// TryGetValue leaves refurbish null when no run exists, and null fails the interface test,
        /// so the answer is ignored unless a running adaptation supports advanced prompts.
        /// </summary>
        void IMultiRefurbishModel.HandleAdvancedUserInteractionResponse(IConnection connection, System.Windows.Forms.DialogResult result)
        {
            lock (this.locker)
            {
                IRefurbish refurbish;
                this.connectionsWithOnGoingFlashing.TryGetValue(connection.ConnectionId, out refurbish);
                if (refurbish is IAdvancedUserInteraction)
                {
                    Tracer<MultiRefurbishModel>.WriteInformation("Advanced user interaction for connection {0} returned '{1}'.", connection.ConnectionId, result);
                    (refurbish as IAdvancedUserInteraction).SetAdvancedUserInteraction(result);
                }
            }
        }

        /// <summary>
        /// Same routing as the advanced prompt, carrying both the dialog result and the text the
        /// user entered.
        /// </summary>
        void IMultiRefurbishModel.HandleInputUserInteractionResponse(IConnection connection, System.Windows.Forms.DialogResult result, string resultValue)
        {
            lock (this.locker)
            {
                IRefurbish refurbish;
                this.connectionsWithOnGoingFlashing.TryGetValue(connection.ConnectionId, out refurbish);
                if (refurbish is IInputUserInteraction)
                {
                    Tracer<MultiRefurbishModel>.WriteInformation("Input user interaction for connection {0} returned '{1}' '{2}'.", connection.ConnectionId, result, resultValue);
                    (refurbish as IInputUserInteraction).SetInputUserInteraction(result, resultValue);
                }
            }
        }

        /// <summary>
        /// True from StartRefurbish until HandleRefurbishCompleted removes the entry.
        /// </summary>
        public bool IsFlashingOngoing(IConnection connection)
        {
            lock (this.locker)
            {
                return connectionsWithOnGoingFlashing.ContainsKey(connection.ConnectionId);
            }
        }

        /// <summary>
        /// Allowed only when no run is active, the stored product info reports OutOfDate or
        /// DowngradeAvailable, and a non-null package is chosen. For example, a product read as
        /// OutOfDate whose first available version was auto-selected returns true, while one read
        /// as any other status returns false even with a package selected.
        /// </summary>
        bool IMultiRefurbishModel.CanStartRefurbish(IConnection connection)
        {
            lock (this.locker)
            {
                var connectionId = connection.ConnectionId;
                if (connectionsWithOnGoingFlashing.ContainsKey(connectionId))
                {
                    return false;
                }

                if (this.productInfos.ContainsKey(connectionId))
                {
                    var productInfo = this.productInfos[connectionId];
                    if (productInfo != null && (productInfo.Status == SoftwareStatus.OutOfDate || productInfo.Status == SoftwareStatus.DowngradeAvailable) &&
                        this.selectedSoftwareInfos.ContainsKey(connectionId) && this.selectedSoftwareInfos[connectionId] != null)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Registers a product adaptation with the container. The cast requires the injected
        /// container to be a MultiRefurbishContainer, as the public constructor supplies.
        /// </summary>
        void IMultiRefurbishModel.AddSupport(IProductAdaptation adaptation, IMultiRefurbish multiRefurbish)
        {
            ((MultiRefurbishContainer)this.multiRefurbishContainer).AddSupport(adaptation, multiRefurbish);
        }

        /// <summary>
        /// Returns null when nothing was chosen for the id; a null or empty id throws
        /// ArgumentException.
        /// </summary>
        public DataPackageDescription GetSelectedSoftwareInfo(string connectionId)
        {
            if (string.IsNullOrEmpty(connectionId))
            {
                throw new ArgumentException(Resources.ArgumentException_ConnectionIdCannotBeNullNorEmpty, "connectionId");
            }

            lock (this.locker)
            {
                return this.selectedSoftwareInfos.ContainsKey(connectionId) ? this.selectedSoftwareInfos[connectionId] : null;
            }
        }

        /// <summary>
        /// Subscribes to connection and network mode changes. Deactivate removes exactly these
        /// handlers, so the two calls are meant to be paired.
        /// </summary>
        void IMultiRefurbishModel.Activate()
        {
            this.connectionManager.ConnectionAdded += this.HandleConnectionManagerConnectionAdded;
            this.connectionManager.ConnectionRemoved += this.HandleConnectionManagerConnectionRemoved;
            this.connectionManager.ConnectionUpdated += this.HandleConnectionManagerConnectionUpdated;
            this.applicationNetworkMode.CurrentModeChanged += this.HandleCurrentModeChanged;
        }

        void IMultiRefurbishModel.Deactivate()
        {
            this.connectionManager.ConnectionAdded -= this.HandleConnectionManagerConnectionAdded;
            this.connectionManager.ConnectionRemoved -= this.HandleConnectionManagerConnectionRemoved;
            this.connectionManager.ConnectionUpdated -= this.HandleConnectionManagerConnectionUpdated;
            this.applicationNetworkMode.CurrentModeChanged -= this.HandleCurrentModeChanged;
        }

        /// <summary>
        /// Completion callback of an asynchronous product info read. Results for a connection whose
        /// product is no longer connected are discarded without storing, updating or reporting.
        /// </summary>
        internal void HandleProductInfoReadingCompleted(object sender, ProductInfoReadCompletedEventArgs e)
        {
            var connectionListItem = this.CreateConnectionListItem(e.Connection, e.ProductInfo, e.Error);
            
            if (e.Connection.ProductConnected)
            {
                lock (this.locker)
                {
                    // Stores the info even when it is null or the read failed, and then overwrites
                    // any earlier choice with the first available version. If no versions are
                    // listed, the previous choice stays.
                    productInfos[e.Connection.ConnectionId] = e.ProductInfo;
                    if (e.ProductInfo != null && e.ProductInfo.AvailableSoftwareVersions.Count > 0)
                    {
                        selectedSoftwareInfos[e.Connection.ConnectionId] = e.ProductInfo.AvailableSoftwareVersions[0];
                    }
                }

                this.OnConnectionListItemUpdated(new ConnectionListItemEventArgs(connectionListItem));

                // Sends a success report with product code and software version, or a failure
                // report carrying the error.
                this.SendProductInfoReport(e.Connection, e.ProductInfo, e.Error);
            }
        }

        /// <summary>
        /// After a network mode change every connection with a product attached is refreshed;
        /// connections without a product are skipped.
        /// </summary>
        private void HandleCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            foreach (var connection in this.connectionManager.GetAllConnections())
            {
                if (connection.ProductConnected)
                {
                    this.connectionManager.RefreshConnection(connection);
                }
            }
        }

        /// <summary>
        /// Item for a connection before product info is known: status Product when a product is
        /// connected, otherwise Empty.
        /// </summary>
        private ConnectionListItem CreateConnectionListItem(IConnection connection)
        {
            var productDescription = this.GetProductDescription(connection);
            var status = new StatusEntry(connection.ProductConnected ? StatusType.Product : StatusType.Empty);
            return new ConnectionListItem(connection, productDescription, status);
        }

        /// <summary>
        /// Item after a product info read. A read error gives a Warning status showing the error
        /// message; otherwise the status is Product, with "Feature not supported" text when
        /// FeatureSupported is false.
        /// </summary>
        private ConnectionListItem CreateConnectionListItem(IConnection connection, IProductInfo productInfo, Exception exception)
        {
            var productDescription = this.GetProductDescription(connection);
            bool featureSupported = this.FeatureSupported(connection);
            StatusEntry status;
            if (exception == null)
            {
                status = new StatusEntry(StatusType.Product, false, featureSupported ? string.Empty : "Feature not supported");
            }
            else
            {
                status = new StatusEntry(StatusType.Warning, false, exception.Message);
            }

            return new ConnectionListItem(connection, productDescription, status, productInfo, featureSupported);
        }

        /// <summary>
        /// Supported only when the product is identified, has a product type, the connection
        /// implements IMediaTypeProvider, and the configuration enables this feature for that type
        /// and media type; failing any of these gives false.
        /// </summary>
        private bool FeatureSupported(IConnection connection)
        {
            if (!connection.ProductIdentified || string.IsNullOrEmpty(connection.ProductType))
            {
                return false;
            }

            var mediaTypeProvider = connection as IMediaTypeProvider;
            return mediaTypeProvider != null && this.applicationFeaturesConfiguration.IsFeatureEnable(connection.ProductType, this.featureName, mediaTypeProvider.MediaType);
        }

        /// <summary>
        /// Connected with a known type gives the type and the configured model name separated by a
        /// space, or the type and a "not supported" text when the type has no configuration.
        /// Connected without a type gives the unknown product text, and not connected gives the
        /// not-connected text.
        /// </summary>
        private string GetProductDescription(IConnection connection)
        {
            string productDescription;
            if (connection.ProductConnected)
            {
                if (!string.IsNullOrEmpty(connection.ProductType))
                {
                    var productSupportInfo = this.applicationFeaturesConfiguration.GetProductSupport(connection.ProductType);
                    productDescription = productSupportInfo != null ?
                        string.Format(CultureInfo.CurrentUICulture, "{0} {1}", connection.ProductType, productSupportInfo.ModelName) :
                        string.Format(CultureInfo.CurrentCulture, "{0} {1}", connection.ProductType, Resources.ProductInfo_NotSupported);
                }
                else
                {
                    productDescription = Resources.ProductInfo_UnknownProduct;
                }
            }
            else
            {
                productDescription = Resources.ProductInfo_NotConnected;
            }

            return productDescription;
        }
        
        /// <summary>
        /// Ignored while a refurbish runs on the same id, so the list keeps showing that run.
        /// Otherwise the item is announced and a product info read is started.
        /// </summary>
        private void HandleConnectionManagerConnectionAdded(object sender, ConnectionEventArgs e)
        {
            lock (this.locker)
            {
                if (this.connectionsWithOnGoingFlashing.ContainsKey(e.Connection.ConnectionId))
                {
                    Tracer<MultiRefurbishModel>.WriteVerbose("Connection Added. Product refurbish {0} {1} is ongoing.", e.Connection.ConnectionName, e.Connection.ConnectionId);
                    return;
                }
            }

            Tracer<MultiRefurbishModel>.WriteInformation("ConnectionAdded event received from ConnectionManager. Connection: {0} {1}.", e.Connection.ConnectionName, e.Connection.ConnectionId);
            var connectionListItem = this.CreateConnectionListItem(e.Connection);
            this.OnConnectionListItemAdded(new ConnectionListItemEventArgs(connectionListItem));
            this.ReadProductSoftwareInformations(e.Connection);
        }

        /// <summary>
        /// Ignored while a refurbish runs; HandleRefurbishCompleted checks afterwards whether the
        /// connection is gone and raises the removal then. The item sent carries only the
        /// connection, with an empty description and no status.
        /// </summary>
        private void HandleConnectionManagerConnectionRemoved(object sender, ConnectionEventArgs e)
        {
            lock (this.locker)
            {
                if (this.connectionsWithOnGoingFlashing.ContainsKey(e.Connection.ConnectionId))
                {
                    Tracer<MultiRefurbishModel>.WriteVerbose("Connection Removed. Product refurbish {0} {1} is ongoing.", e.Connection.ConnectionName, e.Connection.ConnectionId);
                    return;
                }
            }

            Tracer<MultiRefurbishModel>.WriteInformation("ConnectionRemoved event received from ConnectionManager. Connection: {0} {1}.", e.Connection.ConnectionName, e.Connection.ConnectionId);
            var connectionListItem = new ConnectionListItem(e.Connection, string.Empty, null);
            this.OnConnectionListItemRemoved(new ConnectionListItemEventArgs(connectionListItem));
        }

        /// <summary>
        /// Same handling as an added connection, but raised as an update so the view replaces the
        /// existing item.
        /// </summary>
        private void HandleConnectionManagerConnectionUpdated(object sender, ConnectionEventArgs e)
        {
            lock (this.locker)
            {
                if (this.connectionsWithOnGoingFlashing.ContainsKey(e.Connection.ConnectionId))
                {
                    Tracer<MultiRefurbishModel>.WriteVerbose("Connection Updated. Product refurbish {0} {1} is ongoing.", e.Connection.ConnectionName, e.Connection.ConnectionId);
                    return;
                }
            }

            Tracer<MultiRefurbishModel>.WriteInformation("ConnectionUpdated event received from ConnectionManager. Connection: {0} {1}.", e.Connection.ConnectionName, e.Connection.ConnectionId);
            var connectionListItem = this.CreateConnectionListItem(e.Connection);
            this.OnConnectionListItemUpdated(new ConnectionListItemEventArgs(connectionListItem));
            this.ReadProductSoftwareInformations(e.Connection);
        }

        /// <summary>
        /// Runs only for a connected product with a known type. The identification report is sent
        /// even for unsupported types, while the read starts only when the type has product support
        /// configuration and the container has a reader for the connection.
        /// </summary>
        private void ReadProductSoftwareInformations(IConnection connection)
        {
            if (connection.ProductConnected && !string.IsNullOrEmpty(connection.ProductType))
            {
                this.SendProductIdentifiedReport(connection);

                var productSupportInfo = this.applicationFeaturesConfiguration.GetProductSupport(connection.ProductType);
                if (productSupportInfo != null)
                {
                    var productInfoReader = this.multiRefurbishContainer.GetProductInfoReader(connection);
                    if (productInfoReader != null)
                    {
                        // The result arrives later on HandleProductInfoReadingCompleted, possibly
                        // on another thread.
                        productInfoReader.ProductInfoReadCompleted += this.HandleProductInfoReadingCompleted;
                        productInfoReader.ReadAsync();
                    }
                }
            }
        }
        
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        private void OnConnectionListItemAdded(ConnectionListItemEventArgs e)
        {
            var handler = this.ConnectionListItemAdded;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnConnectionListItemRemoved(ConnectionListItemEventArgs e)
        {
            var handler = this.ConnectionListItemRemoved;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void OnConnectionListItemUpdated(ConnectionListItemEventArgs e)
        {
            var handler = this.ConnectionListItemUpdated;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Forwards progress with the refurbish adaptation as sender, not this model, so
        /// subscribers can tell which run reported.
        /// </summary>
        private void HandleRefurbishProgress(object sender, FlashingProgressEventArgs e)
        {
            var handler = this.ProgressChanged;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Forwards a yes/no prompt to the view; the answer comes back through
        /// HandleUserInteractionResponse.
        /// </summary>
        private void HandleRefurbishUserInteraction(object sender, UserInteractionEventArgs e)
        {
            Tracer<MultiRefurbishModel>.WriteInformation("User interaction request received on connection {0}.", e.Connection.ConnectionId);
            var handler = this.UserInteractionRequested;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Forwards a dialog-style prompt; the answer returns through
        /// HandleAdvancedUserInteractionResponse.
        /// </summary>
        private void HandleRefurbishAdvancedUserInteraction(object sender, AdvancedUserInteractionEventArgs e)
        {
            Tracer<MultiRefurbishModel>.WriteInformation("Advanced user interaction request received on connection {0}.", e.Connection.ConnectionId);
            var handler = this.AdvancedUserInteractionRequested;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Forwards a prompt that asks for text; the answer returns through
        /// HandleInputUserInteractionResponse.
        /// </summary>
        private void HandleRefurbishInputUserInteraction(object sender, InputUserInteractionEventArgs e)
        {
            Tracer<MultiRefurbishModel>.WriteInformation("Input user interaction request received on connection {0}.", e.Connection.ConnectionId);
            var handler = this.InputUserInteractionRequested;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Ends a refurbish run, whether it was reported by the adaptation or raised directly by
        /// StartRefurbish when no adaptation exists. It removes the running entry, reports the
        /// outcome, releases the reservation, refreshes after a failure, raises any removal that
        /// was held back during the run, and finally raises RefurbishCompleted.
        /// </summary>
        private void HandleRefurbishCompleted(object sender, FlashingCompletedEventArgs e)
        {
            Tracer<MultiRefurbishModel>.WriteInformation("Flashing completed on connection {0} with {1}. ", e.Connection.ConnectionId, e.Error == null ? "success" : "fail : " + e.Error.Message);

            // Removing the entry first is needed so that the later call to
            // HandleConnectionManagerConnectionRemoved is not ignored as if the run were still
            // active.
            lock (this.locker)
            {
                if (this.connectionsWithOnGoingFlashing.ContainsKey(e.Connection.ConnectionId))
                {
                    this.connectionsWithOnGoingFlashing.Remove(e.Connection.ConnectionId);
                }
            }

            // Reports success when there is no error, and reports failures except the
            // missing-adaptation case, whose message contains "no refurbish adaptation".
            if (e.Error != null && !e.Error.Message.Contains("no refurbish adaptation") || e.Error == null)
            {
                // Reports the innermost exception. A base exception whose exact type is
                // WebException or SocketException is replaced by a generic network error message,
                // while subclasses of those types are reported as they are.
                var baseException = e.Error != null ? e.Error.GetBaseException() : e.Error;
                if (baseException != null)
                {
                    baseException = (baseException.GetType() == typeof(WebException) || baseException.GetType() == typeof(SocketException))
                        ? new Exception(Resources.ErrorMessage_ErrorOccuredWhileAccessingNetwork)
                        : baseException;
                }
                this.SendFlashingReport(e.Connection, baseException);
            }
            
            this.reservationManagerManager.Release(e.Connection.ConnectionId);

            // A failed run refreshes the connection so its state is read again.
            if (e.Error != null)
            {
                this.connectionManager.RefreshConnection(e.Connection);
            }

            // Counts current connections with the same id, ignoring case. A count of zero means
            // the connection disappeared during the run, when removal events were being ignored,
            // so the removal is raised now.
            var connectionCount = this.connectionManager.GetAllConnections().Count(x => string.Equals(x.ConnectionId, e.Connection.ConnectionId, StringComparison.OrdinalIgnoreCase));
            if (connectionCount == 0)
            {
                this.HandleConnectionManagerConnectionRemoved(null, new ConnectionEventArgs(e.Connection));
            }

            var handler = this.RefurbishCompleted;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// The message gives the type and configured model name for supported products, or the type
        /// and the connection's product name for unsupported ones.
        /// </summary>
        private void SendProductIdentifiedReport(IConnection connection)
        {
            var productSupportInfo = this.applicationFeaturesConfiguration.GetProductSupport(connection.ProductType);
            string message;
            if (productSupportInfo != null)
            {
                message = string.Format("Supported product identified {0} {1}", connection.ProductType, productSupportInfo.ModelName);
            }
            else
            {
                message = string.Format("Not supported product identified {0} {1}", connection.ProductType, connection.ProductName);
            }

            var actionReport = new ActionReport(Resources.Report_FeatureName_MultiRefurbish, Resources.Report_ProductIdentified, ActionStatus.Succeeded, connection.ConnectionId, connection.ConnectionName, message);
            this.reporting.Send(actionReport);
        }

        /// <summary>
        /// On success productInfo must be non-null, since its product code and software version go
        /// into the message.
        /// </summary>
        private void SendProductInfoReport(IConnection connection, IProductInfo productInfo, Exception exception)
        {
            ActionReport actionReport;
            if (exception == null)
            {
                string message = string.Format("Product detected: {0} | PC: {1} | SW: {2}", connection.ProductType, productInfo.ProductCode, productInfo.SoftwareVersion);
                actionReport = new ActionReport(Resources.Report_FeatureName_MultiRefurbish, Resources.Report_ProductInfo, ActionStatus.Succeeded, connection.ConnectionId, connection.ConnectionName, message);
            }
            else
            {
                actionReport = new ActionReport(Resources.Report_FeatureName_MultiRefurbish, Resources.Report_ProductInfo, ActionStatus.Failed, connection.ConnectionId, connection.ConnectionName, exception, "Error during reading product information.");
            }

            this.reporting.Send(actionReport);
        }

        /// <summary>
        /// Sends a success report when exception is null, otherwise a failed report carrying the
        /// (possibly replaced) exception.
        /// </summary>
        private void SendFlashingReport(IConnection connection, Exception exception)
        {
            ActionReport actionReport;
            if (exception == null)
            {
                actionReport = new ActionReport(Resources.Report_FeatureName_MultiRefurbish, Resources.Report_Flashing, ActionStatus.Succeeded, connection.ConnectionId, connection.ConnectionName, "Refurbish succeeded");
            }
            else
            {
                actionReport = new ActionReport(Resources.Report_FeatureName_MultiRefurbish, Resources.Report_Flashing, ActionStatus.Failed, connection.ConnectionId, connection.ConnectionName, exception, "Refurbish failed");
            }

            this.reporting.Send(actionReport);
        }
    }
}
