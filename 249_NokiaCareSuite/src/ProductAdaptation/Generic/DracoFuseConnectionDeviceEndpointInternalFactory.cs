namespace Nokia.CareSuite.ProductAdaptation.Generic
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Nokia.CareSuite.Generic.Primitives;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Connectivity.Connection;
    using Nokia.Fuse;

    /// <summary>
    /// Provides management of instances of Draco objects as an endpoint to an existing Fuse connection.
    /// </summary>
    public class DracoFuseConnectionDeviceEndpointInternalFactory : IDeviceEndpointInternalFactory<IDracoConnection>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DracoFuseConnectionDeviceEndpointInternalFactory"/> class.
        /// </summary>
        public DracoFuseConnectionDeviceEndpointInternalFactory()
            : this(new FuseService())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoFuseConnectionDeviceEndpointInternalFactory"/> class.
        /// </summary>
        /// <param name="fuseService">The FuseService to use.</param>
        public DracoFuseConnectionDeviceEndpointInternalFactory(IFuseService fuseService)
            : this(fuseService, new ConnectionManagement(fuseService), x => (DracoFuseConnection)DracoFuseConnection.CreateInstance((Connection)x))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoFuseConnectionDeviceEndpointInternalFactory"/> class.
        /// </summary>
        /// <param name="fuseService">The FuseService to use.</param>
        /// <param name="connectionManagement">The IConnectionManagement instance to use.</param>
        /// <param name="createMurizmFuseConnection">A Func{IConnection, DracoFuseConnection} instance that creates a DracoFuseConnection instance of a Draco instance.</param>
        internal DracoFuseConnectionDeviceEndpointInternalFactory(IFuseService fuseService, IConnectionManagement connectionManagement, Func<IConnection, DracoFuseConnection> createMurizmFuseConnection)
        {
            this.fuseService = fuseService;
            this.connectionManagement = connectionManagement;
            this.createMurizmFuseConnection = createMurizmFuseConnection;
        }

        private readonly IConnectionManagement connectionManagement;
        private readonly Func<IConnection, DracoFuseConnection> createMurizmFuseConnection;
        private readonly IFuseService fuseService;

        /// <summary>
        /// Creates the endpoint and underlying infrastructure
        /// </summary>
        /// <param name="deviceInterfaceInfo">The device interface to use</param>
        /// <param name="endpoint">The endpoint</param>
        /// <returns>An IDisposable that cleans up the endpoint.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Handled explicitly.")]
        public IDisposable Create(DeviceInterfaceInfo deviceInterfaceInfo, out IDracoConnection endpoint)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            var connectionIdentifier = this.connectionManagement.GetConnectionIdentifier(deviceInterfaceInfo.Id);
            var internalConnection = new Connection(this.fuseService);
            internalConnection.Attach(connectionIdentifier);

            DracoFuseConnection dracoFuseConnection = null;
            try
            {
                dracoFuseConnection = this.createMurizmFuseConnection.Invoke(internalConnection);
                dracoFuseConnection.SetFuseService((FuseService)this.fuseService);
                dracoFuseConnection.Initialize();
                internalConnection.ConnectToMedia();
            }
            catch
            {
                if (dracoFuseConnection != null)
                {
                    dracoFuseConnection.Release();
                }

                internalConnection.Detach();
                throw;
            }

            endpoint = dracoFuseConnection;

            return new Disposable(() =>
            {
                internalConnection.DisconnectFromMedia();
                dracoFuseConnection.Release();
                internalConnection.Detach();
            });
        }
    }
}
