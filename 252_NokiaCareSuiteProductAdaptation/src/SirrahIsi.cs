/*
 * Specializes the shared attachment logic for endpoints ending in "&0" and turns the attached
 * connection into a readiness state and two parallel change events. When the base refresh reports
 * a product state change, OnProductStateChanged builds a new connectivity object over the attached
 * connection, connects it to media, and publishes the old and new states both as ISI-specific and
 * as base event arguments. UpdateState runs a silent refresh followed by the same readiness steps
 * but records only the base State. A private lock, separate from the base one, keeps these
 * readiness updates from running at the same time.
 */
using System;
using System.ComponentModel.Composition;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.Sirrah.Connectivity.Isi;
using Nokia.Sirrah.Diagnostics;

namespace Nokia.CareSuite.ProductAdaptation
{
    /// <summary>
    /// This Sirrah subclass encapulates the functionality specific to ISI.
    /// Suffix is always &amp;0 in that case.
    /// </summary>
    [Export(typeof(ISirrahIsi))]
    public class SirrahIsi : Sirrah, ISirrahIsi, ISirrah
    {
        /// <summary>
        /// Separate from the base lock; it serialises only the readiness computations in this
        /// class.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Null until OnProductStateChanged has run once.
        /// </summary>
        private SirrahIsiState state;
        /// <summary>
        /// Replaced with a new instance every time the product is found ready, and never cleared.
        /// </summary>
        private SirrahIsiConnectivity sirrahIsiConnectivity;
        private event EventHandler<SirrahIsiStateChangedEventArgs> StateChangedEvent;

        /// <summary>
        /// This constructor just tries to initialize the parameters for MEF
        /// </summary>
        /// <param name="selectedConnection">The SelectedConnection component to use when accessing the currently selected connection.</param>
        /// <param name="dataPackage">The DataPackage component to use when updating the data package.</param>
        [ImportingConstructor]
        public SirrahIsi(ISelectedConnection selectedConnection, IDataPackage dataPackage)
            : base(selectedConnection, dataPackage)
        {
        }

        /// <summary>
        /// Exposes events to the subscribers
        /// Shows whether any change has occured in the states of this class
        /// </summary>
        public new event EventHandler<SirrahIsiStateChangedEventArgs> StateChanged
        {
            // Hides the base StateChanged; subscribers here receive the ISI-typed arguments raised
            // by the private OnStateChanged.
            add { StateChangedEvent += value; }
            remove { StateChangedEvent -= value; }
        }

        /// <summary>
        /// Exposes the basic event handler
        /// </summary>
        event EventHandler<SirrahStateChangedEventArgs> ISirrah.StateChanged
        {
            // Subscribers through the ISirrah interface land on the base event, which receives the
            // converted arguments first in OnProductStateChanged.
            add { base.StateChanged += value; }
            remove { base.StateChanged -= value; }
        }

        /// <summary>
        ///  Connection end point suffix for Sirrah isi
        /// </summary>
        protected override string ConnectionEndPointSuffix
        {
            get { return "&0"; }
        }

        /// <summary>
        /// Returns the state of the Sirrah ISI
        /// </summary>
        /// <returns>SirrahState</returns>
        SirrahState ISirrah.GetState()
        {
            // Copies the ISI state into a base state; before OnProductStateChanged has run,
            // state is null and an empty state is returned instead.
            return ToSirrahState(state);
        }

        /// <summary>
        /// This function helps to get the entire object of ISI connectivity
        /// getting the sirrah connvectivity object based on the conection item we selected
        /// that is using "selectedConnectivity" object
        /// Hence we make sure the operations gets performed on the selected connection item    
        /// </summary>
        /// <returns>SirrahIsiConnectivity</returns>
        public ISirrahIsiConnectivity GetIsiConnectivity()
        {
            // After a disconnect this still returns the last instance, because disconnecting does
            // not replace or clear it.
            return sirrahIsiConnectivity;
        }

