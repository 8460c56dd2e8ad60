using FuseLib;

namespace Nokia.Braretix.Connectivity
{
    /// <summary>
    /// Connectivity entry point to a Braretix device on a Fuse connection.
    /// </summary>
    public interface IBraretixFuseConnection : IBraretixConnection
    {
        /// <summary>
        /// Sets the FuseLoader that the connection uses.
        /// </summary>
        void SetFuseLoader(FuseLoader fuseLoader);

        /// <summary>
        /// Gets the DTL messaging of the connection.
        /// </summary>
        IDtlMessaging GetDtlMessaging();

        /// <summary>
        /// Gets the DTL detection of the connection.
        /// </summary>
        Detection GetDetection();

        /// <summary>
        /// Gets the Fuse connection services of the connection.
        /// </summary>
        IConnectionServices GetConnectionServices();

        /// <summary>
        /// Gets the DTL connection.
        /// </summary>
        DtlConnection GetDtlConnection();

        /// <summary>
        /// Creates a messaging object for the connection.
        /// </summary>
        IBaseMessaging CreateMessaging();
    }
}
