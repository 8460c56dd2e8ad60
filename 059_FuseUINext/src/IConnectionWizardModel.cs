/*
 * Declares the steps for adding a connection. Callers list available or all media configurations,
 * add a connection by name and configuration string, and then pair the returned identifier with a
 * service adapter.
 */
using System.Collections.ObjectModel;
using Nokia.Fuse;

namespace FuseUINext
{
    public interface IConnectionWizardModel
    {
        ReadOnlyCollection<FuseMediaConfiguration> GetAvailableMedias();

        ConnectionIdentifier AddConnection(string connectionName, string connectionConfiguration);

        void PairConnectionWithServiceAdapter(ConnectionIdentifier connectionIdentifier);

        ReadOnlyCollection<FuseMediaConfiguration> GetAllConfigurations();
    }
}