        /// <summary>
        /// /This function triggeres to setup a new connection to connectivity and media access layer
        /// </summary>
        public void UpdateState()
        {
            // Refreshes the attachment without raising the product-state callback, so readiness is
            // computed here instead.
            UpdateStateInternal();

            // Cache the state
            var tempIsProductConnected = IsProductConnected;
            var tempConnectionId = ConnectionId;

            lock (syncRoot)
            {
                var tempIsReady = false;
                // Readiness needs a connected product and a non-empty id; otherwise IsReady and
                // State are set to not ready.
                if (tempIsProductConnected && !string.IsNullOrEmpty(tempConnectionId))
                {
                    // Safe to reference property directly as we are locking now.
                    var fuseConnection = FuseConnection;
                    // The connectivity object needs the concrete connection type, so the attached
                    // interface is cast.
                    sirrahIsiConnectivity = new SirrahIsiConnectivity((Nokia.Fuse.Connection)fuseConnection);
                    sirrahIsiConnectivity.Initialize();
                    try
                    {
                        // If connecting to media throws a COMException, it is logged and rethrown,
                        // so IsReady and State keep their previous values.
                        fuseConnection.ConnectToMedia();
                    }
                    catch (System.Runtime.InteropServices.COMException exc)
                    {
                        Tracer<SirrahIsi>.WriteWarning(exc, "Connect to media fails. Connection Id: {0}", tempConnectionId);
                        throw;
                    }
                    tempIsReady = true;
                }
                IsReady = tempIsReady;
                // Only the base State is updated here; the ISI state and both events are left
                // untouched.
                State = new SirrahState(tempConnectionId, tempIsProductConnected, tempIsReady);
            }
        }

        /// <summary>
        /// This function exposes the interface to get the state of the SirrahIsi
        /// </summary>
        /// <returns>current SirransaState</returns>
        public SirrahIsiState GetState()
        {
            // Hides the base GetState and returns the ISI state kept by OnProductStateChanged, not
            // the base State.
            return state;
        }

        /// <summary>
        /// Overrides to complete any functionality which is specific to this subclass
        /// In such case, the basic Initialization is handled by the base class
        /// </summary>
        protected override void OnProductStateChanged()
        {
            SirrahIsiStateChangedEventArgs args;

            // Cache the state
            var tempIsProductConnected = IsProductConnected;
            var tempConnectionId = ConnectionId;

            // The arguments are built under the lock so the old and new states are a consistent
            // pair.
            lock (syncRoot)
            {
                // Cache the state
                var oldState = state;

                var tempIsReady = false;
                // Same readiness rule as UpdateState: connected product plus a non-empty id.
                if (tempIsProductConnected && !string.IsNullOrEmpty(tempConnectionId))
                {
                    // Safe to reference property directly as we are locking now.
                    var connection = FuseConnection;
                    sirrahIsiConnectivity = new SirrahIsiConnectivity((Nokia.Fuse.Connection)connection);
                    sirrahIsiConnectivity.Initialize();
                    try
                    {
                        connection.ConnectToMedia();
                    }
                    catch (System.Runtime.InteropServices.COMException exc)
                    {
                        // The exception is rethrown after logging, so neither event is raised for
                        // this change.
                        Tracer<SirrahIsi>.WriteWarning(exc, "Connect to media fails. Connection Id: {0}", tempConnectionId);
                        throw;
                    }
                    tempIsReady = true;
                }
                IsReady = tempIsReady;
                // Replacing the instance instead of mutating it keeps oldState intact for the
                // event arguments.
                state = new SirrahIsiState(tempConnectionId, tempIsProductConnected, tempIsReady);
                args = new SirrahIsiStateChangedEventArgs(oldState, state);
            }

            // Positioning this code after releasing the lock
            // to avoid deadlock as Tracer Wait would be externalized for Diagnostics
            OnStateChanged(CreateSirrahStateChangedEventArgs(args));
            // The ISI-typed event is raised after the base event, both with the same old and new
            // values.
            OnStateChanged(args);
        }

        /// <summary>
        /// A missing state becomes an empty state with a null id and both flags false; for example,
        /// on the first change OldState is null and becomes SirrahState(null, false, false).
        /// </summary>
        private SirrahStateChangedEventArgs CreateSirrahStateChangedEventArgs(SirrahIsiStateChangedEventArgs args)
        {
            var oldState = ToSirrahState(args.OldState);
            var newState = ToSirrahState(args.NewState);
            return new SirrahStateChangedEventArgs(oldState, newState);
        }

        /// <summary>
        /// Copies an ISI state into a base state; a null state becomes SirrahState(null, false, false).
        /// </summary>
        private static SirrahState ToSirrahState(SirrahIsiState s)
        {
            return s != null ? new SirrahState(s.ConnectionId, s.IsProductConnected, s.IsReady) : new SirrahState(null, false, false);
        }

        /// <summary>
        /// Trigger StateChanged
        /// </summary>
        /// <param name="args">The SirrahState would be the previous state and the newState would be the current state </param>
        private void OnStateChanged(SirrahIsiStateChangedEventArgs args)
        {
            // Copying the delegate avoids a null call if the last subscriber leaves between the
            // check and the call.
            var handler = StateChangedEvent;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
