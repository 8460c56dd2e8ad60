/*
 * Declares lookup of a Wezen connection by its connection identifier string.
 */
using Nokia.Wezen.Connectivity;

namespace Nokia.CareSuite.MultiTools.Wezen
{
    public interface IMultiWezen
    {
        IWezenConnection GetConnection(string connectionId);
    }
}
