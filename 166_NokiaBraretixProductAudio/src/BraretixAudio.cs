#region Using Directives
using System;
using System.Threading;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Nokia.RD.MessageAPI.Audio;
using Nokia.Braretix.Connectivity;
using Nokia.Fuse.Messages;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Marvin.Utilities;
#endregion

[assembly: CLSCompliant(false)]
namespace Nokia.Braretix.Product.Audio
{
    /// <summary>
    /// BraretixAudio
    /// </summary>
    public class BraretixAudio : IBraretixAudio, IInitializable, IReleasable
    {
        #region Fields

        /// <summary>
        /// Singleton design pattern. Multiple BraretixAudio objects can exist
        /// but only one per IBraretixConnection.
        /// </summary>
        private static readonly Dictionary<string, BraretixAudio> BraretixAudioInstances;
        private static readonly Object BraretixAudioInstancesFlagLock;

        private readonly IBraretixConnection BraretixConn;
        private IBraretixIsiMessaging iBraretixMessaging;
        private long myTimeout = FIFTY_MILLISECONDS;	// ticks
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, SECONDS_TIMEOUT);
        private int ReferenceCount { get; set; }
        private bool released;
        private bool initialized;
        private bool isBig = true;
        private string connectionId;

        MarvinTraceSource trace;

        #endregion

        #region Properties

