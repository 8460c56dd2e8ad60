/*
 * Turns the attach state reported by an IChiModemConnection into a live FUSE connection and a
 * ChiModemState snapshot, and loads the variant package of the current data package. Once MEF runs
 * Initialize, each ConnectionStateChanged lands in FuseConnectionChanged. Under syncRoot, that
 * handler releases the previous FUSE connection, builds and connects a new one when a product is
 * connected with a non-empty ID, and replaces the state. It raises StateChanged after leaving the
 * lock. UpdateState does the same on demand but also reloads the variant package and raises no
 * event. The state is null before Initialize and after Dispose, so GetState and the three
 * properties throw then.
 */
namespace Nokia.CareSuite.ProductAdaptation
{
    using System.ComponentModel.Composition;
    using System.ComponentModel.Composition.Hosting;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.ProductAdaptation.Properties;
    using Nokia.Chi;
    using Nokia.Chi.Connectivity;
    using Nokia.Chi.Connectivity.FuseAdaptation;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.Packages.VariantPackage.DataPackage20;
    using FuseLib;

    /// <summary>
    /// A ChiModem instance allows for connection to, and manipulation of, a Pelravik device via DTL in Chi mode.
    /// Creates a connection to a Chi device.
    /// </summary>
    [Export(typeof(IChiModem))]
    public sealed partial class ChiModem : IChiModem, IDisposable, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Triggered anytime there is a change in the state of a ChiModem object.
        /// </summary>
        public event EventHandler<ChiModemStateChangedEventArgs> StateChanged;

        private readonly object syncRoot = new object();
        private readonly IChiModemConnection connection;
        private readonly IDataPackage dataPackage;
        private readonly CreatePelravikFuseConnection createPelravikFuseConnection;
        /// <summary>
        /// Replaced on every state change and every UpdateState call, with the old one released
        /// first. It stays null while no product is connected.
        /// </summary>
        private IChiFuseConnection pelravikFuseConnection;
        /// <summary>
        /// Set when a data package loads successfully. It is cleared when a load fails and on
        /// Dispose.
        /// </summary>
        private VariantPackage pelravikVariantPackage;
        private bool disposed;
        /// <summary>
        /// Swapped as a whole under syncRoot. Null until Initialize runs and again after Dispose.
        /// </summary>
        private ChiModemState state;

        /// <summary>
        /// A comma separated list of connection IDs that are currently detected.
        /// </summary>
        public string ConnectionId
        {
            get
            {
               // Like the other two properties, this reads through GetState and throws
               // InvalidOperationException when no state exists.
               return GetState().ConnectionId;
            }
        }

        /// <summary>
        /// Used to determine if the device is connected.
        /// </summary>
        public bool IsProductConnected
        {
            get
            {
                return GetState().IsProductConnected;
            }
        }

        /// <summary>
        /// Used to determine if the connected device is ready to be used.
        /// </summary>
        public bool IsReady
        {
            get
            {
                return GetState().IsReady;
            }
        }

        /// <summary>
        /// Creates a new IChiModem instance, using the given IChiModemConnection and IDataPackage exports.
        /// </summary>
        [CLSCompliant(false)]
        [ImportingConstructor]
        public ChiModem(IChiModemConnection connection, IDataPackage dataPackage)
            : this(connection, dataPackage, new CreatePelravikFuseConnection(ChiFuseConnection.CreateInstance))
        {
        }

        /// <summary>
        /// connection and dataPackage must be non-null. The factory is invoked each time a
        /// connected product with an ID is found.
        /// </summary>
        internal ChiModem(IChiModemConnection connection, IDataPackage dataPackage, CreatePelravikFuseConnection createPelravikFuseConnection)
        {
            if (connection == null)
            {
                throw new ArgumentNullException("connection");
            }

            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            this.connection = connection;
            this.dataPackage = dataPackage;

            this.createPelravikFuseConnection = createPelravikFuseConnection;
        }

        /// <summary>
        /// Returns the IChiConnection object that was generated.
        /// If connection has not been made, value is null.
        /// </summary>
        /// <returns>An IChiConnection object.</returns>
        [CLSCompliant(false)]
        public IChiConnection GetConnection()
        {
            // The as cast returns null both when no product is connected and when the created FUSE
            // connection does not implement IChiConnection.
            return pelravikFuseConnection as IChiConnection;
        }

        /// <summary>
        /// Returns the variant packages used for Pelravik connectivity.
        /// </summary>
        /// <returns>A VariantPackage object.</returns>
        [CLSCompliant(false)]
        public VariantPackage GetVariantPackage()
        {
            // Null until a package has loaded while a product was connected.
            return pelravikVariantPackage;
        }

