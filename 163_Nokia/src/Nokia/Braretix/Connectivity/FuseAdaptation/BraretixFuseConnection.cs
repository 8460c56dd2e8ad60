using System;
using System.Runtime.InteropServices;
using FuseLib;
using Nokia.Braretix;
using System.Reflection;

namespace Nokia.Braretix.Connectivity.FuseAdaptation
{
    /// <summary>
    /// BraretixFuseConnection class provides IBraretixFuseConnection implementation needed when connection is made using
    /// Fuse library.
    /// </summary>
    public class BraretixFuseConnection : SynchronizeInvoke, IBraretixFuseConnection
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
        /// Variable to store state of the BraretixConnection.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Variable for storing FuseLoader ptr.
        /// </summary>
        private FuseLoader myFuseLoader;

        /// <summary>
        /// Flag to determine whether to call displose on FuseLoader COM object while in resource releasing.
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
        /// Constructor for BraretixFuseConnection used by CreateInstance.
        /// </summary>
        /// <param name="dtlConnection">DtlConnection ptr for use by other connectivity modules requiring DtlConnection</param>
        protected BraretixFuseConnection(DtlConnection dtlConnection)
        {
            this.dtlConnection = dtlConnection;
        }

        /// <summary>
        /// Method for getting instance of BraretixFuseConnection object.
        /// </summary>
        /// <param name="dtlConnection">DtlConnection object, which will be passed to BraretixFuseConnection constructor</param>
        /// <returns>IBraretixFuseConnection object</returns>
        public static IBraretixFuseConnection CreateInstance(DtlConnection dtlConnection)
        {
            return new BraretixFuseConnection(dtlConnection);
        }

        /// <summary>
        /// Method for getting connection type.
        /// </summary>
        /// <returns>ConnectionType</returns>
        public ConnectionType ConnectionTypeGet()
        {
            return ConnectionType.PPSConnection;
        }

        /// <summary>
        /// Method for setting FuseLoader COM object in instances where we are not creating it.
        /// </summary>
        /// <param name="fuseLoader">FuseLoader COM ptr.</param>
        public void SetFuseLoader(FuseLoader fuseLoader)
        {
            // An external loader belongs to the caller, so this flag keeps Release(bool) from
            // releasing it.
            myFuseLoader = fuseLoader;
            doNotDisposeFuseLoader = true;
        }

        /// <summary>
        /// Method for loading FuseLoader and creating all other needed COM objects.
        /// </summary>
        public void Initialize()
        {
            string connectionId;

            if (resourcesReleased)
            {
                throw new InvalidOperationException("Already Released!");
            }

            // Calls from another thread are marshalled to the owning thread and then return, so
            // the COM objects below are only ever created on that thread.
            if (InvokeRequired)
            {
                base.Invoke(new InitializeDelegate(Initialize));
                return;
            }

            MethodBase methodBase = MethodBase.GetCurrentMethod();

            // A non-null detection object means an earlier Initialize finished, so a second call
            // throws instead of creating a second set of COM objects.
            if (detection != null)
            {
                throw new InvalidOperationException("Already initialized");
            }

            if (dtlConnection == null)
            {
                throw new InvalidOperationException("dtlConnection null");
            }

            connectionId = dtlConnection.GetConnectionIdentifier().Guid;

            if (connectionId == null)
            {
                throw new InvalidOperationException("connectionId null");
            }

            // A loader supplied through SetFuseLoader is used as it is, and a new one is created
            // only when none was given.
            if (myFuseLoader == null)
            {
                myFuseLoader = CreateFuseLoader();
            }

            // These three objects come from the same loader, and the messaging object is bound to
            // the DtlConnection given to the constructor.
            this.connectionServices = myFuseLoader.CreateConnectionServices();
            this.detection = myFuseLoader.CreateDetection();
            this.dtlMessaging = myFuseLoader.CreateDtlMessaging();
            this.dtlMessaging.SetDtlConnection(this.dtlConnection);
            // This is set only after every object exists, so a failure above leaves the instance
            // uninitialized and Release will refuse it.
            initialized = true;
        }

        /// <summary>
        /// Release FuseLoader COM object, and all other Fuse related COM objects.
        /// </summary>
        public void Release()
        {
            // A repeated Release is a no-op, but Release before Initialize throws.
            if (resourcesReleased)
            {
                return;
            }

            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized!");
            }

            // The release is marshalled to the owning thread, the same thread that created the COM
            // objects in Initialize.
            if (InvokeRequired)
            {
                base.Invoke(new ReleaseDelegate(Release));
                return;
            }

            Release(true);
            GC.SuppressFinalize(this);            
        }

        /// <summary>
        /// Method for getting connectionId.
        /// </summary>
        /// <returns>Connection id as string (GUID 'ish)</returns>
        public string GetConnectionId()
        {
            string connectionId;

            if (InvokeRequired)
            {
                return (String)base.Invoke(new GetConnectionIdDelegate(GetConnectionId));
            }

            connectionId = dtlConnection.GetConnectionIdentifier().Guid;
            
            if (connectionId == null)
            {
                throw new InvalidOperationException("connectionId null");
            }

            return connectionId;
        }

        /// <summary>
        /// Method to access to BaseMessaging object.
        /// </summary>
        /// <returns></returns>
        public IBaseMessaging CreateMessaging()
        {
            IBaseMessaging returnValue = BaseMessaging.CreateInstance(this);

            return returnValue;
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
        /// <returns></returns>
        internal static FuseLoader CreateFuseLoader()
        {
            // The loader is activated by CLSID through COM, which needs that class registered on
            // the machine.
            Type LAMDAFUSECONNECTION_TYPE = Type.GetTypeFromCLSID(new Guid("6BCF7DCA-7B86-453E-BC72-724E0E656B95"));
            return (FuseLoader)Activator.CreateInstance(LAMDAFUSECONNECTION_TYPE);
        }

        /// <summary>
        /// Helper method for releasing COM object instances.
        /// </summary>
        /// <param name="o">COM ptr for release.</param>
        internal static void ReleaseComObject(object o)
        {
            Marshal.ReleaseComObject(o);
        }

        /// <summary>
        /// Method for releasing object and its resources.
        /// </summary>
        /// <param name="releasingResources">Do we need to release resources.</param>
        protected void Release(bool releasingResources)
        {
            if (resourcesReleased)
            {
                return;
            }
            if (releasingResources)
            {
                // The loader is released first, and only when this instance created it; the three
                // objects it produced are released afterwards.
                if (!doNotDisposeFuseLoader)
                {
                    ReleaseComObject(myFuseLoader);
                }
                
                ReleaseComObject(dtlMessaging);
                ReleaseComObject(detection);
                ReleaseComObject(connectionServices);
            }
            // Once set, Initialize throws, so a released instance cannot be reused.
            resourcesReleased = true;
            initialized = false;
        }
    }
}
