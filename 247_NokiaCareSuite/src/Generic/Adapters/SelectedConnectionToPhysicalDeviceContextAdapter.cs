/*
 * Turns the connection changes of a selected connection into physical-device changes. The public
 * constructor wraps the given implementation factories in a private chooser, and the private
 * constructor subscribes to ConnectionChanged. On each change the chooser asks the factories, in
 * order, whether they can handle the new connection. The first one that can builds the device,
 * which is stored as the current one and raised through PhysicalDeviceChanged. Until the first
 * change arrives, the current device is null.
 */
namespace Nokia.CareSuite.Generic.Adapters
{
    using System;
    using System.Linq;
    using System.Collections.Generic;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.Generic.Primitives;

    /// <summary>
    /// Adapts an <see cref="ISelectedConnection"/> instance to
    /// be used as <see cref="IPhysicalDeviceContext"/> instance.
    /// </summary>
    public class SelectedConnectionToPhysicalDeviceContextAdapter : IPhysicalDeviceContext
    {
        #region Private Interfaces

        /// <summary>
        /// Picks the first implementation factory that accepts a connection; a catch-all entry at
        /// the end of its list means the lookup always finds one.
        /// </summary>
        private class ConnectionBasedPhysicalDeviceFactory
        {
            /// <summary>
            /// Factories keep the order of the caller's sequence, so an earlier factory wins over a
            /// later one that would accept the same connection.
            /// </summary>
            private readonly List<IConnectionBasedPhysicalDeviceImplementationFactory> implementationFactories;
            private readonly object syncRoot = new object();

            public ConnectionBasedPhysicalDeviceFactory(IEnumerable<IConnectionBasedPhysicalDeviceImplementationFactory> implementationFactories)
            {
                // A null sequence is treated as empty, which leaves only the catch-all, so every
                // connection then yields a null device.
                if (implementationFactories == null) { implementationFactories = Enumerable.Empty<IConnectionBasedPhysicalDeviceImplementationFactory>(); }

                this.implementationFactories = new List<IConnectionBasedPhysicalDeviceImplementationFactory>(implementationFactories);

                // Make sure to use the NullPhysicalDeviceImplementationFactory as a fallback
                this.implementationFactories.Add(new NullPhysicalDeviceImplementationFactory());
            }

            /// <summary>
            /// Returns what the first factory with a true CanCreate creates. Because the catch-all
            /// accepts anything, First never runs out of candidates, and a connection no real
            /// factory accepts gives null. The lock serializes calls, so factories handle one
            /// connection at a time.
            /// </summary>
            public IPhysicalDevice Create(IConnection connection)
            {
                lock (syncRoot)
                {
                    return implementationFactories.First(factory => factory.CanCreate(connection)).Create(connection);
                }
            }

            /// <summary>
            /// Catch-all factory: accepts every connection, including null, and creates no device.
            /// </summary>
            private class NullPhysicalDeviceImplementationFactory : IConnectionBasedPhysicalDeviceImplementationFactory
            {
                public bool CanCreate(IConnection connection)
                {
                    return true;
                }

                public IPhysicalDevice Create(IConnection connection)
                {
                    return null;
                }
            }
        }

        #endregion Private Interfaces

        #region Private Fields

        private readonly ISelectedConnection selectedConnection;
        private readonly ConnectionBasedPhysicalDeviceFactory physicalDeviceFactory;

        #endregion Private Fields

        #region Private Properties

        /// <summary>
        /// Current device: null before the first ConnectionChanged event and whenever the chosen
        /// factory returns null. Only the change handler writes it.
        /// </summary>
        private IPhysicalDevice physicalDevice;

        #endregion Private Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedConnectionToPhysicalDeviceContextAdapter"/> class.
        /// </summary>
        /// <param name="selectedConnection">The selected connection to adapt from.</param>
        /// <param name="implementationFactories">The implementation factories that can create actual <see cref="IPhysicalDevice"/> instances.</param>
        public SelectedConnectionToPhysicalDeviceContextAdapter(ISelectedConnection selectedConnection, IEnumerable<IConnectionBasedPhysicalDeviceImplementationFactory> implementationFactories)
            : this(new ConnectionBasedPhysicalDeviceFactory(implementationFactories), selectedConnection)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SelectedConnectionToPhysicalDeviceContextAdapter"/> class.
        /// </summary>
        /// <param name="selectedConnection">The selected connection.</param>
        /// <exception cref="System.ArgumentNullException">selectedConnection</exception>
        private SelectedConnectionToPhysicalDeviceContextAdapter(ConnectionBasedPhysicalDeviceFactory physicalDeviceFactory, ISelectedConnection selectedConnection)
        {
            if (selectedConnection == null)
            {
                throw new ArgumentNullException("selectedConnection");
            }

            // Not null-checked here; the only caller, the public constructor, always passes a
            // newly built factory.
            this.physicalDeviceFactory = physicalDeviceFactory;
            this.selectedConnection = selectedConnection;
            // No code here removes this handler, so the selected connection keeps a reference to
            // the adapter for as long as it raises the event.
            this.selectedConnection.ConnectionChanged += HandleSelectedConnectionChanged;
        }

        #endregion Constructors

        #region IPhysicalDeviceContext Members

        /// <summary>
        /// Occurs when the PhysicalDevice property changes.
        /// </summary>
        public event EventHandler<PhysicalDeviceEventArgs> PhysicalDeviceChanged;

        /// <summary>
        /// Gets the current PhysicalDevice.
        /// </summary>
        public IPhysicalDevice PhysicalDevice
        {
            get
            {
                return physicalDevice;
            }
        }

        #endregion IPhysicalDeviceContext Members

        #region Private Methods

        /// <summary>
        /// The field is replaced before the event is raised, so handlers reading PhysicalDevice see
        /// the new value. The event fires even when the new device is null.
        /// </summary>
        private void HandleSelectedConnectionChanged(object sender, SelectedConnectionEventArgs e)
        {
            physicalDevice = physicalDeviceFactory.Create(e.Connection);
            OnPhysicalDeviceChanged(new PhysicalDeviceEventArgs(physicalDevice));
        }

        private void OnPhysicalDeviceChanged(PhysicalDeviceEventArgs e)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave the invoked delegate null.
            EventHandler<PhysicalDeviceEventArgs> handler = PhysicalDeviceChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion Private Methods
    }
}
