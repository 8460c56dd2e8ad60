/*
 * Wraps a device connection so that SIM and NFC test requests can be sent as IsiMessage requests
 * and their replies decoded into ints, bools or an NfcAntennaTestData. Callers get a ChiSim from
 * CreateInstance, which keeps one reference-counted instance per connection id in a static
 * dictionary guarded by a lock. Initialize sets up the messaging object. Each test method then
 * builds a request, sends it with SendAndReceive under the current response timeout and reads
 * status bytes from the reply. Release drops one reference, and only the last one releases the
 * trace source and messaging, so calls must go CreateInstance, Initialize, test calls, Release.
 */
using Microsoft.Win32;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.SosTest;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;



namespace Nokia.Chi.Product.Sim
{
    /// <summary>
    /// Contract for the SIM and NFC test calls; in ChiSim the two timeout properties set one shared
    /// value, one in milliseconds and one as a TimeSpan, and every call needs Initialize first.
    /// </summary>
    public interface IChiSim : IInitializable, IReleasable
    {
      // Old timeout API.
      long ConfigureTimeout { get; set; }
      // New timeout API.
      TimeSpan ResponseTimeout { get; set; }

      /**
      * Gets SIM dual status.
      * @param Slot[in] dual sim slot
      * @param IfType[in] SIM interface type
      * @return i.e SIM_STATE_UNKNOWN = 0, SIM_EXTRACTED, SIM_INSERTED, ILLEGAL_SLOT, ILLEGAL_INTERFACE, INTERNAL_ERROR=0xFF
      * @return response status success 0, fail 1
      * @exception CHI_TIMEOUT_ERROR         in case message transaction fails.
      * @exception CHI_GENERAL_ERROR         in case of general operation error.
      **/
      int GetDualSimStatus(int Slot, int IfType);

      /**
      * Is Sim inserted.
      * @param Slot[in] dual sim slot
      * @param IfType[in] SIM interface type
      * @return true - if sim is in use, false - if sim extracted
      * @return response status success 0, fail 1
      * @exception CHI_TIMEOUT_ERROR         in case message transaction fails.
      * @exception CHI_GENERAL_ERROR         in case of general operation error.
      **/

      bool IsSimInserted(int Slot, int IfType);
        /**
        * Runs SIM Over NFC tests
        * @return response status success 0, fail 1
        * @exception CHI_TIMEOUT_ERROR         in case message transaction fails.
        * @exception CHI_GENERAL_ERROR         in case of general operation error.
        **/
        bool SimNfcTest();
        /**
        * Update NCI FW
        * @return response status success 0, fail 1
        * @exception CHI_TIMEOUT_ERROR         in case message transaction fails.
        * @exception CHI_GENERAL_ERROR         in case of general operation error.
        **/
        int NfcFirmwareUpgrade();

        /**
      * Runs SIM Over NFC settings test
      * @param inputData. The input data we want to give can contain also many
                          different configurations along with dynamic configs. 
                          Here is the full text form according which you 
                          can concatenate your desired options.
     * @return  response status success 0, fail 1
     * @exception CHI_TIMEOUT_ERROR         in case message transaction fails.
     * @exception CHI_GENERAL_ERROR         in case of general operation error.
     *          
 */
        NfcAntennaTestData NfcAntennaTest(String antennaConfData);

    }

