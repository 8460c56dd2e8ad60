/*
 * Acts as a client for a device's selftest service over an ISI messaging interface. It builds
 * request messages byte by byte, sends them with a configurable timeout, and decodes the byte
 * replies into arrays, result codes and description objects. Instances are shared per connection
 * id through a static dictionary guarded by a lock, with a reference count that CreateInstance
 * raises and Release lowers. Teardown happens only when that count reaches zero. Callers must call
 * Initialize before the device queries; the StartTests and StartListedTests sends are paired with
 * a later WaitTestResults that reads a message through Wait.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Connectivity.Messaging;
using Nokia.Chi.Connectivity.Messaging.Messages;
using Nokia.Fuse.Messages;
using System.Reflection;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.Selftest;
using Nokia.RD.MessageAPI.Selftest.Tables;

namespace Nokia.Chi.Product.Selftest
{
    /// <summary>
    /// Shared per-connection selftest client; one object serves every caller that asked
    /// CreateInstance for the same connection id, so state changes made by one holder are seen by
    /// all of them.
    /// </summary>
    public class ChiSelftest : IChiSelftest, IInitializable, IReleasable
    {
        /// <summary>
        /// Maps each connection id string to its single shared instance; it is read and changed
        /// only inside CreateInstance and ReleaseInstance while ChiSelftestInstancesFlagLock is
        /// held.
        /// </summary>
        private static readonly Dictionary<string, ChiSelftest> ChiSelftestInstances;

        /// <summary>
        /// Guards the instance dictionary and the reference counts; both users take it with
        /// Monitor.TryEnter and a 5000 ms limit, and throw SimultaneousResourceHandlingException
        /// instead of blocking longer when it cannot be taken.
        /// </summary>
        private static readonly object ChiSelftestInstancesFlagLock;

        /// <summary>
        /// Connection supplied at construction; it is only read here, to get the id and to create
        /// the messaging interface.
        /// </summary>
        readonly IChiConnection ChiConn;

        public IChiConnection ChiConnection { get { return ChiConn; } }


        /// <summary>
        /// Messaging interface used by every device request; set once by InitializeMessaging, then
        /// released and set to null at the final release.
        /// </summary>
        IChiIsiMessaging iChiMessaging = null;
        /// <summary>
        /// Becomes true only at the final release, after which Initialize throws
        /// ObjectDisposedException and Release returns at once.
        /// </summary>
        bool released = false;
        /// <summary>
        /// Set by Initialize and cleared at the final release; every device query checks it first
        /// and throws InvalidOperationException while it is false.
        /// </summary>
        bool initialized = false;
        /// <summary>
        /// Id read from the connection at construction; Release(bool) uses it as the dictionary key
        /// when lowering the reference count, and it is emptied at the final release.
        /// </summary>
        string connectionId = null;

        /// <summary>
        /// Trace source named after this type's namespace; it is closed and set to null at the
        /// final release.
        /// </summary>
        MarvinTraceSource trace;

        /// <summary>
        /// Creates the lock and the dictionary once, before any CreateInstance call can use them.
        /// </summary>
        static ChiSelftest()
        {
            ChiSelftestInstancesFlagLock = new object();
            ChiSelftestInstances = new Dictionary<string, ChiSelftest>();
        }

        /// <summary>
        /// Timeout in 100 ns ticks: 50,000,000 ticks × 100 ns = 5 s; both timeout setters keep it
        /// in step with myTimeSpan.
        /// </summary>
        long myTimeout = 50000000; // 5 seconds, configurable... in 100ns scale
        /// <summary>
        /// Same 5 s as a TimeSpan; this value is what every SendAndReceive and Wait call receives.
        /// </summary>
        TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);

        /// <summary>
        /// Protected, so outside code gets instances through CreateInstance, which also keeps the
        /// reference count; a null connection throws ArgumentNullException before anything is
        /// stored.
        /// </summary>
        protected ChiSelftest(IChiConnection ChiConnection)
        {
            if (ChiConnection == null)
            {
                throw new ArgumentNullException("ChiConnection");
            }

            connectionId = ChiConnection.GetConnectionId();
            ChiConn = ChiConnection;

            // The declaring type's namespace becomes the trace source name, so all instances log
            // under one source.
            MethodBase method = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(method.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", method.Name);
            trace.TraceVerbose(
                "Version of {0}.dll is {1}.",
                Assembly.GetExecutingAssembly().GetName().Name,
                Assembly.GetExecutingAssembly().GetName().Version.ToString());

            // ReferenceCount is still 0 at this point, so the logged count is 1, the value
            // CreateInstance sets right after construction.
            trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, this.ReferenceCount + 1);
        }

        /// <summary>
        /// Number of CreateInstance calls not yet matched by a release for this connection id; it
        /// is changed only while the lock is held.
        /// </summary>
        private int ReferenceCount { get; set; }

        /// <summary>
        /// Returns the shared instance for the connection's id, creating it on first use. Example:
        /// two calls with connections whose GetConnectionId returns the same string give the same
        /// object with ReferenceCount 2; one Release then only lowers it to 1 and the object stays
        /// usable.
        /// </summary>
        public static IChiSelftest CreateInstance(IChiConnection ChiConnection)
        {
            if (ChiConnection == null)
            {
                throw new ArgumentNullException("ChiConnection");
            }
            // Waits at most 5000 ms for the lock; on failure nothing is created or counted.
            if (Monitor.TryEnter(ChiSelftestInstancesFlagLock, 5000) == false)
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            try
            {
                // A new instance is built only when the id is not yet a key, so a second call
                // never replaces an existing object.
                if (ChiSelftestInstances.ContainsKey(ChiConnection.GetConnectionId()) == false)
                {
                    ChiSelftestInstances[ChiConnection.GetConnectionId()] = new ChiSelftest(ChiConnection);
                }

                // Counted on every call, the first included, so a fresh instance starts at 1.
                ChiSelftestInstances[ChiConnection.GetConnectionId()].ReferenceCount++;

                return ChiSelftestInstances[ChiConnection.GetConnectionId()];
            }
            finally
            {
                // Runs even if the constructor throws, so the lock is never left held.
                Monitor.Exit(ChiSelftestInstancesFlagLock);
            }
        }

        /// <summary>
        /// Method to initialize messaging.
        /// </summary>
        /// <param name="chiMessaging">Interface value to use if it's available.</param>
        /// <exception cref="WrongConnectionTypeException">
        /// Thrown, if unable to initialize IChiIsiMessaging.
        /// </exception>
        internal virtual void InitializeMessaging(IChiIsiMessaging chiMessaging)
        {
            // Only the first call that finds no interface sets it; later calls keep the existing
            // interface whatever argument they pass. Initialize passes null, which takes the
            // branch that creates a new interface from the stored connection.
            if (iChiMessaging == null)
            {
                // Initialize interface pointer to interface provided by user, if the interface pointer is available.
                if (chiMessaging != null)
                {
                    // A supplied interface is used as given; Initialize is not called on it here.
                    iChiMessaging = chiMessaging;
                }
                else
                {
                    // Initialize the ISI messaging interface.
                    iChiMessaging = ChiIsiMessaging.CreateInstance(ChiConn);
                    // The newly created interface is initialized before any request uses it.
                    iChiMessaging.Initialize();

                    if (iChiMessaging == null)
                    {
                        System.Console.WriteLine("ChiSelftest exception!");
                        throw new WrongConnectionTypeException();
                    }

                }
            }
        }

        /// <summary>
        /// Method to initialize the object to a usable state.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">
        /// The object has already been released.</exception>
        public void Initialize()
        {
            // A released object cannot be brought back; Initialize throws instead of recreating
            // the messaging interface.
            if (released == true)
            {
                throw new ObjectDisposedException(ToString());
            }

            // Repeated calls return early, so several holders of the shared instance can each call
            // Initialize without creating more interfaces.
            if (initialized == true)
            {
                return;
            }

            // Null asks InitializeMessaging to create the interface from ChiConn.
            InitializeMessaging(null);

            initialized = true;
        }

        /// <summary>
        /// All state checks in this class go through this virtual accessor rather than the field.
        /// </summary>
        internal virtual bool IsReleased()
        {
            return this.released;
        }

        /// <summary>
        /// Virtual accessor used by Release and every device query to test the initialized flag.
        /// </summary>
        internal virtual bool IsInitialized()
        {
            return this.initialized;
        }

        /// <summary>
        /// Lowers the shared reference count first. Only when no holders remain and releasing is
        /// true does it close the trace, set the flags, empty the id and release the messaging
        /// interface. While other holders remain it returns with the object unchanged, so they can
        /// keep using it.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            // A second teardown is skipped, so the count is not lowered again after the final
            // release.
            if (this.IsReleased())
            {
                return;
            }
            // Lowers the count under the lock and returns this instance's remaining count.
            int remaining = ReleaseInstance(connectionId);

            // The trace is null after the final release, so it is checked before logging.
            if (this.trace != null)
            {
                trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, remaining);
            }

            // Other holders still use this instance, so its state and messaging interface are
            // kept.
            if (remaining > 0)
            {
                return;
            }

            // With releasing false the method stops here even when the count has reached zero, so
            // nothing is torn down.
            if (releasing == true)
            {
                this.trace.Close();
                this.trace = null;
                // From here on Initialize throws ObjectDisposedException and every query throws
                // InvalidOperationException, because initialized is cleared too.
                this.released = true;
                this.initialized = false;
                this.connectionId = String.Empty;
                // ChiConn Is an external resource, so don't release it.
                iChiMessaging.Release();
                // Cleared so a later InitializeMessaging call would not see the old interface.
                iChiMessaging = null;
            }
        }

        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // Same 5000 ms lock wait as CreateInstance; on failure the count is left unchanged.
            if (Monitor.TryEnter(ChiSelftestInstancesFlagLock, 5000) == false)
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            try
            {
                // An id that is not a key, for example one already removed, leaves every count as
                // it is.
                if (ChiSelftestInstances.ContainsKey(connectionId))
                {
                    ChiSelftest tmpSelftest = ChiSelftestInstances[connectionId];

                    tmpSelftest.ReferenceCount--;

                    // At zero or below the entry is removed, so the next CreateInstance for this
                    // id builds a new instance instead of returning this one.
                    if (tmpSelftest.ReferenceCount <= 0)
                    {
                        ChiSelftestInstances.Remove(connectionId);
                    }
                }
                // Release(bool) tears down only when this value is 0 or less.
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(ChiSelftestInstancesFlagLock);
            }
        }


        /// <summary>
        /// Method to release resources.
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Thrown when the Initialize() method has not been called.
        /// </exception>
        public void Release()
        {
            // Calling Release on a released object does nothing and raises no error.
            if (IsReleased() == true)
            {
                return;
            }
            // Release before Initialize throws, and the reference count is not lowered in that
            // case.
            if (IsInitialized() == false)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
            // True requests full teardown once the reference count reaches zero.
            this.Release(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets or sets the response timeout in milliseconds.
        /// Use ResponseTimeout instead.
        /// </summary>
        /// <returns> Value of the current timeout.
        /// Value is in miliseconds and the smallest number is 1..
        /// </returns>
        public long ConfigureTimeout
        {
            // Returns milliseconds by dividing ticks by 10,000: 50,000,000 / 10,000 = 5000.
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

                // Only positive values are accepted; 0 and negatives throw InvalidDataException
                // and leave both timeout fields unchanged. Example: 2000 ms becomes 20,000,000
                // ticks, a TimeSpan of 00:00:02.
                if (value > 0)
                {
                    // in 100 ns scale
                    myTimeout = value * 10000;
                    // The TimeSpan is rebuilt from the ticks so both representations stay equal.
                    myTimeSpan = new TimeSpan(myTimeout);
                    System.Console.WriteLine("Selftest timeout: " + myTimeSpan);
                }
                else
                {
                    throw new InvalidDataException("Selftest: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }

        /// <summary>
        /// TimeSpan view of the same timeout pair that ConfigureTimeout uses; a value set through
        /// either property is seen by the other.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                // Each read also writes the value to the console, besides the trace.
                System.Console.WriteLine("Selftest timeout read: " + myTimeSpan);

                return myTimeSpan;
            }

            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);

                // TimeSpan.Zero fails this test too, so zero is rejected along with negative
                // values.
                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    // Ticks are already in 100 ns units, so ConfigureTimeout then reads Ticks /
                    // 10,000 milliseconds.
                    myTimeout = value.Ticks;
                    System.Console.WriteLine("Selftest timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Selftest: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new InvalidDataException("Selftest: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }

        /// <summary>
        /// Reads all listed test names
        /// </summary>
        /// <param name="SelftesIDs">Test ID list</param>
        /// <param name="peResult">Test result</param>
        /// <returns>Array of Strings. Names of tests.</returns>
        public Array ReadListedTestNames(int[] SelftesIDs, out EnumSelfTestResultCode peResult)
        {
            // The initialized check runs first; after the final release initialized is false, so a
            // released instance gets InvalidOperationException here rather than
            // ObjectDisposedException.
            if (IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (IsReleased() == true)
            {
                throw new System.ObjectDisposedException(ToString());
            }

            // A null list throws InvalidDataException; an empty list is accepted and sent with a
            // count of zero.
            if (SelftesIDs == null)
            {
                throw new InvalidDataException("Parameter SelftestIDs is NULL");
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Nokia.Fuse.Messages.IsiMessage message;
            Console.WriteLine("\r\nReadListedTestNames()");
            
            // Request for the names of the listed tests. The payload is three fixed bytes, a
            // length byte, the ID count, a zero byte, one byte per ID, and padding.
            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)MessageIds.ST_SELFTEST_NAMES_GET_REQ;

            // Message must be sent on 32 bit boundaries.
            // Therefore add padding after SelftestIDs
            int PaddingBytesByteCount = 4 - (SelftesIDs.Length % 4);
            // Padding is 4 - (count % 4), which gives 1 to 4 bytes. Example: 3 IDs give 1 padding
            // byte and a length byte of 3 + 4 + 1 = 8; 4 IDs give 4 padding bytes and a length
            // byte of 12.
            message += (byte)0x00;
            message += (byte)0x01;
            message += (byte)0x00;

            // Add list length.
            // Each index takes one byte + 2 reserved bytes + 1 length byte...
            message += (byte)(SelftesIDs.Length + 4 + PaddingBytesByteCount);

            // Add SelftestIDs chunk.
            message += (byte)SelftesIDs.Length;
            // Zero byte written between the ID count and the IDs themselves.
            message += (byte)0;
            foreach (int id in SelftesIDs)
            {
                // Each ID is cast to a byte, so only its low 8 bits are sent; for example 257 goes
                // out as 1.
                message += (byte)id;
            }

            // Add padding at the end to maintain 32 bit boundaries.
            for (int i = 0; i < PaddingBytesByteCount; i++)
            {
                // Zero bytes appended so the message keeps 32-bit alignment.
                message += (byte)0;
            }
            // Dumps the request bytes to the verbose trace before sending.
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true) );            

            IsiMessage response;
            try
            {
                // Blocks for at most myTimeSpan waiting for the reply to this request.
                response = iChiMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception ex)
            {
                // Any exception from messaging, not only a timeout, is turned into a
                // TimeoutException that carries the original message text but not the original
                // exception.
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // A common-message reply stands in for the expected selftest response. If it is the
            // authentication kind, a ChiDeviceAuthenticationException is thrown; any other kind
            // throws ChiDeviceException. In both cases peResult is never assigned.
            if( HelperFunctions.IsThisCommonMsg(response) )
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);

                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!", 
                        MethodBase.GetCurrentMethod().Name);

                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // Response analysis
            int charCount = 0;
            int sbIndex;
            int readIndex = 0;
            int subblockCount = 0;
            String[] names;

            // Starts at 11.
            sbIndex = 11;

            // Subblock count
            subblockCount = response[sbIndex++];

            // The subblock count is taken from response index 11; sbIndex then points at 12, where
            // the first name subblock starts.
            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count:" + subblockCount);

            // Allocate returned list.
            names = new String[subblockCount];


            // The overall result code sits at response index 10, before the subblock count.
            readIndex = 10;
            peResult = (EnumSelfTestResultCode)response[readIndex];

            // Go thru all subblocks.
            for (int i = 0; (i < subblockCount) && (sbIndex < response.Length); sbIndex += response[sbIndex + 1], i++)
            {
                // Inside each subblock, the byte at sb+1 is its length and is used to step to the
                // next one. The byte at sb+3 is the name length plus one, and the characters start
                // at sb+4. Example: sb = 12 with [15] = 6 gives 5 characters from 16 to 20. The
                // loop also stops once sbIndex passes the response length, leaving the remaining
                // entries null.
                charCount = response[sbIndex + 3] - 1;
                readIndex = sbIndex + 4;

                // A length byte of 0 or 1 gives a count of 0 or less and yields an empty name.
                if (charCount > 0)
                {
                    char[] charArray = new char[charCount];

                    for (int k = 0; k < charCount; k++)
                    {
                        // Each byte becomes one char directly, so only single-byte character
                        // values come through unchanged.
                        charArray[k] = (char)response[readIndex++];
                    }

                    names[i] = new string(charArray);
                }
                else
                {
                    // No name has been defined for this selftest.
                    names[i] = String.Empty;
                }
                trace.TraceVerbose("Added SelfTestName: " + names[i]);
            }

            // The array length follows the subblock count in the reply, not the number of IDs
            // requested.
            return names;
        }

        /// <summary>
        /// Reads listed test results.
        /// </summary>
        /// <param name="SelftesIDs">Test ID list. </param>
        /// <param name="peResult">The selftest result code value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestResultCode.</param>
        /// <returns>Array of int. Results of tests.</returns>
        public Array ReadListedTestResult(int[] SelftesIDs, out EnumSelfTestResultCode peResult)
        {
            int subblockCount = 0;

            if (IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (IsReleased() == true)
            {
                throw new System.ObjectDisposedException(ToString());
            }

            if (SelftesIDs == null)
            {
                throw new InvalidDataException("Parameter SelftestIDs is NULL");
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Nokia.Fuse.Messages.IsiMessage message;
            Console.WriteLine("\r\nReadListedTestResult()");

            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)MessageIds.ST_RESULTS_GET_REQ;

            // Message must be sent on 32 bit boundaries.
            // Therefore add padding after SelftestIDs
            message += (byte)0x00;
            // Same three fixed header bytes as the list request in ReadListedTestNames.
            message += (byte)0x01;
            message += (byte)0x00;

            // Add list length.
            // Each index takes one byte + 2 reserved bytes + 1 length byte...
            int PaddingBytesByteCount = 4 - (SelftesIDs.Length % 4);
            // Same padding formula and length byte as ReadListedTestNames. For example, 2 IDs give
            // 2 padding bytes and a length byte of 8.
            message += (byte)(4 + SelftesIDs.Length + PaddingBytesByteCount);

            // Add SelftestIDs chunk.
            message += (byte)SelftesIDs.Length;
            message += (byte)0;

            for (int index = 0; index < SelftesIDs.Length; index++)
            {
                // IDs are cut to their low byte, just as in ReadListedTestNames.
                message += (byte) SelftesIDs[index];
            }

            // Add padding at the end to maintain 32 bit boundaries.
            for (int i = 0; i < PaddingBytesByteCount; i++)
            {
                message += (byte)0;
            }
            // Dumps the request to the verbose trace before sending.
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));

            IsiMessage response;
            try
            {
                // Waits at most myTimeSpan for the reply; any failure becomes a TimeoutException
                // below.
                response = iChiMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Common-message replies are turned into authentication or unsupported-service
            // exceptions before any offset is read.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);

                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                        MethodBase.GetCurrentMethod().Name);

                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // Response analysis
            int sbIndex = 10;

            // Result code at index 10, then the subblock count at index 11.
            peResult = (EnumSelfTestResultCode)response[sbIndex];
            sbIndex++;

            // Subblock count
            subblockCount = response[sbIndex];

            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);

            // Returning array size is two times of subblock count, since it contains pairs of TestIDs and TestResults
            int []result = new int[subblockCount * 2];

            // Go thru all subblocks.
            for(int i=0; i < subblockCount; i++)
            {
                // Each subblock is read as 4 bytes: 3 bytes are skipped, then the test ID and the
                // result byte follow. Trace: i = 0 reads the ID at 14 and the result at 15; i = 1
                // moves from 15 to 18 and reads 18 and 19.
                sbIndex+=3; // Moves pointer 1 byte, length + 2 high int bytes
                result[i*2] = response[sbIndex];
                
                // Move pointer 1 byte per subblock id.
                sbIndex++;

                // The result byte goes right after its ID, so the array alternates ID, result, ID,
                // result.
                result[(i*2)+1] = response[sbIndex];
            }

            // Length is twice the subblock count; an empty reply list gives an empty array.
            return result;
        }

        /// <summary>
        /// MSG name: ST_SELFTEST_ID_GET_REQ
        /// </summary>
        /// <param name="eAction">The selftest action value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestAction.</param>
        /// <param name="peResult">The selftest result code value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestResultCode.</param>
        /// <returns>Array Integer. Values of test ids.</returns>
        public Array ReadTestIDs(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult)
        {
            // Same state checks as the other queries: initialized first, then released.
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Nokia.Fuse.Messages.IsiMessage message, response;
            Console.WriteLine("\r\nReadTestIDs()");

            // An undefined action is answered locally with NotSupported and an empty array,
            // without contacting the device.
            if (eAction == EnumSelfTestAction.eSelfTestActionNotDefined)
            {
                peResult = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;
                return new Int32[0];
            }

            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)MessageIds.ST_SELFTEST_LIST_GET_REQ;
            // Payload is just the action byte and a zero byte, with no ID list.
            message += (byte)eAction;
            message += (byte)0x00;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));

            try
            {
                // Waits at most myTimeSpan for the ID list reply.
                response = iChiMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Authentication and unsupported replies raise exceptions before any parsing.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!",
                        MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int sbIndex = 10;
            // Result code from index 10; indexes 11 to 13 are not read.
            peResult = (EnumSelfTestResultCode)response[sbIndex];

            sbIndex = 14;
            // Test count at index 14; the two increments skip it and the next byte, so the IDs
            // start at 16. Example: a count of 3 reads IDs from bytes 16, 17 and 18.
            var testsCount = response[sbIndex];
            sbIndex++;
            sbIndex++;
            trace.TraceVerbose("Test ID: " + testsCount);

            Console.WriteLine("Test ID: " + testsCount);
            // One int per ID, each widened from a single response byte.
            int[] testIDs = new int[testsCount];
            for (int i = 0; i < testsCount; i++)
            {
                testIDs[i] = response[sbIndex];
                sbIndex++;
            }

            // Returns the IDs in the order they appear in the reply.
            return testIDs;
        }

        /// <summary>
        /// MSG name: ST_SELFTEST_NAME_GET_REQ
        /// </summary>
        /// <param name="eAction">The selftest action value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestAction.</param>
        /// <param name="peResult">The selftest result code value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestResultCode.</param>
        /// <returns>Array of String. Names of tests.</returns>
        public Array ReadTestNames(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult)
        {
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Nokia.Fuse.Messages.IsiMessage message, response;
            Console.WriteLine("\r\nGetSelftestNames()");
            // Preset to NotSupported so the early return has a value; it is overwritten with index
            // 10 only after the reply is parsed.
            peResult = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;
            
            // An undefined action returns an empty Int32 array here and sends nothing to the
            // device.
            if (eAction == EnumSelfTestAction.eSelfTestActionNotDefined)
            {
                return new Int32[0];
            }

            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            // Same message id as ReadListedTestNames, but the payload carries an action byte
            // instead of an ID list.
            message.MessageId = (byte)MessageIds.ST_SELFTEST_NAMES_GET_REQ;
            message += (byte)eAction;
            message += (byte)0x00;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));

            try
            {
                // Waits at most myTimeSpan for the names reply.
                response = iChiMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Common-message replies are mapped to exceptions before parsing, so peResult stays
            // NotSupported on those paths.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!",
                        MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // Response analysis
            int charCount = 0;
            int sbIndex;
            int readIndex;
            int subblockCount = 0;
            String[] names;

            // Starts at 11.
            sbIndex = 11;

            // Subblock count
            subblockCount = response[sbIndex++];

            // Parsing matches ReadListedTestNames: the count at index 11, subblocks from 12, each
            // advanced by its length byte at sb+1.
            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);

            // Allocate return value.
            names = new String[subblockCount];

            // Go thru all subblocks.
            for (int i = 0; (i < subblockCount) && (sbIndex < response.Length); sbIndex += response[sbIndex + 1], i++)
            {
                // Name length is the byte at sb+3 minus one, and the characters start at sb+4.
                charCount = response[sbIndex + 3] - 1;
                readIndex = sbIndex + 4;

                if (charCount > 0)
                {
                    char[] charArray = new char[charCount];

                    for (int k = 0; k < charCount; k++)
                    {
                        charArray[k] = (char)response[readIndex];
                        readIndex++;
                    }

                    // Bytes become chars one-to-one, as in ReadListedTestNames.
                    names[i] = new string(charArray); ;
                }
                else
                {
                    // No name has been defined for this selftest.
                    names[i] = String.Empty;
                }

                // Each name goes to the console as well as the trace.
                Console.WriteLine("Added SelfTestName: " + names[i]);
                trace.TraceVerbose("Added SelfTestName: " + names[i]);
            }
            // The result code from index 10 is assigned only after every name has been read.
            peResult = (EnumSelfTestResultCode)response[10];

            return names;
        }

        /// <summary>
        /// MSG name: ST_SELFTEST_RESULT_GET_REQ
        /// </summary>
        /// <param name="eAction">The selftest action value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestAction.</param>
        /// <param name="peResult">The selftest result code value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestResultCode.</param>
        /// <returns>Array Integer. Values of test results.</returns>
        public Array ReadTestResults(EnumSelfTestAction eAction, out EnumSelfTestResultCode peResult)
        {
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Nokia.Fuse.Messages.IsiMessage message, response;
            Console.WriteLine("\r\nReadTestResult()");

            // An undefined action gives NotSupported and an empty array without any device
            // request.
            if (eAction == EnumSelfTestAction.eSelfTestActionNotDefined)
            {
                peResult = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;
                return new Int32[0];
            }

            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)MessageIds.ST_RESULTS_GET_REQ;
            // Payload is the action byte followed by a zero byte.
            message += (byte)eAction;
            message += (byte)0x00;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));

            try
            {
                // Waits at most myTimeSpan for the results reply.
                response = iChiMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Authentication and unsupported replies become exceptions before the offsets are
            // read.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!",
                        MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int sbIndex = 10;

            // Result code at index 10, then the subblock count at index 11.
            peResult = (EnumSelfTestResultCode)response[sbIndex];
            sbIndex++;

            var subblockCount = response[sbIndex];

            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);
            int[] TestIDsAndResults = new int[subblockCount * 2];

            for (int i = 0; i < subblockCount; i++)
            {
                // Same 4-byte stride as ReadListedTestResult: skip 3 bytes, read the ID, then read
                // the result from the next byte.
                sbIndex += 3;
                TestIDsAndResults[i * 2] = response[sbIndex];
                sbIndex++;
                TestIDsAndResults[(i * 2) + 1] = response[sbIndex];
            }

            // Flat ID and result pairs, twice the subblock count in length.
            return TestIDsAndResults;
        }

        /// <summary>
        /// MSG name: ST_SELFTEST_EXECUTE_REQ
        /// </summary>
        /// <param name="lIndex">The subselftest id</param>
        /// <param name="peResult">The selftest result code value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestResultCode.</param>
        /// <returns>Array of byte. Values of subselftest results.</returns>
        public Array RunDetailedTest(long lIndex, out EnumSelfTestResultCode peResult)
        {
            // Initialized and released checks run before any message is built.
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Nokia.Fuse.Messages.IsiMessage message, response;
            Console.WriteLine("\r\nRunDetailedTest()");
            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            // The index is cast to a byte, so only its low 8 bits are sent; for example 300 is
            // sent as 44.
            message.MessageId = (byte)MessageIds.ST_DETAILED_RESULTS_GET_REQ;
            message += (byte)lIndex;
            message += (byte)0x00;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));

            try
            {
                // Waits at most myTimeSpan for the detailed results reply.
                response = iChiMessaging.SendAndReceive(message, myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Common-message replies throw before parsing, with an extra note in the
            // unsupported-service trace text.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device! NOTE: Update your AlphaSelftestActivity.",
                        MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int sbIndex = 10;

            EnumSelfTestResultCode eResult = (EnumSelfTestResultCode)response[sbIndex];
            sbIndex = 11;

            // Subblock count at index 11. Only when it is above zero are the count of detail IDs
            // at index 15 and the IDs from index 16 read; a zero count returns an empty byte
            // array.
            var subblockCount = response[sbIndex];
            int countDetailTestIDs = 0;
            if (subblockCount > 0)
            {
                sbIndex = 15;
                countDetailTestIDs = response[sbIndex];
                sbIndex++;
            }

            trace.TraceVerbose("\nTest ID: " + countDetailTestIDs);
            Console.WriteLine("\nTest ID's: " + countDetailTestIDs);
            // Byte array sized by the detail count; each entry is copied as a raw byte from the
            // reply.
            byte[] DetailTestIDs = new byte[countDetailTestIDs];

            for (int i = 0; i < countDetailTestIDs; i++)
            {
                DetailTestIDs[i] = response[sbIndex];
                sbIndex++;
            }
            // peResult is assigned only after parsing, so it stays unassigned on every exception
            // path.
            peResult = eResult;
            return DetailTestIDs;
        }

        /// <summary>
        /// MSG name: ST_SELFTEST_RUN_REQ
        /// </summary>
        /// <param name="eAction">The selftest action value
        /// set when method returns. Can be one of the following:
        /// EnumSelfTestAction.</param>
        /// <returns>EnumSelfTestResultCode values</returns>
        public EnumSelfTestResultCode StartTests(EnumSelfTestAction eAction)
        {
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            // Returned unchanged when the action is undefined.
            EnumSelfTestResultCode eResult = EnumSelfTestResultCode.eSelfTestResultCodeNotSupported;
            Console.WriteLine("\r\nStartTests()");
            // An undefined action is only logged as a warning; no message is sent.
            if (eAction == EnumSelfTestAction.eSelfTestActionNotDefined)
            {
                trace.TraceWarning("StartTests stopped because wrong action: " + eAction);
                return eResult;
            }

            Nokia.Fuse.Messages.IsiMessage message;
            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            message.MessageId = (byte)MessageIds.ST_RUN_REQ;
            // Payload is the action byte and a zero byte, sent with the ST_RUN_REQ message id.
            message += (byte)eAction;
            message += (byte)0x00;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));

            Console.WriteLine(string.Empty);
            // Send only, with a 5 ms timeout; no reply is read here. WaitTestResults reads a
            // message later through Wait.
            this.iChiMessaging.Send(message, new TimeSpan(0, 0, 0, 0, 5));

            // Ok is returned whenever Send returns without throwing, whatever the device later
            // reports.
            eResult = EnumSelfTestResultCode.eSelfTestResultCodeOk;
            return eResult;
        }

        /// <summary>
        /// MSG name: ST_SELFTEST_RUN_REQ
        /// </summary>
        /// <param name="vaIDs">List of test IDs</param>
        /// <returns>EnumSelfTestResultCode values</returns>
        public EnumSelfTestResultCode StartListedTests(Array vaIDs)
        {
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            // An empty list throws InvalidDataException before any message is built; a null
            // argument fails on the Length access instead.
            if (vaIDs.Length == 0)
            {
                trace.TraceError("Trace ID list is empty!!");
                throw new InvalidDataException("Test ID list is empty!");
            }
            
            Array ids = vaIDs;
            Nokia.Fuse.Messages.IsiMessage message;

            Console.WriteLine("\r\nStartListedTests()");
            message = new Nokia.Fuse.Messages.IsiMessage();
            message.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            // Same message id as StartTests, but the payload carries an explicit ID list with the
            // same layout as the list queries.
            message.MessageId = (byte)MessageIds.ST_RUN_REQ;

            // Must be always zero.
            message += (byte)0x00;

            // Indicates asking for the subBlock ST_RUN_SELFTEST.
            message += (byte)0x01;

            message += (byte)0x00;

            // Must be sent on 32bit boundaries.
            int PaddingBytesByteCount = 4 - (ids.Length % 4);

            // Length byte computed as in the other list requests. Example: 5 IDs give 4 - (5 % 4)
            // = 3 padding bytes and a length byte of 5 + 4 + 3 = 12.
            message += (byte)(4 + ids.Length + PaddingBytesByteCount);

            // Subblock count
            message += (byte)ids.Length;

            // Padding is adding to ST_SELF_TEST_STRING_SB_IDS to maintain 32bit boundaries.
            message += (byte)0x00;

            // foreach over the untyped Array casts each element to int, so elements must be boxed
            // ints or the cast throws InvalidCastException.
            foreach (int id in ids)
            {
                // IDs are logged in hexadecimal.
                trace.TraceVerbose("Test ID: " + String.Format("{0:x}", id));
                Console.WriteLine("Test ID: " + String.Format("{0:x}", id));
                // Only the low byte of each ID is sent.
                message += (byte)id;
            }

            // Padding to end to maintain 32bit boundaries..
            for (int i = 0; i < PaddingBytesByteCount; i++)
            {
                // Trailing zero bytes that keep the message 32-bit aligned.
                message += (byte)0x00;
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(message, true));

            // Fire-and-forget with a 5 ms timeout; the results are collected later with
            // WaitTestResults.
            iChiMessaging.Send(message, new TimeSpan(0, 0, 0, 0, 5));

            // Ok only means the send did not throw.
            return EnumSelfTestResultCode.eSelfTestResultCodeOk;
        }

        /// <summary>
        /// Waits for the next incoming message instead of sending a request, and decodes it exactly
        /// as ReadTestResults does: a result code at index 10, a count at index 11, and ID and
        /// result pairs in a 4-byte stride.
        /// </summary>
        public Array WaitTestResults(out EnumSelfTestResultCode peResult)
        {
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Nokia.Fuse.Messages.IsiMessage response;
            Console.WriteLine("WaitTestResults()");
            try
            {
                // Blocks for at most myTimeSpan; any exception, a timeout included, is rethrown as
                // TimeoutException.
                response = iChiMessaging.Wait(myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }
                
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Common-message replies are mapped to authentication or unsupported exceptions before
            // the offsets are read.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                trace.TraceError("This service {0} is not supported by the device!",
                        MethodBase.GetCurrentMethod().Name);
                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int sbIndex = 10;

            // Result code at index 10, then the subblock count at the next byte.
            peResult = (EnumSelfTestResultCode)response[sbIndex];
            sbIndex++;

            var subblockCount = response[sbIndex];

            trace.TraceVerbose("\nSub block count: " + subblockCount);
            Console.WriteLine("\nSub block count: " + subblockCount);

            int[] value = new int[subblockCount * 2];
            for (int i = 0; i < subblockCount; i++)
            {
                // Skips 3 bytes, then takes the ID and the following result byte for each
                // subblock.
                sbIndex += 3;
                value[i * 2] = response[sbIndex];
                sbIndex++;
                value[(i * 2) + 1] = response[sbIndex];
            }

            // Pairs of ID and result, twice the subblock count in length.
            return value;
        }

        /// <summary>
        /// Method to read extended detailed test results.
        /// </summary>
        /// <param name="stID">Selftest ID.</param>
        /// <param name="executeTest">TRUE if the test has to be executed.</param>
        /// <returns>Returns extended detailed test results.</returns>
        public ExtendedResultList ReadExtDetailedTestResults(int stID, bool executeTest)
        {
            if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("ReadExtDetailedTestResults()");
            // A single-element list so the request can reuse the list layout: one ID gives 3
            // padding bytes and a length byte of 1 + 4 + 3 = 8.
            int[] stId = {stID};

            IsiMessage request = new IsiMessage();
            request.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;
            // Extended request built with the same header and list layout as the other list
            // requests.
            request.MessageId = (byte)MessageIds.ST_SELFTEST_EXTENDED_REQ;
            request += (byte)0x00;
            // Second header byte is 1 when the device should also run the test and 0 for read-only
            // access.
            request += executeTest ? (byte) 0x01 : (byte) 0x00;
            request += (byte) 0x00;

            // Message must be sent on 32 bit boundaries.
            // Therefore add padding after extended result access.
            int paddingBytesByteCount = 4 - (stId.Length % 4);

            // Add list length.
            // Each index takes one byte + 2 reserved bytes + 1 length byte...
            request += (byte)(4 + stId.Length + paddingBytesByteCount);
            
            // Add SelftestIDs chunk.
            request += (byte)stId.Length;
            request += (byte)0;
            foreach (int selftestId in stId)
            {
                trace.TraceVerbose("Test ID: " + String.Format("{0:x}", selftestId));
                Console.WriteLine("Test ID: " + String.Format("{0:x}", selftestId));
                // Only the low byte of the ID is sent.
                request += (byte)selftestId;
            }

            // Add padding at the end to maintain 32 bit boundaries.
            for (int i = 0; i < paddingBytesByteCount; i++)
            {
                request += (byte)0;
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            Nokia.Fuse.Messages.IsiMessage response;
            try
            {
                // Waits at most myTimeSpan for the extended reply.
                response = iChiMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Authentication and unsupported replies become exceptions before any field is read.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);

                    throw new ChiDeviceAuthenticationException
                        ("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                        MethodBase.GetCurrentMethod().Name);

                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            // Response analysis
            int response_sbIndex = 9;

            // Response message id.
            int responseMessageId = response[response_sbIndex++];

            // The returned object always carries stID, even when the reply is not the expected
            // response and no result data is filled in.
            ExtendedResultList extendedResultList = new ExtendedResultList();
            extendedResultList.selftestID = stID;

            // The message id at index 9 must be the extended response; any other reply returns the
            // list with only selftestID set.
            if (responseMessageId == (int)MessageIds.ST_SELFTEST_EXTENDED_RESP)
            {
                // Overall result code at index 10, then the subblock count at index 11.
                int eResult = response[response_sbIndex++];
                extendedResultList.SelfTestResult = (EnumSelfTestResultCode)eResult;

                int subsubblockCount = response[response_sbIndex++];

                trace.TraceVerbose("Sub block count: " + subsubblockCount);
                Console.WriteLine("\nSub block count: " + subsubblockCount);

                // Only exactly one subblock is decoded; any other count returns the list holding
                // just the overall result code.
                if (subsubblockCount == 1)
                {
                    // Moves from index 12 to 17, where the test ID byte of the subblock sits.
                    response_sbIndex += 5; // 1 byte, 2x2 reserved bytes + 1 length

                    // Selftestvalue
                    if (response[response_sbIndex++] == (byte)stID)
                    {
                        // Result from ExtendedResp.
                        int ExeRes = response[response_sbIndex++];
                        // The per-test result from the subblock replaces the overall result code
                        // set above.
                        extendedResultList.SelfTestResult = (EnumSelfTestResultCode)ExeRes;
                        
                        // Actual data type
                        int actualDataType = response[response_sbIndex++];
                        trace.TraceVerbose("Data type of ST_SELFTEST_EXTENDED_RESP: " + actualDataType.ToString());
                        Console.WriteLine("Data type of ST_SELFTEST_EXTENDED_RESP: " + actualDataType.ToString());

                        // Each numeric type reads a count byte, skips that type's word size, and
                        // copies from Data at index - 8; the code treats indexer position i as
                        // Data position i - 8. Types 255 and any unlisted value leave
                        // extendedResultData unset.
                        switch (actualDataType)
                        {
                            // ST_DATA_TYPE_UNKNOWN
                            case 255:
                                break;

                            // ST_DATA_TYPE_INT8
                            case 0:
                                int DataWordSize = 1;
                                // Example: a count byte at index 20 with value 5 copies 5 bytes
                                // starting at indexer position 21, which is Data position 13.
                                byte arraySize8 = response[response_sbIndex];
                                byte[] byteRes = new byte[arraySize8];
                                response_sbIndex += DataWordSize;
                                Buffer.BlockCopy(response.Data, response_sbIndex - 8, byteRes, 0, arraySize8 * DataWordSize);
                                
                                ExtDataItems extData8 = new ExtDataItems();
                                extData8.detailDataString = string.Empty;

                                extData8.detailedDataValues = new System.Collections.Generic.List<Array>();

                                extData8.detailedDataValues.Add(byteRes); 

                                extendedResultList.extendedResultData = new System.Collections.Generic.List<ExtDataItems>();
                                extendedResultList.extendedResultData.Add(extData8);

                                break;

                            // ST_DATA_TYPE_STRING
                            case 1:
                                int stringCount = 1;
                                byte arraySizeString = response[response_sbIndex];
                                // The length byte counts one extra byte, so length - 1 bytes are
                                // copied and decoded as ASCII; a length of 4 gives a 3-character
                                // string.
                                byte[] byteResString = new byte[arraySizeString - 1]; // TestID subtracted, ST_DATA_TYPE_STRING_SB_NAME
                                response_sbIndex += stringCount;
                                Buffer.BlockCopy(response.Data, response_sbIndex - 8, byteResString, 0, (arraySizeString - 1) * stringCount);
                                string strDataString = System.Text.Encoding.ASCII.GetString(byteResString);

                                ExtDataItems extDataString = new ExtDataItems();

                                extDataString.detailDataString = strDataString;

                                // String results use detailDataString only, and detailedDataValues
                                // is left unset.
                                extendedResultList.extendedResultData = new System.Collections.Generic.List<ExtDataItems>();
                                extendedResultList.extendedResultData.Add(extDataString);

                                break;

                            // ST_DATA_TYPE_INT16
                            case 2:
                                int DataWord16Size = 2;
                                byte arraySize16 = response[response_sbIndex];
                                short[] shorttRes = new short[arraySize16];
                                // Skips 2 bytes, the count byte plus one more, before the 16-bit
                                // values begin.
                                response_sbIndex += DataWord16Size;
                                // Copies count × 2 bytes; for example, 3 values copy 6 bytes into
                                // the short array.
                                Buffer.BlockCopy(response.Data, response_sbIndex - 8, shorttRes, 0, arraySize16 * DataWord16Size);
                                
                                // Little endian format in xml.
                                for (int cnt = 0; cnt < arraySize16; cnt++)
                                {
                                    // Each value's two bytes are swapped after the raw copy.
                                    shorttRes[cnt] = HelperFunctions.SwapByteOrder(shorttRes[cnt]);
                                }

                                ExtDataItems extData16 = new ExtDataItems();
                                extData16.detailDataString = string.Empty;

                                extData16.detailedDataValues = new System.Collections.Generic.List<Array>();

                                extData16.detailedDataValues.Add(shorttRes);  

                                extendedResultList.extendedResultData = new System.Collections.Generic.List<ExtDataItems>();
                                extendedResultList.extendedResultData.Add(extData16);

                                break;

                            // ST_DATA_TYPE_INT32
                            case 3:
                                int DataWord32Size = 4;
                                byte arraySize32 = response[response_sbIndex];
                                int[] wordRes = new int[arraySize32];   // 32bit
                                // Skips 4 bytes before the 32-bit values; 3 values copy 12 bytes.
                                response_sbIndex += DataWord32Size;

                                Buffer.BlockCopy(response.Data, response_sbIndex - 8, wordRes, 0, arraySize32 * DataWord32Size);

                                // Little endian format in xml.
                                for (int cnt = 0; cnt < arraySize32; cnt++)
                                {
                                    // Each 32-bit value gets its byte order swapped after the
                                    // copy.
                                    wordRes[cnt] = HelperFunctions.SwapByteOrder(wordRes[cnt]);
                                }

                                ExtDataItems extData32 = new ExtDataItems();
                                extData32.detailDataString = string.Empty;

                                extData32.detailedDataValues = new System.Collections.Generic.List<Array>();

                                extData32.detailedDataValues.Add(wordRes);  
                                
                                extendedResultList.extendedResultData = new System.Collections.Generic.List<ExtDataItems>();
                                extendedResultList.extendedResultData.Add(extData32);

                                break;

                            // ST_DATA_TYPE_STRUCT
                            case 4:
                                // Struct data holds its own nested subblocks. The count is read
                                // here, and 4 header bytes are skipped before the first nested
                                // subblock.
                                int sbCount = response[response_sbIndex];
                                response_sbIndex += 4;	// UXX, reserved, sbCount, reserved

                                // Index of the current ExtDataItems; -1 means none exists yet. A
                                // string item always starts a new item, and numeric arrays attach
                                // to the current one. Example: string, int16, int16 gives one
                                // named item with two arrays; int8, string, int32 gives item 0
                                // with the int8 array and item 1 with the string and the int32
                                // array.
                                int extendedResultDataIndex = -1;
                                for (; sbCount > 0; sbCount--)
                                {
                                    // Nested parsing indexes Data directly, converting from
                                    // indexer positions with the same -8 shift.
                                    int index1 = response_sbIndex - 8;
                                    // Length byte of the nested subblock, used at the end of each
                                    // pass to step to the next one.
                                    int actualSubblockLength = response.Data[index1 + 1];

                                    // ST_SBA_STRUCT_DATA
                                    if (response.Data[index1] == 8)
                                    {
                                        // Skips the id and length bytes so that index1 points at
                                        // the data type byte.
                                        index1 += 2;

                                        int DataType = response.Data[index1++];
                                        trace.TraceVerbose("Data type of ST_DATA_TYPE_STRUCT: " + DataType.ToString());
                                        Console.WriteLine("Data type of ST_DATA_TYPE_STRUCT: " + DataType.ToString());
                                        switch (DataType)
                                        {
                                            // ST_DATA_TYPE_UNKNOWN
                                            case 255:
                                                break;

                                            // ST_DATA_TYPE_INT8
                                            case 0:
                                                int DWSize = 1;
                                                // The count byte follows the data type, and the data
                                                // follows the count with no padding byte.
                                                byte arraySize = response.Data[index1];
                                                byte[] bytesRes8 = new byte[arraySize];
                                                index1++;

                                                Buffer.BlockCopy(response.Data, index1, bytesRes8, 0, arraySize * DWSize);

                                                // The first numeric value creates an unnamed item
                                                // and the list that holds it.
                                                if (extendedResultDataIndex == -1)
                                                {
                                                    extendedResultDataIndex++;
                                                    ExtDataItems extData = new ExtDataItems();
                                                    extData.detailDataString = string.Empty;
                                                    extData.detailedDataValues = new System.Collections.Generic.List<Array>();

                                                    extendedResultList.extendedResultData =
                                                        new System.Collections.Generic.List<ExtDataItems>();
                                                    extendedResultList.extendedResultData.Add(extData);
                                                }

                                                // Appended to whichever item is current, named or
                                                // unnamed.
                                                extendedResultList.extendedResultData[extendedResultDataIndex].detailedDataValues.Add(bytesRes8);
                                                break;

                                            // ST_DATA_TYPE_STRING
                                            case 1:
                                                int structStringCount = 1;
                                                byte structArraySizeString = response.Data[index1];
                                                // As in the top-level string case, the length byte
                                                // is one more than the number of bytes copied.
                                                byte[] structByteResString = new byte[structArraySizeString - 1]; // TestID subtracted, ST_DATA_TYPE_STRING_SB_NAME, first TestId
                                                index1++;
                                                Buffer.BlockCopy(response.Data, index1, structByteResString, 0, (structArraySizeString - 1) * structStringCount);
                                                string structDataString = System.Text.Encoding.ASCII.GetString(structByteResString);

                                                extendedResultDataIndex++;
                                                ExtDataItems extDataStruct = new ExtDataItems();
                                                extDataStruct.detailDataString = structDataString;
                                                extDataStruct.detailedDataValues = new System.Collections.Generic.List<Array>();

                                                // When a string is the first item, the result list
                                                // is created here before the add.
                                                if (extendedResultDataIndex == 0)
                                                {
                                                    extendedResultList.extendedResultData =
                                                        new System.Collections.Generic.List<ExtDataItems>();
                                                }
                                                extendedResultList.extendedResultData.Add(extDataStruct);

                                                break;

                                            // ST_DATA_TYPE_INT16
                                            case 2:
                                                int DWSize16 = 2;
                                                byte structArraySize16 = response.Data[index1];
                                                short[] bytesRes16 = new short[structArraySize16];
                                                index1++;

                                                // Copies count × 2 bytes; each value's byte order is
                                                // swapped below.
                                                Buffer.BlockCopy(response.Data, index1, bytesRes16, 0, structArraySize16 * DWSize16);

                                                // Little endian format in xml.
                                                for (int cnt = 0; cnt < structArraySize16; cnt++)
                                                {
                                                    bytesRes16[cnt] = HelperFunctions.SwapByteOrder(bytesRes16[cnt]);
                                                }

                                                // Creates the first unnamed item only when no item
                                                // exists yet.
                                                if (extendedResultDataIndex == -1)
                                                {
                                                    extendedResultDataIndex++;
                                                    ExtDataItems extData = new ExtDataItems();
                                                    extData.detailDataString = string.Empty;
                                                    extData.detailedDataValues = new System.Collections.Generic.List<Array>();

                                                    extendedResultList.extendedResultData =
                                                        new System.Collections.Generic.List<ExtDataItems>();
                                                    extendedResultList.extendedResultData.Add(extData);
                                                
                                                }

                                                extendedResultList.extendedResultData[extendedResultDataIndex].detailedDataValues.Add(bytesRes16);
                                                break;

                                            // ST_DATA_TYPE_INT32
                                            case 3:
                                                int DWSize32 = 4;
                                                byte arraySizeInt = response.Data[index1];
                                                int[] bytesRes = new int[arraySizeInt];   // 32bit
                                                index1++;

                                                // Copies count × 4 bytes starting right after the
                                                // count byte.
                                                Buffer.BlockCopy(response.Data, index1, bytesRes, 0, arraySizeInt * DWSize32);

                                                // Little endian format in xml.
                                                for (int cnt = 0; cnt < arraySizeInt; cnt++)
                                                {
                                                    bytesRes[cnt] = HelperFunctions.SwapByteOrder(bytesRes[cnt]);
                                                }

                                                // Creates the first item on demand, exactly as the
                                                // int8 and int16 cases do.
                                                if (extendedResultDataIndex == -1)
                                                {
                                                    extendedResultDataIndex++;
                                                    ExtDataItems extData = new ExtDataItems();
                                                    extData.detailDataString = string.Empty;
                                                    extData.detailedDataValues = new System.Collections.Generic.List<Array>();

                                                    extendedResultList.extendedResultData =
                                                        new System.Collections.Generic.List<ExtDataItems>();
                                                    extendedResultList.extendedResultData.Add(extData);
                                                
                                                }
                                                extendedResultList.extendedResultData[extendedResultDataIndex].detailedDataValues.Add(bytesRes);
                                                
                                                break;

                                            default:
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        throw new SimultaneousResourceHandlingException("ReadExtDetailedTestResults: Wrong SB Id in the response from device!");
                                    }
                                    // Advances by the nested subblock's own length byte, whatever
                                    // the data type case consumed.
                                    response_sbIndex = response_sbIndex + actualSubblockLength;
                                }
                                break;
                            default:
                                break;
                        }
                        // Returned after the one subblock has been decoded, whether or not a data
                        // type matched.
                        return extendedResultList;
                    }
                }
            }
            return extendedResultList;
        }

        public SelftestDescription ReadSelftestDescription(int stID) 
        {        
		// Device-state checks come first; ReadListedTestNames then repeats them.
		if (this.IsInitialized() == false)
            {
                throw new System.InvalidOperationException("Not initialized.");
            }
            if (this.IsReleased() == true)
            {
                throw new System.ObjectDisposedException(this.ToString());
            }

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);            

            Console.WriteLine("ReadSelftestDescription()");
            SelftestDescription st = new SelftestDescription();
            st.Id = stID;

            EnumSelfTestResultCode eResult;

            int[] stlist = new int[1];
            stlist[0] = stID;

            // Fetches the short name with a one-ID list request. If the reply holds no subblocks,
            // the GetValue(0) call below throws IndexOutOfRangeException.
            Array selftestArray = ReadListedTestNames(stlist, out eResult);
            st.Name = (String)selftestArray.GetValue(0);

            IsiMessage request = new IsiMessage();
            request.Resource = Nokia.RD.MessageAPI.Selftest.SelftestResource.ResourceId;          
            // Payload is the single ID byte, with no padding or length fields.
            request.MessageId = (byte)MessageIds.ST_SELFTEST_EXTENDED_NAMES_GET_REQ; //0xa2
            request += (byte)stID;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(request, true));

            Nokia.Fuse.Messages.IsiMessage response;
            try
            {
                // Second round trip, again waiting at most myTimeSpan.
                response = iChiMessaging.SendAndReceive(request, myTimeSpan);
            }
            catch (Exception ex)
            {
                string msg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone(),
                    ex.Message);

                trace.TraceError(msg);
                throw new TimeoutException(msg);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));

            // Authentication and unsupported replies throw, even though the short name was already
            // read.
            if (HelperFunctions.IsThisCommonMsg(response))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(response))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                        MethodBase.GetCurrentMethod().Name);
                    throw new ChiDeviceAuthenticationException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }

                trace.TraceError("This service {0} is not supported by the device!",
                        MethodBase.GetCurrentMethod().Name);

                throw new ChiDeviceException("Service: " + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }

            int sbIndex = 10;
            // Result code read from index 10.
            eResult = (EnumSelfTestResultCode)response[sbIndex];

            sbIndex = 11;
            // Subblock count at index 11; the first subblock begins at index 12.
            int subblocks = response[sbIndex++];

            for (int i = 0; i < subblocks; ++i)
            {
                int s = sbIndex;

                // Each subblock header is a two-byte id and a two-byte length, each combined by
                // MsLsToWord, followed by one reserved byte that is skipped.
                int sbId = HelperFunctions.MsLsToWord(response[s], response[s + 1]);
                s += 2;
                int len = HelperFunctions.MsLsToWord(response[s], response[s + 1]);
                s += 2;

                // Jump over reserved fields of a subblock.
                s++;

                trace.TraceVerbose("Sub Block ID: {0} under handling", sbId);
                switch (sbId)
                {
                    case (int)SubblockIds.ST_SB_SELFTEST_FRIENDLY_NAME:
                        {
                            // The friendly name has a one-byte length, and its bytes start right
                            // after it; BlockCopy uses the same -8 shift into Data.
                            int stringLength = response[s++];
                            byte[] stringBytes = new byte[stringLength];
                            Buffer.BlockCopy(response.Data, s - 8, stringBytes, 0, stringLength);

                            st.FriendlyName = Encoding.ASCII.GetString(stringBytes);

                            char[] nullChar = new char[1] { '\0' };
                            // Trim removes NUL characters only at the two ends of the name.
                            st.FriendlyName = st.FriendlyName.Trim(nullChar);  
                        }
                        break;

                    case (int)SubblockIds.ST_SB_SELFTEST_DEFINITION_DESCRIPTION:
                        {
                            // One more byte is skipped, then a two-byte length comes before the
                            // text.
                            s++;
                            int stringLength = HelperFunctions.MsLsToWord(response[s], response[s + 1]);
                            s += 2;
                            byte[] stringBytes = new byte[stringLength];
                            Buffer.BlockCopy(response.Data, s - 8, stringBytes, 0, stringLength);

                            st.Description = Encoding.ASCII.GetString(stringBytes);
                            // Every NUL is removed, including any inside the text.
                            st.Description = st.Description.Replace("\0", String.Empty);
                        }
                        break;

                    case (int)SubblockIds.ST_SB_SELFTEST_METHOD_DESCRIPTION:
                        {
                            // Same layout as the definition description: an extra skipped byte,
                            // then a two-byte length, then ASCII text.
                            s++;
                            int stringLength = HelperFunctions.MsLsToWord(response[s], response[s + 1]);
                            s += 2;
                            byte[] stringBytes = new byte[stringLength];
                            Buffer.BlockCopy(response.Data, s - 8, stringBytes, 0, stringLength);

                            st.MethodDescription = Encoding.ASCII.GetString(stringBytes);
                            st.MethodDescription = st.MethodDescription.Replace("\0", String.Empty);
                        }
                        break;

                    case (int)SubblockIds.ST_SB_SELFTEST_DETAILED_RESPONSE_DESCRIPTION:
                        {
                            // Same layout again, for the detailed data description.
                            s++;
                            int stringLength = HelperFunctions.MsLsToWord(response[s], response[s + 1]);
                            s += 2;

                            byte[] stringBytes = new byte[stringLength];
                            Buffer.BlockCopy(response.Data, s - 8, stringBytes, 0, stringLength);

                            st.DetailedDataDescription = Encoding.ASCII.GetString(stringBytes);
                            st.DetailedDataDescription =
                                st.DetailedDataDescription.Replace("\0", String.Empty);
                        }
                        break;

                    default:
                        // Unknown subblock ids are logged and skipped; the length from the header
                        // still moves parsing on to the next subblock.
                        trace.TraceError("{0}: Unknown sBId:{1}", System.Reflection.MethodBase.GetCurrentMethod().Name, sbId);
                        break;
                }

                // Steps by the header's length, so that length must cover the whole subblock,
                // header included.
                sbIndex += len;
            }       
         
            return st;
        }

        /// <summary>
        /// Fills a SelftestItem from its four arguments; used for the predefined list below.
        /// </summary>
        private SelftestItem SelftestInit(int id, String name, bool execute, String description)
        {
            SelftestItem testItem = new SelftestItem();
            testItem.Id = id;
            testItem.Name = name;
            testItem.Execute = execute;
            testItem.Description = description;

            return testItem;
        }

        /// <summary>
        /// Builds the list from the StSelftestId enum alone, with no device request and no state
        /// check. It makes one item per enum value, named by Enum.GetName, with Execute false and
        /// an empty description.
        /// </summary>
        public SelftestCollection ReadPreDefinedSelftestInfo()
        {
            SelftestCollection Selftests = new SelftestCollection();

            Array selftestvalues = Enum.GetValues(typeof(StSelftestId));

            for (int i = 0; i < selftestvalues.Length; i++)
            {
                Selftests.Add(SelftestInit((int)selftestvalues.GetValue(i), Enum.GetName(typeof(StSelftestId), selftestvalues.GetValue(i)), false, String.Empty));
            }
            
            return Selftests;
        }
    }
}
