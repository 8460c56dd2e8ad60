/*
 * Wraps another endpoint filter and reports the opposite of its Match result. The wrapped filter
 * must be non-null at construction, and a null interface throws here before the wrapped filter
 * sees it.
 */
namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using Nokia.CareSuite.Generic.Primitives;

    public sealed class NegationEndpointFilter : IDeviceEndpointFilter
    {
        private readonly IDeviceEndpointFilter filter;

        public NegationEndpointFilter(IDeviceEndpointFilter filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter");
            }

            this.filter = filter;
        }

        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            return !filter.Match(deviceInterfaceInfo);
        }
    }
}
