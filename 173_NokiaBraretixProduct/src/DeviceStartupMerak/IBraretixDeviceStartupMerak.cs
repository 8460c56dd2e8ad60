using System;
using System.Collections.Generic;
using System.Linq;


namespace Nokia.Braretix.Product.DeviceStartupMerak
{
    /// <summary>
    /// Lifetime follows IInitializable and IReleasable: Initialize before use, and one Release for
    /// each CreateInstance.
    /// </summary>
    public interface IBraretixDeviceStartupMerak : Marvin.IInitializable, Marvin.IReleasable
    {
        /// <summary>
        /// Must be strictly positive; zero and negative values throw InvalidDataException.
        /// </summary>
        TimeSpan ResponseTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Configure the amount of time to wait for a reply from the UI device, or less if 
        /// the device responds to probing earlier. The timeout starts when the device 
        /// is taken out of the charger in UI test phones. In other devices, the 
        /// timeout starts from when the method has been called.
        /// </summary>
        [Obsolete("ConfigureTimeout is deprecated, please use the ResponseTimeout property instead, which is TimeSpan type")]
        TimeSpan ConfigureTimeout
        {
            get;
            set;
        }

        /// <summary>
        /// Waits for a device and returns its connection handles; the caller releases them through
        /// ReleaseMerakConnection.
        /// </summary>
        DeviceConnections WaitDeviceReady(DeviceConnectionInfo deviceConnectionInfo, System.TimeSpan timeOut);


        DeviceConnections WaitDeviceReady(string portString, ConnectionIdEnum connectionType, System.TimeSpan timeOut);
        /// <summary>
        /// Starts prompting for the device to respond until a connection is established (inverter puts 
        /// a packet in BringUpPhone Server to send) or a sufficient amount of time has passed without 
        /// our listening to the server.
        /// </summary>
        DeviceConnections WaitDeviceReady(string portString, ConnectionIdEnum connectionType, System.TimeSpan timeOut, bool waitReadyIndication, bool optimzeBootMgr);

        void PowerOffDevice(Connectivity.IBraretixConnection JsonConnection, System.TimeSpan timeOut);

        void ReleaseMerakConnection(ref DeviceConnections connections);

        ConnectionInfo GetExistingConnection(string portString, ConnectionIdEnum connectionType);

        string ReadPSN(DeviceConnections connections, ConnectionIdEnum connectionType);

        List<DeviceConnectionInfo> GetDeviceConnections();
    }
}
