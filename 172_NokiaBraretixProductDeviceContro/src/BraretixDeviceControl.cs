/*
 * Drives a device through request and reply ISI messages. Each command checks the instance state,
 * builds an IsiMessage from a resource, a message id and payload bytes, and sends it through the
 * shared messaging object with a timeout. A common reply becomes an authentication or
 * not-supported exception; otherwise the status and data bytes of the reply are decoded. Instances
 * are pooled per connection id in a static dictionary guarded by one lock: CreateInstance returns
 * the same object for an id and counts references, and Release frees messaging only when that
 * count reaches zero. Callers use CreateInstance, then Initialize, then commands, then Release.
 */
using System;
using System.IO;
using System.Reflection;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Braretix.Product.DeviceControl.PhoNetSerial;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.Mtc;
using Nokia.RD.MessageAPI.Mtc.Tables;
using Nokia.Marvin.Utilities.RD.MisaMdlApiConstsNm3;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.IO.Ports;
using System.Runtime.ExceptionServices;
using Nokia.RD.MessageAPI.SosTest;

namespace Nokia.Braretix.Product.DeviceControl
{
    /// <summary>
    /// Controls a Braretix device over ISI messaging.
    /// </summary>
    public class BraretixDeviceControl
        : IBraretixDeviceControl, IBraretixDeviceControlPC, IInitializable, IReleasable
    {
        /// <summary>
        /// Resource instance holding.
        /// </summary>
        private static readonly Dictionary<string, BraretixDeviceControl> BraretixDeviceControlInstances;

        /// <summary>
        /// Resource instance holding lock.
        /// </summary>
        private static readonly object BraretixDeviceControlInstancesFlagLock;
        /// <summary>
        /// Connection given to CreateInstance. Its id is the registry key, and
        /// BraretixIsiMessaging.CreateInstance builds messaging on it when no messaging object is
        /// injected.
        /// </summary>
        private readonly IBraretixConnection BraretixConn;
        /// <summary>
        /// Messaging used by every device exchange. It is null until InitializeMessaging succeeds
        /// and is set back to null by the last Release, so commands only work between those two
        /// points.
        /// </summary>
        private IBraretixIsiMessaging iBraretixMessaging;
        /// <summary>
        /// Set by the final release. After that Initialize throws ObjectDisposedException, and both
        /// Release overloads return at once without touching the registry.
        /// </summary>
        private bool released;
        /// <summary>
        /// Set by Initialize only after messaging exists, and cleared by the final release.
        /// Commands check it first, so after a full release they fail with
        /// InvalidOperationException.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Registry key captured in the constructor so that Release(bool) can find and remove the
        /// entry under the key CreateInstance used; emptied on the final release.
        /// </summary>
        private string connectionId;
        /// <summary>
        /// Trace source used by every method for verbose and error output; the final release closes
        /// it.
        /// </summary>
        private MarvinTraceSource trace;
        
        /// <summary>
        /// Returns the connection of the shared instance. A later CreateInstance call with an equal
        /// id but a different connection object still gets the first one registered.
        /// </summary>
        public IBraretixConnection BraretixConnection { get { return (BraretixConn); } }

        /// <summary>
        /// Initializes the <see cref="BraretixDeviceControl"/> class.
        /// </summary>
        static BraretixDeviceControl()
        {
            // Both statics exist before any instance is made, so CreateInstance and
            // ReleaseInstance always synchronize on the same monitor and the same dictionary.
            BraretixDeviceControlInstancesFlagLock = new Object();
            BraretixDeviceControlInstances = new Dictionary<string, BraretixDeviceControl>();
        }
        

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixDeviceControl"/> class.
        /// </summary>
        /// <param name="BraretixConnection">Connection to Braretix device (PhoNet or Serial).</param>
        protected BraretixDeviceControl(IBraretixConnection BraretixConnection)
        {
            // Rejects null before GetConnectionId is called on it, so no half-built instance is
            // left without a key.
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            // Stored so that Release(bool) removes the registry entry under the same key
            // CreateInstance used to add it.
            connectionId = BraretixConnection.GetConnectionId();
            BraretixConn = BraretixConnection;

            MethodBase methodBase = MethodBase.GetCurrentMethod();
            // The trace source is named after the namespace of the declaring type, found by
            // reflection on the running constructor.
            trace = new MarvinTraceSource(methodBase.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", methodBase.Name);

            trace.TraceVerbose("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());

            // ReferenceCount is still 0 here. CreateInstance increments it right after
            // construction, so adding 1 logs the count the first caller ends up with.
            trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, this.ReferenceCount + 1);
        }

        /// <summary>
        /// ReferenceCount is used to follow where this BraretixDeviceControl instance has references from other
        /// 
        /// <remarks>
        /// Presentation:
        /// BraretixDeviceControl inst_1 initialize -> creates new instance
        /// BraretixDeviceControl inst_2 initialize -> uses inst_1 instances
        /// BraretixDeviceControl inst_3 initialize -> uses inst_1 instances
        /// BraretixDeviceControl inst_4 initialize -> uses inst_1 instances
        ///  
        /// BraretixDeviceControl inst_4 release -> inst_1 status changes to released
        /// BraretixDeviceControl inst_3 release -> inst_1 status is still initialized
        /// BraretixDeviceControl inst_2 release -> inst_1 status is still initialized
        /// BraretixDeviceControl inst_1 release -> inst_1 status changes to released
        /// 
        /// </remarks>
        ///  
        /// </summary>
        private int referenceCount;
        /// <summary>
        /// Number of callers sharing this instance. It changes only while the registry lock is
        /// held: CreateInstance adds one and ReleaseInstance subtracts one.
        /// </summary>
        private int ReferenceCount
        {
            set
            {
                referenceCount = value;
            }
            get
            {
                return referenceCount;
            }
        }

        /// <summary>
        /// Creates a new instance of <see cref="BraretixDeviceControl"/> class.
        /// </summary>
        /// <param name="BraretixConnection">The Braretix connection.</param>
        /// <returns><see cref="IBraretixDeviceControl"/> instance</returns>
        public static IBraretixDeviceControl CreateInstance(IBraretixConnection BraretixConnection)
        {
            // Null is rejected before the lock is taken, so a bad argument never waits on or holds
            // the monitor.
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }
            // Waits at most 5000 ms for the registry lock. If another thread holds it longer, the
            // call throws SimultaneousResourceHandlingException and nothing is created or counted.
            if (!Monitor.TryEnter(BraretixDeviceControlInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            try
            {
                // Only the first call for an id constructs an instance; later calls with an equal
                // id reuse it, even when they pass a different connection object.
                if (!BraretixDeviceControlInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                {
                    BraretixDeviceControlInstances[BraretixConnection.GetConnectionId()] = new BraretixDeviceControl(BraretixConnection);
                }

                // Conenction exist -> reference count increases
                BraretixDeviceControlInstances[BraretixConnection.GetConnectionId()].ReferenceCount = BraretixDeviceControlInstances[BraretixConnection.GetConnectionId()].ReferenceCount + 1;


                // All callers for one id get the same object. Example: three CreateInstance calls
                // for one id leave ReferenceCount at 3, and only the third Release frees the
                // messaging.
                return BraretixDeviceControlInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                // Exit runs in finally, so the lock is released even when the constructor or
                // GetConnectionId throws.
                Monitor.Exit(BraretixDeviceControlInstancesFlagLock);
            }
        }


        /// <summary>
        /// Injection point for messaging. A non-null argument is stored as given, without
        /// Initialize being called on it. Null makes the method create and initialize messaging for
        /// the stored connection. Once messaging exists, later calls change nothing, whatever they
        /// pass.
        /// </summary>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging chiMessaging)
        {
            if (iBraretixMessaging == null)
            {
                if (chiMessaging != null)
                {
                    this.iBraretixMessaging = chiMessaging;
                }
                else
                {
                    IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(this.BraretixConn);
                    // A null result means the connection cannot carry ISI messaging, and it is
                    // reported as WrongConnectionTypeException before anything is stored.
                    if (messaging == null)
                    {
                        Console.WriteLine("BraretixDeviceControl exception!");
                        throw new WrongConnectionTypeException();
                    }

                    // Kept only once initialized, so a failed Initialize is retried by the next call.
                    messaging.Initialize();
                    this.iBraretixMessaging = messaging;
                }
            }
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        public void Initialize()
        {
            // Initialize is refused after the final release, because by then messaging has been
            // released and the trace source closed.
            if (this.released)
            {
                throw new ObjectDisposedException(ToString());
            }

            // Repeated Initialize calls, such as one per caller sharing the instance, return here
            // once messaging is set up.
            if (this.initialized)
            {
                return;
            }


            // initialized is set only after InitializeMessaging returns, so a thrown exception
            // leaves the instance uninitialized and Initialize can simply be called again.
            this.InitializeMessaging(null);

            this.initialized = true;
        }

        /// <summary>
        /// Read by both Release overloads and by each command before it builds a request.
        /// </summary>
        internal virtual bool IsReleased()
        {
            return this.released;
        }

        internal virtual bool IsInitialized()
        {
            return this.initialized;
        }

        /// <summary>
        /// Releases the specified releasing.
        /// </summary>
        /// <param name="releasing">if set to <c>true</c> [releasing].</param>
        protected virtual void Release(bool releasing)
        {
            // Once the instance is released, no further counting or cleanup happens, so a repeated
            // call cannot touch a registry entry that may now belong to a new instance.
            if (IsReleased())
            {
                return;
            }

            // Decrements the shared count under the lock and removes the registry entry at zero.
            // The value returned is this instance's count after the decrement.
            int remainingCount = ReleaseInstance(connectionId);

            if (trace != null)
            {
                this.trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, remainingCount);
            }
            
            // Other callers still hold the instance, so messaging and trace stay open. Example: a
            // count going from 3 to 2 returns here.
            if (remainingCount > 0)
            {
                return;
            }

            // With releasing false only the count changes, even at zero; the cleanup below runs
            // only when releasing is true.
            if (releasing)
            {
                // Cleanup order: trace closed, flags set, id cleared, then messaging released and
                // dropped. After this every command fails its initialized check.
                this.trace.Close();

                this.released = true;
                this.initialized = false;

                this.connectionId = string.Empty;

                // Messaging is set here because the public Release throws unless Initialize
                // succeeded, and Initialize sets initialized only after messaging exists.
                iBraretixMessaging.Release();
                iBraretixMessaging = null;
            }
        }

        /// <summary>
        /// Removes the Braretix connection's instance.
        /// </summary>
        /// <param name="connectionId">The Braretix connection id.</param>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // Uses the same 5000 ms lock wait as CreateInstance. On timeout the exception leaves
            // the count untouched, and Release(bool) stops before any cleanup.
            if (!Monitor.TryEnter(BraretixDeviceControlInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            try
            {
                // A missing entry is tolerated: nothing is decremented, and the instance's current
                // count is returned.
                if (BraretixDeviceControlInstances.ContainsKey(connectionId))
                {
                    BraretixDeviceControl instance = BraretixDeviceControlInstances[connectionId];
                    --instance.ReferenceCount;
                    // At zero or below the entry is removed, so the next CreateInstance for this
                    // id builds a fresh instance instead of handing out the released one.
                    if (instance.ReferenceCount <= 0)
                    {
                        BraretixDeviceControlInstances.Remove(connectionId);
                    }
                }
                // Reads the count of this instance rather than of the looked-up entry; both are
                // the same object when CreateInstance registered it.
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixDeviceControlInstancesFlagLock);
            }
        }

        /// <summary>
        /// Releases this instance.
        /// </summary>
        public void Release()
        {
            // A second call returns here, because the final release has already set released.
            if (this.IsReleased())
            {
                return;
            }

            // Releases need initialized connection.
            if (!this.IsInitialized())
            {
                // Throwing here leaves the reference count unchanged.
                throw new InvalidOperationException("Not initialized.");
            }

            // Release calling.
            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

            // Always passes true, so the call that brings the count to zero also frees messaging
            // and the trace source.
            this.Release(true);

            // Finalization not needed anymore.
            GC.SuppressFinalize(this);
        }

        #region COMPULSORY FUNCTIONS

        /// <summary>
        /// Timeout for most single request and reply exchanges and for the state-change indication
        /// wait; defaults to 5 seconds.
        /// </summary>
        private TimeSpan myTimeout = new System.TimeSpan(0, 0, 5);
        /// <summary>
        /// Only a value greater than zero is accepted. Zero and negative values throw
        /// InvalidDataException and keep the previous timeout.
        /// </summary>
        public System.TimeSpan ConfigureTimeout
        {
            get
            {
                this.trace.TraceVerbose("{0} get called.", MethodInfo.GetCurrentMethod().Name);
                return myTimeout;
            }
            set
            {
                this.trace.TraceVerbose("{0} set called.", MethodInfo.GetCurrentMethod().Name);
                //value must be greater than zero
                if (value > new System.TimeSpan(0, 0, 0))
                {
                    // Example: setting 00:00:10 lets PowerOff, ReadDeviceState, SleepTest and the
                    // other single exchanges wait up to 10 seconds for a reply.
                    myTimeout = value;
                    trace.TraceVerbose("Device Control Timeout: " + myTimeout);
                    System.Console.WriteLine("Device Control timeout: " + myTimeout);
                }
                else
                {
                    trace.TraceError("Device Control: Configure timeout does not allow negative ConfigureTimeout: " + value);
                    throw new InvalidDataException("Device Control: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }
        /// <summary>
        /// Timeout for the ReadTraceLog, TestServerConfigRead and TestServerConfigWrite exchanges,
        /// for each Wait for a further chunk, and for the restart indication wait; defaults to 5
        /// seconds.
        /// </summary>
        private TimeSpan myTimeSpan = new System.TimeSpan(0, 0, 5);

        /// <summary>
        /// Follows the same rule as ConfigureTimeout: only a value greater than zero replaces the
        /// current one, and the getter also writes the value to the console.
        /// </summary>
        public System.TimeSpan ResponseTimeout
        {
            get
            {
                this.trace.TraceVerbose("{0} get called.", MethodInfo.GetCurrentMethod().Name);
                System.Console.WriteLine("DeviceControl timeout read: " + myTimeSpan);
                return myTimeSpan;
            }
            set
            {
                this.trace.TraceVerbose("{0} set called.", MethodInfo.GetCurrentMethod().Name);
                //value must be greater than zero
                if (value > new System.TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    System.Console.WriteLine("DeviceControl timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("DeviceControl: Configure timeout does not allow negative ResponseTimeout: " + value);
                    throw new InvalidDataException("DeviceControl: Configure timeout does not allow negative ResponseTimeout.");
                }
            }
        }

        public bool PowerOff()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            // State checks run before any message is built: InvalidOperationException when not
            // initialized, ObjectDisposedException when released. The later commands repeat this
            // pair.
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }


            // The request goes to the MTC resource with message id PowerOffIdReq, followed by two
            // zero payload bytes.
            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.Mtc.MtcResource.ResourceId;
            request.MessageId = (byte)MtcMsgIds.PowerOffIdReq;
            request += 0x00;
            request += 0x00;


            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                // Any failure from SendAndReceive, whatever its type, is logged and rethrown as
                // TimeoutException carrying only the original message, so callers see one
                // exception type for every transport error.
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // A common message in place of the expected reply is sorted by the helpers: an
            // authentication reply becomes BraretixDeviceAuthenticationException, anything else
            // BraretixDeviceException. The same check follows every SendAndReceive and
            // SendAndReceiveAsync call in this class.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }
            else
            {
                int offset = 0;
                // The first data byte is the result: 0x00 gives true and any other value gives
                // false. No further bytes are read.
                int responseStatus = response.IsiData[offset];
                trace.TraceVerbose("Response status: " + responseStatus);
                Console.WriteLine("Response status: " + responseStatus);
                if (responseStatus == 0x00)
                {
                    return (true);
                }

                return (false);
            }
        }
        public int SleepTest(int sleeptime, bool reset)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            // The time must fit in 15 bits, 0 to 32767, because bit 15 of the 16-bit field carries
            // the reset flag.
            if (sleeptime > 0x7FFF)
            {
                trace.TraceError("Sleep time was over maximum 32767, it was: " + sleeptime);
                throw new InvalidDataException("Sleep time was over maximum 32767, it was: " + sleeptime);
            }
            // Negative times are refused as well, so together the two checks keep sleeptime within
            // 0..32767 before it is merged with the flag.
            if (sleeptime < 0)
            {
                trace.TraceError("Sleep time was negative: " + sleeptime);
                throw new InvalidDataException("Sleep time was negative: " + sleeptime);
            }


            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.Mtc.MtcResource.ResourceId;
            request.MessageId = (byte)MtcMsgIds.SleepIdReq;
            int Aux = 0x0000;
            if (reset == true)
            {   //set reset bit active
                // Setting bit 15 marks the reset request; the time goes into bits 14 to 0.
                Aux = Aux | 0x8000;
                trace.TraceVerbose("Reset activated in sleep comand.");
                Console.WriteLine("Reset activated in sleep comand.");

            }
            //add sleep time into bits 14->0 (15th bit is reset)
            Aux = Aux | (Int16)(sleeptime);
            // Example: sleeptime 1000 with reset true gives 0x8000 | 0x03E8 = 0x83E8, which is
            // 33768; with reset false Aux stays 1000.
            trace.TraceVerbose("Sleep time + reset bit was set to: " + Aux);
            Console.WriteLine("Sleep time + reset bit was set to: {0}", Aux);

            // The combined value is appended as two bytes, from LMidByteOfDWord first and then
            // LoByteOfDWord, so these two calls set the byte order in the request.
            request += HelperFunctions.LMidByteOfDWord((uint)Aux);
            request += HelperFunctions.LoByteOfDWord((uint)Aux);
            //trace request
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }
            else
            {
                int offset = 0;
                // Unlike PowerOff, the raw status byte is returned, so 0 and every failure code
                // reach the caller unchanged.
                int responseStatus = response.IsiData[offset];
                Console.WriteLine("Response status: " + responseStatus);
                trace.TraceVerbose("Response status: " + responseStatus);
                return (responseStatus);
            }
        }


        public DeviceState ReadDeviceState()
        {
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.Mtc.MtcResource.ResourceId;
            request.MessageId = (byte)MtcMsgIds.ReadstateIdReq;
            // Sender object 0x01 is also set by ChangeEnoswState, CalibrateGyroscope,
            // WriteTraceInfo, ReadDeviceBootUpStatus and MTCStateReq. The other requests leave it
            // at the IsiMessage default.
            request.SenderObject = 0x01;
            request += (byte)0x00;
            request += (byte)0x00;


            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));


            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }
            else
            {
                // Byte 0 is the current mode and byte 1 the target mode. Each is cast straight to
                // DeviceMode, so a value outside the enum is kept as its number.
                int offset = 0;
                DeviceState deviceWorkingState = new DeviceState();
                deviceWorkingState.CurrentState = (DeviceMode)(response.IsiData[offset]);
                trace.TraceVerbose("Current state: " + deviceWorkingState.CurrentState);
                Console.WriteLine("\nCurrent state: " + deviceWorkingState.CurrentState);
                offset++;
                deviceWorkingState.TargetState = (DeviceMode)(response.IsiData[offset]);
                trace.TraceVerbose("Target state: " + deviceWorkingState.TargetState);
                Console.WriteLine("Target state: " + deviceWorkingState.TargetState);
                return (deviceWorkingState);
            }
        }

        #endregion COMPULSORY FUNCTIONS



        #region TOOL TO SPECIFIC FUNCTIONS

        //call initiation
        public int CallSetAutoanswerModeOff(int modem)
        {
            // Stub: logs the call and always throws NotSupportedMethodException, whatever the
            // modem argument, without sending anything.
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            trace.TraceError("This method is not implemented!");
            string ErrMess = "This method ({0} ) is not implemented" + MethodInfo.GetCurrentMethod().Name;
            throw new NotSupportedMethodException(ErrMess); //response is not supported
        }

        //call initiation
        public int CallSetAutoanswerModeOn(int modem, NetworkRfMode rfMode, Operator oper)
        {
            // Stub like the one above: no request is built, and the modem, RF mode and operator
            // arguments are not read.
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            trace.TraceError("This method is not implemented!");
            string ErrMess = "This method ({0} ) is not implemented" + MethodInfo.GetCurrentMethod().Name;
            throw new NotSupportedMethodException(ErrMess); //response is not supported
        }

        //call initiation
        public NetworkInfo CallGetNetworkState(int modem)
        {
            // Stub: always throws NotSupportedMethodException, so no NetworkInfo is ever returned.
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            trace.TraceError("This method is not implemented!");
            string ErrMess = "This method ({0} ) is not implemented" + MethodInfo.GetCurrentMethod().Name;
            throw new NotSupportedMethodException(ErrMess); //response is not supported
        }

        //call initiation
        public CallStatus CallGetCallState(int modem)
        {
            // Stub: always throws NotSupportedMethodException before any exchange with the device.
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            trace.TraceError("This method is not implemented!");
            string ErrMess = "This method ({0} ) is not implemented" + MethodInfo.GetCurrentMethod().Name;
            throw new NotSupportedMethodException(ErrMess); //response is not supported
        }

        public int ChangeDeviceEnoswState(DeviceMode state)
        {
            // Forwards the enum as its integer value; the int overload does the work.
            return ChangeDeviceEnoswState((int)state);
        }
        /// <summary>
        /// Change state of enosw of device
        /// </summary>
        /// <param name="state"></param>
        /// <returns>int</returns>
        public int ChangeDeviceEnoswState(int state)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            // Placeholder until a state change runs; every path below assigns it before it is
            // returned.
            MtcIndStateConstants reachedState = MtcIndStateConstants.WRONGTOKEN;



            DeviceState myDeviceState = new DeviceState();
            // The current and target modes are read first, so each call makes one ReadstateIdReq
            // exchange before any mode request. Its exceptions pass straight to the caller.
            myDeviceState = ReadDeviceState();
            // The integer is compared with the DeviceMode number and later cast to
            // MtcIndStateConstants, so the same number must stand for the same state in both
            // enums.
            if ((int)myDeviceState.CurrentState == state)
            {//if requested state is same as current state -> do nothing
                return (int)myDeviceState.CurrentState;
            }
            else
            {
                // From RfInactive the device is first moved to MTC_NORMAL before any other
                // requested state.
                if (myDeviceState.CurrentState == DeviceMode.RfInactive)
                {
                    reachedState = ChangeEnoswState(MtcIndStateConstants.MTC_NORMAL);
                    //Modem 1 NORMAL state
                }
                // A second mode request is sent unless the device started in RfInactive and the
                // normal-state step already reached the requested value. Example: from RfInactive
                // with state equal to MTC_NORMAL, one request is sent; from RfInactive to another
                // state, two; from any other mode, exactly one.
                if (myDeviceState.CurrentState != DeviceMode.RfInactive || (int)reachedState != state)
                {
                    reachedState = ChangeEnoswState((MtcIndStateConstants)state);
                    //Modem 1 requested state
                }
                else
                {
                    // The normal-state step already produced the requested value, so it is
                    // returned without another exchange.
                    reachedState = (MtcIndStateConstants)state;
                }
                // The number returned is whatever the last ChangeEnoswState reported, which may
                // differ from the request, for example WRONGTOKEN when the reply carried another
                // message id.
                return (int)reachedState;
            }
        }

        /// <summary>
        /// Sends one ModeReq and reads its reply, plus a following indication for some states. It
        /// skips the initialized and released checks; its only caller, ChangeDeviceEnoswState, has
        /// done them.
        /// </summary>
        MtcIndStateConstants ChangeEnoswState(MtcIndStateConstants state)
        {



            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.Mtc.MtcResource.ResourceId;
            request.MessageId = (byte)MtcMsgIds.ModeReq;
            request.SenderObject = 0x01;
            // The payload is the requested state as one byte, then a zero byte, the same layout
            // MTCStateReq uses.
            request += (byte)state;
            request += (byte)0x00;


            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                // Uses SendAndReceiveAsync with true as the third argument, as MTCStateReq and
                // TestServerReStart do, instead of plain SendAndReceive. Failures become
                // TimeoutException as elsewhere.
                response = iBraretixMessaging.SendAndReceiveAsync(request, myTimeout, true);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;
            MtcIndStateConstants responseStatus = MtcIndStateConstants.WRONGTOKEN;
            // A reply with another message id leaves the status at WRONGTOKEN and skips the early
            // return below.
            if (response.MessageId == (byte)MtcMsgIds.ModeResp)
            {
                responseStatus = (MtcIndStateConstants)(response.IsiData[offset]);

                // When the reply already reports MTC_OFF or MTC_SIMPROTECT, the method waits 100
                // ms for an indication, ignores any failure of that wait, and returns the reply
                // status without the indication step below.
                if (responseStatus == MtcIndStateConstants.MTC_OFF || responseStatus == MtcIndStateConstants.MTC_SIMPROTECT)
                {
                    try
                    {
                        iBraretixMessaging.WaitIndAsync(new TimeSpan(0, 0, 0, 0, 100), true);
                    }
                    catch (Exception)
                    {
                    }

                    return (responseStatus);
                }
            }

            Console.WriteLine("Response status: " + responseStatus);
            trace.TraceVerbose("Response status: " + responseStatus);


            // Only OFF, SIMPROTECT and SHUTDOWN requests wait for an indication, for up to
            // ConfigureTimeout. Other states return the ModeResp status straight away.
            if (state == MtcIndStateConstants.MTC_OFF || state == MtcIndStateConstants.MTC_SIMPROTECT || state == MtcIndStateConstants.MTC_SHUTDOWN)
            {
                try
                {
                    // A failure of this wait is rethrown as TimeoutException, unlike the short
                    // wait above, whose failures are ignored.
                    response = iBraretixMessaging.WaitIndAsync(myTimeout, true);
                }
                catch (Exception e)
                {
                    string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                    trace.TraceError(newErrorMsg);

                    throw new TimeoutException(newErrorMsg);
                }

                //trace response
                this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

                offset = 0;
                responseStatus = MtcIndStateConstants.WRONGTOKEN;
                // Only a ModeInd message supplies the status; any other message id leaves it at
                // WRONGTOKEN.
                if (response.MessageId == (byte)MtcMsgIds.ModeInd)
                {
                    responseStatus = (MtcIndStateConstants)(response.IsiData[offset]);
                }

                // Success or failure is only logged. The status read from the indication is
                // returned either way, so the caller compares it with the requested state.
                if (responseStatus == state)
                {
                    Console.WriteLine("State change successful: Response status: " + responseStatus);
                    trace.TraceVerbose("Response status: " + responseStatus);
                }
                else
                {
                    Console.WriteLine("State change failed: Response status: " + responseStatus);
                    trace.TraceVerbose("Response status: " + responseStatus);

                }

            }

            return (responseStatus);
        }


        public DeviceMode GetDeviceEnoswState()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            DeviceState myDeviceState = new DeviceState();
            myDeviceState = ReadDeviceState();
            // While current and target modes differ, the device is reported as
            // ModeTransitionOngoing, whatever the two values are; only when they agree is the
            // current mode returned.
            if (myDeviceState.CurrentState != myDeviceState.TargetState)
            {
                return (DeviceMode.ModeTransitionOngoing);
            }

            return (myDeviceState.CurrentState);
        }


