/*
 * The Chi entry point on a Fuse connection, written after its Braretix sibling
 * (Nokia.Braretix.Connectivity.FuseAdaptation.BraretixFuseConnection). Like the Chi test
 * connection, it releases only the objects that are COM objects.
 */
using System;
using System.Runtime.InteropServices;
using FuseLib;

namespace Nokia.Chi.Connectivity.FuseAdaptation
{
    /// <summary>
    /// ChiFuseConnection class provides IChiFuseConnection implementation needed when connection is made using
    /// Fuse library.
    /// </summary>
    public class ChiFuseConnection : SynchronizeInvoke, IChiFuseConnection, IChiConnection
    {
        public delegate object GetConnectionIdDelegate();
        public delegate void InitializeDelegate();
        public delegate void ReleaseDelegate();

        /// <summary>
        /// Variable for storing DtlConnection ptr.
        /// </summary>
        private DtlConnection dtlConnection;

        /// <summary>
        /// Variable to indicate status of this object/connection.
        /// </summary>
        private bool resourcesReleased;

        /// <summary>
        /// Variable to store state of the ChiConnection.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Variable for storing FuseLoader ptr.
        /// </summary>
        private FuseLoader myFuseLoader;

        /// <summary>
        /// Flag to determine whether to release the FuseLoader COM object while in resource releasing.
        /// </summary>
        private bool doNotDisposeFuseLoader;

        /// <summary>
        /// Variable for storing Detection ptr.
        /// </summary>
        private Detection detection;

        /// <summary>
        /// Variable for storing connServices ptr.
        /// </summary>
        private IConnectionServices connectionServices;

        /// <summary>
        /// Variable for storing dtlMessaging ptr.
        /// </summary>
        private DtlMessaging dtlMessaging;

        /// <summary>
        /// Constructor for ChiFuseConnection used by CreateInstance.
        /// </summary>
        /// <param name="dtlConnection">DtlConnection ptr for use by other connectivity modules requiring DtlConnection</param>
        protected ChiFuseConnection(DtlConnection dtlConnection)
        {
            this.dtlConnection = dtlConnection;
        }

        /// <summary>
        /// Method for getting instance of ChiFuseConnection object.
        /// </summary>
        /// <param name="dtlConnection">DtlConnection object, which will be passed to ChiFuseConnection constructor</param>
        /// <returns>IChiFuseConnection object</returns>
        public static IChiFuseConnection CreateInstance(DtlConnection dtlConnection)
        {
            return new ChiFuseConnection(dtlConnection);
        }

        /// <summary>
        /// Method for setting FuseLoader COM object in instances where we are not creating it.
        /// </summary>
        /// <param name="fuseLoader">FuseLoader COM ptr.</param>
        public void SetFuseLoader(FuseLoader fuseLoader)
        {
            myFuseLoader = fuseLoader;
            doNotDisposeFuseLoader = true;
        }

        /// <summary>
        /// Method for loading FuseLoader and creating all other needed COM objects.
        /// </summary>
        public void Initialize()
        {
            if (resourcesReleased)
            {
                throw new InvalidOperationException("Already Released!");
            }

            if (InvokeRequired)
            {
                base.Invoke(new InitializeDelegate(Initialize), new object[0]);
                return;
            }

            if (detection != null)
            {
                throw new InvalidOperationException("Already initialized");
            }

            if (dtlConnection == null)
            {
                throw new InvalidOperationException("dtlConnection null");
            }

            if (dtlConnection.GetConnectionIdentifier().Guid == null)
            {
                throw new InvalidOperationException("connectionId null");
            }

            if (myFuseLoader == null)
            {
                myFuseLoader = CreateFuseLoader();
            }

            this.connectionServices = myFuseLoader.CreateConnectionServices();
            this.detection = myFuseLoader.CreateDetection();
            this.dtlMessaging = myFuseLoader.CreateDtlMessaging();
            this.dtlMessaging.SetDtlConnection(this.dtlConnection);
            initialized = true;
        }

        /// <summary>
        /// Release FuseLoader COM object, and all other Fuse related COM objects.
        /// </summary>
        public void Release()
        {
            if (resourcesReleased)
            {
                return;
            }

            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            if (InvokeRequired)
            {
                base.Invoke(new ReleaseDelegate(Release), new object[0]);
                return;
            }

            if (!doNotDisposeFuseLoader)
            {
                ReleaseComObject(myFuseLoader);
            }

            ReleaseComObject(dtlMessaging);
            ReleaseComObject(detection);
            ReleaseComObject(connectionServices);
            resourcesReleased = true;
            initialized = false;
        }

        /// <summary>
        /// Method for getting connectionId.
        /// </summary>
        /// <returns>Connection id as string (GUID 'ish)</returns>
        public string GetConnectionId()
        {
            if (InvokeRequired)
            {
                return (string)base.Invoke(new GetConnectionIdDelegate(GetConnectionId), new object[0]);
            }

            string connectionId = dtlConnection.GetConnectionIdentifier().Guid;

            if (connectionId == null)
            {
                throw new InvalidOperationException("connectionId null");
            }

            return connectionId;
        }

        /// <summary>
        /// Gets the kind of the connection: a Fuse connection.
        /// </summary>
        /// <returns>ConnectionType.FuseSocGANRF</returns>
        public ConnectionType ConnectionTypeGet()
        {
            return ConnectionType.FuseSocGANRF;
        }

        /// <summary>
        /// Method to access to BaseMessaging object.
        /// </summary>
        /// <returns>IBaseMessaging object</returns>
        public IBaseMessaging CreateMessaging()
        {
            return new BaseMessaging(this);
        }

        /// <summary>
        /// Method to access to Fuse COM ptr.
        /// </summary>
        /// <returns>Detection ptr.</returns>
        public Detection GetDetection()
        {
            return this.detection;
        }

        /// <summary>
        /// Method to access to Fuse COM ptr.
        /// </summary>
        /// <returns>IDtlMessaging ptr.</returns>
        public IDtlMessaging GetDtlMessaging()
        {
            return this.dtlMessaging;
        }

        /// <summary>
        /// Method to access to Fuse COM ptr.
        /// </summary>
        /// <returns>IConnectionServices ptr.</returns>
        public IConnectionServices GetConnectionServices()
        {
            return this.connectionServices;
        }

        /// <summary>
        /// Method to access to Fuse COM ptr.
        /// </summary>
        /// <returns>DtlConnection ptr.</returns>
        public DtlConnection GetDtlConnection()
        {
            return this.dtlConnection;
        }

        /// <summary>
        /// Helper method for creating FuseLoader instance.
        /// </summary>
        internal static FuseLoader CreateFuseLoader()
        {
            Type fuseLoaderType = Type.GetTypeFromCLSID(new Guid("6BCF7DCA-7B86-453E-BC72-724E0E656B95"));
            return (FuseLoader)Activator.CreateInstance(fuseLoaderType);
        }

        /// <summary>
        /// Helper method for releasing COM object instances.
        /// </summary>
        /// <param name="o">COM ptr for release.</param>
        internal static void ReleaseComObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
            {
                Marshal.ReleaseComObject(o);
            }
        }
    }
}
