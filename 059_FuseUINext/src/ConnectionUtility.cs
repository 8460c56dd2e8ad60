/*
 * Helpers over the configured connections: whether one matches, and the next free name for a new
 * connection on a bus ("<bus friendly name> <n>", n counting from 1).
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;

using Nokia.Fuse;

namespace FuseUINext
{
    [Export(typeof(IConnectionUtility))]
    public class ConnectionUtility : IConnectionUtility
    {
        private readonly ICommunicationService communicationService;

        [ImportingConstructor]
        public ConnectionUtility(ICommunicationService communicationService)
        {
            this.communicationService = communicationService;
        }

        public string GetNextName(string busFriendlyName)
        {
            for (var number = 1; ; number++)
            {
                var name = string.Format(CultureInfo.InvariantCulture, "{0} {1}", busFriendlyName, number);
                if (!this.ConnectionIdentifierExists(identifier => string.Equals(identifier.FriendlyName, name, StringComparison.InvariantCultureIgnoreCase)))
                {
                    return name;
                }
            }
        }

        public bool ConnectionIdentifierExists(Predicate<ConnectionIdentifier> match)
        {
            return this.communicationService.ReadConnectionIdentifiers().Any(identifier => match(identifier));
        }
    }
}