        #endregion TOOL TO SPECIFIC FUNCTIONS

        #region TRACE LOG

        public GyroscopeCalibData CalibrateGyroscope()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage request = new IsiMessage();

            // The request goes to the SosTest resource rather than MTC, and its two payload bytes
            // are sent as given.
            request.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            request.MessageId = (byte)REQ_MSG_IDS.CalibrateGyroscopeIdReq;
            request.SenderObject = 0x01;
            request += (byte)0x50;
            request += (byte)0x00;


            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;

            // Byte 0 is stored as CalibrationStatus whatever its value, and the result object is
            // returned even when the status is nonzero.
            int responseStatus = response.IsiData[offset];
            GyroscopeCalibData deviceGyroData = new GyroscopeCalibData();
            deviceGyroData.CalibrationStatus = responseStatus;

            offset++;
            // Byte 1 decides whether measurement data follows. When it is zero, only
            // CalibrationStatus is filled and the other fields keep their defaults.
            if (response.IsiData[offset] > 0)
            {
                offset++;
                offset++;
                offset++;
                offset++;
                // Five increments move the offset from byte 1 to byte 6, where the first 16-bit
                // word starts.
                offset++;
                // Words are read in pairs through MsLsToWord: X at bytes 6-7, Y at 8-9, Z at
                // 10-11, the three standard deviations at 12-17, SampleCount at 18-19 and
                // Temperature at 20-21.
                deviceGyroData.OffsetSampleX = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
                offset++;
                offset++;
                deviceGyroData.OffsetSampleY = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
                offset++;
                offset++;
                deviceGyroData.OffsetSampleZ = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
                offset++;
                offset++;
                deviceGyroData.OffsetSampleStDevX = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
                offset++;
                offset++;
                deviceGyroData.OffsetSampleStDevY = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
                offset++;
                offset++;
                deviceGyroData.OffsetSampleStDevZ = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
                offset++;
                offset++;
                deviceGyroData.SampleCount = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
                offset++;
                offset++;
                deviceGyroData.Temperature = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
            }

