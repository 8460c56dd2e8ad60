namespace FuseUINext
{
    using System.ComponentModel.Composition;

    using Nokia.Fuse;

    /// <summary>
    /// Model used by the connection settings window.
    /// </summary>
    [Export(typeof(IConnectionSettingsModel))]
    [Export(typeof(IChangeConnectionSettingsContext))]
    public class ConnectionSettingsModel : IConnectionSettingsModel, IChangeConnectionSettingsContext
    {
        /// <summary>
        /// Used to communicate with the service.
        /// </summary>
        private readonly ICommunicationService communicationService;

        /// <summary>
        /// Identifier of the selected connection.
        /// </summary>
        private ConnectionIdentifier connectionIdentifier;

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionSettingsModel" /> class.
        /// </summary>
        /// <param name="communicationService">The communication service.</param>
        [ImportingConstructor]
        public ConnectionSettingsModel(ICommunicationService communicationService)
        {
            this.communicationService = communicationService;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is paired.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is paired; otherwise, <c>false</c>.
        /// </value>
        public bool IsPaired
        {
            get
            {
                return this.communicationService.GetPairedConnectionIdentifier() == this.connectionIdentifier;
            }

            set
            {
                if (this.communicationService.GetPairedConnectionIdentifier() == this.connectionIdentifier == value)
                {
                    return;
                }

                if (value)
                {
                    this.communicationService.PairConnectionWithServiceAdapter(this.connectionIdentifier);
                }
                else
                {
                    this.communicationService.UnpairServiceAdapterConnection();
                }
            }
        }

        /// <summary>
        /// Gets the connection identifier.
        /// </summary>
        /// <value>
        /// The connection identifier.
        /// </value>
        public ConnectionIdentifier ConnectionIdentifier
        {
            get
            {
                return this.connectionIdentifier;
            }
        }

        /// <summary>
        /// Modifies connection configuration.
        /// </summary>
        /// <param name="connectionName">New name of the connection.</param>
        /// <param name="createConnectionConfiguration">Serialized XML.</param>
        public void ModifyConnection(string connectionName, string createConnectionConfiguration)
        {
            this.communicationService.ModifyConnection(this.connectionIdentifier, connectionName, createConnectionConfiguration);
        }

        /// <summary>
        /// Gets the configuration of the active connection.
        /// </summary>
        /// <returns>Connection configuration fields.</returns>
        public FuseMediaConfiguration GetConnectionConfiguration()
        {
            return this.communicationService.GetConnectionConfiguration(this.connectionIdentifier);
        }

        /// <summary>
        /// Sets the active connection identifier.
        /// </summary>
        /// <param name="connectionToEdit">The connection identifier.</param>
        public void SetActiveConnectionIdentifier(ConnectionIdentifier connectionToEdit)
        {
            this.connectionIdentifier = connectionToEdit;
        }
    }
}
