namespace Nokia.Fuse
{
    using System;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using DtlConnection = FuseLib.DtlConnection;
    using DtlConnectionIdentifier = FuseLib.DtlConnectionIdentifier;
    using IFuseLoader = FuseLib.IFuseLoader;

    /// <summary>
    /// Connection is used to do actions with a Fuse Connection.
    /// </summary>
    public class Connection : IConnection
    {
        private readonly TraceSource tracer = new TraceSource("ConnectionTracer");
        private readonly IInvocationContext context;

        private readonly DtlConnection dtlConnection;
        private readonly IFuseService fuseService;

        private ConnectionIdentifier attachedConnectionIdentifier;

        // use GCHandle for blocking garbage collection of a .NET object.
        private GCHandle connectionManagamentHandle;

        /// <summary>
        /// Initializes a new instance of the Connection class.
        /// </summary>
        /// <param name="fuseService">A FuseService object which loads all Fuse interface.</param>
        public Connection(IFuseService fuseService)
            : this(fuseService, new MTAInvocationContext())
        {
        }

        internal Connection(IFuseService fuseService, IInvocationContext invocationContext)
        {
            this.fuseService = fuseService;

            // Pin a new ConnectionManagement object when creating the new Connection object to prevent GC from collecting it.
            this.connectionManagamentHandle = GCHandle.Alloc(new ConnectionManagement(this.fuseService));

            this.context = invocationContext;

            IFuseLoader fuseLoader = fuseService.Translate<IFuseLoader>();
            this.dtlConnection = this.context.Invoke(() => fuseLoader.CreateDtlConnection());
        }

        private Connection(DtlConnection dtlConnection, IInvocationContext invocationContext)
        {
            this.dtlConnection = dtlConnection;

            this.context = invocationContext;

            try
            {
                this.attachedConnectionIdentifier = new ConnectionIdentifier(
                                this.context.Invoke(() => dtlConnection.GetConnectionIdentifier()));
            }
            catch (Exception e)
            {
                this.tracer.TraceInformation(e.Message);
            }
        }

        ~Connection()
        {
            if (this.connectionManagamentHandle.IsAllocated)
            {
                this.connectionManagamentHandle.Free();
            }
        }

        /// <summary>
        /// Gets the attached Fuse Connection.
        /// </summary>
        public ConnectionIdentifier ConnectionIdentifier
        {
            get
            {
                return this.attachedConnectionIdentifier;
            }
        }

        /// <summary>
        /// Initializes a new IConnection object from a common DTLConnection object.
        /// </summary>
        /// <param name="obj">A DTLConnection object</param>
        /// <returns>A new IConnection object</returns>
        public static IConnection From(object obj)
        {
            var dtlConnection = obj as DtlConnection;
            if (dtlConnection != null)
            {
                return new Connection(dtlConnection, new MTAInvocationContext());
            }

            throw new ArgumentException("Could not create Connection from object of given type.");
        }

        /// <summary>
        /// Converts the Connection internal object to the given type.
        /// </summary>
        /// <typeparam name="T">The required type</typeparam>
        /// <returns>An object of the given type</returns>
        public T Translate<T>()
        {
            if (typeof(T) == typeof(DtlConnection) || typeof(T) == typeof(FuseLib.IDtlConnection))
            {
                return (T)(object)this.dtlConnection;
            }

            throw new InstanceNotFoundException("Could not find the object of the given type");
        }

        /// <summary>
        /// Attaches the Connection to the given Fuse connection identifier.
        /// </summary>
        /// <param name="connectionIdentifier">The identifier of the Fuse Connection.</param>
        public void Attach(ConnectionIdentifier connectionIdentifier)
        {
            var dtlConnectionIdentifier = (DtlConnectionIdentifier)connectionIdentifier.Translate<FuseLib.IDtlConnectionIdentifier>();

            Action action = () => this.dtlConnection.Attach(dtlConnectionIdentifier);
            this.context.Invoke(action);
            this.attachedConnectionIdentifier = connectionIdentifier;
        }

        /// <summary>
        /// Detaches the attached Fuse Connection to this connection object.
        /// </summary>
        public void Detach()
        {
            this.context.Invoke(() => this.dtlConnection.Detach());
            this.attachedConnectionIdentifier = null;
        }

        /// <summary>
        /// Connects the attached Fuse Connection to media.
        /// </summary>
        public void ConnectToMedia()
        {
            this.context.Invoke(() => this.dtlConnection.ConnectToMedia());
        }

        /// <summary>
        /// Diconnects the attached Fuse Connection from media.
        /// </summary>
        public void DisconnectFromMedia()
        {
            this.context.Invoke(() => this.dtlConnection.DisconnectFromMedia());
        }

        /// <summary>
        /// Gets the configuration of the attached Fuse Connection.
        /// </summary>
        /// <returns>A string value which represents the configuration of the Fuse Connection.</returns>
        public string GetConfiguration()
        {
            return this.context.Invoke(() => this.dtlConnection.GetConfiguration());
        }
    }
}
