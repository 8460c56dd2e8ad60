/*
 * The Wezen connection over a Fuse DTL connection. It takes the services that the libraries use
 * (connection services, detection, DTL messaging) from the Fuse loader that SetFuseLoader gives;
 * Initialize creates them, and the DTL messaging is put on the DTL connection when it is first
 * asked for.
 */
using System;
using System.Runtime.InteropServices;
using FuseLib;

namespace Nokia.Wezen.Connectivity.FuseAdaptation
{
    /// <summary>
    /// Wezen connection to a Fuse device.
    /// </summary>
    public sealed class WezenFuseConnection : IWezenFuseConnection
    {
        private readonly DtlConnection dtlConnection;
        private FuseLoader fuseLoader;
        private IConnectionServices connectionServices;
        private Detection detection;
        private DtlMessaging dtlMessaging;
        private bool released;

        private WezenFuseConnection(DtlConnection dtlConnection)
        {
            this.dtlConnection = dtlConnection;
        }

        /// <summary>
        /// Creates a Wezen connection on the given DTL connection.
        /// </summary>
        /// <param name="dtlConnection">The DTL connection, attached to the device's connection.</param>
        /// <returns>The Wezen connection; SetFuseLoader and Initialize must be called before use.</returns>
        public static IWezenFuseConnection CreateInstance(DtlConnection dtlConnection)
        {
            if (dtlConnection == null)
            {
                throw new ArgumentNullException("dtlConnection");
            }

            return new WezenFuseConnection(dtlConnection);
        }

        /// <summary>
        /// Gets the Fuse connection id of the DTL connection.
        /// </summary>
        /// <returns>The connection id.</returns>
        public string GetConnectionId()
        {
            return this.dtlConnection.GetConnectionIdentifier().Guid;
        }

        /// <summary>
        /// Sets the Fuse loader that creates the connection's services.
        /// </summary>
        /// <param name="fuseLoader">The Fuse loader.</param>
        public void SetFuseLoader(FuseLoader fuseLoader)
        {
            this.fuseLoader = fuseLoader;
        }

        /// <summary>
        /// Creates the connection services and the detection of the connection.
        /// </summary>
        public void Initialize()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (this.fuseLoader == null)
            {
                throw new InvalidOperationException("Fuse loader is not set.");
            }

            this.connectionServices = this.fuseLoader.CreateConnectionServices();
            this.detection = this.fuseLoader.CreateDetection();
        }

        /// <summary>
        /// Returns the DTL messaging of the connection, set on the DTL connection.
        /// </summary>
        /// <returns>IDtlMessaging reference</returns>
        public IDtlMessaging GetDtlMessaging()
        {
            if (this.dtlMessaging == null)
            {
                this.dtlMessaging = this.fuseLoader.CreateDtlMessaging();
                this.dtlMessaging.SetDtlConnection(this.dtlConnection);
            }

            return this.dtlMessaging;
        }

        /// <summary>
        /// Returns the detection of the connection.
        /// </summary>
        /// <returns>Detection reference</returns>
        public Detection GetDetection()
        {
            return this.detection;
        }

        /// <summary>
        /// Returns the connection services of the connection.
        /// </summary>
        /// <returns>IConnectionServices reference</returns>
        public IConnectionServices GetConnectionServices()
        {
            return this.connectionServices;
        }

        /// <summary>
        /// Returns the DTL connection of the connection.
        /// </summary>
        /// <returns>DtlConnection reference</returns>
        public DtlConnection GetDtlConnection()
        {
            return this.dtlConnection;
        }

        /// <summary>
        /// Releases the services of the connection; the DTL connection stays with its owner.
        /// </summary>
        public void Release()
        {
            if (this.released)
            {
                return;
            }

            ReleaseComObject(this.dtlMessaging);
            ReleaseComObject(this.detection);
            ReleaseComObject(this.connectionServices);
            this.dtlMessaging = null;
            this.detection = null;
            this.connectionServices = null;
            this.released = true;
        }

        private static void ReleaseComObject(object o)
        {
            if (o != null && Marshal.IsComObject(o))
            {
                Marshal.ReleaseComObject(o);
            }
        }
    }
}
