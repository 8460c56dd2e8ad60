using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;

using Nokia.Fuse.Messages;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Marvin.Utilities;

namespace Nokia.Braretix.Product.Connections
{
    /// <summary>
    /// Wrapper class for the MessageAPI.SosTestResource. Make the asynch operations back to synch operations
    /// with same principles as in Windows Marvin wrappers. Please pass MessageAPI.SosTestResource connection as parameter
    /// when this wrapper class is init. 
    /// </summary>
    public class BraretixConnections : IBraretixConnections, IInitializable, IReleasable
    {
        private static readonly Dictionary<string, BraretixConnections> BraretixConnectionsInstances = new Dictionary<string, BraretixConnections>();
        private static readonly object BraretixConnectionsInstancesFlagLock = new object();

        private readonly IBraretixConnection BraretixConn;
        private IBraretixIsiMessaging iBraretixMessaging = null;
        private bool released = false;
        private bool initialized = false;
        private string connectionId = null;
        private MarvinTraceSource trace = null;
        private int _referenceCount = 0;
        /// <summary>
        /// The timeout in 100 ns ticks: 50,000,000 ticks * 100 ns = 5 s. ConfigureTimeout keeps
        /// this value in step with myTimeSpan.
        /// </summary>
        private long myTimeout = 50000000; // default is 5 sec (50000000 * 100ns = 5 sec!)
        /// <summary>
        /// Every SendAndReceive call waits this long; ConfigureTimeout and ResponseTimeout both
        /// overwrite it.
        /// </summary>
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5); // default is 5 sec


