/*
 * Wraps a device connection in a camera service object that builds request messages byte by byte,
 * sends them through an ISI messaging layer and decodes the replies into status codes, result
 * objects or a saved image file. Instances are shared per connection id through a static
 * dictionary and a reference count. CreateInstance hands out the shared object, Initialize sets up
 * messaging once, each public service method first checks the initialized and released flags, and
 * Release gives back one reference, tearing down messaging only when the last one goes. Every
 * request sets the same resource, a message id, a service byte and a sub-block count, and every
 * reply is screened for a common response before its data bytes are read by fixed offsets. One
 * response timeout, kept both as ticks and as a TimeSpan, is passed to every send, and SnapPicture
 * chains into FetchPicture, which polls until the device is ready and then gathers a picture
 * spread over several messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.SosTest;

namespace Nokia.Braretix.Product.Camera
{
    /// <summary>
    /// Class for accessing Braretix camera services.
    /// </summary>
    public class BraretixCamera : IBraretixCamera, IInitializable, IReleasable
    {
        /// <summary>
        /// Sub-block ids that ReadTestResult knows how to decode inside its result block. Casting a
        /// byte to this enum keeps any value, so an id not listed here is not rejected by the cast;
        /// it reaches the switch's default branch, which throws.
        /// </summary>
        private enum CameraResultSbId {
            CamTestResBayer = 0x13,
            CamTestResBayerNdShutter = 0x24,
            CamTestResBayerAfBrighness = 0x25,
            CamTestResBayerIris = 0x26,
            CamTestResBayerBlemish = 0x28,
            CamTestResBayerHotPixel = 0xD6,
        }
        /// <summary>
        /// Connection given at construction. Its id keys the shared instance in the static
        /// dictionary, and InitializeMessaging builds messaging from it when no messaging object is
        /// passed in.
        /// </summary>
        private readonly IBraretixConnection BraretixConn;
        /// <summary>
        /// Messaging layer used for every send, receive and wait. It stays null until
        /// InitializeMessaging runs, and the last full release calls Release on it and sets it back
        /// to null.
        /// </summary>
        private IBraretixIsiMessaging iBraretixMessaging;
        /// <summary>
        /// Set only by Release(true) once the reference count has reached zero. Once true,
        /// Initialize throws ObjectDisposedException and the public Release returns at once without
        /// doing anything.
        /// </summary>
        private bool released;
        /// <summary>
        /// True after Initialize has set up messaging. Every service method refuses to run while it
        /// is false, and a full release sets it back to false.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Copy of the connection id, used by Release to find this object's entry in the shared
        /// dictionary. A full release empties it.
        /// </summary>
        private string connectionId;
        private MarvinTraceSource trace;

        /// <summary>
        /// Response timeout in ticks of 100 ns: 50,000,000 ticks is 5 seconds, matching myTimeSpan.
        /// ConfigureTimeout reads and writes this field in milliseconds, and both setters keep it
        /// in step with myTimeSpan.
        /// </summary>
        private long myTimeout = 50000000;
        /// <summary>
        /// The same timeout as a TimeSpan. This is the value actually passed to every
        /// SendAndReceive and Wait call, so changing only myTimeout would not change any wait.
        /// </summary>
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5); // 5 second = Timespan format

        /// <summary>
        /// Format block copied out of the last FetchPicture transfer that carried one. It lives on
        /// the instance, so a later fetch without a format block leaves the old bytes here, though
        /// that fetch does not write them to disk.
        /// </summary>
        private byte[] pictureFormatData = null;

        /// <summary>
        /// IBraretixConnection parameter expected
        /// IBraretixConnection is created when creating CreateConnection 
        /// default timeout is 5 seconds for services.
        /// </summary>
        /// <param name="braretixConnection">Configured Braretix connection</param>
        protected BraretixCamera(IBraretixConnection braretixConnection)
        {
            // Rejects a null connection before its id is read. CreateInstance does the same check
            // before it takes the lock.
            if (braretixConnection == null) {
                throw new ArgumentNullException("braretixConnection");
            }
            // The constructor does not add itself to the shared dictionary; CreateInstance does
            // that. The stored id lets Release find the entry again later.
            connectionId = braretixConnection.GetConnectionId();
            BraretixConn = braretixConnection;
            // The trace source is named after the declaring type's namespace, so every instance,
            // whatever its connection, logs to a source with the same name.
            MethodBase method = MethodBase.GetCurrentMethod();
            trace = new MarvinTraceSource(method.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", method.Name);
            trace.TraceVerbose("Version of {0}.dll is {1}.",
                    Assembly.GetExecutingAssembly().GetName().Name,
                    Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // ReferenceCount is still 0 at this point, so the logged count is 1; CreateInstance
            // raises the real count right after construction returns.
            trace.TraceVerbose("{0} called, instance count:{1}", MethodBase.GetCurrentMethod().Name, (ReferenceCount + 1));
        }
        /// <summary>
        /// Number of callers currently holding this shared instance. It is changed only while the
        /// static lock is held, raised by CreateInstance and lowered by ReleaseInstance.
        /// </summary>
        private int ReferenceCount { get; set; }

        /// <summary>
        /// This property is for accessing BraretixConnection 
        /// that was given to BraretixCamera when it was created.
        /// </summary>
        public IBraretixConnection BraretixConnection
        {
            get { return BraretixConn; }
        }

        /// <summary>
        /// The <see cref="Nokia.Braretix.Product.Camera">Braretix camera</see> instances.
        /// </summary>
        private static readonly Dictionary<string, BraretixCamera> BraretixCameraInstances;
        /// <summary>
        /// Lock object guarding the instance dictionary and every ReferenceCount change. Every
        /// method that takes it waits at most 5000 ms and then throws rather than blocking for
        /// good.
        /// </summary>
        private static readonly Object BraretixCameraInstancesFlagLock;

        /// <summary>
        /// Creates the lock and the dictionary once, before any instance is built or any static
        /// member is used, so CreateInstance can rely on both existing.
        /// </summary>
        static BraretixCamera()
        {
            BraretixCameraInstancesFlagLock = new Object();
            BraretixCameraInstances = new Dictionary<string, BraretixCamera>();
        }


        /// <summary>
        /// Create new instance of <see cref="Nokia.Braretix.Product.Camera.IBraretixCamera">Braretix camera</see> and return it. Client shoult to call Release() -method for instance will stay
        /// in memory and new instance will not be created.
        /// </summary>
        /// <param name="braretixConnection">Connection to Braretix server</param>
        /// <returns>New instance</returns>
        public static IBraretixCamera CreateInstance(IBraretixConnection braretixConnection)
        {
            if (braretixConnection == null)
            {
                throw new ArgumentNullException("braretixConnection");
            }
            // Waits up to 5000 ms for the lock. If another thread holds it for longer, this call
            // throws SimultaneousResourceHandlingException instead of waiting further, and no
            // reference is taken.
            if (!Monitor.TryEnter(BraretixCameraInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            try
            {

                // One camera object per connection id: the first call for an id builds it, later
                // calls reuse it. Example: two CreateInstance calls with connections reporting the
                // same id return the same object, which then has ReferenceCount 2.
                if (!BraretixCameraInstances.ContainsKey((braretixConnection.GetConnectionId())))
                {
                    BraretixCameraInstances[braretixConnection.GetConnectionId()] = new BraretixCamera(braretixConnection);
                }
                // The count is raised for new and reused objects alike, so a fresh object leaves
                // here at 1, and each CreateInstance call needs a matching Release before the
                // object is torn down.
                BraretixCameraInstances[braretixConnection.GetConnectionId()].ReferenceCount++;
                return BraretixCameraInstances[braretixConnection.GetConnectionId()];
            }
            finally
            {
                // Exiting in finally means an exception from GetConnectionId or from the
                // constructor cannot leave the static lock held.
                Monitor.Exit(BraretixCameraInstancesFlagLock);
            }
        }
        #region Internal part
        /// <summary>
        /// Initialize internal object.
        /// </summary>
        /// <param name="braretixMessaging">braretixMessaging implementation</param>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            // Only the first call has any effect. Once messaging is set, later calls keep the
            // existing object whatever they pass, so an object passed in after Initialize is
            // ignored.
            if (iBraretixMessaging == null)
            {
                // A non-null argument is stored as it is and is not initialized here, so any setup
                // it needs falls to whoever passes it in. It is released along with this camera on
                // the last Release.
                if (braretixMessaging != null)
                {
                    iBraretixMessaging = braretixMessaging;
                }
                else
                {
                    // With no argument, messaging is built from the stored connection. A null
                    // result is reported as a WrongConnectionTypeException, thrown before any
                    // field changes, so the object stays uninitialized.
                    IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    if (messaging == null)
                    {

                        System.Console.WriteLine("CHiCamera exception!");
                        throw new WrongConnectionTypeException();
                    }
                    // Initialize runs on the new messaging object before the field is assigned; if
                    // it throws, iBraretixMessaging stays null and a later call to Initialize
                    // tries the whole creation again.
                    messaging.Initialize();
                    iBraretixMessaging = messaging;

                }
            }
        }

        /// <summary>
        /// Initialize internal objects.
        /// Client should to call Initialize() -method after he has configured object 
        /// by calling setter methods.
        /// </summary>
        public void Initialize()
        {
            // After a full release the object cannot be revived here. Its dictionary entry has
            // already been removed, so a caller needs a new object from CreateInstance.
            if (released)
            {
                throw new ObjectDisposedException(ToString());
            }
            // Repeat calls do nothing once the flag is set, so each holder of a shared instance
            // may call Initialize without creating a second messaging object.
            if (!initialized)
            {
                // Passing null makes InitializeMessaging build its own messaging from the
                // connection rather than use an injected one.
                InitializeMessaging(null);
                initialized = true;
            }
        }

        /// <summary>
        /// Check object is realesed.
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsReleased()
        {
            return released;
        }

        /// <summary>
        /// Check object is initialized.
        /// </summary>
        /// <returns></returns>
        internal virtual bool IsInitialized()
        {
            return initialized;
        }

        /// <summary>
        /// Method for releasing internally reserved resources.
        /// </summary>
        /// <param name="releasing">true when releasing</param>
        protected virtual void Release(bool releasing)
        {
            // Release(bool) takes the static lock and then ReleaseInstance takes it again on the
            // same thread. Monitor locks are reentrant, so the nested TryEnter succeeds at once
            // and the two exits balance.
            if (!Monitor.TryEnter(BraretixCameraInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            try
            {
                // A further release of an object that is already fully released returns here,
                // before any reference count is touched.
                if (IsReleased())
                {
                    return;
                }
                // Gives back one reference for this connection id. When the count reaches zero the
                // dictionary entry is removed, so the next CreateInstance for the same id builds a
                // fresh object.
                ReleaseInstance(connectionId);
                if (trace != null)
                {
                    trace.TraceVerbose("{0} called, instance count:{1}",
                        MethodBase.GetCurrentMethod().Name, ReferenceCount);
                }
                // While other holders remain, only the count changes and messaging stays live.
                // Example: with count 2, one Release lowers it to 1 and returns here; the next
                // Release lowers it to 0 and falls through to teardown.
                if (ReferenceCount > 0)
                {
                    return;
                }
                // With releasing false nothing is torn down, even at count zero; the public
                // Release is the path shown that passes true.
                if (releasing)
                {
                    // Clean managed resources
                    trace.Close();
                    // internal
                    released = true;
                    // Clearing initialized makes later service calls fail their first check with
                    // InvalidOperationException, and released makes Initialize throw
                    // ObjectDisposedException.
                    initialized = false;
                    connectionId = string.Empty;
                    // contained
                    iBraretixMessaging.Release();
                    // The messaging object is released here whether InitializeMessaging created it
                    // or received it as an argument.
                    iBraretixMessaging = null;
                }
            }
            finally
            {
                Monitor.Exit(BraretixCameraInstancesFlagLock);
            }
        }

        /// <summary>
        ///  Release the BraretixCamera instance
        /// </summary>
        /// <param name="connectionId">connectionId</param>
        private static void ReleaseInstance(string connectionId)
        {
            if (!Monitor.TryEnter(BraretixCameraInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }
            try
            {
                // An id with no entry, such as one already removed, is ignored, and nothing is
                // counted down.
                if (BraretixCameraInstances.ContainsKey((connectionId)))
                {
                    BraretixCamera instance = BraretixCameraInstances[connectionId];
                    instance.ReferenceCount--;
                    // Once the count reaches zero or below, the entry leaves the dictionary, so
                    // this instance is no longer handed out by CreateInstance.
                    if (instance.ReferenceCount <= 0)
                    {
                        BraretixCameraInstances.Remove(connectionId);
                    }
                }
            }
            finally
            {
                Monitor.Exit(BraretixCameraInstancesFlagLock);
            }
        }


        #endregion

        #region Implementing interface contracts

        /// <summary>
        /// Releases all internal resources reserved for this instance.
        /// </summary>
        public void Release()
        {
            // Calling Release on a fully released object does nothing. On an object that was never
            // initialized it throws, so Initialize must run before a holder can give its reference
            // back.
            if (IsReleased())
            {
                return;
            }
            if (!IsInitialized())
            {
                throw new InvalidOperationException("Not initialized.");
            }
            trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
            // Passing true lets the last holder tear down trace and messaging; earlier holders
            // only lower the count.
            Release(true);
            // Reached after every release that passes the two checks above, including ones that
            // only lowered the count and left the object alive for other holders.
            GC.SuppressFinalize(this);
        }

        #endregion Implementing interface contracts

        #region Properties

        /// <summary>
        /// Property for settign time out value of messaging operations.
        /// Time given as millisecond count.
        /// </summary>
        [Obsolete("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!")]
        public long ConfigureTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Converts ticks back to milliseconds: 50,000,000 / 10,000 = 5000 for the default
                // 5 seconds. Integer division drops any part below a millisecond set through
                // ResponseTimeout.
                return myTimeout / 10000;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected along with negative values; only a strictly positive
                // millisecond count is accepted, and a rejected value leaves both timeout fields
                // unchanged.
                if (value > 0)
                {
                    trace.TraceVerbose("Camera ConfigureTimeout: " + value);
                    // One millisecond is 10,000 ticks, so 2000 ms becomes 20,000,000 ticks and a
                    // 2-second TimeSpan. Both fields are set together so the getter and the
                    // service calls agree.
                    myTimeout = value * 10000;
                    myTimeSpan = new TimeSpan(myTimeout);
                    Console.WriteLine("Camera timeout: " + myTimeSpan);
                }
                else
                { trace.TraceError("Camera ConfigureTimeout was negative => Not allowed: " + value);
                    throw new InvalidDataException("Camera: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }
        /// <summary>
        /// Property for settign timeout value of messaging operations.
        /// Time given as <see cref="T:System.TimeSpan">TimeSpan</see>.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
                return myTimeSpan;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
                // Only a strictly positive span is accepted; TimeSpan.Zero throws just as a
                // negative span does, and a rejected value changes neither field.
                if(value > new TimeSpan(0,0,0))
                {
                    myTimeSpan = value;
                    // Ticks are copied into myTimeout so ConfigureTimeout reports the same timeout
                    // in milliseconds. Example: 1.5 seconds is 15,000,000 ticks and reads back as
                    // 1500.
                    myTimeout = value.Ticks;
                    Console.WriteLine("Camera timeout: " + myTimeSpan);
                }
                else {
                    trace.TraceError("Camera: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new InvalidDataException("Camera: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }

        #endregion Properties

        #region Methods
        
        /// <summary>
        /// This method calls Camera take picture service and saves the received information to file. 
        /// </summary>
        /// <param name="cameraId">defines used camera, 0= main, 1 = second</param>
        /// <param name="flash">use the flash</param>
        /// <param name="filePath"> the path, where the picture is stored after taken </param>
        /// <param name="fileName"> the file name, where the picture is stored after taken </param>
        /// <returns> takes the picture and stores it under the path and filename as given from outside</returns>
        public long SnapPicture(int cameraId, bool flash, string filePath, string fileName)
        {
            // Logged at information level, unlike the verbose trace of each message step below.
            trace.TraceInformation("{0} called.",MethodBase.GetCurrentMethod().Name);
            // Initialization is checked before release. Because a full release also clears
            // initialized, a released object fails this first check and gets
            // InvalidOperationException rather than ObjectDisposedException.
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            // The request is built by appending bytes with +=, in the order they go out, after the
            // resource and message id are set.
            IsiMessage messageSend = new IsiMessage();
            // Own code:
            messageSend.Resource = SosTestResource.ResourceId;
            // Message id 0x13 followed by service byte 0x26; RunTest sends the same id and service
            // byte, and differs only in the sub-blocks that follow.
            messageSend.MessageId = 0x13;
            messageSend += 0x26;

            // The sub-block count written here must match the blocks appended below: one camera
            // block always, plus a flash block when flash is true.
            if (flash)
            {
                trace.TraceVerbose("Flash sub added to SB amount: " + flash);
                messageSend += 0x2; //SB count
            }
            else
            {
                trace.TraceVerbose("No flash SB: " + flash);
                messageSend += 0x1; //SB count
            }

            trace.TraceVerbose("TS_SB_CAMERA added to request.");
            // Camera sub-block of four bytes: id 0xfa, length 4, the camera id, then one padding
            // zero.
            messageSend += 0xfa; // common subBlock 
            messageSend += 0x04; // common subblock size 
            // The camera id is cast to a byte, so only its low eight bits are sent; a cameraId of
            // 256 would go out as 0.
            messageSend += ((byte)cameraId); // cameraId 0 = main and 1 = secondary
            messageSend += 0;

            if (flash)
            {
                trace.TraceVerbose("TS_SB_CAMERAFLASH added to request.");
                // Flash sub-block, also four bytes, appended after the camera block so the order
                // matches the count of two written earlier.
                messageSend += 0xf7; // flash subblock
                messageSend += 0x04; // flash subblock size           
                messageSend += 0x1; // normal mode Numeric 0x01
                messageSend += 0x0;
            }

			// take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));

            // To S30+ phone this needs to be changed to "SendAndReceive" -method
            // LG phones works with this "SendAndReceive"
            IsiMessage messageIn;
            // Any exception from the messaging layer, not only a timeout, is turned into a
            // TimeoutException whose text carries the original message; the original exception
            // object is not attached as an inner exception.
            try { messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan); }
            catch (Exception E) { 
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }


            // convert ISI message to string for console.
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                // A common response means the device answered with a generic reply instead of this
                // service's data. An authentication reply becomes
                // BraretixDeviceAuthenticationException and any other common reply becomes
                // BraretixDeviceException, so the caller can tell the two apart.
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This Service: {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            trace.TraceVerbose("Caling FetchPicture, to created the response. ");
            // The snap reply's own data is not inspected beyond the common-reply check. The result
            // is the size in bytes of the file FetchPicture writes, or 0 if that fetch gives up
            // while polling.
            return (FetchPicture(filePath,fileName));
        }

        /// <summary>
        /// This method reads the data from previously taken picture and saves the file from received data. The camera needs to be initialized, main camera must 
        /// be called at least once before the call of this method. Call of this method can be used for saving of multiple picture files.
        /// The method is made ready for multiple devices, if their ISI Messages are differrent from the standard. Normal camera service will fetch the first 
        /// 3 messages. On the other hand the same service doesn't expect to get a response, it accepts old messages until the new one is received.  
        /// </summary>        
        /// <param name="filePath">Path defining, where the data file is stored</param>
        /// <param name="fileName">he name of the saved picture file</param>
        /// <returns> The length of the picture file. </returns>
        public long FetchPicture(string filePath, string fileName)
        {

            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            // Same guard order as SnapPicture, so a released object is reported as not
            // initialized.
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            string destination = string.Empty;

            // The directory must already exist before anything is sent; otherwise
            // BraretixDeviceException is thrown and no request goes out, and no directory is
            // created.
            if (Directory.Exists(filePath))
            {
                // convert this message as IsM message to be transmitted to device side.
                IsiMessage messageSend = new IsiMessage();
                // get the resource id
                messageSend.Resource = SosTestResource.ResourceId;
                // Give the Message Id
                messageSend.MessageId = 0x13;
                // Define the Service id
                messageSend += 0x2c;
                // How many sub blocks to message to be added
                messageSend += 0x0;
                // The request is service byte 0x2c with a sub-block count of zero, built once and
                // resent unchanged on every poll below.
                trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));


                // To S30+ phone this needs to be changed to "SendAndReceive" -method
                // LG phones works with this "SendAndReceive"
                IsiMessage messageIn;
                // Polls until the status byte at IsiData[0] is 0. The counter rises after each
                // reply and is checked before the loop condition, so only replies 1 to 10 can
                // succeed; the 11th returns 0 even with status 0. Status 0x40 also returns 0 at
                // once.
                int retryCount = 0;
                do {
                    try
                    {
                        // The first request goes out without a pause; each later one waits one
                        // second first, so a full run of 11 requests sleeps 10 seconds on top of
                        // the response waits.
                        if (retryCount != 0)
                        {
                            Thread.Sleep(1000);
                        }
                        // A failure here ends polling at once as a TimeoutException; only replies
                        // that arrive count toward the retry limit.
                        messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
                    }
                    catch (Exception E)
                    {
                        String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                        trace.TraceError(TimeoutMessage);
                        throw new TimeoutException(TimeoutMessage);
                    }
                    // Check the response and throw exceptions based on content
                    if (HelperFunctions.IsThisCommonMsg(messageIn))
                    {
                        if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                        {
                            trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                            throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                        }
                        else
                        {
                            trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                            throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                        }                       

                    }

                    retryCount++;
                    Console.WriteLine("STATUS **** : 0x{0:x}", messageIn.IsiData[0]);
                    // A return of 0 means no file was written, and the caller gets the same 0
                    // whether the limit was hit or the device answered 0x40.
                    if (retryCount > 10 || messageIn.IsiData[0] == (byte)0x40)
                    {
                        trace.TraceError("retrycount: " + retryCount);
                        Console.WriteLine("retrycount: " + retryCount);
                        String consoleTraceMessage = String.Format("Tried to receive data for 10 time, but result was: 0x{0:x}", messageIn.IsiData[0]);
                        Console.WriteLine(consoleTraceMessage);
                        trace.TraceError(consoleTraceMessage);
                        return 0;
                    }

                }
                while (messageIn.IsiData[0]!=((byte)0x00));


                // Ok we can collect all the data from the response
                int startAddressHigherBits = 0x00;                 
                int dataAmount = 0x00;
                int totalDataAmount = 0x00;
                // Number of parts stored; after the loop it equals cameraData.Count, and the join
                // below iterates up to it.
                int messageCounter = 0x00;
                // Marks the pass that reuses the poll reply already held in messageIn. It is
                // cleared after the first pass, so every later pass waits for a new message.
                Boolean firstResponse = true;
                int remainingMessages = 0x00;
                int formatDataStart = 0x00;
                Boolean formatdatareceived = false;

                //We need to have list of byte arrays. 
                List<byte[]> cameraData = new List<byte[]>();

                // Check case for 3 messages or multi if image is big.                    
                DateTime dT1 = DateTime.Now;
                double myRunTime2 = 0;
                try
                {
                    // Each pass handles one reply: the part's data length sits at bytes 8-9, its
                    // image bytes start at offset 14, and a byte at offset 6 equal to 0x0F ends
                    // the loop. Example: parts of 1000, 1000 and 500 bytes leave totalDataAmount
                    // at 2500 and three entries in cameraData.
                    do
                    {
                        // we read the activation response in the first time out of the do loop. In the first response, we fetch the starting parameter 
                        // high bitst as intiger from the data. In the following calls (and messages) we read just the response messages.                            
                        if (!firstResponse)
                        {
                            // Later parts arrive without a new request, so Wait only listens for
                            // the next message, with the same timeout as the sends.
                            trace.TraceVerbose("First time, to get the first response.");
                            // In normal camera the message isn't received, but new ones. Anyway we'll leave this as is. 
                            messageIn = iBraretixMessaging.Wait(myTimeSpan);
                            // Every later part must carry status 0 in its first byte, otherwise
                            // the transfer is treated as incomplete and the bytes gathered so far
                            // are dropped.
                            if (messageIn.IsiData[0] != 0)
                            {
                                trace.TraceError("Camera: Some of image data was not received. Received data amount: " + totalDataAmount);
                                throw new InvalidDataException("Camera: Some of image data was not received. Received data amount: " + totalDataAmount);
                            }
                            // Calculate the startAddressHigherBits
                            startAddressHigherBits = HelperFunctions.fourBytesToInt32(messageIn.IsiData[10], messageIn.IsiData[11], messageIn.IsiData[12], messageIn.IsiData[13]);
                            // Bytes 10-13 hold the part's start offset, which must equal the bytes
                            // gathered so far. Example: after two parts of 1000 bytes, the third
                            // part must start at 2000; a gap or a repeated part throws.
                            if (startAddressHigherBits != totalDataAmount)
                            {
                                trace.TraceError("Camera: Some of image data was not received. Received data amount: " + dataAmount +
                                                    " Starting address: " + startAddressHigherBits);
                                throw new InvalidDataException("Camera: Some of image data was not received. Received data amount: " + dataAmount +
                                                    " Starting address: " + startAddressHigherBits);
                            }
                        }

                        //We don't need this first anymore right away, but other messages than 
                        //the first ones can't do the expections for the same things
                        firstResponse = false;


                        // IsiData[1] is only acted on when it equals 2, which signals a format
                        // block in this reply; the loop goes on to read the image data either way.
                        remainingMessages = messageIn.IsiData[1];
                        // If the response status is 2, we received the picture format data to be used. Anyway we'll not stop there, if this is
                        // the case, but continue in the loop to get the picture data.
                        if (remainingMessages == 2)
                        {
                            // We go to the end , of this message, to see, the start point of this new data in the received message
                            formatDataStart = HelperFunctions.MsLsToWord(messageIn.IsiData[4], messageIn.IsiData[5]) + 2;
                            // This byte array is long, how long the transmitted is, in format data block. 
                            int data = messageIn.IsiData[formatDataStart + 1];
                            // The format block starts at the word in bytes 4-5 plus 2, and its
                            // length is the byte one past that start. Example: 0x0100 there gives
                            // start 258, the length is read at byte 259, and that many bytes are
                            // copied from 258.
                            pictureFormatData = new byte[data];
                            // We'll go troughd the bytes and store it to this byte array, so this can be written to file later                            
                            for (int k = 0; k < data; k++)
                            {
                                // The copy begins at formatDataStart itself, so the first bytes
                                // stored are the block's leading bytes, including the length byte
                                // at index 1 of the array.
                                pictureFormatData[k] = messageIn.IsiData[formatDataStart + k];
                            }
                            // Then we'll set the info that this has been read. 
                            formatdatareceived = true;
                        }
                        // We'll update every time to make sure, that we have all the data in the end, otherwise we throw the exeption
                        dataAmount = HelperFunctions.MsLsToWord(messageIn.IsiData[8], messageIn.IsiData[9]);
                        trace.TraceVerbose("Image data lenght in this response received: " + dataAmount);
                        // the look and indexing starts from 0...so updating amount of data count after the message is read.
                        totalDataAmount = totalDataAmount + dataAmount;
                        trace.TraceVerbose("Total Image data lenght for now: " + totalDataAmount);
                        // allocate byte table for the image
                        byte[] imageData = new byte[dataAmount];
                        // We know that the data starts from byte 14 in the received message                           
                        // We need to copy the data to the new table, so we can store it.
                        Buffer.BlockCopy(messageIn.IsiData, 14, imageData, 0, dataAmount);
                        trace.TraceVerbose("Block copy done for this response part.");
                        // Then we need to add the byte array to this list, so the parts can be joined afterwards.
                        cameraData.Add(imageData);
                        // count the messages, needed when joining the parts
                        messageCounter++;
                    }
                    //if success code is 0x0F, then we know that there are no more messages
                    while (messageIn.IsiData[6] != 0x0F);
                }
                catch (Exception e) {
                    // Any failure inside the loop, including the InvalidDataException checks and a
                    // failed Wait, reaches the caller as a plain Exception that keeps only the
                    // message text.
                    trace.TraceError("Camera: Exception with in receiving loop: " + e.Message);
                    throw new Exception(e.Message);
                }
                
                // update responsr time measurement
                myRunTime2 = HelperFunctions.GetTimeSpan(dT1);
                Console.WriteLine("Time spend in Picture Fetlamdang: " + myRunTime2);

                // Then we'll join the byte tables together into one big   
                byte[] image = new byte[totalDataAmount];
                // Running write offset: for part i it is the sum of the lengths of parts 0 to i-1.
                // With parts of 1000, 1000 and 500 bytes they land at offsets 0, 1000 and 2000 in
                // the 2500-byte image.
                Int32 aL1 = 0;
                trace.TraceVerbose("Camera: Copy image to byte table.");
                // The part lengths add up to totalDataAmount, so the joined image fills the array
                // exactly with no gap.
                for (int i = 0; i < messageCounter; ++i)
                {
                    // First message should be saved to block start
                    if (i == 0)
                    {
                        cameraData[i].CopyTo(image, 0);
                    }
                    // saving the others need the information of the previous table length, since they start after that. 
                    else
                    {
                        // The offset grows by the previous part's length before this part is
                        // copied, which is why part 0 is handled separately at offset 0.
                        aL1 += (cameraData[i - 1].Length);
                        cameraData[i].CopyTo(image, aL1);
                    }
                }
                // Define the picture directory & name, to be used for storing the picture data
                string pictureDirectory = filePath;
                trace.TraceVerbose("Camera picture Directory: " + pictureDirectory);
                Console.WriteLine("Camera picture Directory: " + pictureDirectory);
                // The picture is saved as fileName with .raw appended, inside filePath.
                // File.Create overwrites an existing file at that path.
                destination = Path.Combine(pictureDirectory, fileName + ".raw");
                trace.TraceVerbose("Camera file: " + destination);
                Console.WriteLine("Camera file: " + destination);
                // Write all the data to the file
                try
                {
                    using (var fs = File.Create(destination))
                    {
                        trace.TraceVerbose("Image file created.");
                        // Bytes are written one at a time through the file stream, in the joined
                        // order.
                        foreach (var currentByte in image)
                        {
                            fs.WriteByte(currentByte);
                        }
                        fs.Flush();
                        fs.Dispose();
                    }
                    // If the format data was read in this time, lets write this to own file also. Stored in the same folder.
                    if (formatdatareceived == true)
                    {
                        // Written only when this fetch received a format block; it shares the base
                        // name with a .data extension and sits beside the .raw file.
                        string formatDestination = Path.Combine(pictureDirectory, fileName + ".data");
                        File.WriteAllBytes(formatDestination, pictureFormatData);
                    }
                    
                }
                catch (Exception e)
                {
                    // File errors are logged and rethrown as a plain Exception carrying only the
                    // original message.
                    trace.TraceError("Exception in image file handling.");
                    throw new Exception(e.Message);
                }
            }
            else{ throw new BraretixDeviceException("Wrong file path given as parameter!" + filePath); }
            // Count the image file size and return it.
            FileInfo fi = new FileInfo(destination);
            // The size is read back from the file on disk, so it equals totalDataAmount; the .data
            // file is not counted.
            return fi.Length;
        }
                        
        /// <summary>
        /// This method runs camera test. 
        /// </summary>
        /// <param name="cameraId">defines used camera, 0= main, 1 = second</param>
        /// <param name="cameraConfig">defines modes for camera tests. format according to table 7.9.1 in ASIC spec</param>
        /// <returns> statuscode </returns>
        public int RunTest(int cameraId, int cameraConfig)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            // Same guard order as the other service methods: not initialized is checked first,
            // released second.
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            IsiMessage messageSend = new IsiMessage();

            // Own code:
            messageSend.Resource = SosTestResource.ResourceId;
            messageSend.MessageId = 0x13;
            messageSend += 0x26;
            // One camera sub-block is always sent. A non-zero cameraConfig adds a second, config
            // sub-block; zero means the config block is left out entirely.
            int subBlockCount = 0x01; //sub block count 
            if (cameraConfig != 0) 
			{
                trace.TraceVerbose("TS_SB_CAMERA_TEST_CONFIG SubBlock will be added.");
				subBlockCount++;
			}
            // The count byte goes out before the blocks it counts, which is why it is worked out
            // before any block is appended.
            messageSend += ((byte)subBlockCount);
            messageSend += 0xfa; // common subBlock 
            messageSend += 0x04; // common subblock size 
            messageSend += ((byte)cameraId); // cameraId 0 = main and 1 = secondary
            messageSend += 0;
			
			if (cameraConfig != 0)
			{
                trace.TraceVerbose("TS_SB_CAMERA_TEST_CONFIG SubBlock added.");
                // Config sub-block of eight bytes: id 0x67, length 8, two bytes of 0x01, two bytes
                // taken from the config by MsOfWord and then LsOfWord, and two trailing zeros.
                messageSend += 0x67; // camera test config subblock
                messageSend += 0x08; // camera test config subblock size 
                messageSend += 0x01;
                messageSend += 0x01;
                // cameraConfig is cast to a 16-bit short before it is split, so only its low 16
                // bits reach the device; 0x12345 is sent as if it were 0x2345.
                messageSend += HelperFunctions.MsOfWord((short)cameraConfig); 
                messageSend += HelperFunctions.LsOfWord((short)cameraConfig);
                messageSend += 0x00;
                messageSend += 0x00;
			}

			// take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));

            // To S30+ and LG phones this needs to be changed to "SendAndReceive" -method            
            // Let's send it. 
            IsiMessage messageIn;
            try
            {
                // Failures here are reported as TimeoutException with the original message in the
                // text, as in the other service methods.
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }


            int offSet = 0x00;
            // The first data byte of the reply is returned unchanged as the status; its value is
            // left for the caller to interpret, and the reply's message id is not checked.
            int statuscode = messageIn.IsiData[offSet];
            trace.TraceVerbose("Response status: " + statuscode);
            Console.WriteLine("Response status: " + statuscode);
            return statuscode;
        }

        /// <summary>
        /// This method is gets the camera test result. 
        /// </summary>
        /// <param name="cameraId">used camera, 0= main, 1 = second</param>
        /// <returns> camera test results, class</returns>
        public CameraResult
         ReadTestResult(int cameraId)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            IsiMessage messageSend = new IsiMessage();
            // Own code:
            messageSend.Resource = SosTestResource.ResourceId;
            messageSend.MessageId = 0x13;
            // Service byte 0x2d with a sub-block count of zero; the result data comes back in the
            // reply to this single request.
            messageSend += 0x2d;
            messageSend += 0x0;

			// take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));

            // To S30+ and LG phones this needs to be changed to "SendAndReceive" -method  
            IsiMessage messageIn;
            try
            {
                // Any messaging failure surfaces as TimeoutException, and no partial result is
                // returned.
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }            
            


            // index walks the reply one byte at a time and every read moves it forward, so the
            // order of reads below fixes the layout the reply must have.
            int index = 0x00;
            //intialize status as OK and look for errors.
            CameraResult analyzedResult = new CameraResult();
            // Byte 0 is the test status; it is stored whatever its value, before deciding whether
            // to parse further.
            analyzedResult.TestResultStatus = messageIn.IsiData[index];
            index++;
            int numbOfMainSB = messageIn.IsiData[index];
            trace.TraceVerbose("Number of the main sub blocks in response msg: " + numbOfMainSB);
            // Sub-blocks are decoded only when the status is 0 and at least one main block is
            // present; otherwise this method sets only TestResultStatus on the returned object.
            if (numbOfMainSB > 0 && analyzedResult.TestResultStatus == 0)
            {
                //At least one sub block
                index++;
                // Byte 2 must be the result block id 0x0d; anything else throws before any field
                // is read.
                if (messageIn.IsiData[index] != 0x0d)
                {
                    trace.TraceError("Test result SB was not TS_CAMERA_TEST_RESULT! It was: " + messageIn.IsiData[index]);
                    throw new InvalidDataException("Test result SB was not TS_CAMERA_TEST_RESULT");
                }
                // This skips the length byte of the result block, so index then points at the camera
                // id.
                index++;
                index++;
                // Layout so far: byte 0 status, byte 1 main block count, byte 2 block id, byte 3
                // skipped, byte 4 camera id, and the next byte, byte 5, the count of inner
                // sub-blocks.
                analyzedResult.CameraId = messageIn.IsiData[index];
                index++;
                int numberOfSubBlocks = messageIn.IsiData[index];
                trace.TraceVerbose("Number of the sub blocks in response msg: " + numberOfSubBlocks);
                // Each case moves index onto the last byte of its block, so the index++ at the top of the
                // next pass lands on the next block id.
                while (numberOfSubBlocks>0)
                {
                    trace.TraceVerbose("Sub block number: " + numberOfSubBlocks + " under reading.");
                    // Moves onto the next sub-block id; the first one sits at byte 6, and each
                    // case leaves index on its block's last byte.
                    index++;
                    CameraResultSbId sbId = (CameraResultSbId)messageIn.IsiData[index];
                    trace.TraceVerbose("Sub block ID: " + sbId + " under reading.");

                    switch(sbId)
                    {
                    case CameraResultSbId.CamTestResBayer:
                        trace.TraceVerbose("Sub block ID: CameraResultSbId.CamTestResBayer.");
                        // These four steps move from the id to the first field, skipping three
                        // header bytes, so fields start at id + 4. With the id at byte 6,
                        // TotalPixels is read from bytes 10-13.
                        index++;
                        index++;
                        index++;
                        index++;
                        // Each 32-bit field is read from four bytes starting at index; index then
                        // moves 3 to the field's last byte, and the next index++ moves onto the
                        // following field.
                        analyzedResult.TotalPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.TotalPixels: " + analyzedResult.TotalPixels);
                        index++;
                        analyzedResult.Vignetting = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.Vignetting: " + analyzedResult.Vignetting);
                        index++;
                        analyzedResult.ExposureTime = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.ExposureTime: " + analyzedResult.ExposureTime);
                        index++;
                        analyzedResult.AnalogGain = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.AnalogGain: " + analyzedResult.AnalogGain);
                        index++;
                        analyzedResult.AverageBrightnessLow = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.AverageBrightnessLow: " + analyzedResult.AverageBrightnessLow);
                        index++;
                        analyzedResult.AverageBrightnessHigh = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.AverageBrightnessHigh: " + analyzedResult.AverageBrightnessHigh);
                        index++;
                        analyzedResult.MinorCoupletCentre = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.MinorCoupletCentre: " + analyzedResult.MinorCoupletCentre);
                        index++;
                        analyzedResult.MinorCoupletBorder = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.MinorCoupletBorder: " + analyzedResult.MinorCoupletBorder);
                        index++;
                        analyzedResult.MajorCoupletCentre = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.MajorCoupletCentre: " + analyzedResult.MajorCoupletCentre);
                        index++;
                        analyzedResult.MajorCoupletBorder = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.MajorCoupletBorder: " + analyzedResult.MajorCoupletBorder);
                        index++;
                        // This block holds nineteen 32-bit fields, 76 bytes in all: with its id at
                        // byte 6 it ends at byte 85, and the next id is read from byte 86.
                        analyzedResult.GreenRedDeadPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.GreenRedDeadPixels: " + analyzedResult.GreenRedDeadPixels);
                        index++;
                        analyzedResult.GreenBlueDeadPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.GreenBlueDeadPixels: " + analyzedResult.GreenBlueDeadPixels);
                        index++;
                        analyzedResult.RedDeadPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.RedDeadPixels: " + analyzedResult.RedDeadPixels);
                        index++;
                        analyzedResult.BlueDeadPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.BlueDeadPixels: " + analyzedResult.BlueDeadPixels);
                        index++;
                        analyzedResult.GreenRedWeakPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.GreenRedWeakPixels: " + analyzedResult.GreenRedWeakPixels);
                        index++;
                        analyzedResult.GreenBlueWeakPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.GreenBlueWeakPixels: " + analyzedResult.GreenBlueWeakPixels);
                        index++;
                        analyzedResult.RedWeakPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.RedWeakPixels: " + analyzedResult.RedWeakPixels);
                        index++;
                        analyzedResult.BlueWeakPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.BlueWeakPixels: " + analyzedResult.BlueWeakPixels);
                        index++;
                        analyzedResult.DigitalGain = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.DigitalGain: " + analyzedResult.DigitalGain);
                        // Each case lowers the count itself, while the default case throws, so the
                        // loop cannot keep turning on an unknown id.
                        numberOfSubBlocks--;
                        break;

                    case CameraResultSbId.CamTestResBayerNdShutter:
                        trace.TraceVerbose("Sub block ID: CameraResultSbId.CamTestResBayerNdShutter");
                        index++;
                        index++;
                        index++;
                        index++;
                        // Four 32-bit fields, so this block runs from id + 4 to id + 19 and the
                        // next id is at id + 20.
                        analyzedResult.NdFilterBrightnessLow = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.NdFilterBrightnessLow: " + analyzedResult.NdFilterBrightnessLow);
                        index++;
                        analyzedResult.NdFilterBrightnessHigh = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.NdFilterBrightnessHigh: " + analyzedResult.NdFilterBrightnessHigh);
                        index++;
                        analyzedResult.ShutterBrightnessLow = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.ShutterBrightnessLow: " + analyzedResult.ShutterBrightnessLow);
                        index++;
                        analyzedResult.ShutterBrightnessHigh = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.ShutterBrightnessHigh: " + analyzedResult.ShutterBrightnessHigh);
                        numberOfSubBlocks--;
                        break;
                    case CameraResultSbId.CamTestResBayerAfBrighness:
                        trace.TraceVerbose("Sub block ID: CameraResultSbId.CamTestResBayerAfBrighness");
                        index++;
                        index++;
                        index++;
                        index++;
                        // Six 32-bit fields, from id + 4 to id + 27.
                        analyzedResult.InfinityVignetting = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.InfinityVignetting: " + analyzedResult.InfinityVignetting);
                        index++;
                        analyzedResult.InfinityBrightnessLow = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.InfinityBrightnessLow: " + analyzedResult.InfinityBrightnessLow);
                        index++;
                        analyzedResult.InfinityBrightnessHigh = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.InfinityBrightnessHigh: " + analyzedResult.InfinityBrightnessHigh);
                        index++;
                        analyzedResult.MacroVignetting = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.MacroVignetting: " + analyzedResult.MacroVignetting);
                        index++;
                        analyzedResult.MacroBrightnessLow = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.MacroBrightnessLow: " + analyzedResult.MacroBrightnessLow);
                        index++;
                        analyzedResult.MacroBrightnessHigh = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.MacroBrightnessHigh: " + analyzedResult.MacroBrightnessHigh);
                        numberOfSubBlocks--;
                        break;
                    case CameraResultSbId.CamTestResBayerIris:
                        trace.TraceVerbose("Sub block ID: CameraResultSbId.CamTestResBayerIris");
                        index++;
                        index++;
                        // Unlike the other blocks, this one carries an item count at id + 2. index
                        // then moves to id + 3, so each item's leading index++ lands on its first
                        // byte: id + 4, id + 8 and so on.
                        int itemCount = messageIn.IsiData[index];
                        trace.TraceVerbose("CamTestResBayerIris ItemCount: " + itemCount);
                        index++;
                        int item = 0;
                        // With a count of 0 no array is created here, so IrisAperture keeps the
                        // value the new CameraResult already had, and this block ends at id + 3.
                        if (itemCount > 0)
                        {
                            analyzedResult.IrisAperture = new int[itemCount];
                        }
                        while (itemCount != 0)
                        {
                            index++;
                            trace.TraceVerbose("Item: " + item);
                            // Example: a count of 2 reads items from id + 4 to id + 7 and from id
                            // + 8 to id + 11, leaving index on id + 11.
                            analyzedResult.IrisAperture[item] = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                            index = index + 3;
                            trace.TraceVerbose("analyzedResult.IrisAperture: " + analyzedResult.IrisAperture[item]);
                            item++;
                            itemCount--;
                        }
                        numberOfSubBlocks--;
                        break;

                    case CameraResultSbId.CamTestResBayerBlemish:
                        trace.TraceVerbose("Sub block ID: CameraResultSbId.CamTestResBayerBlemish");
                        index++;
                        index++;
                        index++;
                        index++;
                        // These fields are 16-bit words: each is read from index and index + 1,
                        // then index moves one byte to the word's end. The four words span id + 4
                        // to id + 11.
                        analyzedResult.BlemishCountLow = HelperFunctions.MsLsToWord(messageIn.IsiData[index], messageIn.IsiData[index + 1]);
                        index++;
                        trace.TraceVerbose("analyzedResult.BlemishCountLow: " + analyzedResult.BlemishCountLow);
                        index++;
                        analyzedResult.BlemishCountHigh = HelperFunctions.MsLsToWord(messageIn.IsiData[index], messageIn.IsiData[index + 1]);
                        index++;
                        trace.TraceVerbose("analyzedResult.BlemishCountHigh: " + analyzedResult.BlemishCountHigh);
                        index++;
                        analyzedResult.TresholdLow = HelperFunctions.MsLsToWord(messageIn.IsiData[index], messageIn.IsiData[index + 1]);
                        index++;
                        trace.TraceVerbose("analyzedResult.TresholdLow: " + analyzedResult.TresholdLow);
                        index++;
                        analyzedResult.TresholdHigh = HelperFunctions.MsLsToWord(messageIn.IsiData[index], messageIn.IsiData[index + 1]);
                        index++;
                        trace.TraceVerbose("analyzedResult.TresholdHigh: " + analyzedResult.TresholdHigh);
                        numberOfSubBlocks--;
                        break;

                    case CameraResultSbId.CamTestResBayerHotPixel:
                        trace.TraceVerbose("Sub block ID: CameraResultSbId.CamTestResBayerHotPixel.");
                        index++;
                        index++;
                        index++;
                        index++;
                        // Ten 32-bit fields, from id + 4 to id + 43.
                        analyzedResult.HotPixelExposureTime = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelExposureTime: " + analyzedResult.HotPixelExposureTime);
                        index++;
                        analyzedResult.HotPixelAnalogGain = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.AnalogGain: " + analyzedResult.HotPixelAnalogGain);
                        index++;
                        analyzedResult.HotPixelDeadPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelDeadPixels: " + analyzedResult.HotPixelDeadPixels);
                        index++;
                        analyzedResult.HotPixelWeakPixels = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelWeakPixels: " + analyzedResult.HotPixelWeakPixels);
                        index++;
                        analyzedResult.HotPixelAveraBrightnessLow = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelAveraBrightnessLow: " + analyzedResult.HotPixelAveraBrightnessLow);
                        index++;
                        analyzedResult.HotPixelAverageBrightnessHigh = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelAverageBrightnessHigh: " + analyzedResult.HotPixelAverageBrightnessHigh);
                        index++;
                        analyzedResult.HotPixelMinorCoupletCentre = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelMinorCoupletCentre: " + analyzedResult.HotPixelMinorCoupletCentre);
                        index++;
                        analyzedResult.HotPixelMinorCoupletBorder = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelMinorCoupletBorder: " + analyzedResult.HotPixelMinorCoupletBorder);
                        index++;
                        analyzedResult.HotPixelMajorCoupletCentre = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelMajorCoupletCentre: " + analyzedResult.HotPixelMajorCoupletCentre);
                        index++;
                        analyzedResult.HotPixelMajorCoupletBorder = HelperFunctions.fourBytesToInt32(messageIn.IsiData[index], messageIn.IsiData[index + 1], messageIn.IsiData[index + 2], messageIn.IsiData[index + 3]);
                        index = index + 3;
                        trace.TraceVerbose("analyzedResult.HotPixelMajorCoupletBorder: " + analyzedResult.HotPixelMajorCoupletBorder);
                        numberOfSubBlocks--;
                        break;

                    default:
                        // An id not listed in CameraResultSbId stops parsing with
                        // InvalidDataException, and the partly filled result is not returned.
                        trace.TraceError("Something wrong in Camera result Sub Blocks... code should never come here.");
                        throw new InvalidDataException("Something wrong in Camera result Sub Blocks... code should never come here.");
                    }
                }
            }
            // Returned in every case that gets past the checks above, including when no sub-blocks
            // were decoded.
            return analyzedResult;

        }

        /// <summary>
        /// This method triggers Flashlight flash. Normal method, not applicable for all phones. 
        /// Please check that this one is supported. 
        /// </summary>
        /// <returns> statuscode </returns>
        public int FlashlightFlash()
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            IsiMessage messageSend = new IsiMessage();
            // Own code:
            messageSend.Resource = SosTestResource.ResourceId;
            messageSend.MessageId = 0x13;
            // Service byte 0x2e with a sub-block count of zero; no sub-blocks are sent.
            messageSend += 0x2e;
            messageSend += 0x0;

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));
            IsiMessage messageIn;
            try
            {
                // Failures surface as TimeoutException carrying the original message, as
                // elsewhere.
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }
            

            int offSet = 0x00;
            // The first reply byte is returned as the status, without checking the reply's message
            // id, unlike CameraTorchSwitch.
            int statuscode = messageIn.IsiData[offSet];
            trace.TraceVerbose("Response status: " + statuscode);
            Console.WriteLine("Response status: " + statuscode);
            return statuscode;
        }

        /// <summary>
        /// This method triggers camera shutdown.
        /// </summary>
        /// <returns> statuscode </returns>
        public int CameraShutdown()
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            IsiMessage messageSend = new IsiMessage();
            // Own code:
            messageSend.Resource = SosTestResource.ResourceId;
            messageSend.MessageId = 0x13;
            // Service byte 0x2f with a sub-block count of zero.
            messageSend += 0x2f;
            messageSend += 0x0;
		
            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));
            IsiMessage messageIn;
            try
            {
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            int offSet = 0x00;
            // As in FlashlightFlash, the status byte is returned as it is, whatever the reply's
            // message id.
            int statuscode = messageIn.IsiData[offSet];
            trace.TraceVerbose("Response status: " + statuscode);
            Console.WriteLine("Response status: " + statuscode);
            return statuscode;
		}

        /// <summary>
        /// Method for switching the camera torch/flashlight on or off.
        /// </summary>
        /// <param name="torchOn">true for on and false for off</param>
        /// <returns> leds_prot_torch_resp status </returns>
        public int CameraTorchSwitch(Boolean torchOn)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            IsiMessage messageSend = new IsiMessage();
            // Own code:
            messageSend.Resource = SosTestResource.ResourceId;
            messageSend.MessageId = 0x13;
            // The on and off requests differ only in the service byte: 0x30 switches on and 0x31
            // switches off.
            if (torchOn)
            {
                messageSend += 0x30;
            }
            else
            {
                messageSend += 0x31;
            }

            messageSend += 0x0;
		
			// take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));
            IsiMessage messageIn;
            try
            {
                // A messaging failure ends the call with TimeoutException before any status is
                // read.
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

			// take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            int offSet = 0x00;
            int statuscode = messageIn.IsiData[offSet];
            // Here the reply's message id is checked: anything other than 0x14 makes the method
            // return -1, which cannot be mistaken for a status byte, since those run from 0 to
            // 255.
            if (messageIn.MessageId != 0x14)
            {
                //wrong response...
                statuscode = -1;
            }
            trace.TraceVerbose("Response status: " + statuscode);
            Console.WriteLine("Response status: " + statuscode);
            return statuscode;
		}
        
        /// <summary>
        /// This is the generic method for the Camera tests with no parameters.
        /// </summary>
        /// <param name="commandID">Id of the requested test.</param>
        /// <returns>leds_prot_torch_resp status </returns>
        public int CameraTestReq(byte commandID)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            IsiMessage messageSend = new IsiMessage();
            // Check that the input paramter is allowed for this message.
            
            // Own code:
            messageSend.Resource = SosTestResource.ResourceId;
            messageSend.MessageId = 0x13;
            // Only command ids of 0x30 and above are sent; lower ones throw before any request
            // goes out. CameraTestReq(0x30) and CameraTestReq(0x31) build the same requests as
            // CameraTorchSwitch(true) and CameraTorchSwitch(false).
            if (commandID >= 0x30)
            {
               messageSend += commandID;
            }
            else
            {
                trace.TraceError("{0} ...commandID not Invalid.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Invalid input parameters.");
            }
            // The command id is followed by a sub-block count of zero, so no parameters travel
            // with it.
            messageSend += 0x0;
		
			// take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));
            IsiMessage messageIn;
            try
            {
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

			// take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            int offSet = 0x00;
            int statuscode = messageIn.IsiData[offSet];
            // As in CameraTorchSwitch, a reply with a message id other than 0x14 turns the result
            // into -1.
            if (messageIn.MessageId != 0x14)
            {
                //wrong response...
                statuscode = -1;
            }
            trace.TraceVerbose("Response status: " + statuscode);
            Console.WriteLine("Response status: " + statuscode);
            return statuscode;
        }

        /// <summary>
        /// Reads the results of main sensor test run.
        /// </summary>  
        /// <returns>Test results.</returns>
        public CameraResultMainSensor CameraTestGetResultMain()
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage messageSend = new IsiMessage();
            messageSend.Resource = SosTestResource.ResourceId;
            // The result reads use message id 0x15 rather than 0x13, here with service byte 0x35
            // and a sub-block count of zero.
            messageSend.MessageId = 0x15;
            messageSend += 0x35;
            messageSend += 0x00;

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));
            IsiMessage messageIn;
            try
            {
                // Failures surface as TimeoutException carrying the original message text.
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            CameraResultMainSensor result = new CameraResultMainSensor();
            int offSet = 0x00;
            result.Status = messageIn.IsiData[offSet];
            // A status of 0x40 skips all parsing, so only Status is set on the returned object.
            if (result.Status != 0x40)
            {
                offSet = 0x02;
                byte msgResponseId = messageIn.IsiData[offSet];
                
                // The reply must have message id 0x16 and 0xD9 at byte 2. A mismatch sets Status
                // to 255, but parsing still goes on, so the fields are filled from whatever reply
                // arrived.
                if (messageIn.MessageId != 0x16 || msgResponseId != (Byte)0xD9)
                {
                    result.Status = 255;
                }

                // The twelve 16-bit values start at byte 6 and take two bytes each, ending at byte
                // 29.
                offSet = 0x06;
                
                // Each value comes from twoBytesToInt16 applied to the byte at offSet and the byte
                // after it, after which offSet moves on by two.
                result.RelativeIllumination = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet+1]);
                offSet = offSet + 2;

                result.AverageBrightnessCorner = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.AverageBrightnessCenter = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.BlemishCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.PrimaryMinorDefectCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.SecondaryMinorDefectCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.PrimaryMajorDefectCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.SecondaryMajorDefectCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.PrimaryMinorCoupletCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.SecondaryMinorCoupletCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.PrimaryMajorCoupletCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                // The last of the twelve values, at bytes 28-29; offSet is not advanced after it.
                result.SecondaryMajorCoupletCnt = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);

                trace.TraceVerbose("Camera Get Result status: " + result.Status);
                Console.WriteLine("Camera Get Result status: " + result.Status);
            }

            return result;
        }

        /// <summary>
        /// Reads the results of secondary sensor test run.
        /// </summary>  
        /// <returns>Test results.</returns>
        public CameraResultSecondSensor CameraTestGetResultSecond()
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage messageSend = new IsiMessage();
            messageSend.Resource = SosTestResource.ResourceId;
            // Message id 0x15 with service byte 0x36 and a sub-block count of zero.
            messageSend.MessageId = 0x15;
            messageSend += 0x36;
            messageSend += 0x00;
		
            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));
            IsiMessage messageIn;
            try
            {
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }

            CameraResultSecondSensor result = new CameraResultSecondSensor();
            int offSet = 0x00;
            result.Status = messageIn.IsiData[offSet];
            if (result.Status != 0x40)
            {
                offSet = 0x02;
                byte msgResponseId = messageIn.IsiData[offSet];

                // Expects message id 0x16 with 0xDA at byte 2; a mismatch sets Status to 255 while
                // parsing continues.
                if (messageIn.MessageId != 0x16 || msgResponseId != 0xDA)
                {
                    result.Status = 255;
                }

                // Values here start at byte 4, not at byte 6 as in the main sensor reply: three
                // 16-bit values over bytes 4 to 9.
                offSet = 0x04;
                

                result.RelativeIllumination = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.AverageBrightnessCorner = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);
                offSet = offSet + 2;

                result.AverageBrightnessCenter = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);

                trace.TraceVerbose("Camera Get Result status: " + result.Status);
                Console.WriteLine("Camera Get Result status: " + result.Status);
            }

            return result;
        }

        /// <summary>
        /// Reads the results of AF test run.
        /// </summary>  
        /// <returns>Test results.</returns>
        public CameraResultAF CameraTestGetResultAF()
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }
            else if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            IsiMessage messageSend = new IsiMessage();
            messageSend.Resource = SosTestResource.ResourceId;
            // Message id 0x15 with service byte 0x37 and a sub-block count of zero.
            messageSend.MessageId = 0x15;
            messageSend += 0x37;
            messageSend += 0x00;

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageSend, true));
            IsiMessage messageIn;
            try
            {
                messageIn = iBraretixMessaging.SendAndReceive(messageSend, myTimeSpan);
            }
            catch (Exception E)
            {
                String TimeoutMessage = String.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", System.Reflection.MethodBase.GetCurrentMethod().Name.Clone(), E.Message);
                trace.TraceError(TimeoutMessage);
                throw new TimeoutException(TimeoutMessage);
            }

            // take the command to console, if set on
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(messageIn, false));
            // Check the response and throw exceptions based on content
            if (HelperFunctions.IsThisCommonMsg(messageIn))
            {
                if (HelperFunctions.IsThisCommonAuthMsg(messageIn))
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
                }
                else
                {
                    trace.TraceError("This service {0} is not supported by the device!", System.Reflection.MethodBase.GetCurrentMethod().Name);
                    throw new BraretixDeviceException("Service:" + System.Reflection.MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
                }
            }
			
            CameraResultAF result = new CameraResultAF();

            int offSet = 0x00;
            result.Status = messageIn.IsiData[offSet];
            if (result.Status != 0x40)
            {
                offSet = 0x02;
                byte msgResponseId = messageIn.IsiData[offSet];
                // Expects message id 0x16 with 0xDB at byte 2; a mismatch sets Status to 255 but
                // AFResult is still read.
                if (messageIn.MessageId != 0x16 || msgResponseId != 0xDB)
                {
                    result.Status = 255;
                }

                offSet = 0x04;
                
                // The single result value, read from bytes 4-5.
                result.AFResult = HelperFunctions.twoBytesToInt16(messageIn.IsiData[offSet], messageIn.IsiData[offSet + 1]);

                trace.TraceVerbose("Camera Get Result status: " + result.Status);
                Console.WriteLine("Camera Get Result status: " + result.Status);
            }

            return result;
        }

        #endregion
    }
}
