/*
 * Matches an endpoint only when none of its filters matches it, so it selects every interface
 * outside the listed set. The parameterless constructor supplies eleven filters. The other
 * constructor takes any set and copies it into its own list, so later changes to the caller's
 * array do not affect matching.
 */
namespace Nokia.CareSuite.Connectivity.Generic
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Nokia.CareSuite.Generic.Primitives;

    public sealed class PapiEndpointFilter : IDeviceEndpointFilter
    {
        private readonly IEnumerable<IDeviceEndpointFilter> filters;

        public PapiEndpointFilter()
            : this(new IDeviceEndpointFilter[]
                       {
                           // USB based interfaces (test-related ifaces only!) 
                           new DracoEndpointFilter(),
                           new DracoFlashEndpointFilter(),
                           new DracoIsiEndpointFilter(),
                           new MaukkaAtEndpointFilter(),
                           new MaukkaIsiEndpointFilter(),
                           new Wp7EndpointFilter(),
                           new Wp8ChiTestEndpointFilter(),
                           new Wp8LabelEndpointFilter(),
                           new Wp8ModemEndpointFilter(),
                           new Wp8NcsdEndpointFilter(),
                           new Wp8UefiEndpointFilter()
                       })
        {
        }

        public PapiEndpointFilter(params IDeviceEndpointFilter[] filters)
        {
            this.filters = new List<IDeviceEndpointFilter>(filters);
        }

        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
            {
                throw new ArgumentNullException("deviceInterfaceInfo");
            }

            // Any stops at the first filter that matches; with an empty list nothing matches, so
            // every interface is accepted.
            return !filters.Any(f => f.Match(deviceInterfaceInfo));
        }
    }
}
