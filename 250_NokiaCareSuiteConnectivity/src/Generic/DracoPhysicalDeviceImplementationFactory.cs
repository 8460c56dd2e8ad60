/*
 * Supplies device interfaces for NccdConnectionInternal connections by selecting catalog entries
 * whose Id equals the wrapped FUSE connection's ConnectionId.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Nokia.CareSuite.Generic.Adapters;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    public class DracoPhysicalDeviceImplementationFactory :
        ConnectionBasedPhysicalDeviceImplementationFactoryBase
    {
        public DracoPhysicalDeviceImplementationFactory(
            IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog)
            : base(deviceInterfaceInfoCatalog)
        {
        }

        /// <summary>
        /// Only NccdConnectionInternal qualifies; DeltaConnectionInternal and every other
        /// connection type return false.
        /// </summary>
        protected override bool OnCanCreate(IConnection connection)
        {
            return connection is NccdConnectionInternal;
        }

        /// <summary>
        /// The Id test uses string ==, which is ordinal and case-sensitive, unlike the lookups in
        /// DeltaConnectivity. A non-Nccd connection, or one with no matching Id, yields an empty
        /// read-only collection.
        /// </summary>
        protected override ReadOnlyCollection<DeviceInterfaceInfo>
            OnGetInterfaces(IConnection connection)
        {
            var nccdConnectionInternal =
                connection as NccdConnectionInternal;
            if (nccdConnectionInternal != null)
            {
                var deviceInterfaceInfos =
                    DeviceInterfaceInfoCatalog.GetInterfaces();

                var fuseConnection = nccdConnectionInternal.FuseConnectionInternal;
                return Array.AsReadOnly(
                    deviceInterfaceInfos.Where(
                        di => fuseConnection.ConnectionId == di.Id)
                        .ToArray());
            }
            return new List<DeviceInterfaceInfo>().AsReadOnly();
        }
    }
}
