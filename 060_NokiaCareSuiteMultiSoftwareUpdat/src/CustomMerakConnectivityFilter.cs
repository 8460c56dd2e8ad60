using System;
using System.Linq;

using Nokia.CareSuite.Connectivity;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Custom Connectivity Filter.
    /// </summary>
    /// <remarks>
    /// This class modifies inheritted DefaultMerakConnectivityFilter and uses a white list of VID-PID combinations.
    /// Devices, that are not part of the white list, are not shown on the menu for service.
    /// </remarks>
    internal sealed class CustomMerakConnectivityFilter : IMerakConnectivityFilter
    {
        /// <summary>
        /// Every path goes to this filter first; this class only adds its own whitelist check to
        /// the paths the default filter keeps.
        /// </summary>
        private readonly IMerakConnectivityFilter defaultConnectivityFilter = new DefaultMerakConnectivityFilter();

        #region IMerakConnectivityFilter Members

        /// <summary>
        /// Checks if the device path belongs to known white list of VID-PID combinations.
        /// </summary>
        /// <param name="devicePath">Path of device to check.</param>
        /// <returns>True if the device path is to be filtered out, otherwise false.</returns>
        public bool PreFilterConnection( string devicePath )
        {
            // A path the default filter rejects stays rejected, so the whitelist can only hide
            // more devices and never brings back one already hidden.
            if (defaultConnectivityFilter.PreFilterConnection(devicePath))
            {
                return true;
            }

            string[] PermittedVidPidPrefixes = 
            {
                "USB#VID_0421&PID_0704#", // CU_FM1
                "USB#VID_0421&PID_0705#", // CU_FM3
                "USB#VID_0421&PID_0706#", // CU_FM5
                "USB#VID_0421&PID_0707#", // CU_FM1_2
                "USB#VID_0421&PID_0708#", // CU_FM3_2
                "USB#VID_0421&PID_0709#", // CU_FM5_2
                "USB#VID_0421&PID_0710#", // CU_FM1_3
                "USB#VID_05C6&PID_9008#", // QDLoader9008
                "USB#VID_05C6&PID_901B#", // QDLoader901B
                "USB#VID_05C6&PID_903A#"  // QDLoader903A
            };

            // The path is upper-cased so lowercase hex IDs still match, and Contains finds a
            // prefix anywhere in the path. Null or empty paths are always filtered out.
            return string.IsNullOrEmpty(devicePath) || !PermittedVidPidPrefixes.Any(f => devicePath.ToUpper().Contains(f));
        }
        #endregion
    }
}
