/*
 * Model of the add-connection wizard: the medias that a connection can be made on and the
 * connections configured so far come from the communication service, which also adds the new
 * connection and pairs it with the service adapter.
 */
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;

using Nokia.Fuse;

namespace FuseUINext
{
    [Export(typeof(IConnectionWizardModel))]
    public class ConnectionWizardModel : IConnectionWizardModel
    {
        private readonly ICommunicationService communicationService;

        [ImportingConstructor]
        public ConnectionWizardModel(ICommunicationService communicationService)
        {
            this.communicationService = communicationService;
        }

        public ReadOnlyCollection<FuseMediaConfiguration> GetAvailableMedias()
        {
            return this.communicationService.GetInitialConfigurations();
        }

        public ConnectionIdentifier AddConnection(string connectionName, string connectionConfiguration)
        {
            return this.communicationService.AddConnection(connectionName, connectionConfiguration);
        }

        public void PairConnectionWithServiceAdapter(ConnectionIdentifier connectionIdentifier)
        {
            this.communicationService.PairConnectionWithServiceAdapter(connectionIdentifier);
        }

        public ReadOnlyCollection<FuseMediaConfiguration> GetAllConfigurations()
        {
            return this.communicationService.GetConnectionIdentifiers().Select(this.communicationService.GetConnectionConfiguration).ToList().AsReadOnly();
        }
    }
}
