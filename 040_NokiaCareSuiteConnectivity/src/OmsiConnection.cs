/*
 * Exposes the currently selected connection as an OMSI connection state. It subscribes to the
 * selected-connection service's change and update events. On either event it recomputes
 * ConnectionId and ProductConnected and raises ConnectionStateChanged. The constructor runs the
 * same refresh once, so the properties reflect whatever connection is already selected when the
 * object is created.
 */
namespace Nokia.CareSuite.Connectivity
{
    #region Using Directives
    using System;
    using System.ComponentModel.Composition;

    #endregion

    [Export(typeof (IOmsiConnection))]
    public sealed class OmsiConnection : IOmsiConnection
    {
        private readonly ISelectedConnection selectedConnection;

        [ImportingConstructor]
        public OmsiConnection(ISelectedConnection selectedConnection)
        {
            if (selectedConnection == null)
                throw new ArgumentNullException("selectedConnection");

            this.selectedConnection = selectedConnection;
            this.selectedConnection.ConnectionChanged += HandleSelectedConnectionSelectedConnectionChanged;
            this.selectedConnection.ConnectionUpdated += HandleSelectedConnectionSelectedConnectionUpdated;

            // Initial refresh. No one can have subscribed to ConnectionStateChanged yet, so the
            // event raised here reaches no handler.
            HandleSelectedConnectionSelectedConnectionChanged(this,
                                                              new SelectedConnectionEventArgs(
                                                                  this.selectedConnection.Connection));
        }

        #region IOmsiConnection Members

        public string ConnectionId { get; private set; }
        public bool ProductConnected { get; private set; }

        public event EventHandler<OmsiConnectionStateChangedEventArgs> ConnectionStateChanged;

        #endregion

        private void HandleSelectedConnectionSelectedConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            RefreshConnectionData(e.Connection);
        }

        private void HandleSelectedConnectionSelectedConnectionUpdated(object sender, SelectedConnectionEventArgs e)
        {
            RefreshConnectionData(e.Connection);
        }

        private void RefreshConnectionData(IConnection selectedConnection)
        {
            // Values are reset first, so a null connection or any connection that is not an
            // OmsiConnectionInternal yields a null id and false.
            ConnectionId = null;
            ProductConnected = false;
            var args = new OmsiConnectionStateChangedEventArgs(null, false);
            if (selectedConnection is OmsiConnectionInternal)
            {
                ConnectionId = selectedConnection.ConnectionId;
                // The product counts as connected only when it is both connected and identified; a
                // device that is connected but not yet identified gives false.
                ProductConnected = selectedConnection.ProductConnected && selectedConnection.ProductIdentified;
                args = new OmsiConnectionStateChangedEventArgs(selectedConnection.ConnectionId,
                                                               selectedConnection.ProductConnected &&
                                                               selectedConnection.ProductIdentified);
            }
            // Raised on every change or update, even when the values are the same as before.
            OnProductStateChanged(args);
        }

        private void OnProductStateChanged(OmsiConnectionStateChangedEventArgs args)
        {
            // The local copy keeps an unsubscribe between the null check and the call from causing
            // a null invocation.
            var handler = ConnectionStateChanged;
            if (handler != null)
                handler(this, args);
        }
    }
}
