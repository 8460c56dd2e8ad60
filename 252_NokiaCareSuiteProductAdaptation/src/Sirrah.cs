/*
 * Tracks whether the currently selected device connection exposes a normal-mode USB endpoint,
 * attaches a connection object to that endpoint, and lets subclasses turn the result into state
 * and events. Initialize subscribes to selection and data-package events and runs a first refresh.
 * Every later connection change or update goes through RefreshConnectionData, which, under a lock,
 * keeps, replaces or drops the attached connection and updates ConnectionId and
 * IsProductConnected. When an event-driven refresh sees the attachment change, it calls the
 * abstract OnProductStateChanged, where subclasses compute readiness and raise StateChanged
 * through OnStateChanged. A separate handler stores the variant package path only while a product
 * is connected, and Dispose removes the subscriptions.
 */
using System;
using System.ComponentModel.Composition;
using System.Collections.Generic;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.DataPackages;
using Nokia.Maukka.Definitions.OperatingMode;
using Nokia.Fuse;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// Implements common Sirrah functionality and holds all common resources
    /// These resources are shared with the subclasses
    /// </summary>
    public abstract partial class Sirrah : IDisposable, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Guards attachedState, enpointCount and the connection field while RefreshConnectionData
        /// rebuilds them.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly ISelectedConnection selectedConnection;
        private readonly IDataPackage dataPackage;
        /// <summary>
        /// Produces a fresh connection object each time a normal-mode endpoint has to be
        /// (re)attached.
        /// </summary>
        private readonly Func<Nokia.Fuse.Connection> connectionCreator;
        private readonly IConnectionManagement connectionManagement;
        /// <summary>
        /// Last attached connection; it keeps its reference after Detach, so it is non-null once
        /// anything was ever attached.
        /// </summary>
        private Nokia.Fuse.IConnection connection;
        /// <summary>
        /// True only while the latest refresh found a matching normal-mode endpoint; compared with
        /// the previous value to decide whether to reattach and whether to report a change.
        /// </summary>
        private bool attachedState;

        /// <summary>
        /// Endpoint count seen by the previous refresh, swapped for the current one in
        /// EndpointCountChanged.
        /// </summary>
        private int enpointCount;
        /// <summary>
        /// VPL path stored by CurrentDataPackageChanged and returned by GetVariantPackage; null
        /// until a package arrives while a product is connected.
        /// </summary>
        private string variantConfiguration;
        private bool disposed;
        private event EventHandler<SirrahStateChangedEventArgs> StateChangedEvent;

        /// <summary>
        /// Connection point suffix which varies by subclass.
        /// </summary>
        protected abstract string ConnectionEndPointSuffix { get; }

        /// <summary>
        /// Constructor, just initializes the class parameters.
        /// </summary>
        /// <param name="selectedConnection">The SelectedConnection component to use when accessing the currently selected connection.</param>
        /// <param name="dataPackage">The DataPackage component to use when updating the data package.</param>
        public Sirrah(ISelectedConnection selectedConnection, IDataPackage dataPackage)
            : this(selectedConnection, dataPackage, new Nokia.Fuse.FuseService())
        {
        }

        /// <summary>
        /// Constructor, just initializes the class parameters.
        /// </summary>
        /// <param name="selectedConnection">The SelectedConnection component to use when accessing the currently selected connection.</param>
        /// <param name="dataPackage">The DataPackage component to use when updating the data package.</param>
        /// <param name="connectionCreator">Creates Fuse connection.</param>
        /// <param name="connectionManagement">Provides the Fuse connection identifier.</param>
        internal Sirrah(ISelectedConnection selectedConnection, IDataPackage dataPackage, Func<Nokia.Fuse.Connection> connectionCreator, IConnectionManagement connectionManagement)
        {
            // Only these two dependencies are checked here; the creator and management objects are
            // first used when an endpoint is attached.
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            this.selectedConnection = selectedConnection;
            this.dataPackage = dataPackage;
            this.connectionCreator = connectionCreator;
            this.connectionManagement = connectionManagement;
        }

        /// <summary>
        /// Just calls the Initialize function when all part imports are satisfied
        /// </summary>
        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            // MEF calls this once all imports are set, so the subscriptions and the first refresh
            // start without an explicit Initialize call.
            Initialize();
        }

        /// <summary>
        /// Exposes events to the subscribers
        /// Triggers events when any change occurs in the state of this class
        /// </summary>
        public event EventHandler<SirrahStateChangedEventArgs> StateChanged
        {
            // Subscriptions are stored in the private event so that OnStateChanged can invoke
            // them; SirrahIsi hides this event with its own typed one.
            add { StateChangedEvent += value; }
            remove { StateChangedEvent -= value; }
        }

        /// <summary>
        /// Get Sirrah Connection Identifier.
        /// </summary>
        public string ConnectionId { get; private set; }

        /// <summary>
        /// Returns whether the product is currently online/connected
        /// </summary>
        public bool IsProductConnected { get; private set; }

        /// <summary>
        /// Returns whether the subsystem is ready to use
        /// </summary>
        public bool IsReady { get; protected set; }

        /// <summary>
        /// The current state for the class
        /// Derived classes need to hold their own state instances.
        /// </summary>
        protected SirrahState State { get; set; }

        /// <summary>
        /// Returns the Fuse connection for derivative classes
        /// </summary>
        protected Nokia.Fuse.IConnection FuseConnection
        {
            // May return a connection that has already been detached, since the field is never
            // cleared.
            get { return connection; }
        }

        /// <summary>
        /// Exposes the methods to give the current state of the class
        /// </summary>
        /// <returns>State. This is the state of the Sirrah API.</returns>
        public SirrahState GetState()
        {
            // Holds whatever a subclass last stored; null after Dispose.
            return State;
        }

        /// <summary>
        /// This method suppresses the events from being triggered.
        /// </summary>
        public void SuppressEvents()
        {
            // Delegated wholesale to the selected connection component; this class keeps no
            // suppression flag of its own.
            selectedConnection.SuppressEvents();
        }

        /// <summary>
        /// This method resumes the triggering of the events
        /// </summary>
        public void ResumeEvents()
        {
            selectedConnection.ResumeEvents();
        }

        /// <summary>
        ///Refreshes the connection
        /// </summary>
        public void Refresh()
        {
            // Nothing is recomputed here directly; state here changes only through
            // ConnectionChanged or ConnectionUpdated reaching HandleConnectionChangedOrUpdated.
            selectedConnection.Refresh();
        }

        /// <summary>
        /// This function is used to get the variant configuration
        /// </summary>
        /// <returns>Configured VPL Path. </returns>
        public string GetVariantPackage()
        {
            // Returns the stored path as is, which may be stale after a disconnect because nothing
            // clears it.
            return variantConfiguration;
        }

        /// <summary>
        /// This function does the common functionality of the initialization of all the derived classes
        /// </summary>
        public void Initialize()
        {
            // Kick start the current data changed in actual intialize method
            dataPackage.CurrentDataPackageChanged += CurrentDataPackageChanged;
            // Both selection events share one handler, and each triggers a full re-evaluation with
            // event reporting enabled.
            selectedConnection.ConnectionChanged += HandleConnectionChangedOrUpdated;
            selectedConnection.ConnectionUpdated += HandleConnectionChangedOrUpdated;

            // Passing true lets this first evaluation reach OnProductStateChanged, so subclasses
            // build an initial state without waiting for a connection event.
            RefreshConnectionData(selectedConnection.Connection, true);
        }

        /// <summary>
        /// The function removes the handlers connected to the Selected connection instance
        /// </summary>
        public void Dispose()
        {
            // A second call returns early, so the handlers are removed only once.
            if (disposed)
            {
                return;
            }

            dataPackage.CurrentDataPackageChanged -= CurrentDataPackageChanged;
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

            // After this, GetState returns null.
            State = null;

            disposed = true;
        }

        /// <summary>
        /// Trigger StateChanged
        /// </summary>
        /// <param name="args">State changed event arguments.</param>
        protected void OnStateChanged(SirrahStateChangedEventArgs args)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var handler = StateChangedEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// This function does the common functionality of the UpdateState method of all the derived classes
        /// </summary>
        protected void UpdateStateInternal()
        {
            // Passing false means this path never calls OnProductStateChanged; the caller computes
            // readiness itself afterwards.
            RefreshConnectionData(selectedConnection.Connection, false);
        }

        /// <summary>
        /// Refresh connection data.
        /// </summary>
        /// <param name="connectionToRefresh">Connection related to data refresh.</param>
        /// <param name="productStateChanged">Determines if product state has changed.</param>
        private void RefreshConnectionData(Nokia.CareSuite.Connectivity.IConnection connectionToRefresh, bool productStateChanged)
        {
            // Any other connection type gives null, which leaves attachedState false, so the
            // finally block detaches and clears the identifiers.
            var connection = connectionToRefresh as MaukkaConnectionInternal;
            bool wasAttached;
            // The finally block runs the detach and the notification even when attaching throws
            // inside the loop.
            try
            {
                lock (syncRoot)
                {
                    // The previous value is saved and the flag reset, so only an endpoint that
                    // matches in this pass can set it back to true.
                    wasAttached = attachedState;
                    attachedState = false;
                    if (connection != null)
                    {
                        // Should not consider attached if still old, which means old was attached
                        // and new is attached with different connection identifier.
                        wasAttached &= ConnectionId == connection.ConnectionId;
                        // EndpointCountChanged also stores the current count for the next refresh.
                        var endPointCountChanged = EndpointCountChanged(connection.FuseConnectionInternalList.Count);
                        // Iterates over a copy, so changes to the live list during the loop do not
                        // break the enumeration.
                        foreach (var fuseConnectionInternal in new List<FuseConnectionInternal>(connection.FuseConnectionInternalList))
                        {
                            var portId = fuseConnectionInternal.PortId;
                            var mediaType = fuseConnectionInternal.MediaType;
                            // An endpoint qualifies only if it is USB, has a port id, and that
                            // port id begins with the selected connection's port id.
                            if (mediaType.Equals("USB", StringComparison.InvariantCultureIgnoreCase) && !string.IsNullOrEmpty(portId) &&
                                portId.StartsWith(connection.PortId, StringComparison.InvariantCultureIgnoreCase))
                            {
                                //handle the late arrival of product id after connect
                                if (!connection.FuseConnectionInternalList.Exists(c => string.IsNullOrEmpty(c.ProductId)) && !string.IsNullOrEmpty(fuseConnectionInternal.ProductId))
                                {
                                    // The product id must map to the normal operating mode (its ISI or
                                    // HSP identity); endpoints in any other mode are skipped.
                                    if (MaukkaProductOperatingModeConverter.MapProductIdentificationPidToMode(fuseConnectionInternal.ProductId) == MaukkaProductOperatingMode.Normal)
                                    {
                                        // Process for normal mode only. If not normal mode device is there, do not do anything.
                                        if (portId.EndsWith(ConnectionEndPointSuffix))
                                        {
                                            // Reattaches only when the previous pass had no
                                            // attachment for this connection id or the
                                            // endPointCountChanged flag is set; otherwise the
                                            // existing attachment is kept.
                                            if (!wasAttached || endPointCountChanged)
                                            {
                                                // Detach previous Fuse connection first, if any.
                                                if (this.connection != null)
                                                {
                                                    this.connection.Detach();
                                                }

                                                // Create Fuse connection, retrieve connection identifier and attach connection.
                                                this.connection = connectionCreator();
                                                // The endpoint's own connection id is translated by
                                                // the management component into the identifier
                                                // Attach expects.
                                                var connectionId = connectionManagement.GetConnectionIdentifier(fuseConnectionInternal.ConnectionId);
                                                this.connection.Attach(connectionId);

                                                ConnectionId = connection.ConnectionId;
                                                // The product counts as connected only when it is
                                                // both connected and identified.
                                                IsProductConnected = connection.ProductConnected && connection.ProductIdentified;

                                                Tracer<Sirrah>.WriteInformation("Normal mode device attached.");
                                            }

                                            // Set on every matching pass, including when no
                                            // reattach happened, so a steady attachment stays
                                            // attached.
                                            attachedState = true;
                                        }
                                    }
                                }
                            }
                        }

                        // A caller's request to report is kept only if the attachment flipped,
                        // nothing is attached now, or the endPointCountChanged flag is set; with a
                        // non-matching connection type the request passes through unchanged.
                        productStateChanged = productStateChanged && (wasAttached != attachedState || attachedState == false || endPointCountChanged);
                    }
                }
            }
            finally
            {
                // This runs after the first lock is released, so the lock is taken again before
                // ConnectionId and IsProductConnected are cleared.
                lock (syncRoot)
                {
                    if (!attachedState)
                    {
                        if (this.connection != null)
                        {
                            this.connection.Detach();
                        }

                        ConnectionId = null;
                        IsProductConnected = false;

                        Tracer<SirrahIsi>.WriteInformation("Device not in correct mode.");
                    }
                }

                // The subclass callback runs outside the lock, so its own locking and event
                // raising do not nest inside syncRoot.
                if (productStateChanged)
                {
                    OnProductStateChanged();
                }
            }
        }

        /// <summary>
        /// Swaps in the new count and reports whether it differed; for example, a stored 2 and a
        /// current 3 return true and store 3.
        /// </summary>
        private bool EndpointCountChanged(int currentEndPointCount)
        {
            var oldEndPointCount = enpointCount;
            enpointCount = currentEndPointCount;
            return oldEndPointCount != currentEndPointCount;
        }

        /// <summary>
        /// Called when product state has changed
        /// </summary>
        protected abstract void OnProductStateChanged();

        /// <summary>
        /// Handler for Connected and Updated events of the SelectedConnection subsystem.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments containing SelectedConnection that was connected.</param>
        private void HandleConnectionChangedOrUpdated(object sender, SelectedConnectionEventArgs e)
        {
            // Both selection events ask for change reporting, unlike UpdateStateInternal.
            RefreshConnectionData(e.Connection, true);
        }

        /// <summary>
        /// Handler for the DataPackageChanged event to get the data package information and to store its VPL path
        /// The contents of the Data package depends on the kind of mode the device is in: Like ISI, AT, IPE ...
        /// </summary>
        /// <param name="sender">The object sends this event</param>
        /// <param name="e">Contains all the data needed to get the current data package information</param>
        private void CurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            // A package is ignored when it has no info or path, when nothing was ever attached, or
            // when the product is not connected; the previously stored path then stays.
            if (e.DataPackageInfo == null || string.IsNullOrEmpty(e.DataPackageInfo.VplPath) || connection == null || !IsProductConnected)
            {
                return;
            }

            Nokia.Sirrah.Diagnostics.Tracer<SirrahIsi>.WriteInformation("Setting data package.");

           var vplPath = e.DataPackageInfo.VplPath;

            try
            {
                variantConfiguration = vplPath;
            }
            catch (Exception ex)
            {
                Nokia.Sirrah.Diagnostics.Tracer<SirrahIsi>.WriteWarning(ex, "Datapackage could not be set");
            }
        }
    }
}
