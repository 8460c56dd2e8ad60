/*
 * Wraps Merak device detection: it lists present device interfaces of two interface classes as
 * ConnectionInfo records, narrows them by port-string prefix, and opens and releases Merak
 * connections. For waits, a caller registers a presence handler, calls eventWait, which stores the
 * port, type and port-id target and blocks on a single-slot semaphore until it is signalled or the
 * timeout passes, then unregisters. The watcher, semaphore and wait fields are state shared across
 * those calls. MerakClientRelease disposes the semaphore, so no wait may follow it.
 */
using Nokia.Merak;
using Nokia.Merak.DeviceDetection;
using Nokia.Merak.DeviceInformation;
using Nokia.Merak.Primitives;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.MerakAdaptation;
using Nokia.Braretix.Product.DeviceStartupMerak;

namespace Nokia.Braretix.Product.DeviceStartup
{
    internal class MerakClient
    {
        /// <summary>
        /// Starts at count 0 with a maximum of 1, so WaitOne blocks until a Release; a second
        /// Release before a wait would throw SemaphoreFullException.
        /// </summary>
        private Semaphore eventWaitSemaphore;
        private Nokia.Merak.DeviceDetection.DeviceWatcher deviceWatcher;
        private Nokia.Merak.DeviceDetection.PortChecker portChecker;
        /// <summary>
        /// Handed to DeviceInfoSet as its filter; the constructor sets it to accept every
        /// identifier.
        /// </summary>
        private Expression<Func<DeviceIdentifier, bool>> compileFilter;
        /// <summary>
        /// Stays -2 until eventWait sets it to -1 or 65535 according to its optimizeBoot argument.
        /// </summary>
        int connectionPortIdWait = -2;
        string portStringWait = string.Empty;
        ConnectionIdEnum connectionTypeWait = ConnectionIdEnum.ILLEGAL;
        /// <summary>
        /// Counts eventWait calls; it is only written to the console.
        /// </summary>
        int indicationCount = 0;
        /// <summary>
        /// Keeps the subscribed delegate so the same instance can be removed; null means nothing is
        /// subscribed.
        /// </summary>
        EventHandler<DeviceChangedEventArgs> presenceHandler;
        /// <summary>
        /// These two interface class identifiers are mapped to DeviceType.DeviceInterface when
        /// present devices are enumerated.
        /// </summary>
        readonly string deviceIfGuid1 = "7eaff726-34cc-4204-b09d-f95471b873cf";
        readonly string deviceIfGuid2 = "25349cf2-b61f-479e-bafe-3a73217449d7";

        public MerakClient()
        {
            Console.WriteLine("Merak client created");
            deviceWatcher = new DeviceWatcher();
            compileFilter = id => true;
            this.eventWaitSemaphore = new Semaphore(0, 1);
        }

        /// <summary>
        /// Repeated calls while registered return early, so the handler is never subscribed twice;
        /// with no watcher nothing happens. The handler only logs the path, action and type.
        /// </summary>
        public void RegisterToProductPresences()
        {
            if (deviceWatcher != null)
            {
                if (presenceHandler != null)
                {
                    return;
                }
                presenceHandler = (s, e) =>
                {
                    Console.WriteLine("Device changed: {0}, \n\tAction={1}, \n\tType={2}", e.Path, e.Action, e.DeviceType);
                };
                deviceWatcher.DeviceChanged += presenceHandler;
            }
        }

