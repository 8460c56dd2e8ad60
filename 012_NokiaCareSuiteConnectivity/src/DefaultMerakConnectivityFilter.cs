namespace Nokia.CareSuite.Connectivity
{
    using System;
    using System.ComponentModel.Composition;

    // The root default merak connectivity filter implementation
    [Export(typeof(IMerakConnectivityFilter))]
    public sealed class DefaultMerakConnectivityFilter : IMerakConnectivityFilter
    {
        /// <summary>
        /// Returns true if the connection should be filtered out by connectivity.
        /// At this stage only connections with the two supported vendor ids are kept.
        /// </summary>
        /// <param name="devicePath">the connection's path</param>
        /// <returns> true if connection is rejected otherwise false </returns>
        public bool PreFilterConnection(string devicePath)
        {
            if (devicePath == null)
            {
                throw new ArgumentNullException("devicePath");
            }

            return string.IsNullOrEmpty(devicePath)
                ? true
                : (!devicePath.ToUpperInvariant().Contains("USB#VID_0421&PID_") && !devicePath.ToUpperInvariant().Contains("USB#VID_05C6&PID_"));
        }
    }
}
