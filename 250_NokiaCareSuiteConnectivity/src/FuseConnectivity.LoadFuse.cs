/*
 * The loading part of FuseConnectivity: creates the FuseLib objects through the loader, hooks
 * the connection, presence and identification events to the handlers of the main part, and
 * reads the connections that already exist.
 */
namespace Nokia.CareSuite.Connectivity
{
    public sealed partial class FuseConnectivity
    {
        /// <summary>
        /// Connects to the Fuse connectivity server and starts following its connections.
        /// </summary>
        public void LoadFuse()
        {
            lock (syncRoot)
            {
                VerifyNotDisposed();

                fuseLoader = FuseLoaderFactory.CreateLoader();
                connectionServices = fuseLoader.CreateConnectionServices();
                fuseDetection = fuseLoader.CreateDetection();
                fuseProductPresence = fuseDetection.ProductPresence;
                fuseProductIdentification = fuseDetection.ProductIdentification;

                connectionServices.OnConnectionAdded += HandleConnectionServicesOnConnectionAdded;
                connectionServices.OnConnectionRemoved += HandleConnectionServicesOnConnectionRemoved;
                connectionServices.OnConnectionModified += HandleConnectionServicesOnConnectionModified;
                fuseProductPresence.OnProductPresenceChanged += HandleFuseProductPresenceOnProductPresenceChanged;
                fuseProductIdentification.OnProductIdentified += HandleProductIdentificationOnProductIdentified;

                UpdateConnectionsAndEvents();
            }
        }
    }
}
