/*
 * Keeps the list of device connections and the single selected connection in step with the
 * connection manager, and passes changes on as its own events. Connection manager and
 * selected-connection events go to handlers that first re-raise them and then ask
 * UpdateSelectedConnection whether RunProductSelection must pick the first connected and
 * identified device. Changing the selection cancels pending device operations and finishes on the
 * scheduler's device task scheduler, raising SelectedConnectionChanged with Ready false while it
 * works and Ready true when it ends. The automatic-selection flag starts false, is loaded by
 * InitializeAutomaticProductSelection and is written back to application preferences on every
 * change.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DeviceOperationScheduler;
using Nokia.CareSuite.Preferences;
namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    internal sealed class ConnectionSelectionModel : IConnectionSelectionModel
    {
        /// <summary>
        /// Reading and writing both use this key, so renaming it means a previously stored value is
        /// no longer found.
        /// </summary>
        internal const string AutomaticProductSelectionEnabledPreferenceName = "AutomaticProductSelectionEnabled";
        private readonly IConnectionManager connectionManager;
        private readonly ISelectedConnection selectedConnection;
        private readonly ISelectedConnectionControl selectedConnectionControl;
        private readonly IDeviceOperationScheduler deviceOperationScheduler;
        private readonly IPreferencesAccessor applicationPreferenceAccessor;

        public ConnectionSelectionModel(IDeviceOperationScheduler deviceOperationScheduler, IConnectionManager connectionManager, ISelectedConnection selectedConnection, IPreferences preferences)
        {
            this.deviceOperationScheduler = deviceOperationScheduler;

            this.connectionManager = connectionManager;
            this.connectionManager.ConnectionAdded += HandleConnectionManagerConnectionAdded;
            this.connectionManager.ConnectionRemoved += HandleConnectionManagerConnectionRemoved;
            this.connectionManager.ConnectionUpdated += HandleConnectionManagerConnectionUpdated;
            this.connectionManager.ConnectionParametersUpdated += HandleConnectionManagerConnectionParametersUpdated;

            this.selectedConnection = selectedConnection;
            // Both the change and the update of the held connection go to the same handler, which
            // always reports a finished (Ready true) selection.
            this.selectedConnection.ConnectionChanged += HandleSelectedConnectionConnectionChanged;
            this.selectedConnection.ConnectionUpdated += HandleSelectedConnectionConnectionChanged;

            // The cast requires that the object passed as selectedConnection also implements
            // ISelectedConnectionControl; otherwise the constructor throws InvalidCastException.
            selectedConnectionControl = (ISelectedConnectionControl)selectedConnection;
            selectedConnectionControl.RefreshRequested += HandleSelectedConnectionRefreshRequested;

            applicationPreferenceAccessor = preferences.GetApplicationPreferenceAccessor();

            //update the selectedConnection object with default data
            // (in particular will null out the Exception of any Adapater
            // around the old selectedConnection object)
            SelectedConnection = null;
        }

        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;

        public event EventHandler<SelectedConnectionChangedEventArgs> SelectedConnectionChanged;

        public event EventHandler AutomaticProductSelectionEnabledChanged;

        /// <summary>
        /// The getter reads the shared selectedConnection, so a new value shows up here only once
        /// the task started by the setter has assigned it, not when the setter returns.
        /// </summary>
        public IConnection SelectedConnection
        {
            get { return selectedConnection.Connection; }
            set
            {
                // Let eventual subscribers know the connection selection process will begin.
                OnSelectedConnectionChanged(new SelectedConnectionChangedEventArgs(value, null, false));

                // The task's token is linked to the scheduler's default token, so cancelling that
                // token stops this selection before it starts or at the next
                // ThrowIfCancellationRequested.
                deviceOperationScheduler.CancelPendingOperations();
                CancellationTokenSource cancellationTokenSource =
                    CancellationTokenSource.CreateLinkedTokenSource(deviceOperationScheduler.DefaultCancellationToken);
                CancellationToken cancellationToken = cancellationTokenSource.Token;

                // The new value is passed in as task state, and the work runs on the device task
                // scheduler rather than on the caller's thread.
                Task.Factory.StartNew(
                    o =>
                    {
                        var connection = o as IConnection;
                        try
                        {
                            // Let all connections know the new selected connection is to be set.
                            // NOTE: this is the only place where selectedConnection.Connection must be changed by setter!
                            OnSelectedConnectionChanged(new SelectedConnectionChangedEventArgs(connection, null, false));

                            cancellationToken.ThrowIfCancellationRequested();

                            // When moving from one connection to a different one, the held
                            // connection is first cleared while SelectedConnectionChanged has no
                            // subscribers, so nobody sees the intermediate null. For example,
                            // switching from A to B produces events for B only, not for null and
                            // then B. Moving from or to null skips this step.
                            if (selectedConnection.Connection != null && connection != null && selectedConnection.Connection.ConnectionId != connection.ConnectionId)
                            {
                                var eventHandler = SelectedConnectionChanged;
                                SelectedConnectionChanged = null;
                                try
                                {
                                    selectedConnection.Connection = null;
                                }
                                finally
                                {
                                    SelectedConnectionChanged = eventHandler;
                                }
                            }

                            cancellationToken.ThrowIfCancellationRequested();

                            // If selectedConnection raises ConnectionChanged on this assignment,
                            // HandleSelectedConnectionConnectionChanged turns it into the Ready
                            // true event. No other step of a successful run raises one.
                            selectedConnection.Connection = connection;

                            cancellationToken.ThrowIfCancellationRequested();
                        }
                        catch (OperationCanceledException)
                        {
                            // Cancellation is rethrown as it is, so the task ends as cancelled and
                            // no completion event is raised.
                            throw;
                        }
                        catch (Exception exception)
                        {
                            // Let all connections know the selection has completed.
                            ActionForConnection(selectedConnection.Connection, exception);
                        }
                    },
                    value,
                    cancellationToken,
                    TaskCreationOptions.None,
                    deviceOperationScheduler.DeviceTaskScheduler).ContinueWith(t => cancellationTokenSource.Dispose(), TaskScheduler.Default);
            }
        }

        public bool AutomaticProductSelectionEnabled
        {
            get { return automaticProductSelectionEnabled; }
            set
            {
                // Only a real change raises the event, runs product selection and saves, so
                // assigning the current value again writes nothing.
                if (automaticProductSelectionEnabled != value)
                {
                    automaticProductSelectionEnabled = value;
                    OnAutomaticProductSelectionEnabledChanged();
                    SaveAutomaticProductSelectionToPreferences(value);
                }
            }
        }

        public ReadOnlyCollection<IConnection> GetAllConnections()
        {
            // Callers must allow for the null at index 0. The manager's connections follow it in
            // the manager's own order.
            List<IConnection> allConnections = new List<IConnection>
                                               //connection "(None)" that should be always present 
                                               {null};

            //Add the rest of connections in the Connection Manager to the list
            allConnections.AddRange(connectionManager.GetAllConnections());

            return allConnections.AsReadOnly();
        }

        public void InitializeAutomaticProductSelection()
        {
            // Because the field starts false, a stored false changes nothing and raises no event.
            // A stored true raises the change event, may run product selection and writes the same
            // value back.
            AutomaticProductSelectionEnabled = ReadAutomaticProductSelectionFromPreferences();
        }

        public void RefreshConnection(IConnection connection)
        {
            // A null connection, such as the no-connection entry, is ignored.
            if (connection != null)
            {
                connectionManager.RefreshConnection(connection);
            }
        }

        private bool automaticProductSelectionEnabled;

        private void HandleConnectionManagerConnectionAdded(object sender, ConnectionEventArgs e)
        {
            // Subscribers learn of the new connection before any automatic selection, so the view
            // already lists it by the time it may become selected.
            Tracer<ConnectionSelectionModel>.WriteInformation("ConnectionAdded event received from ConnectionManager: ConnectionId:{0}", e.Connection.ConnectionId);

            // Raise connection added to all subscribers of this event.
            OnConnectionAdded(e);

            //New connection was added.
            // If it is the same as our selected one then we don't need to run product selection.
            if (!UpdateSelectedConnection(e.Connection))
            {
                //selected connection is not our new connection or any other one
                //then run product selection.
                RunProductSelection();
            }
        }

        private void HandleConnectionManagerConnectionRemoved(object sender, ConnectionEventArgs e)
        {
            Tracer<ConnectionSelectionModel>.WriteInformation("ConnectionRemoved event received from ConnectionManager: ConnectionId:{0}", e.Connection.ConnectionId);

            bool runProductSelection = false;
            // Matches by reference, not by ConnectionId, so only the exact instance now selected
            // counts as removed.
            if (e.Connection == SelectedConnection)
            {
                // The selection is cleared before ConnectionRemoved is raised. Product selection
                // runs only after that, and only when the removed connection was the selected one.
                SelectedConnection = null;
                runProductSelection = true;
            }

            OnConnectionRemoved(e);

            if (runProductSelection)
            {
                RunProductSelection();
            }
        }

        private void HandleConnectionManagerConnectionUpdated(object sender, ConnectionEventArgs e)
        {
            Tracer<ConnectionSelectionModel>.WriteInformation("ConnectionUpdated event received from ConnectionManager: ConnectionId:{0}", e.Connection.ConnectionId);

            // Raise connection updated to all subscribers of this event.
            OnConnectionUpdated(e);

            //New connection was updated.
            // If it is the same as our selected one then we don't need to run product selection.
            if (!UpdateSelectedConnection(e.Connection))
            {
                //selected connection is not our new connection or any other one
                //then run product selection.
                RunProductSelection();
            }
        }

        private void HandleConnectionManagerConnectionParametersUpdated(object sender, ConnectionEventArgs e)
        {
            // Parameter changes are forwarded as ConnectionUpdated only; unlike
            // HandleConnectionManagerConnectionUpdated, they never start product selection.
            Tracer<ConnectionSelectionModel>.WriteInformation("ConnectionParametersUpdated event received from ConnectionManager: ConnectionId:{0}", e.Connection.ConnectionId);

            // Raise connection updated to all subscribers of this event.
            OnConnectionUpdated(e);
        }

        private void HandleSelectedConnectionConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            Tracer<ConnectionSelectionModel>.WriteInformation("ConnectionChanged event received from selectedConnection: ConnectionId: {0}", e.Connection != null ? e.Connection.ConnectionId : "No connection");

            // Always reports Ready true with no exception, whatever selectedConnection raised.
            OnSelectedConnectionChanged(new SelectedConnectionChangedEventArgs(e.Connection, null, true));
        }

        private void HandleSelectedConnectionRefreshRequested(object sender, SelectedConnectionEventArgs e)
        {
            // Same decision as for an added or updated connection: keep a selection whose product
            // is connected, otherwise try automatic selection.
            if (!UpdateSelectedConnection(e.Connection))
            {
                //selected connection is not our new connection or any other one
                //then run product selection.
                RunProductSelection();
            }
        }

        private void OnConnectionAdded(ConnectionEventArgs connectionEventArgs)
        {
            // The handler is copied to a local before the null check, so an unsubscribe on another
            // thread cannot empty it between the check and the call; the other raisers below
            // follow the same pattern.
            EventHandler<ConnectionEventArgs> handler = ConnectionAdded;
            if (handler != null)
            {
                handler(this, connectionEventArgs);
            }
        }

        private void OnConnectionRemoved(ConnectionEventArgs connectionEventArgs)
        {
            EventHandler<ConnectionEventArgs> handler = ConnectionRemoved;
            if (handler != null)
            {
                handler(this, connectionEventArgs);
            }
        }

        private void OnConnectionUpdated(ConnectionEventArgs connectionEventArgs)
        {
            EventHandler<ConnectionEventArgs> handler = ConnectionUpdated;
            if (handler != null)
            {
                handler(this, connectionEventArgs);
            }
        }

        private void OnSelectedConnectionChanged(SelectedConnectionChangedEventArgs connectionEventArgs)
        {
            // During the clearing step of the SelectedConnection setter there are no subscribers,
            // so nothing is raised then.
            EventHandler<SelectedConnectionChangedEventArgs> handler = SelectedConnectionChanged;
            if (handler != null)
            {
                handler(this, connectionEventArgs);
            }
        }

        private void OnAutomaticProductSelectionEnabledChanged()
        {
            // Product selection runs only when nothing usable is selected. When the flag has just
            // been turned off, RunProductSelection returns early, so disabling leaves the current
            // selection as it is. The event is raised after that.
            if (SelectedConnection == null || !SelectedConnection.ProductConnected)
            {
                RunProductSelection();
            }

            EventHandler handler = AutomaticProductSelectionEnabledChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Updates selected connection using newest one
        /// </summary>
        /// <param name="changedConnection">new connection</param>
        /// <returns>true if newConnection is nonEmpty and equals to SelectedConnection</returns>
        private bool UpdateSelectedConnection(IConnection changedConnection)
        {
            // Null input returns false, so callers go on to product selection.
            if (changedConnection == null)
            {
                return false;
            }

            //is same connection as the selected one
            if (SelectedConnection != null)
            {
                var allConnections = GetAllConnections();

                // When the changed connection has the selected id, the selection is pointed at the
                // manager's current instance with that id, or at null if the manager no longer
                // lists it. Example: A is selected, A changes, and the manager holds a new A whose
                // ProductConnected is true, so A is reselected and true is returned.
                if (SelectedConnection.ConnectionId == changedConnection.ConnectionId)
                {
                    var actualConnection = allConnections.FirstOrDefault(connection => connection != null && connection.ConnectionId == SelectedConnection.ConnectionId);

                    SelectedConnection = actualConnection;
                }

                // A changed connection with a different id still returns true while the current
                // selection's product is connected, so a new device does not replace a working
                // selection.
                if (SelectedConnection != null && SelectedConnection.ProductConnected)
                {
                    //selected connection is already OK, no need to do any updating
                    Tracer<ConnectionSelectionModel>.WriteInformation("Existing connection up to date...");
                    return true;
                }
            }

            return false;
        }

        private void RunProductSelection()
        {
            var allConnections = GetAllConnections();

            // With automatic selection off, the current selection is left unchanged.
            if (!AutomaticProductSelectionEnabled)
            {
                return;
            }

            // Choose the first connection in ConnectionManager that has the product connected
            foreach (var connection in allConnections.Where(connection => connection != null && connection.ProductConnected && connection.ProductIdentified))
            {
                Tracer<ConnectionSelectionModel>.WriteInformation("RunAutomaticProductSelection - setting {0}...", connection.ConnectionId);
                SelectedConnection = connection;
                return;
            }

            Tracer<ConnectionSelectionModel>.WriteInformation("RunAutomaticProductSelection - setting null...");
            // When no connection qualifies, the selection is cleared, even if a connection was
            // selected before.
            SelectedConnection = null;
        }

        private bool ReadAutomaticProductSelectionFromPreferences()
        {
            // Only the key is passed; what is returned for a key that was never written is up to
            // the preference accessor.
            return applicationPreferenceAccessor.Read<bool>(AutomaticProductSelectionEnabledPreferenceName);
        }

        private void SaveAutomaticProductSelectionToPreferences(bool autoProductSelectionEnabled)
        {
            applicationPreferenceAccessor.Write(AutomaticProductSelectionEnabledPreferenceName, autoProductSelectionEnabled);
        }

        private void ActionForConnection(object connection, Exception ex)
        {
            // Whichever branch runs, finally raises a last Ready true event carrying whatever
            // exception remains.
            try
            {
                // An InvalidOperationException with exactly this message is logged and replaced by
                // a null exception, so subscribers see a normal completion.
                if (ex is InvalidOperationException && ex.Message == "Connection selection is blocked.")
                {
                    Tracer<ConnectionSelectionModel>.WriteInformation(ex.Message);
                    // We ignore this exception and continue with Connection Selection flow.
                    ex = null;
                }
                else if (ex is COMException)
                {
                    Tracer<ConnectionSelectionModel>.WriteError(ex);
                }
                else
                {
                    Tracer<ConnectionSelectionModel>.WriteError(ex);
                    // Any other error is wrapped and rethrown after finally has raised the event.
                    // Because this runs inside the selection task, that task ends faulted.
                    throw new Exception(string.Format("Selection failed : {0}.", ex.Message), ex);
                }
            }
            finally
            {
                OnSelectedConnectionChanged(new SelectedConnectionChangedEventArgs(connection as IConnection, ex, true));
            }
        }
    }
}
