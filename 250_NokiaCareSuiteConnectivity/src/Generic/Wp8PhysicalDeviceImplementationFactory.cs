/*
 * Physical-device factory that accepts only Wp8ConnectionInternal connections and maps each one's
 * Fuse connections to catalog device interfaces. An interface is included when its Id equals the
 * ConnectionId of any FuseConnectionInternal in the connection's list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Generic.Adapters;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    public class Wp8PhysicalDeviceImplementationFactory : ConnectionBasedPhysicalDeviceImplementationFactoryBase
    {
        public Wp8PhysicalDeviceImplementationFactory(IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog)
            : base(deviceInterfaceInfoCatalog)
        {
        }

        protected override bool OnCanCreate(IConnection connection)
        {
            return connection is Wp8ConnectionInternal;
        }

        /// <summary>
        /// A connection of another type, or one whose Fuse connection list is null, yields an empty
        /// collection rather than null; matches keep the catalog's order.
        /// </summary>
        protected override ReadOnlyCollection<DeviceInterfaceInfo> OnGetInterfaces(IConnection connection)
        {
            var connectionInternal = connection as Wp8ConnectionInternal;
            if (connectionInternal != null && connectionInternal.FuseConnectionInternalList != null)
            {
                var deviceInterfaceInfos = DeviceInterfaceInfoCatalog.GetInterfaces();
                IEnumerable<FuseConnectionInternal> fuseConnections = connectionInternal.FuseConnectionInternalList;

                return Array.AsReadOnly(deviceInterfaceInfos.Where(di => fuseConnections.Any(c => c.ConnectionId == di.Id)).ToArray());
            }

            return new List<DeviceInterfaceInfo>().AsReadOnly();
        }
    }
}
