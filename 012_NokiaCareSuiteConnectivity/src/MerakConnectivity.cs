namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Linq.Expressions;
    using Nokia.Merak;
    using Nokia.Merak.DeviceDetection;
    using Nokia.Merak.DeviceInformation;
    using Nokia.Merak.Primitives;

    [Export(typeof(IConnectivity))]
    public sealed class MerakConnectivity : IConnectivity, IDisposable, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// A connectivity filter that provides control
        /// on the device connections that should be handled by 
        /// connectivity
        /// </summary>
        private readonly IMerakConnectivityFilter connectivityFilter;

        /// <summary>
        /// maintain a list of detected connections
        /// </summary>
        private readonly Dictionary<string, MerakConnectionInternal> internalConnections = new Dictionary<string, MerakConnectionInternal>(StringComparer.OrdinalIgnoreCase);
     
        /// <summary>
        /// A simple expression that identifies the path of interest
        /// </summary>
        private readonly Expression<Func<DeviceIdentifier, bool>> filterExpression;

        /// <summary>
        /// The device watcher used to detect device changes
        /// </summary>
        private DeviceWatcher deviceWatcher;

        /// <summary>
        /// The token to remove from device detection
        /// </summary>
        private IDisposable watchToken;
      
        /// <summary>
        /// Contains the device property set.  Only one instance is needed
        /// since only one device property will be read at a time
        /// </summary>
        private DeviceInfoSet deviceInfoSet;
        
        /// <summary>
        /// A map of device types
        /// </summary>
        private readonly DeviceTypeMap deviceTypeMap = new DeviceTypeMap(new Dictionary<Guid, DeviceType>
        { 
            { new Guid("A5DCBF10-6530-11D2-901F-00C04FB951ED"), DeviceType.USB }
        });

        /// <summary>
        /// Initializes a new instance of the MerakConnectivity class.
        /// </summary>
        /// <param name="connectivityFilter">connectivity filter</param>
        [ImportingConstructor]
        public MerakConnectivity(IMerakConnectivityFilter connectivityFilter)
        {
            Expression<Func<DeviceIdentifier, bool>> expression = identifier =>
                identifier.Vid("0421") || identifier.Vid("05C6");

            this.filterExpression = expression;
            
            if (connectivityFilter == null)
            {
                throw new ArgumentNullException("connectivityFilter");
            }

            this.connectivityFilter = connectivityFilter;
        }

        /// <summary>
        /// Triggered when a new connection is added
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionAdded;

        /// <summary>
        /// Triggered when a connection is removed
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionRemoved;
  
        /// <summary>
        /// Triggered when the connection parameters or connectivity configuration is updated
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionParametersUpdated;

        /// <summary>
        /// Triggered when an existing connection parameter is updated.
        /// </summary>
        public event EventHandler<ConnectionEventArgs> ConnectionUpdated;
      
        /// <summary>
        /// Initialize method from IConnectivity interface
        /// </summary>
        public void Initialize()
        {
            // initialize device detection 
            this.deviceWatcher = new DeviceWatcher()
            {
                DeviceTypeMap = deviceTypeMap,
                Filter = filterExpression
            };

            // add event handler on device changed
            this.deviceWatcher.DeviceChanged += DetectionOnDeviceChanged;

            // start the detection
            this.watchToken = deviceWatcher.Start();

            // setup device information
            this.deviceInfoSet = new DeviceInfoSet()
            {
                DeviceTypeMap = deviceTypeMap,
                Filter = filterExpression
            };

            // add connections that are already present if any
            foreach (var deviceInfo in deviceInfoSet.EnumeratePresentDevices())
            {
                AddOrUpdateConnection(deviceInfo.Path);
            }
        }

        /// <summary>
        /// GetAllConnections method from IConnectivity interface
        /// Returns a collection of connections that come from derived class.
        /// </summary>
        /// <returns>collection of connections</returns>
        public System.Collections.ObjectModel.Collection<IConnection> GetAllConnections()
        {
            return new System.Collections.ObjectModel.Collection<IConnection>(this.internalConnections.Values.Cast<IConnection>().ToList());
        }

        /// <summary>
        /// Method to force connection update because of custom connectivity configuration
        /// </summary>
        /// <param name="connection">connection to update</param>
        public void RefreshConnection(IConnection connection)
        {
            MerakConnectionInternal connectionInternal;

            // update the connection to notify the listener
            if (this.internalConnections.TryGetValue(connection.ConnectionId, out connectionInternal))
            {
                this.RaiseEvent(ConnectionUpdated, new ConnectionEventArgs(connectionInternal));
            }
        }

        /// <summary>
        /// Dispose the object
        /// </summary>
        public void Dispose()
        {
            if (watchToken != null)
            {
                watchToken.Dispose();
            }

            if (deviceWatcher != null)
            {
                deviceWatcher.DeviceChanged -= DetectionOnDeviceChanged;
                this.deviceWatcher = null;
            }
        }

        void IPartImportsSatisfiedNotification.OnImportsSatisfied()
        {
            this.Initialize();
        }

        /// <summary>
        /// Parse the bus description and returned the device type and device name extracted
        /// Examples: 
        ///     Qualcomm CDMA Technologies HSPA USB Multimode CID 5265|WCDMA
        ///     VIA HSIC Device Management (MTP mode)(LSD4050572733)
        /// </summary>
        /// <param name="busDescription">the bus reported device description</param>
        /// <returns>the device type and the device name</returns>
        private static Tuple<string, string> GetInfoFromBusDescription(string busDescription)
        {
            // attempt to recognize the first format
            var tokens = busDescription.Split(new[] { "|" }, StringSplitOptions.None);
            if (tokens.Count() > 1)
            {
                return new Tuple<string, string>(tokens[0], tokens[1]);
            }

            tokens = busDescription.Split(new[] { "(", ")" }, StringSplitOptions.None);
            return new Tuple<string, string>(tokens[1].Trim(), tokens[0].Trim());
        }

        /// <summary>
        /// Detection events handler
        /// </summary>
        /// <param name="sender">the object that sends the event</param>
        /// <param name="e">event arguments</param>
        private void DetectionOnDeviceChanged(object sender, DeviceChangedEventArgs e)
        {
            // notify only for USB changes - including device and composite derived device types
            if (e.DeviceType == DeviceType.USB)
            {
                if (e.Action == DeviceChangeAction.Arrival)
                {
                    AddOrUpdateConnection(e.Path);
                }
                else
                {
                    RemoveConnection(e.Path);
                }
            }
        }

        /// <summary>
        /// Create a new composite Connection out of a device path.
        /// </summary>
        /// <param name="devicePath">the device path</param>
        /// <returns>the constructed connection</returns>
        private MerakConnectionInternal CreateCompositeConnectionInternal(string devicePath)
        {
            // create composite connection
            Tuple<string, string> descriptions; 
           
            // attempt to read device information
            var rawBusDescription = string.Empty;

            try
            {
                rawBusDescription = deviceInfoSet.GetDevice(devicePath).ReadBusReportedDeviceDescription();
                descriptions = GetInfoFromBusDescription(rawBusDescription);
            }
            catch (Exception)
            {
                descriptions = new Tuple<string, string>("Product in flash mode", string.Format("Parse error '{0}'", rawBusDescription));
            }

            return new MerakConnectionInternal
            {
                ConnectionId = Location(devicePath),
                DevicePath = devicePath,
                ProductConnected = true,
                ProductIdentified = true,
                ProductType = descriptions.Item1,
                ProductName = descriptions.Item2
            };
        }
        
        /// <summary>
        /// Remove the eligible connection from the connectivity list
        /// </summary>
        /// <param name="devicePath">the device path which identifies the connection</param>
        private void RemoveConnection(string devicePath)
        {
            string location = Location(devicePath);
            MerakConnectionInternal connectionInternal;

            if (internalConnections.TryGetValue(location, out connectionInternal))
            {
                this.internalConnections.Remove(location);
                connectionInternal.ProductConnected = false;
                connectionInternal.ProductIdentified = false;
                this.RaiseEvent(ConnectionRemoved, new ConnectionEventArgs(connectionInternal));
            }
        }

        /// <summary>
        /// Add or update a connection in the connectivity list of eligible connections
        /// </summary>
        /// <param name="devicePath">the device path which identifies the connection</param>
        private void AddOrUpdateConnection(string devicePath)
        {
            if (!IsEligibleConnection(devicePath))
            {
                return;
            }

            MerakConnectionInternal connectionInternal;
            if (!internalConnections.TryGetValue(Location(devicePath), out connectionInternal))
            {
                connectionInternal = CreateCompositeConnectionInternal(devicePath);
                this.internalConnections.Add(connectionInternal.ConnectionId, connectionInternal);
                this.RaiseEvent(ConnectionAdded, new ConnectionEventArgs(connectionInternal));
            }
            else
            {
                // update the device path
                connectionInternal.DevicePath = devicePath;
                this.RaiseEvent(ConnectionUpdated, new ConnectionEventArgs(connectionInternal));
            }
        }

        /// <summary>
        /// Filters out any connections that do not represent a proper
        /// CareSuite device.
        /// </summary>
        /// <param name="devicePath"> the device path </param>
        private bool IsEligibleConnection(string devicePath)
        {
            return !connectivityFilter.PreFilterConnection(devicePath);
        }

        /// <summary>
        /// Reads the location information from the device and constructs a unique location string for the connection.
        /// </summary>
        /// <param name="devicePath">the device path</param>
        /// <returns>a unique location string</returns>
        private string Location(string devicePath)
        {
            var deviceInfo = deviceInfoSet.GetDevice(devicePath);
            return deviceInfo.ReadLocationInformation();
        }

        /// <summary>
        /// A helper method that raises events for registered listeners
        /// </summary>
        /// <typeparam name="T"> connectivity event args </typeparam>
        /// <param name="handler"> the object that sends the event </param>
        /// <param name="args"> event detailed arguments </param>
        private void RaiseEvent<T>(EventHandler<T> handler, T args)
            where T : EventArgs
        {
            if (handler != null)
            {
                handler(this, args);
            }
        }
    }
}
