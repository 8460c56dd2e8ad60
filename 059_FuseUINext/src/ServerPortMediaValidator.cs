/*
 * Checks that the server port of a connection (its NET_SERV_NAME and PORT_NUM parameters) is not
 * already taken by another connection of the same bus. On a clash both parameters get an error
 * message naming the other connection; otherwise their error is cleared.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using Nokia.Fuse;

namespace FuseUINext
{
    [Export(typeof(ServerPortMediaValidator))]
    public class ServerPortMediaValidator
    {
        private readonly ICommunicationService communicationService;

        [ImportingConstructor]
        public ServerPortMediaValidator(ICommunicationService communicationService)
        {
            this.communicationService = communicationService;
        }

        /// <summary>
        /// Validates the server port parameters against the other connections of the bus.
        /// </summary>
        /// <param name="parameters">Parameters of the edited connection.</param>
        /// <param name="busName">Bus of the edited connection.</param>
        /// <param name="editedConnection">The edited connection, left out of the check; null for a new one.</param>
        public void Validate(IEnumerable<MediaParameter> parameters, string busName, ConnectionIdentifier editedConnection)
        {
            var serverPortParameters = parameters.Where(p => p.Name == "NET_SERV_NAME" || p.Name == "PORT_NUM").ToList();
            if (serverPortParameters.Count == 0)
            {
                return;
            }

            string error = string.Empty;
            foreach (var connectionIdentifier in this.communicationService.GetConnectionIdentifiers())
            {
                if (editedConnection != null && connectionIdentifier.Guid == editedConnection.Guid)
                {
                    continue;
                }

                var configuration = this.communicationService.GetConnectionConfiguration(connectionIdentifier);
                if (configuration == null || configuration.BusName != busName)
                {
                    continue;
                }

                var sameServerPort = serverPortParameters.All(
                    p => configuration.Parameters.Any(c => c.Name == p.Name && string.Equals(c.Value, p.CurrentValue, System.StringComparison.InvariantCultureIgnoreCase)));
                if (sameServerPort)
                {
                    error = string.Format(Properties.Resources.ServerPortInUseFormat, connectionIdentifier.FriendlyName);
                    break;
                }
            }

            foreach (var parameter in serverPortParameters)
            {
                parameter.Error = error;
            }
        }
    }
}
