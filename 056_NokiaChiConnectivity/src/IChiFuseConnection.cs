using FuseLib;
using Nokia.Chi.Uis;

namespace Nokia.Chi.Connectivity
{
    /// <summary>
    /// CHI device connection based on Fuse API.
    /// </summary>
    public interface IChiFuseConnection : IInitializable, IReleasable
    {
        /// <summary>
        /// Set fuse loader.
        /// </summary>
        /// <param name="fuseLoader">The fuse loader.</param>
        void SetFuseLoader(FuseLoader fuseLoader);

        /// <summary>
        /// Get Fuse API IDtlMessaging.
        /// </summary>
        IDtlMessaging GetDtlMessaging();

        /// <summary>
        /// Get Fuse API Detection.
        /// </summary>
        Detection GetDetection();

        /// <summary>
        /// Get Fuse API IConnectionServices.
        /// </summary>
        IConnectionServices GetConnectionServices();

        /// <summary>
        /// Get Fuse API DtlConnection.
        /// </summary>
        DtlConnection GetDtlConnection();

        /// <summary>
        /// Create Fuse API messaging.
        /// </summary>
        IBaseMessaging CreateMessaging();
    }
}
