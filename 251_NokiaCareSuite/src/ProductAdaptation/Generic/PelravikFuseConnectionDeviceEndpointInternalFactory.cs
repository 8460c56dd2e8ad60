namespace Nokia.CareSuite.ProductAdaptation.Generic
{
    using System;
    using FuseLib;
    using Nokia.CareSuite.Generic.Primitives;
    using Nokia.Pelravik.Connectivity;
    using Nokia.Pelravik.Connectivity.FuseAdaptation;

    /// <summary>
    /// Implements a <see cref="IDeviceEndpointInternalFactory{T}"/> to create <see cref="IPelravikConnection"/> instances.
    /// </summary>
    public class PelravikFuseConnectionDeviceEndpointInternalFactory : IDeviceEndpointInternalFactory<IPelravikConnection>
    {
        private readonly IConnectionServices connectionServices;
        private readonly Func<IDtlConnection, PelravikFuseConnection> createMurizmFuseConnection;
        private readonly FuseLoader fuseLoader;

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikFuseConnectionDeviceEndpointInternalFactory"/> class.
        /// </summary>
        public PelravikFuseConnectionDeviceEndpointInternalFactory()
            : this(new FuseLoaderClass())
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikFuseConnectionDeviceEndpointInternalFactory"/> class.
        /// </summary>
        /// <param name="fuseLoader">The fuse loader.</param>
        public PelravikFuseConnectionDeviceEndpointInternalFactory(IFuseLoader fuseLoader)
            : this((FuseLoader)fuseLoader, fuseLoader.CreateConnectionServices(), 
            conn => (PelravikFuseConnection)PelravikFuseConnection.CreateInstance((DtlConnection)conn))
        {
        }

        internal PelravikFuseConnectionDeviceEndpointInternalFactory(FuseLoader fuseLoader, IConnectionServices connectionServices, Func<IDtlConnection, PelravikFuseConnection> createMurizmFuseConnection)
        {
            this.fuseLoader = fuseLoader;
            this.connectionServices = connectionServices;
            this.createMurizmFuseConnection = createMurizmFuseConnection;
        }

        /// <summary>
        /// Creates the endpoint instance.
        /// </summary>
        /// <param name="deviceInterfaceInfo">The device interface info.</param>
        /// <param name="endpoint">The endpoint to create.</param>
        /// <returns>
        /// An IDisposable that holds the resources that are required to
        /// keep the endpoint instance alive.
        /// When the IDisposable is disposed the endpoint might be disconnected.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// Thrown if the <paramref name="deviceInterfaceInfo"/> is null.
        /// </exception>
        public IDisposable Create(DeviceInterfaceInfo deviceInterfaceInfo, out IPelravikConnection endpoint)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            var connectionIdentifier = this.connectionServices.GetConnectionIdentifier(deviceInterfaceInfo.Id);
            var dtlConnection = this.fuseLoader.CreateDtlConnection();
            dtlConnection.Attach((DtlConnectionIdentifier)connectionIdentifier);            
            PelravikFuseConnection pelravikFuseConnection = null;
            try
            {
                pelravikFuseConnection = this.createMurizmFuseConnection(dtlConnection);
                dtlConnection.ConnectToMedia();
                pelravikFuseConnection.SetFuseLoader(this.fuseLoader);
                pelravikFuseConnection.Initialize();
            }
            catch
            {
                if (pelravikFuseConnection != null)
                {
                    pelravikFuseConnection.Release();
                }

                dtlConnection.Detach();
                throw;
            }
            endpoint = pelravikFuseConnection;

            return new Disposable(() =>
            {
                pelravikFuseConnection.Release();
                dtlConnection.Detach();
            });
        }
    }
}
