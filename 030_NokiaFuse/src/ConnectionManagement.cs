namespace Nokia.Fuse
{
    using System.Collections.ObjectModel;
    using System.Management.Instrumentation;
    using System.Runtime.InteropServices;
    using FuseLib;

    /// <summary>
    /// ConnectionManagement is used to manage Fuse Connections.
    /// It implements the Fuse IConnectionManagement interface.
    /// </summary>
    public class ConnectionManagement : IConnectionManagement
    {
        private readonly IInvocationContext context;
        private readonly IConnectionServices connectionServices;
        private readonly FuseLib.IConnectionManagement connectionManagement;
        private readonly IConnectionIdentifierList connectionIdentifiers;

        // use GCHandle for blocking garbage collection of a .NET object.
        private GCHandle connectionIdentifiersHandle;

        /// <summary>
        /// Initializes a new instance of the ConnectionManagement class.
        /// </summary>
        /// <param name="fuseService">The object which loads the Fuse interfaces.</param>
        public ConnectionManagement(IFuseService fuseService)
            : this(fuseService, new MTAInvocationContext())
        {
        }

        internal ConnectionManagement(IFuseService fuseService, IInvocationContext invocationContext)
        {
            this.context = invocationContext;

            IFuseLoader fuseLoader = fuseService.Translate<IFuseLoader>();
            this.connectionServices = this.context.Invoke(() => fuseLoader.CreateConnectionServices());

            this.connectionManagement = this.context.Invoke(() => this.connectionServices.ConnectionManagement);

            this.connectionIdentifiers = this.context.Invoke(() => new ConnectionIdentifierList(this.connectionServices, this.connectionManagement, this.context));

            // Pin the connection identifier list to prevent GC from collecting it.
            this.connectionIdentifiersHandle = GCHandle.Alloc(this.connectionIdentifiers);
        }

        ~ConnectionManagement()
        {
            try
            {
                var identifiersList = (ConnectionIdentifierList)this.connectionIdentifiers;
                if (identifiersList != null)
                {
                    identifiersList.ReleaseConnectionServices();
                }
            }
            finally
            {
                if (this.connectionIdentifiersHandle.IsAllocated)
                {
                    this.connectionIdentifiersHandle.Free();
                }
            }
        }

        /// <summary>
        /// Gets the list of connection identifiers.
        /// </summary>
        public IConnectionIdentifierList ConnectionIdentifiers
        {
            get
            {
                return this.connectionIdentifiers;
            }
        }

        /// <summary>
        /// Converts the ConnectionManagement internal object to the given type.
        /// </summary>
        /// <typeparam name="T">The required type</typeparam>
        /// <returns>An object of the given type</returns>
        public T Translate<T>()
        {
            if (typeof(T) == typeof(IConnectionServices) || typeof(T) == typeof(ConnectionServices))
            {
                return (T)(object)this.connectionServices;
            }

            if (typeof(T) == typeof(FuseLib.IConnectionManagement))
            {
                return (T)(object)this.connectionManagement;
            }

            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        /// <summary>
        /// Gets the connection identifier for a given connection.
        /// </summary>
        /// <param name="connectionId">The identification of the connection.</param>
        /// <returns>A connection identifier of the connection id.</returns>
        public ConnectionIdentifier GetConnectionIdentifier(string connectionId)
        {
            return this.context.Invoke(() => new ConnectionIdentifier(this.connectionServices.GetConnectionIdentifier(connectionId)));
        }

        /// <summary>
        /// Instructs Fuse to refresh the connection, which forces re-reading the information from the source.
        /// </summary>
        /// <param name="connectionIdentifier">The identifier of the connection which is to be refreshed.</param>
        public void RefreshConnection(ConnectionIdentifier connectionIdentifier)
        {
            this.context.Invoke(() => this.connectionManagement.RefreshConnection(connectionIdentifier.Translate<DtlConnectionIdentifier>()));
        }

        /// <summary>
        /// Changes the name of the connection and configuration of the connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier of the connection to be modified.</param>
        /// <param name="connectionName">The new connection name of the connection.</param>
        /// <param name="configuration">The new configuration string of the connection.</param>
        /// <returns>The new connection identifier associated with the modified connection.</returns>
        public ConnectionIdentifier ModifyConnection(ConnectionIdentifier connectionIdentifier, string connectionName, string configuration)
        {
            return this.context.Invoke(
                () =>
                {
                    IDtlConnectionIdentifier identifier = connectionIdentifier.Translate<IDtlConnectionIdentifier>();
                    DtlConnectionIdentifier newIdentifier = this.connectionManagement.ModifyConnection((DtlConnectionIdentifier)identifier, connectionName, configuration);
                    return new ConnectionIdentifier(newIdentifier);
                });
        }

        /// <summary>
        /// Pairs the service adapter with the given connection.
        /// </summary>
        /// <param name="pairedConnection">The paired connection identifier to be attached with the service adapter.</param>
        public void PairServiceAdapterWithConnection(ConnectionIdentifier pairedConnection)
        {
            this.context.Invoke(
                () =>
                {
                    this.connectionManagement.PairServiceAdapterWithConnection((DtlConnectionIdentifier)pairedConnection.Translate<IDtlConnectionIdentifier>());
                });
        }

        /// <summary>
        /// Removes the existing connection pairing from service adapter.
        /// </summary>
        public void UnpairServiceAdapter()
        {
            this.context.Invoke(() => this.connectionManagement.UnpairServiceAdapter());
        }

        /// <summary>
        /// Obtains the identifier of the connection to which the service adapter is currently paired.
        /// </summary>
        /// <returns>The ConnectionIdentifier of the service adapter that is paired to a connection.</returns>
        public ConnectionIdentifier GetServiceAdapterPairedConnection()
        {
            return this.context.Invoke(() => new ConnectionIdentifier(this.connectionManagement.GetServiceAdapterPairedConnection()));
        }

        /// <summary>
        /// Obtains the list of available media instances that can be used to create a connection.
        /// </summary>
        /// <returns>The ConnectivityMedia list of available media instances.</returns>
        public ReadOnlyCollection<ConnectivityMedia> GetAvailableMedias()
        {
            var medias = new System.Collections.Generic.List<ConnectivityMedia>();
            this.context.Invoke(
                () =>
                {
                    for (var i = 1; i <= this.connectionManagement.AvailableMediaTypes.Count; i++)
                    {
                        FuseLib.IDCMInfo info = this.connectionManagement.AvailableMediaTypes[i];
                        medias.Add(new ConnectivityMedia(info, this.context));
                    }
                });

            return medias.AsReadOnly();
        }
    }
}
