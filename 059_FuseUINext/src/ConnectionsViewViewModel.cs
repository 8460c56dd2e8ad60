/*
 * Keeps an observable list of connection adapters in step with the communication service and
 * exposes commands that act on the selected entry. The constructor builds one adapter per service
 * identifier, wraps the backing collection in a read-only view for binding, subscribes to the
 * service's add, remove, reorder, modify and product-information events, and selects the first
 * entry. Commands never edit the list themselves: add, edit, remove, swap and refresh go to the
 * service or to imported command objects, and the list changes only inside the event handlers.
 * IsRefreshing is shared state that disables every command while a refresh runs.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;

using FuseUINext.ApplicationCommands;
using FuseUINext.Infrastructure;

namespace FuseUINext
{
    /// <summary>
    /// An MEF Exported ViewModel for the ConnectionsView
    /// </summary>
    [Export(typeof(ConnectionsViewViewModel))]
    public class ConnectionsViewViewModel : DispatcherObject, INotifyPropertyChanged
    {
        /// <summary>
        /// A reference to the imported ICommunicationService
        /// instance
        /// </summary>
        private readonly ICommunicationService communicationService;

        /// <summary>
        /// A reference to the imported AddConnectionCommand
        /// </summary>
        private readonly FuseUINext.ApplicationCommands.AddConnectionCommand addConnectionCommand;

        /// <summary>
        /// A reference to the imported ChangeConnectionSettingsCommand
        /// </summary>
        private readonly FuseUINext.ApplicationCommands.ChangeConnectionSettingsCommand changeConnectionSettingsCommand;

        /// <summary>
        /// A reference to the imported RemoveConnectionCommand
        /// </summary>
        private readonly RemoveConnectionCommand removeConnectionCommand;

        /// <summary>
        /// A reference to the imported ReportExceptionCommand instance
        /// </summary>
        private readonly ReportGeneralExceptionCommand reportExceptionCommand;

        /// <summary>
        /// A reference to the imported FuseUINext.IDispatcher instance
        /// </summary>
        private readonly IDispatcher dispatcher;

        /// <summary>
        /// Backing list of Connections, that the ReadOnlyConnectionList
        /// uses as source
        /// </summary>
        private readonly ConnectionObservableCollection connectionObservableCollection;

        /// <summary>
        /// Read only connection list property that contains list of
        /// configured connections available in the communication service,
        /// it is based on <see cref="connectionObservableCollection"/>
        /// </summary>
        private readonly ReadOnlyObservableCollection<ConnectionAdapter> readOnlyConnectionList;

        /// <summary>
        /// The selected connection in list view, defaults to first item in the list
        /// </summary>
        private ConnectionAdapter selectedConnection;

        /// <summary>
        /// True while a refresh of the selected connection is in progress
        /// </summary>
        private bool isRefreshing;

        /// <summary>
        /// Initializes a new instance of ConnectionsViewViewModel class
        /// </summary>
        [ImportingConstructor]
        public ConnectionsViewViewModel(
            ICommunicationService communicationService,
            FuseUINext.ApplicationCommands.AddConnectionCommand addConnectionCommand,
            FuseUINext.ApplicationCommands.ChangeConnectionSettingsCommand changeConnectionSettingsCommand,
            RemoveConnectionCommand removeConnectionCommand,
            ReportGeneralExceptionCommand reportExceptionCommand,
            IDispatcher dispatcher)
        {
            // All dependencies come in through MEF's importing constructor and are kept for the
            // lifetime of the view model.
            this.communicationService = communicationService;
            this.addConnectionCommand = addConnectionCommand;
            this.changeConnectionSettingsCommand = changeConnectionSettingsCommand;
            this.removeConnectionCommand = removeConnectionCommand;
            this.reportExceptionCommand = reportExceptionCommand;
            this.dispatcher = dispatcher;

            // Each identifier becomes one adapter filled from four service queries (friendly name,
            // product presence, product type, adapter state), in the order the service returns the
            // identifiers.
            var connectionIdentifiers = this.communicationService.ReadConnectionIdentifiers();
            var connections = connectionIdentifiers.Select(
                connectionIdentifier => new ConnectionAdapter(
                    connectionIdentifier,
                    this.communicationService.GetConnectionConfiguration(connectionIdentifier).BusFriendlyName,
                    this.communicationService.ReadIsProductPresent(connectionIdentifier),
                    this.communicationService.ReadProductType(connectionIdentifier),
                    this.communicationService.GetServiceAdapterState(connectionIdentifier)));

            // Store the list, and set the source for the public ReadOnlyConnectionList
            this.connectionObservableCollection = new ConnectionObservableCollection(connections);
            // The backing collection must derive from ObservableCollection for this wrapper to
            // accept it, so every change made to it is raised to bindings through the read-only
            // view.
            this.readOnlyConnectionList = new ReadOnlyObservableCollection<ConnectionAdapter>(this.connectionObservableCollection);

            // Register for the events that change the ConnectionList
            this.communicationService.ConnectionAdded += this.HandleCommunicationServiceConnectionAdded;
            // The handlers are attached only after the backing collection exists, because every
            // one of them reads or changes it.
            this.communicationService.ConnectionRemoved += this.HandleCommunicationServiceConnectionRemoved;
            this.communicationService.ConnectionOrderChanged += this.HandleCommunicationServiceConnectionOrderChanged;
            this.communicationService.ConnectionModified += this.HandleCommunicationServiceConnectionModified;
            this.communicationService.ProductInformationChanged += this.HandleProductInformationChanged;

            // Select the first connection in the list
            this.SelectedConnection = this.ConnectionList.FirstOrDefault();

            // Instantiate all the command proxies
            this.RefreshCommand = new RelayCommand(this.OnRefreshConnection, this.CanRefreshConnection);
            this.RemoveCommand = new RelayCommand(this.OnRemoveConnection, this.CanRemoveConnection);
            this.AddCommand = new RelayCommand(this.OnAddConnection, this.CanAddConnection);
            this.EditCommand = new RelayCommand(this.OnEditConnection, this.CanEditConnection);
            this.MoveUpCommand = new RelayCommand(this.OnMoveConnectionUp, this.CanMoveConnectionUp);
            this.MoveDownCommand = new RelayCommand(this.OnMoveConnectionDown, this.CanMoveConnectionDown);
        }

        /// <inheritdoc/>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets a read-only collection of connections that the Fuse CommunicationService holds
        /// </summary>
        public ReadOnlyObservableCollection<ConnectionAdapter> ConnectionList
        {
            get
            {
                return this.readOnlyConnectionList;
            }
        }

        /// <summary>
        /// Gets the command for performing a refresh on the selected
        /// connection
        /// </summary>
        public ICommand RefreshCommand { get; private set; }

        /// <summary>
        /// Gets the command for adding a new connection to the
        /// CommunicationService
        /// </summary>
        public ICommand AddCommand { get; private set; }

        /// <summary>
        /// Gets the command for removing the selected connection from the
        /// CommunicationService
        /// </summary>
        public ICommand RemoveCommand { get; private set; }

        /// <summary>
        /// Gets the command for editing the selected connection's properties
        /// </summary>
        public ICommand EditCommand { get; private set; }

        /// <summary>
        /// Gets the command for moving the selected connection up one position in the list.
        /// If connection is already at the top the position isn't changed.
        /// </summary>
        public ICommand MoveUpCommand { get; private set; }

        /// <summary>
        /// Gets the command for moving the selected connection down one position in the list.
        /// If connection is already at the bottom the position isn't changed.
        /// </summary>
        public ICommand MoveDownCommand { get; private set; }

        /// <summary>
        /// Gets or sets the current selected connection, null if
        /// there are no connections in the list
        /// </summary>
        public ConnectionAdapter SelectedConnection
        {
            get
            {
                return this.selectedConnection;
            }

            set
            {
                this.selectedConnection = value;
                this.OnPropertyChanged("SelectedConnection");
            }
        }

        /// <summary>
        /// Gets a value indicating whether a refresh of the selected
        /// connection is in progress
        /// </summary>
        public bool IsRefreshing
        {
            get
            {
                return this.isRefreshing;
            }

            // Only the refresh code sets this value, so bindings see only changes driven by
            // refresh.
            private set
            {
                this.isRefreshing = value;
                this.OnPropertyChanged("IsRefreshing");
                // Forces WPF to re-evaluate CanExecute on all commands at once, so buttons disable
                // when a refresh starts and enable again when it ends.
                CommandManager.InvalidateRequerySuggested();
            }
        }

        /// <summary>
        /// Callback for when a new connection is added to the
        /// CommuncationService instance
        /// </summary>
        private void HandleCommunicationServiceConnectionAdded(object sender, ConnectionEventArgs e)
        {
            // A new entry starts with placeholder state (no product, empty type, NotPaired) until
            // ProductInformationChanged or ConnectionModified fills in real values.
            var connection = new ConnectionAdapter(
                e.ConnectionIdentifier,
                this.communicationService.GetConnectionConfiguration(e.ConnectionIdentifier).BusFriendlyName,
                false,
                string.Empty,
                ServiceAdapterPairState.NotPaired);

            // Appended at the end, matching the service's order for newly added connections.
            this.connectionObservableCollection.Add(connection);
            // Selection goes back to the first entry, not the added one; for example, with [A, B]
            // and C added, A is selected.
            this.SelectedConnection = this.ConnectionList.FirstOrDefault();
        }

        /// <summary>
        /// Callback for when ProductInformation has changed for a
        /// specific connection
        /// </summary>
        private void HandleProductInformationChanged(object sender, ProductInformationEventArgs e)
        {
            // Connections this list does not know are ignored, so a late event for a removed
            // connection does nothing.
            var connection = this.connectionObservableCollection.FirstOrDefault(c => c.ConnectionIdentifier.Equals(e.ConnectionIdentifier));
            if (connection != null)
            {
                connection.IsConnected = e.IsProductConnected;
                connection.ProductType = e.ProductType;
                connection.ServiceAdapterState = e.ServiceAdapterState;
            }
        }

        /// <summary>
        /// Callback for when a connection is removed from the
        /// CommuncationService instance
        /// </summary>
        private void HandleCommunicationServiceConnectionRemoved(object sender, ConnectionEventArgs e)
        {
            // A remove event for an identifier that is not in the list is ignored.
            ConnectionAdapter connection = this.ConnectionList.FirstOrDefault(connectionAdapter => connectionAdapter.ConnectionIdentifier.Equals(e.ConnectionIdentifier));
            if (connection == null)
            {
                return;
            }

            // The index has to be read before removal, because afterwards IndexOf would return -1.
            var index = this.ConnectionList.IndexOf(connection);
            this.connectionObservableCollection.Remove(connection);
            // The entry that slides into the freed slot becomes selected. In [A, B, C], removing B
            // (index 1) leaves two items, 2 > 1, so C is selected, even if A was selected before.
            // Removing C (index 2) gives 2 > 2, which is false, so the selection is not changed
            // unless C was selected, in which case the new last entry, or null, is selected.
            if (this.connectionObservableCollection.Count > index)
            {
                this.SelectedConnection = this.connectionObservableCollection[index];
            }
            else if (this.SelectedConnection == connection)
            {
                this.SelectedConnection = this.connectionObservableCollection.LastOrDefault();
            }
        }

        /// <summary>
        /// Callback for when the ordering of connections has changed
        /// Will recreate all observable connections
        /// </summary>
        private void HandleCommunicationServiceConnectionOrderChanged(object sender, System.EventArgs e)
        {
            // The rebuild creates new adapter objects, so the old selection can only be found
            // again by its identifier, not by reference.
            var previouslySelectedConnection = this.SelectedConnection;

            // The same four-query build as in the constructor, run again against the service's new
            // order.
            var connectionIdentifiers = this.communicationService.ReadConnectionIdentifiers();
            var connections = connectionIdentifiers.Select(
                connectionIdentifier => new ConnectionAdapter(
                    connectionIdentifier,
                    this.communicationService.GetConnectionConfiguration(connectionIdentifier).BusFriendlyName,
                    this.communicationService.ReadIsProductPresent(connectionIdentifier),
                    this.communicationService.ReadProductType(connectionIdentifier),
                    this.communicationService.GetServiceAdapterState(connectionIdentifier)));

            // The rebuilt sequence replaces the contents of the existing collection, so the
            // read-only view and its bindings stay attached to the same object.
            this.connectionObservableCollection.ChangeInternalCollection(connections);
            // If the previously selected identifier is no longer present, FirstOrDefault yields
            // null and the selection is cleared.
            this.SelectedConnection = this.ConnectionList.FirstOrDefault(c => previouslySelectedConnection != null && c.ConnectionIdentifier.Equals(previouslySelectedConnection.ConnectionIdentifier));
        }

        /// <summary>
        /// Callback for when a connection is modified in the
        /// CommuncationService instance
        /// </summary>
        private void HandleCommunicationServiceConnectionModified(object sender, ConnectionEventArgs e)
        {
            var connection = this.connectionObservableCollection.FirstOrDefault(c => c.ConnectionIdentifier == e.ConnectionIdentifier);
            if (connection != null)
            {
                // Need to update all properties due to that the connection could've
                // been moved while it was offline and the product could've been removed too
                connection.ConnectionIdentifier = e.ConnectionIdentifier;
                // Presence, product type and adapter state are read fresh from the service rather
                // than taken from the event arguments.
                connection.IsConnected = this.communicationService.ReadIsProductPresent(e.ConnectionIdentifier);
                connection.ProductType = this.communicationService.ReadProductType(e.ConnectionIdentifier);
                connection.ServiceAdapterState = this.communicationService.GetServiceAdapterState(e.ConnectionIdentifier);
            }
        }

        /// <summary>
        /// Executes code needed to move the selected connection up one level in
        /// the communication service connection list. 
        /// </summary>
        private void OnMoveConnectionUp()
        {
            // CanMoveConnectionUp guarantees a selection that is not at index 0, so index - 1
            // stays in range. In [A, B, C] with C selected, index 2 pairs C with B.
            var selectedConnectionIndex = this.ConnectionList.IndexOf(this.SelectedConnection);
            var connectionUp = this.ConnectionList[selectedConnectionIndex - 1];

            try
            {
                // Only the service is asked to swap. The local list reflects the new order only
                // when the service raises ConnectionOrderChanged and the list is rebuilt.
                this.communicationService.SwapConnections(this.SelectedConnection.ConnectionIdentifier, connectionUp.ConnectionIdentifier);
            }
            catch (Nokia.Fuse.FuseException e)
            {
                // Only FuseException is reported to the user; any other exception type propagates
                // to the caller of the command.
                this.reportExceptionCommand.Execute(e);
            }
        }

        /// <summary>
        /// Determines if the selected connection can be moved up in the list
        /// </summary>
        private bool CanMoveConnectionUp()
        {
            // With a single connection, index 0 disables moving up, and the down check below also
            // fails because 0 == Count - 1.
            return this.SelectedConnection != null && this.ConnectionList.IndexOf(this.SelectedConnection) != 0 && !this.IsRefreshing;
        }

        /// <summary>
        /// Executes code needed to move the selected connection down one level in
        /// the communication service connection list. 
        /// </summary>
        private void OnMoveConnectionDown()
        {
            var selectedConnectionIndex = this.ConnectionList.IndexOf(this.SelectedConnection);
            // CanMoveConnectionDown guarantees the selection is not last, so index + 1 stays in
            // range. In [A, B, C] with A selected, A is paired with B.
            var connectionDown = this.ConnectionList[selectedConnectionIndex + 1];

            try
            {
                this.communicationService.SwapConnections(this.SelectedConnection.ConnectionIdentifier, connectionDown.ConnectionIdentifier);
            }
            catch (Nokia.Fuse.FuseException e)
            {
                this.reportExceptionCommand.Execute(e);
            }
        }

        /// <summary>
        /// Determines if the selected connection can be moved down in the list   
        /// </summary>
        private bool CanMoveConnectionDown()
        {
            // Compares against the last index, Count - 1, so the bottom entry cannot move down.
            return this.SelectedConnection != null && this.ConnectionList.IndexOf(this.SelectedConnection) != this.ConnectionList.Count - 1 && !this.IsRefreshing;
        }

        /// <summary>
        /// Executes code needed to edit the settings of 
        /// the selected communication service connection
        /// </summary>
        private void OnEditConnection()
        {
            // Only the identifier is passed, so the settings command works from the service's
            // data, not from the adapter.
            this.changeConnectionSettingsCommand.Execute(this.SelectedConnection.ConnectionIdentifier);
        }

        /// <summary>
        /// Determines if the selected connection can be edited
        /// </summary>
        private bool CanEditConnection()
        {
            return this.SelectedConnection != null && !this.IsRefreshing;
        }

        /// <summary>
        /// Executes code needed to add a new communication service connection
        /// </summary>
        private void OnAddConnection()
        {
            this.addConnectionCommand.Execute();
        }

        /// <summary>
        /// Determines if a connection can be added to the communication service instance
        /// </summary>
        private bool CanAddConnection()
        {
            // Adding needs no selection, only that no refresh is running.
            return !this.IsRefreshing;
        }

        /// <summary>
        /// Executes code needed to remove the configured connection
        /// </summary>
        private void OnRemoveConnection()
        {
            // The list is not touched here. The entry disappears when the service raises
            // ConnectionRemoved and the handler above runs.
            this.removeConnectionCommand.Execute(this.SelectedConnection.ConnectionIdentifier);
        }

        /// <summary>
        /// Determines if the selected configured connection can be removed
        /// </summary>
        private bool CanRemoveConnection()
        {
            return this.SelectedConnection != null && !this.IsRefreshing;
        }

        /// <summary>
        /// Executes code needed to refresh the selected connection
        /// </summary>
        private void OnRefreshConnection()
        {
            // Set before the call starts so that every command is disabled through the
            // invalidation in the IsRefreshing setter.
            this.IsRefreshing = true;

            // ContinueWith without options runs whether the task completes, faults or is
            // cancelled, so IsRefreshing is always reset. The continuation runs on the scheduler
            // taken from the imported dispatcher, not on the thread that finished the task.
            this.communicationService.RefreshConnectionAsync(this.SelectedConnection.ConnectionIdentifier)
                .ContinueWith(
                    t =>
                    {
                        if (t.IsFaulted && t.Exception != null)
                        {
                            // Flatten unwraps nested AggregateExceptions, and only the first inner
                            // exception is reported. Reading t.Exception also marks the fault as
                            // observed, which in .NET 4 keeps it from being rethrown when the task
                            // is finalized.
                            this.reportExceptionCommand.Execute(t.Exception.Flatten().InnerExceptions.FirstOrDefault());
                        }

                        // Reset after the fault check, so the commands re-enable only after any
                        // error has been reported.
                        this.IsRefreshing = false;
                    }, this.dispatcher.ToTaskScheduler());
        }

        /// <summary>
        /// Determines if a connection can be refreshed
        /// </summary>
        private bool CanRefreshConnection()
        {
            return this.SelectedConnection != null && !this.IsRefreshing;
        }

        /// <summary>
        /// Generates the PropertyChanged event
        /// </summary>
        /// <param name="propertyName">The name of the changed property</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a NullReferenceException.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                var args = new PropertyChangedEventArgs(propertyName);
                handler(this, args);
            }
        }
    }
}
