/*
 * Exposes the shared loader and lets a client claim a connection id.
 */
using FuseLib;

namespace Nokia.CareSuite.MultiTools.FuseConnectionManager
{
    public interface IFuseConnectionManager
    {
        FuseLoader FuseLoader { get; }

        void Attach(IFuseConnectionClient client, string connectionId);
    }
}
