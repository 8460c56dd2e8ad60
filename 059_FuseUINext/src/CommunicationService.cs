namespace FuseUINext
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Threading.Tasks;

    using Nokia.Fuse;

    /// <summary>
    /// Encapsulation of the Fuse.dll API calls and data structures.
    /// </summary>
    [Export(typeof(ICommunicationService))]
    public class CommunicationService : ICommunicationService
    {
        /// <summary>
        /// Used to handle the connection management.
        /// </summary>
        private readonly IConnectionManagement connectionManagement;

        /// <summary>
        /// Used to identify the products.
        /// </summary>
        private readonly IProductServices productServices;

        /// <summary>
        /// The FuseService object used to communicate with the session.
        /// </summary>
        private readonly IFuseService fuseService;

        /// <summary>
        /// Dispatcher used to raise events on the UI thread.
        /// </summary>
        private readonly IDispatcher dispatcher;

        /// <summary>
        /// Fields of the initial configurations.
        /// </summary>
        private readonly List<FuseMediaConfiguration> initialConfigurations = new List<FuseMediaConfiguration>();

        /// <summary>
        /// Fields of the current configurations.
        /// </summary>
        private readonly Dictionary<ConnectionIdentifier, FuseMediaConfiguration> currentConfigurations = new Dictionary<ConnectionIdentifier, FuseMediaConfiguration>();

        /// <summary>
        /// Field containing connectionIdentifier for paired Service Adapter.
        /// </summary>
        private ConnectionIdentifier serviceAdapterConnection;

        /// <summary>
        /// Field containing connectionIdentifier for unsupported busses.
        /// </summary>
        private List<string> notSupportedBusses = new List<string>();

        /// <summary>
        /// Flag containing Service Adapter presence state.
        /// </summary>
        private bool isServiceAdapterPresent;

        /// <summary>
        /// Initializes a new instance of the <see cref="CommunicationService" /> class.
        /// </summary>
        /// <param name="connectionManagement">The connection management.</param>
        /// <param name="productServices">The product services.</param>
        /// <param name="fuseService">The fuse service.</param>
        /// <param name="dispatcher">The Dispatcher.</param>
        public CommunicationService(IConnectionManagement connectionManagement, IProductServices productServices, IFuseService fuseService, IDispatcher dispatcher)
        {
            if (connectionManagement == null)
            {
                throw new ArgumentNullException("connectionManagement");
            }

            if (productServices == null)
            {
                throw new ArgumentNullException("productServices");
            }

            if (fuseService == null)
            {
                throw new ArgumentNullException("fuseService");
            }

            if (dispatcher == null)
            {
                throw new ArgumentNullException("dispatcher");
            }

            this.dispatcher = dispatcher;
            this.productServices = productServices;
            this.connectionManagement = connectionManagement;
            this.fuseService = fuseService;

            this.connectionManagement.ConnectionIdentifiers.CollectionChanged += this.HandleConnectionIdentifiersOnCollectionChanged;
            this.productServices.ProductIdentified += this.HandleProductIdentified;
            this.productServices.ProductPresenceChanged += this.HandleProductPresenceChanged;

            foreach (var connectionIdentifier in this.connectionManagement.ConnectionIdentifiers)
            {
                this.productServices.RegisterToPresenceEvents(connectionIdentifier);
                this.productServices.RegisterToIdentificationEvents(connectionIdentifier, ProductIdentityPart.All);
            }

            this.InitializeInitialConfigurationFields();
            this.InitializeConfigurationFields();
        }

        /// <summary>
        /// Occurs when [connection added].
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        /// <summary>
        /// Occurs when [connection removed].
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;

        /// <summary>
        /// Occurs when [connection modified].
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionModified;

        /// <summary>
        /// Occurs when [product information changed].
        /// </summary>
        public event EventHandler<ProductInformationEventArgs> ProductInformationChanged;

        /// <summary>
        /// Occurs when [connection order changed].
        /// </summary>
        public event EventHandler<EventArgs> ConnectionOrderChanged;

        /// <summary>
        /// Gets the fuse server address.
        /// </summary>
        public string FuseServerAddress
        {
            get
            {
                return this.fuseService.ServerUrl;
            }
        }

        /// <summary>
        /// Gets the connection identifiers.
        /// </summary>
        /// <returns>List of connection identifiers.</returns>
        public ReadOnlyCollection<ConnectionIdentifier> ReadConnectionIdentifiers()
        {
            var tempConnectionIdentifiers = new List<ConnectionIdentifier>(
                this.connectionManagement.ConnectionIdentifiers
                .Where(c => c.FriendlyName != "CU-4" && !this.notSupportedBusses.Contains(c.FriendlyName))
                .Select(c => c));

            var connectionIdentifiers = new ConnectionIdentifier[tempConnectionIdentifiers.Count];
            tempConnectionIdentifiers.CopyTo(connectionIdentifiers);

            return Array.AsReadOnly(connectionIdentifiers);
        }

        /// <summary>
        /// Refreshes the connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        public void RefreshConnection(ConnectionIdentifier connectionIdentifier)
        {
            this.connectionManagement.RefreshConnection(connectionIdentifier);
        }

        /// <summary>
        /// Refreshes the connection asynchronously.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <returns>A task that represents an asynchronous refresh operation</returns>
        public Task RefreshConnectionAsync(ConnectionIdentifier connectionIdentifier)
        {
            return Task.Factory.StartNew(() => this.RefreshConnection(connectionIdentifier));
        }

        /// <summary>
        /// Removes the connection.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        public void RemoveConnection(ConnectionIdentifier connectionIdentifier)
        {
            this.productServices.UnregisterPresenceEvents(connectionIdentifier);
            this.productServices.UnregisterIdentificationEvents(connectionIdentifier);
            this.connectionManagement.ConnectionIdentifiers.Remove(connectionIdentifier);
        }

        /// <summary>
        /// Simplification for swapping of connections by order.
        /// Newly added connection is also available for swapping.
        /// </summary>
        /// <param name="firstConnectionIdentifier">The first connection identifier.</param>
        /// <param name="secondConnectionIdentifier">The second connection identifier.</param>
        public void SwapConnections(ConnectionIdentifier firstConnectionIdentifier, ConnectionIdentifier secondConnectionIdentifier)
        {
            int fromIndex = this.connectionManagement.ConnectionIdentifiers.IndexOf(firstConnectionIdentifier);
            int toIndex = this.connectionManagement.ConnectionIdentifiers.IndexOf(secondConnectionIdentifier);
            this.connectionManagement.ConnectionIdentifiers.Move(fromIndex, toIndex);
        }

        /// <summary>
        /// Adds the connection.
        /// </summary>
        /// <param name="connectionName">Name of the connection.</param>
        /// <param name="connectionConfiguration">The connection configuration.</param>
        /// <returns>Added connection identifier.</returns>
        public ConnectionIdentifier AddConnection(
            string connectionName,
            string connectionConfiguration)
        {
            return this.connectionManagement.ConnectionIdentifiers.Add(connectionName, connectionConfiguration);
        }

        /// <summary>
        /// Modify connection configuration with newly given connection name.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <param name="connectionName">New name of the connection.</param>
        /// <param name="connectionParameters">Parameters of the modified connection.</param>
        public void ModifyConnection(ConnectionIdentifier connectionIdentifier, string connectionName, string connectionParameters)
        {
            this.connectionManagement.ModifyConnection(connectionIdentifier, connectionName, connectionParameters);
        }

        /// <summary>
        /// Reads the is product present.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <returns>Is product present state in bool value.</returns>
        public bool ReadIsProductPresent(ConnectionIdentifier connectionIdentifier)
        {
            return this.productServices.ReadProductPresence(connectionIdentifier) == ProductPresenceState.Present;
        }

        /// <summary>
        /// Reads the type of the product.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <returns>Product type as string.</returns>
        public string ReadProductType(ConnectionIdentifier connectionIdentifier)
        {
            return this.ReadIsProductPresent(connectionIdentifier) ? this.productServices.ReadProductIdentity(connectionIdentifier, ProductIdentityPart.Public).ProductType : string.Empty;
        }

        /// <summary>
        /// Gets the initial configurations.
        /// </summary>
        /// <returns>List of initial configuration fields.</returns>
        public ReadOnlyCollection<FuseMediaConfiguration> GetInitialConfigurations()
        {
            return this.initialConfigurations.AsReadOnly();
        }

        /// <summary>
        /// Gets the connection configuration.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <returns>Connection configuration fields.</returns>
        public FuseMediaConfiguration GetConnectionConfiguration(ConnectionIdentifier connectionIdentifier)
        {
            return this.currentConfigurations[connectionIdentifier];
        }

        /// <summary>
        /// Gets the connection identifiers.
        /// </summary>
        /// <returns>List of available connection identifiers.</returns>
        public ReadOnlyCollection<ConnectionIdentifier> GetConnectionIdentifiers()
        {
            var tempConnectionIdentifiers = new List<ConnectionIdentifier>(this.currentConfigurations.Keys);

            var connectionIdentifiers = new ConnectionIdentifier[tempConnectionIdentifiers.Count];
            tempConnectionIdentifiers.CopyTo(connectionIdentifiers);

            return Array.AsReadOnly(connectionIdentifiers);
        }

        /// <summary>
        /// Returns currently paired connection identifier.
        /// </summary>
        /// <returns>Paired connection.</returns>
        public ConnectionIdentifier GetPairedConnectionIdentifier()
        {
            return this.serviceAdapterConnection;
        }

        /// <summary>
        /// Pairs the connection with client.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        public void PairConnectionWithServiceAdapter(ConnectionIdentifier connectionIdentifier)
        {
            var oldSelectedConnectionIdentifier = this.serviceAdapterConnection;
            try
            {
                this.connectionManagement.PairServiceAdapterWithConnection(connectionIdentifier);
            }
            catch (FuseException)
            {
            }

            this.serviceAdapterConnection = connectionIdentifier;
            if (oldSelectedConnectionIdentifier != null)
            {
                this.OnProductInformationChanged(new ProductInformationEventArgs(
                                             oldSelectedConnectionIdentifier,
                                             this.ReadIsProductPresent(oldSelectedConnectionIdentifier),
                                             this.ReadProductType(oldSelectedConnectionIdentifier),
                                             this.GetServiceAdapterState(oldSelectedConnectionIdentifier)));
            }
        }

        /// <summary>
        /// Unpairs the connection from service adapter connection.
        /// </summary>
        public void UnpairServiceAdapterConnection()
        {
            this.serviceAdapterConnection = null;
            this.connectionManagement.UnpairServiceAdapter();
        }

        /// <summary>
        /// Gets the state of the service adapter.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <returns>Enumeration value of the service adapter connection state.</returns>
        public ServiceAdapterPairState GetServiceAdapterState(ConnectionIdentifier connectionIdentifier)
        {
            var pairState = ServiceAdapterPairState.NotPaired;
            if (this.serviceAdapterConnection == connectionIdentifier)
            {
                pairState = ServiceAdapterPairState.NoServiceAdapterConnected;
                if (this.isServiceAdapterPresent)
                {
                    pairState = ServiceAdapterPairState.ServiceAdapterConnected;
                }
            }

            return pairState;
        }

        /// <summary>
        /// Gets the ConnectivityMediaConfiguration by id.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <returns>ConnectivityMediaConfiguration object.</returns>
        private ConnectivityMediaConfiguration GetConnectivityMediaConfiguration(ConnectionIdentifier connectionIdentifier)
        {
            var connection = new Connection(this.fuseService);
            connection.Attach(connectionIdentifier);
            string config;
            try
            {
                config = connection.GetConfiguration();
            }
            finally
            {
                connection.Detach();
            }

            return ConnectivityMediaConfiguration.Parse(config);
        }

        /// <summary>
        /// Gets the ConnectivityMedia configuration.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        /// <returns>FuseMediaConfiguration object.</returns>
        private FuseMediaConfiguration GetConnectionMediaConfiguration(ConnectionIdentifier connectionIdentifier)
        {
            var connectivityMediaConfig = this.GetConnectivityMediaConfiguration(connectionIdentifier);
            var busName = this.GetBusName(connectivityMediaConfig);

            if (string.IsNullOrEmpty(busName))
            {
                return null;
            }

            var initialConfig = this.initialConfigurations.Where(initConfig => initConfig.BusName == busName).FirstOrDefault();

            if (initialConfig == null)
            {
                if (!this.notSupportedBusses.Contains(connectionIdentifier.FriendlyName))
                {
                    this.notSupportedBusses.Add(connectionIdentifier.FriendlyName);
                    return null;
                }

                return null;
            }

            var parameters = new List<FuseMediaParameter>();

            foreach (var parameter in initialConfig.Parameters)
            {
                string value = string.Empty;

                var queryResult = 
                    from mediaParameter in connectivityMediaConfig.ConnectivityMediaParameters
                    where mediaParameter.Name == parameter.Name
                    select mediaParameter;

                var matchingParameter = queryResult.FirstOrDefault();
                if (matchingParameter != null)
                {
                    value = matchingParameter.Value;
                }

                ReadOnlyCollection<string> stringValues = null;
                if (parameter.StringArrayAllowedValues != null)
                {
                    var strings = new string[parameter.StringArrayAllowedValues.Count];
                    parameter.StringArrayAllowedValues.CopyTo(strings, 0);
                    stringValues = Array.AsReadOnly(strings.ToArray());
                }

                ReadOnlyCollection<uint> unsignedInts = null;
                if (parameter.IntegerArrayAllowedValues != null)
                {
                    var ints = new uint[parameter.IntegerArrayAllowedValues.Count];
                    parameter.IntegerArrayAllowedValues.CopyTo(ints, 0);
                    unsignedInts = Array.AsReadOnly(ints.ToArray());
                }

                var fuseMediaParameter = new FuseMediaParameter(
                    parameter.Name,
                    parameter.FriendlyName,
                    value,
                    parameter.Description,
                    parameter.Category,
                    parameter.Type,
                    parameter.MinValue,
                    parameter.MaxValue,
                    parameter.MaxLength,
                    unsignedInts,
                    stringValues);
                parameters.Add(fuseMediaParameter);
            }

            var configuration = new FuseMediaConfiguration(
                initialConfig.BusName,
                initialConfig.BusFriendlyName,
                initialConfig.ConnectivityMedia,
                parameters);
            return configuration;
        }

        /// <summary>
        /// Gets the name of the bus.
        /// </summary>
        /// <param name="connectivityMediaConfiguration">The connectivity media configuration.</param>
        /// <returns>
        /// Bus name as string value.
        /// </returns>
        private string GetBusName(ConnectivityMediaConfiguration connectivityMediaConfiguration)
        {
            return
                (from parameter in connectivityMediaConfiguration.ConnectivityMediaParameters
                 where parameter.Name == "BUS_NAME"
                 select parameter.Value).FirstOrDefault();
        }

        /// <summary>
        /// Called when [connection added].
        /// </summary>
        /// <param name="args">The <see cref="ConnectionEventArgs"/> instance containing the event args.</param>
        private void OnConnectionAdded(ConnectionEventArgs args)
        {
            this.RaiseEvent(this.ConnectionAdded, args);
        }

        /// <summary>
        /// Called when [connection removed].
        /// </summary>
        /// <param name="args">The <see cref="ConnectionEventArgs"/> instance containing the event args.</param>
        private void OnConnectionRemoved(ConnectionEventArgs args)
        {
            this.RaiseEvent(this.ConnectionRemoved, args);
        }

        /// <summary>
        /// Called when [connection modified].
        /// </summary>
        /// <param name="args">The <see cref="ConnectionEventArgs"/> instance containing the event args.</param>
        private void OnConnectionModified(ConnectionEventArgs args)
        {
            var configuration = this.GetConnectionMediaConfiguration(args.ConnectionIdentifier);
            if (configuration != null)
            {
                this.currentConfigurations[args.ConnectionIdentifier] = configuration;
            }
            else
            {
                this.currentConfigurations.Remove(args.ConnectionIdentifier);
            }

            this.RaiseEvent(this.ConnectionModified, args);
        }

        /// <summary>
        /// Called when [connection order changed].
        /// </summary>
        private void OnConnectionOrderChanged()
        {
            this.RaiseEvent(this.ConnectionOrderChanged, EventArgs.Empty);
        }

        /// <summary>
        /// Called when [connection identifiers on collection changed].
        /// </summary>
        /// <param name="e">The <see cref="Nokia.Fuse.CollectionChangedEventArgs"/> instance containing the event data.</param>
        private void OnConnectionIdentifiersOnCollectionChanged(Nokia.Fuse.CollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case CollectionChangedAction.Remove:
                    this.currentConfigurations.Remove(e.ConnectionIdentifier);
                    this.OnConnectionRemoved(new ConnectionEventArgs(e.ConnectionIdentifier));
                    break;
                case CollectionChangedAction.Add:
                    var configuration = this.GetConnectionMediaConfiguration(e.ConnectionIdentifier);

                    this.productServices.RegisterToPresenceEvents(e.ConnectionIdentifier);
                    this.productServices.RegisterToIdentificationEvents(e.ConnectionIdentifier, ProductIdentityPart.All);

                    if (configuration != null)
                    {
                        this.currentConfigurations.Add(e.ConnectionIdentifier, configuration);
                        this.OnConnectionAdded(new ConnectionEventArgs(e.ConnectionIdentifier));
                        this.HandleProductInformationChanged(e.ConnectionIdentifier);
                    }
                    else
                    {
                        if (e.ConnectionIdentifier.FriendlyName == "CU-4")
                        {
                            this.isServiceAdapterPresent = this.productServices.ReadProductPresence(e.ConnectionIdentifier) == ProductPresenceState.Present;
                        }
                        try
                        {
                            this.serviceAdapterConnection = this.connectionManagement.GetServiceAdapterPairedConnection();
                        }
                        catch (FuseException)
                        {
                            this.serviceAdapterConnection = null;
                        }

                        this.HandleServiceAdapterIdentified();
                    }

                    break;
                case CollectionChangedAction.Modify:
                    this.OnConnectionModified(new ConnectionEventArgs(e.ConnectionIdentifier));
                    break;
                case CollectionChangedAction.Move:
                    this.OnConnectionOrderChanged();
                    break;
            }
        }

        /// <summary>
        /// Called when [product information changed].
        /// </summary>
        /// <param name="args">The <see cref="ProductInformationEventArgs" /> instance containing the event data.</param>
        private void OnProductInformationChanged(ProductInformationEventArgs args)
        {
            this.RaiseEvent(this.ProductInformationChanged, args);
        }

        /// <summary>
        /// Initializes the configuration fields.
        /// </summary>
        private void InitializeConfigurationFields()
        {
            this.currentConfigurations.Clear();

            foreach (var connectionIdentifier in this.connectionManagement.ConnectionIdentifiers)
            {
                if (connectionIdentifier.FriendlyName == "CU-4")
                {
                    this.isServiceAdapterPresent = this.productServices.ReadProductPresence(connectionIdentifier) == ProductPresenceState.Present;
                }
                else
                {
                    var configuration = this.GetConnectionMediaConfiguration(connectionIdentifier);
                    if (configuration != null)
                    {
                        this.currentConfigurations.Add(connectionIdentifier, configuration);
                    }
                }
            }

            try
            {
                this.serviceAdapterConnection = this.connectionManagement.GetServiceAdapterPairedConnection();
            }
            catch (FuseException)
            {
                this.serviceAdapterConnection = null;
            }
        }

        /// <summary>
        /// Initializes the initial configuration fields.
        /// </summary>
        private void InitializeInitialConfigurationFields()
        {
            this.initialConfigurations.Clear();

            var mediaList = this.connectionManagement.GetAvailableMedias();
            foreach (var media in mediaList)
            {
                if (media.Name == "CU-4")
                {
                    continue;
                }

                var connectionParameters = new List<FuseMediaParameter>();

                foreach (var parameter in media.InitialParameters)
                {
                    int minValue = 0;
                    int maxValue = 0;
                    int maxLength = 0;
                    ReadOnlyCollection<uint> unsignedInts = null;
                    ReadOnlyCollection<string> strings = null;
                    switch (parameter.Constraint.ConstraintType)
                    {
                        case MediaParameterConstraintType.Integer:
                            minValue = parameter.Constraint.IntegerMinValue;
                            maxValue = parameter.Constraint.IntegerMaxValue;
                            break;
                        case MediaParameterConstraintType.String:
                            maxLength = parameter.Constraint.StringMaxLength;
                            break;
                        case MediaParameterConstraintType.IntegerArray:
                            unsignedInts = parameter.Constraint.IntegerArrayAllowedValues;
                            break;
                        case MediaParameterConstraintType.StringArray:
                            strings = parameter.Constraint.StringArrayAllowedValues;
                            break;
                        case MediaParameterConstraintType.Unknown:
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }

                    var fuseMediaParameter = new FuseMediaParameter(
                        parameter.Name,
                        parameter.FriendlyName,
                        parameter.DefaultValue,
                        parameter.Description,
                        parameter.TypeName,
                        parameter.Constraint.ConstraintType,
                        minValue,
                        maxValue,
                        maxLength,
                        unsignedInts,
                        strings);
                    connectionParameters.Add(fuseMediaParameter);
                }

                var configuration = new FuseMediaConfiguration(media.Name, media.FriendlyName, media, connectionParameters);
                this.initialConfigurations.Add(configuration);
            }
        }

        /// <summary>
        /// Handles the connection identifiers on collection changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.Fuse.CollectionChangedEventArgs"/> instance containing the event data.</param>
        private void HandleConnectionIdentifiersOnCollectionChanged(object sender, CollectionChangedEventArgs e)
        {
            this.OnConnectionIdentifiersOnCollectionChanged(e);
        }

        /// <summary>
        /// Handle PrucutInformationChanged event.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        private void HandleProductInformationChanged(ConnectionIdentifier connectionIdentifier)
        {
            var isPresent = this.ReadIsProductPresent(connectionIdentifier);
            var productName = this.ReadProductType(connectionIdentifier);
            var adapterPairState = this.GetServiceAdapterState(connectionIdentifier);

            this.OnProductInformationChanged(new ProductInformationEventArgs(connectionIdentifier, isPresent, productName, adapterPairState));
        }

        /// <summary>
        /// Handles the product identified.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.Fuse.ProductIdentityEventArgs"/> instance containing the event data.</param>
        private void HandleProductIdentified(object sender, ProductIdentityEventArgs e)
        {
            if (e.ConnectionIdentifier.FriendlyName == "CU-4")
            {
                this.HandleServiceAdapterIdentified();
            }
            else
            {
                this.OnProductInformationChanged(new ProductInformationEventArgs(
                                             e.ConnectionIdentifier,
                                             true,
                                             e.ProductIdentity.ProductType,
                                             this.GetServiceAdapterState(e.ConnectionIdentifier)));
            }
        }

        /// <summary>
        /// Handles the service adapter identified.
        /// </summary>
        private void HandleServiceAdapterIdentified()
        {
            if (this.serviceAdapterConnection != null)
            {
                this.OnProductInformationChanged(new ProductInformationEventArgs(
                                                this.serviceAdapterConnection,
                                                this.ReadIsProductPresent(this.serviceAdapterConnection),
                                                this.ReadProductType(this.serviceAdapterConnection),
                                                this.GetServiceAdapterState(this.serviceAdapterConnection)));
            }
        }

        /// <summary>
        /// Handles the product presence changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Nokia.Fuse.ProductPresenceEventArgs"/> instance containing the event data.</param>
        private void HandleProductPresenceChanged(object sender, ProductPresenceEventArgs e)
        {
            if (e.ConnectionIdentifier.FriendlyName == "CU-4")
            {
                this.HandleServiceAdapterPresenceChanged(e.ConnectionIdentifier);
            }
            else
            {
                this.OnProductInformationChanged(new ProductInformationEventArgs(
                                             e.ConnectionIdentifier,
                                             e.ProductPresenceState == ProductPresenceState.Present,
                                             string.Empty,
                                             this.GetServiceAdapterState(e.ConnectionIdentifier)));
            }
        }

        /// <summary>
        /// Handles the service adapter presence changed.
        /// </summary>
        /// <param name="connectionIdentifier">The connection identifier.</param>
        private void HandleServiceAdapterPresenceChanged(ConnectionIdentifier connectionIdentifier)
        {
            this.isServiceAdapterPresent = this.ReadIsProductPresent(connectionIdentifier);

            if (this.serviceAdapterConnection != null)
            {
                this.OnProductInformationChanged(new ProductInformationEventArgs(
                                                this.serviceAdapterConnection,
                                                this.ReadIsProductPresent(this.serviceAdapterConnection),
                                                this.ReadProductType(this.serviceAdapterConnection),
                                                this.GetServiceAdapterState(this.serviceAdapterConnection)));
            }
        }

        /// <summary>
        /// Raises the event in dispatcher.
        /// </summary>
        /// <typeparam name="T">Tyep of the event argument.</typeparam>
        /// <param name="eventHandler">The event handler.</param>
        /// <param name="args">Event arguments.</param>
        private void RaiseEvent<T>(EventHandler<T> eventHandler, T args)
            where T : EventArgs
        {
            if (eventHandler != null)
            {
                this.dispatcher.BeginInvoke(eventHandler, this, args);
            }
        }
    }
}
