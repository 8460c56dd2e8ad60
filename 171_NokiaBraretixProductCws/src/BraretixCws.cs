namespace Nokia.Braretix.Product.Cws
{
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using Nokia.Braretix;
    using Nokia.Braretix.Connectivity;
    using Nokia.Braretix.Connectivity.Messaging;
    using Nokia.Fuse.Messages;
    using Nokia.RD.MessageAPI.SosTest;
    using System.Reflection;
    using Nokia.Marvin.Utilities;
    

    /// <summary>
    /// This class implements IBraretixCws interface
    /// </summary>
    public class BraretixCws : IBraretixCws, IInitializable, IReleasable
    {

        #region Private Members

        /// <summary>
        /// A Dictionary holding instances of the BraretixCws-objects.
        /// </summary>
        private static readonly Dictionary<string, BraretixCws> BraretixCwsInstances;

        /// <summary>
        /// A lock object for accessing the Dictionary holding the BraretixCws-instances.
        /// </summary>
        private static readonly object BraretixCwsInstancesFlagLock;

        #endregion Private Members

        #region Fields

        /// <summary>
        /// This is for holding an instance of IBraretixConnection.
        /// </summary>
        private readonly IBraretixConnection BraretixConn;

        /// <summary>
        /// This is for holding an instance of IBraretixIsiMessaging interface.
        /// </summary>
        private IBraretixIsiMessaging iBraretixMessaging = null;
        
        /// <summary>
        /// This is set to true when IBraretixCws has been released.
        /// </summary>
        private bool released = false;

        /// <summary>
        /// This is set to true when IBraretixCws has been initialized.
        /// </summary>
        private bool initialized = false;

        /// <summary>
        /// BraretixCws instance Connection Id.
        /// </summary>
        private string connectionId;

        /// <summary>
        /// Cws trace source.
        /// </summary>
        private MarvinTraceSource trace = null;

        /// <summary> 
        /// Count of handles to the Braretix CWS object. 
        /// </summary> 
        private int referenceCount = 0;

        #endregion Fields

        #region Properties

        /// <summary>
        /// A reference to the BraretixConnection instance.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            get
            {
                return this.BraretixConn;
            }
        }

        #endregion Properties

        /// <summary>
        /// A static constructor for the BraretixCws class.
        /// </summary>
        static BraretixCws()
        {
            BraretixCwsInstancesFlagLock = new object();
            BraretixCwsInstances = new Dictionary<string, BraretixCws>();
        }

        // This should be the only place myTimeOut and myTimeSpan is defined.
        private long myTimeout = 50000000L;   // In ticks, notice - 10 000 ticks = 1 ms !!!
        /// <summary>
        /// The 5 s default equals myTimeout, since 50,000,000 ticks / 10,000 ticks per ms = 5000
        /// ms.
        /// </summary>
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);

        /// <summary>
        /// Protected constructor for the BraretixCws instance.
        /// </summary>
        /// <param name="BraretixConnection">
        /// This is for storing an instance of parameter <paramref name="BraretixConnection"/>.
        /// </param>
        protected BraretixCws(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
                throw new ArgumentNullException("BraretixConnection");

            // The id is read once and kept, because Release needs it to find the registry entry.
            this.connectionId = BraretixConnection.GetConnectionId();

            BraretixConn = BraretixConnection;

            MethodBase myMethod = MethodBase.GetCurrentMethod();

            // The trace source is named after the namespace, so all instances share one trace
            // channel name.
            trace = new MarvinTraceSource(myMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.",
                                     myMethod.Name);

            trace.TraceVerbose("Version of {0}.dll is {1}."
                               , System.Reflection.Assembly.GetExecutingAssembly().GetName().Name
                               , System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

            trace.TraceVerbose("{0} called, instance count:{1}",
                                         MethodBase.GetCurrentMethod().Name, 
                                         ReferenceCount + 1);

        }
        /// <summary>
        /// Reference count of callers sharing this instance, changed only under
        /// BraretixCwsInstancesFlagLock in CreateInstance and ReleaseInstance; the constructor leaves
        /// it at 0, so the first CreateInstance brings it to 1.
        /// </summary>
        private int ReferenceCount { get { return referenceCount; } set { referenceCount = value; } }

        /// <summary>
        /// This method created an instance of BraretixCws objects.
        /// </summary>
        /// <param name="BraretixConnection">
        /// This is for storing an instance of parameter <paramref name="BraretixConnection"/>.
        /// </param>
        /// <returns>
        /// An instance of BraretixCws object.
        /// </returns>
        public static IBraretixCws CreateInstance(IBraretixConnection BraretixConnection)
        {
            
            if (BraretixConnection == null)
                throw new System.ArgumentNullException("BraretixConnection");

            // The registry lock is waited on for at most 5000 ms; after that the call fails with
            // SimultaneousResourceHandlingException instead of blocking indefinitely.
            if (Monitor.TryEnter(BraretixCwsInstancesFlagLock, 5000) == false)
            {
                throw new SimultaneousResourceHandlingException(
                    "The method is being called simultaneously.");
            }

            try
            {
                // One instance per connection id: a second CreateInstance on the same connection
                // returns the existing object and only raises its reference count.
                if (!BraretixCwsInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                    BraretixCwsInstances[BraretixConnection.GetConnectionId()] = new BraretixCws(BraretixConnection);

                // Incremented inside the lock so that a concurrent ReleaseInstance cannot remove
                // the entry between lookup and count update.
                BraretixCwsInstances[BraretixConnection.GetConnectionId()].ReferenceCount += 1;

                return BraretixCwsInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                // Exit runs in finally so the lock is released even when the constructor throws,
                // for example on a null connection id.
                Monitor.Exit(BraretixCwsInstancesFlagLock);
            }
        }


        /// <summary>
        /// This method performs initialization for BraretixCws messaging.
        /// </summary>
        /// <remarks>
        /// It creates and initialized the Braretix messaging object.
        /// </remarks>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            if (this.iBraretixMessaging == null)
            {
                if (braretixMessaging != null)
                {
                    this.iBraretixMessaging = braretixMessaging;
                }
                else
                {
                    // Only reached when no messaging object was injected; Initialize passes null,
                    // so this is the normal path.
                    IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(this.BraretixConn);
                    if (messaging == null)
                    {
                        System.Console.WriteLine("BraretixCws exception!");
                        throw new WrongConnectionTypeException();
                    }
                    messaging.Initialize();
                    this.iBraretixMessaging = messaging;
                }
            }
        }

        #region IBraretixCws Members

        /// <summary>
        /// This interface method performs the initialization BraretixCws interface.
        /// </summary>
        public void Initialize()
        {
            // Check if Braretix CWS instance is released already
            if (this.released)
                throw new ObjectDisposedException(this.ToString());

            // Check if Braretix CWS instance is initialized instance already
            if (this.initialized)
                return;

            // The initialized flag is set only after messaging setup succeeds, so a failed setup
            // leaves the instance uninitialized and a later Initialize retries it.
            this.InitializeMessaging(null);
            
            this.initialized = true;
        }

        #endregion IBraretixCws Members

        #region IBraretixIsiMessaging Members

        /// <summary>
        /// This method is used to check if the Braretix CWS instance is released or not.
        /// </summary>
        /// <returns>
        /// <b>true</b> if Braretix CWS instance is released, else <b>false</b>.
        /// </returns>
        internal virtual bool IsReleased()
        {
            return this.released;
        }

        /// <summary>
        /// This method is used to check if Braretix CWS instance is initialized or not.
        /// </summary>
        /// <returns>
        /// <b>true</b> if Braretix CWS instance is initialized, else <b>false</b>.
        /// </returns>
        internal virtual bool IsInitialized()
        {
            return this.initialized;
        }

        /// <summary>
        /// This interface method is used to perform the releasing of the Braretix CWS object.
        /// </summary>
        /// <param name="releasing">
        /// When set, releases the unmanaged resources.
        /// </param>
        protected virtual void Release(bool releasing)
        {
            // No need to release, if released already.
            // BraretixConnection may be closed, and then it causes exception.
            if (this.IsReleased())
                return;

            // The shared count is decremented first; only the caller that takes it to 0 goes on to
            // tear down trace and messaging below.
            int remaining = ReleaseInstance(connectionId);

           
            if (trace != null)
            {
                trace.TraceVerbose("{0} called, instance count:{1}",
                                     MethodBase.GetCurrentMethod().Name, 
                                     remaining);

            }

            // Other holders still use this instance, so trace and messaging must stay open for
            // them.
            if (remaining > 0)
            {
                return;
            }

            if (releasing)
            {
                // The order matters: released is set before messaging is released, so later device
                // calls fail with ObjectDisposedException instead of using a null iBraretixMessaging.
                trace.Close();

                this.released = true;
                initialized = false;
                // The connection id is cleared because the registry entry has already been removed
                // by ReleaseInstance.
                this.connectionId = string.Empty;

                this.iBraretixMessaging.Release();
                this.iBraretixMessaging = null;
            }
            
        }


        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // Uses the same 5000 ms bounded wait as CreateInstance, so release fails with
            // SimultaneousResourceHandlingException when the registry lock stays busy.
            if (Monitor.TryEnter(BraretixCwsInstancesFlagLock, 5000) == false)
            {
                throw new SimultaneousResourceHandlingException(
                    "The method is being called simultaneously.");
            }

            try
            {
                // An unknown id, such as the empty string left after a completed release, is
                // ignored without error.
                if (BraretixCwsInstances.ContainsKey(connectionId))
                {
                    BraretixCws braretixCws = BraretixCwsInstances[connectionId];
                    braretixCws.ReferenceCount -= 1;

                    // The entry is removed once the count reaches zero, so the next CreateInstance
                    // on this connection builds a fresh instance.
                    if (braretixCws.ReferenceCount <= 0)
                        BraretixCwsInstances.Remove(connectionId);
                }
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixCwsInstancesFlagLock);
            }
        }



        #endregion IBraretixIsiMessaging Members

        #region IReleasable Members

        /// <summary>
        /// This method implements the IReleasable interface method.
        /// </summary>
        public void Release()
        {
            // No need to release once released.
            // BraretixConnection may be closed, and then it causes exception.
            if (this.IsReleased())
                return;

            // Releasing before Initialize is rejected, which keeps Release(true) from calling
            // Release on a null messaging object.
            if (IsInitialized() == false)
                throw new System.InvalidOperationException("Not initialized.");

            trace.TraceVerbose("{0} called.",MethodBase.GetCurrentMethod().Name);
            this.Release(true);
            // Release is complete, so the GC is told not to run a finalizer for this object.
            GC.SuppressFinalize(this);
        }


        #endregion IReleasable Members

        #region Reply timeout configurations

        /// <summary>
        /// Handles timeout given as argument to a method. If argument value is 0 or negative it
        /// is handled as not sent by caller and common timeout value (defined in Cws init) is used
        /// for device control messaring. If goven timeout value is > 0, it is used for timeout.
        /// </summary>
        /// <param name="timeout">Time span for timeout that will be checked, returns either common timeout</param>
        /// <returns>returns time out value to use. Either common timeout (defined in Cws init) or timeout given as parameter</returns> 
        private TimeSpan getTimeOutValue(TimeSpan timeout)
        {
                  
           // Compare with a zero span: the default argument new TimeSpan() and any negative span
           // both fall back to the common timeout.
           int comparison = TimeSpan.Compare(timeout, new TimeSpan());
            // Example: GpsOn() with no argument uses myTimeSpan, 5 s unless configured;
            // GpsOn(TimeSpan.FromSeconds(20)) waits 20 s.
            if (comparison <= 0)
            {
                trace.TraceVerbose("Common timeout in use: " + myTimeSpan);
                return myTimeSpan;
            }
            trace.TraceVerbose("This case timeout set to: " + timeout);
            return timeout;
        }



        /// <summary>
        /// Response timeout in milliseconds. Obsolete, use ResponseTimeout instead.
        /// </summary>
        public long ConfigureTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.",MethodBase.GetCurrentMethod().Name);

                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");

                // Have to calculate back before returning..
                return myTimeout / 10000L;
            }

            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");

                // Zero is rejected as well as negatives, even though the message mentions only
                // negatives.
                if (value > 0L)
                {
                    // Milliseconds are converted to ticks, and myTimeSpan is rebuilt from them so
                    // both fields stay equal. Example: 2000 ms gives 20,000,000 ticks, which is
                    // 00:00:02.
                    myTimeout = value * 10000L;
                    myTimeSpan = new TimeSpan(myTimeout);
                    trace.TraceVerbose("Device Control Timeout: " + myTimeSpan);
                    Console.WriteLine("Cws timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Cws: Configure timeout does not allow negative value : " + value);
                    throw (new System.IO.InvalidDataException("Cws: Configure timeout does not allow negative ConfigureTimeout."));
                }
            }
        }


        /// <summary>
        /// A timespan-variable for controlling the timeout of the Device Control messaging
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.",MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("Cws timeout read: " + myTimeSpan);
                return myTimeSpan;
            }

            set
            {
                trace.TraceVerbose("{0} set called.",MethodBase.GetCurrentMethod().Name);
                // A zero span is rejected here too, because zero is what the device methods read
                // as "use the common timeout".
                if (value > new TimeSpan(0, 0, 0))
                {
                    // myTimeout is updated too, so ConfigureTimeout reflects a value set through
                    // this property.
                    myTimeSpan = value;
                    myTimeout = value.Ticks;
                    Console.WriteLine("Cws timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Cws: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw (new System.IO.InvalidDataException("Cws: ResponseTimeout does not allow negative ResponseTimeout."));
                }
            }
        }

        #endregion Reply timout configurations

        #region GPS Device Control functions

        /// <summary>
        /// Requests the testing device to turn its GPS receiver on.
        /// </summary>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns>Device control service function execution status</returns>
        /// <example>
        /// The following example demonstrates asking the testing device to turn on it's GPS-receiver.
        /// <code>
        /// BraretixConnectionUSB connection = new BraretixConnectionUSB("COM5");
        /// connection.Initialize();
        /// IBraretixCws cws = BraretixCws.CreateInstance(connection);
        /// cws.Initialize();
        /// int status = cws.GpsOn();
        /// </code>
        /// </example>
        public int GpsOn(TimeSpan timeout = new TimeSpan())
        {
            // Initialization is checked before release; because Release clears initialized, a
            // released instance fails here with InvalidOperationException rather than
            // ObjectDisposedException.
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.",MethodBase.GetCurrentMethod().Name);
            

            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x6c;

            // The request is two payload bytes, a 0x01 test-server selector followed by 0x00,
            // which is the sub-block count since no sub-block follows; GpsOff differs only in
            // sending 0x00 as the first byte.
            isiMessage += (byte)0x01;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            // Any messaging failure, not only an expired wait, is rethrown as TimeoutException,
            // with the original message kept in its text.
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            // A common reply means the device did not run the service: it either requires
            // authentication or does not support the service.
            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " + 
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name + 
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", 
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " + 
                                                System.Reflection.MethodBase.GetCurrentMethod().Name + 
                                                " is not supported by the device!");
            }

            int index = 0;
            // The first data byte is the test-server status and is returned raw; the caller must
            // interpret any non-zero value.
            int responseStatus = isiResponse.IsiData[index];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }

        /// <summary>
        /// Measures the testing device GPS receiver signal strength return it in dB and Hz.
        /// </summary>
        /// <param name="frequency">GPS frequency channel</param>
        /// <param name="sampleCount">Sampling count</param>
        /// <param name="integrationCount">Integration count</param>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns></returns>
        /// <example>
        /// The following example demonstrates asking the testing device to measure its GPS CNO.
        /// <code>
        /// BraretixConnectionUSB connection = new BraretixConnectionUSB("COM5");
        /// connection.Initialize();
        /// IBraretixCws cws = BraretixCws.CreateInstance(connection);
        /// cws.Initialize();
        /// // set arguments here. Variables must be defined beforehand: uint frequency, uint sampleCount, uint IntegrationCount
        /// GpsCnoResult cnoResult = cws.GpsMeasureCno(frequency, sampleCount, integrationCount);
        /// </code>
        /// </example> 
        public GpsCnoResult GpsMeasureCno(uint frequency, uint sampleCount, uint integrationCount, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);            


            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x6C;

            // The second byte, 0x01, announces one sub-block; the sub-block is declared as 12
            // bytes including its 4-byte id and length header.
            isiMessage += (byte)0x02;
            isiMessage += (byte)0x01;

            isiMessage += HelperFunctions.MsOfWord(2566); // Sub-block Id
            isiMessage += HelperFunctions.LsOfWord(2566);
            // The sub-block is 2-byte id + 2-byte length + 4-byte frequency + 1-byte sample count
            // + 1-byte integration count + 2 padding bytes, for 12 bytes in total.
            isiMessage += HelperFunctions.MsOfWord(12); // Sub-block Lenght
            isiMessage += HelperFunctions.LsOfWord(12);
            // The frequency goes most significant byte first. Example: 0x00011234 is sent as 00 01
            // 12 34.
            isiMessage += HelperFunctions.HiByteOfDWord(frequency);
            isiMessage += HelperFunctions.HMidByteOfDWord(frequency);            
            isiMessage += HelperFunctions.LMidByteOfDWord(frequency);
            isiMessage += HelperFunctions.LoByteOfDWord(frequency);
            // Casting to byte keeps only the low 8 bits, so counts above 255 wrap. Example: 300 is
            // sent as 44.
            isiMessage += (byte)sampleCount;            
            isiMessage += (byte)integrationCount;
            isiMessage += (byte)0x00;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            GpsCnoResult cnoResult = new GpsCnoResult();

            int index = 0;
            
            int serverStatus = isiResponse.IsiData[index];
            cnoResult.TestServerStatus = serverStatus;
            
            index++;
            int amountSubBl = isiResponse.IsiData[index];
            trace.TraceVerbose("Response amount of SubBlocks: " + amountSubBl);

            // The reply layout is status, count, a 2-byte id, a 2-byte length, a 4-byte frequency,
            // then a 2-byte level.
            if (amountSubBl > 0)
            {
                index++;
                int receiveSubblockId = HelperFunctions.MsLsToWord(isiResponse.IsiData[index], isiResponse.IsiData[index + 1]);

                // Only the expected reply sub-block is accepted; any other id aborts parsing
                // rather than reading its fields as a measurement.
                if (receiveSubblockId != 2567)
                {
                    trace.TraceError("Unknown subblock {0}!", receiveSubblockId);
                    throw new BraretixDeviceException("Unknown subblock: " + receiveSubblockId);
                }
                // These four increments skip the 2-byte id just read and the 2-byte sub-block
                // length.
                index++;
                index++;
                index++;
                index++;

                cnoResult.MeasuredFrequency = HelperFunctions.fourBytesToUInt32(isiResponse.IsiData[index],
                                                                                isiResponse.IsiData[index + 1], 
                                                                                isiResponse.IsiData[index + 2], 
                                                                                isiResponse.IsiData[index + 3]);
                
                // Together with the increment below, these move index past the 4 frequency bytes
                // to the signal level word.
                index++;
                index++;
                index++;
                
                trace.TraceVerbose("Response MeasuredFrequency: " + cnoResult.MeasuredFrequency);
                index++;
                cnoResult.MeasuredSignalLevel = HelperFunctions.MsLsToWord(isiResponse.IsiData[index], isiResponse.IsiData[index + 1]);
                trace.TraceVerbose("Response MeasuredSignalLevel: " + cnoResult.MeasuredSignalLevel);

            }
            else //Throws an exception if subblock is missing
            {
                // A missing sub-block is an error only when the status reports success; a non-zero
                // status is returned with the measurement fields left at their defaults.
                if (cnoResult.TestServerStatus == 0)
                {
                    trace.TraceError("Subblock missing from GPS CNO reply");
                    throw new BraretixDeviceException("Subblock missing from GPS CNO reply");
                }
            }
            
            trace.TraceVerbose("Response status: " + serverStatus);
            System.Console.WriteLine("Response status: " + serverStatus);

            return cnoResult;

        }

        /// <summary>
        /// Requests the testing device to turn its GPS receiver off.
        /// </summary>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns>Device control service function execution status</returns>
        /// <example>
        /// The following example demonstrates asking the testing device to turn off it's GPS-receiver.
        /// <code>
        /// BraretixConnectionUSB connection = new BraretixConnectionUSB("COM5");
        /// connection.Initialize();
        /// IBraretixCws cws = BraretixCws.CreateInstance(connection);
        /// cws.Initialize();
        /// cws.GpsOff();
        /// </code>
        /// </example> 
        public int GpsOff(TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            

            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x6c;

            isiMessage += (byte)0x00;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int index = 0;
            int responseStatus = isiResponse.IsiData[index];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }

        #endregion

        #region FM Device Control functions

        /// <summary>
        /// Requests the testing device to measure given FM frequency's RSSI level using FM or IF source antenna. 
        /// </summary>
        /// <param name="frequency">FM frequency</param>
        /// <param name="rfSource">1 = measurement done using FM antenna, 2 = IF antenna measurement (TEG box)</param>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns></returns>
        public FmRssiResult FmReadRssi(uint frequency, uint rfSource, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            
            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x26;

            // The first byte is the selector 0x00, and the second byte, 0x01, is the sub-block
            // count.
            isiMessage += (byte)0x00;
            isiMessage += (byte)0x01;

            isiMessage += HelperFunctions.MsOfWord(2587); //Sub-block Id
            isiMessage += HelperFunctions.LsOfWord(2587);
            isiMessage += HelperFunctions.MsOfWord(12); //Sub-block Lenght
            isiMessage += HelperFunctions.LsOfWord(12);  
            isiMessage += HelperFunctions.HiByteOfDWord(frequency);
            isiMessage += HelperFunctions.HMidByteOfDWord(frequency);
            isiMessage += HelperFunctions.LMidByteOfDWord(frequency);
            isiMessage += HelperFunctions.LoByteOfDWord(frequency); 
            // rfSource is truncated to one byte; 1 selects the FM antenna and 2 the IF antenna, as
            // documented above. The three zero bytes that follow pad the sub-block to its declared
            // 12 bytes.
            isiMessage += (byte)rfSource;  
            isiMessage += (byte)0x00;
            isiMessage += (byte)0x00;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            FmRssiResult signalRes = new FmRssiResult();
            int index = 0;
            signalRes.TestServerStatus = isiResponse.IsiData[index++];
            
            int amountSubBl = isiResponse.IsiData[index++];
            trace.TraceVerbose("Response amount of SubBlocks: " + amountSubBl);

            if (amountSubBl > 0)
            {
                // The C# language evaluates arguments left to right, so the first index++ reads
                // the high byte and the second reads the low byte.
                int receiveSubblockId = HelperFunctions.MsLsToWord(isiResponse.IsiData[index++], isiResponse.IsiData[index++]);

                if (receiveSubblockId != 2588)
                {
                    trace.TraceError("Unknown subblock {0}!", receiveSubblockId);
                    throw new BraretixDeviceException("Unknown subblock: " + receiveSubblockId);
                }
                // Skips the 2-byte sub-block length; the signal level follows directly.
                index += 2;

                signalRes.MeasuredSignalLevel = HelperFunctions.MsLsToWord(isiResponse.IsiData[index++], isiResponse.IsiData[index++]);
                trace.TraceVerbose("Response MeasuredSignalLevel: " + signalRes.MeasuredSignalLevel);
                

            }
            else //Throws an exception if subblock is missing
            {
                if (signalRes.TestServerStatus == 0)
                {
                    trace.TraceError("Subblock missing from FM RSSI reply");
                    throw new BraretixDeviceException("Subblock missing from FM RSSI reply");
                }
            }
            
            trace.TraceVerbose("Response status: " + signalRes.TestServerStatus);
            System.Console.WriteLine("Response status: " + signalRes.TestServerStatus);

            return signalRes;
        }

        #endregion FM Device Control functions

        #region Bluetooth Device Control functions
        
        #region BT Device Control functions

        /// <summary>
        /// Requests the testing device set its Bluetooth device in Tx mode.
        /// </summary>
        /// <param name="channel">Measurement frequency channel</param>
        /// <param name="power">Measurement power level</param>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns></returns>
        public int StartBtTx(uint channel, uint power, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            
            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x24;

            isiMessage += (byte)0x00;
            isiMessage += (byte)0x01;

            isiMessage += HelperFunctions.MsOfWord(2589); //Sub-block Id
            isiMessage += HelperFunctions.LsOfWord(2589);
            // The declared length of 8 covers the 4-byte header plus the two 16-bit words, channel
            // and power.
            isiMessage += HelperFunctions.MsOfWord(8); //Sub-block Lenght
            isiMessage += HelperFunctions.LsOfWord(8);  
            
            // channel and power are cast to ushort, so only their low 16 bits are sent. Example:
            // 0x10005 is sent as 00 05.
            isiMessage += HelperFunctions.MsOfWord((ushort)channel);
            isiMessage += HelperFunctions.LsOfWord((ushort)channel);
            isiMessage += HelperFunctions.MsOfWord((ushort)power); 
            isiMessage += HelperFunctions.LsOfWord((ushort)power);
            

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int index = 0;
            int responseStatus = isiResponse.IsiData[index++];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;

        }

        

        /// <summary>
        /// Requests the testing device to stop its Bluetooth Tx or Rx operation
        /// </summary>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global cws default</param>
        public int StopBtTx(TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }
            
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.",MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            
            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x24;

            // The 0x01 selector on message 0x24 stops BT, while StartBtTx uses 0x00 with one
            // sub-block.
            isiMessage += (byte)0x01;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int index = 0;
            int responseStatus = isiResponse.IsiData[index++];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }
        
        #endregion BT Device Control functions

        #endregion Bluetooth Device Control functions

        #region TV Device Control functions

        /// <summary>
        /// Requests the testing device to turn its TV receiver on.
        /// </summary>
        /// <param name="freq">TV measurement frequency channel</param>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns></returns>
        public int StartTv(uint freq, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            
            
            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x06;

            // First byte 0x01 starts the TV receiver, and the second byte announces one 8-byte
            // sub-block carrying the 4-byte frequency.
            isiMessage += (byte)0x01;
            isiMessage += (byte)0x01;

            isiMessage += HelperFunctions.MsOfWord(2590); //Sub-block Id
            isiMessage += HelperFunctions.LsOfWord(2590);
            isiMessage += HelperFunctions.MsOfWord(8); //Sub-block Lenght
            isiMessage += HelperFunctions.LsOfWord(8);  
            isiMessage += HelperFunctions.HiByteOfDWord(freq);
            isiMessage += HelperFunctions.HMidByteOfDWord(freq);
            isiMessage += HelperFunctions.LMidByteOfDWord(freq);
            isiMessage += HelperFunctions.LoByteOfDWord(freq); 

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int index = 0;
            int responseStatus = isiResponse.IsiData[index++];

            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }

        /// <summary>
        /// Requests the testing device to turn off its TV receiver.
        /// </summary>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns></returns>
        public int StopTv(TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            
            
            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x06;

            isiMessage += (byte)0x00;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int index = 0;
            int responseStatus = isiResponse.IsiData[index++];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }

        /// <summary>
        /// Measures the currently set TV signal quality
        /// </summary>
        /// <param name="maxWait">Maximum measurement time in milliseconds</param>
        /// <param name="timeout">Exchange response wait timeout, or 0 to use global default</param>
        /// <returns></returns>
        public TvSignalResult TvMeasureSignal(int maxWait, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            
            
            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x06;

            // A positive maxWait selects request 0x03 and any other value selects 0x02, but the
            // maxWait value itself is never sent.
            if (maxWait > 0)
                isiMessage += (byte)0x03;
            else
                isiMessage += (byte)0x02;

            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            TvSignalResult signalRes = new TvSignalResult();
            int index = 0;
            signalRes.TestServerStatus = isiResponse.IsiData[index++];
            
            int amountSubBl = isiResponse.IsiData[index++];
            trace.TraceVerbose("Response amount of SubBlocks: " + amountSubBl);

            if (amountSubBl > 0){
                int receiveSubblockId = HelperFunctions.MsLsToWord(isiResponse.IsiData[index++], isiResponse.IsiData[index++]);

                if (receiveSubblockId != 2591)
                {
                    trace.TraceError("Unknown subblock {0}!",receiveSubblockId);
                    throw new BraretixDeviceException("Unknown subblock: " + receiveSubblockId);
                }
                // Skips the 2-byte sub-block length before the five 32-bit signed values.
                index++;
                index++;

                // The values are read in a fixed order: SNR, RSSI, power, offset, then BER, each 4
                // bytes, for 20 bytes in total after the header.
                signalRes.Snr = HelperFunctions.fourBytesToInt32(isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++]);
                signalRes.Rssi = HelperFunctions.fourBytesToInt32(isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++]);
                signalRes.Power = HelperFunctions.fourBytesToInt32(isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++]);
                signalRes.Offset = HelperFunctions.fourBytesToInt32(isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++]);
                signalRes.Ber = HelperFunctions.fourBytesToInt32(isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++], isiResponse.IsiData[index++]);            

                trace.TraceVerbose("Signal stats: SNR {0}, RSSI {1}, Pwr {2}, Offset {3}, BER {4}",
                    signalRes.Snr, signalRes.Rssi, signalRes.Power, signalRes.Offset, signalRes.Ber);
            }
            else //Throws an exception if subblock is missing
            {
                if (signalRes.TestServerStatus == 0)
                {
                    trace.TraceError("Subblock missing from TV measurement reply");
                    throw new BraretixDeviceException("Subblock missing from TV measuremen reply");
                }
            }
            trace.TraceVerbose("Response status: " + signalRes.TestServerStatus);
            System.Console.WriteLine("Response status: " + signalRes.TestServerStatus);

            return signalRes;
        }

        #endregion TV Device Control functions

        #region WLAN Device Control functions      
        
        /// <summary>
        /// Requests the testing device to initialize its WLAN receiver for RSSI measurement
        /// </summary>
        /// <param name="band">WLAN SoS TEST Server OperationBand</param>
        /// <param name="channel">WLAN SoS TEST Server ChannelNumber</param>
        /// <param name="timeout">Exchange response wait timeout time</param>
        public int StartWlanRx(uint band, uint channel, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.",MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            

            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x22;

            isiMessage += (byte)0x00;
            isiMessage += (byte)0x01;

            isiMessage += HelperFunctions.MsOfWord(2568); //Sub-block Id
            isiMessage += HelperFunctions.LsOfWord(2568);
            isiMessage += HelperFunctions.MsOfWord(8); //Sub-block Lenght
            isiMessage += HelperFunctions.LsOfWord(8);  

            // Add Band (only byte). 
            // Send as two byte because LsOfWord is used
            isiMessage += HelperFunctions.MsOfWord((ushort)band); 
            isiMessage += HelperFunctions.LsOfWord((ushort)band);

            // Add channel (only byte)
            // Send as two byte because LsOfWord is used
            isiMessage += HelperFunctions.MsOfWord((ushort)channel);            
            isiMessage += HelperFunctions.LsOfWord((ushort)channel);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            // Only the status byte is read; any sub-blocks in the reply are ignored.
            int responseStatus = isiResponse.IsiData[0];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }

        /// <summary>
        /// Requests the testing device to do a RSSI measurement using WLAN receiver. WLAN receiver must be initialized before RSSI measurement
        /// </summary>
        /// <param name="timeout">Exchange response wait timeout time</param>
        public WlanResult WlanReadRssi(TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            

            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x22;

            isiMessage += (byte)0x01;
            isiMessage += (byte)0x00;            

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            WlanResult wlanRes = new WlanResult();
            int index = 0;
            wlanRes.ServerStatus = isiResponse.IsiData[index++];

            int amountSubBl = isiResponse.IsiData[index++];
            trace.TraceVerbose("Response amount of SubBlocks: " + amountSubBl);

            if (amountSubBl > 0){
                int receiveSubblockId = HelperFunctions.MsLsToWord(isiResponse.IsiData[index++], isiResponse.IsiData[index++]);

                if (receiveSubblockId != 2569)
                {
                    trace.TraceError("Unknown subblock {0}!",receiveSubblockId);
                    throw new BraretixDeviceException("Unknown subblock: " + receiveSubblockId);
                }
                // Skips the 2-byte sub-block length; the 16-bit signal level follows directly.
                index += 2;

                wlanRes.SignalLevel = HelperFunctions.MsLsToWord(isiResponse.IsiData[index++], isiResponse.IsiData[index++]);
                trace.TraceVerbose("Signal RSSI {0}",wlanRes.SignalLevel);
            }
            else //Throws an exception if subblock is missing
            {
                if (wlanRes.ServerStatus == 0)
                {
                    trace.TraceError("Subblock missing from WLAN RSSI measurement reply");
                    throw new BraretixDeviceException("Subblock missing from WLAN RSSI measurement reply");
                }
            }
           

            trace.TraceVerbose("Response status: " + wlanRes.ServerStatus);
            System.Console.WriteLine("Response status: " + wlanRes.ServerStatus);

            return wlanRes;
        }

        /// <summary>
        /// Requests the testing device to release resources taken to WlanReadRssi measurement.
        /// </summary>
        /// <param name="timeout">Exchange response wait timeout time</param>
        public int StopWlanRx(TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.",MethodBase.GetCurrentMethod().Name);
            
            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x22;

            isiMessage += (byte)0x02;
            isiMessage += (byte)0x00;            

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int responseStatus = isiResponse.IsiData[0];
           
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }

        /// <summary>
        /// Requests the testing device to initialize its WLAN receiver for TX loop mode
        /// </summary>
        /// <param name="band">WLAN SoS TEST Server OperationBand</param>
        /// <param name="channel">WLAN SoS TEST Server ChannelNumber</param>
        /// <param name="power">WLAN SoS TEST Server TxPower</param>
        /// <param name="timeout">Exchange response wait timeout time</param>
        public int StartWlanTx(uint band, uint channel, uint power, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.",MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            

            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x22;

            // TX loop setup uses selector 0x03, and StartWlanTxLoop uses 0x05 with the same
            // sub-block id 2576. Both declare a 12-byte sub-block: header, band, channel, power
            // and 2 padding bytes.
            isiMessage += (byte)0x03;
            isiMessage += (byte)0x01;

            isiMessage += HelperFunctions.MsOfWord(2576); //Sub-block Id
            isiMessage += HelperFunctions.LsOfWord(2576);
            isiMessage += HelperFunctions.MsOfWord(12); //Sub-block Lenght
            isiMessage += HelperFunctions.LsOfWord(12);           
            isiMessage += HelperFunctions.MsOfWord((ushort)band);
            isiMessage += HelperFunctions.LsOfWord((ushort)band);
            isiMessage += HelperFunctions.MsOfWord((ushort)channel);
            isiMessage += HelperFunctions.LsOfWord((ushort)channel);
            isiMessage += HelperFunctions.MsOfWord((ushort)power);
            isiMessage += HelperFunctions.LsOfWord((ushort)power);
            isiMessage += (byte)0x00;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));            

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int responseStatus = isiResponse.IsiData[0];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);
          
            // Return message resource status (1 byte)
            return responseStatus;
        }

        /// <summary>
        /// Requests the testing device to stop using WLAN TX loop mode.
        /// </summary>
        /// <param name="timeout">Exchange response wait timeout time</param>
        public int StopWlanTx(TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.",MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            

            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x22;

            isiMessage += (byte)0x04;
            isiMessage += (byte)0x00;            

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            int responseStatus = isiResponse.IsiData[0];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            // Return message resource status (1 byte)
            return responseStatus;
        }

        /// <summary>
        /// Configures WLAN SoS TEST Server into TxLoop mode and starts the packet transmission in TxLoop mode.
        /// </summary>
        /// <param name="band">WLAN SoS TEST Server OperationBand</param>
        /// <param name="channel">WLAN SoS TEST Server ChannelNumber</param>
        /// <param name="power">WLAN SoS TEST Server TxPower</param>
        /// <param name="timeout">Exchange response wait timeout time</param>
        public WlanResult StartWlanTxLoop(uint band, uint channel, uint power, TimeSpan timeout = new TimeSpan())
        {
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.",MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.",MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            

            // Compose IsiMessage
            IsiMessage isiMessage = new IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = 0x22;

            isiMessage += (byte)0x05;
            isiMessage += (byte)0x01;

            isiMessage += HelperFunctions.MsOfWord(2576); //Sub-block Id
            isiMessage += HelperFunctions.LsOfWord(2576);
            isiMessage += HelperFunctions.MsOfWord(12); //Sub-block Lenght
            isiMessage += HelperFunctions.LsOfWord(12);
            isiMessage += HelperFunctions.MsOfWord((ushort)band);
            isiMessage += HelperFunctions.LsOfWord((ushort)band);
            isiMessage += HelperFunctions.MsOfWord((ushort)channel);
            isiMessage += HelperFunctions.LsOfWord((ushort)channel);
            isiMessage += HelperFunctions.MsOfWord((ushort)power);
            isiMessage += HelperFunctions.LsOfWord((ushort)power);
            isiMessage += (byte)0x00;
            isiMessage += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));        

            // If caller didn't give timeout, the common cws timeout value is used!
            // Timeout for call have to be capsulated to the method so it will be tidier in all device control methods.
            TimeSpan myTimeOut = getTimeOutValue(timeout);

            // Send and receive response with timeout
            IsiMessage isiResponse;
            try
            {
                isiResponse = iBraretixMessaging.SendAndReceive(isiMessage, myTimeOut);
            }
            catch (Exception e)
            {
                //Modified to return timeout exception
                string errorMessage =
                    string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);

                trace.TraceError(errorMessage);
                throw new TimeoutException(errorMessage);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiResponse, false));

            if (HelperFunctions.IsThisCommonMsg(isiResponse))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiResponse))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                      System.Reflection.MethodBase.GetCurrentMethod().Name);

                    throw new BraretixDeviceAuthenticationException("Service: " +
                                                                 System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                                 " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                 System.Reflection.MethodBase.GetCurrentMethod().Name);

                throw new BraretixDeviceException("Service: " +
                                                System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                " is not supported by the device!");
            }

            WlanResult wlanRes = new WlanResult();
            int index = 0;
            wlanRes.ServerStatus = isiResponse.IsiData[index++];

            int amountSubBl = isiResponse.IsiData[index++];
            trace.TraceVerbose("Response amount of SubBlocks: " + amountSubBl);

            if (amountSubBl > 0){
                int receiveSubblockId = HelperFunctions.MsLsToWord(isiResponse.IsiData[index++], isiResponse.IsiData[index++]);

                // The loop reply must carry its own sub-block id, which is not the one
                // WlanReadRssi expects.
                if (receiveSubblockId != 2586)
                {
                    trace.TraceError("Unknown subblock {0}!",receiveSubblockId);
                    throw new BraretixDeviceException("Unknown subblock: " + receiveSubblockId);
                }
                index += 2;

                wlanRes.SignalLevel = HelperFunctions.MsLsToWord(isiResponse.IsiData[index++], isiResponse.IsiData[index++]);
                trace.TraceVerbose("Signal RSSI {0}",wlanRes.SignalLevel);
            }
            else //Throws an exception if subblock is missing
            {
                // As in the other readers, an empty reply fails only when the status is 0.
                if (wlanRes.ServerStatus == 0)
                {
                    trace.TraceError("Subblock missing from WLAN RSSI measurement reply");
                    throw new BraretixDeviceException("Subblock missing from WLAN RSSI measurement reply");
                }
            }
            
            trace.TraceVerbose("Response status: " + wlanRes.ServerStatus);
            System.Console.WriteLine("Response status: " + wlanRes.ServerStatus);

            return wlanRes;
        }

        #endregion WLAN Device Control functions
    }
}
