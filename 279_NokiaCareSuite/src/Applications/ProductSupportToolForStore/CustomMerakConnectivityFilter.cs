namespace Nokia.CareSuite.Applications.ProductSupportToolForStore
{
    using System.Linq;
    using Nokia.CareSuite.Connectivity;

    /// <summary>
    /// Filters out devices based on unclean Merak shutdown using the default pre-filter.
    /// Also filters out devices that are in S40 DCT4 pinwale mode and Qualcomm download and diagnostics devices
    /// </summary>
    internal sealed class CustomMerakConnectivityFilter : IMerakConnectivityFilter
    {
        /// <summary>
        /// Default Merak filter
        /// </summary>
        private readonly IMerakConnectivityFilter defaultConnectivityFilter = new DefaultMerakConnectivityFilter();

        #region IMerakConnectivityFilter Members

        /// <summary>
        /// Pre-filter to check whether the device should be considered for Merak connectivity.
        /// </summary>
        /// <param name="devicePath">
        /// The respective device path
        /// </param>
        /// <returns>
        /// True if the device is fit for merak connectivity, False if the device is inappropriate for merak connectivity
        /// </returns>
        public bool PreFilterConnection(string devicePath)
        {
            // A pass from the default filter is final and skips the identifier exclusions below,
            // so those only narrow devices that the default filter turned down.
            if (this.defaultConnectivityFilter.PreFilterConnection(devicePath))
            {
                return true;
            }

            // Each entry keeps the trailing "#", so a PID is matched as a whole path segment and
            // "PID_0704" cannot match a longer product id that starts with the same digits.
            var filteredDeviceIds = new[]
            {
               "USB#VID_0421&PID_0704#",    // S40 Composite Driver for 5800 XpressMusic (DCT4) (i.e. USB id 421/704), Nokia 5800 XpressMusic pinwale
               "USB#VID_0421&PID_0705#",    // S40 Composite Driver for 5800 XpressMusic (DCT4) (i.e. USB id 421/705), Nokia 5800 XpressMusic pinwale
               "USB#VID_0421&PID_0706#",    // S40 Composite Driver for 5800 XpressMusic (DCT4) (i.e. USB id 421/706), Nokia 5800 XpressMusic pinwale
               "USB#VID_0421&PID_0707#",    // S40 Composite Driver for 5800 XpressMusic (DCT4) (i.e. USB id 421/707), Nokia 5800 XpressMusic pinwale
               "USB#VID_0421&PID_0708#",    // S40 Composite Driver for 5800 XpressMusic (DCT4) (i.e. USB id 421/708), Nokia 5800 XpressMusic pinwale
               "USB#VID_0421&PID_0709#",    // S40 Composite Driver for 5800 XpressMusic (DCT4) (i.e. USB id 421/709), Nokia 5800 XpressMusic pinwale
               "USB#VID_0421&PID_0710#",    // S40 Composite Driver for 5800 XpressMusic (DCT4) (i.e. USB id 421/710), Nokia 5800 XpressMusic pinwale
               "USB#VID_05C6&PID_9008#",    // Qualcomm HS-USB QDLoader 9008
               "USB#VID_05C6&PID_901B#",    // Qualcomm HS-USB Android Diagnostics 9002 (Nokia Lumia Windows Phone 8 devices with Qualcomm chipset)
               "USB#VID_05C6&PID_903A#"     // Qualcomm HS-USB Product 6132 903A
            };

            // A null or empty path is accepted here instead of rejected. The path is upper-cased
            // before matching because the entries are written in upper case, while a device path
            // may use "vid_05c6" or similar.
            return string.IsNullOrEmpty(devicePath)
                || !filteredDeviceIds.Any(devicePath.ToUpperInvariant().Contains);
        }

        #endregion
    }
}