        /// <summary>
        /// Returns the connection used with the Braretix API.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            [DebuggerStepThrough()]
            get
            {
                return BraretixConn;
            }
        }

        #endregion


        #region Constructor, Initialize and Release

        /// <summary>
        /// Static constructor of BraretixAudio
        /// </summary>
        static BraretixAudio()
        {
            BraretixAudioInstancesFlagLock = new Object();
            BraretixAudioInstances = new Dictionary<string, BraretixAudio>();
        }


        /// <summary>
        /// Constructor specific for Braretix
        /// </summary>
        /// <param name="BraretixConnection">
        /// A connection to a target device.
        /// </param>
        /// 
        protected BraretixAudio(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
                throw new ArgumentNullException("BraretixConnection");

            connectionId = BraretixConnection.GetConnectionId();

            //
            // These references need to be saved for Reset.
            // To avoid null references in the release function
            // we allocate these fields to later dereference them.
            //
            BraretixConn = BraretixConnection;

            // get the method base for the current method
            // use this information to create the name of the namespace in which the method is called
            MethodBase callingMethod = System.Reflection.MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(callingMethod.DeclaringType.Namespace);
            trace.TraceInformation("{0} being initialized.", callingMethod.Name);

            //Trace the DLL name and version
            trace.TraceInformation("Version of {0}.dll is {1}.", System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

        }



        /// <summary>
        /// Static function to create an instance of BraretixAudio.
        /// Only one instance per IBraretixConnection is allowed.
        /// When calling Release, the object is destructed when 
        /// ReferenceCount equals zero.
        /// </summary>
        /// <param name="BraretixConnection">
        /// A connection to a target device.
        /// </param>
        /// <returns>
        /// An instance to an AudioLayer.
        /// </returns>
        public static IBraretixAudio CreateInstance(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
                throw new ArgumentNullException("BraretixConnection");

            // A second caller waiting more than 5 seconds for the pool lock gets
            // SimultaneousResourceHandlingException instead of blocking indefinitely.
            if (!Monitor.TryEnter(BraretixAudioInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            try
            {
                // Instances are keyed by the connection id, so every caller using the same
                // connection shares one object and its messaging, timeout and IsBig settings.
                if (!BraretixAudioInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                    BraretixAudioInstances[BraretixConnection.GetConnectionId()] = new BraretixAudio(BraretixConnection);

                // Every successful CreateInstance must be matched by one Release, because Release
                // only tears the object down when this count returns to zero.
                BraretixAudioInstances[BraretixConnection.GetConnectionId()].ReferenceCount++;

                return BraretixAudioInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                Monitor.Exit(BraretixAudioInstancesFlagLock);
            }
        }


        /// <summary>
        /// Injects the IBraretixIsiMessaging instance, if passed in, to this object.
        /// If passed in as null, an instance will be created.
        /// </summary>
        /// <param name="braretixMessaging">IBraretixIsiMessaging instance.</param>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            // An existing messaging object is kept; a value passed in after one exists is ignored.
            // This makes repeated initialization calls harmless.
            if (iBraretixMessaging == null)
            {
                if (braretixMessaging != null)
                {
                    iBraretixMessaging = braretixMessaging;
                }
                else
                {
                    //
                    // Initialize Audio
                    //
                    IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    if (messaging == null)
                    {
                        Console.WriteLine("BraretixAudio exception!");
                        throw new WrongConnectionTypeException();
                    }
                    messaging.Initialize();
                    iBraretixMessaging = messaging;
                }
            }
        }



        /// <summary>
        /// Initialize the instance class.
        /// </summary>
        /// <exception cref="ObjectDisposedException">
        /// The instance was already released.
        /// </exception>
        public void Initialize()
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            if (released)
                throw new ObjectDisposedException(ToString());

            // Initialize is idempotent, so each holder of a shared instance may call it without
            // re-creating messaging.
            if (initialized)
                return;

            // Passing null makes the messaging layer create and initialize its own instance for
            // this connection.
            InitializeMessaging(null);

            initialized = true;
        }

        /// <summary>
        /// Return released.
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsReleased()
        {
            return released;
        }

        /// <summary>
        /// Returns initialized.
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsInitialized()
        {
            return initialized;
        }


        /// <summary>
        /// The actual code doing the release of resources.
        /// It can be run from both the release function and
        /// the destructor.
        /// </summary>
        /// <param name="releasing">Whether we are releasing explicitly or 
        /// being garbage collected.</param>
        protected virtual void Release(bool releasing)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (IsReleased())
                return;

            // This decrements the shared count first; while other holders remain, the method
            // returns here so the messaging they use stays open and the object stays initialized.
            if (ReleaseInstance(connectionId) > 0)
                return;

            // Only the last holder reaches this point, after the pool entry has been removed, so a
            // later CreateInstance for the same connection builds a fresh object.
            iBraretixMessaging.Release();
            iBraretixMessaging = null;

            released = true;
            initialized = false;
            connectionId = string.Empty;
        }



        /// <summary>
        /// Release A Braretix instance from the pool, regardless of the
        /// actual reference count in the instance.
        /// </summary>
        /// <param name="connectionId">
        /// The id of the connection which should be released.
        /// </param>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // The count is changed under the same lock as CreateInstance, so an increment and a
            // decrement cannot interleave on the same entry.
            BraretixAudio braretixAudio;
            if (!Monitor.TryEnter(BraretixAudioInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            try
            {
                if (BraretixAudioInstances.ContainsKey(connectionId))
                {
                    braretixAudio = BraretixAudioInstances[connectionId];

                    braretixAudio.ReferenceCount--;

                    // At zero or below the entry leaves the pool even if the object is still
                    // referenced elsewhere; a further CreateInstance with this id then gets a new
                    // instance.
                    if (braretixAudio.ReferenceCount <= 0)
                    {
                        BraretixAudioInstances.Remove(connectionId);
                    }
                }

                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixAudioInstancesFlagLock);
            }
        }


        /// <summary>
        /// Release the instance.
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// The instance was not initialized.
        /// </exception>
        public void Release()
        {
            // Releasing twice is a no-op, but releasing an instance that was never initialized
            // throws before any reference count is touched.
            if (IsReleased())
                return;

            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            Release(true);

            // SuppressFinalize is only reached after an explicit Release; if Release(true) throws,
            // the object stays eligible for finalization.
            System.GC.SuppressFinalize(this);
        }
        #endregion


        #region Timeout property methods
        /// <summary>
        /// Timeout in milliseconds, used when sending messages from Braretix-code -> Phone
        /// </summary>
        [Obsolete("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!")]
        public long ConfigureTimeout
        {
            get
            {
                trace.TraceInformation("{0} get called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // myTimeout is stored in ticks (10,000 per millisecond), so this reports
                // milliseconds. The initial 50,000,000 ticks reads back as 5000.
                return this.myTimeout / 10000;
            }

            set
            {
                trace.TraceInformation("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected along with negative values.
                if (value > 0)
                {
                    // Milliseconds are converted to ticks and the TimeSpan used for sending is
                    // rebuilt from them, e.g. 2000 ms becomes 20,000,000 ticks, a span of 2
                    // seconds.
                    this.myTimeout = value * 10000;
                    this.myTimeSpan = new TimeSpan(myTimeout);


                    System.Console.WriteLine("Information timeout: " + myTimeout);
                    trace.TraceInformation("Information timeout: " + myTimeout);
                }
                else
                {
                    trace.TraceError("Information: Configure timeout does not allow negative ConfigureTimeout: " + value);
                    throw new System.IO.InvalidDataException("Information: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }
        /// <summary>
        /// Response time is used when sending messages from Braretix-code -> Phone
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceInformation("{0} get called.", MethodBase.GetCurrentMethod().Name); 
                System.Console.WriteLine("Information timeout read: " + myTimeSpan);
                return myTimeSpan;
            }

            set
            {
                trace.TraceInformation("{0} set called.", MethodBase.GetCurrentMethod().Name); 
                // Only strictly positive spans are accepted; TimeSpan.Zero throws
                // InvalidDataException just as a negative value does. This setter also updates
                // myTimeout, so ConfigureTimeout reports the same value.
                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    myTimeout = value.Ticks;
                    System.Console.WriteLine("Information timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Information: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new System.IO.InvalidDataException("Information: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }

        #endregion

        #region Member Properties
        /// <summary>
        /// Member property used to indicate Endianness of the marshalled data.
        /// </summary>
        public bool IsBig
        {
            // Controls byte order for the struct marshalling in aud_layer_update_req and
            // aud_loopback_req; it is shared by every user of this connection's instance.
            get { return isBig; }
            set { isBig = value; }
        }

        #endregion

        #region IMessageApi

        /// <summary>
        /// Start testing given function
        /// </summary>
        /// <param name="testType">function identifier</param>
        /// <returns>message status code</returns>
        public int aud_test_start_req(TestType testType)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name); 
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name); 
                throw new System.ObjectDisposedException(ToString());
            }                   

            int statusCode;
            IsiMessage sendMsg;
            IsiMessage recvMsg;
            int cmdIndex;
            byte messageId;

            //
            // Recreate the isimsg extension that the ETZ-message consists of.
            //
            Console.WriteLine("\r\naud_test_start_req");
            sendMsg = new IsiMessage();
            sendMsg.Resource = AudioResource.ResourceId;
            sendMsg.MessageId = (byte)MessageIds.AUD_TEST_START_REQ;
            // The test type is truncated to one byte and followed by five zero bytes, giving a
            // six-byte payload.
            sendMsg += (byte)testType;
            sendMsg += (byte)0x00;
            sendMsg += (byte)0x00;
            sendMsg += (byte)0x00;
            sendMsg += (byte)0x00;
            sendMsg += (byte)0x00;
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(sendMsg, true));

            // send message and wait
            try
            {
                // Any failure from messaging, not only a timeout, is rethrown as TimeoutException,
                // and only the original exception's type name is kept in the message.
                recvMsg = this.iBraretixMessaging.SendAndReceive(sendMsg, this.myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name); 
                throw new System.TimeoutException("Exception from messaging was: " + ex.GetType());
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(recvMsg, false));
            //
            // Check if it is an 'Device authentication required' message
            //
            if (HelperFunctions.IsThisCommonMsg(recvMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(recvMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            // Decode the message
            cmdIndex = 0;
            // received message id
            messageId = recvMsg.MessageId;
            // 255 means the matching response arrived. For any other message the status is the
            // second payload byte, so a caller cannot tell that code from a device status of 255.
            if (messageId == (byte)MessageIds.AUD_TEST_START_OK_RESP)
            {
                // statusCode
                statusCode = 255;
            }
            else
            {
                // statusCode
                statusCode = recvMsg.IsiData[cmdIndex + 1];
            }

            // return status to Braretix
            return statusCode;

        }


        /// <summary>
        /// Stop testing given function
        /// </summary>
        /// <param name="testType">function identifier</param>
        /// <returns>mesaage status code</returns>
        public int aud_test_stop_req(TestType testType)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name); 
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name); 
                throw new System.ObjectDisposedException(ToString());
            }

            int statusCode;

            IsiMessage sendMsg;
            IsiMessage recvMsg;
            int cmdIndex;
            byte messageId;

            //
            // Recreate the isimsg extension that the ETZ-message consists of.
            //
            Console.WriteLine("\r\naud_test_start_req");
            sendMsg = new IsiMessage();
            sendMsg.Resource = AudioResource.ResourceId;
            sendMsg.MessageId = (byte)MessageIds.AUD_TEST_STOP_REQ;
            sendMsg += (byte)testType;
            sendMsg += (byte)0x00;
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(sendMsg, true));

            // send message and wait
            try
            {
                recvMsg = this.iBraretixMessaging.SendAndReceive(sendMsg, this.myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name); 
                throw new System.TimeoutException("Exception from messaging was: " + ex.GetType());
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(recvMsg, false));
            //
            // Check if it is an 'Device authentication required' message
            //
            if (HelperFunctions.IsThisCommonMsg(recvMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(recvMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            // Decode the message
            cmdIndex = 0;
            // received message id
            messageId = recvMsg.MessageId;
            // As in aud_test_start_req, 255 means the matching response arrived; otherwise the
            // second payload byte is returned.
            if (messageId == (byte)MessageIds.AUD_TEST_STOP_OK_RESP)
            {
                // statusCode
                statusCode = 255;
            }
            else
            {
                // statusCode
                statusCode = recvMsg.IsiData[cmdIndex + 1];
            }

            // return status to Braretix
            return statusCode;

        }

        /// <summary>
        /// Register client to audio server
        /// </summary>
        /// <param name="clientType">client type which is used in registration</param>
        /// <param name="clientId">new client's id</param>
        /// <returns>message status code</returns>
        public int aud_register_in_req(ClientType clientType, out byte? clientId)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name); 
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name); 
                throw new System.ObjectDisposedException(ToString());
            }

            int statusCode;

            IsiMessage sendMsg;
            IsiMessage recvMsg;
            int cmdIndex;
            byte messageId;

            //
            // Recreate the isimsg extension that the ETZ-message consists of.
            //
            Console.WriteLine("\r\naud_test_start_req");
            sendMsg = new IsiMessage();
            sendMsg.Resource = AudioResource.ResourceId;
            sendMsg.MessageId = (byte)MessageIds.AUD_REGISTER_IN_REQ;
            sendMsg += (byte)clientType;
            sendMsg += (byte)0x00;
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(sendMsg, true));
            // send message and wait
            try
            {
                recvMsg = this.iBraretixMessaging.SendAndReceive(sendMsg, this.myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name); 
                throw new System.TimeoutException("Exception from messaging was: " + ex.GetType());
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(recvMsg, false));
            //
            // Check if it is an 'Device authentication required' message
            //
            if (HelperFunctions.IsThisCommonMsg(recvMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(recvMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            // Decode the message
            cmdIndex = 0;
            // received message id
            messageId = recvMsg.MessageId;
            // clientId stays null unless the matching response arrived, so callers should check it
            // along with the status.
            clientId = null;
            if (messageId == (byte)MessageIds.AUD_REGISTER_IN_OK_RESP)
            {
                // statusCode
                statusCode = 255;
                // On success the first payload byte is the new client id. For any other message
                // the same first byte is returned as the status, unlike the start and stop
                // requests, which read the second.
                clientId = recvMsg.IsiData[cmdIndex];
            }
            else
            {
                // statusCode
                statusCode = recvMsg.IsiData[cmdIndex];
            }

            // return status to Braretix
            return statusCode;
        }

        /// <summary>
        /// Update audio settings
        /// </summary>
        /// <param name="request">object including parameters of the request</param>
        /// <param name="respData">response data of request if request's operation code is GET</param>
        /// <param name="type">type of the structure in the response data</param>
        /// <returns>message status code</returns>
        public int aud_layer_update_req(st_aud_layer_update_req request, out object respData,Type type)
        {
            // This check runs before the initialization checks, so a request without settings
            // fails with a plain Exception even on a released instance.
            if (request.subblock == null)
            {
                trace.TraceError("{0} request obj don't have any sublock.", MethodBase.GetCurrentMethod().Name);
                throw new Exception("request obj don't have any sublock.");
            }
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name); 
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name); 
                throw new System.ObjectDisposedException(ToString());
            }

            int statusCode;

            IsiMessage sendMsg;
            IsiMessage recvMsg;
            int cmdIndex;
            byte messageId;

            //
            // Recreate the isimsg extension that the ETZ-message consists of.
            //
            Console.WriteLine("\r\nAudLayerUpdateReq");
            sendMsg = new IsiMessage();
            sendMsg.Resource = AudioResource.ResourceId;
            sendMsg.MessageId = (byte)MessageIds.AUD_LAYER_UPDATE_REQ;
            sendMsg += request.clientId; //ClientId
            sendMsg += (byte)request.serviceId; //ServiceId
            sendMsg += (byte)0x00;//RFU
            sendMsg += (byte)0x00;//RFU
            sendMsg += (byte)0x00;//RFU
            // The setting count is cast to a byte, so more than 255 settings would wrap the count
            // and no longer match the bytes that follow.
            sendMsg += (byte)request.subblock.Length; //No of settings
            for (int i = 0; i < request.subblock.Length; i++)
            {
                st_aud_layer_setting setting = request.subblock[i];
                // Each setting takes 8 bytes: two fixed leading bytes, attribute, operation, the
                // 16-bit value high byte first, and two zero bytes. With 2 settings the payload is
                // 6 + 16 = 22 bytes.
                sendMsg += (byte)0x03;
                sendMsg += (byte)0x08;
                sendMsg += setting.attributeId;
                sendMsg += setting.operation;
                sendMsg += HelperFunctions.MsOfWord(setting.value);
                sendMsg += HelperFunctions.LsOfWord(setting.value);
                sendMsg += (byte)0x00;
                sendMsg += (byte)0x00;
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(sendMsg, true));
            // send message and wait
            try
            {
                recvMsg = this.iBraretixMessaging.SendAndReceive(sendMsg, this.myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name); 
                throw new System.TimeoutException("Exception from messaging was: " + ex.GetType());
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(recvMsg, false));
            //
            // Check if it is an 'Device authentication required' message
            //
            if (HelperFunctions.IsThisCommonMsg(recvMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(recvMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            // Decode the message
            cmdIndex = 0;
            // received message id
            messageId = recvMsg.MessageId;
            respData = null;
            if (messageId == (byte)MessageIds.AUD_LAYER_UPDATE_OK_RESP)
            {
                // statusCode
                statusCode = 255;
                int subBlemlength = request.subblock.Length;
                // Response structures start after six leading bytes, at offset 6.
                cmdIndex = 1 + 1 + 1 + 1 + 1 + 1;

                // A single setting returns one boxed struct; several return an object[]. Callers
                // must handle both shapes.
                if (subBlemlength <= 1)
                {
                    respData = HelperFunctions.BytesToStruct(recvMsg.IsiData, cmdIndex, this.IsBig, type);
                }
                else
                {
                    object[] data = new object[subBlemlength];
                    for(int i = 0; i < subBlemlength;i++)
                    data[i] = HelperFunctions.BytesToStruct(recvMsg.IsiData, i * Marshal.SizeOf(type) + cmdIndex, this.IsBig, type);
                
                    respData = data;
                
                }
                
            }
            else
            {
                // statusCode
                statusCode = recvMsg.IsiData[cmdIndex + 1];
            }

            // return status to Braretix
            return statusCode;
        }


        /// <summary>
        /// Audio Loopback test
        /// Open L2 loop; Tx-codec to Rx-codec by-passing digital signal processing in FW
        /// </summary>
        public int aud_loopback_req<INPUT,OUTPUT>(INPUT inputData, OUTPUT outputData, out short[] frequencyDetected)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new System.ObjectDisposedException(ToString());
            }

            int statusCode;
            IsiMessage sendMsg;
            IsiMessage recvMsg;
            int cmdIndex;

            byte inLen;
            byte outLen;
            //
            // Recreate the isimsg extension that the ETZ-message consists of.
            //
            Console.WriteLine("\r\naud_loopback_req");
            sendMsg = new IsiMessage();
            sendMsg.Resource = AudioResource.ResourceId;
            sendMsg.MessageId = (byte)MessageIds.AUD_LOOPBACK_REQ;
            sendMsg += (byte)0x00; //Sub blocks
            sendMsg += (byte)0x02; //2 Sub Blocks
            // Each length is the marshalled struct size plus the 3-byte tag header. The cast to
            // byte wraps for structs larger than 252 bytes.
            inLen = (byte)(Marshal.SizeOf(typeof(INPUT))+3);
            outLen = (byte)(Marshal.SizeOf(typeof(OUTPUT))+3);
            byte[] TelinTag = new byte[3];
            TelinTag[0] = 0x0D;
            TelinTag[1] = inLen;
            TelinTag[2] = 0x00;

            byte[] TelOutTag = new byte[3];
            TelOutTag[0] = 0x0E;
            TelOutTag[1] = outLen;
            TelOutTag[2] = 0x00;

            // Each tag header must directly precede the struct it describes; the device reads the
            // sub-blocks in this order.
            sendMsg += TelinTag;
            sendMsg += HelperFunctions.StructToBytes(inputData, this.IsBig);
            sendMsg += TelOutTag;
            sendMsg += HelperFunctions.StructToBytes(outputData, this.IsBig);

            trace.TraceInformation("aud_loopback_req data");            
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(sendMsg, true));

            // send message and wait
            try
            {
                recvMsg = this.iBraretixMessaging.SendAndReceive(sendMsg, this.myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name);
                throw new System.TimeoutException("Exception from messaging was: " + ex.GetType());
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(recvMsg, false));
            //
            // Check if it is an 'Device authentication required' message
            //
            if (HelperFunctions.IsThisCommonMsg(recvMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(recvMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            // Decode the message
            cmdIndex = 0;
            // statusCode
            statusCode = recvMsg.IsiData[cmdIndex];
            // A device status of 1 is reported as 255, the same value the other requests use for a
            // matching response; every other value is returned unchanged.
            if (statusCode == 1)
            {
                statusCode = 255;
            }

            // numSubBlocks
            int numSubBlocks = recvMsg.IsiData[cmdIndex + 1];
            // Always two entries, zeroed when the reply carries no sub-blocks.
            frequencyDetected = new short[2];
            if (numSubBlocks > 0)
            {
                // Both frequencies are read big-endian from bytes 4 to 7 of the payload.
                cmdIndex = 2 + 2;
                // A reply too short for these four bytes is reported as an unsupported service
                // instead of an index error.
                try
                {
                    frequencyDetected[0] = HelperFunctions.MsLsToWord(recvMsg.IsiData[cmdIndex], recvMsg.IsiData[cmdIndex + 1]);
                    frequencyDetected[1] = HelperFunctions.MsLsToWord(recvMsg.IsiData[cmdIndex + 2], recvMsg.IsiData[cmdIndex + 3]);
                }
                catch(Exception)
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
                           
            }
            else
            {
                frequencyDetected[0] = 0;
                frequencyDetected[1] = 0;
            }

            // return status to Braretix
            return statusCode;
        }

        /// <summary>
        /// Audio Loopback test
        /// Loopback scenario from input channel to output channel. 
        /// Signaling is not handled in the loopback mode.
        /// </summary>
        /// <param name="inChannel">
        /// parameter
        /// </param>
        /// <param name="outChannel">
        /// parameter
        /// </param>
        /// <param name="outVolume">
        /// parameter
        /// </param>
        /// <returns>
        /// message status code
        /// </returns>

        public int AudioLoopbackReq(LoopbackInputChannel inChannel, LoopbackOutputChannel outChannel, byte outVolume)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name); 
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name); 
                throw new System.ObjectDisposedException(ToString());
            }

            int statusCode;
            IsiMessage sendMsg;
            IsiMessage recvMsg;
            int cmdIndex;

            //
            // Recreate the isimsg extension that the ETZ-message consists of.
            //
            Console.WriteLine("\r\nAUDIO_LOOPBACK_REQ");
            sendMsg = new IsiMessage();
            sendMsg.Resource = AudioResource.ResourceId;
            sendMsg.MessageId = (byte)MessageIds.AUDIO_LOOPBACK_REQ;
            // The enum values are truncated to one byte each, and three zero bytes follow the
            // volume.
            sendMsg += (byte)inChannel;
            sendMsg += (byte)outChannel;
            sendMsg += outVolume;
            sendMsg += (byte)0x00;
            sendMsg += (byte)0x00;
            sendMsg += (byte)0x00;
			trace.TraceInformation("AudioLoopbackReq data");
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(sendMsg, true));

            // send message and wait
            try
            {
                recvMsg = this.iBraretixMessaging.SendAndReceive(sendMsg, this.myTimeSpan);
            }
            catch (Exception ex)
            {
				trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name);
                throw new System.TimeoutException("Exception from messaging was: " + ex.GetType());
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(recvMsg, false));
            //
            // Check if it is an 'Device authentication required' message
            //
            if (HelperFunctions.IsThisCommonMsg(recvMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(recvMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            // Decode the message
            cmdIndex = 0;
            // statusCode
            statusCode = recvMsg.IsiData[cmdIndex];
            // return status to Braretix
            return statusCode;
        }

        /// <summary>
        /// Waits for the indication that the audio loopback was closed.
        /// </summary>
        /// <param name="timeout">
        /// time to wait; the response timeout is used when not positive
        /// </param>
        /// <returns>
        /// message status code
        /// </returns>

        public int WaitAudioLoopbackClosedInd(TimeSpan timeout = default(TimeSpan))
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name); 
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name); 
                throw new System.InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name); 
                throw new System.ObjectDisposedException(ToString());
            }

            int statusCode;
            IsiMessage recvMsg;
            int cmdIndex;

            Console.WriteLine("\r\nWaitAudioLoopbackClosedInd()");
            //
            // wait for incomming event
            //
            TimeSpan tMsg;
            // The default argument is TimeSpan.Zero, so omitting it, or passing zero or a negative
            // span, falls back to ResponseTimeout.
            if (TimeSpan.Compare(timeout, new TimeSpan()) > 0)
            {
                tMsg = timeout;
            }
            else
            {
                tMsg = this.myTimeSpan;
            }
            try
            {
                // This only waits for the next incoming message; nothing is sent first.
                recvMsg = this.iBraretixMessaging.Wait(tMsg);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name);
                throw new System.TimeoutException("Exception from messaging was: " + ex.GetType());
            }
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(recvMsg, false));
            //
            // Check if it is an 'Device authentication required' message
            //
            if (HelperFunctions.IsThisCommonMsg(recvMsg))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(recvMsg))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            // Decode the message
            // Only a limited number of messages should receiveable at this point.
            //
            statusCode = -1;
            cmdIndex = 0;
            // Any other message is consumed and reported as -1, so it is not available to a later
            // wait.
            if (recvMsg.MessageId == (byte)MessageIds.AUDIO_LOOPBACK_CLOSED_IND)
            {
                statusCode = recvMsg.IsiData[cmdIndex];
            }
            else
            {
                statusCode = -1;
            }

            // return status to Braretix
            return statusCode;
        }

        #endregion
        #region Private const definitions
        private const int SECONDS_TIMEOUT = 5; //seconds
        private const long FIFTY_MILLISECONDS = 50000000; //ticks
        #endregion

    }
}
