using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.Generic.Primitives;

namespace Nokia.CareSuite.Connectivity.Generic
{
    /// <summary>
    /// Endpoint filter that is formed by combining multiple filters
    /// into a conjoined filter
    /// </summary>
    /// <seealso cref="Nokia.CareSuite.Generic.Primitives.IDeviceEndpointFilter" />
    public sealed class ConjunctionEndpointFilter : IDeviceEndpointFilter
    {
        private readonly IEnumerable<IDeviceEndpointFilter> filters;

        /// <summary>
        /// Constructor to initialize an instance of
        /// <see cref="ConjunctionEndpointFilter"/>
        /// </summary>
        /// <param name="filters">filters to be conjoined</param>
        public ConjunctionEndpointFilter(params IDeviceEndpointFilter[] filters)
        {
            this.filters =
                new List<IDeviceEndpointFilter>(filters);
        }

        /// <summary>
        /// Predicate to check if a device interface is processable or not
        /// </summary>
        /// <param name="deviceInterfaceInfo">
        /// device interface information to be analyzed
        /// </param>
        /// <returns><c>true</c> if the device interface is compatible for
        /// processing; otherwise <c>false</c></returns>
        /// <exception cref="ArgumentNullException">
        /// when <paramref name="deviceInterfaceInfo"/> is <c>null</c>
        /// </exception>
        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            if (deviceInterfaceInfo == null)
                throw new ArgumentNullException("deviceInterfaceInfo");

            return filters.All(f => f.Match(deviceInterfaceInfo));
        }
    }
}
