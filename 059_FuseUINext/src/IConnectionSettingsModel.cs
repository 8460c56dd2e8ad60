/*
 * Declares a model for one connection: reading and modifying its configuration take no identifier,
 * and IsPaired is settable.
 */
using Nokia.Fuse;

namespace FuseUINext
{
    public interface IConnectionSettingsModel
    {
        ConnectionIdentifier ConnectionIdentifier { get; }

        bool IsPaired { get; set; }

        FuseMediaConfiguration GetConnectionConfiguration();

        void ModifyConnection(string connectionName, string createConnectionConfiguration);
    }
}
