using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.MerakAdaptation;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Braretix.Product.DeviceStartupMerak;
using Nokia.Marvin.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Nokia.Braretix.Product.DeviceStartup
{
    /// <summary>
    /// Merak is a new platform device detection solution
    /// </summary>
    public class BraretixDeviceStartupMerak : IBraretixDeviceStartupMerak
    {
        /// <summary>
        /// The one shared instance handed out by CreateInstance; set to null once the last
        /// reference is released so the next CreateInstance builds a fresh one.
        /// </summary>
        private static BraretixDeviceStartupMerak BraretixDeviceStartupInstances;
        /// <summary>
        /// Guards the shared instance and its reference count; CreateInstance and ReleaseInstance
        /// wait at most 5000 ms for it before throwing.
        /// </summary>
        private static readonly object BraretixDeviceStartupInstancesFlagLock;
        private bool released = false;
        private bool initialized = false;
        private MarvinTraceSource trace;
        private MerakClient MerakClient;

        /// <summary>
        /// Number of CreateInstance calls not yet matched by a Release; the shared instance is torn
        /// down only when this reaches zero.
        /// </summary>
        private int ReferenceCount 
        {
            get { return this.referenceCount; }
            set { this.referenceCount = value; }
        }

        private int referenceCount;

        /// <summary>
        /// Builds the shared instance eagerly, so the first CreateInstance only bumps the count
        /// from 0 to 1.
        /// </summary>
        static BraretixDeviceStartupMerak()
        {
            BraretixDeviceStartupInstancesFlagLock = new object();
            if (BraretixDeviceStartupInstances == null)
                BraretixDeviceStartupInstances = new BraretixDeviceStartupMerak();
        }


        /// <summary>
        /// Default of 5 seconds for both timeouts; ConfigureTimeout writes both fields,
        /// ResponseTimeout writes only the second.
        /// </summary>
        private TimeSpan myTimeout = new TimeSpan(0, 0, 5);
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);
        
        /// <summary>
        /// Constructs a new instance of the BraretixDeviceStartupMerak class.
        /// </summary>
        protected BraretixDeviceStartupMerak()
        {
            // The trace source is named after this type's namespace, so all instances trace under
            // the same name.
            MethodBase method = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(method.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} being initialized.", method.Name);
            this.trace.TraceVerbose("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // Logs the count the first CreateInstance will produce, e.g. 0 + 1 = 1.
            this.trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, this.ReferenceCount + 1);
        }


        /// <summary>
        /// Returns the shared instance and counts one more user; each call must be matched by one
        /// Release.
        /// </summary>
        public static IBraretixDeviceStartupMerak CreateInstance()
        {
            // Waits up to 5 seconds for the lock and throws rather than blocking forever when
            // another caller holds it.
            if (!Monitor.TryEnter(BraretixDeviceStartupInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            IBraretixDeviceStartupMerak braretixDeviceStartupMerak;
            try
            {
                if (BraretixDeviceStartupInstances == null)
                {
                    BraretixDeviceStartupInstances = new BraretixDeviceStartupMerak();
                }
                BraretixDeviceStartupInstances.ReferenceCount = BraretixDeviceStartupInstances.ReferenceCount + 1;
                braretixDeviceStartupMerak = BraretixDeviceStartupInstances;
            }
            finally
            {
                // Released in finally so a failing constructor cannot leave the lock held.
                Monitor.Exit(BraretixDeviceStartupInstancesFlagLock);
            }
            return braretixDeviceStartupMerak;
        }

        /// <summary>
        /// Creates the client once; later calls return without touching it, and calls after release
        /// throw ObjectDisposedException.
        /// </summary>
        public void Initialize()
        {
            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }
            lock (BraretixDeviceStartupInstancesFlagLock)
            {
                if (this.IsInitialized())
                {
                    // Initialization has been done and there is no need to do it again.
                    return;
                }
                this.MerakClient = new MerakClient();
                this.initialized = true;
            }
        }

        internal virtual bool IsReleased()
        {
            return this.released;
        }

        internal virtual bool IsInitialized()
        {
                return this.initialized;
         }

        /// <summary>
        /// Drops one reference first, and only the call that brings the count to zero closes the
        /// trace, releases the client and clears the shared instance.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            lock (BraretixDeviceStartupInstancesFlagLock)
            {
                if (this.IsReleased())
                {
                    return;
                }
                // Must come before the count check below, otherwise the count would never fall and the
                // instance would never be torn down.
                ReleaseInstance();
                if (this.trace != null)
                {
                    this.trace.TraceVerbose("{0} called, instance count:{1}", new object[]{
					MethodBase.GetCurrentMethod().Name,
					this.ReferenceCount});
                }
                // Other users still hold the instance, so the trace and client stay alive for them.
                if (this.ReferenceCount > 0)
                {
                    return;
                }
                if (releasing)
                {
                    trace.Close();
                    trace = null;
                    this.MerakClient.MerakClientRelease();
                    this.MerakClient = null;
                    this.released = true;
                    this.initialized = false;
                    // Cleared so the next CreateInstance builds a new instance instead of returning
                    // this released one.
                    BraretixDeviceStartupInstances = null;
                }
            }
        }

        /// <summary>
        /// Decrements under the shared lock; the count never goes below zero, so extra releases
        /// leave it at 0.
        /// </summary>
        private static void ReleaseInstance()
        {
            if (!Monitor.TryEnter(BraretixDeviceStartupInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            if (BraretixDeviceStartupInstances.ReferenceCount > 0)
            {
                BraretixDeviceStartupInstances.ReferenceCount = BraretixDeviceStartupInstances.ReferenceCount - 1;
            }
            Monitor.Exit(BraretixDeviceStartupInstancesFlagLock);
        }

        /// <summary>
        /// Releases resources owned by this instance.
        /// </summary>
        public void Release()
        {
            // A second Release after teardown returns quietly instead of throwing.
            if (this.IsReleased())
            {
                // Releasing has been done and there is no need to do it again.
                return;
            }
            else if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            this.trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
            this.Release(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets or sets the amount of time to wait for a reply from the UI, or less if 
        /// the device responds to probing earlier. The timeout starts when the device 
        /// is taken out of the charger in UI test phones. In other devices, the timeout 
        /// starts from when the method has been called.
        /// </summary>
        public TimeSpan ConfigureTimeout
        {
            get
            {
                this.trace.TraceVerbose("{0} get called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                this.trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                return this.myTimeout;
            }
            set
            {
                this.trace.TraceVerbose("{0} set called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                this.trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");

                // Zero is rejected as well as negative values, because the test is strictly
                // greater than zero.
                if (value > new TimeSpan(0, 0, 0))
                {
                    this.myTimeout = value;
                    this.myTimeSpan = value;
                    trace.TraceVerbose("Device Startup Timeout: " + myTimeout);
                    Console.WriteLine("Device Startup timeout: " + myTimeout);
                }
                else
                {
                    trace.TraceError("Device Startup: Configure timeout does not allow negative ConfigureTimeout: " + value);
                    throw new InvalidDataException("Device Startup: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }

        public System.TimeSpan ResponseTimeout
        {
            get
            {
                this.trace.TraceVerbose("{0} get called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("DeviceStartup timeout read: " + myTimeSpan);
                return this.myTimeSpan;
            }
            set
            {
                this.trace.TraceVerbose("{0} set called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

                // Only strictly positive spans are accepted; TimeSpan.Zero throws
                // InvalidDataException like a negative one.
                if (value > new TimeSpan(0, 0, 0))
                {
                    this.myTimeSpan = value;
                    Console.WriteLine("DeviceStartup timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("DeviceStartup: Configure timeout does not allow negative ResponseTimeout: " + value);
                    throw new InvalidDataException("DeviceStartup: Configure timeout does not allow negative ResponseTimeout.");
                }

            }
        }

        /// <summary>
        /// Starts prompting for the device to respond until a connection is established (inverter puts 
        /// a packet in BringUpPhone Server to send) or a sufficient amount of time has passed without 
        /// our listening to the server.
        /// </summary>
        /// <param name="deviceConnectionInfo">This class contains all the possible UI connections and the uscm port.</param>
        /// <param name="timeOut">The amount of time to wait for a reply from the UI, or less if the device responds to probing earlier. The timeout starts when the device is taken out of the charger in UI test phones. In other devices, the timeout starts from when the method has been called.</param>
        /// <returns>The connections of the device.</returns>
        public DeviceConnections WaitDeviceReady(DeviceConnectionInfo deviceConnectionInfo, System.TimeSpan timeOut)
        {
            // The port string of the passed DeviceConnectionInfo selects the device to wait for;
            // its ISI connection is opened for the result.
            string myPortstring = deviceConnectionInfo.PortString;
            return WaitDeviceReady(myPortstring, ConnectionIdEnum.ISI, timeOut, true, true);
        }

        public DeviceConnections WaitDeviceReady(string portString, ConnectionIdEnum connectionType, System.TimeSpan timeOut)
        {
           // The connectionType argument is passed on; UNKNOWN lets any connection type count
           // as a match.
           return WaitDeviceReady( portString,  connectionType,  timeOut, true, true);
        }

        /// <summary>
        /// Starts prompting for the device to respond until a connection is established (inverter puts 
        /// a packet in BringUpPhone Server to send) or a sufficient amount of time has passed without 
        /// our listening to the server.
        /// </summary>
        /// <param name="portString">The port string of the device.</param>
        /// <param name="timeOut">The amount of time to wait for a reply from the UI, or less if the device responds to probing earlier. The timeout starts when the device is taken out of the charger in UI test phones. In other devices, the timeout starts from when the method has been called.</param>
        /// <param name="waitReadyIndication">Default: OPERATION_MODE_IND, if true will wait for ISI Message wih: MTC_ReadyState: MTC_BOOTED.</param>
        /// <returns>The connections of the device.</returns>
        public DeviceConnections WaitDeviceReady(string portString, ConnectionIdEnum connectionType, System.TimeSpan timeOut, bool waitReadyIndication, bool optimzeBootMgr)
        {
            // Checked before IsReleased; after teardown initialized is false, so a released
            // instance reports "Not initialized."
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }


            trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
            bool deviceFound = false;
            bool connectionFound = false;
            bool hasIndicationWait = false;
            string Mes;

            DateTime PhaseOne = System.DateTime.Now;
            DateTime PhaseFour = System.DateTime.Now;
            DeviceConnections legacyDeviceConnections = new DeviceConnections();
            trace.TraceVerbose("GetExistingConnections");
            // With a port string only that device's interfaces are listed; otherwise every present
            // device interface is listed.
            ConnectionInfo[] connectionInfos = portString != string.Empty ? MerakClient.GetExistingConnections(portString) : MerakClient.GetExistingConnections();
            Console.WriteLine("connectionInfos count:" + connectionInfos.Length);

            // A non-empty portString means wait for that device; an empty one only wraps the
            // existing ISI connections without waiting.
            if (portString != string.Empty)
            {
                foreach (var connectionInfo in connectionInfos)
                {
                    //DEVICE HAS A CONNECTION YET
                    connectionFound = true;
                    Mes = string.Format("WaitDeviceReady: portstring:{0}, Device has connections", portString);
                    HelperFunctions.AppendTraceText(Mes);

                    if (connectionType == ConnectionIdEnum.UNKNOWN || connectionInfo.ConnectionType == connectionType)
                    {
                        deviceFound = true;
                        Mes = string.Format("WaitDeviceReady: Expected connection found" + connectionType);
                        HelperFunctions.AppendTraceText(Mes);
                        break;
                    }
                }

                // Reached only when no interface of the device is present; then a presence event is
                // awaited for up to timeOut.
                if (!connectionFound)
                {
                    if (waitReadyIndication)
                    {
                        hasIndicationWait = true;
                    }
                    //No a device connections yet
                    this.MerakClient.RegisterToProductPresences();
                    Mes = string.Format("WaitDeviceReady: portstring:{0}, Device has no connections, waiting...", portString);
                    HelperFunctions.AppendTraceText(Mes);

                    // Blocks until the client's semaphore is signalled or timeOut passes; returns
                    // false on timeout.
                    deviceFound = MerakClient.eventWait(portString, connectionType, timeOut, optimzeBootMgr);
                    this.MerakClient.UnRegisterFromProductPresences();

                    // Phase one time is measured from the end of the wait, not from the start of
                    // the call.
                    PhaseOne = System.DateTime.Now;
                    connectionInfos = null;
                    
                    if (deviceFound)
                    {
                        Mes = string.Format("WaitDeviceReady: portstring:{0}, Device has connections", portString);
                        HelperFunctions.AppendTraceText(Mes);
                        connectionInfos = MerakClient.GetExistingConnections(portString);
                    }

                    if (connectionInfos != null)
                    {
                        foreach (var connectionInfo in connectionInfos)
                        {
                            deviceFound = false;
                            if (connectionType == ConnectionIdEnum.UNKNOWN || connectionInfo.ConnectionType == connectionType)
                            {
                                deviceFound = true;
                                double myTest = HelperFunctions.GetTimeSpan(PhaseOne);
                                Mes = String.Format("WaitDeviceReady: DeviceStartup phase1 (connection found) time:{0}ms", myTest);
                                HelperFunctions.AppendTraceText(Mes);
                            }
                        }

                    }
                    //Update the status of device
                    deviceFound = false;
                    connectionInfos = MerakClient.GetExistingConnections(portString);
                    foreach (var myPortConnectionInfo in connectionInfos)
                    {
                        if (connectionType == ConnectionIdEnum.UNKNOWN || myPortConnectionInfo.ConnectionType == connectionType)
                        {
                            deviceFound = true;
                        }
                    }
                }

                // portString is copied to the result only when a matching connection exists;
                // otherwise the result keeps an empty port string.
                if (deviceFound && connectionInfos.Length > 0)
                {
                    Mes = string.Format("WaitDeviceReady: Device connections found, count:{0}.", connectionInfos.Length);
                    this.trace.TraceVerbose(Mes);
                    HelperFunctions.AppendTraceText(Mes);
                    legacyDeviceConnections.portString = portString;
                }
                if (connectionType == ConnectionIdEnum.ISI)
                {
                    Mes = string.Format("WaitDeviceReady: ISI connection: Wait TestServer indications");
                    this.trace.TraceVerbose(Mes);
                    HelperFunctions.AppendTraceText(Mes);
                    // The ISI connection is opened from the first ISI interface of the device.
                    foreach (var connectionInfo in connectionInfos)
                    {
                        if (legacyDeviceConnections.BraretixIsiConnection == null && connectionInfo.ConnectionType == ConnectionIdEnum.ISI)
                        {
                            legacyDeviceConnections.BraretixIsiConnection = MerakClient.CreateMerakConnection(connectionInfo.PortString);
                        }
                    }
                    if (legacyDeviceConnections.BraretixIsiConnection != null)
                    {
                        if (legacyDeviceConnections.BraretixIsiConnection != null)
                        {
                            IBraretixMerakConnection myBraretixMerak = (legacyDeviceConnections.BraretixIsiConnection as IBraretixMerakConnection);


                            IBraretixIsiMessaging braretixIsiMessaging = BraretixIsiMessaging.CreateInstance(legacyDeviceConnections.BraretixIsiConnection);
                            braretixIsiMessaging.Initialize();
                            try
                            {

                                double myTest = HelperFunctions.GetTimeSpan(PhaseFour);
                                Mes = String.Format("DeviceStartup phase4 start (MTC ready indication, MMOS ready) time: {0}ms  spent waiting indication", myTest);
                                this.trace.TraceVerbose(Mes);
                                HelperFunctions.AppendTraceText(Mes);


                                myTest = HelperFunctions.GetTimeSpan(PhaseOne);
                                Mes = String.Format("DeviceStartup phase4, full boot time: (from flash mode to test server ready) time: {0}ms", myTest);
                                this.trace.TraceVerbose(Mes);
                                HelperFunctions.AppendTraceText(Mes);

                            }
                            catch (Exception)
                            {
                                Mes = String.Format("Indication wait Timeout Occured, no problems :-)");
                                this.trace.TraceVerbose(Mes);
                                HelperFunctions.AppendTraceText(Mes);
                            }

                            // Outside the try, so the messaging instance is released even when the
                            // timing block throws.
                            braretixIsiMessaging.Release();
                        }

                    }
                }
            }
            else
            {
                // With no port string, only the first ISI interface found is opened; later ISI
                // entries are skipped by the null check.
                foreach (var connectionInfo in connectionInfos)
                {
                    //DEVICE HAS A CONNECTION YET
                    if (legacyDeviceConnections.BraretixIsiConnection == null && connectionInfo.ConnectionType == ConnectionIdEnum.ISI)
                    {
                        legacyDeviceConnections.BraretixIsiConnection = MerakClient.CreateMerakConnection(connectionInfo.PortString);
                    }
                }
            }
            return legacyDeviceConnections;
        }

        /// <summary>
        /// Not implemented yet.
        /// </summary>
        /// <param name="JsonConnection"></param>
        /// <param name="timeOut"></param>
        public void PowerOffDevice(IBraretixConnection JsonConnection, System.TimeSpan timeOut)
        {
            throw new Exception("NOT IMPELEMENTED YET");
        }

        /// <summary>
        /// Releases only the ISI connection; a null connections argument does nothing.
        /// </summary>
        public void ReleaseMerakConnection(ref DeviceConnections connections)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }


            if (connections != null)
            {
                // The cast throws InvalidCastException if BraretixIsiConnection is set but is not an
                // IBraretixMerakConnection; a null value is passed on and ignored.
                MerakClient.ReleaseMerakConnection((IBraretixMerakConnection)connections.BraretixIsiConnection);
            }            
        }

        public string ReadPSN(DeviceConnections connections, ConnectionIdEnum connectionType)
        {
            throw new Exception("NOT IMPELEMENTED YET");
        }

        public ConnectionInfo GetExistingConnection(string portString, ConnectionIdEnum connectionType)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            return this.MerakClient.GetExistingConnection(portString, connectionType);
        }

        /// <summary>
        /// Groups interface connections by device, taking the port string minus its last characters
        /// as the device key.
        /// </summary>
        public List<DeviceConnectionInfo> GetDeviceConnections()
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }
            List<DeviceConnectionInfo> mylist = new List<DeviceConnectionInfo>();
            var connectionInfo = MerakClient.GetExistingConnections();

            foreach (ConnectionInfo c in connectionInfo)
            {
                if (mylist.Count == 0)
                {
                    DeviceConnectionInfo rInfo = new DeviceConnectionInfo();
                    // The key drops the last two characters, e.g. "ABC#12" becomes "ABC#"; a port
                    // string shorter than 2 characters throws.
                    rInfo.PortString = c.PortString.Substring(0, c.PortString.Length - 2);
                    rInfo.ConnectionList.Add(c);
                    mylist.Add(rInfo);
                }
                else
                {
                    DeviceConnectionInfo matchInfo = mylist.Find(delegate(DeviceConnectionInfo rInfo)
                    {
                        var portstring = c.PortString.Substring(0, c.PortString.Length - 2);
                        // A match is an equality test against the stored key.
                        return rInfo.PortString == portstring;
                    });
                    if (matchInfo != null)
                    {
                        matchInfo.ConnectionList.Add(c);
                    }
                    else
                    {
                        matchInfo = new DeviceConnectionInfo();
                        // New groups after the first drop two characters, as for the first group
                        // and for matching.
                        matchInfo.PortString = c.PortString.Substring(0, c.PortString.Length - 2);
                        matchInfo.ConnectionList.Add(c);
                        mylist.Add(matchInfo);
                    }
                }

            }
            return mylist;
        }
    }
}
