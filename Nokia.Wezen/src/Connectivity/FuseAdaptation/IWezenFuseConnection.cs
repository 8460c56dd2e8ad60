using FuseLib;

namespace Nokia.Wezen.Connectivity.FuseAdaptation
{
    /// <summary>
    /// Represents Wezen connectivity entry point to a Fuse device.
    /// </summary>
    public interface IWezenFuseConnection : IWezenConnection, IInitializable, IReleasable
    {
        /// <summary>
        /// Sets a fuseLoader to be used with the connection. Required to call GetDtlMessaging() / GetConnectionServices() / GetDetection().
        /// </summary>
        /// <param name="fuseLoader">FuseLoader to be used</param>
        void SetFuseLoader(FuseLoader fuseLoader);

        /// <summary>
        /// Returns DTL messaging interface for the connection.
        /// </summary>
        /// <returns>IDtlMessaging reference</returns>
        IDtlMessaging GetDtlMessaging();

        /// <summary>
        /// Returns DTL detection interface for the connection.
        /// </summary>
        /// <returns>Detection reference</returns>
        Detection GetDetection();

        /// <summary>
        /// Returns FuseLib connection services interface for the connection.
        /// </summary>
        /// <returns>IConnectionServices reference</returns>
        IConnectionServices GetConnectionServices();

        /// <summary>
        /// Returns DTL connection reference for this connection.
        /// </summary>
        /// <returns>DtlConnection reference</returns>
        DtlConnection GetDtlConnection();
    }
}
