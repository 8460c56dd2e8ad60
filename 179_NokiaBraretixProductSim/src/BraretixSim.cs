namespace Nokia.Braretix.Product.Sim
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using Nokia.Fuse.Messages;
    using Nokia.Braretix.Connectivity;
    using Nokia.Braretix.Connectivity.Messaging;
    using Nokia.Marvin.Utilities;
    using Nokia.RD.MessageAPI.SosTest;

    /// <summary>
    /// BraretixSim class for Product Sim. Main operation is send and receive
    /// with specific constructed ISI messages.
    /// </summary>
    /// <remarks>
    /// BraretixSim class has functionality required for sending and receiving 
    /// the ISI messages respectivelu to a server and has ability to operation specific
    /// requests. If unsupported operation is called higher abstraction
    /// layer receives exception.</remarks>
    public class BraretixSim : IBraretixSim
    {
        #region Private Static Members

        /// <summary>
        /// This maps a connection id to the single shared instance for that connection. Every read
        /// or write happens under BraretixSimInstancesFlagLock.
        /// </summary>
        private static readonly Dictionary<string, BraretixSim> BraretixSimInstances;
        private static readonly object BraretixSimInstancesFlagLock;

        #endregion

        #region Private Members

        private readonly IBraretixConnection BraretixConn;

        private IBraretixIsiMessaging iBraretixMessaging;
        private bool released;

        private bool initialized;
        private string connectionId;
        private MarvinTraceSource trace;
        /// <summary>
        /// This counts the CreateInstance calls not yet matched by a release. It changes only under
        /// the static lock, in CreateInstance and ReleaseInstance.
        /// </summary>
        private int referenceCount;
        #endregion

        // Interface
        // is connection can be get like this
        public IBraretixConnection BraretixConnection
        {
            get { return BraretixConn; }
        }

        #region 1 Static Constructors

        /// <summary>
        /// Initializes the <see cref="BraretixSim"/> class.
        /// </summary>
        static BraretixSim()
        {
            BraretixSimInstancesFlagLock = new object();
            BraretixSimInstances = new Dictionary<string, BraretixSim>();
        }

        #endregion

        #region Access Constructors and Destructors

        /// <summary>
        /// This holds the timeout in 100 ns ticks, so 50,000,000 ticks is 5 seconds. Only
        /// ConfigureTimeout reads or writes it; requests use myTimeSpan.
        /// </summary>
        private long myTimeout = 50000000; // Configured timeout for ISI message responses. One tick = 100 ns => 5 sec timeout
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5); // The same timeout, but check ConfigureTimeout method - it is using the other one.

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixSim"/> class.
        /// </summary>
        /// <param name="BraretixConnection">The lamde connection.</param>
        /// <exception cref="System.ArgumentNullException">BraretixConnection gets null.</exception>
        protected BraretixSim(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            connectionId = BraretixConnection.GetConnectionId();

            BraretixConn = BraretixConnection;

            MethodBase mBase = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(mBase.DeclaringType.Namespace);

            trace.TraceVerbose("{0} being initialized.", mBase.Name);
            trace.TraceVerbose("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // The count is shown plus one because CreateInstance increments it only after this
            // constructor returns.
            trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, (ReferenceCount + 1));
        }

        #endregion

        #region Public Static Methods

        private int ReferenceCount
        {
            get => referenceCount;
            set => referenceCount = value;
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="BraretixConnection">The braretix connection.</param>
        /// <returns>
        /// BraretixSim class instance.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">BraretixConnection gets null.</exception>
        /// <exception cref="SimultaneousResourceHandlingException">Locking has timed out.</exception>
        public static IBraretixSim CreateInstance(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            // The lock is held for at most 5 seconds. Contention beyond that becomes an exception
            // instead of a blocked caller.
            if (!Monitor.TryEnter(BraretixSimInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (!BraretixSimInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                {
                    // The connection id is read again on every lookup, so the key assumes
                    // GetConnectionId returns the same value each time.
                    BraretixSimInstances[BraretixConnection.GetConnectionId()] = new BraretixSim(BraretixConnection);
                }

                BraretixSimInstances[BraretixConnection.GetConnectionId()].ReferenceCount++;

                return BraretixSimInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                Monitor.Exit(BraretixSimInstancesFlagLock);
            }
        }
        #endregion

        #region Internal Methods

        /// <summary>
        /// An injected messaging object replaces the one normally built from the connection. A
        /// second call is ignored once messaging exists.
        /// </summary>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            if (iBraretixMessaging == null)
            {
                // This 'if' for mocking.
                if (braretixMessaging == null)
                {
                    iBraretixMessaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    // A null from CreateInstance is reported as a WrongConnectionTypeException
                    // before Initialize is called.
                    if (iBraretixMessaging == null)
                    {
                        System.Console.WriteLine("BraretixSim exception!");
                        throw new WrongConnectionTypeException();
                    }
                    iBraretixMessaging.Initialize();
                }
                else
                {
                    iBraretixMessaging = braretixMessaging;
                }
            }
        }

        internal virtual bool IsReleased() { return released; }
        internal virtual bool IsInitialized() { return initialized; }
        #endregion

        #region Protected Methods

        /// <summary>
        /// Releases the unmanaged resources used by the BraretixSim and optionally releases the managed resources.
        /// If unmanaged resources gets cleaned-up more than once then ObjectDisposedException is thrown.
        /// </summary>
        /// <remarks>If BraretixSim class wrapper is inherited children is also stopped from operating.
        /// ObjectDisposedException is not thrown in any further.</remarks>
        /// <param name="releasing">
        /// <c>true</c> if the method was called from Dispose method;
        /// <c>false</c> if the Destructor called releasing the resources.
        /// </param>
        protected virtual void Release(bool releasing)
        {
            if (IsReleased()) { return; }
            int remaining = ReleaseInstance(connectionId);

            if (trace != null)
            {
                trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, remaining);
            }

            // Other holders still share this instance, so it stays usable and is not marked
            // released.
            if (remaining > 0) { return; }

            if (releasing)
            {
                trace.Close();
                trace = null;
                released = true;
                initialized = false;
                connectionId = string.Empty;
                // This assumes Initialize has run. The public Release checks that before getting
                // here, but a direct call on an uninitialized instance would hit a null here.
                iBraretixMessaging.Release();
                iBraretixMessaging = null;
            }
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// This drops one reference and removes the map entry at zero or below. After that, the
        /// next CreateInstance for the same id builds a fresh instance.
        /// </summary>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            if (!Monitor.TryEnter(BraretixSimInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (BraretixSimInstances.ContainsKey(connectionId))
                {
                    BraretixSim instance = BraretixSimInstances[connectionId];
                    instance.ReferenceCount--;
                    if (instance.ReferenceCount <= 0)
                    {
                        BraretixSimInstances.Remove(connectionId);
                    }
                }
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixSimInstancesFlagLock);
            }
        }
        #endregion

        #region IBraretixSim members

        /// <summary>
        /// Initializes the messaging used by the sim service.
        /// </summary>
        /// <exception cref="ObjectDisposedException">The instance has been released.</exception>
        public void Initialize()
        {
            if (released) { throw new ObjectDisposedException(ToString()); }

            // Repeated calls are harmless. Messaging is created only on the first call.
            if (!initialized)
            {
                InitializeMessaging(null);
                initialized = true;
            }
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <remarks>
        /// <para>
        /// <see cref="Release"/> creates the memory condition
        /// to enable the garbage collector
        /// to reclaim memory occupied by virtual machine.
        /// </para>
        /// <para>
        /// <see cref="Release"/> removes the last reference from SOS Server.
        /// Following sim operations after Release- calling  
        /// are throwing exceptions.
        /// </para>
        /// <para>
        /// If BraretixSim class wrapper is inherited children is also stopped from operating. 
        /// ObjectDisposedException is thrown.
        /// </para>
        /// </remarks>
        public void Release()
        {
            if (IsReleased()) { return; }

            // Releasing an instance that was created but never initialized throws, so its
            // reference stays counted.
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }

            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

            Release(true);
            // The finalizer is suppressed even when other references keep the instance alive.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Configures the timeout in milliseconds
        /// which is the maximum time between request
        /// and response until the timeout.
        /// </summary>
        public long ConfigureTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // This converts ticks to milliseconds: 50,000,000 / 10,000 = 5000 ms.
                return myTimeout / 10000;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected as well as negative values. The setter also rebuilds
                // myTimeSpan, which is the value requests actually use.
                if (value > 0)
                {
                    // Example: 2000 ms becomes 20,000,000 ticks, which is 2 seconds.
                    myTimeout = value * 10000;
                    myTimeSpan = new TimeSpan(myTimeout);
                    System.Console.WriteLine("Sim timeout: " + myTimeSpan);
                    trace.TraceVerbose("Sim timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Sim: Configure timeout does not allow negative ConfigureTimeout: " + value);
                    throw new System.IO.InvalidDataException("Sim: Configure timeout does not allow negative ConfigureTimeout");
                }
            }
        }
        /// <summary>
        /// Gets or sets the response timeout.
        /// </summary>
        /// <value>
        /// The response timeout.
        /// </value>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                System.Console.WriteLine("Sim timeout read: " + myTimeSpan);
                return myTimeSpan;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                // Only strictly positive spans are accepted. This setter updates myTimeout too,
                // so ConfigureTimeout reports the value in use.
                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    myTimeout = value.Ticks;
                    System.Console.WriteLine("Sim timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Sim: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new System.IO.InvalidDataException("Sim: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }
        /// <summary>
        /// Gets the duel sim status.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <param name="IfType">Type of the if.</param>
        /// <returns>
        /// Duel SIM status.
        /// </returns>
        /// <exception cref="Connectivity.BraretixDeviceAuthenticationException">Service requires authentication before usage!</exception>
        /// <exception cref="Connectivity.BraretixDeviceException">Service is not supported by the device!</exception>
        /// <exception cref="TimeoutException">Timeout has happened during the method call.</exception>
        public int GetDualSimStatus(int Slot, int IfType)
        {
            // Conditions 
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }
            if (IsReleased()) { throw new ObjectDisposedException(ToString()); }

            // Service
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            IsiMessage msg = new IsiMessage();
            msg.Resource = SosTestResource.ResourceId;
            // Request layout: slot, interface type and notify type, each a single byte, followed
            // by three zero padding bytes. The int arguments are truncated to their low byte.
            msg.MessageId = 0x86; // DUAL_SIM_STATUS_REQ

            trace.TraceVerbose("SIM Slot: " + Slot);
            msg += (byte)Slot;

            trace.TraceVerbose("SIM IfType: " + IfType);
            msg += (byte)IfType;

            msg += (byte)0x02; // NotifyType tell RTC to send notify status change always

            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(msg, true));

            IsiMessage response;

            try
            {
                response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
            }
            catch (Exception ex)
            {
                string message = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), ex.Message);
                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // A common reply means the device rejected the request, either because authentication
            // is needed or because the service is not supported. Its data is never parsed as a
            // normal reply.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new Connectivity.BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int i = 0;

            // Byte 0 is the status. On success the result is the byte at offset 4.
            int responseStatus = response.IsiData[i];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);
            if (responseStatus == 0x00)
            {
                i = i + 4;

                trace.TraceVerbose("SIM status: " + response.IsiData[i]);

                return response.IsiData[i];
            }
            else
            {
                trace.TraceWarning("Response status was FAIL!");
                // 0xFF is the failure marker, so callers cannot tell a failed request from a
                // device status of 0xFF.
                return 0xFF; // Not found
            }
        }

        /// <summary>
        /// Determines whether the sim is inserted or not.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <param name="IfType">Type of the if.</param>
        /// <returns>
        ///   <c>true</c> if [is sim inserted] [the specified slot]; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="BraretixDeviceAuthenticationException">Service requires authentication before usage!</exception>
        /// <exception cref="BraretixDeviceException">Service is not supported by the device!</exception>
        /// <exception cref="TimeoutException">Timeout has happened during the method call.</exception>
        public bool IsSimInserted(int Slot, int IfType)
        {
            // Conditions 
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }
            if (IsReleased()) { throw new ObjectDisposedException(ToString()); }

            // Service
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            IsiMessage msg = new IsiMessage();
            msg.Resource = SosTestResource.ResourceId;
            // This uses the same request as GetDualSimStatus, except the notify type is 0x01.
            msg.MessageId = 0x86;

            trace.TraceVerbose("SIM Slot: " + Slot);
            msg += (byte)Slot;

            trace.TraceVerbose("SIM IfType: " + IfType);
            msg += (byte)IfType;

            msg += (byte)0x01;

            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(msg, true));

            IsiMessage response;

            try
            {
                response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
            }
            catch (Exception ex)
            {
                string message = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), ex.Message);
                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new Connectivity.BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int i = 0;

            int responseStatus = response.IsiData[i];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);
            if (responseStatus == 0x00)
            {
                i = i + 4;

                trace.TraceVerbose("SIM status: " + response.IsiData[i]);

                // A status byte of 0x00 means a SIM is inserted. Any other value, or a failed
                // request, reports false.
                if (response.IsiData[i] == 0x00)
                    return true; // SIM inserted

                else
                    return false; // Not inserted
            }
            else
            {
                trace.TraceWarning("Response status was FAIL!");
                return false; // Not inserted
            }
        }

        /// <summary>
        /// Sims the NFC test.
        /// </summary>
        /// <returns>
        /// True is test passed, false if test failed.
        /// </returns>
        /// <exception cref="BraretixDeviceAuthenticationException">Service requires authentication before usage!</exception>
        /// <exception cref="BraretixDeviceException">Service is not supported by the device!</exception>
        /// <exception cref="TimeoutException">Timeout has happened during the method call.</exception>
        public bool SimNfcTest()
        {
            // Conditions 
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }
            if (IsReleased()) { throw new ObjectDisposedException(ToString()); }

            // Service
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            IsiMessage msg = new IsiMessage();
            msg.Resource = SosTestResource.ResourceId;
            // The request sends 0x01 followed by one padding byte. Only the reply status byte is
            // read.
            msg.MessageId = 0x70; // NFC_POLLING_TEST_REQ

            msg += (byte)0x01;
            msg += (byte)0x00; // Padding

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(msg, true));

            IsiMessage response;

            try
            {
                response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
            }
            catch (Exception ex)
            {
                string message = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), ex.Message);
                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new Connectivity.BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int i = 0;

            int responseStatus = response.IsiData[i];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);
            if (responseStatus == 0x00)
            {
                return true; // Success
            }
            else
            {
                return false; // FAIL
            }
        }

        /// <summary>
        /// Nfcs the firmware upgrade.
        /// </summary>
        /// <returns>
        /// Never returns; the operation is not supported.
        /// </returns>
        /// <exception cref="NotSupportedMethodException">Method call is not supported by the actual SW under test.</exception>
        public int NfcFirmwareUpgrade()
        {
            // Conditions 
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }
            if (IsReleased()) { throw new ObjectDisposedException(ToString()); }

            // Service
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            // This always throws after the state checks, so it never returns a value.
            throw new NotSupportedMethodException(MethodBase.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Nfcs the antenna test.
        /// </summary>
        /// <param name="antennaConfData">The antenna configuration data.</param>
        /// <returns>
        /// Antenna test data received from device.
        /// </returns>
        /// <exception cref="BraretixDeviceAuthenticationException">Service requires authentication before usage!</exception>
        /// <exception cref="BraretixDeviceException">Service is not supported by the device!</exception>
        /// <exception cref="TimeoutException">Timeout has happened during the method call.</exception>
        public NfcAntennaTestData NfcAntennaTest(string antennaConfData)
        {
            // Conditions 
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }
            if (IsReleased()) { throw new ObjectDisposedException(ToString()); }

            // Service
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            IsiMessage msg = new IsiMessage();
            msg.Resource = SosTestResource.ResourceId;
            // This reuses message id 0x70 with 0x02, 0x01, 0x20 as the leading bytes, followed by
            // the configuration element.
            msg.MessageId = 0x70; // NFC_POLLING_TEST_REQ

            msg += (byte)0x02;
            msg += (byte)0x01;
            msg += (byte)0x20;

            // The payload length counts 4 bytes ahead of the configuration characters (the length
            // byte, the two length bytes and one more), then is rounded up to a multiple of 4.
            // Example: a 10-character string gives 14, padding 2, length 16; a 12-character string
            // gives 16 and padding 4, which is treated as no padding.
            int datalength = 4 + antennaConfData.Length;
            int padding = 4 - (datalength % 4);

            // This is special case: when BytesToRead and IE padding aligment is 0, then
            // SIM needs to get aligment info byte with 0x000 value. Otherwise SIM hangs up!
            if (padding != 4) { datalength = datalength + padding; }

            // The length is cast to a single byte, so any configuration string longer than 251
            // characters wraps around and the byte no longer matches the bytes that follow.
            msg += (byte)datalength;
            // The character count goes out as a 16-bit word, most significant byte first, and it
            // excludes the header and padding counted in datalength.
            msg += HelperFunctions.MsOfWord((Int16)antennaConfData.Length);
            msg += HelperFunctions.LsOfWord((Int16)antennaConfData.Length);

            // Each char is narrowed to one byte, so only characters below 0x100 reach the device
            // unchanged.
            foreach (char c in antennaConfData)
            {
                msg += (byte)c;
            }

            // This uses the same rule as the length: padding of 4 means already aligned, so no
            // zero bytes are appended and the padded size matches the length byte sent above.
            if (padding != 4) // Adding always padding
            {
                for (int i = 0; i < padding; i++)
                {
                    msg += (byte)0x00;
                }
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(msg, true));

            IsiMessage response;

            try
            {
                response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
            }
            catch (Exception ex)
            {
                string message = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), ex.Message);
                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new Connectivity.BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int j = 0;

            int responseStatus = response.IsiData[j];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);

            NfcAntennaTestData data = new NfcAntennaTestData();
            // The status is recorded even on failure, so callers can tell a failure from an empty
            // success.
            data.TestStatus = responseStatus;

            j++; // Status
            int responseIE = response.IsiData[j];

            // The nested fields are parsed only when the status is success and the first
            // information element id is 0x01. In every other case the returned data carries only
            // TestStatus.
            if (responseStatus == 0x00 && responseIE == 0x01) // Check also IE id
            {
                j++; //  0x00 + padding 1-3
                j++; //  padding
                j++; //  padding

                // The driver error code is read at offset 4: status at 0, element id at 1, and two
                // skipped bytes at 2 and 3.
                data.DrvErrorCode = response.IsiData[j]; // 0x00 = Ok

                j++; //  0x00 + padding 1-3
                j++; //  padding

                // Offset 6 marks the start of the second-stage element, and the byte after it
                // holds that element's length. The value block is located from this mark rather
                // than from the end of the antenna bytes.
                int IEstart = j;

                j++; // 2nd stage IE id
                int secondstageIElength = response.IsiData[j];

                j++; // Antenna test data length
                // The antenna detail length is one byte, so at most 255 bytes are copied. An index
                // past the end of IsiData throws instead of truncating.
                int antennaTestlength = response.IsiData[j];

                byte[] AntennaTestData = new byte[antennaTestlength];

                for (int i = 0; i < antennaTestlength; i++)
                {
                    j++;
                    AntennaTestData[i] = response.IsiData[j];
                }

                data.DataDetails = HelperFunctions.ByteArrayToString(AntennaTestData);

                // start j pointer from IE id
                j = IEstart + secondstageIElength;

                j++;
                j++;

                // The value length is a 16-bit big-endian word. The loop starts by incrementing j,
                // so the first value byte taken is the one just after the word.
                int length = HelperFunctions.MsLsToWord(response.IsiData[j], response.IsiData[j + 1]);

                j++;

                byte[] ValueData = new byte[length];

                for (int i = 0; i < length; i++)
                {
                    j++;
                    ValueData[i] = response.IsiData[j];
                }

                data.DataValues = HelperFunctions.ByteArrayToString(ValueData);
            }

            return data;
        }
        /// <summary>
        /// TSs the sim is inserted.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <returns>
        ///   <c>true</c> if [is sim inserted] [the specified slot]; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="BraretixDeviceAuthenticationException">Service requires authentication before usage!</exception>
        /// <exception cref="BraretixDeviceException">Service is not supported by the device!</exception>
        /// <exception cref="TimeoutException">Timeout has happened during the method call.</exception>
        public bool TsSimIsInserted(int Slot)
        {
            // Conditions 
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }
            if (IsReleased()) { throw new ObjectDisposedException(ToString()); }

            // Service
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            IsiMessage msg = new IsiMessage();
            msg.Resource = SosTestResource.ResourceId;
            // The interface type is fixed at 0x01 and the notify type at 0x01. The result is read
            // as in IsSimInserted.
            msg.MessageId = 0x86;

            trace.TraceVerbose("SIM Slot: " + Slot);
            msg += (byte)Slot;

            msg += (byte)0x01;

            msg += (byte)0x01;

            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(msg, true));

            IsiMessage response;

            try
            {
                response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
            }
            catch (Exception ex)
            {
                string message = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), ex.Message);
                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new Connectivity.BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int i = 0;

            int responseStatus = response.IsiData[i];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);
            if (responseStatus == 0x00)
            {
                i = i + 4;

                trace.TraceVerbose("SIM status: " + response.IsiData[i]);

                if (response.IsiData[i] == 0x00)
                    return true; // SIM inserted

                else
                    return false; // Not inserted
            }
            else
            {
                trace.TraceWarning("SIM Response status was FAIL!");
                return false; // Not inserted
            }
        }

        /// <summary>
        /// TSs the sim get status.
        /// </summary>
        /// <param name="Slot">The slot.</param>
        /// <returns>
        /// Status of the SIM.
        /// </returns>
        /// <exception cref="BraretixDeviceAuthenticationException">Service requires authentication before usage!</exception>
        /// <exception cref="BraretixDeviceException">Service is not supported by the device!</exception>
        /// <exception cref="TimeoutException">Timeout has happened during the method call.</exception>
        public int TsSimGetStatus(int Slot)
        {
            // Conditions 
            if (!IsInitialized()) { throw new InvalidOperationException("Not initialized."); }
            if (IsReleased()) { throw new ObjectDisposedException(ToString()); }

            // Service
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            IsiMessage msg = new IsiMessage();
            msg.Resource = SosTestResource.ResourceId;
            // The interface type is fixed at 0x01 and the notify type at 0x02. It returns the byte
            // at offset 4, or 0xFF on failure, as GetDualSimStatus does.
            msg.MessageId = 0x86;

            trace.TraceVerbose("SIM Slot: " + Slot);
            msg += (byte)Slot;

            msg += (byte)0x01;

            msg += (byte)0x02;

            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding
            msg += (byte)0x00; // Padding

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(msg, true));

            IsiMessage response;

            try
            {
                response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
            }
            catch (Exception ex)
            {
                string message = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), ex.Message);
                trace.TraceError(message);
                throw new TimeoutException(message);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new Braretix.Connectivity.BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new Connectivity.BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int i = 0;

            int responseStatus = response.IsiData[i];
            trace.TraceVerbose("Response status: " + responseStatus);
            System.Console.WriteLine("Response status: " + responseStatus);
            if (responseStatus == 0x00)
            {
                i = i + 4;

                trace.TraceVerbose("SIM status: " + response.IsiData[i]);

                return response.IsiData[i];
            }
            else
            {
                trace.TraceWarning("SIM Response status was FAIL!");
                return 0xFF;
            }
        }
        #endregion
    }
}