        /// <summary>
        /// Gets the braretix connection containing low-level information about the connection.
        /// This information is usually used when an instance of this class is created.
        /// Since an instance of this class can be instantiated multiple times, this
        /// information may vary over time.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            get { return BraretixConn; }
        }

        protected BraretixConnections(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            connectionId = BraretixConnection.GetConnectionId();
            BraretixConn = BraretixConnection;

            // Configure trace.
            MethodBase currentMethod = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", currentMethod.Name);
            trace.TraceVerbose("Version of {0}.dll is {1}.",
                Assembly.GetExecutingAssembly().GetName().Name,
                Assembly.GetExecutingAssembly().GetName().Version.ToString());
            trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, ReferenceCount + 1);

            // Done.
        }

        private int ReferenceCount
        {
            get { return _referenceCount; }
            set { _referenceCount = value; }
        }

        /// <summary>
        /// Creates an instance of this class object. Call this to ensure that only one instance of this class
        /// for one Braretix connection object exists. This also makes this thread-safe class also reentrant by protecting its variables
        /// with a lock(critical section). If a time-out has occured, the callee can retry calling.
        /// </summary>
        /// <param name="BraretixConnection"></param>
        /// <returns></returns>
        /// <exception cref="SimultaneousResourceHandlingException">When time-out occurs.</exception>
        public static IBraretixConnections CreateInstance(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            if (!Monitor.TryEnter(BraretixConnectionsInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // The connection id is the key: repeated calls for the same connection return one
                // shared instance, and only the first call runs the constructor.
                if (!BraretixConnectionsInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                {
                    BraretixConnectionsInstances[BraretixConnection.GetConnectionId()] = new BraretixConnections(BraretixConnection);
                }

                // Every successful call adds one reference, also the call that created the
                // instance, so each CreateInstance must be matched by one Release.
                BraretixConnectionsInstances[BraretixConnection.GetConnectionId()].ReferenceCount++;
                return (BraretixConnectionsInstances[BraretixConnection.GetConnectionId()]);
            }
            finally
            {
                Monitor.Exit(BraretixConnectionsInstancesFlagLock);
            }
        }

        internal virtual void InitializeMessaging(IBraretixIsiMessaging chiMessaging)
        {
            // An existing messaging object is kept, so a second call never replaces or re-creates
            // it.
            if (iBraretixMessaging == null)
            {
                // A messaging object passed in is used as is and Initialize is not called on it,
                // so the caller must pass one that is ready to use.
                if (chiMessaging != null)
                {
                    iBraretixMessaging = chiMessaging;
                }
                else
                {
                    IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    if (messaging == null)
                    {
                        Console.WriteLine("BraretixConnection exception!");
                        throw new WrongConnectionTypeException();
                    }
                    messaging.Initialize();
                    iBraretixMessaging = messaging;
                }
            }
        }

        /// <summary>
        /// Throws once the instance is released; a second call on a live instance does nothing and
        /// returns.
        /// </summary>
        public void Initialize()
        {
            if (released)
            {
                throw new ObjectDisposedException(ToString());
            }

            if (initialized)
            {
                //Initialize can only be caled once, ignore subsequent calls.
                return;
            }

            InitializeMessaging(null);

            // Done.
            initialized = true;
        }

        internal virtual bool IsReleased()
        {
            return released;
        }

        internal virtual bool IsInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// Ends early when already released, so a second call does nothing. With releasing false,
        /// only the reference is given back and nothing is torn down.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            if (IsReleased())
            {
                return;
            }

            // Release single instance: may or may not be released based upon how many connections
            // exist. This was decided not to be an issue as specs implied that the caller decides
            // what to release and when as it owns the connection.
            int remaining = ReleaseInstance(connectionId);

            // Trace.
            if (trace != null)
            {
                trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, remaining);
            }

            // Other holders of the shared instance still hold references, so the trace, the
            // messaging and the flags stay in place until the last one releases.
            if (remaining > 0)
            {
                // We can only go as far as the single instance can go.
                return;
            }

            if (releasing)
            {
                // Release managed components.
                trace.Close();

                released = true;
                initialized = false;

                // The id is cleared after the registry entry is removed, so a later call cannot
                // remove a new instance stored under the same id.
                connectionId = String.Empty;

                // Messaging is released only here, after the last reference is gone, and only when
                // called with releasing set to true.
                iBraretixMessaging.Release();
                iBraretixMessaging = null;
            }
        }

        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            if (!Monitor.TryEnter(BraretixConnectionsInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // An id that is not in the registry is ignored, so extra releases for an already
                // removed id change nothing.
                if (BraretixConnectionsInstances.ContainsKey(connectionId))
                {
                    BraretixConnections braretixConnections = BraretixConnectionsInstances[connectionId];
                    braretixConnections.ReferenceCount--;

                    // The entry is removed when the count reaches zero; a later CreateInstance for
                    // the same id then builds a new instance.
                    if (braretixConnections.ReferenceCount <= 0)
                    {
                        BraretixConnectionsInstances.Remove(connectionId);
                    }
                }
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixConnectionsInstancesFlagLock);
            }
        }



        /// <summary>
        /// Tells if TestServerVersion is same or newer than the versions defined in parameter.
        /// </summary>
        /// <param name="VersionZ">Highest version number</param>
        /// <param name="VersionY">Middle version number</param>
        /// <param name="VersionX">Lowest version number</param>
        /// <returns>true = same or newer than the parameters defined here!</returns>
        private bool TestServerVersionThisOrNewerThan(ushort VersionZ, ushort VersionY, ushort VersionX)
        {
            bool sameOrNewer = false;
            bool zAtLeast = false;
            bool yAtLeast = false;
            bool xAtLeast = false;
            IsiMessage SendMsg = new IsiMessage();

            SendMsg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            SendMsg.MessageId = 0xF0;

            //Size
            SendMsg += 0x02;
            //SubblockCount
            SendMsg += 0x00;

            IsiMessage returnMsg;
            try
            {
                returnMsg = iBraretixMessaging.SendAndReceive(SendMsg, myTimeSpan);
            }
            catch (Exception e)
            {
                // Any exception from the messaging layer becomes a TimeoutException, and the
                // original message is copied into its text.
                string mess = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                throw new TimeoutException(mess);
            }

            // The version reply is itself a common message (COMM_SERVER_VERSION_GET_RESP), so any
            // other reply means no version was returned and is treated as invalid data.
            if (false == HelperFunctions.IsThisCommonMsg(returnMsg))
            {
                trace.TraceError("Version did not received!");
                throw new InvalidDataException("Device returned invalid response.");
            }
            // Message idx 1       : Subblock count (should be 1)
            // Message idx 2       : TS_SERVER_VERSION_Z_SUBBLOCK
            // Message idx 2-4     : subblock id (3bytes)
            // Message idx 5       : data
            int count = 1;
            UInt16 responseZ = returnMsg.IsiData[count];
            if (responseZ >= VersionZ) zAtLeast = true;

            count++;
            UInt16 responseY = returnMsg.IsiData[count];
            if (responseY >= VersionY) yAtLeast = true;

            count++;
            UInt16 responseX = returnMsg.IsiData[count];
            if (responseX >= VersionX) xAtLeast = true;
            string dversion = "Device TestServer Version: " + responseZ + "." + responseY + "." + responseX;
            string mversion = "Requir TestServer Version: " + VersionZ + "." + VersionY + "." + VersionX;
            Console.WriteLine(dversion);
            trace.TraceVerbose(dversion);
            Console.WriteLine(mversion);
            trace.TraceVerbose(mversion);

            // The parts are checked in order of significance. Example: device 2.0.0
            // against 1.2.25 gives true, because 2 > 1.
            sameOrNewer = (responseZ > VersionZ) || (zAtLeast && ((responseY > VersionY) || (yAtLeast && xAtLeast)));
            trace.TraceVerbose("Version query: " + sameOrNewer);
            return sameOrNewer;
        }




        #region IBraretixProductMaster Members (are just IBraretixProduct's )

        /// <summary>
        /// Releases the instance by disposing of the objects using this instance.
        /// </summary>
        /// <exception cref="BraretixProductInvokeException">Raised when the method
        /// could not be invoked for any reason.</exception>
        public void Release()
        {
            //If already released, state is already cleared in memory. => done.
            if (IsReleased())
            {
                return;
            }
            // Release before Initialize throws, and in that case the reference count is left
            // unchanged.
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
            Release(true);

            GC.SuppressFinalize(this); //no finalizer, don't need to call this.
        }
        #endregion



        /// <summary>
        /// Set service Response timeout in milliseconds, form 1 to any positive value (0 = any default values will be used; c&amp;p values)
        /// </summary>
        public Int64 ConfigureTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Ticks to milliseconds: 50,000,000 / 10,000 = 5000 ms.
                return (myTimeout / 10000);
            }

            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected along with negative values, although the message only mentions
                // negative ones.
                if (value > 0)
                {
                    trace.TraceVerbose("Charging ConfigureTimeout: " + value);
                    // Milliseconds to ticks: 2000 ms * 10,000 = 20,000,000 ticks, which is 2 s. A
                    // very large value can overflow the multiplication.
                    myTimeout = value * 10000; //* 100ns 
                    myTimeSpan = new TimeSpan(myTimeout);
                    Console.WriteLine("Connections timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Connections ResponseTimeout was negative, => Not allowed: " + value);
                    throw new System.IO.InvalidDataException("Connections: ResponseTimeout does not allow negative ConfigureTimeout.");
                }
            }

        }



        /// <summary>
        /// Set service Response timeout in TimeSpan for the service requests. Negative values will produce InvalidDataException.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("Connections timeout value read: " + myTimeSpan);
                return myTimeSpan;
            }

            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                // Only a duration above zero is accepted. This setter also updates myTimeout,
                // so ConfigureTimeout reads back the same value.
                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    myTimeout = myTimeSpan.Ticks;
                    Console.WriteLine("Connections timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Connections: Configure timeout does not allow negative ResponseTimeout: " + value);
                    throw new System.IO.InvalidDataException("Connections: Configure timeout does not allow negative ResponseTimeout.");
                }
            }

        }


        /// <summary>
        /// Gets the hot swap status reading.
        /// </summary>
        /// <param name="cardnumber">Select the card number to read the hotswap</param>
        /// <returns>Card hot swap value. 1= on, 0 = off, 255 = not valid reading</returns>
        public int MemoryCardStatus(int cardnumber)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage SendMsg = new IsiMessage();
            SendMsg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            SendMsg.MessageId = 0x4A;

            //Size
            SendMsg += (byte)cardnumber;
            //SubblockCount
            SendMsg += 0x00;
            trace.TraceVerbose("Card number under test: " + cardnumber);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(SendMsg, true));
            //Send and wait for response.
            IsiMessage returnMsg = null;
            try
            {
                returnMsg = iBraretixMessaging.SendAndReceive(SendMsg, myTimeSpan);
            }
            catch (Exception e)
            {
                string mess = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(mess);
                throw new TimeoutException(mess);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(returnMsg, false));
            // A common reply means the service was refused: it either asks for authentication
            // first or is not supported by the device. Both cases throw.
            if (true == HelperFunctions.IsThisCommonMsg(returnMsg))
            {
                if (true == HelperFunctions.IsThisCommonAuthMsg(returnMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
            int datasizecount = 0;

            int devstatus = returnMsg.IsiData[datasizecount];
            trace.TraceVerbose("Response status: " + devstatus);
            Console.WriteLine("Response status: " + devstatus);
            datasizecount++;

            // Status 0 means the next data byte is the card value. Any other status returns 255,
            // so a caller cannot tell a device error from a card value of 255.
            if (devstatus == 0)
            {
                trace.TraceVerbose("Card status: " + returnMsg.IsiData[datasizecount]);
                return returnMsg.IsiData[datasizecount];
            }
            else
            {
                trace.TraceWarning("Card status not valid!");
                return 255;
            }
        }

        /// <summary>
        /// Tells the current status of AVP Audio normal speaker, true = On, false = off, If fails, eg plug not present, 255
        /// will be returned instead of any true/false value.
        /// </summary>
        /// <returns>Returns as int value, 0= normal speaker status (Off), 1 = loud speaker status (On), 255 = plug not in use (result other than value 0 or 1)</returns>
        public int AvPlugStatus()
        {
            IsiMessage SendMsg;
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            SendMsg = new IsiMessage();
            SendMsg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            SendMsg.MessageId = 0x4E;

            //Sub-block SB_TS_ANALOG
            //Size            
            SendMsg += 0x71; //nothing actually sent, but needed
            //SubblockCount
            SendMsg += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(SendMsg, true));
            //Send and wait for response.
            IsiMessage returnMsg;
            try
            {
                returnMsg = iBraretixMessaging.SendAndReceive(SendMsg, myTimeSpan);
            }
            catch (Exception e)
            {
                string mess = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(mess);
                throw new TimeoutException(mess);
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(returnMsg, false));
            if (true == HelperFunctions.IsThisCommonMsg(returnMsg))
            {
                if (true == HelperFunctions.IsThisCommonAuthMsg(returnMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
            int datasizecount = 0;

            int devstatus = returnMsg.IsiData[datasizecount];
            datasizecount++;
            // Byte 1 is read as the number of subblocks; the plug value is returned only when
            // exactly one subblock came back.
            int datacnt = (byte)returnMsg.IsiData[datasizecount];
            trace.TraceVerbose("Response status: " + devstatus);
            Console.WriteLine("Response status: " + devstatus);
            //This is a bit odd case, but in nexti device test pack answers 0x01, while 0x40 is expected.
            if (devstatus == 0x01)
            {
                devstatus = 0x40;
                trace.TraceVerbose("Response status changed to: " + devstatus);
                Console.WriteLine("Response status changed to: " + devstatus);
            }

            if ((devstatus == 0x00) && (datacnt == 0x01))
            {
                // The plug value is read from data byte 5, four bytes after the subblock count.
                datasizecount += 4;
                trace.TraceVerbose("AV plug status: " + returnMsg.IsiData[datasizecount]);
                return returnMsg.IsiData[datasizecount];
            }
            else
            {
                trace.TraceWarning("No sub block or no TEST_OK status......");
                // The fallback returns the status byte itself, so callers get values such as 0x40
                // here; an OK status without exactly one subblock gives 255.
                if (devstatus == 0x00)
                {
                    return 255;
                }
                return (byte)devstatus;
            }
        }

        /// <summary>
        /// Reads a current status of more than one switch. LSB(or LSiB = Least Significant i-Bit) bits of "SwitchId"
        /// will be used to determine the switch is>1H, status 1 = O.K. unknown or on, 0 = not on. Switch id can be
        /// a combination of 16 switches, for maximum 16 answers. If None switch id bits are not set, exception will
        /// be raised.
        /// </summary>
        /// <param name="switchId">The switches to read, combination of several switch id's in hex e.g. 0x0002</param>
        /// <returns> An array of available switch status'es</returns>
        /// <exception cref="InvalidDataException">When the device does not support all requested switches</exception>
        /// <exception cref="BraretixDeviceAuthenticationException">Device must be authenticated first.</exception>
        /// <exception cref="BraretixDeviceException">Service EAD_SWITCH_STATE_READ_REQ is not supported by the device,
        /// or returned status is something else than 0x00.</exception>
        /// <exception cref="ObjectDisposedException">When the connection is closed before calling this.</exception>
        /// <exception cref="TimeoutException">A response at ResponseTimeout time frame was not got from the target device.</exception>
        public SwitchStateInfoStruct[] SwitchStateRead(int switchId)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            IsiMessage SendMsg = new IsiMessage();
            SendMsg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            SendMsg.MessageId = 0x44;

            // Sent data is of two byte with switch id as following:
            // 0x0000  No Switch Present
            // 0x0001  Mobile Talk Switch
            // 0x0002  Multipurpose Switch 
            // 0x0004  Camera Foucs Switch
            // 0x0008  Camera Shutter Switch
            // 0x0010  Headwire Switch
            // 0x0020  Hand Free Switch
            // 0x0040  Side Button Switch                                          
            // 0x0080  Port1 Switch                                                
            // 0x0100  Cover Switch                                                
            // 0x0200  Platform1 Switch                                            
            // 0x0400  Platform2 Switch                                            
            // 0x0800  Platform3 Switch                                            
            // 0x1000  Platform4 Switch                                            
            // 0x2000  Platform5 Switch                                            
            // 0x4000  Platform6 Switch                                            
            // 0x8000  HeadphoneConnector Switch                                   
            trace.TraceVerbose("Swich ID: " + switchId + " under test.");
            // Only the low 16 bits of switchId are sent, most significant byte first. Example:
            // 0x0102 is sent as 0x01, 0x02. Higher bits are dropped.
            SendMsg += HelperFunctions.LMidByteOfDWord((uint)switchId);
            SendMsg += HelperFunctions.LoByteOfDWord((uint)switchId);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(SendMsg, true));
            //Send and wait for response.
            IsiMessage returnMsg;
            try
            {
                returnMsg = iBraretixMessaging.SendAndReceive(SendMsg, myTimeSpan);
            }
            catch (Exception e)
            {
                string mess = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(mess);
                throw new TimeoutException(mess);
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(returnMsg, false));
            if (true == HelperFunctions.IsThisCommonMsg(returnMsg))
            {
                if (true == HelperFunctions.IsThisCommonAuthMsg(returnMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
            int datasizecount = 0;

            int devstatus = returnMsg.IsiData[datasizecount];
            int swStatusRows = 0;
            trace.TraceVerbose("Response status: " + devstatus);
            Console.WriteLine("Response status: " + devstatus);

            // Any status other than 0x00 throws, before the switch bits are checked.
            if (devstatus != 0x00)
            {
                // Unexpected response status from the device
                string mess = String.Format("Device returned error status: 0x{0:X} ", devstatus);
                throw new BraretixDeviceException(mess);

            }

            // One row for each set bit in the low 16 bits. Example: 0x0005 gives two rows, for
            // 0x0001 and 0x0004.
            for (int bit = 0; bit < 16; bit++)
            {
                int onebitswitch = 1 << bit;
                if (((switchId) & (onebitswitch)) > 0)
                {
                    trace.TraceVerbose("Added Switch ID: " + onebitswitch);
                    swStatusRows++;
                }
            }
            // An empty request only leads to a warning: an empty array is built, and the check
            // below decides whether it is returned.
            if (swStatusRows == 0)
            {
                trace.TraceWarning("No Switch ID's found!");
            }

            SwitchStateInfoStruct[] swInfo = new SwitchStateInfoStruct[swStatusRows];

            // Data bytes 2 and 3 carry the supported mask. The request must match it exactly, so a
            // request that sets fewer bits than the device supports also throws. Any bit above 16
            // in switchId always causes a mismatch.
            int imsi = HelperFunctions.UMsLsToWord(returnMsg.IsiData[2], returnMsg.IsiData[3]); //Supported are these!

            if (switchId != imsi)
            {
                string mess = "Device does not support all request switches! " + "You requested: " + switchId + " (bin:)" + Convert.ToString(switchId, 2).PadLeft(16, '0')
                    + "  Device Supports: " + imsi + " (bin:)" + Convert.ToString(imsi, 2).PadLeft(16, '0');

                trace.TraceError(mess);
                throw new InvalidDataException(mess);

            }


            // Data bytes 4 and 5 carry the on/off bits; each bit is reported in the row of the
            // same requested switch.
            int status = HelperFunctions.MsLsToWord(returnMsg.IsiData[4], returnMsg.IsiData[5]);

            uint row = 0;
            // The rows follow the order of the bits, from the lowest to the highest, using the
            // same walk as the counting loop above.
            for (int bit = 0; bit < 16; bit++)
            {
                int onebitswitch = 1 << bit;
                if (((switchId) & (onebitswitch)) > 0)
                {
                    swInfo[row].SwitchId = onebitswitch;
                    swInfo[row].Status = (((status) & (onebitswitch)) > 0 ? true : false);
                    trace.TraceVerbose("Status index: " + row + " SwitchId: " + onebitswitch
                        + " Value: " + swInfo[row].Status);
                    row++;
                }
            }
            return swInfo;
        }


        /// <summary>
        /// Get switch ids supported by the device under test. This method will exception if called for older device Test Servers than 1.2.25
        /// </summary>
        /// <returns>SwitchID-array, each supported switch represented with SwitchID = switch identification code as per EADSwitches.h</returns>
        /// <exception cref="Exception">When the device Test Server version is older than 1.2.25</exception>
        /// <exception cref="BraretixDeviceAuthenticationException">Device must be authenticated first.</exception>
        /// <exception cref="BraretixDeviceException">Service EAD_SUPPORTED_SWITCHES_READ_REQ is not supported by the device.</exception>
        /// <exception cref="ObjectDisposedException">When the connection is closed before calling this.</exception>
        /// <exception cref="TimeoutException">A response at ResponseTimeout time frame was not got from the target device.</exception>
        public SupportedSwitches[] SupportedSwitchRead()
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            // Verify that the version is OK, it is not required since everything goes ok also for older ones, but braretix library is developed withs
            // actual test server code, and it could break sometimes with older devices, e.g. now with older 1.2.0.0, test server does not answer at all
            bool serverVersionSupported = this.TestServerVersionThisOrNewerThan(1, 2, 25);
            Console.WriteLine("Test Server version query result: " + serverVersionSupported);

            if (serverVersionSupported)
            {
                IsiMessage SendMsg = new IsiMessage();
                SendMsg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;

                // The same request id as SwitchStateRead, with all 16 switch bits set, so the
                // device reports its full supported mask.
                SendMsg.MessageId = 0x44;

                // Sent data includes two fixed bytes
                SendMsg += 0xFF;
                SendMsg += 0xFF;

                trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(SendMsg, true));
                //Send and wait for response.
                IsiMessage returnMsg;
                try
                {
                    returnMsg = iBraretixMessaging.SendAndReceive(SendMsg, myTimeSpan);
                }
                catch (Exception e)
                {
                    string mess = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                    trace.TraceError(mess);
                    throw new TimeoutException(mess);
                }
                trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(returnMsg, false));
                if (true == HelperFunctions.IsThisCommonMsg(returnMsg))
                {
                    if (true == HelperFunctions.IsThisCommonAuthMsg(returnMsg))
                    {
                        trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                        throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                    }
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
                int datasizecount = 0;

                int devstatus = returnMsg.IsiData[datasizecount];
                trace.TraceVerbose("Response status: " + devstatus);
                Console.WriteLine("Response status: " + devstatus);
                datasizecount++;
                // Byte 1 is skipped; the supported mask is data bytes 2 and 3, most significant
                // byte first.
                datasizecount++; // received name size is not used

                int switchstatus = HelperFunctions.MsLsToWord(returnMsg.IsiData[datasizecount], returnMsg.IsiData[datasizecount + 1]);

                int num_of_supported_switches = 0;
                trace.TraceVerbose("Supported Switch: " + (Convert.ToString(switchstatus, 2).PadLeft(16, '0')));
                Console.WriteLine("Supporte Switch: " + (Convert.ToString(switchstatus, 2).PadLeft(16, '0')));


                // OK and special OK statuses are tolerable, but other statuses are different
                if (devstatus == 0x00 || devstatus == 0x42
            || devstatus == 0x40)
                {
                    // Loop supported switch ids
                    for (int bit = 0; bit < 16; bit++)
                    {
                        int onebitswitch = 1 << bit;
                        if (((switchstatus) & (onebitswitch)) > 0)
                        {
                            trace.TraceVerbose("Found Switch ID: " + Convert.ToString(onebitswitch, 2).PadLeft(16, '0'));
                            Console.WriteLine("Found Switch ID: " + Convert.ToString(onebitswitch, 2).PadLeft(16, '0'));

                            num_of_supported_switches++;
                        }
                    }
                }

                // Create array for supported switches
                SupportedSwitches[] supportedSwitches = new SupportedSwitches[num_of_supported_switches];
                // OK and SPECIAL states are tolerable but other statuses are different
                if (devstatus == 0x00 || devstatus == 0x42
            || devstatus == 0x40)
                {
                    int swStatusRows = 0;

                    // Loop supported switch ids
                    for (int bit = 0; bit < 16; bit++)
                    {
                        int onebitswitch = 1 << bit;
                        if (((switchstatus) & (onebitswitch)) > 0)
                        {
                            // Add swithc id to struct array
                            trace.TraceVerbose("Added Switch ID: " + onebitswitch);
                            Console.WriteLine("Added Switch ID: " + onebitswitch);

                            supportedSwitches[swStatusRows].SwitchId = onebitswitch;

                            swStatusRows++;
                        }
                    }
                }

                // Return supported switches
                return supportedSwitches;
            }
            else
            {
                // Version is not high enough, throw exception
                throw new Exception("Device Test Server version is too old for supported switch read. Minimum version is 1.2.25.");
            }
        }


        /// <summary>
        /// Gets the memory status of the requested driver number.
        /// </summary>
        /// <param name="driveNumber">Select the card number to read the MMC status</param>
        /// <returns>Card reader status value.<br/>
        /// Status value will be returned from the device.<br/>
        /// Implemented status values according to the current Swlib: Synergy\3.0\PriProj\TestServer\SW\TestLib\inc\drvcommon_defs.h file:<br/>
        /// #define MMC_NO_CARD_PRESENT										0x00<br/>
        /// #define MMC_SW_INIT_OK											0x01<br/>
        /// #define MMC_CAN_NOT_BE_POWERED									0x02<br/>
        /// #define MMC_SW_INIT_FAIL_ICW_FAIL								0x20<br/>
        /// #define MMC_SW_INIT_FAIL_NOT_CARD_ERROR							0x21<br/>
        /// #define MMC_SW_INIT_FAIL_SD_OR_MMC_FAIL							0x22<br/>
        /// #define MMC_SW_INIT_FAIL_GO_IDLE_STATE_FAIL_AFTER_13MS          0x23<br/>*
        /// #define MMC_SW_INIT_FAIL_GO_IDLE_STATE_FAIL_AFTER_100MS         0x24<br/> *
        /// #define MMC_SW_INIT_FAIL_SD_IF_COND_FAIL						0x25<br/>
        /// #define MMC_SW_INIT_FAIL_SD_OCR_FAIL							0x26<br/>
        /// #define MMC_SW_INIT_FAIL_SD_ACMD41_FAIL_AFTER_60MS              0x27<br/> *
        /// #define MMC_SW_INIT_FAIL_SD_ACMD41_FAIL_AFTER_1000MS            0x28<br/> *
        /// #define MMC_SW_INIT_FAIL_MMC_OCR_FAIL_AFTER_60MS                0x29<br/> *
        /// #define MMC_SW_INIT_FAIL_MMC_OCR_FAIL_AFTER_1000MS              0x2A<br/> *
        /// #define MMC_SW_INIT_FAIL_CMD2_FAIL								0x2B<br/>
        /// #define MMC_SW_INIT_FAIL_CMD3_FAIL								0x2C<br/>
        /// #define MMC_SW_INIT_FAIL_CMD9_FAIL								0x2D<br/>
        /// #define MMC_SW_INIT_FAIL_CMD7_FAIL								0x2E<br/>
        /// #define MMC_SW_INIT_FAIL_ACMD51_FAIL							0x2F<br/>
        /// #define MMC_SW_INIT_FAIL_ACMD6_FAIL								0x30<br/>
        /// #define MMC_SW_INIT_FAIL_CMD8_FAIL								0x31<br/>
        /// #define MMC_SW_INIT_FAIL_CMD6_FAIL								0x32<br/>
        /// #define MMC_SW_INIT_FAIL_SET_BLOCK_LENGTH_FAIL					0x40<br/>
        /// #define MMC_SW_INIT_FAIL_READ_SINGLE_BLOCK_FAIL					0x41<br/>
        /// #define MMC_SW_INIT_TIMEOUT										0x50<br/>
        /// <b>Implemented status values according to the Braretix MMC Service EAD Specification document (v1.4):</b><br/>
        /// MMC_SW_INIT_TIMEOUT     0x01<br/>
        /// MMC_SW_INIT_FAIL        0x02<br/>
        /// MMC_SW_INIT_OK          0x01<br/>
        /// </returns>
        public int MMCProductionTest(MMCardType driveNumber)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage SendMsg = new IsiMessage();
            SendMsg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            SendMsg.MessageId = 0x94;

            //Size
            SendMsg += (byte)driveNumber;
            //SubblockCount
            SendMsg += 0x00;
            trace.TraceVerbose("Memory driver number under test: " + driveNumber);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(SendMsg, true));
            //Send and wait for response.
            IsiMessage returnMsg = null;
            try
            {
                returnMsg = iBraretixMessaging.SendAndReceive(SendMsg, myTimeSpan);
            }
            catch (Exception e)
            {
                string mess = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(mess);
                throw new TimeoutException(mess);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(returnMsg, false));
            if (true == HelperFunctions.IsThisCommonMsg(returnMsg))
            {
                if (true == HelperFunctions.IsThisCommonAuthMsg(returnMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
            int datasizecount = 0;

            int devstatus = returnMsg.IsiData[datasizecount];
            trace.TraceVerbose("Response status: " + devstatus);
            Console.WriteLine("Response status: " + devstatus);


            // Success is taken from the reply id, 0x95, not from a status byte; the value returned
            // is data byte 0 itself.
            if (0x95 == returnMsg.MessageId)
            {
                // mem card status is truely mem card status
                trace.TraceVerbose("Card status: " + returnMsg.IsiData[datasizecount]);
                return returnMsg.IsiData[datasizecount];
            }
            else
            {
                trace.TraceWarning("Card status not valid!");

                // 255 marks any other reply id; the device codes listed above stay below it.
                return 255;
            }
        }

        /// <summary>
        /// Gets the memory hot swap for the requested driver number.
        /// </summary>
        /// <param name="driveNumber">Select the card number to read the MMC status</param>
        /// <returns>Card hot swap value.<br/>
        /// Status value will be returned from the device.<br/>
        /// Implemented returned values according to the current Swlib: Synergy\3.0\PriProj\TestServer\SW\TestLib\inc\drvcommon_defs.h file:<br/>
        /// #define MMC_NO_CARD_PRESENT                  0x00 = No Card is present in the slot<br/>
        /// #define MMC_CARD_PRESENT                     0x01 = A Card is present in the card slot<br/>
        /// Implemented returned values according to the Braretix MMC Service EAD Specification document (v1.4):<br/>
        /// MMC_SWITCH_CARD_NOT_PRESENT          0x00 = No Card is present in the slot<br/>
        /// MMC_SWITCH_CARD_PRESENT              0x01 = A Card is present in the card slot<br/>
        /// </returns>
        public int HotSwapSwitchState(MMCardType driveNumber)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage SendMsg = new IsiMessage();
            SendMsg.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            SendMsg.MessageId = 0x96;

            //Size
            SendMsg += (byte)driveNumber;
            //SubblockCount
            SendMsg += 0x00;
            trace.TraceVerbose("Memory hot swap under test: " + driveNumber);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(SendMsg, true));
            //Send and wait for response.
            IsiMessage returnMsg = null;
            try
            {
                returnMsg = iBraretixMessaging.SendAndReceive(SendMsg, myTimeSpan);
            }
            catch (Exception e)
            {
                string mess = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(mess);
                throw new TimeoutException(mess);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(returnMsg, false));
            if (true == HelperFunctions.IsThisCommonMsg(returnMsg))
            {
                if (true == HelperFunctions.IsThisCommonAuthMsg(returnMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
            int datasizecount = 0;

            int devstatus = returnMsg.IsiData[datasizecount];
            trace.TraceVerbose("Response status: " + devstatus);
            Console.WriteLine("Response status: " + devstatus);


            // The same pattern as MMCProductionTest: only a reply id of 0x97 gives the data byte,
            // and anything else gives 255.
            if (0x97 == returnMsg.MessageId)
            {
                // Hot-swap-switch status is truely asked card status
                trace.TraceVerbose("Card hot swap status: " + returnMsg.IsiData[datasizecount]);
                return returnMsg.IsiData[datasizecount];
            }
            else
            {
                trace.TraceWarning("Card hot swap status not valid!");

                return 255;
            }
        }
    }
}
