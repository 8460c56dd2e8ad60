/*
 * Wraps one device connection in a shared, reference-counted object that sends sensor test and
 * calibration requests and decodes the replies. CreateInstance gives every caller with the same
 * connection id the same instance from a static dictionary and raises its count. Initialize then
 * creates and starts the messaging channel that all request methods use. Each request method
 * checks state, builds a fixed-layout request, sends it with the shared timeout, rejects replies
 * the helpers classify as common, and reads fields by byte offset from the reply data. Release
 * lowers the count, and only the last release closes tracing and the channel.
 */
using System;
using System.Collections.Generic;
using Nokia.Marvin.Utilities;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.RD.MessageAPI.SosTest;
using System.Reflection;
using System.Threading;

namespace Nokia.Braretix.Product.Sensors
{
    /// <summary>
    /// This class provides API to use Sensors Service.
    /// </summary>
    public class BraretixSensors : IBraretixSensors, IInitializable, IReleasable
    {
        /// <summary>
        /// Maps a connection id to the one BraretixSensors object shared by every CreateInstance
        /// caller with that id. The entry is added on the first CreateInstance for the id.
        /// ReleaseInstance removes it once its count drops to zero or below, so a later
        /// CreateInstance with the same id builds a fresh instance instead of reviving the released
        /// one.
        /// </summary>
        private static readonly Dictionary<string, BraretixSensors> BraretixSensorsInstances;
        /// <summary>
        /// Guards BraretixSensorsInstances and the reference counts of its entries; CreateInstance and
        /// ReleaseInstance both take it.
        /// </summary>
        private static readonly Object BraretixSensorsInstancesFlagLock;

        /// <summary>
        /// Runs once before the first use of the type, so the lock and the dictionary exist before
        /// any CreateInstance or ReleaseInstance call can reach them. Both are static, so one lock
        /// serialises the instance bookkeeping of every connection, not just one.
        /// </summary>
        static BraretixSensors()
        {
            BraretixSensorsInstancesFlagLock = new Object();
            BraretixSensorsInstances = new Dictionary<string, BraretixSensors>();
        }

        /// <summary>
        /// The connection given to the constructor. It never changes afterwards, and
        /// InitializeMessaging passes it to BraretixIsiMessaging.CreateInstance when no messaging
        /// object is supplied.
        /// </summary>
        private readonly IBraretixConnection BraretixConn = null;
        /// <summary>
        /// Channel used by the SendAndReceive call of every request method. It is null until
        /// InitializeMessaging runs and is set back to null by the final Release(true). It belongs
        /// to the instance, so all clients sharing one connection id send through the same channel.
        /// </summary>
        private IBraretixIsiMessaging iBraretixMessaging = null;
        /// <summary>
        /// Becomes true only when the last reference is released through Release(true). From then
        /// on, Initialize throws ObjectDisposedException and both Release overloads return at once.
        /// </summary>
        private bool released;
        /// <summary>
        /// Set by Initialize after messaging is ready and cleared by the final release. Because the
        /// object is shared, the first client's Initialize marks it ready for all clients, and
        /// later Initialize calls return without doing anything.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// This is the key under which this instance sits in BraretixSensorsInstances; Release uses it
        /// to find and decrement the shared entry.
        /// </summary>
        private string connectionId;
        /// <summary>
        /// Trace source named after this class's namespace. The final Release(true) closes it and
        /// sets it to null, which is why Release(bool) checks it for null before writing.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Gets BraretixConnection.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            get { return BraretixConn; }
        }

        /// <summary>
        /// Default timeout for messaging is 5 seconds
        /// </summary>
        private long myTimeout = 5 * TimeSpan.TicksPerSecond;