    /// <summary>
    /// Result of NfcAntennaTest: TestStatus is always the reply's first byte, while DrvErrorCode,
    /// DataDetails and DataValues are filled only when that byte is 0 and the subblock count byte
    /// is 1; otherwise they stay 0 and null.
    /// </summary>
    public struct NfcAntennaTestData
    {
        public int TestStatus; //success 0, fail 1
        /// <summary>
        /// Byte taken from offset 4 of the reply data in NfcAntennaTest; 0 when the reply was not
        /// parsed.
        /// </summary>
        public int DrvErrorCode;
        public String DataDetails; //Tx Status 0/1 Len Rx status Data values
        //Returned only if rx status is 0 where mode specific info is going to be mentioned like VSWR , fwd power, cool down time etc.
        public String DataValues;
    }
    /// <summary>
    /// Per-connection handle; ReferenceCount tracks how many CreateInstance calls share it, and the
    /// released and initialized flags gate every public operation.
    /// </summary>
    public class ChiSim : IChiSim, IInitializable, IReleasable
    {
        // The device can handle up to 5 seconds, add some safetyness.
        private long myTimeout = 50000000;
        /// <summary>
        /// Same 5 seconds as myTimeout (50,000,000 ticks of 100 ns); both timeout setters update
        /// the two fields together so they agree, and this is the value passed to every
        /// SendAndReceive.
        /// </summary>
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);
        // One shared, reference-counted instance per connection id, so that deinitialization releases it once.

        private static readonly Dictionary<string, ChiSim> ChiSimInstances;
        /// <summary>
        /// Guards ChiSimInstances and every ReferenceCount change; CreateInstance and
        /// ReleaseInstance each wait at most 5 seconds for it before throwing
        /// SimultaneousResourceHandlingException.
        /// </summary>
        private static readonly Object ChiSimInstancesFlagLock;
        private readonly IChiConnection ChiConn;
        /// <summary>
        /// Messaging channel shared by all holders of this instance; set by InitializeMessaging and
        /// set back to null only on the final Release.
        /// </summary>
        private IChiIsiMessaging iChiMessaging;
        /// <summary>
        /// Set only on the final Release; after that Initialize throws ObjectDisposedException and
        /// Release returns at once.
        /// </summary>
        private bool released;
        /// <summary>
        /// Shared by every holder of the instance, so a second Initialize on the same connection
        /// returns without work; cleared on the final Release, which makes later test calls throw
        /// InvalidOperationException before the released check is reached.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Key into ChiSimInstances, read once in the constructor; ReleaseInstance uses it to find
        /// this entry.
        /// </summary>
        private string connectionId;
        private MarvinTraceSource trace;

        public IChiConnection ChiConnection
        {
            get
            {
                return ChiConn;
            }
        }

        /// <summary>
        /// Creates the lock and dictionary once for the type, before any CreateInstance call can
        /// use them.
        /// </summary>
        static ChiSim()
        {
            ChiSimInstancesFlagLock = new Object();
            ChiSimInstances = new Dictionary<string, ChiSim>();
        }
        /// <summary>
        /// Protected, so instances come from CreateInstance; null is rejected before
        /// GetConnectionId is called on it.
        /// </summary>
        protected ChiSim(IChiConnection ChiConnection)
        {

            if (ChiConnection == null)
            {
                throw new ArgumentNullException("ChiConnection");
            }
            this.connectionId = ChiConnection.GetConnectionId();
            ChiConn = ChiConnection;

           MethodBase curMethod = MethodBase.GetCurrentMethod();

            // Trace source named after this type's namespace, so every ChiSim writes under that
            // one name.
            this.trace = new MarvinTraceSource(curMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", curMethod.Name);
            trace.TraceVerbose("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // Logs ReferenceCount + 1 because CreateInstance raises the count only after the
            // constructor returns; for a new instance this prints 1.
            trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, this.ReferenceCount + 1);
        }

        private int ReferenceCount { get; set; }

        /// <summary>
        /// Returns the shared instance for the connection's id, creating it on first use; two calls
        /// with connections that report the same id get the same object with ReferenceCount 2, and
        /// each caller owes one Release.
        /// </summary>
        public static IChiSim CreateInstance(IChiConnection ChiConnection)
        {
            if (ChiConnection == null)
            {
                throw new ArgumentNullException("ChiConnection");
            }

            // Waits up to 5000 ms for the lock; if another thread holds it longer, this call
            // throws instead of blocking.
            if (!System.Threading.Monitor.TryEnter(ChiSimInstancesFlagLock, (int)TimeSpan.FromSeconds(5).TotalMilliseconds))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // GetConnectionId is called again for each lookup, so the key relies on the
                // connection returning the same id every time.
                if (!ChiSimInstances.ContainsKey(ChiConnection.GetConnectionId()))
                {
                    ChiSimInstances[ChiConnection.GetConnectionId()] = new ChiSim(ChiConnection);
                }

                // Counted for new and existing instances alike, so a fresh instance leaves here
                // with a count of 1.
                ChiSimInstances[ChiConnection.GetConnectionId()].ReferenceCount++;

                return ChiSimInstances[ChiConnection.GetConnectionId()];
            }
            finally
            {
                System.Threading.Monitor.Exit(ChiSimInstancesFlagLock);
            }
        }

