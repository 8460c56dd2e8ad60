namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System;

    using Nokia.CareSuite.Connectivity.Generic;
    using Nokia.CareSuite.Generic.Primitives;

    /// <summary>
    /// Refactored version of the <see cref="Nokia.CareSuite.Connectivity.Hierarchical.S40IsiEndpointFilter"/>
    /// </summary>
    internal class CustomS40IsiFilter : IDeviceEndpointFilter
    {
        /// <summary>
        /// Filter for devices that use the the PAPI-ISI protocol
        /// </summary>
        private readonly IDeviceEndpointFilter papi = new PapiEndpointFilter();

        /// <summary>
        /// Filter for devices that use the the DRACO-ISI protocol
        /// </summary>
        private readonly IDeviceEndpointFilter draco = new DracoEndpointFilter();

        /// <summary>
        /// Checks if the given device matches the conditions of the filter
        /// </summary>
        /// <param name="deviceInterfaceInfo">
        /// The device
        /// </param>
        /// <returns>
        /// True if the given device is a candidate for S40 ISI, false otherwise.
        /// </returns>
        public bool Match(DeviceInterfaceInfo deviceInterfaceInfo)
        {
            // Both identifiers are read before the try block, so an ArgumentNullException raised
            // while reading them is not caught below.
            var productId = deviceInterfaceInfo.ReadProductId();
            var portId = deviceInterfaceInfo.ReadPortId();

            try
            {
                // A device accepted by the DRACO filter is decided only by the product id and port
                // checks that follow, and never falls through to the PAPI filter.
                if (this.draco.Match(deviceInterfaceInfo))
                {
                    // Product 067B is accepted only on a port id ending in "&0". Other ports of
                    // the same device are rejected.
                    if (productId.EndsWith("0421 067B", StringComparison.InvariantCultureIgnoreCase)
                        && portId.EndsWith("&0", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return true;
                    }

                    // Product 067C follows the same port-zero rule as 067B.
                    if (productId.EndsWith("0421 067C", StringComparison.InvariantCultureIgnoreCase))
                    {
                        return portId.EndsWith("&0", StringComparison.InvariantCultureIgnoreCase);
                    }

                    // The DRACO filter matched, but the product id is neither 067B nor 067C, so
                    // the device is rejected.
                    return false;
                }

                // Make sure Fastlane doesn't identify as S40IsiEndpoint.
                if (productId.EndsWith("0421 070C", StringComparison.InvariantCultureIgnoreCase))
                {
                    // This check must run before the PAPI filter, because otherwise that filter
                    // could accept this product id.
                    return false;
                }

                return this.papi.Match(deviceInterfaceInfo);
            }
            catch (ArgumentNullException)
            {
                // A null product id or port id inside the try block ends up here as a non-match
                // instead of an exception.
                return false;
            }
        }
    }
}