        /// <summary>
        /// Timeout of 5 seconds as timespan
        /// </summary>
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);

        /// <summary>
        /// Protected constructor used by CreateInstance.
        /// </summary>
        /// <param name="BraretixConnection">Instance of IBraretixConnection.</param>
        protected BraretixSensors(IBraretixConnection BraretixConnection)
        {
            // Rejects a null connection first, because reading its id on the next line would
            // dereference it.
            if (BraretixConnection == null) throw new ArgumentNullException("BraretixConnection");

            // Keeps the id so that Release can later find this instance's entry in the shared
            // dictionary. It is the same key that CreateInstance uses to store the instance.
            connectionId = BraretixConnection.GetConnectionId();
            BraretixConn = BraretixConnection;
            // Reflection yields the constructor's own method info. Its declaring type's namespace
            // names the trace source, so every instance traces under one source name regardless of
            // its connection.
            MethodBase methodBase = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(methodBase.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", methodBase.Name);
            // Records the executing assembly's name and version in the verbose trace each time an
            // instance is built for a new connection id.
            trace.TraceVerbose("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name,
                               Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // ReferenceCount is still zero here, because CreateInstance increments it only after
            // the constructor returns. The logged value adds one to report the count the instance
            // is about to have, so the first instance for an id logs 1.
            trace.TraceVerbose("{0} called, instance count:{1}",
                               MethodBase.GetCurrentMethod().Name, ReferenceCount + 1);
        }

        /// <summary>
        /// Only changed while BraretixSensorsInstancesFlagLock is held, in CreateInstance and
        /// ReleaseInstance.
        /// </summary>
        private int referenceCount;
        /// <summary>
        /// Reference count reflects the number of client applications using an instance of BraretixSensors class.
        /// </summary>
        private int ReferenceCount
        {
            get { return referenceCount; }
            // A plain read and write with no locking of its own. Callers must hold
            // BraretixSensorsInstancesFlagLock, as CreateInstance and ReleaseInstance do, or
            // concurrent increments and decrements could be lost.
            set { referenceCount = value; }
        }

        /// <summary>
        /// Creates an instance of the IBraretixSensors.
        /// </summary>
        /// <param name="BraretixConnection">Instance of IBraretixConnection.</param>
        /// <returns>Instance of IBraretixSensors.</returns>
        public static IBraretixSensors CreateInstance(IBraretixConnection BraretixConnection)
        {
            // Checks the argument before taking the lock, so a null connection never holds the
            // lock and never reaches the dictionary.
            if (BraretixConnection == null) throw new ArgumentNullException("BraretixConnection");
            // Waits up to 5000 ms for the shared lock. If another thread still holds it after
            // that, the call fails with SimultaneousResourceHandlingException instead of blocking,
            // and nothing is created or counted.
            if (!Monitor.TryEnter(BraretixSensorsInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            // The try block starts only after the lock is held, so the finally exits exactly the
            // monitor this call entered. That holds even when the constructor below throws.
            try
            {
                // The first caller for a connection id builds the instance, and later callers with
                // the same id reuse it. Example: two calls with id "A" give one object whose count
                // goes to 1 and then 2, and both callers receive the same reference.
                if (!BraretixSensorsInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                    BraretixSensorsInstances[BraretixConnection.GetConnectionId()] = new BraretixSensors(BraretixConnection);
                // Counts one more client for the entry, whether it was just built or reused. Every
                // successful CreateInstance needs one matching Release before the last release can
                // tear the instance down.
                BraretixSensorsInstances[BraretixConnection.GetConnectionId()].ReferenceCount += 1;
                return BraretixSensorsInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                Monitor.Exit(BraretixSensorsInstancesFlagLock);
            }
        }

        /// <summary>
        /// Initializes the instance of IBraretixSensorsMessaging class.
        /// </summary>
        /// <param name="braretixMessaging">Instance of IBraretixSensorsMessaging.
        /// If null, BraretixSensorsMessaging.CreateInstance method is called.</param>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            // Only the first call does any work. Once a channel is set, later calls keep it and
            // ignore the argument, so repeated Initialize calls leave the existing channel in
            // place.
            if (iBraretixMessaging == null)
            {
                if (braretixMessaging != null)
                {
                    // A supplied messaging object is used as given. This branch does not call
                    // Initialize on it, so the caller must have prepared it beforehand.
                    iBraretixMessaging = braretixMessaging;
                }
                else
                {
                    // With no object supplied, the factory builds a channel from the stored
                    // connection. If the factory returns null, the check below throws
                    // WrongConnectionTypeException and the field stays null.
                    iBraretixMessaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    if (iBraretixMessaging == null)
                    {
                        Console.WriteLine("BraretixSensors exception!");
                        throw new WrongConnectionTypeException();
                    }
                    // Starts the channel built by the factory before any request method can send
                    // through it.
                    iBraretixMessaging.Initialize();
                }
            }
        }

         /// <summary>
        /// Initializes the object, sets up resources etc. Should be called only once during
        /// lifetime to initialize the object before other method call against it.  
        /// (Initialize and Release should be thread protected so that they don't need to be
        /// called simultaneously.)
        /// </summary>
        public void Initialize()
        {
            // A fully released instance cannot be revived, and it has already left the shared
            // dictionary, so a client needs a new CreateInstance call instead.
            if (released) throw new ObjectDisposedException(ToString());
            // Initialization happens once per shared instance. The second client of the same
            // connection returns here without touching the channel.
            if (initialized) return;
            // Passing null makes InitializeMessaging create the channel from the stored
            // connection, unless a channel is already set.
            InitializeMessaging(null);
            // Set only after messaging succeeded. If InitializeMessaging throws, the object stays
            // uninitialised and every request method keeps refusing to run.
            initialized = true;
        }

        /// <summary>
        /// Check whether the object has been released
        /// </summary>
        /// <returns>
        /// True indicates the object has been released. False indicates the object 
        /// hasn't been released.
        /// </returns>
        internal virtual bool IsReleased()
        {
            // Virtual, so a derived class can replace the released state that Release and all
            // request methods consult.
            return released;
        }

        /// <summary>
        /// Check whether the object has been initialized
        /// </summary>
        /// <returns>
        /// True indicates the object has been initialized. False indicates the object 
        /// hasn't been initialized.
        /// </returns>
        internal virtual bool IsInitialized()
        {
            // Virtual like IsReleased. Release() and every request method test this before doing
            // any work.
            return initialized;
        }

        /// <summary>
        /// Releases resources occupied by the object, resources could be memories, 
        /// handles of event and critical sections, handlers of thread and file, flags, etc. 
        /// Should be called only once during lifetime of the object after other method 
        /// calls. (Initialize and Release should be thread protected so that they 
        /// don't need to be called simultaneously.)
        /// </summary>
        /// <param name="releasing">Distinguish if this method is called by user or called 
        /// inside the GC</param>
        protected virtual void Release(bool releasing)
        {
            // A release call after the final one returns here without touching the count or the
            // dictionary.
            if (IsReleased()) return;
            // Drops this client's reference under the shared lock and gets back the count that
            // remains for this instance.
            int remaining = ReleaseInstance(connectionId);
            // The null check is needed because the final release sets trace to null.
            if (trace != null)
                trace.TraceVerbose("{0} called, instance count:{1}",
                               MethodBase.GetCurrentMethod().Name, remaining);
            // Other clients still hold the shared instance, so its channel and trace stay open and
            // only the last release continues. Example: with a count of 2, the first Release
            // leaves 1 and returns here, and the second reaches 0 and goes on.
            if (remaining > 0) return;

            // Teardown runs only on the path where releasing is true. With false, the count has
            // already dropped and nothing else is done here.
            if (releasing)
            {
                // Release all resources that deriving from IDisposable
                trace.Close();
                trace = null;
                // The flags are set before the channel is released. The instance therefore already
                // reads as released and uninitialised even if releasing the channel throws.
                released = true;
                initialized = false;
                connectionId = String.Empty;
                //Release message instance
                iBraretixMessaging.Release();
                // Clearing the reference after the channel's own Release means InitializeMessaging
                // would build a new channel if it ever ran again on this object.
                iBraretixMessaging = null;
            }
        }

        /// <summary>
        /// This methods decreses number of references to BraretixSensors instance.
        /// </summary>
        /// <param name="connectionId">connectionId</param>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // Uses the same 5000 ms wait as CreateInstance. If the lock is not free in time,
            // SimultaneousResourceHandlingException is thrown before any count changes.
            if (!Monitor.TryEnter(BraretixSensorsInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            try
            {
                // An id with no entry in the dictionary changes nothing, and the method then just
                // reports this instance's current count.
                if (BraretixSensorsInstances.ContainsKey(connectionId))
                {
                    BraretixSensors braretixSensors = BraretixSensorsInstances[connectionId];
                    // Decrements the dictionary's instance, which for a normal release is this
                    // same object, because each instance is stored under the id it was built with.
                    braretixSensors.ReferenceCount -= 1;
                    // The entry is removed at zero so that a later CreateInstance for this id
                    // builds a new object. The less-than part of the test also covers counts that
                    // are already at or below zero.
                    if (braretixSensors.ReferenceCount <= 0)
                    {
                        BraretixSensorsInstances.Remove(connectionId);
                    }
                }
                // Reads this instance's count while the lock is still held, so the value matches
                // the decrement just made. Example: a count of 1 becomes 0, the entry is removed,
                // and 0 is returned, which tells Release(bool) to tear down.
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixSensorsInstancesFlagLock);
            }
        }

        /// <summary>
        /// Releases resources occupied by the object, resources could be memories, 
        /// handles of event and critical sections, handlers of thread and file, resource objects etc.
        /// Should be called only once during lifetime of the object after other method 
        /// calls. (Release should be thread protected so that it doesn't need to be
        /// called simultaneously.)
        /// </summary>
        public void Release()
        {
            // Calling Release on an already released instance does nothing.
            if (IsReleased()) return;
            // Release requires a prior Initialize. A client that only called CreateInstance gets
            // InvalidOperationException here, and its reference stays counted.
            if (!IsInitialized()) throw new InvalidOperationException("Not initialized.");
            // Traces before calling Release(true), because the final release sets trace to null.
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
            Release(true);
            // Tells the runtime not to run a finalizer for this object once the user has released
            // it.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets or sets a value indicating the connect device timeout.
        /// </summary>
        /// <obsolete>
        /// This method is obsolete, use ResponseTimeout property instead which is TimeSpan.
        /// </obsolete>
        public long ConfigureTimeout
        {
            // Reports the timeout that the request methods use, in whole milliseconds. Example:
            // the default 50,000,000 ticks divided by 10,000 ticks per millisecond gives 5000.
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Integer division of ticks back to milliseconds; any sub-millisecond part is
                // dropped.
                return myTimeout / TimeSpan.TicksPerMillisecond;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected along with negative values, because the test requires the value
                // to be strictly greater than zero.
                if (0 < value)
                {
                    // Converts milliseconds to ticks and rebuilds the TimeSpan from them, so both
                    // timeout fields stay equal. Example: 2000 ms times 10,000 gives 20,000,000
                    // ticks, which is a 2 second TimeSpan.
                    myTimeout = value * TimeSpan.TicksPerMillisecond;
                    myTimeSpan = new TimeSpan(myTimeout);
                    trace.TraceVerbose("Device Control Timeout: " + myTimeSpan);
                    Console.WriteLine("Sensors timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Sensors: Configure timeout does not allow negative value : " + value);
                    // A rejected value leaves both timeout fields unchanged.
                    throw new System.IO.InvalidDataException("Sensors: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }
        
        /// <summary>
        /// Get and set response time out of request. Min value is zero.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            // Returns the timeout used by every SendAndReceive call of this instance. Because the
            // instance is shared per connection id, a change made by one client applies to all
            // clients of that connection.
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                Console.WriteLine("Sensors timeout read: " + myTimeSpan);
                return myTimeSpan;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                // Only strictly positive spans are accepted. TimeSpan.Zero and negative spans
                // throw InvalidDataException and keep the old timeout.
                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    // Keeps the tick field in step, so ConfigureTimeout reports the new value
                    // truncated to whole milliseconds. Example: a span of 1.5 ms reads back as 1.
                    myTimeout = value.Ticks;
                    Console.WriteLine("Sensors timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Sensors: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new System.IO.InvalidDataException("Sensors: ResponseTimeout does not allow negative ResponseTimeout.");
                } 
            }
        }

        /// <summary>
        /// This method is internal calibration method, resetting calibration params of gyro sensor to default.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns status of method call as int.</returns>
        public int GyroscopeCalibrationReset()
        {
            // Every request method below follows the same steps in this order: the initialised
            // check, the released check, building the request, sending it with myTimeSpan,
            // rejecting common replies, then reading IsiData by offset.
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status;

            // Initialised is checked before released. Because the final release also clears
            // initialized, a released instance fails here and gets InvalidOperationException
            // rather than ObjectDisposedException.
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 4 (sensor) - 1 (command) - 0 (amount)
            Message = new IsiMessage();
            // Each request goes to the SosTest resource with message id 0x20. The six bytes that
            // follow are the sensor, the command, three zero bytes and the subblock amount; the
            // amount is zero here, so no subblock follows.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x04;
            Message += 0x01;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            // Traces the outgoing request before sending, so the trace shows it even when the send
            // then fails.
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                // Blocks for a reply for up to myTimeSpan, which is 5 seconds unless changed
                // through ResponseTimeout or ConfigureTimeout.
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                // Any exception from the channel, not only a timeout, becomes a TimeoutException.
                // Only its Message text is carried over; the original exception object is not
                // attached.
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ",
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                // A reply that the helper classifies as common is never parsed as data. The
                // authentication variant raises BraretixDeviceAuthenticationException, and any
                // other common reply raises BraretixDeviceException.
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + 
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse
            idx = 0;
            // This command's reply is read only for its status byte at offset 0, so the result
            // ranges from 0 to 255. The reply's message id is not checked here.
            Status = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            // Also writes the status to standard output, so it appears on the console even when
            // verbose tracing is off.
            Console.WriteLine("Response status: " + Status);

            return Status;
        }

        /// <summary>
        /// This method is internal calibration method, executing single-point gyro calibration.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns calibration data item and status of method.</returns>
        public GyroscopeCalibrationDataItem GyroscopeCalibrationSinglePoint()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            GyroscopeCalibrationDataItem GyroscopeCalibrationSinglePoint;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 4 (sensor) - 4 (command) - 0 (amount)
            Message = new IsiMessage();
            // Same header layout as the reset request, with command byte 4 instead of 1 and no
            // subblocks. GyroscopeCalibrationComplete sends exactly these bytes too and differs
            // only in how much of the reply it reads.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x04;
            Message += 0x04;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            // The reply starts with the status at offset 0 and the subblock count at offset 1.
            // Padding follows, so the first data word starts at offset 4.
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse gyroscopeCalibrationSinglePoint
            GyroscopeCalibrationSinglePoint = new GyroscopeCalibrationDataItem();
            GyroscopeCalibrationSinglePoint.CalibrationStatus = Status;
            // The data point object is created even when no subblock came back, so callers always
            // get a non-null GyroscopeCalibrationDataPoint. Its fields then keep the defaults of
            // GyroscopeCalibrationData.
            GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint = new GyroscopeCalibrationData();
            
            // Any positive count is accepted, but only the first subblock is read.
            // GyroscopeCalibrationComplete walks all of them.
            if (AmountOfSubblocks > 0)
            {
                // Padding
                idx++;
                // The three increments move idx from 1 to 4, skipping the padding between the
                // count byte and the first value.
                idx++;
                idx++;

                // Data
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.XOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx+1]);
                // Each two-byte value is read from idx and idx+1, after which idx advances by two.
                // X offset is at 4-5, Y at 6-7, Z at 8-9, the three deviations at 10-15 and the
                // temperature at 16-17.
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.YOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.ZOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.XOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.YOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.ZOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.Temperature = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.XTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                // The three temperature coefficients follow at offsets 18-23, and the temperature
                // delta at 24-25.
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.YTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.ZTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.TemperatureDelta = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                // The sample count is the only four-byte field, at offsets 26 to 29. A reply that
                // reports a subblock must therefore hold at least 30 data bytes, or the indexing
                // fails.
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.SampleCount = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
            }

            return GyroscopeCalibrationSinglePoint;
        }

        /// <summary>
        /// This method is internal calibration method, executing partial gyro calibration.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns calibration data item and status of method.</returns>
        public GyroscopeCalibrationDataItem GyroscopeCalibrationPartial()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            GyroscopeCalibrationDataItem GyroscopeCalibrationSinglePoint;

            // Same guard pair as every request method: uninitialised objects throw
            // InvalidOperationException before the released check is reached.
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 4 (sensor) - 2 (command) - 0 (amount)
            Message = new IsiMessage();
            // Command byte 2 selects the partial calibration named in the header comment. The rest
            // of the request matches the other requests that carry no subblock.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x04;
            Message += 0x02;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                // As in the other methods, a channel failure of any kind is rethrown as a
                // TimeoutException with the method name and the original message text.
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse gyroscopeCalibrationPartial
            GyroscopeCalibrationSinglePoint = new GyroscopeCalibrationDataItem();
            GyroscopeCalibrationSinglePoint.CalibrationStatus = Status;
            GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint = new GyroscopeCalibrationData();

            // Unlike GyroscopeCalibrationSinglePoint, data is read only when exactly one subblock
            // is reported. A count of 0 or 2 returns the status with an empty data point.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                // Same layout as the single-point reply: data begins at offset 4 after three
                // padding bytes, and the sixteen-bit fields run in the same order.
                idx++;
                idx++;

                // Data
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.XOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.YOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.ZOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.XOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.YOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.ZOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.Temperature = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.XTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.YTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.ZTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.TemperatureDelta = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                // The sample count closes the block at offsets 26 to 29, as in the single-point
                // reply.
                GyroscopeCalibrationSinglePoint.GyroscopeCalibrationDataPoint.SampleCount = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
            }

            // CalibrationStatus is always set from offset 0, whichever branch ran, so the caller
            // can check it before reading the data point.
            return GyroscopeCalibrationSinglePoint;
        }

        /// <summary>
        /// This method is internal calibration method, starting gyro calibration in the background.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns status of method call as int.</returns>
        public int GyroscopeCalibrationBackroundStart()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 4 (sensor) - 3 (command) - 0 (amount)
            Message = new IsiMessage();
            // Command 3, per the header comment. Like the reset reply, this reply is read only for
            // its status byte.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x04;
            Message += 0x03;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                // The method returns as soon as this reply arrives, reporting only the start
                // status the device sends back.
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse
            idx = 0;
            // The status at offset 0 is returned unchanged, and no subblock count is read.
            Status = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            return Status;
        }

        /// <summary>
        /// This method is internal calibration method, returns the complete Gyroscope 
        /// calibration data with multiple results.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns list of calibration data and status of method.</returns>
        public GyroscopeCalibrationDataList GyroscopeCalibrationComplete()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            GyroscopeCalibrationDataList GyroscopeCalibrationComplete;
            // Holds the result of one subblock at a time while the loop fills it, before it is
            // added to the list.
            GyroscopeCalibrationData GyroscopeCalibrationSingleResult;
            
            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 4 (sensor) - 4 (command) - 0 (amount)
            Message = new IsiMessage();
            // Identical request bytes to GyroscopeCalibrationSinglePoint, sensor 4 and command 4,
            // so the device answers both the same way and only the parsing differs.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x04;
            Message += 0x04;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            // The status and count are read before the loop, and the loop uses the count byte
            // directly as its bound.
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse GyroscopeCalibrationComplete
            GyroscopeCalibrationComplete = new GyroscopeCalibrationDataList();
            GyroscopeCalibrationComplete.CalibrationStatus = Status;
            // The list is created before the loop, so a reply with zero subblocks still returns a
            // non-null, empty list with the status set.
            GyroscopeCalibrationComplete.GyroscopeCalibrationDataPoints = new List<GyroscopeCalibrationData>();

            // The count byte limits the loop to 0-255 blocks. Each pass reads one 28-byte stride:
            // three padding increments, eleven two-byte values, a four-byte sample count, then
            // three more increments.
            for (int i = 0; i < AmountOfSubblocks; i++)
            {
                GyroscopeCalibrationSingleResult = new GyroscopeCalibrationData();
                
                // Padding
                idx++;
                // Starting from idx 1 on the first pass, or from the last sample-count byte on
                // later passes, three increments reach the block's first value. That gives offset
                // 4 for block 0, 32 for block 1 and 60 for block 2.
                idx++;
                idx++;
                // Data
                GyroscopeCalibrationSingleResult.XOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.YOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.ZOffsetSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.XOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.YOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.ZOffsetSampleStDev = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.Temperature = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.XTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.YTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.ZTempCoeffisient = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                GyroscopeCalibrationSingleResult.TemperatureDelta = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                // The sample count sits at offsets 26-29 for block 0 and at 54-57 for block 1.
                GyroscopeCalibrationSingleResult.SampleCount = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                // These increments leave idx on the final sample-count byte, 29 for block 0, so
                // the next pass's padding step lands on 32.
                idx++;
                idx++;
                idx++;

                // Blocks are appended in reply order, so list index i matches subblock i.
                GyroscopeCalibrationComplete.GyroscopeCalibrationDataPoints.Add(GyroscopeCalibrationSingleResult);
            }

            return GyroscopeCalibrationComplete;
        }

        /// <summary>
        /// This method is internal calibration method, executing Lamp calibration.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="targetLux">Target lux value of the lamp as int.</param>
        /// <returns>Returns als calibration result and status of method.</returns>
        public AlsIrradianceCalibrationResult AlsIrradianceCalibration(uint targetLux)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            AlsIrradianceCalibrationResult AlsIrradianceCalibration;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 1 (sensor) - 4 (command) - 1 (amount) - 48 (blockId) - 8 (payload length) - 4 (data) 
            Message = new IsiMessage();
            // This request carries one subblock: sensor 1, command 4, three zero bytes and amount
            // 1. Then come block id 0x30, length 8, two zero bytes and the four bytes of
            // targetLux.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x01;
            Message += 0x04;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x01;
            Message += 0x30;
            // The length byte covers the whole subblock: the id, the length byte, two zero bytes
            // and four data bytes make 8.
            Message += 0x08;
            Message += 0x00;
            Message += 0x00;
            // The target is split into four bytes appended in the order HiByteOfDWord,
            // HMidByteOfDWord, LMidByteOfDWord, LoByteOfDWord. Reply fields are read back through
            // fourBytesToUInt32 with their bytes in ascending offset order.
            Message += HelperFunctions.HiByteOfDWord(targetLux);
            Message += HelperFunctions.HMidByteOfDWord(targetLux);
            Message += HelperFunctions.LMidByteOfDWord(targetLux);
            Message += HelperFunctions.LoByteOfDWord(targetLux);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse AlsIrradianceCalibration
            AlsIrradianceCalibration = new AlsIrradianceCalibrationResult();
            // With a count other than 1, only CalibrationStatus is set, and the numeric fields
            // keep their defaults.
            AlsIrradianceCalibration.CalibrationStatus = Status;

            // The four-byte reply fields start later than the gyro fields. After the status and
            // the count, idx moves from 1 to 6, and the four values sit at 6-9, 10-13, 14-17 and
            // 18-21.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                // Five increments here, not the three used for gyro replies, because these 32-bit
                // fields are read starting at offset 6.
                idx++;
                // Data
                AlsIrradianceCalibration.CalibrationCoefficientMaster = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                AlsIrradianceCalibration.RawVisibleLight = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                AlsIrradianceCalibration.RawValueIr = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                // AlsValueAfterCalibration is the last field, read from offsets 18-21.
                AlsIrradianceCalibration.AlsValueAfterCalibration = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }

            return AlsIrradianceCalibration;
        }

        /// <summary>
        /// This method is internal calibration method, executing proximity Crosstalk calibration.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="targetValue">Target value as int</param>
        /// <returns>Returns proximity crosstalk calibration result and status of method.</returns>
        public ProximityCrosstalkCalibrationResult ProximityCrosstalkCalibration(uint targetValue)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            ProximityCrosstalkCalibrationResult ProximityCrosstalkCalibration;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 2 (sensor) - 4 (command) - 1 (amount) - 55 (blockId) - 8 (payload length) - 4 (data) 
            Message = new IsiMessage();
            // Sensor byte 2 with command 4 and one subblock whose id is 0x37. The layout otherwise
            // matches the ALS calibration request, with targetValue as the four data bytes.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x02;
            Message += 0x04;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x01;
            Message += 0x37;
            Message += 0x08;
            Message += 0x00;
            Message += 0x00;
            Message += HelperFunctions.HiByteOfDWord(targetValue);
            Message += HelperFunctions.HMidByteOfDWord(targetValue);
            Message += HelperFunctions.LMidByteOfDWord(targetValue);
            Message += HelperFunctions.LoByteOfDWord(targetValue);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse ProximityCrosstalkCalibration
            ProximityCrosstalkCalibration = new ProximityCrosstalkCalibrationResult();
            ProximityCrosstalkCalibration.CalibrationStatus = Status;

            // Three 32-bit fields are read when exactly one subblock came back: NearToFar at 6-9,
            // FarToNear at 10-13 and Crosstalk at 14-17.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                ProximityCrosstalkCalibration.NearToFar = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                ProximityCrosstalkCalibration.FarToNear = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                ProximityCrosstalkCalibration.Crosstalk = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }

            // With no single subblock, only CalibrationStatus carries information, and the three
            // values keep their defaults.
            return ProximityCrosstalkCalibration;
        }

        /// <summary>
        /// This method is internal calibration method, executing proximity Offset calibration.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="targetValue">Target value as int.</param>
        /// <returns>Returns proximity offset calibration result and status of method.</returns>
        public ProximityOffsetCalibrationResult ProximityOffsetCalibration(uint targetValue)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            ProximityOffsetCalibrationResult ProximityOffsetCalibration;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 2 (sensor) - 4 (command) - 1 (amount) - 57 (blockId) - 8 (payload length) - 4 (data) 
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x02;
            Message += 0x04;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x01;
            // Block id 0x39 tells this request apart from the crosstalk request, which sends the
            // same sensor and command bytes with id 0x37.
            Message += 0x39;
            Message += 0x08;
            Message += 0x00;
            Message += 0x00;
            Message += HelperFunctions.HiByteOfDWord(targetValue);
            Message += HelperFunctions.HMidByteOfDWord(targetValue);
            Message += HelperFunctions.LMidByteOfDWord(targetValue);
            Message += HelperFunctions.LoByteOfDWord(targetValue);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse ProximityOffsetCalibration
            ProximityOffsetCalibration = new ProximityOffsetCalibrationResult();
            ProximityOffsetCalibration.CalibrationStatus = Status;

            // Two fields are read for this calibration: Crosstalk at offsets 6-9 and OffsetFactor
            // at 10-13.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                ProximityOffsetCalibration.Crosstalk = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                ProximityOffsetCalibration.OffsetFactor = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }

            return ProximityOffsetCalibration;
        }

        /// <summary>
        /// This method is internal calibration method, executing proximity reflector calibration.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="reflectorType">Reflector type.</param>
        /// <param name="targetValue">Target value as int.</param>
        /// <param name="distance">Distance as int.</param>
        /// <param name="reflectivity">Reflectivity as int.</param>
        /// <returns>Returns proximity reflector calibration result and status of method.</returns>
        public ProximityReflectorCalibrationResult ProximityReflectorCalibration(
            ProximityReflectorType reflectorType, uint targetValue, int distance, int reflectivity)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            ProximityReflectorCalibrationResult ProximityReflectorCalibration;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 2 (sensor) - 4 (command) - 1 (amount) - 56 (blockId) - 12 (payload length) - 1 (relfector type) - 3 (padding) 
            /// - 4 (target value) - 2 (distance) - 1 (reflectivity) - 1 (padding)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x02;
            Message += 0x04;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x01;
            Message += 0x38;
            // Length 12 counts the id, the length byte, the zero byte, the reflector type, four
            // target bytes, two distance bytes, the reflectivity byte and the trailing zero:
            // 1+1+1+1+4+2+1+1.
            Message += 0x0C;
            Message += 0x00;
            // The enum value is cast to one byte, so only its low eight bits are sent.
            Message += (byte)reflectorType;
            Message += HelperFunctions.HiByteOfDWord(targetValue);
            Message += HelperFunctions.HMidByteOfDWord(targetValue);
            Message += HelperFunctions.LMidByteOfDWord(targetValue);
            Message += HelperFunctions.LoByteOfDWord(targetValue);
            // distance is cast to UInt16 before being split into two bytes. In an unchecked
            // context, 70000 becomes 4464 and -1 becomes 65535.
            Message += HelperFunctions.MsOfWord((UInt16)distance);
            Message += HelperFunctions.LsOfWord((UInt16)distance);
            // reflectivity is sent as a single byte; in an unchecked context, 300 would arrive as
            // 44.
            Message += (byte)reflectivity;
            // The trailing zero byte completes the 12 bytes announced by the length field.
            Message += (byte)0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse ProximityReflectorCalibration
            ProximityReflectorCalibration = new ProximityReflectorCalibrationResult();
            ProximityReflectorCalibration.CalibrationStatus = Status;

            // Only NearToFar at 6-9 and FarToNear at 10-13 come back for this calibration.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                ProximityReflectorCalibration.NearToFar = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                ProximityReflectorCalibration.FarToNear = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }

            return ProximityReflectorCalibration;
        }

        /// <summary>
        /// This method is internal calibration method, executing barometer calibration.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="ReferencePressure">Reference pressure value as int.</param>
        /// <param name="ReferenceTemperature">Reference temperature value as int.</param>
        /// <returns>Returns barometer calibration result and status of method.</returns>
        public BarometerCalibrationResult BarometerCalibration(uint ReferencePressure, uint ReferenceTemperature)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            BarometerCalibrationResult iBarometerCalibrationResult;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 6 (sensor) - 4 (command) - 1 (amount) - 63 (blockId) - 16 (payload length) - 4+4 (data)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x06;
            Message += 0x04;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x01;
            // Block id 0x3F with length 16: four header bytes, the pressure, the temperature and
            // four zero bytes at the end.
            Message += 0x3F;
            Message += 0x10;
            Message += 0x00;
            Message += 0x00;
            // Reference Pressure
            Message += HelperFunctions.HiByteOfDWord(ReferencePressure);
            Message += HelperFunctions.HMidByteOfDWord(ReferencePressure);
            Message += HelperFunctions.LMidByteOfDWord(ReferencePressure);
            Message += HelperFunctions.LoByteOfDWord(ReferencePressure);
            // Reference Temperature
            Message += HelperFunctions.HiByteOfDWord(ReferenceTemperature);
            Message += HelperFunctions.HMidByteOfDWord(ReferenceTemperature);
            Message += HelperFunctions.LMidByteOfDWord(ReferenceTemperature);
            Message += HelperFunctions.LoByteOfDWord(ReferenceTemperature);
            // Padding
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse BarometerCalibration
            iBarometerCalibrationResult = new BarometerCalibrationResult();
            iBarometerCalibrationResult.CalibrationStatus = Status;

            // Same offsets as BarometerValueRead: raw pressure at 6-9, temperature at 10-13 and
            // compensated pressure at 14-17.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                iBarometerCalibrationResult.RawPessure = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                iBarometerCalibrationResult.Temperature = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                iBarometerCalibrationResult.CompensatedPressure = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }

            return iBarometerCalibrationResult;
        }

        /// <summary>
        /// This method is internal calibration method, reading all values from the magnetometer.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns magnetometer value and status of method.</returns>
        public MagnetometerValue MagnetometerValueRead()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            MagnetometerValue aMagnetometerValue;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 5 (sensor) - 5 (command) - 0 (amount)
            Message = new IsiMessage();
            // Sensor 5 with command 5 and no subblock. Command 5 is also sent by each of the other
            // ValueRead methods, each with its own sensor byte.
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x05;
            Message += 0x05;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse MagnetometerValue
            aMagnetometerValue = new MagnetometerValue();
            aMagnetometerValue.ValueReadStatus = Status;

            // Mixed widths in this reply: three 32-bit raw components at 6-9, 10-13 and 14-17,
            // then four 16-bit values at 18-19, 20-21, 22-23 and 24-25.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                aMagnetometerValue.RawComponentX = HelperFunctions.fourBytesToInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                // The raw components use fourBytesToInt32, not the unsigned variant that the
                // barometer and ALS readers use.
                aMagnetometerValue.RawComponentY = HelperFunctions.fourBytesToInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                aMagnetometerValue.RawComponentZ = HelperFunctions.fourBytesToInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                // From here on, idx advances by two per value, matching the 16-bit calibrated
                // fields and the error margin.
                aMagnetometerValue.CalibratedX = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                aMagnetometerValue.CalibratedY = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                aMagnetometerValue.CalibratedZ = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                aMagnetometerValue.ErrorMargin = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
            }

            return aMagnetometerValue;
        }

        /// <summary>
        /// Reading all values from the barometer.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns barometer value and status of method.</returns>
        public BarometerValue BarometerValueRead()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            BarometerValue iBarometerValue;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 6 (sensor) - 5 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            // Sensor byte 6 matches the BarometerCalibration request, and command 5 reads current
            // values instead of calibrating.
            Message += 0x06;
            Message += 0x05;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse BarometerValue
            iBarometerValue = new BarometerValue();
            iBarometerValue.ValueReadStatus = Status;

            // Only a count of exactly 1 fills the three fields; any other count returns just
            // ValueReadStatus.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                iBarometerValue.RawPessure = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                iBarometerValue.Temperature = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                iBarometerValue.CompensatedPressure = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }
            return iBarometerValue;
        }

        /// <summary>
        /// Reading all values from the gyroscope.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns gyroscope value and status of method.</returns>
        public GyroscopeValue GyroscopeValueRead()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            GyroscopeValue gyroscopeValue;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 4 (sensor) - 5 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            // Sensor byte 4 is the one used by all the gyro calibration requests above, and
            // command 5 reads the current samples.
            Message += 0x04;
            Message += 0x05;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse gyroscopeValue
            gyroscopeValue = new GyroscopeValue();
            gyroscopeValue.ValueReadStatus = Status;

            // Gyro replies use three padding increments, so X is read at 4-5, Y at 6-7 and Z at
            // 8-9 as 16-bit words.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                // Data
                gyroscopeValue.XSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx+1]);
                idx++;
                idx++;
                gyroscopeValue.YSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
                idx++;
                gyroscopeValue.ZSample = HelperFunctions.MsLsToWord(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1]);
                idx++;
            }

            return gyroscopeValue;
        }

        /// <summary>
        /// Reading all values from the accelerometer.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns accelerometer value and status of method.</returns>
        public AccelerometerValue AccelerometerValueRead()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            AccelerometerValue accelerometerValue;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 3 (sensor) - 5 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            // Sensor byte 3 with command 5 and no subblock, following the same header layout as
            // the other read requests.
            Message += 0x03;
            Message += 0x05;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse AccelerometerValue
            accelerometerValue = new AccelerometerValue();
            accelerometerValue.ValueReadStatus = Status;

            // Three 32-bit axes are read with fourBytesToInt32, at offsets 6-9, 10-13 and 14-17.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;

                // Data
                accelerometerValue.XAxis = HelperFunctions.fourBytesToInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                accelerometerValue.YAxis = HelperFunctions.fourBytesToInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
                idx++;
                accelerometerValue.ZAxis = HelperFunctions.fourBytesToInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }
            return accelerometerValue;
        }

        /// <summary>
        /// Reading all values from the Proximity.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns proximity value and status of method.</returns>
        public ProximityValue ProximityValueRead()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            ProximityValue proximityValue;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 2 (sensor) - 5 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            // Sensor byte 2, the same byte the proximity calibration requests use, with command 5
            // for a plain read.
            Message += 0x02;
            Message += 0x05;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse ProximitySensorID
            proximityValue = new ProximityValue();
            proximityValue.ValueReadStatus = Status;

            // This reply has a one-byte status field. Four increments reach offset 5 for
            // SensorStatus, and the raw value follows at 6-9.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                proximityValue.SensorStatus = (ProximitSensorStatus)ResponseMessage.IsiData[idx];
                idx++;
                proximityValue.RawValue = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
                idx++;
                idx++;
                idx++;
            }

            return proximityValue;
        }

        /// <summary>
        /// Reading all values from the ALS.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <returns>Returns ALS value and status of method.</returns>
        public AlsValue AlsValueRead()
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            AlsValue alsValue;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// 1 (sensor) - 5 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += 0x01;
            Message += 0x05;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse AlsValue
            alsValue = new AlsValue();
            alsValue.ValueReadStatus = Status;

            // The reply holds a single 32-bit value at offsets 6-9, reached by the same five
            // increments as the other four-byte readers.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;

                // Data
                alsValue.SensorValue = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
            }

            return alsValue;
        }

        /// <summary>
        /// This method is internal calibration method, reading the identifier from the specified sensor type.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="sensorType">Sensor's type</param>
        /// <returns>Returns the sensor identifier, or -1 in case of error or not supported</returns>
        public int SensorIDRead(byte sensorType)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            byte sensorId;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased()) 
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// X (sensor type) - 6 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            // The caller's sensorType is sent as the first byte as given, so any byte value
            // reaches the device. Command 6 reads the identifier.
            Message += sensorType;
            Message += 0x06;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            // Two conditions make this method return -1 instead of throwing: a reply message id
            // other than 33, or a nonzero status. The status byte is read first, so the reply
            // needs at least one data byte in either case.
            if (33 != ResponseMessage.MessageId || Status != 0) // error response
            {
                trace.TraceVerbose("SensorIDRead status: " + ResponseMessage.IsiData[idx]);
                return -1;
            }
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse sensorId
            sensorId = 0;

            // With one subblock, the identifier is the byte at offset 5, so the result is 0-255
            // and never equals -1.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                sensorId = ResponseMessage.IsiData[idx];
            }
            else
            {
                // A success status with no subblock, or with more than one, is also reported as
                // -1.
                return -1;
            }
            return sensorId;
        }

        /// <summary>
        /// This method is internal calibration method, reading the sensor data from the specified sensor type.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="sensorType">Sensor's type</param>
        /// <returns>Sensor dataa</returns>
        public int SensorDataRead(byte sensorType)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            UInt32 sensorData;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// X (sensor type) - 7 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            // Command 7 reads data for the given sensor type. As in SensorIDRead, the type byte is
            // passed through as given.
            Message += sensorType;
            Message += 0x07;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse [1 amountOfSubblocks]
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            // Same acceptance rule as SensorIDRead: the message id must be 33 and the status 0,
            // otherwise -1 is returned.
            if (33 != ResponseMessage.MessageId || Status != 0) // error response
            {
                trace.TraceVerbose("SensorIDRead status: " + ResponseMessage.IsiData[idx]);
                return -1;
            }
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse sensorData
            sensorData = 0;

            // With exactly one subblock, the value is the four bytes at offsets 6-9; other counts
            // return -1.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                sensorData = HelperFunctions.fourBytesToUInt32(
                    ResponseMessage.IsiData[idx], ResponseMessage.IsiData[idx + 1], ResponseMessage.IsiData[idx + 2], ResponseMessage.IsiData[idx + 3]);
            }
            else
            {
                return -1;
            }
            // The unsigned value is cast to int. In an unchecked context, values from 0x80000000
            // upward come back negative; for example, 0x80000000 itself comes back as
            // int.MinValue.
            return (int)sensorData;
        }

        /// <summary>
        /// This method is internal calibration method, writing the sensor data for the specified sensor type.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="sensorType">Sensor's type</param>
        /// <param name="dataValue">Sensor data</param>
        /// <returns>returns 0 (ok) or -1 (error)</returns>
        public int SensorDataWrite(byte sensorType, uint dataValue)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// X (sensor type) - 8 (command) - 1 (amount) - X blockId - X (payload length) - X data
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            Message += sensorType;
            Message += 0x08;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            // Amount 1: one subblock follows, and its id depends on sensorType.
            Message += 0x01;

            // Only sensor types 1 and 2 have a block id here, 0x4B and 0x47 respectively. Each
            // block is 8 bytes: the id, the length byte, two zero bytes and four value bytes.
            if (1 == sensorType)
            {
                Message += 0x4B;
                Message += 0x08;
                Message += 0x00;
                Message += 0x00;
            }
            else if (2 == sensorType)
            {
                Message += 0x47;
                Message += 0x08;
                Message += 0x00;
                Message += 0x00;
            }
            else
            {
                // Any other type throws ArgumentOutOfRangeException before SendAndReceive is
                // reached, so nothing goes to the device.
                trace.TraceError("{0} invalid sensorType inputed.", MethodBase.GetCurrentMethod().Name);
                throw new ArgumentOutOfRangeException("sensorType");
            }

            // dataValue fills the four data bytes in the same helper order as the calibration
            // targets.
            Message += HelperFunctions.HiByteOfDWord(dataValue);
            Message += HelperFunctions.HMidByteOfDWord(dataValue);
            Message += HelperFunctions.LMidByteOfDWord(dataValue);
            Message += HelperFunctions.LoByteOfDWord(dataValue);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse
            idx = 0;
            // The status byte is returned as the device sent it, so nonzero codes reach the
            // caller. Only a reply whose message id is not 33 is turned into -1.
            Status = ResponseMessage.IsiData[idx];
            if (33 != ResponseMessage.MessageId)
            {
                Status = -1;
            }

            trace.TraceVerbose("SensorIDRead status: " + ResponseMessage.IsiData[idx]);

            return Status;
        }

        /// <summary>
        /// This method is internal calibration method, reading the sensor status (distance calibration from the specified sensor type.
        /// Throws exception when something goes wrong or authentication is not accepted.
        /// </summary>
        /// <param name="sensorType">Sensor's type</param>
        /// <returns>Sensor's distance calibration</returns>
        public int SensorDistanceStatusRead(byte sensorType)
        {
            IsiMessage Message, ResponseMessage;
            string sExcoption;
            int idx, Status, AmountOfSubblocks;
            byte sensorStatus;

            if (IsInitialized() == false)
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            /// This is internal calibration method, will not be hard copied to API doc.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            /// Build a message.
            /// X (sensor type) - 9 (command) - 0 (amount)
            Message = new IsiMessage();
            Message.Resource = SosTestResource.ResourceId;
            Message.MessageId = 0x20;
            // Command 9 with no subblock, sent for whichever sensorType the caller passes.
            Message += sensorType;
            Message += 0x09;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;
            Message += 0x00;

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(Message, true));

            try
            {
                ResponseMessage = iBraretixMessaging.SendAndReceive(Message, myTimeSpan);
            }
            catch (Exception e)
            {
                sExcoption = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", 
                    MethodBase.GetCurrentMethod().Name.Clone() as string, e.Message);
                trace.TraceError(sExcoption);
                throw new TimeoutException(sExcoption);
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(ResponseMessage, false));

            // Check if is it authentication error message
            if (HelperFunctions.IsThisCommonMsg(ResponseMessage))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(ResponseMessage))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!",
                            MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name +
                        " is not supported by the device!");
                }
            }

            /// Parse
            idx = 0;
            Status = ResponseMessage.IsiData[idx];
            // As in the other read helpers, the method returns -1 when the message id is not 33 or
            // the status is nonzero.
            if (33 != ResponseMessage.MessageId || Status != 0) // error response
            {
                trace.TraceVerbose("SensorIDRead status: " + ResponseMessage.IsiData[idx]);
                return -1;
            }
            idx++;
            AmountOfSubblocks = ResponseMessage.IsiData[idx];
            trace.TraceVerbose("Response status: " + Status);
            Console.WriteLine("Response status: " + Status);

            /// Parse sensorStatus
            sensorStatus = 0;

            // A single subblock gives the status byte at offset 5, so the result is then 0-255.
            if (AmountOfSubblocks == 1)
            {
                // Padding
                idx++;
                idx++;
                idx++;
                idx++;
                // Data
                sensorStatus = ResponseMessage.IsiData[idx];
            }
            else
            {
                // Counts other than 1 are logged and reported as -1.
                trace.TraceVerbose("SensorIDRead amountOfSubBlocks invalid: " + AmountOfSubblocks);
                return -1;
            }
            return sensorStatus;
        }
    }
}