        /// <summary>
        /// Uses a supplied messaging object as is, without calling its Initialize, or else creates
        /// one from the connection and initializes it; does nothing when a channel is already set,
        /// so repeated calls keep the first one.
        /// </summary>
        internal virtual void InitializeMessaging(IChiIsiMessaging chiMessaging)
        {
            if (this.iChiMessaging == null)
            {
                if (chiMessaging != null)
                {
                    this.iChiMessaging = chiMessaging;
                    return;
                    // No need to initialize, it's already done.
                }
                // A null result means the connection cannot provide this messaging, reported as
                // WrongConnectionTypeException.
                this.iChiMessaging = ChiIsiMessaging.CreateInstance(this.ChiConn);
                if (this.iChiMessaging == null)
                {
                    Console.WriteLine("ChiSim exception!");
                    throw new WrongConnectionTypeException();
                }
                this.iChiMessaging.Initialize();
            }
        }

        /// <summary>
        /// Must follow CreateInstance and precede any test call; passes null so the messaging
        /// object is built from the connection.
        /// </summary>
        public void Initialize()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (this.initialized)
            {
                return;
            }

            InitializeMessaging(null);

            this.initialized = true;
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
        /// Drops one reference; only when none remain and releasing is true are the trace source
        /// and messaging channel released and the instance marked released. With references left,
        /// the shared channel stays open for the other holders.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            if (this.IsReleased())
            {
                return;
            }

            // The count is lowered even when releasing is false, so the dictionary entry can be
            // removed while the channel stays open.
            int remaining = ReleaseInstance(this.connectionId);
            

