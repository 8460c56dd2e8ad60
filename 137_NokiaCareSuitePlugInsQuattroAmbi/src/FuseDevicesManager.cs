namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorCalibration
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Fuse;

    /// <summary>
    /// FuseDevicesManager makes connection between low-level Fuse library and model of application.
    /// </summary>
    public class FuseDevicesManager
    {
        /// <summary>
        /// Only USB connection is supported.
        /// </summary>
        private const string UsbConnectionIdentificationString = "USB";

        /// <summary>
        /// Port id from the Fuse configuration string is identified by this connection type.
        /// </summary>
        private const string PortIdParameterIdentifier = "PORT_ID";
       
        /// <summary>
        /// Size of the USB based port id.
        /// </summary>
        private const int PortIdLabelSize = 8;

        /// <summary>
        /// Unique part of the usb based port id start index.
        /// </summary>
        private const int PortIdUniqueSequenceStartIndex = 0;

        /// <summary>
        /// Length of the connection type suffix at the end of the port id.
        /// </summary>
        private const int PortIdConnectionTypeLength = 2;
        
        /// <summary>
        /// Used connection's port id type is an Authentication connection for communicating with Omepro/Axiustore.
        /// </summary>
        private const string AuthenticationConnectionTypeIdentifier = "&4";
        
        /// <summary>
        /// Used connection's port id type is a Communication connection. Used for plugin specific communication.
        /// </summary>
        private const string CommunicationConnectionTypeIdentifier = "&5";

        /// <summary>
        /// Productmode used to determine that the reference device is in Test Mode.
        /// </summary>
        private const string TestModeConnectionTypeIdentifier = "0660";

        /// <summary>
        /// Test Mode Blue
        /// </summary>
        private const string TestModeConnectionTypeIdentifierBlue = "0713";

        /// <summary>
        /// Fuse service that serves the whole connection management.
        /// </summary>
        private readonly IFuseService fuseService;

        /// <summary>
        /// Manager for established physical connections. 
        /// </summary>
        private readonly IConnectionManagement connectionManagement;

        /// <summary>
        /// Provides services for querying connected products.
        /// </summary>
        private readonly ProductServices productServices;

        /// <summary>
        /// Initializes a new instance of the <see cref="FuseDevicesManager"/> class.
        /// </summary>
        public FuseDevicesManager()
        {
            fuseService = new FuseService();
            connectionManagement = new ConnectionManagement(fuseService);
            productServices = new ProductServices(fuseService);
        }

        /// <summary>
        /// Pulls out the current connected reference devices for communication.
        /// </summary>
        /// <param name="connectionId">Connection GUID for the device which is currently under authenticationing.</param>
        /// <returns>All the reference devices what are connected and valid.</returns>
        public IEnumerable<ReferenceDevice> ReadReferenceDevicesFor(string connectionId)
        {
            return from p in connectionManagement.ConnectionIdentifiers.Cast<ConnectionIdentifier>()
                   where ConnectionIsCorrect(p)
                   where NotMainConnectedDevice(p.Guid, connectionId)
                   where CommunicationPort(p)
                   select new ReferenceDevice { ConnectionId = p.Guid, Name = ElementName(p) };
        }

        /// <summary>
        /// Test whether a reference device is still connected with it's ConnectionId.
        /// </summary>
        /// <param name="connectionId">ConnectionId of the reference device to check.</param>
        /// <returns>True if the device is still present, false if not.</returns>
        public bool ReferenceDeviceConnected(string connectionId)
        {
            return GetConnectionIdentifiersFor(connectionId).Any();
        }

        /// <summary>
        /// Gets the communication connection for the specified device.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <returns>a <see cref="Connection"/> representing a communication connection.</returns>
        public Connection GetCommunicationConnectionFor(string connectionId)
        {
            return (from p in connectionManagement.ConnectionIdentifiers.Cast<ConnectionIdentifier>()
                    where p.Guid == connectionId
                    where CommunicationPort(p)
                    select GetConnectionFor(p)).SingleOrDefault();
        }

        /// <summary>
        /// Gets the authentication connection for specific device.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <returns>a <see cref="Connection"/> representing authentication connection.</returns>
        public Connection GetAuthenticationConnectionFor(string connectionId)
        {
            string portId = GetPortId(GetConnectionIdentifierFor(connectionId));
            string usbPortIdSequence = portId.Substring(PortIdUniqueSequenceStartIndex, portId.Length - PortIdConnectionTypeLength);

            return (from p in connectionManagement.ConnectionIdentifiers.Cast<ConnectionIdentifier>()
                    where ConnectionIsCorrect(p)
                    select new { Type = p, PortId = GetPortId(p) }
                        into p
                        where p.PortId.Contains(usbPortIdSequence)
                        where p.PortId.EndsWith(AuthenticationConnectionTypeIdentifier, StringComparison.Ordinal)
                        select GetConnectionFor(p.Type)).SingleOrDefault();
        }

        /// <summary>
        /// Checks the connection type ie. direct or indirect. Only direct connection is supported.
        /// </summary>
        /// <param name="identifier">The connection identifier.</param>
        /// <returns>True if direct connection, false if not.</returns>
        private static bool DirectConnection(ConnectionIdentifier identifier)
        {
            return identifier.FriendlyName.Contains(UsbConnectionIdentificationString);
        }

        /// <summary>
        /// Checks if the currently connected device is the same as returned by Fuse library.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <param name="mainConnectedDeviceId">The main connected device id.</param>
        /// <returns>true if the devices are not the same, false if they are.</returns>
        private static bool NotMainConnectedDevice(string connectionId, string mainConnectedDeviceId)
        {
            return mainConnectedDeviceId != connectionId;
        }

        /// <summary>
        /// Gets the connection identifier from the Fuse service for the specific device.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <returns>a <see cref="ConnectionIdentifier"/> for the specific device.</returns>
        private ConnectionIdentifier GetConnectionIdentifierFor(string connectionId)
        {
            return GetConnectionIdentifiersFor(connectionId).Single();
        }

        /// <summary>
        /// Gets the connection identifier from the Fuse service for the specific device.
        /// </summary>
        /// <param name="connectionId">The connection id.</param>
        /// <returns>a <see cref="ConnectionIdentifier"/> for the specific device.</returns>
        private IEnumerable<ConnectionIdentifier> GetConnectionIdentifiersFor(string connectionId)
        {
            return connectionManagement.ConnectionIdentifiers.Cast<ConnectionIdentifier>().Where(p => p.Guid == connectionId);
        }

        /// <summary>
        /// Check configuration of the given connection identifier.
        /// </summary>
        /// <param name="identifier">Connection identifier to check.</param>
        /// <returns>True if the connection complies rules, false if not.</returns>
        private bool ConnectionIsCorrect(ConnectionIdentifier identifier)
        {
            return DirectConnection(identifier) && ProductPresent(identifier) && DeviceInTestMode(identifier);
        }

        /// <summary>
        /// Gets the connection for given connection identifier.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <returns>a <see cref="Connection"/> for the specific connection identifier.</returns>
        private Connection GetConnectionFor(ConnectionIdentifier identifier)
        {
            Connection connection = new Connection(fuseService);
            connection.Attach(identifier);
            return connection;
        }

        /// <summary>
        /// Ask if a product is present in particular interface.
        /// </summary>
        /// <param name="identifier">Connection identifier that specifies connection to be checked.</param>
        /// <returns>True if detection was successful, false if not.</returns>
        private bool ProductPresent(ConnectionIdentifier identifier)
        {
            return productServices.ReadProductPresence(identifier) == ProductPresenceState.Present;
        }

        /// <summary>
        /// Reads product type from connected product.
        /// </summary>
        /// <param name="identifier">Connection identifier that specifies connection to be checked.</param>
        /// <returns>Name of the product.</returns>
        private string ReadProductTypeFor(ConnectionIdentifier identifier)
        {
            return ReadProductIdentification(identifier, ProductIdentityPart.ProductType).ProductType;
        }

        /// <summary>
        /// Reads product id from connected product.
        /// </summary>
        /// <param name="identifier">Connection identifier that specifies connection to be checked.</param>
        /// <returns>Product id.</returns>
        private string ReadProductIdFor(ConnectionIdentifier identifier)
        {
            return ReadProductIdentification(identifier, ProductIdentityPart.ProdId).ProductId;
        }

        /// <summary>
        /// Ask product identity from connected entity.
        /// </summary>
        /// <param name="identifier">Connection identifier that specifies connection to be checked.</param>
        /// <param name="productIdentification">Specifies part of identification to be read.</param>
        /// <returns>Product's identity.</returns>
        private ProductIdentity ReadProductIdentification(ConnectionIdentifier identifier, ProductIdentityPart productIdentification)
        {
            return productServices.ReadProductIdentity(identifier, productIdentification);
        }

        /// <summary>
        /// Checks that a device is in test mode.
        /// </summary>
        /// <param name="identifier">Connection identifier that specifies connection to be checked.</param>
        /// <returns>True if device is in test mode, false if not.</returns>
        private bool DeviceInTestMode(ConnectionIdentifier identifier)
        {
            return ReadProductIdFor(identifier).EndsWith(TestModeConnectionTypeIdentifier, StringComparison.Ordinal) || ReadProductIdFor(identifier).EndsWith(TestModeConnectionTypeIdentifierBlue, StringComparison.Ordinal);
        }

        /// <summary>
        /// Checks that the interface type is communication interface.
        /// </summary>
        /// <param name="identifier">Connection identifier that specifies connection to be checked.</param>
        /// <returns>True if the port is a communication port, false if not.</returns>
        private bool CommunicationPort(ConnectionIdentifier identifier)
        {
            return GetPortId(identifier).EndsWith(CommunicationConnectionTypeIdentifier, StringComparison.Ordinal);
        }

        /// <summary>
        /// Gets the port id key value pair in the connection's configuration.
        /// </summary>
        /// <param name="identifier">The one to get port ID for.</param>
        /// <returns>Actual USB Port ID.</returns>
        private string GetPortId(ConnectionIdentifier identifier)
        {
            string[] parameters = GetConfigurationFor(identifier).Split(' ');

            return (from p in parameters where p.StartsWith(PortIdParameterIdentifier, StringComparison.Ordinal) select p.Substring(PortIdLabelSize)).Single();
        }

        /// <summary>
        /// Gets configuration string for specific connection.
        /// </summary>
        /// <param name="identifier">The connection which configuration is sought.</param>
        /// <returns>Configuration string.</returns>
        private string GetConfigurationFor(ConnectionIdentifier identifier)
        {
            Connection connection = GetConnectionFor(identifier);

            try
            {
                return connection.GetConfiguration();
            }
            finally
            {
                connection.Detach();
            }
        }

        /// <summary>
        /// Makes name for the element to be shown on the combobox.
        /// </summary>
        /// <param name="identifier">Device which name is determined.</param>
        /// <returns>Name of the device.</returns>
        private string ElementName(ConnectionIdentifier identifier)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", identifier.FriendlyName, ReadProductTypeFor(identifier));
        }
    }
}
