/*
 * Runs user-interface hardware tests on a connected device over ISI messaging: touchpad, keypad,
 * display patterns and color calibration, LEDs and speaker self calibration. CreateInstance gives
 * out one shared BraretixUserInterface per connection id and counts its holders in a static
 * dictionary under a lock. Each holder calls Initialize before use and Release when done, and only
 * the last Release closes the trace and releases the messaging object. Every test method follows
 * the same path: check the state flags, build an IsiMessage for SosTestResource with a message id
 * and payload bytes, send it with SendAndReceive under the shared response timeout, turn a common
 * reply into an authentication or not-supported exception, and read the status byte at IsiData[0].
 * Methods that return data then walk further through IsiData, either at fixed offsets or with a
 * moving cursor.
 */
namespace Nokia.Braretix.Product.UserInterface
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using Nokia.Fuse.Messages;
    using Nokia.Braretix.Connectivity;
    using Nokia.Braretix.Connectivity.Messaging;
    using Nokia.Marvin.Utilities;
    using Nokia.RD.MessageAPI.SosTest;
    using Nokia.Braretix.Helpers;

    /// <summary>
    /// Description for UserInterface
    /// </summary>
    [CLSCompliant(false)]
    public class BraretixUserInterface : IBraretixUserInterface, IInitializable, IReleasable
    {
        // SOS test message ids
        private const byte MsgKeypadTest = 0x00;
        /// <summary>
        /// The message ids go into IsiMessage.MessageId. In most test methods the first payload
        /// byte is one of the sub block ids declared below, sent under the matching message id.
        /// </summary>
        private const byte MsgDisplayTest = 0x02;
        private const byte MsgDisplayCalibration = 0x04;
        private const byte MsgTouchpadTest = 0x09;
        private const byte MsgTouchpadControl = 0x0B;
        private const byte MsgTouchpadRawdataRead = 0x0D;
        private const byte MsgLedSet = 0x64;
        private const byte MsgLedConfRead = 0x66;
        private const byte MsgAudioTest = 0x84;

        // SOS test sub block ids
        private const byte SbTouchpadStart = 0x00;
        /// <summary>
        /// Several sub block ids share a value. SbTouchpadResults, SbLedOff, SbIhfSelfCalibrate and
        /// SbDisplayWrite are all 0x01, so each one only has meaning together with the message id
        /// it is sent under.
        /// </summary>
        private const byte SbTouchpadResults = 0x01;
        private const byte SbTouchpadStop = 0x02;
        private const byte SbTouchpadConfiguration = 0x05;
        private const byte SbKeypadResults = 0x0E;
        private const byte SbKeypadTestStart = 0x0F;
        private const byte SbKeypadTestStop = 0x10;
        private const byte SbLedConfig = 0x00;
        private const byte SbLedOff = 0x01;
        private const byte SbLedOn = 0x02;
        /// <summary>
        /// SbLedChannel is never sent. LedConfRead scans the reply for this byte value to find the
        /// start of each LED channel sub block.
        /// </summary>
        private const byte SbLedChannel = 0x69;
        private const byte SbIhfSelfCalibrate = 0x01;
        private const byte SbDisplayWrite = 0x01;
        private const byte SbWriteCalibrationData = 0x02;
        private const byte SbReadReference = 0x03;
        private const byte SbModeData = 0x04;
        private const byte SbDeleteReference = 0x05;
        /// <summary>
        /// This id is only matched in a reply. DisplayCalibrationTargetsRead throws if the first
        /// sub block's two-byte id differs from it.
        /// </summary>
        private const byte SbDisplayCalibTargets = 0x09;

        // Response status OK
        private const byte StatusOk = 0x00;

        /// <summary>
        /// The key is the connection's GetConnectionId(). CreateInstance adds entries and
        /// ReleaseInstance removes them once the count falls to zero or below, and both do so only
        /// while holding the lock below.
        /// </summary>
        private static readonly Dictionary<string, BraretixUserInterface> BraretixUserInterfaceInstances; // Instances per connection, required for reference counting
        /// <summary>
        /// Guards the dictionary and every referenceCount change. CreateInstance and
        /// ReleaseInstance each wait at most 5000 ms for it, then throw
        /// SimultaneousResourceHandlingException instead of blocking.
        /// </summary>
        private static readonly object BraretixUserInterfaceInstancesFlagLock;

        /// <summary>
        /// The timeout is kept in TimeSpan ticks of 100 ns, so 50,000,000 ticks is 5 seconds, the
        /// same span as myTimeSpan below. Both timeout setters update the two fields together, and
        /// the send calls only use myTimeSpan.
        /// </summary>
        private long myTimeout = 50000000; 
        TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);//5s
        /// <summary>
        /// Set once in the constructor. InitializeMessaging later uses it to create the messaging
        /// object.
        /// </summary>
        private readonly IBraretixConnection BraretixConn;
        /// <summary>
        /// Stays null until Initialize sets it through InitializeMessaging, and becomes null again
        /// after the final Release.
        /// </summary>
        private IBraretixIsiMessaging iBraretixMessaging;
        /// <summary>
        /// Every public test method checks released and initialized, initialized first. released
        /// only becomes true when the last reference is dropped.
        /// </summary>
        private bool released = false;
        private bool initialized = false;
        /// <summary>
        /// The key of this instance in the static dictionary. Release passes it to ReleaseInstance
        /// to drop one reference.
        /// </summary>
        private string connectionId;
        /// <summary>
        /// Created in the constructor. The final Release closes it but does not clear it.
        /// </summary>
        private MarvinTraceSource trace;
        /// <summary>
        /// The touchpad control methods pass this flag to HelperFunctions.BytesToStruct and
        /// StructToBytes. It stays true unless a caller sets IsBig.
        /// </summary>
        private bool isBig = true;

        /// <summary>
        /// Connection used by this instance.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            get
            {
                return this.BraretixConn;
            }
        }

        /// <summary>
        /// Sets the messaging object once; after iBraretixMessaging is set, later calls do nothing,
        /// even with a different argument. A non-null argument is stored as it is and is not
        /// initialized here, so it must already be usable. With null, a new object is created for
        /// the connection and initialized. Initialize passes null; since the method is internal
        /// virtual, code in the same assembly or a subclass can supply its own messaging.
        /// </summary>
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
                    // A null result reaches the check below, which throws
                    // WrongConnectionTypeException and leaves iBraretixMessaging null. A later
                    // Initialize call will then try again.
                    iBraretixMessaging = BraretixIsiMessaging.CreateInstance(this.BraretixConn);
                    // This check runs before Initialize is called on the result.
                    if (iBraretixMessaging == null)
                    {
						System.Console.WriteLine("BraretixUserInterface exception!");
                        throw new WrongConnectionTypeException();
                    }
                    ((IInitializable)iBraretixMessaging).Initialize();
                }
            }
        }

        /// <summary>
        /// Initialize 
        /// </summary>
        public void Initialize()
        {
            // Initialize throws once the object is released and returns at once when already
            // initialized. That lets every holder of the shared instance call it safely.
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (this.initialized)
            {
                return;
            }

            // If this throws, initialized stays false, and every test method keeps refusing with
            // InvalidOperationException.
            this.InitializeMessaging(null);

            this.initialized = true;
        }

        /// <returns>Returns released value</returns>
        internal virtual bool IsReleased()
        {
            return this.released;
        }

        /// <summary>
        /// Release and the guards in the test methods read the state through this method and
        /// IsReleased rather than through the fields.
        /// </summary>
        internal virtual bool IsInitialized()
        {
            return this.initialized;
        }

        /// <summary>
        /// Drops this holder's reference, and tears down only when no references remain and
        /// releasing is true. Teardown closes the trace, marks the object released, clears the
        /// connection id, and releases and drops the messaging object. While other references
        /// remain it returns early, so the instance stays initialized and usable for the other
        /// holders. With releasing false the count is still decremented, but nothing is torn down
        /// and released stays false.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            if (this.IsReleased())
            {
                return;
            }

            // Example: two CreateInstance calls leave the count at 2. The first Release gets 1
            // back here and stops at the check below; the second gets 0 and goes on to tear down.
            int remainingReferences = ReleaseInstance(this.connectionId);
            if (this.trace != null)
            {
                this.trace.TraceVerbose("{0} called, instance count:{1}",
                                   MethodBase.GetCurrentMethod().Name,
                                   remainingReferences);
            }

            if (remainingReferences > 0)
            {
                return;
            }

            // Asked to release managed resources
            if (releasing)
            {
                // The trace is closed but kept, so methods called after release can still trace
                // before their initialized/released checks.
                this.trace.Close();         // Trace is also a managed resource 

                // released is set before the messaging object is released. If that Release throws,
                // this object already counts as released, and a second Release call returns at
                // once.
                this.released = true;
                this.initialized = false;   // This shoudn't be needed, but just in case - if eventhine is later released or init again.
                // ReleaseInstance has already removed the dictionary entry for the old id, because
                // the count reached zero.
                this.connectionId = string.Empty;

                ((IReleasable)this.iBraretixMessaging).Release();
                // InitializeMessaging would create a new object for a null field, but Initialize
                // refuses to run once released is true.
                this.iBraretixMessaging = null;
            }
        }

        /// <summary>
        /// Counts CreateInstance calls for this connection not yet matched by ReleaseInstance. It
        /// only changes under BraretixUserInterfaceInstancesFlagLock.
        /// </summary>
        private int referenceCount;

        private int ReferenceCount
        {
            get { return this.referenceCount; }
            set { this.referenceCount = value; }
        }

        /// <summary>
        /// Runs once before the type is first used, so the lock and the dictionary exist before
        /// CreateInstance can touch them.
        /// </summary>
        static BraretixUserInterface()
        {
            BraretixUserInterfaceInstancesFlagLock = new object();
            BraretixUserInterfaceInstances = new Dictionary<string, BraretixUserInterface>();
        }

        /// <summary>
        /// Returns the single shared instance for the connection's id, creating it on the first
        /// call, and adds one reference on every call. Example: two calls with connections that
        /// report the same id return the same object with count 2, and that object needs two
        /// Release calls before it tears down. The returned object is not initialized here, so the
        /// caller still has to call Initialize.
        /// </summary>
        public static IBraretixUserInterface CreateInstance(IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            // Waits up to 5000 ms for the lock. After that it throws
            // SimultaneousResourceHandlingException instead of blocking further.
            if (!System.Threading.Monitor.TryEnter(BraretixUserInterfaceInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException(@"The method is being called simultaneously.");
            }

            try
            {
                // GetConnectionId is called again for each lookup below, so all of them rely on it
                // returning the same id each time.
                if (!BraretixUserInterfaceInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                {
                    // A new instance starts with count 0 and is raised to 1 by the next line.
                    BraretixUserInterfaceInstances[BraretixConnection.GetConnectionId()] = new BraretixUserInterface(BraretixConnection);
                }

                // The increment applies to the stored instance even when it already existed, so
                // repeated calls for one id add up references.
                BraretixUserInterfaceInstances[BraretixConnection.GetConnectionId()].ReferenceCount++;
                return BraretixUserInterfaceInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                // Exit sits in finally, so an exception from the constructor or GetConnectionId
                // cannot leave the lock held.
                System.Threading.Monitor.Exit(BraretixUserInterfaceInstancesFlagLock);
            }
        }


        /// <summary>
        /// One object serves the whole connection, so changing this flag affects every holder of
        /// the shared instance.
        /// </summary>
        public bool IsBig
        {
            get
            {
                return isBig;
            }
            set
            {
                isBig = value;
            }
        }

        /// <summary>
        /// The constructor is protected, so outside code has to go through CreateInstance, which
        /// keeps one instance per connection id. It records the id and the connection and sets up
        /// tracing under the declaring type's namespace.
        /// </summary>
        protected BraretixUserInterface(IBraretixConnection BraretixConnection) // Constructor constructed only on Create method
        {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            this.connectionId = BraretixConnection.GetConnectionId();

            this.BraretixConn = BraretixConnection;

            MethodBase method = MethodBase.GetCurrentMethod();
            this.trace = new MarvinTraceSource(method.DeclaringType.Namespace);
            this.trace.TraceVerbose("{0} being initialized.",
                                    method.Name);

            // Logs the name and version of the executing assembly, which is the one containing
            // this class.
            this.trace.TraceVerbose("Version of {0}.dll is {1}.",
                                    System.Reflection.Assembly.GetExecutingAssembly().GetName().Name,
                                    System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());

            // ReferenceCount is still 0 at this point, so the logged count is 1, the value
            // CreateInstance sets right after construction.
            this.trace.TraceVerbose("{0} called, instance count:{1}",
                           MethodBase.GetCurrentMethod().Name,
                           ReferenceCount + 1);
        }

        /// <summary>
        /// This private method will decrease the reference count of the
        /// Braretix instance. Method is thread safe.
        /// </summary>
        /// <param name="connectionId"></param>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // Uses the same 5000 ms lock wait as CreateInstance.
            if (!System.Threading.Monitor.TryEnter(BraretixUserInterfaceInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException(@"The method is being called simultaneously.");
            }

            try
            {
                // If the id is not in the dictionary, for example because it was already removed,
                // nothing changes and the method only reports this instance's current count.
                if (BraretixUserInterfaceInstances.ContainsKey(connectionId))
                {
                    BraretixUserInterface UserInterface = BraretixUserInterfaceInstances[connectionId];
                    // Decrements the count of the object stored under the id, which is this
                    // instance when the id is its own.
                    UserInterface.ReferenceCount--;

                    // At zero or below the entry is removed. A later CreateInstance for the same
                    // id then builds a fresh instance instead of reusing this one.
                    if (UserInterface.ReferenceCount <= 0)
                    {
                        BraretixUserInterfaceInstances.Remove(connectionId);
                    }
                }
                // Returns this instance's own count, not the count of the object looked up. The
                // lock is still held, so no CreateInstance can change the count before it is
                // returned.
                return ReferenceCount;
            }
            finally
            {
                System.Threading.Monitor.Exit(BraretixUserInterfaceInstancesFlagLock);
            }
        }

        /// <summary>
        /// Releases all resource used by this object.
        /// </summary>
        public void Release()
        {
            // A second Release after teardown does nothing. A Release before Initialize throws at
            // the check below.
            if (this.IsReleased())
            {
                return;
            }

            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

            // Release(true) drops the reference. GC.SuppressFinalize runs even when other
            // references remain and nothing was torn down.
            this.Release(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Exposes the same timeout as ResponseTimeout, but in milliseconds. The getter divides the
        /// tick count by 10,000 ticks per millisecond, so the default 50,000,000 ticks reads as
        /// 5000. The setter multiplies back, so 2000 becomes 20,000,000 ticks, a 2 second span.
        /// Both accessors log a warning on every use.
        /// </summary>
        public long ConfigureTimeout
        {
            get
            {
                this.trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                return this.myTimeout / 10000;
            }
            set
            {
                this.trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected as well as negative values, because the test is value > 0.
                if (value > 0)
                {
                    // Example: 1500 ms gives 15,000,000 ticks and a TimeSpan of 00:00:01.5000000.
                    this.myTimeout = value * 10000;
                    myTimeSpan = new TimeSpan(myTimeout);
                    Console.WriteLine("UserInterface timeout: " + myTimeSpan);
                    this.trace.TraceVerbose("Information timeout: " + myTimeSpan);
                }
                else
                {
                    this.trace.TraceError("Information: Configure timeout does not allow negative ConfigureTimeout: " + value);
                    throw new InvalidDataException("UserInterface: Configure timeout does not allow negative ConfigureTimeout");
                }
            }

        }

        /// <summary>
        /// The setter stores both the span and its Ticks, so ConfigureTimeout keeps reading the
        /// same value. TimeSpan.Zero and negative spans throw InvalidDataException. Example:
        /// setting 750 ms stores 7,500,000 ticks, and ConfigureTimeout then reads 750.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                this.trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("User Interface timeout read: " + myTimeSpan);

                return myTimeSpan;
            }
            set
            {
                this.trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);

                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    this.myTimeout = value.Ticks;
                    Console.WriteLine("User Interface timeout: " + myTimeSpan);
                }
                else
                {
                    this.trace.TraceError("User Interface: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new InvalidDataException("User Interface: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }


        /// <summary>
        /// Sends the touchpad test START sub block and returns the device's status byte, where 0 is
        /// StatusOk. Nothing else in the reply is read. The guard, send, common-reply check and
        /// status read here are repeated in the methods below.
        /// </summary>
        public int TouchTestStart()
        {
            // IsInitialized is checked first. After the final Release, initialized is false as
            // well, so a released instance fails here with InvalidOperationException before the
            // ObjectDisposedException check is reached.
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            // Every request in this class targets SosTestResource.ResourceId; only MessageId and
            // the payload appended with += differ between methods.
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgTouchpadTest;
            // Each += appends one byte to the payload in order, so the payload here is the sub
            // block id followed by a zero byte.
            request += SbTouchpadStart;
            request += (byte)0; // Filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                // Passes myTimeSpan, so a timeout set through ResponseTimeout or ConfigureTimeout
                // applies from the next call on.
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                // Any exception from messaging, not only a timeout, is rethrown as
                // TimeoutException. The caught exception's message goes into the text, but the
                // exception itself is not attached.
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // When HelperFunctions classes the reply as a common message, the authentication case
            // is tested first. Every other common reply is reported as a service the device does
            // not support.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int walkPositionInData;

            walkPositionInData = 0;
            // IsiData[0] is returned as it is, so a nonzero status reaches the caller as a return
            // value rather than an exception.
            int responseStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + responseStatus);
            // reading response frames

            Console.WriteLine("Response status: " + responseStatus);

            return responseStatus;
        }

        /// <summary>
        /// Reads the touchpad raw data.
        /// </summary>
        /// <param name="dataType"></param>
        /// <returns></returns>
        public int TouchpadRawdataReadReq(byte dataType,out TS_SB_TOUCHPAD_SB_RAWDATA returnValue1)
        {
            // This method traces before its guards and traces each guard failure. It reads the
            // status but parses the rest of the reply whatever the status is.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            if (!this.IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(this.ToString());
            }

            System.Console.WriteLine("\r\n" + MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgTouchpadRawdataRead;
            // dataType sits in the first payload byte, the place the other touchpad test requests
            // use for their sub block id.
            request += dataType;
            request += (byte)0;

            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));

            IsiMessage response;
            try
            {


                response = this.iBraretixMessaging.SendAndReceive(request, this.myTimeSpan);
            }
            catch (Exception e)
            {
                trace.TraceInformation("Timeout happened in method {0}",
                    System.Reflection.MethodBase.GetCurrentMethod().Name);
                // Unlike the methods that format e.Message, this wrapper records only the type of
                // the caught exception.
                throw new TimeoutException("Exception from messaging was: " + e.GetType());
            }

            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int walkPositionInData;

            walkPositionInData = 0;
            int responseStatus = response.IsiData[walkPositionInData];
            trace.TraceInformation("Response result: " + responseStatus);
            // reading response frames

            Console.WriteLine("Response result: " + responseStatus);
		
			// The header fields come from fixed indexes 1 to 11, and fourBytesToUInt32 combines
			// the four bytes at 6 to 9 into the firmware version. Nothing checks the reply length
			// first, so a reply shorter than this layout fails with an index exception.
			returnValue1.NumberOfSB = response.IsiData[1];
			returnValue1.DataType = response.IsiData[2];
			returnValue1.ICVendor = response.IsiData[3];
			returnValue1.PanelVendor = response.IsiData[4];
			returnValue1.Filler = response.IsiData[5];
			returnValue1.FirmwareVer  = HelperFunctions.fourBytesToUInt32(
				response.IsiData[6],
				response.IsiData[7],
				response.IsiData[8],
				response.IsiData[9]);
			returnValue1.SblockID = response.IsiData[10];
			returnValue1.SblockLength = response.IsiData[11];
			// Index 12 is not stored as a field, because the loops below read it as the first sub
			// block's item count. Reserved therefore comes from 13.
			returnValue1.Reserved = response.IsiData[13];
			
			// Sub block i keeps its item count at 12 + 244*i, so the blocks are 244 bytes apart.
			// Example: NumberOfSB 2 with counts 3 and 5 reads indexes 12 and 256 and gives a total
			// of 8.
			int n_raw_data = 0;
			for (int i = 0; i < returnValue1.NumberOfSB; i++)
			{
				n_raw_data += response.IsiData[12 +244 *i];
			}
			
			// The block count and each item count are single bytes, so the total is at most 255 *
			// 255 = 65025, and Convert.ToUInt16 cannot overflow.
			returnValue1.NumofRawdata = Convert.ToUInt16(n_raw_data);
			
            // One flat array holds the items of all blocks, and raw_offset marks where the current
            // block's items start.
            short[] raw_data = new short [n_raw_data];
            int raw_offset = 0;
            for (int i = 0; i < returnValue1.NumberOfSB; i++)
            {
                // Items of block i start 2 bytes after its count and take two bytes each.
                // Continuing the example, block 0 fills raw_data[0..2] from indexes 14 to 19, and
                // block 1 fills raw_data[3..7] from indexes 258 to 267.
                int rect_size = response.IsiData[12 +244 *i];
				for ( int j=0; j<rect_size; ++j)
				{
					// UMsLsToWord takes the pair's first byte as its first argument. The cast to
					// short keeps 16 bits, so a word of 0xFFFF is stored as -1.
					raw_data[raw_offset + j] = (short)(HelperFunctions.UMsLsToWord(response.IsiData[12 +244 *i + 2 + j * 2],response.IsiData[12 +244 *i + 3+ j * 2]));
				}
				raw_offset += rect_size;
			}
			returnValue1.Rawdata = raw_data;
            return responseStatus;
        }
        #region HWINFO
        /// <summary>
        /// Sends a TOUCHPAD_CONTROL.
        /// </summary>
        /// <param name="ts_sb_touchpad_hwinfo"></param>
        /// <returns></returns>
		public int TsTouchpadActionTypeHwInfoRead(out TS_SB_TOUCHPAD_HWINFO ts_sb_touchpad_hwinfo)
		{
			// Sends MsgTouchpadControl with two zero bytes and maps the reply onto
			// TS_SB_TOUCHPAD_HWINFO. The three methods in this region share the message id and
			// differ in the first payload byte: 0 here, 1 for the limit read and 2 for the limit
			// write.
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			if (!this.IsInitialized())
			{
				this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new ObjectDisposedException(this.ToString());
			}
			
			System.Console.WriteLine("\r\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgTouchpadControl;
			request += (byte)0; // Filler
			request += (byte)0; // Filler
			
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));
			
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, this.myTimeSpan);
			}
			catch (Exception e)
			{
				this.trace.TraceInformation("Timeout happened in method {0}",
				                            System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new TimeoutException("Exception from messaging was: " + e.GetType());
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					this.trace.TraceError("This Service: {0} requires authentication before usage!",
					                      System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name +
					                                             " requires authentication before usage!");
				}
				
				this.trace.TraceError("This service {0} is not supported by the device!",
				                      System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			int walkPositionInData;
			
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			this.trace.TraceInformation("Response result: " + responseStatus);
			// reading response frames
			
			Console.WriteLine("Response result: " + responseStatus);
		// BytesToStruct starts at offset 2, after the status byte and the byte at index 1, and
		// gets IsBig as its flag. It is called whatever the status is.
		object dummyObj = HelperFunctions.BytesToStruct(response.IsiData,
		                                                2,
		                                                IsBig,
		                                                typeof(TS_SB_TOUCHPAD_HWINFO));
		// The boxed result is unboxed to the struct type, which throws InvalidCastException if
		// BytesToStruct returns a different type.
		ts_sb_touchpad_hwinfo = (TS_SB_TOUCHPAD_HWINFO)dummyObj;
		return responseStatus;
		}

        /// <summary>
        /// Sends a TOUCHPAD_CONTROL.
        /// </summary>
        /// <param name="ts_sb_touchpad_bist_limit"></param>
        /// <returns></returns>
		public int TsTouchpadActionTypeBistLimitRead(out TS_SB_TOUCHPAD_BIST_LIMIT ts_sb_touchpad_bist_limit)
		{
			// The same exchange as the hardware info read, but with 1 as the first payload byte.
			// The reply is mapped onto TS_SB_TOUCHPAD_BIST_LIMIT from offset 2, again without
			// checking the status first.
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			if (!this.IsInitialized())
			{
				this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new ObjectDisposedException(this.ToString());
			}

			System.Console.WriteLine("\r\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgTouchpadControl;
			request += (byte)1; // Sub Message Type
			request += (byte)0; // Filler
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));

			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, this.myTimeSpan);
			}
			catch (Exception e)
			{
				this.trace.TraceInformation("Timeout happened in method {0}",
				                            System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new TimeoutException("Exception from messaging was: " + e.GetType());
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					this.trace.TraceError("This Service: {0} requires authentication before usage!",
					                      System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name +
					                                             " requires authentication before usage!");
				}
				
				this.trace.TraceError("This service {0} is not supported by the device!",
				                      System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			int walkPositionInData;
			
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			this.trace.TraceInformation("Response result: " + responseStatus);
			// reading response frames
			
			Console.WriteLine("Response result: " + responseStatus);
			
		// The struct read here is the same type that TsTouchpadActionTypeBistLimitWrite
		// serializes, so a caller can read it, change it and write it back.
		object dummyObj = HelperFunctions.BytesToStruct(response.IsiData,
		                                                2,
		                                                IsBig,
		                                                typeof(TS_SB_TOUCHPAD_BIST_LIMIT));
		ts_sb_touchpad_bist_limit = (TS_SB_TOUCHPAD_BIST_LIMIT)dummyObj;
		
		return responseStatus;
		}

        /// <summary>
        /// Sends a TOUCHPAD_CONTROL that writes the BIST limits.
        /// </summary>
		public int TsTouchpadActionTypeBistLimitWrite(TS_SB_TOUCHPAD_BIST_LIMIT ts_sb_touchpad_bist_limit)
		{
			// Serializes the given limits after a 2 byte and a 1 byte, and returns only the status
			// byte. No data from the reply is read.
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			if (!this.IsInitialized())
			{
				this.trace.TraceError("{0} ...not Initialized.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				this.trace.TraceError("{0} ...released already.", System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new ObjectDisposedException(this.ToString());
			}

			System.Console.WriteLine("\r\n" + System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgTouchpadControl;
			request += (byte)2; // Sub Message Type write
			request += (byte)1; // Sub block length
			// following bytes are extracted from the struct
			request += HelperFunctions.StructToBytes(ts_sb_touchpad_bist_limit, isBig);
			
			// The struct's bytes were appended after the two header bytes using the isBig field,
			// which is the same value the read methods pass through IsBig.
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));
			
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, this.myTimeSpan);
			}
			catch (Exception e)
			{
				this.trace.TraceInformation("Timeout happened in method {0}",
				                            System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new TimeoutException("Exception from messaging was: " + e.GetType());
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					this.trace.TraceError("This Service: {0} requires authentication before usage!",
					                      System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name +
					                                             " requires authentication before usage!");
				}
				
				this.trace.TraceError("This service {0} is not supported by the device!",
				                      System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			int walkPositionInData;
			
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			this.trace.TraceInformation("Response result: " + responseStatus);
			// reading response frames
			
			Console.WriteLine("Response result: " + responseStatus);
			
		return responseStatus;
		}
#endregion
        /// <summary>
        /// Asks for the touchpad configuration sub block and returns its Xmax and Ymax. If the
        /// status is not OK or the sub block count is not exactly 1, it returns a TouchConf left at
        /// its defaults instead of throwing.
        /// </summary>
        public TouchConf TouchTestConfigurationRead()
        {
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgTouchpadTest;
            request += SbTouchpadConfiguration;
            request += (byte)0; // Filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // walking iterator
            int walkPositionInData;

            // reading response frames
            walkPositionInData = 0;
            int responseStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + responseStatus);

            Console.WriteLine("Response status: " + responseStatus);

            // next byte is number of subblocks in response
            walkPositionInData++;
            int numberOfSubBlocksResp = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Number of SB's: " + numberOfSubBlocksResp);

            TouchConf config = new TouchConf();

            if (responseStatus == StatusOk && numberOfSubBlocksResp == 1)
            {
                // Adding 5 to the count's index 1 lands on index 6, skipping indexes 2 to 5. Xmax
                // is then built from indexes 6 and 7 and Ymax from 8 and 9, each pair combined by
                // MsLsToWord.
                walkPositionInData = walkPositionInData + 5;

                config.Xmax = HelperFunctions.MsLsToWord(response.IsiData[walkPositionInData], response.IsiData[walkPositionInData + 1]);
                trace.TraceVerbose("Touch Xmax: " + config.Xmax);
                walkPositionInData++;
                walkPositionInData++;

                config.Ymax = HelperFunctions.MsLsToWord(response.IsiData[walkPositionInData], response.IsiData[walkPositionInData + 1]);
                trace.TraceVerbose("Touch Ymax: " + config.Ymax);
            }
            return config;
        }


        /// <summary>
        /// Fetches the touch events the device reports and returns one TouchEvent per sub block,
        /// passing the status byte back through responseStatus. The sub block count at index 1 sets
        /// the array size, so the result can be empty but is never null.
        /// </summary>
        public TouchEvent[] TouchTestResultRead(out int responseStatus)
        {

            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgTouchpadTest;
            request += SbTouchpadResults;
            request += (byte)0; // Filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // walking iterator
            int walkPositionInData;

            // reading response frames
            walkPositionInData = 0;
            // The events are parsed whatever this status is; only the event count decides how much
            // is read.
            responseStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + responseStatus);
            Console.WriteLine("Response status: " + responseStatus);
            walkPositionInData++;
            int numberOfSubBlocksResp = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Number of SB's (and events): " + numberOfSubBlocksResp);

            // The count is one byte, so there are at most 255 events. Every slot gets a new
            // TouchEvent before parsing starts.
            TouchEvent[] touchEvents = new TouchEvent[numberOfSubBlocksResp];
            for (int i = 0; i < numberOfSubBlocksResp; i++)
            {
                touchEvents[i] = new TouchEvent();
            }
            if (numberOfSubBlocksResp > 0)
            {
                for (int j = 0; j < numberOfSubBlocksResp; j++)
                {
                    // Each event takes 8 bytes. The +3 skips the sub block header, and for later
                    // events it also skips the previous event's state byte, since the cursor is
                    // left on it. The first event has X at 4 and 5, Y at 6 and 7, pressure at 8,
                    // and state at 9. The next X is at 12.
                    walkPositionInData = walkPositionInData + 3;

                    touchEvents[j].Xcordinate = HelperFunctions.MsLsToWord(response.IsiData[walkPositionInData], response.IsiData[walkPositionInData + 1]);
                    trace.TraceVerbose("Event: " + j + " Xcordinate: " + touchEvents[j].Xcordinate);
                    walkPositionInData++;
                    walkPositionInData++;

                    touchEvents[j].Ycordinate = HelperFunctions.MsLsToWord(response.IsiData[walkPositionInData], response.IsiData[walkPositionInData + 1]);
                    trace.TraceVerbose("Event: " + j + " Ycordinate: " + touchEvents[j].Ycordinate);
                    walkPositionInData++;
                    walkPositionInData++;

                    // Pressure is a single raw byte. Any byte value is accepted by the following
                    // cast to TouchEvent.TouchStates.
                    touchEvents[j].Pressure = response.IsiData[walkPositionInData];
                    trace.TraceVerbose("Event: " + j + " Pressure: " + touchEvents[j].Pressure);
                    walkPositionInData++;

                    touchEvents[j].TouchState = (TouchEvent.TouchStates)response.IsiData[walkPositionInData];
                    trace.TraceVerbose("Event: " + j + " TouchState: " + touchEvents[j].TouchState);
                }
            }
            return touchEvents;
        }


        /// <summary>
        /// Sends the STOP sub block for the touchpad test and returns the status byte. Like the
        /// start request, it reads nothing else from the reply.
        /// </summary>
        public int TouchTestStop()
        {
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgTouchpadTest;
            request += SbTouchpadStop;
            request += (byte)0; // Filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int walkPositionInData;

            walkPositionInData = 0;
            int responseStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + responseStatus);
            // reading response frames

            Console.WriteLine("Response status: " + responseStatus);

            return responseStatus;
        }

        /// <param name="dispID"></param>
        /// <param name="pattern"></param>
        public int DisplayTestPicture(int dispID, DisplayPattern pattern)
        {
            // This overload checks the state, then hands the pattern's integer value to the int
            // overload, which checks the state again and sends the request.
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

            // The cast yields the enum's underlying number, which the int overload then reduces to
            // one byte.
            return this.DisplayTestPicture(dispID, (int)pattern);
        }


        /// <summary>
        /// This sends the display test request with the display id and the test pattern. 
        /// </summary>
        /// <param name="dispID">Display ID in target that test image is displayed on</param>
        /// <param name="pattern">Pattern to show on screen, sent as one byte</param>
        /// <returns>Status of the operation.</returns>
        public int DisplayTestPicture(int dispID, int pattern)
        {
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgDisplayTest;
            // Both values are cast to byte. In the default unchecked context only the low 8 bits
            // remain, so a dispID of 257 is sent as 1.
            request += (byte)dispID; // Display ID
            trace.TraceVerbose("DisplayID: " + dispID);
            request += (byte)pattern; // Pattern
            trace.TraceVerbose("Test picture: " + pattern);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // walking iterator
            int walkPositionInData;

            // reading response frames
            walkPositionInData = 0;
            int responseStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + responseStatus);

            Console.WriteLine("Response status: " + responseStatus);


            return responseStatus;
        }


        /// <summary>
        /// Starts the key test.
        /// This sends the keypad test request with the START subblock. After the response is received, the test is started.
        /// </summary>
        /// <returns>Status of the sent ISI message.</returns>
        public int KeypadTestStart()
        {
            // Only the status byte is read. KeypadTestStop and KeypadResultRead send the other two
            // keypad sub blocks under the same message id.
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgKeypadTest;
            request += SbKeypadTestStart;
            request += (byte)0; // Filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // walking iterator
            int walkPositionInData;

            // reading response frames
            walkPositionInData = 0;
            int responseStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + responseStatus);

            Console.WriteLine("Response status: " + responseStatus);

            return responseStatus;
        }


        /// <summary>
        /// Stops the key test.
        /// This sends the keypad test request with the STOP subblock. Keypad test is stopped in device.
        /// </summary>
        /// <returns>Status of the sent ISI message.</returns>
        public int KeypadTestStop()
        {
            // Mirrors KeypadTestStart with the STOP sub block. A nonzero status is returned, not
            // thrown.
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgKeypadTest;
            request += SbKeypadTestStop;
            request += (byte)0; // Filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // walking iterator
            int walkPositionInData;

            // reading response frames
            walkPositionInData = 0;
            int responseStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + responseStatus);

            Console.WriteLine("Response status: " + responseStatus);

            return responseStatus;
        }

        /// <summary>
        /// This returns the data asked from Keypad after it has been tested.
        /// This sends the keypad test request with the RESULTS subblock and after the response is received,
        /// the events are parsed from the response and returned.
        /// </summary>
        /// <returns>Data returned from device, struct: 
        ///         .KeypadResultStatus: Status of the sent ISI message
        /// 		.ScanCode[i]: Scan code of event i
     	/// 		.State[i]: State of event i
    	///		 .State has the same index as .ScanCode	
        /// </returns>
        public KeypadResult KeypadResultRead()
        {
            if (!this.IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (this.IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);

            // Create ISI msg
            IsiMessage request = new IsiMessage();
            request.Resource = SosTestResource.ResourceId;
            request.MessageId = MsgKeypadTest;
            request += SbKeypadResults;
            request += (byte)0; // Filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            string error;
            IsiMessage response;
            try
            {
                response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception e)
            {
                error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(error);
                throw new TimeoutException(error);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                                     System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                                  System.Reflection.MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // walking iterator
            int walkPositionInData;

            // reading response frames
            walkPositionInData = 0;
            // KeypadResultStatus is always filled. ScanCode and State are only allocated when the
            // status is OK and exactly one sub block came back; otherwise they keep whatever a new
            // KeypadResult holds.
            KeypadResult keyRes = new KeypadResult();

            // subblock "SosTestStatus"
            keyRes.KeypadResultStatus = response.IsiData[walkPositionInData];
            trace.TraceVerbose("Response status: " + keyRes.KeypadResultStatus);

            Console.WriteLine("Response status: " + keyRes.KeypadResultStatus);

            walkPositionInData++;

            trace.TraceVerbose("Sub blocks in response: " + response.IsiData[walkPositionInData]);

            if (keyRes.KeypadResultStatus == StatusOk && response.IsiData[walkPositionInData] == 1)
            {
                // Four steps from the count at index 1 put the cursor on index 5, the number of
                // events, skipping indexes 2 to 4.
                walkPositionInData++;
                walkPositionInData++;
                walkPositionInData++;
                walkPositionInData++;

                int amountOfEvents = response.IsiData[walkPositionInData];
                trace.TraceVerbose("Events in response: " + amountOfEvents);

                keyRes.ScanCode = new int[amountOfEvents];
                keyRes.State = new KeypadState[amountOfEvents];

                // Each event takes four bytes. The cursor moves one forward, reads the scan code
                // from that byte and the next, then moves three to the state byte. Example: the
                // first event reads its code from indexes 6 and 7 and its state from 9, and the
                // second reads from 10, 11 and 13, so the third byte of each event is never read.
                for (int i = 0; i < amountOfEvents; i++)
                {
                    walkPositionInData++;

                    keyRes.ScanCode[i] = HelperFunctions.MsLsToWord(response.IsiData[walkPositionInData], response.IsiData[walkPositionInData + 1]);
                    walkPositionInData++;
                    walkPositionInData++;
                    walkPositionInData++;
                    keyRes.State[i] = (KeypadState)response.IsiData[walkPositionInData];
                    trace.TraceVerbose("Event: " + i + " Code: " + keyRes.ScanCode[i] + " State: " + keyRes.State[i]);
                }
            }
            return keyRes;
        }

		/// <summary>
		/// Switches every LED channel off in one request by sending SbLedOff with all four channel
		/// bytes set to 0xFF. That sets every bit of the 32-bit channel field that LedControlOff
		/// fills from its mask. Returns the status byte.
		/// </summary>
		public int AllLedOff()
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgLedSet;
			request += SbLedOff;
			request += (byte)0; //Filler
			request += (byte)0xFF; //ChannelHi
			request += (byte)0xFF; //Channel
			request += (byte)0xFF; //Channel
			request += (byte)0xFF; //ChannelLo
			
			this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			trace.TraceVerbose("Response status: " + responseStatus);
			
			Console.WriteLine("Response status: " + responseStatus);
			
			return responseStatus;
		}
		
		/// <summary>
		/// Switches off the channels whose bits are set in the 32-bit mask. The mask goes out as
		/// four bytes in the order HiByteOfDWord, HMidByteOfDWord, LMidByteOfDWord, LoByteOfDWord,
		/// after SbLedOff and a zero byte.
		/// </summary>
		public int LedControlOff(uint channels)

		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgLedSet;
			request += SbLedOff;
			request += (byte)0; //Filler
			request += HelperFunctions.HiByteOfDWord(channels); //ChannelHi
			request += HelperFunctions.HMidByteOfDWord(channels); //Channel
			request += HelperFunctions.LMidByteOfDWord(channels); //Channel
			request += HelperFunctions.LoByteOfDWord(channels); //ChannelLo
			trace.TraceVerbose("Channels to put off: " + channels);
			
			
			this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			trace.TraceVerbose("Response status: " + responseStatus);
			
			Console.WriteLine("Response status: " + responseStatus);
			
			return responseStatus;
		}
		
		/// <summary>
		/// Switches on the masked channels at an intensity clamped to 0..100 and returns the status
		/// byte. Example: 150 is sent as 100 and -5 as 0, each with a warning in the trace. The
		/// clamped value always fits in the single intensity byte.
		/// </summary>
		public int LedControlOn(uint channels,
		                        int intensity)
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			this.trace.TraceVerbose("Intensity: " + intensity);
			
			if (intensity > 100)
			{
				trace.TraceWarning("Intensity set to 100, was over.");
				intensity = 100;
			}
			
			if (intensity < 0)
			{
				trace.TraceWarning("Intensity set to 0, was under.");
				intensity = 0;
			}
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgLedSet;
			request += SbLedOn;
			// The intensity byte sits where the off requests put their zero filler, right after
			// SbLedOn.
			request += (byte)intensity;
			request += HelperFunctions.HiByteOfDWord(channels); //ChannelHi
			request += HelperFunctions.HMidByteOfDWord(channels); //Channel
			request += HelperFunctions.LMidByteOfDWord(channels); //Channel
			request += HelperFunctions.LoByteOfDWord(channels); //ChannelLo
			
			// The mask is traced in binary, so channels = 5 logs as 101, meaning bits 0 and 2.
			this.trace.TraceVerbose("Channels: " + Convert.ToString(channels, 2));
			this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			trace.TraceVerbose("Response status: " + responseStatus);
			
			Console.WriteLine("Response status: " + responseStatus);
			
			return responseStatus;
		}
		
		/// <summary>
		/// Reads the LED configuration: the status, then a 32-bit channel value and a name for each
		/// channel sub block. The result always carries Status. LedChannel, LedChannelName and
		/// LedChannelsAmount are only filled when the status is OK.
		/// </summary>
		public LedChannels LedConfRead()
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgLedConfRead;
			request += SbLedConfig;
			request += (byte)0; //Filler
			
			this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			trace.TraceVerbose("Response status: " + responseStatus);
			
			Console.WriteLine("Response status: " + responseStatus);
			
			LedChannels returnRes = new LedChannels();
			
			returnRes.Status = responseStatus;
			
			// Next if, no sense to form AMOUNT_CHANNELS and LED array and fill them if device won't even respond.
			if (responseStatus == StatusOk)
			{
				// Read sub-block amounts.
				walkPositionInData++;
				
				// The sub block count at index 1 sizes both arrays, one entry per sub block.
				int subBlockAmount = response.IsiData[walkPositionInData];
				trace.TraceVerbose("Sub block amount: " + subBlockAmount);
				
				returnRes.LedChannel = new uint[subBlockAmount];
				returnRes.LedChannelName = new string[subBlockAmount];
				
				int LedNameLenght = 0;
				returnRes.LedChannelsAmount = subBlockAmount;
				// Each pass scans forward from the current cursor to the next byte equal to
				// SbLedChannel, so any bytes between sub blocks are skipped. Reaching the end of
				// IsiData during the scan throws InvalidDataException. The first scan starts at
				// index 1, the count byte itself.
				for (int SbID = 0; SbID < subBlockAmount; SbID++)
				{
					// Next 4 SB_BYTEs after the channel sub block are LED channel, 5th name lenght, 6+ name of LED.
					// Get out of this loop when correct SB_BYTE is found
					while (response.IsiData[walkPositionInData] != SbLedChannel)
					{
						walkPositionInData++;
						if (walkPositionInData == response.IsiData.Length)
						{
							this.trace.TraceError("Sub block Amount OR SbID was not correct in response ISI message.");
							throw new InvalidDataException("Sub block Amount OR SbID was not correct in response ISI message.");
						}
					}
					
					walkPositionInData++;//SB-block name
					walkPositionInData++;//Filler
					walkPositionInData++;//SbMessageVersionMajor 
					walkPositionInData++;//SbMessageVersionMinor
					// If the matched byte is at p, the four steps above leave the cursor at p+4,
					// and the channel value is built from p+4 to p+7.
					returnRes.LedChannel[SbID] = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData],
					                                                               response.IsiData[walkPositionInData + 1],
					                                                               response.IsiData[walkPositionInData + 2],
					                                                               response.IsiData[walkPositionInData + 3]);
					walkPositionInData = walkPositionInData + 3; //3 bytes, hI, mI, mL
					
					walkPositionInData++;//LO BYTE
					// The cursor is now at p+8, the byte just after the four channel bytes. Its
					// value is the name length, which counts one byte more than is copied into the
					// name.
					LedNameLenght = response.IsiData[walkPositionInData];//Lenght of name
					LedNameLenght--;// because one time response.IsiData[walkPositionInData]++; below
					walkPositionInData++;//name lenght
					// Example: a length of 4 copies three characters from p+9 to p+11, the step
					// after the name skips p+12, and the next search starts at p+13. A length of 0
					// or 1 gives an empty name.
					if (LedNameLenght > 0)
					{
						char[] nameChars = new char[LedNameLenght];
						for (int i = 0; i < LedNameLenght; i++)
						{
							// Each byte is cast straight to a char with the same code, 0 to 255,
							// with no text decoding.
							nameChars[i] = (char)response.IsiData[walkPositionInData++];
						}
						
						returnRes.LedChannelName[SbID] = new string(nameChars);
					}
					else
					{
						trace.TraceWarning("Channel: " + returnRes.LedChannel[SbID] + " name was empty.");
						returnRes.LedChannelName[SbID] = string.Empty;
					}
					walkPositionInData++;
					
					this.trace.TraceVerbose("ID: " + SbID + " Channel: " + returnRes.LedChannel[SbID] + " Name: " + returnRes.LedChannelName[SbID]);
				}
			}
			return returnRes;
		}
		
		/// <summary>
		/// Sends SbIhfSelfCalibrate under MsgAudioTest and returns only the status byte; nothing
		/// else in the reply is read.
		/// </summary>
		public int AudioTestIhfSelfCalibrate()
		{
			
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgAudioTest;
			request += SbIhfSelfCalibrate;
			request += (byte)0; //Filler
			
			
			this.trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			trace.TraceVerbose("Response status: " + responseStatus);
			
			Console.WriteLine("Response status: " + responseStatus);
			
			return responseStatus;
		}
		
		/// <summary>
		/// Sends a grid of color boxes for display calibration. The request holds a header with box
		/// size and spacing, the row and column counts, then one 4-byte entry per color. The color
		/// list must hold exactly RowCount * ColumnCount entries, which is checked before anything
		/// is built.
		/// </summary>
		public int DisplayCalibrationPicture(ColorCalibrationPicture colorCalibPicture)
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Example: 3 rows by 4 columns need 12 colors; 11 or 13 colors throw
			// InvalidDataException, and nothing is sent.
			if (colorCalibPicture.RowCount * colorCalibPicture.ColumnCount != colorCalibPicture.ColorDatas.Count)
			{
				string message = "Invalid amount of the Color data received: \n => This MUST be valid: RowCount * ColumnCount = ColorData.Count" +
					"\nNow there is: \n\tRowCount: " + colorCalibPicture.RowCount +
					"\n\tColumnCount: " + colorCalibPicture.ColumnCount +
					"\n\tColorDatas.Count: " + colorCalibPicture.ColorDatas.Count;
				trace.TraceError(message);
				throw new InvalidDataException(message);
			}
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgDisplayCalibration;
			request += SbDisplayWrite;
			request += (byte)1; //One sub block
			int msgLength = 6; //6 = SB info...
			// Word values are appended as two bytes, MsOfWord first and then LsOfWord, here and
			// for every word below.
			request += HelperFunctions.MsOfWord((short)msgLength);
			request += HelperFunctions.LsOfWord((short)msgLength);
			// 16 = MSB_DISPLAY_INFO length, sub block general data etc
			int msSbLenght = 16 + (colorCalibPicture.ColorDatas.Count * 4);
			request += HelperFunctions.MsOfWord((ushort)msSbLenght);
			request += HelperFunctions.LsOfWord((ushort)msSbLenght);
			// The ushort casts keep only 16 bits of each dimension, and the row and column count
			// casts below keep only 8.
			request += HelperFunctions.MsOfWord((ushort)colorCalibPicture.BoxHeight);
			request += HelperFunctions.LsOfWord((ushort)colorCalibPicture.BoxHeight);
			request += HelperFunctions.MsOfWord((ushort)colorCalibPicture.BoxWidth);
			request += HelperFunctions.LsOfWord((ushort)colorCalibPicture.BoxWidth);
			request += HelperFunctions.MsOfWord((ushort)colorCalibPicture.SpaceBetweenColumns);
			request += HelperFunctions.LsOfWord((ushort)colorCalibPicture.SpaceBetweenColumns);
			request += HelperFunctions.MsOfWord((ushort)colorCalibPicture.SpaceBetweenRows);
			request += HelperFunctions.LsOfWord((ushort)colorCalibPicture.SpaceBetweenRows);
			request += (byte)0; //Beautify, 0 off 1 on
			request += (byte)0; //DisplayMode, 0 normal 1 stripes
			request += (byte)colorCalibPicture.RowCount; //Table row amount
			request += (byte)colorCalibPicture.ColumnCount; //Table column amount
			
			// Colors go out in list order, each as red, green, blue and a zero byte.
			foreach (var colorData in colorCalibPicture.ColorDatas)
			{
				request += colorData.Red;
				request += colorData.Green;
				request += colorData.Blue;
				request += (byte)0;//Filler
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			int responseStatus = response.IsiData[walkPositionInData];
			
			this.trace.TraceInformation("Response status: " + responseStatus);
			Console.WriteLine("Response status: " + responseStatus);
			
			return responseStatus;
		}
		
		/// <summary>
		/// Sends the mode data sub block with the test phase, a test-ongoing flag and the backlight
		/// intensity. Unlike LedControlOn, an intensity outside 0..100 throws InvalidDataException
		/// instead of being clamped. The status byte is returned straight from IsiData[0].
		/// </summary>
		public int SetDisplayCalibrationMode(ColorCalibrationMode colorCalibMode)
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			if (colorCalibMode.BacklightIntensity > 100 || colorCalibMode.BacklightIntensity < 0)
			{
				string message = "Calibration mode BacklightIntensity must be in limits 0-100" +
					"\n => It is: " + colorCalibMode.BacklightIntensity;
				trace.TraceError(message);
				throw new InvalidDataException(message);
			}
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgDisplayCalibration;
			request += SbModeData;
			
			request += (byte)1; // Mode data missing in the structure in the ISI and IHI docs.
			int msgLength = 8; //8 = SB info...
			// Both length words carry 8, sent MsOfWord first as in the picture request.
			request += HelperFunctions.MsOfWord((short)msgLength);
			request += HelperFunctions.LsOfWord((short)msgLength);
			int msSbLenght = 8;
			request += HelperFunctions.MsOfWord((ushort)msSbLenght);
			request += HelperFunctions.LsOfWord((ushort)msSbLenght);
			// TestPhase is cast to one byte, and TestOngoing becomes 1 or 0.
			request += (byte)colorCalibMode.TestPhase;
			if (colorCalibMode.TestOngoing)
			{
				request += (byte)1;
			}
			else
			{
				request += (byte)0;
			}
			
			request += (byte)colorCalibMode.BacklightIntensity;
			request += (byte)0; //Filler
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			this.trace.TraceInformation("Response status: " + response.IsiData[walkPositionInData]);
			
			Console.WriteLine("Response status: " + response.IsiData[walkPositionInData]);
			
			return response.IsiData[walkPositionInData];
		}
		
		/// <summary>
		/// Writes measured calibration data: a measurement type, a timestamp, three id fields, the
		/// entry count, and 16 bytes per entry holding the color and three fixed-point values.
		/// Validation happens partway through building the request but always before sending, so a
		/// failed check never reaches the device.
		/// </summary>
		public int DisplayWriteCalibrationData(ColorCalibrationData colorCalibData)
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgDisplayCalibration;
			request += SbWriteCalibrationData;
			request += (byte)1; //One sub block
			int msgLength = 7; //7 = SB info...
			request += HelperFunctions.MsOfWord((short)msgLength);
			request += HelperFunctions.LsOfWord((short)msgLength);
			// The length is a fixed 108 plus 16 per entry, which is the 4 color bytes and three
			// 4-byte values of each entry: 10 entries give 108 + 160 = 268. This uses the count
			// before its range check further down.
			int sbLength = 108 + (colorCalibData.CalibrationDatas.Count * 16);
			request += HelperFunctions.MsOfWord((ushort)sbLength);
			request += HelperFunctions.LsOfWord((ushort)sbLength);
			request += (byte)colorCalibData.CalibrationMeasurementProcess; //Measurement type
			request += (byte)0;
			// The timestamp is sent as day and month in one byte each, the year as a two-byte
			// word, then hour and minute. Seconds are not sent.
			request += (byte)colorCalibData.MeasurementDate.Day;
			request += (byte)colorCalibData.MeasurementDate.Month;
			request += HelperFunctions.MsOfWord((ushort)colorCalibData.MeasurementDate.Year);
			request += HelperFunctions.LsOfWord((ushort)colorCalibData.MeasurementDate.Year);
			request += (byte)colorCalibData.MeasurementDate.Hour;
			request += (byte)colorCalibData.MeasurementDate.Minute;
			// Each id may hold at most 29 characters for the field written below. Checking all
			// three before any of them is appended means a single long id rejects the whole
			// request.
			if (colorCalibData.CameraId.Length > 29 || colorCalibData.SpectometerId.Length > 29 || colorCalibData.TesterId.Length > 29)
			{
				string message = "Too long camera Id: " + colorCalibData.CameraId.Length +
					", spectometer id " + colorCalibData.SpectometerId.Length +
					"or tester id:" + colorCalibData.TesterId.Length +
					"=> Valid range is between 1 - 29";
				trace.TraceError(message);
				throw new InvalidDataException(message);
			}
			// StringToMsg gets 30 as the field length for each id and appends through the ref
			// parameter, so the ids follow each other in the order camera, spectrometer, tester.
			HelperFunctions.StringToMsg(ref request, colorCalibData.CameraId, 30);
			HelperFunctions.StringToMsg(ref request, colorCalibData.SpectometerId, 30);
			HelperFunctions.StringToMsg(ref request, colorCalibData.TesterId, 30);
			request += (byte)0; //Filler
			request += (byte)0; //Filler
			// Only 1 to 1000 entries are accepted. The count then goes out as a four-byte value in
			// the same helper order used for the LED channel mask.
			if (colorCalibData.CalibrationDatas.Count == 0 || colorCalibData.CalibrationDatas.Count > 1000)
			{
				string message = "CalibrationData failure: " + colorCalibData.CalibrationDatas.Count;
				trace.TraceError(message);
				throw new InvalidDataException(message);
			}
			request += HelperFunctions.HiByteOfDWord((uint)colorCalibData.CalibrationDatas.Count);
			request += HelperFunctions.HMidByteOfDWord((uint)colorCalibData.CalibrationDatas.Count);
			request += HelperFunctions.LMidByteOfDWord((uint)colorCalibData.CalibrationDatas.Count);
			request += HelperFunctions.LoByteOfDWord((uint)colorCalibData.CalibrationDatas.Count);
			
			foreach (var calibMeasData in colorCalibData.CalibrationDatas)
			{
				request += calibMeasData.Red;
				request += calibMeasData.Green;
				request += calibMeasData.Blue;
				request += (byte)0; //Filler
				UInt32 helpVar;
				// Each coordinate is rounded to three decimals with ToEven, scaled by 0x10000
				// (65536), and truncated by the UInt32 cast. Example: X = 0.3127 rounds to 0.313,
				// times 65536 gives 20512.768, and 20512 (hex 0x5020) is sent.
				helpVar = (UInt32)(Math.Round(calibMeasData.X, 3, MidpointRounding.ToEven) * 0x10000);
				request += HelperFunctions.HiByteOfDWord(helpVar);
				request += HelperFunctions.HMidByteOfDWord(helpVar);
				request += HelperFunctions.LMidByteOfDWord(helpVar);
				request += HelperFunctions.LoByteOfDWord(helpVar);
				// Y and Z use the same encoding, four bytes each, which makes every entry 16 bytes
				// long.
				helpVar = (UInt32)(Math.Round(calibMeasData.Y, 3, MidpointRounding.ToEven) * 0x10000);
				request += HelperFunctions.HiByteOfDWord(helpVar);
				request += HelperFunctions.HMidByteOfDWord(helpVar);
				request += HelperFunctions.LMidByteOfDWord(helpVar);
				request += HelperFunctions.LoByteOfDWord(helpVar);
				helpVar = (UInt32)(Math.Round(calibMeasData.Z, 3, MidpointRounding.ToEven) * 0x10000);
				request += HelperFunctions.HiByteOfDWord(helpVar);
				request += HelperFunctions.HMidByteOfDWord(helpVar);
				request += HelperFunctions.LMidByteOfDWord(helpVar);
				request += HelperFunctions.LoByteOfDWord(helpVar);
				
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			this.trace.TraceInformation("Response status: " + response.IsiData[walkPositionInData]);
			Console.WriteLine("Response status: " + response.IsiData[walkPositionInData]);
			
			return response.IsiData[walkPositionInData];
		}
		
		/// <summary>
		/// Reads the calibration reference targets: four points, white, red, blue and green, each
		/// with X, Y and Z. With no sub block and a status that is not OK, it returns only
		/// testStatus. With no sub block and an OK status, or with a sub block of another id, it
		/// throws BraretixDeviceException.
		/// </summary>
		public DisplayCalibTargetsData DisplayCalibrationTargetsRead()
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgDisplayCalibration;
			request += SbReadReference;
			request += (byte)0; //Filler
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			//Common things fot all messages
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			//walking iterator
			int walkPositionInData;
			
			//reading response frames
			walkPositionInData = 0;
			// Post-increments move the cursor as each byte is taken. The status comes from index 0
			// and the sub block count from index 1, leaving the cursor at 2.
			int status = response.IsiData[walkPositionInData++];
			this.trace.TraceInformation("Response status: " + status);
			Console.WriteLine("Response status: " + status);
			
			DisplayCalibTargetsData res = new DisplayCalibTargetsData();
			
			res.testStatus = status;
			
			//reading header (nbr of subblocks)
			byte sbAmount = response.IsiData[walkPositionInData++];
			
			//check whether there is subblocks ==> test OK
			if (sbAmount > 0)
			{
				// C# evaluates arguments left to right, so the id is built from index 2 and then
				// 3, and the cursor ends at 4.
				int id = HelperFunctions.MsLsToWord(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]);
				
				//Unknown subblock => error
				if (id != SbDisplayCalibTargets)
				{
					trace.TraceError("Unknown subblock {0}!", id);
					throw new BraretixDeviceException("Unknown subblock: " + id);
				}
				
				// Two more bytes are skipped, so the twelve values start at index 6.
				walkPositionInData = walkPositionInData + 2;
				
				// Each value is four bytes that fourBytesToUInt32 turns into a UInt32, divided by
				// 65536. That reverses the scaling in DisplayWriteCalibrationData, so 20512 reads
				// back as about 0.3130. The twelve values fill indexes 6 to 53.
				res.WhitePoint.X = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.WhitePoint.Y = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.WhitePoint.Z = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				
				res.RedPoint.X = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.RedPoint.Y = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.RedPoint.Z = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				
				// In the order this code reads the reply, blue comes before green.
				res.BluePoint.X = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.BluePoint.Y = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.BluePoint.Z = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				
				res.GreenPoint.X = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.GreenPoint.Y = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
				res.GreenPoint.Z = HelperFunctions.fourBytesToUInt32(response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++], response.IsiData[walkPositionInData++]) / 65536.0f;
			}
			//If there is no subblocks and test is OK
			else if (res.testStatus == StatusOk)
			{
				// Reached only when the reply has no sub block and its status is OK.
				trace.TraceError("Subblock missing from Dislay calibration resp reply");
				throw new BraretixDeviceException("Subblock missing from DISPLAY_COLOR_CALIBRATION reply");
			}
			
			return res;
		}
		
		/// <summary>
		/// Sends SbDeleteReference under MsgDisplayCalibration and returns the status byte.
		/// </summary>
		public int DisplayCalibrationDelete()
		{
			if (!this.IsInitialized())
			{
				throw new InvalidOperationException("Not initialized.");
			}
			
			if (this.IsReleased())
			{
				throw new ObjectDisposedException(this.ToString());
			}
			
			this.trace.TraceInformation("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
			
			// Create ISI msg
			IsiMessage request = new IsiMessage();
			request.Resource = SosTestResource.ResourceId;
			request.MessageId = MsgDisplayCalibration;
			request += SbDeleteReference;
			request += (byte)0; //Filler
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(request, true));
			
			string error;
			IsiMessage response;
			try
			{
				response = this.iBraretixMessaging.SendAndReceive(request, myTimeSpan);
			}
			catch (Exception e)
			{
				error = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
				trace.TraceError(error);
				throw new TimeoutException(error);
			}
			
			this.trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(response, false));
			
			if (HelperFunctions.IsThisCommonMsg(response))
			{
				if (HelperFunctions.IsThisCommonAuthMsg(response))
				{
					trace.TraceError("This Service: {0} requires authentication before usage!",
					                 System.Reflection.MethodBase.GetCurrentMethod().Name);
					throw new BraretixDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
				}
				
				trace.TraceError("This service {0} is not supported by the device!",
				                 System.Reflection.MethodBase.GetCurrentMethod().Name);
				throw new BraretixDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
			}
			
			// walking iterator
			int walkPositionInData;
			
			// reading response frames
			walkPositionInData = 0;
			
			// The post-increment leaves the cursor at 1, so the two reads below use
			// walkPositionInData - 1 to reach index 0 again.
			this.trace.TraceInformation("Response status: " + response.IsiData[walkPositionInData++]);
			
			Console.WriteLine("Response status: " + response.IsiData[walkPositionInData - 1]);
			
			return response.IsiData[walkPositionInData - 1];
		}
    }
}