            if (this.trace != null)
            {
                this.trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, remaining);
            }

            if (remaining > 0)
            {
                // We are still in use, don't dispose our sub instances!
                return;
            }
            
            if (releasing)
            {
                this.trace.Close();
                this.trace = null;
                this.released = true;
                this.initialized = false;
                this.connectionId = string.Empty;

                // Released after the flags are set, so later calls fail on the flag checks instead
                // of using the null channel.
                this.iChiMessaging.Release();
                this.iChiMessaging = null;
            }
        }

        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // Same 5-second lock wait as CreateInstance; a timeout throws and leaves the count
            // unchanged.
            if (!System.Threading.Monitor.TryEnter(ChiSimInstancesFlagLock, (int)TimeSpan.FromSeconds(5).TotalMilliseconds))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // A missing key means the entry was already removed, and no count is changed.
                if (ChiSimInstances.ContainsKey(connectionId))
                {
                    ChiSim ChiSimConn = ChiSimInstances[connectionId];
                    ChiSimConn.ReferenceCount--;

                    // At zero the entry is removed, so a later CreateInstance for the same id
                    // builds a fresh ChiSim. Example: counts of 2 and then 1 keep the entry, and 0
                    // removes it.
                    if (ChiSimConn.ReferenceCount <= 0)
                    {
                        ChiSimInstances.Remove(connectionId);
                    }
                }
                // Returns this object's own ReferenceCount while the lock is held; Release tears
                // down only when it is 0 or less.
                return ReferenceCount;
            }
            finally
            {
                System.Threading.Monitor.Exit(ChiSimInstancesFlagLock);
            }
        }

        /// <summary>
        /// Release for one holder; it requires Initialize to have run, so releasing an instance
        /// that was created but never initialized throws InvalidOperationException and keeps its
        /// reference counted.
        /// </summary>
        public void Release()
        {
            if (this.IsReleased())
            {
                return;
            }

            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

            this.Release(true);
            GC.SuppressFinalize(this);
        }

        // Old API, kept for backwards compatibility.
        public long ConfigureTimeout
        {
          // Reports milliseconds: ticks are 100 ns, so dividing by 10,000 turns the default
          // 50,000,000 into 5000, with any fraction of a millisecond dropped.
          get
          {
            trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
            trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
            return myTimeout / 10000;
          }
          set
          {
            trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
            trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
            // Zero is rejected along with negative values.
            if (value > 0)
            {
              // Milliseconds to ticks: 3000 becomes 30,000,000 ticks and myTimeSpan becomes 3
              // seconds, so ResponseTimeout reads the same value.
              myTimeout = value * 10000;
              myTimeSpan = new TimeSpan(myTimeout); 
              Console.WriteLine("Sim timeout: " + myTimeSpan);
              trace.TraceVerbose("Sim timeout: " + myTimeSpan);
            }
            else
            {
              trace.TraceError("Sim: Configure timeout does not allow negative ConfigureTimeout: " + value);
              throw new InvalidDataException("Sim: Configure timeout does not allow negative ConfigureTimeout");
            }
          }
        }
        /// <summary>
        /// TimeSpan view of the same timeout; setting it also stores its ticks in myTimeout, so
        /// ConfigureTimeout then returns whole milliseconds, e.g. 1.5 s reads as 1500.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
          get 
          {
            trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("Sim timeout read: " + myTimeSpan);
            return myTimeSpan; 
          }
          set 
          {
            trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);

            // Only strictly positive spans are kept; TimeSpan.Zero throws InvalidDataException.
            if (value > new TimeSpan(0, 0, 0))
            {
              myTimeSpan = value; 
              myTimeout = value.Ticks;
              Console.WriteLine("Sim timeout: " + myTimeSpan);
            }
            else
            {
              trace.TraceError("Sim: ResponseTimeout does not allow negative ResponseTimeout: " + value);
              throw new InvalidDataException("Sim: ResponseTimeout does not allow negative ResponseTimeout.");
            }
          }
        }

        /// <summary>
        /// Sends a run request with status code byte 2 and returns the reply byte at offset 4 when
        /// the status byte at offset 0 is 0, and 0xFF for any other status. Common-message replies
        /// become ChiDeviceAuthenticationException or ChiDeviceException, and any messaging failure
        /// becomes TimeoutException.
        /// </summary>
        public int GetDualSimStatus(int Slot, int IfType)
        {
            // Checked before released, so after the final Release (which clears initialized)
            // callers get InvalidOperationException.
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            //Start logging and initialize IsiMessage Object
            this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            IsiMessage isiMessage = new IsiMessage();
            IsiMessage isiMessageResp;

            //configure IsiMessage parameters
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = (byte)MessageIds.TS_SIM_TEST_RUN_REQ;

             //configure subblock parameters
            this.trace.TraceVerbose("SIM Slot: " + Slot); //Dual sim slot 
            // Slot and IfType are cast to byte, keeping only their low 8 bits; 256 is sent as 0.
            isiMessage += ((byte)Slot);
            this.trace.TraceVerbose("SIM IfType: " + IfType);//SIM interface type
            isiMessage += ((byte)IfType); 
            isiMessage += (byte)2; //Status code  
            // Three zero bytes follow the status code byte, so the request carries six appended
            // bytes.
            isiMessage += ((byte)0x00); isiMessage += ((byte)0x00); isiMessage += ((byte)0x00);

            //log the IsiMessage             
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            //Send the IsiMessage Request
            try
            {
                isiMessageResp = iChiMessaging.SendAndReceive(isiMessage, this.myTimeSpan);
            }
            catch (Exception E)
            {
                // Every exception from messaging, not only timeouts, is rethrown as
                // TimeoutException carrying the original message, so callers see one exception
                // type.
                string errormessage = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(errormessage);
                throw new TimeoutException(errormessage);
            }
            //log and return the parsed Response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageResp, false));
            // A common message in place of the expected reply means the service needs
            // authentication or is not supported; the authentication case is checked first so it
            // is not reported as unsupported.
            if (HelperFunctions.IsThisCommonMsg(isiMessageResp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageResp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
            int index = 0;
            int ResponseStatus = isiMessageResp.IsiData[index];
            this.trace.TraceVerbose("Response status: " + ResponseStatus);
            Console.WriteLine("Response status: " + ResponseStatus);
            if (ResponseStatus == 0)
            {
                // Offset 4 holds the SIM status; offsets 1 to 3 are skipped.
                index = index + 4;//move to SIM Status index
                this.trace.TraceVerbose("SIM status: " + isiMessageResp.IsiData[index]);
                return isiMessageResp.IsiData[index];
            }
            this.trace.TraceWarning("Response status was FAIL!");
            // 0xFF is also the interface's internal error value, so a failed response reads the
            // same as a device-reported internal error.
            return 0xFF;
        }

        /// <summary>
        /// Same request as GetDualSimStatus but with status code byte 1; returns true only when
        /// both the response status at offset 0 and the byte at offset 4 are zero.
        /// </summary>
        public bool IsSimInserted(int Slot, int IfType)
        {
            
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }
 
            //Start logging and initialize IsiMessage Object
            this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            IsiMessage isiMessage = new IsiMessage();
            IsiMessage isiMessageResp;

            //configure IsiMessage parameters
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = (byte)MessageIds.TS_SIM_TEST_RUN_REQ;

            //configure subblock parameters
            this.trace.TraceVerbose("SIM Slot: " + Slot); //Dual sim slot 
            isiMessage += ((byte)Slot);

            this.trace.TraceVerbose("SIM IfType: " + IfType);//SIM interface type
            isiMessage += ((byte)IfType); 
            // Status code 1 here, against 2 in GetDualSimStatus; the rest of the request is
            // identical.
            isiMessage += (byte)1; //Status code  
            isiMessage += ((byte)0x00); isiMessage += ((byte)0x00); isiMessage += ((byte)0x00);

            //log the IsiMessage
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            //Send the IsiMessage Request
            try
            {
                isiMessageResp = iChiMessaging.SendAndReceive(isiMessage, this.myTimeSpan);
            }
            catch (Exception E)
            {
                string errormessage = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(errormessage);
                throw new TimeoutException(errormessage);
            }

            //log and return the parsed Response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageResp, false));
            //handle errors to upstream
            if (HelperFunctions.IsThisCommonMsg(isiMessageResp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageResp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int index = 0;
            int ResponseStatus = isiMessageResp.IsiData[index];
            this.trace.TraceVerbose("Response status: " + ResponseStatus);
            Console.WriteLine("Response status: " + ResponseStatus);
            if (ResponseStatus == 0)
            {
                index = index + 4;//move to SIM Status index
                this.trace.TraceVerbose("SIM status: " + isiMessageResp.IsiData[index]);
                // Zero at offset 4 means inserted; any nonzero value, including an error byte,
                // gives false.
                if (isiMessageResp.IsiData[index] == 0x00)
                    return true;
                else 
                    return false;
            }
            this.trace.TraceWarning("Response status was FAIL!");
            return false;
        }

        /// <summary>
        /// Sends an NFC test request with the run flag set and no additional flags, and returns
        /// true only when the reply's first data byte is 0; nothing else in the reply is read.
        /// </summary>
        public bool SimNfcTest()
        {
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            //Start logging and initialize IsiMessage Object
            this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            IsiMessage isiMessage = new IsiMessage();
            IsiMessage isiMessageResp;

            //configure IsiMessage parameters
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = (byte)MessageIds.TS_NFC_TEST_REQ;

            //configure subblock parameters 
            isiMessage += (byte)1;//Run Meas Flag
            isiMessage += ((byte)0x00); //additional Flag

            //log the IsiMessage
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            //Send the IsiMessage Request
            try
            {
                isiMessageResp = iChiMessaging.SendAndReceive(isiMessage, this.myTimeSpan);
            }
            catch (Exception E)
            {
                string errormessage = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(errormessage);
                throw new TimeoutException(errormessage);
            }

            //log and return the parsed Response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageResp, false));
            if (HelperFunctions.IsThisCommonMsg(isiMessageResp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageResp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int index = 0;
            int ResponseStatus = isiMessageResp.IsiData[index];
            this.trace.TraceVerbose("Response status: " + ResponseStatus);
            Console.WriteLine("Response status: " + ResponseStatus);
            if (ResponseStatus == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Performs the state checks and logs the call, then always throws
        /// NotSupportedMethodException; no request is sent and no value is returned.
        /// </summary>
        public int NfcFirmwareUpgrade()
        {
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            //Start logging and initialize IsiMessage Object 
            this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            throw new NotSupportedMethodException(System.Reflection.MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Packs antennaConfData into one text subblock padded to a 4-byte boundary, sends it as an
        /// NFC test request and decodes the reply into the details and values strings. A null
        /// antennaConfData throws when its Length is read, before anything is sent.
        /// </summary>
        public NfcAntennaTestData NfcAntennaTest(String antennaConfData)
        {
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            //Start logging and initialize IsiMessage Object
            this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            IsiMessage isiMessage = new IsiMessage();
            IsiMessage isiMessageResp;

            //configure IsiMessage parameters
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = (byte)MessageIds.TS_NFC_TEST_REQ;

            //configure subblock parameters 
            isiMessage += (byte)2;//Subblock1 ID
            isiMessage += (byte)1;//Subblock1 textual format
            isiMessage += (byte)32;//Subblock1 alignment is in 32 bits
            // Length is 4 header bytes plus one byte per char, rounded up to a multiple of 4.
            // Example: 10 chars gives 14, and 14 % 4 = 2, so 2 padding bytes make it 16; 12 chars
            // gives 16, and 16 % 4 = 0, so notAlignedTo32bits is 4 and no padding is added.
            int SB1len = 4 + antennaConfData.Length;
            int notAlignedTo32bits = 4 - (SB1len % 4);
            if (notAlignedTo32bits != 4)
               SB1len = SB1len + notAlignedTo32bits;
            // Only the low 8 bits are sent, so a subblock longer than 255 bytes wraps; 252 chars
            // already give 256, which is sent as 0.
            isiMessage += (byte)SB1len; //Subblock1 length is 4+ length of textual form in bytes(divisible by 4)
            // Text length goes in as two bytes through MsOfWord and then LsOfWord; the short cast
            // wraps lengths above 32767.
            isiMessage += HelperFunctions.MsOfWord((short)antennaConfData.Length);//Subblock1 length of textual form 
            isiMessage += HelperFunctions.LsOfWord((short)antennaConfData.Length);//Subblock1 length of textual form 
            foreach (char input in antennaConfData)
            {
                // Each char is cast to byte, keeping only its low 8 bits, so exactly one byte is
                // sent per char and the lengths above match the bytes written.
                isiMessage += (byte)input;
            }
            if (notAlignedTo32bits != 4)
            {
                // Writes the padding bytes counted above so the subblock ends on a 4-byte
                // boundary.
                for (int i = 0; i < notAlignedTo32bits; i++)
                { 
                    isiMessage += (byte)0; 
 }
           }

             //log the IsiMessage
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            //Send the IsiMessage Request
            try
            {
                isiMessageResp = iChiMessaging.SendAndReceive(isiMessage, this.myTimeSpan);
            }
            catch (Exception E)
            {
                string errormessage = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(errormessage);
                throw new TimeoutException(errormessage);
            }

            //log and return the parsed Response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageResp, false));
            if (HelperFunctions.IsThisCommonMsg(isiMessageResp))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageResp))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
            // Reply layout read below: offset 0 is the status and 1 the subblock count; the
            // details subblock carries the driver error code at 4 and a length byte at 8, followed
            // by that many bytes.
            int index = 0;
            int ResponseStatus = isiMessageResp.IsiData[index];
            this.trace.TraceVerbose("Response status: " + ResponseStatus);
            Console.WriteLine("Response status: " + ResponseStatus);
            // TestStatus is set before any check, so callers get it even when the rest is not
            // parsed.
            NfcAntennaTestData TestData = new NfcAntennaTestData();
            TestData.TestStatus = ResponseStatus;
            index++;//move to SubblockAmount
            int SubblockAmount = isiMessageResp.IsiData[index];

            // Other fields are parsed only for a success status with a subblock count of exactly
            // 1; otherwise they stay at their defaults of 0 and null.
            if ((ResponseStatus == 0) && (SubblockAmount == 1))
            {
                index++;//move to Content Tpye (General)
                index++;//move to Len -1
                index++;//move to Flags
                // Three steps from offset 1 land on offset 4.
                TestData.DrvErrorCode = isiMessageResp.IsiData[index];
                index++;
                index++;
                // StoreIndex is offset 6; the next subblock is found by adding SubblockLenInWords
                // to it, not to the current index.
                int StoreIndex = index;
                index++; // point to SubblockLenInWords
                int SubblockLenInWords = isiMessageResp.IsiData[index];
                index++;
                // A single length byte, so the details hold at most 255 bytes, read from offset 9
                // onward.
                int TestDetailsLen = isiMessageResp.IsiData[index];
                byte[] TestDetailsLenByteArray = new byte[TestDetailsLen];
                for (int i = 0; i < TestDetailsLen; i++)
                {
                    index++;
                    TestDetailsLenByteArray[i] = isiMessageResp.IsiData[index];
                }
                TestData.DataDetails = HelperFunctions.ByteArrayToString(TestDetailsLenByteArray);
                // Example: with SubblockLenInWords 12, index becomes 18, and after the two steps
                // below it is 20, where the two-byte results length begins.
                index = StoreIndex + SubblockLenInWords;//point to Next Subblock SubblockLen
                index++;//point to Next Subblock SubblockId LSB
                index++;//point to NExt Subblock Flags
                // MsLsToWord combines the bytes at index and index + 1 into the results length.
                int TestResultsLen = HelperFunctions.MsLsToWord(isiMessageResp.IsiData[index], isiMessageResp.IsiData[index + 1]);
                // Steps onto the second length byte; the loop below increments before reading, so
                // the first value byte is the one after it (offset 22 in the example above).
                index++; // n9w point to MSB part of TestResult TestResultsLen
                byte[] TestResultsLenByteArray = new byte[TestResultsLen];
                for (int i = 0; i < TestResultsLen; i++)
                {
                    index++;
                    TestResultsLenByteArray[i] = isiMessageResp.IsiData[index];
                }
                TestData.DataValues = HelperFunctions.ByteArrayToString(TestResultsLenByteArray);
            }
           
            // Returned even when the reply failed or was not parsed, so callers must check
            // TestStatus before using the strings.
            return TestData;
        }
    }
}
