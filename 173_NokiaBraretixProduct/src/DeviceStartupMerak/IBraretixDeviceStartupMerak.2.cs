/*
 * Declares a service that waits for a device's connections to become ready, finds or lists
 * existing ones, releases them and reads PSN over a given connection type.
 */
using System;
using System.Collections.Generic;


namespace Nokia.Braretix.Product.DeviceStartupMerak
{
    public interface IBraretixDeviceStartupMerak : IInitializable, IReleasable
    {

        TimeSpan ConfigureTimeout { get; set; }

        TimeSpan ResponseTimeout { get; set; }

        DeviceConnections WaitDeviceReady(DeviceConnectionInfo deviceConnectionInfo, TimeSpan timeOut);

        DeviceConnections WaitDeviceReady(string portString, ConnectionIdEnum connectionType, TimeSpan timeOut);
        /// <summary>
        /// Adds two flags to the port-string overload.
        /// </summary>
        DeviceConnections WaitDeviceReady(string portString, ConnectionIdEnum connectionType, TimeSpan timeOut, bool waitReadyIndication, bool optimzeBootMgr);

        ConnectionInfo GetExistingConnection(string portString, ConnectionIdEnum connectionType);

        List<DeviceConnectionInfo> GetDeviceConnections();

        /// <summary>
        /// Passed by ref, so an implementation may reset the caller's variable.
        /// </summary>
        void ReleaseMerakConnection(ref DeviceConnections connections);

        string ReadPSN(DeviceConnections connections, ConnectionIdEnum connectionType);
        

    }
    
   
}