        /// <summary>
        /// Returns the state for the IChiModem object.
        /// </summary>
        /// <returns>An instance of the <see cref="ChiModemState"/> class.</returns>
        public ChiModemState GetState()
        {
            if (state == null)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_InstanceNotInitialized);
            }

            return state;
        }

        // This would be a constructor if it had parameters, and it doesn't
        public void Initialize()
        {
            // The state must exist before FuseConnectionChanged below, because that handler calls
            // GetState to capture the old state. isReady starts false.
            state = new ChiModemState(connection.ConnectionId, connection.ProductConnected, false);
            connection.ConnectionStateChanged += FuseConnectionChanged;
            dataPackage.CurrentDataPackageChanged += CurrentDataPackageChanged;
            ChiModemConnectionStateChangedEventArgs args = new ChiModemConnectionStateChangedEventArgs(connection.ConnectionId, connection.ProductConnected);
            // Applies the connection's current status at once through synthetic event arguments. A
            // device already attached becomes ready, and StateChanged fires with the not-ready
            // starting state as OldState.
            FuseConnectionChanged(null, args);
        }

        [Obsolete("Use SuppressEvents() instead of SuppressEvents(true). Use ResumeEvents() and then Refresh() instead of SuppressEvents(false).")]
        public void SuppressEvents(bool suppress)
        {
            connection.SuppressEvents(suppress);
        }

        public void SuppressEvents()
        {
            connection.SuppressEvents();
        }

        public void ResumeEvents()
        {
            connection.ResumeEvents();
        }

        public void Refresh()
        {
            connection.Refresh();
        }

        /// <summary>
        /// Re-queries the connection component and updates state accordingly.
        /// </summary>
        public void UpdateState()
        {
            // The connection is refreshed first, so the ProductConnected and ConnectionId read
            // below are current.
            connection.Update();

            bool isReady;
            DtlConnection dtlConnection;
            lock (syncRoot)
            {
                isReady = false;
                if (pelravikFuseConnection != null)
                {
                    // Any previous FUSE connection is released, even if the same product is still
                    // connected.
                    pelravikFuseConnection.Release();
                    pelravikFuseConnection = null;
                }

                // Both a connected product and a non-empty ID are required. Otherwise the new
                // state has isReady false and no FUSE connection.
                if (connection.ProductConnected && !string.IsNullOrEmpty(connection.ConnectionId))
                {
                    // Connect all FUSE components
                    dtlConnection = connection.GetDtlConnection();
                    // The order is create on the shared DTL connection, give it the loader,
                    // initialize it, and only then connect to the media.
                    pelravikFuseConnection = createPelravikFuseConnection.Invoke(dtlConnection);
                    pelravikFuseConnection.SetFuseLoader(connection.FuseLoader);
                    pelravikFuseConnection.Initialize();
                    try
                    {
                        // Connect to phone
                        dtlConnection.ConnectToMedia();
                        // Unlike FuseConnectionChanged, this path also reloads the variant package
                        // for the current data package.
                        CurrentDataPackageChanged(dataPackage, new DataPackageEventArgs(dataPackage.CurrentDataPackage));
                    }
                    catch (COMException exception)
                    {
                        // The rethrow skips the state assignment, so the old state remains while
                        // the newly created FUSE connection stays in the field.
                        Tracer<ChiModem>.WriteWarning(exception, "Connect to media fails. Connection Id: {0}", connection.ConnectionId);
                        throw;
                    }

                    isReady = true;
                }

                // No StateChanged event is raised here. The result is visible only through
                // GetState and the properties.
                state = new ChiModemState(connection.ConnectionId, connection.ProductConnected, isReady);
            }
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            // Handlers are removed before the FUSE connection is released, so no later
            // notification reaches this object.
            dataPackage.CurrentDataPackageChanged -= CurrentDataPackageChanged;
            connection.ConnectionStateChanged -= FuseConnectionChanged;
            
            if (pelravikFuseConnection != null)
            {
                pelravikFuseConnection.Release();
                pelravikFuseConnection = null;
            }

            pelravikVariantPackage = null;
            // From here on GetState throws, as it does before Initialize.
            state = null;
            disposed = true;
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            // MEF calls this once imports are set, which starts tracking the connection.
            Initialize();
        }

        /// <summary>
        /// Handles FUSE connection state change notifications.
        /// </summary>
        /// <param name="sender">Sender (the FUSE connection).</param>
        /// <param name="e">Args.</param>
        private void FuseConnectionChanged(object sender, ChiModemConnectionStateChangedEventArgs e)
        {
            Tracer<ChiModem>.WriteVerbose("Selected connection changed. ConnectionId: {0}, ProductConnected: {1}", e.ConnectionId, e.ProductConnected);

            ChiModemStateChangedEventArgs stateChangedEventArgs;
            DtlConnection dtlConnection;
            ChiModemState oldState;
            bool isReady;
            lock (syncRoot)
            {
                // GetState throws if the state is null, so this handler depends on Initialize
                // having set it first.
                oldState = GetState();
                isReady = false;
                if (pelravikFuseConnection != null)
                {
                    pelravikFuseConnection.Release();
                    pelravikFuseConnection = null;
                }

                // Uses the values carried by the event, not the connection's current properties.
                if (e.ProductConnected && !string.IsNullOrEmpty(e.ConnectionId))
                {
                    // Connect all FUSE components
                    dtlConnection = connection.GetDtlConnection();
                    pelravikFuseConnection = createPelravikFuseConnection.Invoke(dtlConnection);
                    pelravikFuseConnection.SetFuseLoader(connection.FuseLoader);
                    pelravikFuseConnection.Initialize();
                    try
                    {
                        // Connect to phone
                        dtlConnection.ConnectToMedia();
                    }
                    catch(COMException exception)
                    {
                        Tracer<ChiModem>.WriteWarning(exception, "Connect to media fails. Connection Id: {0}", e.ConnectionId);
                        // The exception propagates to whoever raised ConnectionStateChanged. The
                        // state is not replaced and StateChanged is not raised.
                        throw;
                    }

                    isReady = true;
                }

                state = new ChiModemState(e.ConnectionId, e.ProductConnected, isReady);
                // The old and new snapshots are paired under the lock.
                stateChangedEventArgs = new ChiModemStateChangedEventArgs(oldState, state);
            }

            // Raised after the lock is released, even when the new state has the same values as
            // the old one.
            OnStateChanged(stateChangedEventArgs);
        }

        private void CurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            // Returns early when there is no package info, no VPL path or no connected product,
            // and the previous variant package stays as it was.
            if (e.DataPackageInfo == null ||
                string.IsNullOrEmpty(e.DataPackageInfo.VplPath) ||
                connection == null ||
                !connection.ProductConnected)
            {
                return;
            }
            
            Tracer<ChiModem>.WriteInformation("Setting data package.");

            string path = e.DataPackageInfo.VplPath;
            try
            {
                // A fresh package is assigned only after LoadPackage returns.
                VariantPackage variantPackage = new VariantPackage();
                variantPackage.LoadPackage(path);
                pelravikVariantPackage = variantPackage;
            }
            catch (Exception exception)
            {
                // Any load failure clears the package and is logged as a warning, not thrown back
                // to the event's raiser.
                pelravikVariantPackage = null;
                Tracer<ChiModem>.WriteWarning(exception, "Datapackage could not be set");
            }
        }

        /// <summary>
        /// Helper method to make raising an event safer for a multi-threaded environment.
        /// </summary>
        /// <param name="args">Args.</param>
        private void OnStateChanged(ChiModemStateChangedEventArgs args)
        {
            EventHandler<ChiModemStateChangedEventArgs> handler = StateChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }

    /// <summary>
    /// Read-only triple of connection ID, connected flag and ready flag. ChiModem replaces the
    /// whole object rather than changing it, so each snapshot stays internally consistent.
    /// </summary>
    public sealed class ChiModemState
    {
        private readonly string connectionId;
        private readonly bool isProductConnected;
        private readonly bool isReady;

        public ChiModemState(string connectionId, bool isProductConnected, bool isReady)
        {
            this.connectionId = connectionId;
            this.isProductConnected = isProductConnected;
            this.isReady = isReady;
        }

        public bool IsReady
        {
            get
            {
                return isReady;
            }
        }

        public string ConnectionId
        {
            get
            {
                return connectionId;
            }
        }

        public bool IsProductConnected
        {
            get
            {
                return isProductConnected;
            }
        }
    }

    /// <summary>
    /// Carries the snapshots from before and after one FuseConnectionChanged pass. On the first
    /// pass from Initialize, the old snapshot has IsReady false.
    /// </summary>
    public class ChiModemStateChangedEventArgs : EventArgs
    {
        private readonly ChiModemState oldState;
        private readonly ChiModemState newState;

        public ChiModemStateChangedEventArgs(ChiModemState oldState, ChiModemState newState)
        {
            this.oldState = oldState;
            this.newState = newState;
        }

        public ChiModemState NewState
        {
            get { return newState; }
        }

        public ChiModemState OldState
        {
            get { return oldState; }
        }
    }
}
