/*
 * Drives device selftests over an IsiMessage messaging handle: it builds each request byte by
 * byte, sends it with a timeout, and decodes the reply at fixed byte offsets into arrays, result
 * lists or description objects. A static dictionary, guarded by a lock, holds one shared
 * BraretixSelftest per connection id. CreateInstance hands out that object and raises its
 * reference count. Release lowers the count and frees the trace and messaging handle only when the
 * count reaches zero. Initialize must run before any device method, because it creates the
 * messaging handle those methods send through. StartTests and StartListedTests only send;
 * WaitTestResults then reads the next incoming message with Wait.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace Nokia.Braretix.Product.Selftest
{
    #region Usings
    using Nokia.Fuse.Messages;
    using Nokia.Braretix.Connectivity;
    using Nokia.Braretix.Connectivity.Messaging;
    using Nokia.Marvin.Utilities;
    using System;
    using System.IO;
    using System.Threading;
    using System.Linq;
    using Nokia.RD.MessageAPI.Selftest.Tables;
    #endregion
    /// <summary>
    /// This class is used to start selftests on the device and to read the test IDs,
    /// names, results and descriptions. Release() method
    /// should be used at the end of any test case or test suite where an instance of BraretixSelftest
    /// class is available. If for a given BraretixSelftest instance the Release() method has been
    /// called more times than CreateInstance method then the extra Release() calls do not have
    /// effect.
    /// </summary>
    public class BraretixSelftest : IBraretixSelftest, IInitializable, IReleasable
    {
        /// <summary>
        /// Response timeout kept as ticks for the legacy millisecond property: 5 * 10000000 ticks
        /// is 5 seconds, since one tick is 100 ns. It is kept in step with myTimeSpan by both
        /// timeout setters.
        /// </summary>
        private long myTimeout = 5 * 10000000; // Selftest timeout
        /// <summary>
        /// Timeout actually passed to SendAndReceive and Wait. Setting ResponseTimeout also updates
        /// myTimeout, so ConfigureTimeout reads the same value.
        /// </summary>
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5); // Selftest TimeSpan
        /// <summary>
        /// Set once in the constructor and never replaced. When InitializeMessaging gets no handle,
        /// it creates the messaging handle on this connection.
        /// </summary>
        private readonly IBraretixConnection BraretixConn; //connection instance
        /// <summary>
        /// One shared instance per connection id, so callers on the same connection share one
        /// messaging handle. Every read and write goes under BraretixSelftestInstancesFlagLock.
        /// </summary>
        private static readonly Dictionary<string/*ConnectionId*/, BraretixSelftest> BraretixSelftestInstances;
        /// <summary>
        /// Guards BraretixSelftestInstances and the ReferenceCount values it holds. It is taken with a
        /// 5 second TryEnter in CreateInstance and ReleaseInstance.
        /// </summary>
        private static readonly object BraretixSelftestInstancesFlagLock;
        /// <summary>
        /// Null until InitializeMessaging runs, and set back to null on the final release. Device
        /// methods reach it only after the IsInitialized gate, and that gate is true only while
        /// this handle is set.
        /// </summary>
        private IBraretixIsiMessaging iBraretixMessaging;
        /// <summary>
        /// Becomes true only on the final release of the shared instance. After that, Initialize
        /// throws ObjectDisposedException and both Release overloads return at once.
        /// </summary>
        private bool released;
        /// <summary>
        /// True from a successful Initialize until the final release. While it is false, every
        /// device method and the public Release throw InvalidOperationException.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Key of this object in BraretixSelftestInstances. It is read once in the constructor, so
        /// ReleaseInstance can find the entry without asking the connection again. It is emptied on
        /// the final release.
        /// </summary>
        private string connectionId;
        /// <summary>
        /// Created in the constructor, then closed and set to null on the final release.
        /// Release(bool) is the only member that tests it for null before logging.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// IBraretix Connection from class BraretixSelftest.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            // Returns the connection given at construction, which is also the connection a
            // self-created messaging handle is built on.
            get { return BraretixConn; }
        }

        /// <summary>
        /// A static constructor runs before the class is first used, so the lock object and the
        /// dictionary exist before CreateInstance can take the lock.
        /// </summary>
        static BraretixSelftest()
        {
            BraretixSelftestInstancesFlagLock = new object();
            BraretixSelftestInstances = new Dictionary<string, BraretixSelftest>();
        }

        /// <summary>
        /// Constructor of BraretixSelftest
        /// </summary>
        /// <param name="BraretixConnection">IBraretixConnection (to PC).</param>
        protected BraretixSelftest(IBraretixConnection BraretixConnection)
        {
            // Rejects null before GetConnectionId is called on it. CreateInstance makes the same
            // check before it takes the lock.
            if (BraretixConnection == null) { throw new ArgumentNullException("BraretixConnection"); }
            //preparing release automation
            connectionId = BraretixConnection.GetConnectionId();
            released = false;
            BraretixConn = BraretixConnection;
            // create new trace instance using current package (i.e. the namespace defined for this class)
            MethodBase currentMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // The trace source is named after the namespace of the declaring type, found by
            // reflection, so every trace line from this class goes to that one source name.
            trace = new MarvinTraceSource(currentMethod.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", currentMethod.Name);
            trace.TraceVerbose("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // CreateInstance raises ReferenceCount only after this constructor returns. The count
            // is still 0 here, so the log shows 1 for a new instance.
            trace.TraceVerbose("{0} called, instance count:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name, ReferenceCount + 1);
        }

        /// <summary>
        /// Number of CreateInstance calls for this connection id not yet matched by a release. It
        /// changes only while BraretixSelftestInstancesFlagLock is held, in CreateInstance and in
        /// ReleaseInstance.
        /// </summary>
        private int ReferenceCount { get; set; }

        /// <summary>
        /// This static method should be used instead of the constructor to create new
        /// instances of BraretixSelftest. This method is used to create instance of
        /// BraretixSelftest. This method insures that only one instance of BraretixSelftest
        /// is possible per connection entity
        /// </summary>
        /// <param name="BraretixConnection">IBraretixConnection (to PC).</param>
        /// <returns>An IBraretixSelftest instance.</returns>
        public static IBraretixSelftest CreateInstance(IBraretixConnection BraretixConnection)
        {
            // The null check comes before the lock, so a null argument never waits on the lock
            // timeout.
            if (BraretixConnection == null) { throw new ArgumentNullException("BraretixConnection"); }
            // Waits at most 5000 ms for the static lock. If another thread holds it longer, the
            // call fails with SimultaneousResourceHandlingException instead of blocking.
            if (!Monitor.TryEnter(BraretixSelftestInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // A new object is built only when no entry exists for this id. A later call with
                // another connection object that reports the same id gets the existing object,
                // which keeps the first connection.
                if (!BraretixSelftestInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                {
                    BraretixSelftestInstances[BraretixConnection.GetConnectionId()] = new BraretixSelftest(BraretixConnection);
                }
                // Each call raises the shared count by one. Example: two CreateInstance calls on
                // one connection leave the count at 2. The first Release then only lowers it to 1,
                // and the messaging handle stays open.
                BraretixSelftestInstances[BraretixConnection.GetConnectionId()].ReferenceCount += 1;
                //Release Automation
                BraretixSelftest instance = BraretixSelftestInstances[BraretixConnection.GetConnectionId()];

                // A newly built object comes back uninitialized, so the caller still has to call
                // Initialize before any device method.
                return instance;
            }
            finally
            {
                // Exit is in finally, so the lock is freed even when GetConnectionId or the
                // constructor throws.
                Monitor.Exit(BraretixSelftestInstancesFlagLock);
            }
        }

        /// <summary>
        /// Sets up messaging once. A second call returns at once, because iBraretixMessaging is no
        /// longer null. A supplied handle is used as given and is not initialized here.
        /// </summary>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging BraretixMessaging)
        {
            //This method could be called twice in a row, and thus we would not want to 
            //reinitialize an already initialized object.
            if (iBraretixMessaging == null)
            {
                // Check if user has been using an already existing instance.
                if (BraretixMessaging != null)
                {
                    iBraretixMessaging = BraretixMessaging;
                }
                else
                {
                    //get the initialized Lamdamessaging handle!
                    iBraretixMessaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    // Initialize runs on the handle from BraretixIsiMessaging.CreateInstance only
                    // after the null check below.

                    if (iBraretixMessaging == null)
                    {
                        //Because the wrong kind of BraretixConnection has been delivered!
                        Console.WriteLine("BraretixSelftest exception!");
                        // Thrown after the console line when CreateInstance returns null.
                        // iBraretixMessaging stays null, so a later call tries to create the
                        // handle again.
                        throw new WrongConnectionTypeException();
                    }
                    iBraretixMessaging.Initialize();
                }
            }
        }

        /// <summary>
        /// This method should be called for the BraretixSelftest.
        /// </summary>
        public void Initialize()
        {
            // Checked before initialized, so a fully released object can never be initialized
            // again. Its dictionary entry was removed, so CreateInstance builds a fresh object for
            // that connection id.
            if (released == true)
            {
                throw new ObjectDisposedException(ToString());
            }
            else if (initialized == true)
            {
                //Already initialized, we can just return!
                return;
            }
            // Passing null makes InitializeMessaging create and initialize its own messaging
            // handle on BraretixConn.
            InitializeMessaging(null);
            // Set only after InitializeMessaging returns. If that call throws, this stays false
            // and device methods keep refusing with InvalidOperationException.
            initialized = true;
        }

        /// <summary>
        /// Release, Release(bool) and the device methods read state through IsReleased and
        /// IsInitialized. Initialize reads the fields directly.
        /// </summary>
        internal virtual bool IsReleased()
        {
            return released;
        }

        /// <summary>
        /// Release(bool) clears initialized on the final release. A device method called on a
        /// released object therefore fails this check first and throws InvalidOperationException,
        /// not ObjectDisposedException.
        /// </summary>
        internal virtual bool IsInitialized()
        {
            return initialized;
        }


        /// <summary>
        /// Lowers the shared count, and tears everything down only when this was the last reference
        /// and releasing is true. Example: a count of 2 drops to 1 and the method returns with
        /// everything open. A count of 1 drops to 0, then trace is closed, the flags are reset and
        /// messaging is released.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            if (IsReleased()) { return; } //already released!
            // The count is lowered before releasing is looked at, so a call with releasing false
            // still uses up one reference.
            int remaining = ReleaseInstance(connectionId);
            if (trace != null)
                trace.TraceVerbose("{0} called, instance count:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name, remaining);
            // A positive count means other holders of the shared object still use it, so the trace
            // and the messaging handle must stay open.
            if (remaining > 0)
            {
                //we share the connection with an other instance!
                return;
            }
            // With releasing false and a count of 0, the dictionary entry is already gone. Trace
            // and messaging stay open, and released stays false.
            if (!releasing)
            {
                return;
            }

            // The order matters here: released is set before messaging is released. If
            // iBraretixMessaging.Release throws, later calls still see the object as released.
            trace.Close();
            trace = null;
            released = true;
            initialized = false;
            connectionId = string.Empty;

            iBraretixMessaging.Release();
            // Cleared after Release. A new Initialize cannot recreate the handle because released
            // is now true.
            iBraretixMessaging = null;
        }

        /// <summary>
        /// Lowers the reference count for connectionId under the static lock and removes the entry
        /// once the count is 0 or less. An unknown id does nothing.
        /// </summary>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            BraretixSelftest instance;

            // Uses the same 5000 ms lock wait as CreateInstance. A timeout throws
            // SimultaneousResourceHandlingException before any count changes.
            if (!Monitor.TryEnter(BraretixSelftestInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // An id with no entry, such as one already removed, changes nothing. The method
                // then just returns this object's current count.
                if (BraretixSelftestInstances.ContainsKey(connectionId))
                {
                    instance = BraretixSelftestInstances[connectionId];
                    // The object is found by id rather than by using this. For the shared object
                    // the two are the same, so the ReferenceCount returned below includes this
                    // decrement.
                    instance.ReferenceCount -= 1;
                    // The entry is removed at 0, and at any lower count left by extra release
                    // calls. The next CreateInstance for this id then builds a new object instead
                    // of returning one being torn down.
                    if (instance.ReferenceCount <= 0)
                    {
                        BraretixSelftestInstances.Remove(connectionId);
                    }
                }
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixSelftestInstancesFlagLock);
            }

        }

        /// <summary>
        /// This method should be called if the class instance is not going to be used
        /// anymore. The context number is closed internally and all the allocated
        /// resources are released.
        /// </summary>
        /// <remarks>
        /// If for a given BraretixSelftest instance the Release() method has been
        /// called more times than CreateInstance method then the extra Release()
        /// calls do not have effect.
        /// </remarks>
        public void Release()
        {
            // Extra Release calls on a fully released object end here without error.
            if (IsReleased()) { return; } //already released!

            // An object from CreateInstance that was never initialized cannot be released here.
            // This throws, and the reference count stays unchanged.
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            trace.TraceVerbose("{0} called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
            Release(true);
            // Asks the runtime not to run a finalizer for this object, since the release has
            // already been done explicitly.
            GC.SuppressFinalize(this);
        }
        #region PROPERTIES

        /// <summary>
        /// CL Platform Selftest Response Timeout. This method will be removed in future. To be used only for compatibility!
        /// </summary>
        /// <returns>Selftest response timeout in milliseconds.</returns>
        public long ConfigureTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Converts ticks to milliseconds: one millisecond is 10000 ticks, so the default
                // 50,000,000 ticks reads as 5000.
                return myTimeout / 10000; 
            }       
            /// <summary>
            /// CL Platform Selftest Response Timeout in milliseconds. Can only be set when > 0. This method will be removed in future. To be used only for compatibility!
            /// </summary>
            /// <param name="value">New Selftest response timeout.</param>
            set
            {
                trace.TraceVerbose("{0} set called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected along with negatives; only strictly positive millisecond values
                // are taken.
                if (value > 0)
                {
                    // Example: a value of 250 gives 2,500,000 ticks, and myTimeSpan becomes 0.25
                    // s, so both fields hold the same timeout.
                    myTimeout = value * 10000; //convert to ticks
                    myTimeSpan = new TimeSpan(myTimeout);
                    Console.WriteLine("Selftest timeout: " + myTimeSpan);
                }
                else {
                    // Thrown before either field changes, so the previous timeout stays in force.
                    throw new InvalidDataException("Selftest: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }


        /// <summary>
        /// CL Platform Selftest Response Timeout as TimeSpan.
        /// </summary>
        /// <returns>Selftest response timeout as TimeSpan.</returns>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("Selftest timeout read: " + myTimeSpan);
                return myTimeSpan;
            }
            /// <summary>
            /// CL Platform Selftest Response Timeout as TimeSpan. Can only be set when > 0.
            /// </summary>
            /// <param name="value">New Selftest response timeout as TimeSpan.</param>
            set
            {
                trace.TraceVerbose("{0} set called.", System.Reflection.MethodBase.GetCurrentMethod().Name);
                // TimeSpan.Zero fails this test, so only positive spans are accepted. Ticks below
                // a millisecond are kept in myTimeout but lost by the integer division in
                // ConfigureTimeout: 15000 ticks reads back as 1 ms.
                if (value > new TimeSpan(0,0,0))
                {
                    // myTimeout is updated too, so ConfigureTimeout returns the same value in
                    // milliseconds.
                    myTimeSpan = value;
                    myTimeout = value.Ticks;
                    Console.WriteLine("Selftest timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Selftest: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    // Logged and thrown before either field changes, so the previous timeout stays
                    // in force.
                    throw new InvalidDataException("Selftest: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }



        #endregion

        #region Selftest methods

        #region Selftest

        #region ReadListedTestNames
        /// <summary>
        /// Read listed test names.
        /// </summary>
        /// <param name="SelftesIDs">int[]: Selftest ID's.</param>
        /// <param name="peResult">EnumSelfTestResultCode: Selftest initiation result.</param>
        /// <returns>Array</returns>
        public Array ReadListedTestNames(int[] SelftesIDs,
            out EnumSelfTestResultCode peResult)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }
            // A null list is rejected here, but an empty one is not. An empty list builds a
            // request with an ID count of 0 and 4 padding bytes, so its subblock length byte is 8.
            if (SelftesIDs == null)
            {
                throw new InvalidDataException("Parameter SelftestIDs is NULL");
            }


            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("\r\nReadListedTestNames()");

            //Prepare request message
            //Handle message
            IsiMessage message = new IsiMessage();
            // Each request is addressed to the selftest resource and tagged with its request
            // message id. The bytes added with += after that form the payload, in the order they
            // are added.
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_GET_TEST_NAMES_REQ;
            // Payload for IDs {5, 7}: padding is 4 - 2 = 2, so the bytes are 0, 1, 0, 8, 2, 0, 5,
            // 7, 0, 0. In order these are filler, subblock count, filler, subblock length 2 + 4 +
            // 2, ID count, pad byte, the two IDs, and two zero pad bytes.
            message += (byte)0; //filler
            //Number of following subblocks.
            message += (byte)(1); //1 subblock, ST_SB_TEST_ID
            message += (byte)0;   //filler
            //Calculate padding size.
            int padding = 4 - SelftesIDs.Length % 4;
            //+header size
            message += (byte)(SelftesIDs.Length + 4 + padding);
            //Test ID count.
            message += (byte)(SelftesIDs.Length); //ST_PARAM_LIST_ID_COUNT
            message += (byte)0;                    //ST_PARAM_LIST_PADDING
            //Add Test ID's
            foreach (int testId in SelftesIDs)
            {
                // Only the low 8 bits of each ID are sent, so 258 goes out as 2. The ID count and
                // the length byte are truncated to one byte the same way.
                message += (byte)(testId);
            }
            //Add optional padding.
            for (int i = 0; i < padding; i++)
            {
                // Runs 4 - Length % 4 times, from 1 to 4. Four IDs get four pad bytes and a length
                // of 12, so the subblock length always comes out as a multiple of 4.
                message += (byte)0;
            }

            // The request is dumped to the verbose trace before sending, and the reply is dumped
            // the same way once it arrives.
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                // Blocks for at most myTimeSpan: 5 seconds by default, or the value last set
                // through ResponseTimeout or ConfigureTimeout.
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                // Any exception from messaging, not only a timeout, is turned into
                // TimeoutException. Only its message text is carried over, not the exception
                // object.
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            // A common message in place of the expected reply means the device did not serve the
            // request. The authentication kind raises BraretixDeviceAuthenticationException and
            // any other kind raises BraretixDeviceException; no reply bytes are parsed in either
            // case.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            //Parse response
            int nStrLen = 0;
            int nIndex = 0;

            // Pointer to point at selftest ID. 8 + 3 = 11
            int p = 11;

            // Get sub block count
            int subblockCount = response[p++];
            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count:" + subblockCount);   //TCL console debug.

            // One slot per subblock the device reports. Slots the loop below never reaches,
            // because the reply ends first, stay null.
            string[] nameList = new string[subblockCount];

            //Status
            nIndex = 10;

            // The status byte at index 10 precedes the subblock count at 11. The post-increment
            // above already left p at 12, the first subblock.
            peResult = (EnumSelfTestResultCode)response[nIndex];

            // Bounded by both the reported count and the reply length. If the reply holds fewer
            // subblocks than it reports, the loop stops once p reaches the end.
            for (int i = 0; i < subblockCount && p < response.Length; i++)
            {
                //How many bytes in the string
                nStrLen = response[p + 3] - 1;
                // Within a subblock, p + 1 holds its length, p + 3 the string length including one
                // terminator byte, and the characters start at p + 4. Example: a subblock at 12
                // with length 12 and string length 6 gives 5 characters from bytes 16 to 20, and
                // the next subblock starts at 24.
                nIndex = p + 4;


                // A string length byte of 1 gives nStrLen 0 and a length of 0 gives -1; both
                // produce an empty name.
                if (nStrLen > 0)
                {
                    //Get the string
                    char[] cStrArr = new char[nStrLen];
                    for (int j = 0; j < nStrLen; j++)
                    {
                        // Each byte is widened to the char with the same code, so byte 0x41
                        // becomes 'A'.
                        cStrArr[j] = (char)response[nIndex++];
                    }

                    nameList[i] = new String(cStrArr);
                }
                else
                {
                    nameList[i] = String.Empty;
                }

                trace.TraceVerbose("Added SelfTestName: " + nameList[i]);

                //Go to next subblock
                p += response[p + 1];
            }

            // Returned as a string[] behind Array. Names are in reply order, not matched against
            // the requested IDs.
            return nameList;
        }
        #endregion

        #region ReadListedTestResult
        /// <summary>
        /// Read listed test results.
        /// </summary>
        /// <param name="SelftesIDs">int[]: Selftest ID's.</param>
        /// <param name="peResult">EnumSelfTestResultCode: Selftest initiation result.</param>
        /// <returns>Array</returns>
        public Array ReadListedTestResult(int[] SelftesIDs,
            out EnumSelfTestResultCode peResult)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }
            // Follows the same null rule as ReadListedTestNames, and the request built below has
            // the same layout apart from the message id.
            if (SelftesIDs == null)
            {
                throw new InvalidDataException("Parameter SelftestIDs is NULL");
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("\r\nReadListedTestResult()");

            //Prepare request message
            //Handle message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_GET_RESULTS_REQ;
            message += (byte)0; //filler
            //Number of following subblocks.
            message += (byte)(1); //1 subblock, ST_SB_TEST_ID
            message += (byte)0;   //filler
            //Calculate padding size.
            int padding = 4 - SelftesIDs.Length % 4;
            //+header size
            message += (byte)(4 + SelftesIDs.Length + padding);
            //Test ID count.
            message += (byte)(SelftesIDs.Length); //ST_PARAM_LIST_ID_COUNT
            message += (byte)0;                    //ST_PARAM_LIST_PADDING
            //Add Test ID's
            for (int i = 0; i < SelftesIDs.Length; i++)
            {
                // Each ID is truncated to one byte, exactly as in ReadListedTestNames.
                message += (byte)SelftesIDs[i];
            }
            //Add optional padding.
            for (int i = 0; i < padding; i++)
            {
                message += (byte)0;
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                // Uses the same myTimeSpan bound and the same exception wrapping as the other
                // SendAndReceive calls.
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            // Refusals by the device are handled as in ReadListedTestNames, before any reply byte
            // is read.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            //Parse response

            // Pointer to point at subblock. 8 + 2 = 10
            int p = 10;

            //Go to the 1st sub block                
            peResult = (EnumSelfTestResultCode)response[p];

            // Moves p from the status byte at 10 to the subblock count at 11.
            p++;

            int subblockCount = response[p];
            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);

            // Two slots per subblock: element 2i takes the byte at 14 + 4i and element 2i + 1 the
            // byte at 15 + 4i. Each subblock is read as exactly 4 bytes wide, so a count of 2
            // reads bytes 14, 15, 18 and 19.
            int[] ids = new int[subblockCount * 2];

            for (int i = 0; i < subblockCount; i++)
            {
                // Adding 3 skips to the fourth byte of the next 4-byte subblock; on the first pass
                // p goes from 11 to 14.
                p += 3;
                ids[i * 2] = response[p];
                p++;
                ids[i * 2 + 1] = response[p];
            }

            // Returned as int[] behind Array, with the reply status only in peResult. A subblock
            // count of 0 gives an empty array.
            return ids;
        }
        #endregion

        #region ReadTestIDs
        /// <summary>
        /// Read testible checks IDs.
        /// </summary>
        /// <param name="eAction">enSelftestAction: Available request actions.</param>
        /// <param name="peResult">EnumSelfTestResultCode: Selftest initiation result.</param>
        /// <returns>Array</returns>
        public Array ReadTestIDs(EnumSelfTestAction eAction, 
            out EnumSelfTestResultCode peResult)
        {
            if(!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if(IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

             
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("\r\nReadTestIDs()");

            // The listed-tests action is answered here with NotSupported and an empty array, and
            // nothing is sent to the device.
            if (eAction == EnumSelfTestAction.eSelfTestActionListedTests)
            {
                peResult = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;
                return new int[0];
            }

            //Prepare request message
            //Handle message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_QUERY_TEST_IDS_REQ;
            // The payload is the action value as one byte, followed by one filler byte.
            message += (byte)(int)eAction;
            message += (byte)0; //filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                // Any messaging failure becomes TimeoutException carrying the original message
                // text.
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            // Refusals by the device are handled before parsing, as in the other request methods.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            //Parse response

            // Pointer to point at status. 8 + 2 = 10
            int p = 10;

            //Go to the 1st sub block                
            peResult = (EnumSelfTestResultCode)response[p];

            // The ID count is read from index 14, skipping bytes 11 to 13, and the two increments
            // below move to the IDs at 16. Example: a count of 3 returns the bytes at 16, 17 and
            // 18.
            p = 14;

            //Id count
            byte count = response[p];
            p++;
            p++;

            trace.TraceVerbose("Test ID: " + count);
            Console.WriteLine("Test ID: " + count);

            // The count is a single byte, so the result holds at most 255 IDs.
            int[] nameList = new int[count];
            for (int i = 0; i < count; i++)
            {
                nameList[i] = response[p];
                p++;
            }

            return nameList;
        }
        #endregion

        #region ReadTestNames
        /// <summary>
        /// Read testible checks names.
        /// </summary>
        /// <param name="eAction">enSelftestAction: Available request actions.</param>
        /// <param name="peResult">EnumSelfTestResultCode: Selftest initiation result.</param>
        /// <returns>Array</returns>
        public Array ReadTestNames(EnumSelfTestAction eAction, 
            out EnumSelfTestResultCode peResult)
        {
            if(!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if(IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }
            
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetSelftestNames()");

            // The result starts as NotSupported, so the early return below reports that. Once the
            // whole reply has been parsed it is set to the status the device sent in byte 10.
            peResult = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;

            if (eAction == EnumSelfTestAction.eSelfTestActionListedTests)
            {
                return new int[0];
            }


            //Prepare request message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_GET_TEST_NAMES_REQ;
            //Selftest ID.
            message += (byte)(int)eAction;
            message += (byte)0; //filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            //Parse response
            int nStrLen = 0;
            int nIndex = 0;

            // Pointer to point at selftest ID. 8 + 3 = 11
            int p = 11;

            // Get sub block count
            int subblockCount = response[p++];
            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);   //TCL console debug.

            string[] nameList = new string[subblockCount];

            // Walks subblocks exactly as ReadListedTestNames does: length at p + 1, string length
            // with terminator at p + 3, text from p + 4.
            for (int i = 0; i < subblockCount && p < response.Length; i++)
            {
                //How many bytes in the string
                nStrLen = response[p + 3] - 1;
                nIndex = p + 4;

                //Get the string

                if (nStrLen > 0)
                {
                    char[] cStrArr = new char[nStrLen];
                    for (int j = 0; j < nStrLen; j++)
                    {
                        cStrArr[j] = (char)response[nIndex++];
                    }
                    nameList[i] = new String(cStrArr);
                }
                else
                {
                    nameList[i] = String.Empty;
                }

                // Unlike ReadListedTestNames, each name is also written to the console as it is
                // added.
                Console.WriteLine("Added SelfTestName: " + nameList[i]);

                trace.TraceVerbose("Added SelfTestName: " + nameList[i]);

                //Go to next subblock
                p += response[p + 1];
            }

            peResult = (EnumSelfTestResultCode)response[10];
            return nameList;
        }
        #endregion

        #region ReadTestResults
        /// <summary>
        /// Read test results.
        /// </summary>
        /// <param name="eAction">enSelftestAction: Selftest action.</param>
        /// <param name="peResult">EnumSelfTestResultCode: Selftest initiation result.</param>
        /// <returns>Array</returns>
        public Array ReadTestResults(EnumSelfTestAction eAction, 
            out EnumSelfTestResultCode peResult)
        {
            if(!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if(IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }
             

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("\r\nReadTestResult()");

            // The listed-tests action returns NotSupported and an empty array without sending
            // anything.
            if (eAction == EnumSelfTestAction.eSelfTestActionListedTests)
            {
                peResult = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;
                return new int[0];
            }

            //Prepare request message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_GET_RESULTS_REQ;
            // The payload is the action byte and one filler byte. Unlike ReadListedTestResult, no
            // ID list is sent.
            message += (byte)(int)eAction; 
            message += (byte)0; //filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            // Refusals by the device are handled before parsing, as in the other request methods.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if(HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }


            //Parse response

            // Pointer to point at subblock. 8 + 2 = 10
            int p = 10;

            //Go to the 1st sub block                
            peResult = (EnumSelfTestResultCode)response[p];

            p++;

            int subblockCount = response[p];
            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);

            // Uses the same fixed 4-byte subblock walk as ReadListedTestResult, keeping two bytes
            // per subblock from offsets 14 + 4i and 15 + 4i.
            int[] ids = new int[subblockCount * 2];

            for (int i = 0; i < subblockCount; i++)
            {
                p += 3;
                ids[i * 2] = response[p];
                p++;
                ids[i * 2 + 1] = response[p];
            }

            return ids;

        }
        #endregion

        #region RunDetailedTest
        /// <summary>
        /// Run detailed test.
        /// </summary>
        /// <param name="lIndex">long: Index into Detailed result list returned in ST_SELFTEST_READ_TEST_RESULTS_RESP message.</param>
        /// <param name="peResult">EnumSelfTestResultCode: Selftest initiation result.</param>
        /// <returns>Array</returns>
        public Array RunDetailedTest(long lIndex, 
            out EnumSelfTestResultCode peResult)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("\r\nRunDetailedTest()");

            //Prepare request message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_RUN_DETAILED_TEST_REQ;
            // Only the low byte of lIndex is sent, so 300 goes out as 44.
            message += (byte)lIndex;
            message += (byte)0; //filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                // Uses the same myTimeSpan bound and the same exception wrapping as the other
                // request methods.
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device! NOTE: Update your AlphaSelftestActivity.", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }


            //Parse response

            // Pointer to point at status. 8 + 2 = 10
            int p = 10;

            //Go to the 1st sub block                
            peResult = (EnumSelfTestResultCode)response[p];

            // Pointer to point at subblockCount. 8 + 3 = 11
            p = 11;

            // The subblock count is at 11. When it is 0, size stays 0 and an empty byte array is
            // returned without reading further.
            int subblockCount = response[p];

            int size = 0;

            if (subblockCount > 0)
            {
                //skip 2 bytes
                p = 14 + 1;

                // With at least one subblock, the data length is the byte at 15 and the data
                // starts at 16. Only this first block of data is read, whatever the count.
                size = response[p];
                p = p + 1;
            }

            trace.TraceVerbose("\nTest ID: " + size);
            Console.WriteLine("\nTest ID's: " + size);

            // Unlike the int[] results of the other read methods, this returns a byte[] holding
            // the raw data bytes in reply order.
            byte[] ret = new byte[size];

            for (int i = 0; i < size; i++)
            {
                ret[i] = response[p];
                p++;
            }

            return ret;

        }
        #endregion

        #region StartListedTests
        /// <summary>
        /// Start listed tests.
        /// </summary>
        /// <param name="vaIDs">Array: Selftest ID's.</param>
        /// <returns>EnumSelfTestResultCode</returns>
        public EnumSelfTestResultCode StartListedTests(Array vaIDs)
        {
            if(!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if(IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            // An empty list is refused here, unlike in ReadListedTestNames, so nothing is sent for
            // it.
            if (vaIDs.Length == 0)
            {
                trace.TraceError("Trace ID list is empty!!");
                throw new InvalidDataException("Test ID list is empty!");
            }

            Array idlist = vaIDs;
            Console.WriteLine("\r\nStartListedTests()");

            //Prepare request message
            //Handle message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_START_TESTS_REQ;
            message += (byte)0; //filler
            //Number of following subblocks.
            message += (byte)(1); //1 subblock, ST_SB_TEST_ID
            message += (byte)0;   //filler
            //Calculate padding size.
            int padding = 4 - idlist.Length % 4;
            //+header size
            message += (byte)(4 + idlist.Length + padding);
            //Test ID count.
            message += (byte)(idlist.Length); //ST_PARAM_LIST_ID_COUNT
            message += (byte)0;                    //ST_PARAM_LIST_PADDING
            //Add Test ID's
            foreach (int testId in idlist)
            {
                trace.TraceVerbose("Test ID: " + String.Format("{0:x}", testId));
                Console.WriteLine("Test ID: " + String.Format("{0:x}", testId));
                // foreach unboxes each element as int before it is truncated to one byte. An Array
                // whose elements are not boxed ints, such as a byte[], throws InvalidCastException
                // here.
                message += (byte)testId;
            }
            //Add optional padding.
            for (int i = 0; i < padding; i++)
            {
                // Uses the same padding rule as the other listed requests: 4 - Length % 4 zero
                // bytes, from 1 to 4.
                message += (byte)0;
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            // Send waits at most 5 ms and no reply is read here. The test outcome is collected
            // later by WaitTestResults.
            iBraretixMessaging.Send(message, new TimeSpan(0, 0, 0, 0, 5));
            
            // Ok only means Send returned without an exception; it says nothing about the device's
            // answer.
            return EnumSelfTestResultCode.eSelfTestResultCodeOk;
        }
        #endregion

        #region StartTests
        /// <summary>
        /// Start motest.
        /// </summary>
        /// <param name="eAction">enSelftestAction: Action.</param>
        /// <returns>EnumSelfTestResultCode</returns>
        public EnumSelfTestResultCode StartTests(EnumSelfTestAction eAction)
        {
            if(!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if(IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("\r\nStartTests()");

            // Starts as NotSupported, so the listed-tests early return reports that without
            // sending anything.
            EnumSelfTestResultCode retValue = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;

            if (eAction == EnumSelfTestAction.eSelfTestActionListedTests)
            {
                trace.TraceWarning("StartTests stopped because wrong action: " + eAction);
                return retValue;
            }

            //Prepare request message
            //Handle message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_START_TESTS_REQ;
            // The payload is the action byte followed by one filler byte, the same as for
            // ReadTestResults.
            message += (byte)(int)eAction;
            message += (byte)0; //filler

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            Console.WriteLine(String.Empty);
            // Uses the same 5 ms Send as StartListedTests, and no reply is read. WaitTestResults
            // picks up the result message.
            iBraretixMessaging.Send(message, new TimeSpan(0, 0, 0, 0, 5));

            retValue = EnumSelfTestResultCode.eSelfTestResultCodeOk;
            
            return retValue;
        }
        #endregion

        #region WaitTestResults
        /// <summary>
        /// Wait test results.
        /// </summary>
        /// <param name="peResult">EnumSelfTestResultCode: Result.</param>
        /// <returns>Array</returns>
        public Array WaitTestResults(out EnumSelfTestResultCode peResult)
        {
            if(!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if(IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("WaitTestResults()");

            IsiMessage response;
            try
            {
                // Reads the next incoming message within myTimeSpan without sending anything. This
                // pairs it with StartTests and StartListedTests, which send without reading a
                // reply.
                response = iBraretixMessaging.Wait(myTimeSpan);
            }
            catch (Exception e)
            {
                // Any failure in Wait, including a timeout, becomes TimeoutException carrying the
                // original message text.
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }


            //Parse response

            // Pointer to point at subblock. 8 + 2 = 10
            int p = 10;

            //Go to the 1st sub block                
            peResult = (EnumSelfTestResultCode)response[p];

            p++;

            int subblockCount = response[p];
            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);

            // Uses the same layout as ReadTestResults: status at 10, count at 11, and two bytes
            // kept from each 4-byte subblock.
            int[] ids = new int[subblockCount * 2];

            for (int i = 0; i < subblockCount; i++)
            {
                p += 3;
                ids[i * 2] = response[p];
                p++;
                ids[i * 2 + 1] = response[p];
            }

            return ids;
        }
        #endregion


        #endregion
        #region Extended


        #region ReadExtDetailedTestResults
        /// <summary>
        /// Reads extended detailed test results.
        /// </summary>
        /// <param name="stID">enSelftestId: Selftest ID.</param>
        /// <param name="executeTest">bool: Execute test.</param>
        /// <returns>ExtendedResultList</returns>
        public ExtendedResultList ReadExtDetailedTestResults(int stID, bool executeTest)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("ReadExtDetailedTestResults()");


            // The single ID is wrapped in an array, so the request uses the same ID-list subblock
            // layout as StartListedTests.
            int[] vaIDs = new int[] { stID };
            Array idlist = vaIDs;

            //Prepare request message
            //Handle message
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_READ_EXTENDED_RESULTS_REQ;
            message += (byte)0; //filler
            // Payload for stID 9 with executeTest true: 0, 1, 0, 8, 1, 0, 9, 0, 0, 0. In order
            // these are filler, execute flag, filler, subblock length 4 + 1 + 3, ID count, pad
            // byte, the ID truncated to a byte, and three pad bytes.
            message += (byte)(executeTest ? 1 : 0);
            message += (byte)0; //filler
            //Calculate padding size.
            int padding = 4 - idlist.Length % 4;
            //+header size
            message += (byte)(4 + idlist.Length + padding);
            //Test ID count.
            message += (byte)(idlist.Length); //ST_PARAM_LIST_ID_COUNT
            message += (byte)0;                    //ST_PARAM_LIST_PADDING
            //Add Test ID's
            foreach (int testId in idlist)
            {
                trace.TraceVerbose("Test ID: " + String.Format("{0:x}", testId));
                Console.WriteLine("Test ID: " + String.Format("{0:x}", testId));
                message += (byte)testId;
            }
            //Add optional padding.
            for (int i = 0; i < padding; i++)
            {
                message += (byte)0;
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                // Uses the same myTimeSpan bound and the same exception wrapping as the other
                // request methods.
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            //Parse response
            int pointer = 9;
            // The byte at index 9 is compared with the expected response id. Any other id skips
            // all parsing and returns a result with only selftestID set.
            int msgId = response[pointer++];

            ExtendedResultList extendedResults = new ExtendedResultList();
            // Set before any check, so even an early return identifies the requested test.
            extendedResults.selftestID = stID;


            if (msgId == (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_READ_EXTENDED_RESULTS_RESP)
            {
                // Top-level status at 10 and subblock count at 11. When one subblock is parsed,
                // the subblock's own status overwrites this one below.
                int status = response[pointer++];
                extendedResults.SelfTestResult = (EnumSelfTestResultCode)status;
                int subblockCount = response[pointer++];

                trace.TraceVerbose("Sub block count: " + subblockCount);
                Console.WriteLine("\nSub block count: " + subblockCount);

                // Only a reply with exactly one subblock is parsed. Zero or several subblocks
                // return extendedResults without extended data.
                if (subblockCount < 1)
                {
                    //error, no selftest ID in the response!
                    return extendedResults;
                }
                else if (subblockCount == 1)
                {
                    //Skip the sub block header.
                    pointer += 5;

                    // The echoed ID is compared with the low byte of stID. A mismatch returns extendedResults
                    // with extendedResultData left unset.
                    if (response[pointer++] != (byte)stID)
                    {
                        //error, no selftest ID in the response or wrong ID in the response!
                        return extendedResults;
                    }

                    //Sub-block specific data
                    status = response[pointer++];
                    // The echoed ID was read at 17, so this status is byte 18, the data type byte
                    // 19, and pointer is left at 20.
                    extendedResults.SelfTestResult = (EnumSelfTestResultCode)status;
                    byte dataType = response[pointer++];
                    trace.TraceVerbose("Data type of ST_SELFTEST_EXTENDED_RESP: " + dataType);
                    Console.WriteLine("Data type of ST_SELFTEST_EXTENDED_RESP: " + dataType);
                    switch (dataType)
                    {
                        // In this method, offsets into response.Data are taken 8 below the indexer
                        // positions used for response[pointer]. Every BlockCopy below therefore
                        // reads Data at pointer - 8.
                        case (byte)enDataTypes.ST_DATA_TYPE_BINARY: //binary
                            const int BINARYSIZE = 1;
                            // Binary data: the length byte is at 20 and the data starts at 21. A
                            // length of 3 copies three bytes into binaryArr, stored as the only
                            // array of the only ExtDataItems entry.
                            byte binaryLength = response[pointer];
                            byte[] binaryArr = new byte[binaryLength];
                            pointer += BINARYSIZE;
                            Buffer.BlockCopy(response.Data, pointer - 8, binaryArr, 0, binaryLength * BINARYSIZE);
                            ExtDataItems bin = new ExtDataItems();
                            bin.detailDataString = String.Empty;
                            bin.detailedDataValues = new List<Array>();
                            bin.detailedDataValues.Add(binaryArr);

                            extendedResults.extendedResultData = new List<ExtDataItems>();

                            extendedResults.extendedResultData.Add(bin);

                            break;
                        case (byte)enDataTypes.ST_DATA_TYPE_STRING: //string
                            const int STRINGSIZE = 1;
                            byte stringLength = response[pointer];
                            // The length byte counts a terminator, so a length of 6 gives a 5-byte
                            // array decoded as ASCII. No detailedDataValues list is created for
                            // this entry.
                            byte[] stringArr = new byte[stringLength - 1];
                            pointer += STRINGSIZE;
                            Buffer.BlockCopy(response.Data, pointer - 8, stringArr, 0, (stringLength - 1) * STRINGSIZE);
                            string detailText = System.Text.Encoding.ASCII.GetString(stringArr);
                            ExtDataItems str = new ExtDataItems();
                            str.detailDataString = detailText;

                            extendedResults.extendedResultData = new List<ExtDataItems>();

                            extendedResults.extendedResultData.Add(str);
                            break;
                        case (byte)enDataTypes.ST_DATA_TYPE_WORD: //word
                            const int WORDSIZE = 2;
                            byte wordLength = response[pointer];
                            short[] wordArr = new short[wordLength];
                            // For word data, pointer moves 2 past the length byte, so the values
                            // start at byte 22. wordLength counts elements, so a length of 3
                            // copies 6 bytes.
                            pointer += WORDSIZE;
                            Buffer.BlockCopy(response.Data, pointer - 8, wordArr, 0, wordLength * WORDSIZE);
                            for (int j = 0; j < wordLength; j++)
                            {
                                // After the raw copy, each 16-bit element is passed through
                                // HelperFunctions.SwapByteOrder.
                                wordArr[j] = HelperFunctions.SwapByteOrder(wordArr[j]);
                            }
                            ExtDataItems wrd = new ExtDataItems();
                            wrd.detailDataString = String.Empty;
                            wrd.detailedDataValues = new List<Array>();
                            wrd.detailedDataValues.Add(wordArr);

                            extendedResults.extendedResultData = new List<ExtDataItems>();

                            extendedResults.extendedResultData.Add(wrd);

                            break;
                        case (byte)enDataTypes.ST_DATA_TYPE_32BIT_INT: //32bit
                            const int INTSIZE = 4;
                            byte intLength = response[pointer];
                            int[] intArr = new int[intLength];
                            // 32-bit data starts 4 bytes after the length byte, at 24. An
                            // intLength of 2 copies 8 bytes, and each element then goes through
                            // SwapByteOrder.
                            pointer += INTSIZE;
                            Buffer.BlockCopy(response.Data, pointer - 8, intArr, 0, intLength * INTSIZE);
                            for (int j = 0; j < intLength; j++)
                            {
                                intArr[j] = HelperFunctions.SwapByteOrder(intArr[j]);
                            }
                            ExtDataItems intrgr = new ExtDataItems();
                            intrgr.detailDataString = String.Empty;
                            intrgr.detailedDataValues = new List<Array>();
                            intrgr.detailedDataValues.Add(intArr);

                            extendedResults.extendedResultData = new List<ExtDataItems>();

                            extendedResults.extendedResultData.Add(intrgr);

                            break;
                        case (byte)enDataTypes.ST_DATA_TYPE_STRUCT: //struct
                            const int STRUCTSIZE = 4;
                            // Index of the ExtDataItems entry that numeric arrays are added to; -1
                            // means no entry exists yet.
                            int counter = -1;
                            // Struct data: the item count byte is at 20, and pointer moves to the
                            // first item header at 24.
                            byte totalStructItemCount = response[pointer];
                            pointer += STRUCTSIZE;
                            while (totalStructItemCount > 0)
                            {
                                int point = pointer - 8;
                                // Each item starts with its subblock id at point and its length at
                                // point + 1, then its data type, a length byte and the data. type
                                // holds that item length, and pointer advances by it after the
                                // item whatever its data type.
                                byte type = response.Data[point + 1];
                                if (response.Data[point] == (byte)enSelftestStructSubBlockIds.ST_SB_STRUCT_ITEM)
                                {
                                    point += 2;
                                    dataType = response.Data[point++];
                                    trace.TraceVerbose("Data type of ST_DATA_TYPE_STRUCT: " + dataType);
                                    Console.WriteLine("Data type of ST_DATA_TYPE_STRUCT: " + dataType);
                                    switch (dataType)
                                    {
                                        case (byte)enDataTypes.ST_DATA_TYPE_BINARY:
                                            const int BINARYSIZE2 = 1;
                                            byte binaryLength2 = response.Data[point];
                                            byte[] binaryArr2 = new byte[binaryLength2];
                                            point++;
                                            Buffer.BlockCopy(response.Data, point, binaryArr2, 0, binaryLength2 * BINARYSIZE2);
                                            // Numeric items (binary, word and 32-bit) go into the
                                            // current entry. Entry 0 with an empty string is
                                            // created only if no entry exists yet.
                                            if (counter == -1)
                                            {
                                                counter++;
                                                ExtDataItems binx = new ExtDataItems();
                                                binx.detailDataString = String.Empty;
                                                binx.detailedDataValues = new List<Array>();

                                                extendedResults.extendedResultData = new List<ExtDataItems>();

                                                extendedResults.extendedResultData.Add(binx);
                                            }
                                            extendedResults.extendedResultData[counter].detailedDataValues.Add(binaryArr2);
                                            break;
                                        case (byte)enDataTypes.ST_DATA_TYPE_STRING:
                                            const int STRINGSIZE2 = 1;
                                            byte stringLength2 = response.Data[point];
                                            byte[] stringArr2 = new byte[stringLength2 - 1];
                                            point++;
                                            Buffer.BlockCopy(response.Data, point, stringArr2, 0, (stringLength2 - 1) * STRINGSIZE2);
                                            string s2 = System.Text.Encoding.ASCII.GetString(stringArr2);
                                            // A string item always starts a new entry, using its
                                            // text as detailDataString, and numeric items after it
                                            // are added to that entry. Example: items "A",
                                            // word[2], int[1], "B", binary give two entries: A
                                            // holding two arrays and B holding one.
                                            counter++;
                                            ExtDataItems strx = new ExtDataItems();
                                            strx.detailDataString = s2;
                                            strx.detailedDataValues = new List<Array>();
                                            // The list is created only for the first entry. If a
                                            // numeric item already made entry 0, that entry is
                                            // kept and the string becomes entry 1.
                                            if (counter == 0)
                                            {
                                                extendedResults.extendedResultData = new List<ExtDataItems>();
                                            }
                                            extendedResults.extendedResultData.Add(strx);
                                            break;
                                        case (byte)enDataTypes.ST_DATA_TYPE_WORD:
                                            const int WORDSIZE2 = 2;
                                            byte wordLength2 = response.Data[point];
                                            short[] wordArr2 = new short[wordLength2];
                                            point++;
                                            Buffer.BlockCopy(response.Data, point, wordArr2, 0, wordLength2 * WORDSIZE2);
                                            for (int j = 0; j < wordLength2; j++)
                                            {
                                                wordArr2[j] = HelperFunctions.SwapByteOrder(wordArr2[j]);
                                            }
                                            if (counter == -1)
                                            {
                                                counter++;
                                                ExtDataItems wrdx = new ExtDataItems();
                                                wrdx.detailDataString = String.Empty;
                                                wrdx.detailedDataValues = new List<Array>();
                                                extendedResults.extendedResultData = new List<ExtDataItems>();
                                                extendedResults.extendedResultData.Add(wrdx);
                                            }
                                            extendedResults.extendedResultData[counter].detailedDataValues.Add(wordArr2);
                                            break;
                                        case (byte)enDataTypes.ST_DATA_TYPE_32BIT_INT:
                                            const int INTSIZE2 = 4;
                                            byte intLength2 = response.Data[point];
                                            int[] intArr2 = new int[intLength2];
                                            point++;
                                            Buffer.BlockCopy(response.Data, point, intArr2, 0, intLength2 * INTSIZE2);
                                            for (int j = 0; j < intLength2; j++)
                                            {
                                                intArr2[j] = HelperFunctions.SwapByteOrder(intArr2[j]);
                                            }
                                            if (counter == -1)
                                            {
                                                counter++;
                                                ExtDataItems intrgrx = new ExtDataItems();
                                                intrgrx.detailDataString = String.Empty;
                                                intrgrx.detailedDataValues = new List<Array>();
                                                extendedResults.extendedResultData = new List<ExtDataItems>();
                                                extendedResults.extendedResultData.Add(intrgrx);
                                            }
                                            extendedResults.extendedResultData[counter].detailedDataValues.Add(intArr2);
                                            break;
                                        // An unknown data type inside a struct item adds nothing,
                                        // but pointer still moves past the item by its length
                                        // byte.
                                        default:
                                            //Should not be here!
                                            break;
                                    }
                                }
                                else
                                {
                                    // An item whose subblock id is not ST_SB_STRUCT_ITEM ends
                                    // parsing with SimultaneousResourceHandlingException, and
                                    // nothing parsed so far is returned.
                                    throw new SimultaneousResourceHandlingException("ReadExtDetailedTestResults: Wrong SB Id in the response from device!");
                                }

                                totalStructItemCount--;
                                pointer += type;
                            }
                            break;
                        // An unknown top-level data type leaves extendedResultData null.
                        default:
                            //Should not be here!
                            break;
                    }
                }
                else
                {
                    //Should not be here! 
                }
            }

            // The SelfTestResult returned is the subblock status when one subblock was parsed.
            // Otherwise it is the top-level status, or the default when the message id did not
            // match.
            return extendedResults;
        }
        #endregion

        #region ReadSelftestDescription
        /// <summary>
        /// Reads selftest description.
        /// </summary>
        /// <param name="stID">enSelftestId: Selftest ID.</param>
        /// <returns>SelftestDescription</returns>
        public SelftestDescription ReadSelftestDescription(int stID)
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("ReadSelftestDescription()");

            // Result is ignored. following commands will fail if the selftest id is unknown!
            SelftestDescription description = new SelftestDescription();
            description.Id = stID;

            int[] testIds = { stID };

            EnumSelfTestResultCode nameReadResult;
            // Two round trips are made: names first through ReadListedTestNames, then the
            // description request below. An exception from the first stops the method before the
            // second request is sent.
            Array testNameArr = ReadListedTestNames(testIds, out nameReadResult);
            // Takes element 0 of the name array. When the reply reported no subblocks, the array
            // is empty and GetValue(0) throws IndexOutOfRangeException.
            description.Name = (string)testNameArr.GetValue(0);

            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_SELFTEST_READ_SELFTEST_DESCRIPTION_REQ;
            // The payload is only the low byte of stID, with no filler byte after it.
            message += (byte)stID;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            //Parse response

            int pointer = HelperFunctions.COMMON_HEADER_SIZE + 2;
            
            // status
            EnumSelfTestResultCode status = (EnumSelfTestResultCode)response[pointer];
            // Status sits at COMMON_HEADER_SIZE + 2 and the subblock count right after it, so
            // subblocks start at COMMON_HEADER_SIZE + 4.
            pointer = HelperFunctions.COMMON_HEADER_SIZE + 3;

            //subblock count
            int subblockCount = response[pointer++];

            for (int i = 0; i < subblockCount; i++)
            {
                // Header layout: 2-byte id, 2-byte length and 1 pad byte, with each pair combined
                // into a UInt16 by UMsLsToWord. pointer stays at the header start, so the jump
                // after the switch treats the length field as covering the header too.
                int subBlockHeaderPointer = pointer;
                //Id
                UInt16 id = HelperFunctions.UMsLsToWord(response[pointer], response[subBlockHeaderPointer + 1]);
                subBlockHeaderPointer += 2;
                //Length
                UInt16 dataLength = HelperFunctions.UMsLsToWord(response[subBlockHeaderPointer], response[subBlockHeaderPointer + 1]);
                subBlockHeaderPointer += 2;
                //Pad
                subBlockHeaderPointer++;

                //Go past the header, now at data
                trace.TraceVerbose("Sub Block ID: {0} under handling", id);
                switch ((RD.MessageAPI.Selftest.SubblockIds)id)
                {
                    case RD.MessageAPI.Selftest.SubblockIds.ST_SB_FRIENDLY_NAME:
                        {
                            // Max. length of the friendly name is 32 characters + 1 character string terminator.
                            int FriendlyNameLength = response[subBlockHeaderPointer++];

                            // The friendly name has a 1-byte length right after the header, with
                            // no extra pad byte. NUL bytes are trimmed only from the ends of the
                            // decoded text.
                            byte[] tmpData = new byte[FriendlyNameLength];
                            // Offsets into response.Data subtract COMMON_HEADER_SIZE, the gap this
                            // method keeps between indexer positions and Data positions.
                            Buffer.BlockCopy(response.Data, subBlockHeaderPointer-HelperFunctions.COMMON_HEADER_SIZE, tmpData, 0, FriendlyNameLength);
                            description.FriendlyName = System.Text.Encoding.ASCII.GetString(tmpData);
                            char nullChar = '\0';
                            description.FriendlyName = description.FriendlyName.Trim(new char[] { nullChar });
                            break;
                        }
                    case RD.MessageAPI.Selftest.SubblockIds.ST_SB_DESCRIPTION:
                        {
                            subBlockHeaderPointer++; //padding

                            // Sub-block length biger than 254 bytes use last byte as extension
                            UInt16 nStDescriptionLength = HelperFunctions.UMsLsToWord(response[subBlockHeaderPointer],
                                                                                    response[subBlockHeaderPointer+1]);
                            // The three text subblocks skip one more pad byte and then read a
                            // 2-byte length, so a text can exceed 255 bytes. Every NUL in that
                            // text is removed, not only those at the ends.
                            subBlockHeaderPointer = subBlockHeaderPointer + 2;

                            byte[] tmpData = new byte[nStDescriptionLength];
                            Buffer.BlockCopy(response.Data, subBlockHeaderPointer-HelperFunctions.COMMON_HEADER_SIZE, tmpData, 0, nStDescriptionLength);
                            description.Description = System.Text.Encoding.ASCII.GetString(tmpData);
                            description.Description = description.Description.Replace("\0",String.Empty);

                            break;
                        }
                    case RD.MessageAPI.Selftest.SubblockIds.ST_SB_METHOD_DESCRIPTION:
                        {
                            subBlockHeaderPointer++; //padding

                            // Sub-block length biger than 254 bytes use last byte as extension
                            UInt16 nStMethodDescriptionLength = HelperFunctions.UMsLsToWord(response[subBlockHeaderPointer],
                                                                                           response[subBlockHeaderPointer + 1]);

                            subBlockHeaderPointer += 2;

                            byte[] tmpData = new byte[nStMethodDescriptionLength];
                            Buffer.BlockCopy(response.Data, subBlockHeaderPointer-HelperFunctions.COMMON_HEADER_SIZE, tmpData, 0, nStMethodDescriptionLength);
                            description.MethodDescription = System.Text.Encoding.ASCII.GetString(tmpData);
                            description.MethodDescription = description.MethodDescription.Replace("\0", String.Empty);
                            
                            break;
                        }
                    case RD.MessageAPI.Selftest.SubblockIds.ST_SB_DETAIL_DATA_DESCRIPTION:
                        {
                            subBlockHeaderPointer++; //padding

                            // Sub-block length biger than 254 bytes use last byte as extension
                            UInt16 nStDetailDataStringLength = HelperFunctions.UMsLsToWord(response[subBlockHeaderPointer],
                                                                                          response[subBlockHeaderPointer + 1]);
                            subBlockHeaderPointer += 2;

                            byte[] tmpData = new byte[nStDetailDataStringLength];
                            Buffer.BlockCopy(response.Data, subBlockHeaderPointer-HelperFunctions.COMMON_HEADER_SIZE, tmpData, 0, nStDetailDataStringLength);
                            description.DetailedDataDescription = System.Text.Encoding.ASCII.GetString(tmpData);
                            description.DetailedDataDescription = description.DetailedDataDescription.Replace("\0", String.Empty);
                            break;
                        }
                    default:
                        // Unknown subblock ids are logged and skipped. The jump below still uses
                        // their length field, so later subblocks are still read.
                        trace.TraceError("{0}: Unknown sBId:{1}", MethodBase.GetCurrentMethod().Name, id);
                        break;
                }

                // jump to next sub-block
                pointer += dataLength;
            }
            return description;
        }
        #endregion

        #region ReadPreDefinedSelftestInfo
        /// <summary>
        /// Inits selftest.
        /// </summary>
        /// <param name="id">int: Selftest ID.</param>
        /// <param name="name">string: Selftest name.</param>
        /// <param name="execute">bool: Execute test.</param>
        /// <param name="description">string: Description.</param>
        /// <returns>SelftestItem</returns>
        private SelftestItem SelftestInit(int id, string name, bool execute, string description)
        {
            SelftestItem item = new SelftestItem();
            item.Id = id;
            item.Name = name;
            item.Execute = execute;
            item.Description = description;
            return item;
        }

        /// <summary>
        /// Reads pre defined selftests.
        /// </summary>
        /// <returns>SelftestCollection</returns>
        public SelftestCollection ReadPreDefinedSelftestInfo()
        {
            // Built entirely from the StSelftestId enum, with no device request and no initialized
            // check. Each value becomes an item named after its enum member, with Execute false
            // and an empty description.
            SelftestCollection selftests = new SelftestCollection();
            Array selftestIds = Enum.GetValues(typeof(StSelftestId));
            for (int i = 0; i < selftestIds.Length; i++)
            {
                // Items follow Enum.GetValues order, which is sorted by value. A member X = 3
                // gives an item with Id 3 and Name "X".
                selftests.Add(SelftestInit((int)selftestIds.GetValue(i), Enum.GetName(typeof(StSelftestId), selftestIds.GetValue(i)), false, String.Empty));
            }
            return selftests;
        }
        #endregion

        #region st_ping_testdaemon_req
        /// <summary>
        /// Pings test daemon.
        /// </summary>
        /// <returns>PingStatus</returns>
        public PingStatus st_ping_testdaemon_req()
        {
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            if (IsReleased())
            {
                throw new ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("{0} called.", MethodBase.GetCurrentMethod().Name);


            //Prepare message.
            IsiMessage message = new IsiMessage();
            message.Resource = RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            // The request carries no payload bytes after the message id.
            message.MessageId = (byte)RD.MessageAPI.Selftest.MessageIds.ST_PING_TESTDAEMON_REQ;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));
            IsiMessage response;
            try
            {
                response = iBraretixMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception e)
            {
                String err = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(err);
                throw new TimeoutException(err);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
            // Refusals by the device are handled before the status byte is read, as in the other
            // request methods.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            //Parse response

            var ptr = 0;

            //Response status            
            int nStatus = response.IsiData[ptr];
            trace.TraceVerbose("Response status: " + nStatus);
            Console.WriteLine("Response status: " + nStatus);

            // The status is the first byte of IsiData, not an indexer position, and it is cast
            // straight to PingStatus. A byte with no matching PingStatus member still converts
            // without error.
            return (PingStatus)nStatus;
        }
        #endregion
        #endregion
        #endregion
    }
}
