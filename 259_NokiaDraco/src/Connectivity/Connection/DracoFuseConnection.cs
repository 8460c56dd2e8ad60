/*
 * Wraps an existing Fuse connection and builds the objects needed to talk over it: a FuseService,
 * a ProductServices and an IMessaging both built on that one service, and an ISI messaging object
 * created from this wrapper. Callers obtain an instance through CreateInstance, may inject a
 * service with SetFuseService, then must call Initialize before the getters return anything but
 * null. Release tears down only the ISI messaging and runs once per Initialize, tracked by a flag
 * that Initialize clears.
 */
using System;
using System.Reflection;
using Nokia.Draco.Diagnostics;
using Nokia.Fuse;


namespace Nokia.Draco.Connectivity.Connection
{
    /// \ingroup DracoLibCDoc
    /// <summary>
    /// Fuse connection for Draco
    /// </summary>
    [CLSCompliant(false)]
    public class DracoFuseConnection : IDracoFuseConnection, IDracoConnection
    {
        /// <summary>
        /// Fuse connection
        /// </summary>
        private Nokia.Fuse.Connection connection;

        /// <summary>
        /// Boolean value to met whether resources are released or not
        /// </summary>
        private bool resourcesReleased;

        /// <summary>
        /// Boolean value whether Initialize has completed and Release has not run since
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Fuse Service class that Fuse uses internally
        /// </summary>
        private Nokia.Fuse.FuseService myFuseService;

        /// <summary>
        /// Product services class that Draco uses
        /// </summary>
        private Nokia.Fuse.ProductServices productServices;

        /// <summary>
        /// Fuse messaging class that Draco uses
        /// </summary>
        private Nokia.Fuse.IMessaging messaging;

        /// <summary>
        /// Draco specific messaging class that Draco uses
        /// </summary>
        private Nokia.Draco.Connectivity.Messaging.IDracoIsiMessaging dracoIsiMessaging;

        /// <summary>
        /// Constructor for DracoFuseConnection
        /// </summary>
        /// <param name="connection">Fuse connection class</param>
        protected DracoFuseConnection(Nokia.Fuse.Connection connection)
        {
            // Stored as given; a null connection is accepted here and rejected only by Initialize.
            this.connection = connection;
        }

        /// <summary>
        /// Creates instance of DracoFuseConnection
        /// </summary>
        /// <param name="connection">Fuse connection class</param>
        /// <returns>DracoFuseConnection interface</returns>
        public static IDracoFuseConnection CreateInstance(Nokia.Fuse.Connection connection)
        {
            // Callers receive the interface, while the protected constructor still allows
            // subclasses.
            return new DracoFuseConnection(connection);
        }

        /// <summary>
        /// Set fuse service
        /// </summary>
        /// <param name="fuseService">Fuse service to set</param>
        public void SetFuseService(Nokia.Fuse.FuseService fuseService)
        {
            // Takes effect only before Initialize: Initialize creates a service only when this
            // field is null, and ProductServices and Messaging are built from whatever service it
            // holds at that moment.
            myFuseService = fuseService;
        }

        /// <summary>
        /// Initialization
        /// </summary>
        public void Initialize()
        {
            // A completed Initialize that has not been released since makes a second call throw
            // instead of rebuilding.
            if (initialized)
            {
                throw new InvalidOperationException("Already initialized");
            }

            if (connection == null)
            {
                throw new InvalidOperationException("connection null");
            }

            // Cleared so that a later Release runs its teardown again.
            resourcesReleased = false;

            // The friendly name serves as the connection id; a null name aborts before any service
            // is created.
            string connectionId = connection.ConnectionIdentifier.FriendlyName;

            if (connectionId == null)
            {
                throw new InvalidOperationException("connectionId null");
            }

            if (myFuseService == null)
            {
                // Created only when none was injected through SetFuseService.
                myFuseService = CreateFuseService();
            }

            if (productServices == null)
            {
                productServices = CreateProductServices();
            }

            if (messaging == null)
            {
                messaging = CreateMessaging();
            }

            // Bound before the ISI messaging below is created, because that object receives this
            // wrapper, whose getters return this same connection and messaging.
            messaging.SetConnection(connection);

            // A new ISI messaging object is created on every successful Initialize.
            dracoIsiMessaging = Nokia.Draco.Connectivity.Messaging.DracoIsiMessaging.CreateInstance(this);
            dracoIsiMessaging.Initialize();
            initialized = true;
        }

        /// <summary>
        /// Gets connection id
        /// </summary>
        /// <returns>Connection id</returns>
        public string GetConnectionId()
        {
            // Read fresh on each call rather than cached, and it throws under the same null rule
            // that Initialize applies.
            string connectionId = connection.ConnectionIdentifier.FriendlyName;
            if (connectionId == null)
            {
                throw new InvalidOperationException("connectionId null");
            }

            return connectionId;
        }

        /// <summary>
        /// Gets product services
        /// </summary>
        /// <returns>Product services</returns>
        public Nokia.Fuse.ProductServices GetProductServices()
        {
            // Null until Initialize has run.
            return productServices;
        }

        /// <summary>
        /// Gets fuse messaging
        /// </summary>
        /// <returns>Fuse messaging</returns>
        public Nokia.Fuse.IMessaging GetFuseMessaging()
        {
            // Null until Initialize has run.
            return messaging;
        }

        /// <summary>
        /// Gets connection
        /// </summary>
        /// <returns>Fuse connection</returns>
        public Nokia.Fuse.Connection GetConnection()
        {
            return connection;
        }

        /// <summary>
        /// Creates fuse service
        /// </summary>
        /// <returns>FuseService</returns>
        internal static FuseService CreateFuseService()
        {
            return new FuseService();
        }

        /// <summary>
        /// Creates product services
        /// </summary>
        /// <returns>ProductServices</returns>
        internal ProductServices CreateProductServices()
        {
            // Uses the current myFuseService, so ProductServices and Messaging share one service
            // instance.
            return new ProductServices(myFuseService);
        }

        /// <summary>
        /// Creates messaging
        /// </summary>
        /// <returns>Messaging</returns>
        internal IMessaging CreateMessaging()
        {
            return new Nokia.Fuse.Messaging(myFuseService);
        }

        /// <summary>
        /// Gets Draco messaging
        /// </summary>
        /// <returns>Draco messaging</returns>
        public IDracoMessaging GetMessaging()
        {
            // Returns the ISI messaging through its IDracoMessaging interface, or null before
            // Initialize.
            return dracoIsiMessaging;
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        public void Release()
        {
            Tracer<DracoFuseConnection>.WriteInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            // Passing true requests that the ISI messaging be released.
            Release(true);
        }

        /// <summary>
        /// Releases resources
        /// </summary>
        /// <param name="releasingResources">Boolean value whether releasing resources</param>
        protected void Release(bool releasingResources)
        {
            // A repeated call returns here without touching the messaging again.
            if (resourcesReleased)
            {
                return;
            }

            // With false, or when Initialize never created the ISI messaging, nothing is released,
            // yet the object is still marked as released.
            if (releasingResources && dracoIsiMessaging != null)
            {
                dracoIsiMessaging.Release();
            }

            // Stays set until the next Initialize clears it.
            resourcesReleased = true;
            initialized = false;
        }
    }
}
