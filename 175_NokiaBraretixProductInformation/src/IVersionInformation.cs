/*
 * Declares the read-only version queries for a device. These cover software, modem and hardware
 * version strings, test server version records, and per-component hardware and firmware details,
 * plus one request that switches channel. Two queries have overloads. TestServerVersion can take a
 * ServerISIType to pick the test server, RF or baseband entity. DeviceComponentInfo accepts either
 * a plain int or an InfoComponentInfoTarget value. Component results come back as ComponentInfo,
 * which carries a response status. The full hardware list comes back as DeviceHwList entries,
 * which carry none.
 */
using System;
using System.Collections.Generic;

namespace Nokia.Braretix.Product.Information
{
    /// <summary>
    /// Inherits the initialize and release contracts, so every implementation of these queries also
    /// implements those members.
    /// </summary>
    public interface IVersionInformation : Nokia.Braretix.IInitializable, Nokia.Braretix.IReleasable
    {
        /// <summary>
        /// Read Hardware version NV 234 from Engineering mode variant 
        /// </summary>
        /// <returns>Returns HwVersion</returns>
        string GetHwVersion();


        /// <summary>
        /// Read Software version
        /// </summary>
        /// <returns>Returns SwVersion</returns>
        string GetSwVersion();

        /// <summary>
        /// Read Enhanced Software version
        /// </summary>
        /// <returns>Returns workaround code and Software version</returns>
        string GetEnoswVersion();


        /// <summary>
        /// Read Modem SW version
        /// </summary>
        /// <returns>Returns Modem SW version</returns>
        string GetModemSwVersion();

        /// <summary>
        /// Fetches the version, date of release and version id of the Test server
        /// </summary>
        /// <returns>Returns the version info of the Test server on the device</returns>
        ServerVersion TestServerVersion();

        /// <summary>
        /// Fetches the version, date of release and version id of the Test server
        /// </summary>
        /// <param name="type">The ISI type for which the info is required</param>
        /// <returns>Returns the version info of the Test server on the device</returns>
        ServerVersion TestServerVersion(ServerISIType type);

        /// <summary>
        /// Gets the HW Version and SW/FW version of HW components of the device
        /// </summary>
        /// <returns>Returns the info on the requested component on the device</returns>
        ComponentInfo DeviceComponentInfo(int component);


        /// <summary>
        /// Gets the HW Version and SW/FW version of individual HW components 
        /// </summary>
        /// <param name="component">Individual HW Component</param>
        /// <returns>Returns the info on an individual component on the device</returns>
        ComponentInfo DeviceComponentInfo(Nokia.RD.MessageAPI.PhoneInfo.Tables.InfoComponentInfoTarget component);

        /// <summary>
        /// Gets the HW version of the device
        /// </summary>
        /// <returns>Returns the HW version of the device</returns>
        List<DeviceHwList> DeviceHwInfoList();


        /// <summary>
        /// Performs the request to switch TO MIX channel
        /// </summary>
        /// <returns>IAPI result code.</returns>
        int ChangeChannelReq();
    }
}
