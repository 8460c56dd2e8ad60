namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using Nokia.CareSuite.Generic.Adapters;
    using Nokia.CareSuite.Generic.Primitives;

    /// <summary>
    /// Part 2 of a two part implemenation for creating a collection of IPhysicalDeviceImplementation based on devices.
    /// Part 1 couples the available device interfaces into a single connection. This is part 2,
    /// which selects the catalog device interfaces belonging to that connection.
    /// </summary>
    public class MaukkaPhysicalDeviceImplementationFactory : ConnectionBasedPhysicalDeviceImplementationFactoryBase
    {
        public MaukkaPhysicalDeviceImplementationFactory(IDeviceInterfaceInfoCatalog deviceInterfaceInfoCatalog)
            : base(deviceInterfaceInfoCatalog)
        {
        }

        protected override bool OnCanCreate(IConnection connection)
        {
            return connection is MaukkaConnectionInternal;
        }

        protected override ReadOnlyCollection<DeviceInterfaceInfo> OnGetInterfaces(IConnection connection)
        {
            var maukkaConnection = connection as MaukkaConnectionInternal;
            if (maukkaConnection != null && maukkaConnection.FuseConnectionInternalList != null)
            {
                var catalogDeviceInterfaceInfos = DeviceInterfaceInfoCatalog.GetInterfaces();
                var fuseConnections = maukkaConnection.FuseConnectionInternalList;
                return Array.AsReadOnly(catalogDeviceInterfaceInfos.Where(di => fuseConnections.Any(c => c.ConnectionId == di.Id)).ToArray());
            }

            return new System.Collections.Generic.List<DeviceInterfaceInfo>().AsReadOnly();
        }
    }
}