        /// <summary>
        /// presenceHandler is cleared even when the watcher is gone, so a later registration
        /// subscribes afresh.
        /// </summary>
        public void UnRegisterFromProductPresences()
        {
            // The same delegate that was added at registration is removed.
            if (deviceWatcher != null && presenceHandler != null)
            {
                deviceWatcher.DeviceChanged -= presenceHandler;
            }
            presenceHandler = null;
            Console.WriteLine("Device state change unregistered.");
        }
        /// <summary>
        /// It will find ISI connection of a one device
        /// </summary>
        /// <returns></returns>
        public ConnectionInfo[] GetExistingConnections()
        {

            // Only entries reported as DeviceInterface become records. Each is typed ISI whichever
            // class matched, with the device path as PortString and its status and bus-reported
            // description.
            try
            {
                List<ConnectionInfo> merakConnections = new List<ConnectionInfo>();
                DeviceInfoSet deviceSet = new DeviceInfoSet();
                Dictionary<Guid, DeviceType> dic = new Dictionary<Guid, DeviceType>();
                dic.Add(new Guid(deviceIfGuid1), DeviceType.DeviceInterface);
                dic.Add(new Guid(deviceIfGuid2), DeviceType.DeviceInterface);
                deviceSet.DeviceTypeMap = deviceSet.DeviceTypeMap.SetMappings(dic);
                deviceSet.Filter = compileFilter;

                foreach (DeviceInfo presentDevice in deviceSet.EnumeratePresentDevices())
                {

                    if (presentDevice.DeviceType == DeviceType.DeviceInterface)
                    {

                        var myMdaConnection = new ConnectionInfo();
                        Console.WriteLine("Path={0}", presentDevice.Path);
                        myMdaConnection.PortString = presentDevice.Path;

                        Console.WriteLine("\tPresent={0}", presentDevice.ReadStatus());
                        myMdaConnection.ConnectionStatus = presentDevice.ReadStatus();

                        string guid = presentDevice.ReadMatchingDeviceId();
                        myMdaConnection.ConnectionType = ConnectionIdEnum.ISI;
                        myMdaConnection.DeviceDescription = presentDevice.ReadBusReportedDeviceDescription();

                        merakConnections.Add(myMdaConnection);
                    }

                }

                // The result is a fresh array of new ConnectionInfo copies; it is empty, not null,
                // when no interface is present.
                var connections = new ConnectionInfo[merakConnections.Count];
                for (int i = 0; i < merakConnections.Count; i++)
                {
                    connections[i] = new ConnectionInfo();
                    connections[i].PortString = merakConnections[i].PortString;
                    connections[i].ConnectionStatus = merakConnections[i].ConnectionStatus;
                    connections[i].ConnectionType = merakConnections[i].ConnectionType;
                    connections[i].DeviceDescription = merakConnections[i].DeviceDescription;
                }

                return connections;
            }
            catch (Exception e)
            {
                // Any failure is rethrown as ArgumentException carrying only the original message,
                // appended straight after the prefix; the original exception is not attached as
                // inner.
                throw new ArgumentException("Connection reading failed" + e.Message);
            }
        }
        /// <summary>
        /// It will find all the connections to a device having connection type: ISI, MMOSDBG, CHI, PNP...
        /// 
        /// </summary>
        /// <param name="portString">Find connections for a device with this port string</param>
        /// <returns></returns>
        public ConnectionInfo[] GetExistingConnections(string portString)
        {
            // The device's interfaces are those whose path starts with its port string.
            return Array.FindAll(GetExistingConnections(), c => c.PortString.StartsWith(portString, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Every call throws, so callers never get a value from here.
        /// </summary>
        public ConnectionInfo GetExistingConnection(string portString, ConnectionIdEnum connectionType)
        {
          
            throw new Exception("GetExistingConnections(ConnectionInfo) NOT YET IMPLEMENTED ");
        }

        public bool WaitConnectionDown(Nokia.Braretix.Connectivity.IBraretixConnection JsonConnection, System.TimeSpan timeSpan)
        {
            throw new Exception(" bool WaitConnectionDown NOT YET IMPLEMENTED ");
        }


        /// <summary>
        /// The connection is initialized before it is returned; the cast throws
        /// InvalidCastException if the instance does not implement IBraretixConnection. Release it
        /// through ReleaseMerakConnection.
        /// </summary>
        public Connectivity.IBraretixConnection CreateMerakConnection(string portString)
        {

            IBraretixMerakConnection myMerakConnection = BraretixMerakConnection.CreateInstance(portString);
            myMerakConnection.Initialize();

            return (Connectivity.IBraretixConnection)myMerakConnection;
        }

        /// <summary>
        /// Records the wait target, then blocks the calling thread; the result is true only if the
        /// semaphore was signalled within timeOut. For example, a 5 s timeout with no signal
        /// returns false after about 5 s. A negative timeout other than -1 ms makes WaitOne throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public bool eventWait(string portString, ConnectionIdEnum connectionType, TimeSpan timeOut, bool optimizeBoot)
        {
            this.indicationCount++;
            this.portStringWait = portString;
            if (optimizeBoot)
            {
                connectionPortIdWait = -1;
            }
            else
            {
                connectionPortIdWait = 65535;
            }
            this.connectionTypeWait = connectionType;
            Console.WriteLine("eventWait: indicationCount:" + indicationCount);
            bool isSucceeded = eventWaitSemaphore.WaitOne(timeOut);

            return isSucceeded;
        }

        /// <summary>
        /// A null connection is ignored, so a result with no opened connection can be passed
        /// straight in.
        /// </summary>
        public void ReleaseMerakConnection(IBraretixMerakConnection chiMerakConnection)
        {
            if (chiMerakConnection != null)
            {
                chiMerakConnection.Release();
            }
        }


        /// <summary>
        /// After this, registration calls skip the watcher and eventWait throws
        /// ObjectDisposedException. GetExistingConnections still works because it uses neither
        /// field.
        /// </summary>
        public void MerakClientRelease()
        {

            eventWaitSemaphore.Dispose();
            deviceWatcher = null;
            return;
        }
    }

}
