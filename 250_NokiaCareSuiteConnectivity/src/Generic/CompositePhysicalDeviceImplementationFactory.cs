using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Generic.Adapters;
using Nokia.CareSuite.Generic.Primitives;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Nokia.CareSuite.Connectivity.Generic
{
    /// <summary>
    /// Creates composite physical device implementation based on the enumerable
    /// of <see cref="FuseConnectionInternal"/> connections
    /// </summary>
    public class CompositePhysicalDeviceImplementationFactory :
         ConnectionBasedPhysicalDeviceImplementationFactoryBase
    {
        /// <summary>
        /// Constructor to initialize an instance of
        /// <see cref="CompositePhysicalDeviceImplementationFactory"/>
        /// </summary>
        /// <param name="deviceInterfaceInfoCatalog">
        /// catalog of device interface information
        /// </param>
        public CompositePhysicalDeviceImplementationFactory(
            IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog)
            : base(deviceInterfaceInfoCatalog)
        {
        }

        /// <summary>
        /// Determines whether the connection is compatible or not
        /// </summary>
        /// <param name="connection">connection being analyzed</param>
        /// <returns>
        /// 	<c>true</c> if the connection can provides details for the implementation
        /// </returns>
        protected override bool OnCanCreate(IConnection connection)
        {
            return connection is IConnectionInternal ||
                connection is ICompositeConnectionInternal;
        }

        /// <summary>
        /// Gets the list of interfaces supported by the device
        /// </summary>
        /// <param name="connection">connection based on which interfaces are read</param>
        /// <returns>
        /// list of interfaces supported by the device
        /// items
        /// </returns>
        protected override ReadOnlyCollection<DeviceInterfaceInfo>
            OnGetInterfaces(IConnection connection)
        {
            // Determine if the connection is of IConnectionInternal type.
            if (connection is IConnectionInternal)
            {
                var connectionInternal = (IConnectionInternal)connection;
                var deviceInterfaceInfos =
                    DeviceInterfaceInfoCatalog.GetInterfaces();

                var fuseConnection = connectionInternal.FuseConnectionInternal;
                return Array.AsReadOnly(
                    deviceInterfaceInfos
                        .Where(di => fuseConnection.ConnectionId == di.Id)
                        .ToArray());
            }
            // Determine if the connection is of ICompositeConnectionInternal type.
            if (connection is ICompositeConnectionInternal)
            {
                var compositeConnection = (ICompositeConnectionInternal)connection;
                var deviceInterfaceInfos =
                    DeviceInterfaceInfoCatalog.GetInterfaces();

                var fuseConnections =
                    compositeConnection.FuseConnectionInternalList;
                return Array.AsReadOnly(
                    deviceInterfaceInfos.Where(di =>
                        fuseConnections.Any(c =>
                            c.ConnectionId == di.Id)).ToArray());
            }
            return new List<DeviceInterfaceInfo>().AsReadOnly();
        }
    }
}
