/*
 * Callbacks the manager uses to lend a connection and take it back.
 */
using FuseLib;

namespace Nokia.CareSuite.MultiTools.FuseConnectionManager
{
    public interface IFuseConnectionClient
    {
        void Attach(string connectionId, DtlConnection connection);

        void Detach(string connectionId);
    }
}
