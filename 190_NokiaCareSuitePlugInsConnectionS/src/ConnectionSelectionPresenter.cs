/*
 * Connects the view to the model: model events become view calls, and the view's user actions
 * become model calls. Every connection reaches the view wrapped in a new ConnectionAdapter,
 * including the null no-connection entry. The constructor subscribes to all model events before
 * loading the initial state, so changes raised during loading already reach the view.
 */
using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.PlugIns.ConnectionSelection
{
    internal sealed class ConnectionSelectionPresenter
    {
        private readonly IConnectionSelectionModel model;
        private readonly IConnectionSelectionView view;

        public ConnectionSelectionPresenter(IConnectionSelectionView view, IConnectionSelectionModel model)
        {
            this.view = view;
            this.model = model;

            this.model.ConnectionAdded += HandleModelConnectionAdded;
            this.model.ConnectionRemoved += HandleModelConnectionRemoved;
            this.model.ConnectionUpdated += HandleModelConnectionUpdated;
            this.model.SelectedConnectionChanged += HandleModelSelectedConnectionChanged;
            this.model.AutomaticProductSelectionEnabledChanged += HandleModelAutomaticProductSelectionEnabledChanged;

            ReadDataFromModel();
        }

        public void HandleConnectionSelectionChanged(ConnectionAdapter connectionAdapter)
        {
            Tracer<ConnectionSelectionPresenter>.WriteInformation("Selected connection changed: ConnectionId: {0}",
                                                                   connectionAdapter.Connection != null
                                                                       ? connectionAdapter.Connection.ConnectionId
                                                                       : "No connection");
            // A manual choice first turns automatic selection off, so a later added or updated
            // connection cannot replace it, and the model's change event clears the check box.
            // Only then is the selection set.
            model.AutomaticProductSelectionEnabled = false;
            model.SelectedConnection = connectionAdapter.Connection;
        }

        public void HandleAutomaticDeviceSelectionCheckBoxCheckedChanged(bool checkBoxChecked)
        {
            Tracer<ConnectionSelectionPresenter>.WriteInformation("Automatic product selection changed to {0}", checkBoxChecked);
            model.AutomaticProductSelectionEnabled = checkBoxChecked;
        }

        public void HandleRefreshConnectionButtonClick(ConnectionAdapter connectionAdapter)
        {
            // The model ignores the no-connection entry, whose Connection is null.
            model.RefreshConnection(connectionAdapter.Connection);
        }

        private void HandleModelConnectionAdded(object sender, ConnectionEventArgs e)
        {
            var connectionAdapter = new ConnectionAdapter(e.Connection);
            view.AddConnection(connectionAdapter);
        }

        private void HandleModelConnectionRemoved(object sender, ConnectionEventArgs e)
        {
            var connectionAdapter = new ConnectionAdapter(e.Connection);
            view.RemoveConnection(connectionAdapter);
        }

        private void HandleModelConnectionUpdated(object sender, ConnectionEventArgs e)
        {
            var connectionAdapter = new ConnectionAdapter(e.Connection);
            view.UpdateConnection(connectionAdapter);
        }

        private void HandleModelSelectedConnectionChanged(object sender, SelectedConnectionChangedEventArgs e)
        {
            // The refresh button is enabled only for a real connection. The row is updated first
            // so that it shows the carried exception, and then selected. The whole view is enabled
            // or disabled by Ready, which is false while a selection task is running.
            bool enableRefreshButton = e.Connection != null;
            view.SetRefreshConnectionButtonEnabledValue(enableRefreshButton);

            var connectionAdapter = new ConnectionAdapter(e.Connection, e.Exception);
            view.UpdateConnection(connectionAdapter);
            view.SelectConnection(connectionAdapter);

            view.Enable(e.Ready);
        }

        private void HandleModelAutomaticProductSelectionEnabledChanged(object sender, EventArgs e)
        {
            view.SetAutomaticProductSelectionCheckBoxChecked(model.AutomaticProductSelectionEnabled);
        }

        private void ReadDataFromModel()
        {
            // Order matters. The list is filled first, then a null Ready true change selects the
            // no-connection entry and enables the view. The check box is set explicitly at the end
            // because a stored false raises no change event.
            UpdateViewConnectionList();
            HandleModelSelectedConnectionChanged(this, new SelectedConnectionChangedEventArgs(null, null, true));
            model.InitializeAutomaticProductSelection();
            HandleModelAutomaticProductSelectionEnabledChanged(this, EventArgs.Empty);
        }

        private void UpdateViewConnectionList()
        {
            var connectionList = new Collection<ConnectionAdapter>();

            // The first adapter always wraps null, because GetAllConnections puts the
            // no-connection entry at index 0.
            foreach (var connection in model.GetAllConnections())
            {
                var connectionAdapter = new ConnectionAdapter(connection);
                connectionList.Add(connectionAdapter);
            }

            view.AddConnections(connectionList);
        }
    }
}