            Console.WriteLine("Response status: " + responseStatus);
            trace.TraceVerbose("Response status: " + responseStatus);
            return (deviceGyroData);
        }

        public int WriteTraceInfo(string traceInfo)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            // The text must be 1 to 220 characters. Null, empty and longer strings throw
            // InvalidDataException before anything is sent.
            if (traceInfo == null)
            {
                trace.TraceError("traceInfo String was NULL.");
                throw new InvalidDataException("traceInfo String was NULL.");
            }
            if (traceInfo.Length == 0)
            {
                trace.TraceError("traceInfo String was EMPTY.");
                throw new InvalidDataException("traceInfo String was EMPTY.");
            }
            // The 220 limit keeps the length byte written below within one byte. Its largest value
            // is 224: at 220 characters, 223 is rounded up to 224.
            if (traceInfo.Length > 220)
            {
                trace.TraceError("traceInfo String was too long. Max lenght of the string is 220.");
                throw new InvalidDataException("traceInfo String was too long. Max lenght of the string is 220.");
            }

            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            // Message id 0x90 on the SosTest resource is also used by ReadTraceLog; here the first
            // payload byte is 0x01, where ReadTraceLog sends 0x00.
            request.MessageId = 0x90;
            request.SenderObject = 0x01;
            request += (byte)0x01; //trace to file
            request += (byte)0x00; //rev
            request += (byte)0x00;
            request += (byte)0x00;
            request += (byte)0x00;
            request += (byte)0x01; //includes string
            // 0xE0 opens the string block, the same marker TestServerConfigWrite puts before each
            // configuration string.
            request += (byte)0xE0;
            // FillerCount pads three bytes plus the text up to the next multiple of four, adding a
            // full four when the sum is already a multiple. Example: 5 characters give 8 % 4 = 0,
            // so 4 fillers, length byte 12 and data length byte 6. 6 characters give 9 % 4 = 1, so
            // 3 fillers and length byte 12.
            int FillerCount = (4 - ((3 + traceInfo.Length) % 4));
            Console.WriteLine("fillers: " + FillerCount);
            request += (byte)((FillerCount) + 3 + traceInfo.Length);
            // The data length counts the text plus its terminating zero byte.
            request += (byte)(traceInfo.Length + 1);
            foreach (char character in traceInfo)
            {
                // Each char is cast to byte, which in the default unchecked context keeps only its
                // low 8 bits, so one byte goes out per character.
                request += (byte)character;
            }
            request += (byte)0x00;
            //add fillers
            for (int i = 0; i < FillerCount; i++)
            {
                request += (byte)0x00;
            }

            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception)
            {
                // Here a messaging failure does not throw. It is logged, and the method returns
                // 0x12c in place of a device status.
                trace.TraceError("Timeout happened in method {0}", MethodInfo.GetCurrentMethod().Name.ToString());
                return 0x12c;
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;

            // Byte 0 of the reply is returned unchanged.
            int responseStatus = response.IsiData[offset];
            Console.WriteLine("Response status: " + responseStatus);
            trace.TraceVerbose("Response status: " + responseStatus);
            return (responseStatus);
        }

        public long ReadTraceLog(int logType, int logRevision, string fileName, string filePath)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            string returnString = string.Empty;
            // Only an existing directory is accepted. Otherwise InvalidDataException is thrown and
            // nothing is sent to the device.
            if (Directory.Exists(@filePath))
            {
                IsiMessage request = new IsiMessage();

                request.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
                request.MessageId = 0x90;

                // Seven payload bytes: 0x00, the log type, the log revision and four zeros. Type
                // and revision are cast to byte, so only their low 8 bits are sent.
                request += (byte)0x00;
                request += (byte)logType; //trace log type
                request += (byte)logRevision;
                request += (byte)0x00;
                request += (byte)0x00;
                request += (byte)0x00;
                request += (byte)0x00;


                this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

                IsiMessage response;
                // At most two sends. A nonzero status on the first try makes the loop sleep 1000
                // ms and resend; a nonzero status on the second try returns 0 without reading any
                // data.
                int retryCount = 0;
                do
                {
                    try
                    {
                        if (retryCount != 0)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        // This exchange and the chunk waits below use ResponseTimeout, not
                        // ConfigureTimeout.
                        response = iBraretixMessaging.SendAndReceive(request, myTimeSpan); //begin of trace may take about 10 seconds + response
                    }
                    catch (Exception e)
                    {
                        string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                        trace.TraceError(newErrorMsg);
                        throw new TimeoutException(newErrorMsg);
                    }

                    if (HelperFunctions.IsThisCommonMsg(response))
                    {
                        if (HelperFunctions.IsThisCommonAuthMsg(response))
                        {
                            trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString());
                            throw new BraretixDeviceAuthenticationException("Service:" + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!");
                        }

                        trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                        throw new BraretixDeviceException("Service:" + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
                    }
                    retryCount++;
                    // retryCount is incremented first, so this fires only on the second nonzero
                    // status. Example: statuses 0x05 then 0x00 go on to the data loop; 0x05 then
                    // 0x05 return 0.
                    if (retryCount > 1 && response.IsiData[0] != 00)
                    {
                        trace.TraceError("Timeout happened in method {0}", MethodInfo.GetCurrentMethod().Name.ToString());
                        returnString = string.Format("Tried to receive data for 2 times, but result was: 0x{0:x}", response.IsiData[0]);
                        Console.WriteLine(returnString);
                        trace.TraceError(returnString);
                        // A return of 0 means no file was written, and ReadAllTraceLogs leaves
                        // such results out of its list.
                        return (0);
                    }
                }
                while (response.IsiData[0] != 00);


                // Chunk loop state: MemoryIncrementar is the byte total so far, ImageSize the
                // number of chunks, ChunckCount the size of the current chunk, and TempArray holds
                // each chunk's bytes in arrival order.
                Int32 Start_addresss = 0;
                Int32 ImageSize = 0;
                Int32 MemoryIncrementar = 0;
                Int32 ChunckCount = 0;
                bool FirstTime = true;
                List<byte[]> TempArray = new List<byte[]>();
                try
                {
                    do
                    {
                        // The first chunk is the reply already received; each later chunk is
                        // awaited with Wait, using ResponseTimeout.
                        if (FirstTime == false)
                        {
                            trace.TraceVerbose("First time, to get the first response.");
                            response = iBraretixMessaging.Wait(myTimeSpan);

                            // Each later chunk must carry status 0, or the transfer is abandoned
                            // with the byte count reached so far.
                            if (response.IsiData[0] != 00)
                            {
                                trace.TraceError("Trace log: Some of data was not received. Test server responded FAIL. Received data amount: " + MemoryIncrementar);
                                throw new InvalidDataException("Trace log: Some of data was not received. Test server responded FAIL. Received data amount: " + MemoryIncrementar);
                            }

                            // Bytes 10-13 hold the chunk's start address, which must equal the
                            // bytes collected so far, so a lost or repeated chunk stops the
                            // transfer. Example: after chunks of 100 and 100 bytes, the third must
                            // start at 200.
                            Int32 startAddress = HelperFunctions.fourBytesToInt32(response.IsiData[10], response.IsiData[11], response.IsiData[12], response.IsiData[13]);
                            Console.WriteLine("Received data amount: " + MemoryIncrementar + " Starting address: " + startAddress);
                            Start_addresss = startAddress; //start address from response.
                            if (Start_addresss != MemoryIncrementar)
                            {
                                //there is possibility that some data was not recieved
                                trace.TraceError("Trace log: Some of image data was not received. Received data amount: " + ImageSize + " Starting address: " + Start_addresss);
                                throw new InvalidDataException("Trace log: Some of image data was not received. Received data amount: " + ImageSize + " Starting address: " + Start_addresss);
                            }
                        }
                        FirstTime = false;
                        // Bytes 8-9 give the chunk length and the data starts at byte 14. The
                        // first chunk's start address is not checked.
                        ChunckCount = HelperFunctions.MsLsToWord(response.IsiData[8], response.IsiData[9]);

                        MemoryIncrementar += ChunckCount;
                        trace.TraceVerbose("Total trace data lenght for now: " + MemoryIncrementar);
                        //create temp array sized of file chunk.
                        byte[] tempArrayFromResponse = new byte[ChunckCount];
                        //copy data from MessageStore table to temporal array
                        System.Buffer.BlockCopy(response.IsiData, 14, tempArrayFromResponse, 0, ChunckCount);

                        // BlockCopy copies the bytes out of IsiData, so each stored chunk stays as
                        // received when the next reply arrives.
                        TempArray.Add(tempArrayFromResponse);

                        // ImageSize counts chunks, not bytes; the assembly loop below uses it as
                        // the number of list entries.
                        ImageSize++;
                    }
                    while (response.IsiData[6] != 0x0f); //0x0f marks the last chunk
                }
                catch (Exception e)
                {
                    // Any failure inside the loop, including the InvalidDataException above and a
                    // Wait failure, is rethrown as a plain Exception that carries only the
                    // message.
                    trace.TraceError("TraceLog: Exception with in receiving loop: " + e.Message);
                    throw new Exception(e.Message);
                }


                //start to copy temparray to one byte table:
                byte[] fileTable = new byte[MemoryIncrementar];
                // Chunks are laid end to end, each starting after the sum of the earlier chunk
                // lengths. Example: lengths 100, 100 and 40 go to offsets 0, 100 and 200 of a
                // 240-byte table.
                Int32 arrayIncrementalNumber = 0;

                trace.TraceVerbose("TraceLog: Copy trace file to byte table.");

                for (int loopCount = 0; loopCount < ImageSize; loopCount++)
                {
                    if (loopCount == 0)
                    {
                        TempArray[loopCount].CopyTo(fileTable, 0);
                    }
                    else
                    {
                        arrayIncrementalNumber += TempArray[loopCount - 1].Length;
                        TempArray[loopCount].CopyTo(fileTable,
                            arrayIncrementalNumber);
                    }
                }

                string testLogDirectory = filePath;
                trace.TraceVerbose("Trace Log Directory: " + testLogDirectory);
                Console.WriteLine("Trace Log Directory: " + testLogDirectory);

                // Log type 0x02 is saved with .xml and every other type with .log, under fileName
                // in filePath.
                switch (logType)
                {
                    case 0x02:
                        returnString = Path.Combine(testLogDirectory, fileName + ".xml");
                        break;
                    case 0x01:
                        returnString = Path.Combine(testLogDirectory, fileName + ".log");
                        break;
                    case 0x00:
                        returnString = Path.Combine(testLogDirectory, fileName + ".log");
                        break;
                    case 0x03:
                        returnString = Path.Combine(testLogDirectory, fileName + ".log");
                        break;
                    default:
                        returnString = Path.Combine(testLogDirectory, fileName + ".log");
                        break;
                }

                trace.TraceVerbose("Trace file: " + returnString);
                Console.WriteLine("Trace file: " + returnString);

                try
                {
                    // File.Create replaces an existing file of the same name, and the bytes are
                    // then written one at a time from the assembled table.
                    using (FileStream fileStream = File.Create(returnString))
                    {
                        trace.TraceVerbose("Image file created.");
                        foreach (var data in fileTable)
                        {
                            fileStream.WriteByte((byte)data);
                        }
                        fileStream.Flush();
                        fileStream.Dispose();
                    }
                }
                catch (Exception e)
                {
                    // File errors are rethrown as a plain Exception that carries only the message.
                    trace.TraceError("Exception in trace file handling.");
                    throw new Exception(e.Message);
                }
            }
            else
            {

                throw new InvalidDataException("Wrong file path given as parameter!" + filePath);
            }

            // The size is read back from the file on disk, so the return value is the length
            // actually stored.
            FileInfo fi = new FileInfo(returnString);
            return fi.Length;
        }


        public List<LogFile> ReadAllTraceLogs(string fileName, string path)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            List<LogFile> logFiles = new List<LogFile>();

            // Every TraceLogType value is combined with every TraceLogRevision value, one
            // ReadTraceLog call each, so the number of device reads is the product of the two enum
            // sizes.
            foreach (int logType in Enum.GetValues(typeof(TraceLogType)))
            {
                string strLogType = Enum.GetName(typeof(TraceLogType), logType);
                foreach (int logRevision in Enum.GetValues(typeof(TraceLogRevision)))
                {
                    string strLogRevision = Enum.GetName(typeof(TraceLogRevision), logRevision);

                    // File names follow fileName_Type_Revision and use the enum member names.
                    // Example: fileName log with type member A and revision member B gives
                    // log_A_B.
                    string fileNameAll = fileName + "_" + strLogType + "_" + strLogRevision;
                    // Any exception from ReadTraceLog, such as a bad path or a timeout, ends the
                    // whole loop, and no list is returned.
                    long size = this.ReadTraceLog(logType, logRevision, fileNameAll, path);
                    // The path reported back uses the same extension as ReadTraceLog and is
                    // joined with a backslash.
                    string pathFileName = path + "\\" + fileNameAll + (logType == 0x02 ? ".xml" : ".log");
                    Console.WriteLine("FILE NAME TO RETRIVE: " + pathFileName);

                    // A size of 0, returned after two failed statuses or for an empty log, leaves
                    // that pair out of the list.
                    if (size > 0)
                    {
                        LogFile logFile = new LogFile();
                        logFile.LogFileName = pathFileName;
                        logFile.LogFileSize = size;
                        logFiles.Add(logFile);
                    }
                }
            }
            return logFiles;
        }
        #endregion TRACE LOG

        #region SOS-TEST

        public BootUpStatus ReadDeviceBootUpStatus()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.Mtc.MtcResource.ResourceId;
            request.MessageId = (byte)MtcMsgIds.BootUpStateIdReq;
            request.SenderObject = 0x01;
            request += (byte)0x00;
            request += (byte)0x00;


            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;

            int responseStatus = response.IsiData[offset];
            trace.TraceVerbose("Response status: " + responseStatus);
            Console.WriteLine("\nResponse status: " + responseStatus);
            BootUpStatus deviceBootUpState = new BootUpStatus();
            // A nonzero status returns a result with only ResponseMsgFailed set, and every flag
            // keeps its default.
            if (responseStatus != 0)
            {
                trace.TraceError("Device responses FAIL in boot-up status response");
                deviceBootUpState.ResponseMsgFailed = true;
                return (deviceBootUpState);
            }

            deviceBootUpState.ResponseMsgFailed = false;

            // Byte 1 is skipped as alignment, and bytes 2-3 hold the status word.
            offset++;
            offset++;//alignment
            Int32 Temp = HelperFunctions.MsLsToWord(response.IsiData[offset], response.IsiData[(offset + 1)]);
            // Bits 0 to 4 of the word map to RF, WLAN, BT, FM and GPS. Example: word 0x0013 sets
            // RF, WLAN and GPS and clears BT and FM.
            deviceBootUpState.RF = Convert.ToBoolean((0x01 & Temp));
            deviceBootUpState.WLAN = Convert.ToBoolean((0x02 & Temp));
            deviceBootUpState.BT = Convert.ToBoolean((0x04 & Temp));
            deviceBootUpState.FM = Convert.ToBoolean((0x08 & Temp));
            deviceBootUpState.GPS = Convert.ToBoolean((0x10 & Temp));
            // The remaining flags are always false; no further bits of the word are read.
            deviceBootUpState.Res6 = false;
            deviceBootUpState.Res7 = false;
            deviceBootUpState.Res8 = false;
            deviceBootUpState.Res9 = false;
            deviceBootUpState.Res10 = false;
            deviceBootUpState.Res11 = false;
            deviceBootUpState.Res12 = false;
            deviceBootUpState.Res13 = false;
            deviceBootUpState.Res14 = false;
            deviceBootUpState.Res15 = false;
            deviceBootUpState.Res16 = false;

            return (deviceBootUpState);
        }

        public int TestServerConfigReset()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage request = new IsiMessage();

            // Configuration request on the SosTest resource. Its first payload byte selects the
            // operation: 0x01 here, 0x02 in TestServerConfigRead, 0x03 in TestServerConfigWrite
            // and 0x04 in TestServerReStart.
            request.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            request.MessageId = (byte)REQ_MSG_IDS.ConfigurationIdReq;
            request += (byte)0x01; //reset subblock
            request += (byte)0x00; //alignment


            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;

            // The status byte is returned unchanged, with no data read after it.
            int responseStatus = response.IsiData[offset];
            trace.TraceVerbose("Response status: " + responseStatus);
            Console.WriteLine("Response status: " + responseStatus);
            return (responseStatus);
        }

        public string TestServerConfigRead(string fileName, string filePath)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            string returnString = string.Empty;
            // Follows the same flow as ReadTraceLog: the directory must exist, the request is
            // tried at most twice with a 1000 ms pause, the data arrives in chunks checked by
            // start address, and the assembled bytes are written to a file.
            if (Directory.Exists(@filePath))
            {
                IsiMessage request = new IsiMessage();
                request.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
                request.MessageId = (byte)REQ_MSG_IDS.ConfigurationIdReq;
                request += (byte)0x02; //read subblock
                request += (byte)0x00; //alignment


                this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

                IsiMessage response;
                int retryCount = 0;
                do
                {

                    try
                    {
                        if (retryCount != 0)
                        {
                            System.Threading.Thread.Sleep(1000);
                        }
                        response = iBraretixMessaging.SendAndReceive(request, myTimeSpan);
                    }
                    catch (Exception e)
                    {
                        string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                        trace.TraceError(newErrorMsg);
                        throw new TimeoutException(newErrorMsg);
                    }

                    if (HelperFunctions.IsThisCommonMsg(response))
                    {
                        if (HelperFunctions.IsThisCommonAuthMsg(response))
                        {
                            trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString());
                            throw new BraretixDeviceAuthenticationException("Service:" + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!");
                        }

                        trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                        throw new BraretixDeviceException("Service:" + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
                    }
                    retryCount++;
                    // A second nonzero status returns an empty string, so an empty result means
                    // nothing was written.
                    if (retryCount > 1 && response.IsiData[0] != 00)
                    {
                        trace.TraceError("Timeout happened in method {0}", MethodInfo.GetCurrentMethod().Name.ToString());
                        returnString = string.Format("Tried to receive data for 2 times, but result was: 0x{0:x}", response.IsiData[0]);
                        Console.WriteLine(returnString);
                        trace.TraceError(returnString);
                        return (string.Empty);
                    }
                }
                while (response.IsiData[0] != 00);


                Int32 Start_addresss = 0;
                Int32 ImageSize = 0;
                Int32 MemoryIncrementar = 0;
                Int32 ChunckCount = 0;
                bool FirstTime = true;
                List<byte[]> TempArray = new List<byte[]>();
                try
                {
                    do
                    {
                        if (FirstTime == false)
                        {
                            trace.TraceVerbose("First time, to get the first response.");
                            response = iBraretixMessaging.Wait(myTimeSpan);

                            if (response.IsiData[0] != 00)
                            {
                                trace.TraceError("Trace log: Some of data was not received. Test server responded FAIL. Received data amount: " + MemoryIncrementar);
                                throw new InvalidDataException("Trace log: Some of data was not received. Test server responded FAIL. Received data amount: " + MemoryIncrementar);
                            }

                            // Start address check as in ReadTraceLog: bytes 10-13 of each later
                            // chunk must equal the total received so far.
                            Int32 startAddress = HelperFunctions.fourBytesToInt32(response.IsiData[10], response.IsiData[11], response.IsiData[12], response.IsiData[13]);
                            Console.WriteLine("Received data amount: " + MemoryIncrementar + " Starting address: " + startAddress);
                            Start_addresss = startAddress; //start address from response.
                            if (Start_addresss != MemoryIncrementar)
                            {
                                //there is possibility that some data was not recieved
                                trace.TraceError("Trace log: Some of image data was not received. Received data amount: " + ImageSize + " Starting address: " + Start_addresss);
                                throw new InvalidDataException("Trace log: Some of image data was not received. Received data amount: " + ImageSize + " Starting address: " + Start_addresss);
                            }
                        }
                        FirstTime = false;
                        // Chunk length comes from bytes 8-9 and data from byte 14, and byte 6
                        // marks the last chunk, with the same layout as the trace log transfer.
                        ChunckCount = HelperFunctions.MsLsToWord(response.IsiData[8], response.IsiData[9]);

                        MemoryIncrementar += ChunckCount;
                        trace.TraceVerbose("Total trace data lenght for now: " + MemoryIncrementar);
                        //create temp array sized of file chunk.
                        byte[] tempArrayFromResponse = new byte[ChunckCount];
                        //copy data from MessageStore table to temporal array
                        System.Buffer.BlockCopy(response.IsiData, 14, tempArrayFromResponse, 0, ChunckCount);

                        TempArray.Add(tempArrayFromResponse);

                        ImageSize++;
                    }
                    while (response.IsiData[6] != 0x0f); //0x0f marks the last chunk
                }
                catch (Exception e)
                {
                    trace.TraceError("ConfRead: Exception with in receiving loop: " + e.Message);
                    throw new Exception(e.Message);
                }


                //start to copy temparray to one byte table:
                byte[] fileTable = new byte[MemoryIncrementar];
                Int32 arrayIncrementalNumber = 0;

                // Chunks are joined in arrival order, each offset being the sum of the earlier
                // chunk lengths.
                for (int loopCount = 0; loopCount < ImageSize; loopCount++)
                {
                    if (loopCount == 0)
                    {
                        TempArray[loopCount].CopyTo(fileTable, 0);
                    }
                    else
                    {
                        arrayIncrementalNumber += TempArray[loopCount - 1].Length;
                        TempArray[loopCount].CopyTo(fileTable,
                            arrayIncrementalNumber);
                    }
                }

                string testLogDirectory = filePath;
                // The file always gets the .conf extension, and its full path is the return value.
                returnString = Path.Combine(testLogDirectory, fileName + ".conf");

                trace.TraceVerbose("Trace file: " + returnString);
                Console.WriteLine("Trace file: " + returnString);

                try
                {
                    using (FileStream fileStream = File.Create(returnString))
                    {
                        foreach (var data in fileTable)
                        {
                            fileStream.WriteByte((byte)data);
                        }
                        fileStream.Flush();
                        fileStream.Dispose();
                    }
                }
                catch (Exception e)
                {
                    trace.TraceError("Exception in trace file handling.");
                    throw new Exception(e.Message);
                }
            }
            else
            {
                // Unlike ReadTraceLog, the bad path is logged before throwing.
                trace.TraceError("Wrong file path given as parameter!" + filePath);
                throw new InvalidDataException("Wrong file path given as parameter!" + filePath);
            }
            return returnString;
        }

        public int TestServerConfigWrite(string[] configurations)
        {
            string returnString;
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                throw new ObjectDisposedException(ToString());
            }
            // The entry count is sent as one byte, so at most 255 strings can go in one request.
            if (configurations.Length > 0xff)
            {
                returnString = String.Format("Too many configuration try to write at ones. MAX 255 and now: {0}", configurations.Length);

                throw new InvalidDataException(returnString);
            }

            // The call is logged only after the checks pass.
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            request.MessageId = (byte)REQ_MSG_IDS.ConfigurationIdReq;
            request += (byte)0x03; //write subblock
            int loop = configurations.Length;
            // Payload: subblock 0x03, the entry count, then one block per string.
            request += (byte)loop; //total parameters

            for (int i = 0; i < loop; i++)
            {
                request += (byte)0xE0; //tlv
                // Fillers pad four bytes plus the text up to a multiple of four, with 0 instead of
                // 4 when already aligned. Example: abc gives 7 % 4 = 3, so 1 filler, block length
                // 8 and data length 4: E0, 8, 4, a, b, c, 0, 0.
                int FillerCount = (4 - (((4 + configurations[i].Length) % 4)));
                if (FillerCount == 4)
                {
                    FillerCount = 0;
                }
                // The block length counts the marker, the two length bytes, the text, its
                // terminating zero and the fillers, matching the bytes actually written.
                int listTLVLenght = configurations[i].Length + 3 + 1 + FillerCount; //that is also data size, with fillers;
                request += (byte)listTLVLenght;
                request += (byte)(configurations[i].Length + 1); //data lenght
                foreach (char character in configurations[i])
                {
                    // Each character becomes one byte holding its low 8 bits.
                    request += (byte)character;
                }
                request += (byte)0x00;
                //add fillers
                for (int j = 0; j < FillerCount; j++)
                {
                    request += (byte)0x00;
                }
            }
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                // Uses ResponseTimeout rather than ConfigureTimeout for this exchange.
                response = iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;

            // The device's status byte is returned unchanged.
            int responseStatus = response.IsiData[offset];
            trace.TraceVerbose("Response status: " + responseStatus);
            Console.WriteLine("Response status: " + responseStatus);


            return (responseStatus);
        }

        /// <summary>
        /// TestServer restart, so that indicator must not receive -> if crash happened instead of getting reset response -> throw an exception like: PC was not awake in X time.
        /// </summary>
        /// <returns>int, when sucessfully returns 0</returns>
        public int TestServerReStart()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }



            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.SosTest.SosTestResource.ResourceId;
            // Restart subblock 0x04 of the configuration request, followed by one alignment byte.
            request.MessageId = (byte)REQ_MSG_IDS.ConfigurationIdReq;
            request += (byte)0x04; //restart subblock
            request += (byte)0x00; //alignment

            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                // Sent with SendAndReceiveAsync and true as the third argument, as the mode
                // requests are.
                response = iBraretixMessaging.SendAndReceiveAsync(request, myTimeout, true);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;

            int responseStatus = response.IsiData[offset];
            trace.TraceVerbose("Response status: " + responseStatus);
            Console.WriteLine("Response status: " + responseStatus);

            IsiMessage responseIndicator = new IsiMessage();
            bool indicationSuccess = true;

            // Only a zero status leads to the indication wait; a nonzero status is returned as
            // received.
            if (responseStatus == 0)
            {
                try
                {
                    // Waits up to ResponseTimeout for the indication after the reply.
                    responseIndicator = iBraretixMessaging.WaitIndAsync(myTimeSpan, true);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception came in indication wait, so possibly you have run this re-start more than twise without power off");
                    trace.TraceError("Exception came in indication wait, so possibly you have run this re-start more than twise without power off");
                    Console.WriteLine("Exception: " + e.Message);
                    trace.TraceError("Exception: " + e.Message);
                    // A failed wait replaces the status with 25 and skips the content check below.
                    indicationSuccess = false;
                    responseStatus = 25; //device not awake
                }
                // When the wait succeeded, the byte at Contents index 11 decides the result: 4
                // keeps status 0, and any other value gives 96.
                if (responseIndicator.Contents.Length > 9 && indicationSuccess == true)
                {
                    if (responseIndicator.Contents[11] != 4) //word 5 high byte == 4
                    {
                        responseStatus = 96;
                        //fail.. indicator state is not reset state!
                    }
                }
            }

            // Possible results: the nonzero reply status, 0, 25 or 96.
            return (responseStatus);
        }

        public int DeviceModemReset()
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.Mtc.MtcResource.ResourceId;
            // ResetIdReq on the MTC resource with two alignment bytes and no sender object set.
            request.MessageId = (byte)MtcMsgIds.ResetIdReq;
            request += (byte)0x00; //alignment
            request += (byte)0x00; //alignment

            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                // Uses ConfigureTimeout. The reply's first byte is returned unchanged, and no
                // indication is awaited after the reset.
                response = iBraretixMessaging.SendAndReceive(request, myTimeout);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }
            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;

            int responseStatus = response.IsiData[offset];
            trace.TraceVerbose("Response status: " + responseStatus);
            Console.WriteLine("Response status: " + responseStatus);

            return (responseStatus);
        }

        #endregion SOS-TEST

        #region MTC-COMPULSORY

        /// <summary>
        /// Change MTC modem into a specific work state.
        /// </summary>
        /// <param name="state">State enumeration to change MTC modem.</param>
        /// <returns>Response status value if message transaction has been success, otherwise -1</returns>
        public int MTCStateReq(MTCStateMode state)
        {
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodInfo.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }


            IsiMessage request = new IsiMessage();

            request.Resource = Nokia.RD.MessageAPI.Mtc.MtcResource.ResourceId;
            request.MessageId = (byte)MtcMsgIds.ModeReq;
            request.SenderObject = 0x01;

            // The enum value is sent as one byte followed by a zero byte, the same layout as
            // ChangeEnoswState but with no indication wait afterwards.
            request += (byte)state;
            request += (byte)0x00;
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceiveAsync(request, myTimeout, true);
            }
            catch (Exception e)
            {
                string newErrorMsg = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(newErrorMsg);
                throw new TimeoutException(newErrorMsg);
            }

            //trace response
            this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " requires authentication before usage!"); //response is not supported
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name.ToString()); //response is not supported
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name.ToString() + " is not supported by the device!"); //response is not supported
            }

            int offset = 0;
            // -1 remains the result when the reply's message id is not 0x64, so -1 tells the
            // caller that no status byte was read.
            int ResponseStatus = -1;
            if (response.MessageId == 0x64)
            {
                // Byte 0 of a 0x64 reply is returned as the status.
                ResponseStatus = response.IsiData[offset];
            }

            return (ResponseStatus);
        }

        #endregion

    }
}
