/*
 * Follows the selected connection and, when it is a composite connection with a USB endpoint that
 * the derived class's Selector accepts, attaches a connection created by connectionCreator to that
 * endpoint's identifier. Initialize, which OnImportsSatisfied also runs, subscribes to the
 * selection's change and update events and does one refresh. Each refresh works out the attachment
 * under syncRoot, updating ConnectionId, IsProductConnected and the attached flag. It detaches
 * when no endpoint qualifies and then calls the abstract OnProductStateChanged if that was
 * requested. Derived classes supply Selector and OnProductStateChanged, read FuseConnection, and
 * maintain IsReady and State.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.Fuse;

namespace Nokia.CareSuite.ProductAdaptation
{
    public abstract partial class DracoCompositeBase : IDisposable, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Source of the current connection and of the change and update events; the handlers stay
        /// subscribed from Initialize until Dispose.
        /// </summary>
        private readonly ISelectedConnection selectedConnection;
        /// <summary>
        /// Called once for every new attachment; the result replaces the connection field.
        /// </summary>
        private readonly Func<Connection> connectionCreator;
        private readonly IConnectionManagement connectionManagement;
        /// <summary>
        /// Held for the body of the try block in RefreshConnectionData and again for the detach in
        /// its finally block, which notifies after the lock is released.
        /// </summary>
        private readonly object syncRoot = new object();
        private Nokia.Fuse.IConnection connection;
        /// <summary>
        /// True when the last refresh found a qualifying endpoint; each refresh resets it to false
        /// and sets it again only on a match.
        /// </summary>
        private bool attachedState;
        /// <summary>
        /// Endpoint count of the composite seen on the last composite refresh; starts at 0.
        /// </summary>
        private int enpointCount;
        private bool disposed;

        public DracoCompositeBase(ISelectedConnection selectedConnection)
            : this(selectedConnection, new FuseService())
        {
        }

        internal DracoCompositeBase(
            ISelectedConnection selectedConnection,
            Func<Connection> connectionCreator,
            IConnectionManagement connectionManagement)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            this.selectedConnection = selectedConnection;
            this.connectionCreator = connectionCreator;
            this.connectionManagement = connectionManagement;
        }

        public event EventHandler<DracoStateChangedEventArgs> StateChanged;

        public string ConnectionId { get; private set; }

        public bool IsProductConnected { get; private set; }

        public bool IsReady { get; protected set; }

        /// <summary>
        /// Set by derived classes; Dispose sets it to null, and GetState returns it unchecked, so
        /// it can be null.
        /// </summary>
        protected DracoState State { get; set; }

        protected Nokia.Fuse.IConnection FuseConnection
        {
            get { return connection; }
        }

        public DracoState GetState()
        {
            return State;
        }

        public void SuppressEvents()
        {
            selectedConnection.SuppressEvents();
        }

        public void ResumeEvents()
        {
            selectedConnection.ResumeEvents();
        }

        public void Refresh()
        {
            selectedConnection.Refresh();
        }

        public void SuppressEvents(bool suppress)
        {
            if (suppress)
            {
                selectedConnection.SuppressEvents();
            }
            else
            {
                // Resuming is followed by a refresh so the current connection is reported again
                // after the suppressed period.
                selectedConnection.ResumeEvents();
                selectedConnection.Refresh();
            }
        }

        public void Initialize()
        {
            // Subscribing before the first refresh means a selection change during that refresh is
            // not missed; Initialize is not guarded against a second call.
            selectedConnection.ConnectionChanged += HandleConnectionChangedOrUpdated;
            selectedConnection.ConnectionUpdated += HandleConnectionChangedOrUpdated;

            // Passing true makes the first refresh notify the derived class whenever the result is
            // not an unchanged attachment.
            RefreshConnectionData(selectedConnection.Connection, true);
        }

        /// <summary>
        /// Unsubscribes and clears State; later calls return at once.
        /// </summary>
        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            selectedConnection.ConnectionChanged -= HandleConnectionChangedOrUpdated;
            selectedConnection.ConnectionUpdated -= HandleConnectionChangedOrUpdated;

            lock (syncRoot)
            {
                if (attachedState && connection != null)
                {
                    connection.Detach();
                }
                attachedState = false;
            }

            State = null;

            disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            Initialize();
        }

        /// <summary>
        /// Consulted only for endpoints that already passed the USB, port and ProductId checks; it
        /// picks which of them gets attached.
        /// </summary>
        protected abstract Func<FuseConnectionInternal, bool> Selector { get; }

        /// <summary>
        /// Called from the finally block of RefreshConnectionData, outside syncRoot, only when the
        /// refresh was asked to notify.
        /// </summary>
        protected abstract void OnProductStateChanged();

        protected void OnStateChanged(DracoStateChangedEventArgs args)
        {
            // The handler is copied to a local so an unsubscribe between the null check and the
            // call cannot lead to a null invocation.
            var stateChanged = StateChanged;
            if (stateChanged != null)
            {
                stateChanged(this, args);
            }
        }

        protected void UpdateStateInternal()
        {
            // Re-evaluates the attachment with false, so this path never calls
            // OnProductStateChanged.
            RefreshConnectionData(selectedConnection.Connection, false);
        }

        private void RefreshConnectionData(Nokia.CareSuite.Connectivity.IConnection connectionToRefresh, bool productStateChanged)
        {
            // A null or non-composite connection skips the whole attach logic and leaves
            // attachedState false, so the finally block detaches.
            var currentComposite = connectionToRefresh as CompositeConnectionInternal;
            var currentAttachedState = attachedState;
            try
            {
                lock (syncRoot)
                {
                    // Captures the previous result and resets the flag, so attachedState ends true
                    // only if this pass finds a qualifying endpoint.
                    currentAttachedState = attachedState;
                    attachedState = false;

                    if (currentComposite != null)
                    {
                        // A previous attachment counts only for the same composite; for example,
                        // previously "A" and now "B" gives false, which forces a re-attach.
                        currentAttachedState &= ConnectionId == currentComposite.ConnectionId;
                        // Also stores the new count, so it must run exactly once per composite
                        // refresh.
                        var endpointCountChanged = EndpointCountChanged(
                            currentComposite.FuseConnectionInternalList.Count);

                        // Iterates a copy, so changes to the composite's list during the loop do
                        // not invalidate the enumeration.
                        foreach (var fuseConnectionInternal in
                            new List<FuseConnectionInternal>(
                                currentComposite.FuseConnectionInternalList))
                        {
                            var portId = fuseConnectionInternal.PortId;
                            var mediaType = fuseConnectionInternal.MediaType;

                            // Example: with composite PortId "P1", an endpoint with media type
                            // "usb" and PortId "P1.3" passes, while "P2.1" or an empty PortId does
                            // not.
                            if (mediaType.Equals("USB", StringComparison.InvariantCultureIgnoreCase)
                                && !string.IsNullOrEmpty(portId)
                                && portId.StartsWith(
                                    currentComposite.PortId, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The composite connection has endpoints
                                // defined for all already selected phone endpoints.
                                // Therefore the creation of DP connection should be done
                                // only when at least one specific endpoint is specified for
                                // the phone endpoints.
                                // Otherwise the creation of DP should
                                // wait for the possible mouse event which changes
                                // the phone endpoint product ids from empty strings to
                                // the real values.
                                var fuseConnectionListContainsUnspecifiedPhoneEndpoints =
                                    currentComposite.FuseConnectionInternalList.Exists(
                                        c => string.IsNullOrEmpty(c.ProductId));

                                // If there are some specified phone endpoints but the excatly
                                // what we are looking for are missing, e.g. in the case of
                                // when an MCU goes in DL_MODE. Then the Product ID
                                // will be pop-ed which means both the ConnectionId
                                // and ProductId are empty strings.
                                // And in this case before the proper Fuse connection
                                // is fetched, DP must be created
                                // otherwise the phone will get detached.
                                // The DP connection and phone connection
                                // can share the same connection in most cases,
                                // but not in the case of Normal mode EUSIM.
                                if (!fuseConnectionListContainsUnspecifiedPhoneEndpoints
                                    && !string.IsNullOrEmpty(fuseConnectionInternal.ProductId)
                                    && Selector.Invoke(fuseConnectionInternal))
                                {
                                    // When the same composite is still attached and its endpoint
                                    // count is unchanged, the existing connection is kept. If
                                    // several endpoints qualify in a re-attaching pass, each one
                                    // replaces the previous attachment, so the last in the list
                                    // stays attached.
                                    if (!currentAttachedState || endpointCountChanged)
                                    {
                                        // Detach the DP when the endpoints are changed.
                                        // This situation happens only when
                                        // the EUSIM gets enumerated in Normal mode.
                                        // In this case the phone endpoint connection is triggered 
                                        // first which has no product id therefore the
                                        // complete FC is not available yet.
                                        // After this happens its composite child connection is fetched and
                                        // at the same time the EUSIM endpoint is added into
                                        // this composite connection, which changes
                                        // the endpoint count of the composite connection.
                                        if (connection != null)
                                        {
                                            connection.Detach();
                                        }

                                        // The connection is attached using the endpoint's
                                        // ConnectionId, while the ConnectionId property below
                                        // records the composite's id.
                                        connection = connectionCreator();
                                        var connectionIdentifier =
                                            connectionManagement.GetConnectionIdentifier(
                                                fuseConnectionInternal.ConnectionId);
                                        connection.Attach(connectionIdentifier);

                                        ConnectionId = currentComposite.ConnectionId;
                                        // The product counts as connected only when it is both
                                        // connected and identified.
                                        IsProductConnected =
                                            currentComposite.ProductConnected &&
                                            currentComposite.ProductIdentified;

                                        Tracer<DracoCompositeBase>.WriteInformation(
                                            "Normal mode device attached.");
                                    }
                                    // Also set when no re-attach happened, so a kept attachment
                                    // survives the reset at the start of the refresh.
                                    attachedState = true;
                                }
                            }
                        }
                        // Example: a refresh asked to notify that was attached, is still attached
                        // and has the same count gives false, so no notification. A pass with no
                        // attachment always keeps true. For a non-composite connection this line
                        // is skipped, so the argument passes through unchanged.
                        productStateChanged = productStateChanged
                                              && (currentAttachedState != attachedState
                                                  || !attachedState
                                                  || endpointCountChanged);
                    }
                }
            }
            finally
            {
                // Also runs when attaching threw; attachedState is then still false from the
                // reset, so the connection is detached and the properties are cleared.
                lock (syncRoot)
                {
                    if (!attachedState)
                    {
                        if (connection != null)
                        {
                            connection.Detach();
                        }

                        ConnectionId = null;
                        IsProductConnected = false;

                        Tracer<DracoCompositeBase>.WriteInformation(
                            "Device not in correct mode.");
                    }
                }

                if (productStateChanged)
                {
                    OnProductStateChanged();
                }
            }
        }

        /// <summary>
        /// Example: stored 2, current 3 stores 3 and returns true. The first composite refresh with
        /// any endpoints returns true because the stored count starts at 0.
        /// </summary>
        private bool EndpointCountChanged(int currentEndPointCount)
        {
            var storedCount = enpointCount;
            enpointCount = currentEndPointCount;
            return (storedCount != currentEndPointCount);
        }

        private void HandleConnectionChangedOrUpdated(object sender, SelectedConnectionEventArgs e)
        {
            // Both change and update events refresh with notification requested.
            RefreshConnectionData(e.Connection, true);
        }
    }
}
