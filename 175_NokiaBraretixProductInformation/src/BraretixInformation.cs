using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using Conn = Nokia.Fuse.Messages;
using Nokia.Braretix;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Marvin;
using Nokia.Marvin.Utilities;
using Nokia.RD.MessageAPI.PhoneInfo;
using Nokia.RD.MessageAPI.PhoneInfo.Tables;
using Nokia.RD.MessageAPI.SosTest;

namespace Nokia.Braretix.Product.Information
{
    /// <summary>
    /// Implements the IBraretixInformation interface.
    /// </summary>
    public class BraretixInformation : IBraretixInformation, IVersionInformation, IInitializable, IReleasable
    {
        /// <summary>
        /// Exposes the connection this instance was created for; it is set once in the constructor
        /// and never replaced.
        /// </summary>
        public Nokia.Braretix.Connectivity.IBraretixConnection BraretixConnection
        {
            get
            {
                return BraretixConn;
            }
        }
        
        /// <summary>
        /// Dictionary containing the BraretixInformation instances and their BraretixConnection Id keys.
        /// </summary>
        private static readonly Dictionary<string, BraretixInformation> BraretixInformationInstances;
        
        /// <summary>
        /// Flow lock which prevents multiple simultaneous calls to <see cref="CreateInstance"/>.
        /// </summary>
        private static readonly object BraretixInformationInstancesFlagLock;

        private readonly Nokia.Braretix.Connectivity.IBraretixConnection BraretixConn;
        private IBraretixIsiMessaging iBraretixMessaging;
        private bool released;
        private bool initialized;
        private string connectionId;
        private MarvinTraceSource trace;
        private string componentName;
        private int referenceCount;
        /// <summary>
        /// Timeout in ticks, where one tick is 100 ns: 50,000,000 ticks is 5 s, which
        /// ConfigureTimeout reports as 5000 ms. It must be kept in step with myTimeSpan.
        /// </summary>
        private long myTimeout = 50000000L;
        /// <summary>
        /// The timeout actually passed to every send and wait call. It starts at 5 s to match
        /// myTimeout.
        /// </summary>
        private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);
        /// <summary>
        /// Default folder for saved logcat and dmesg files. An empty string assigned through
        /// LogSaveDirectory leaves this value in place.
        /// </summary>
        private string strLogSaveDirectory = "C:\\Users\\Marvin\\Logs\\Device";

        /// <summary>
        /// The lock object and the dictionary are created in the static constructor, so both exist
        /// before the first call to CreateInstance.
        /// </summary>
        static BraretixInformation()
        {
            BraretixInformationInstancesFlagLock = new object();
            BraretixInformationInstances = new Dictionary<string, BraretixInformation>();
        }
        
        /// <summary>
        /// Constructs a new BraretixInformation.
        /// </summary>
        /// <param name="BraretixConnection">Braretix connection to use.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="BraretixConnection"/> is a null reference.</exception>
        protected BraretixInformation(Nokia.Braretix.Connectivity.IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
                throw new ArgumentNullException("BraretixConnection");

            // The id is cached because Release needs it to find the dictionary entry, even after
            // the connection has changed state.
            connectionId = BraretixConnection.GetConnectionId();
            BraretixConn = BraretixConnection;
            MethodBase method = MethodInfo.GetCurrentMethod();
            trace = new MarvinTraceSource(method.DeclaringType.Namespace);
            trace.TraceVerbose("{0} being initialized.", method.Name);
            trace.TraceVerbose("Version of {0}.dll is {1}.", Assembly.GetExecutingAssembly().GetName().Name, Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // Logs ReferenceCount + 1 because CreateInstance increments the count only after the
            // constructor returns.
            trace.TraceVerbose("{0} called, instance count:{1}", MethodInfo.GetCurrentMethod().Name, ReferenceCount + 1);
        }
         
        /// <summary>
        /// Gets the reference count.
        /// </summary>
        /// <value>The reference count.</value>
        private int ReferenceCount
        {
            get { return referenceCount; }
            set { referenceCount = value; }
        }
        
        /// <summary>
        /// Creates new BraretixInformation instance.
        /// </summary>
        /// <param name="BraretixConnection">Braretix connection to use.</param>
        /// <returns>New BraretixInformation.</returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="BraretixConnection"/> is a null reference.</exception>
        /// <exception cref="SimultaneousResourceHandlingException">Method is simultaneously called from multiple threads.</exception>
        public static IBraretixInformation CreateInstance(Nokia.Braretix.Connectivity.IBraretixConnection BraretixConnection)
        {
            if (BraretixConnection == null)
                throw new ArgumentNullException("BraretixConnection");

            // Waits at most 5000 ms for the lock and then throws instead of blocking forever, so a
            // stuck caller turns into an exception.
            if (!Monitor.TryEnter(BraretixInformationInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");

            try
            {
                // The connection id is the key. Two connection objects that report the same id
                // share one BraretixInformation.
                if (!BraretixInformationInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                {
                    BraretixInformationInstances[BraretixConnection.GetConnectionId()] = new BraretixInformation(BraretixConnection);
                }
                // The count is raised for new and reused instances alike. A fresh instance
                // therefore ends at 1 after its first creation.
                BraretixInformationInstances[BraretixConnection.GetConnectionId()].ReferenceCount += 1;
                return BraretixInformationInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                // The lock is released in finally, so the constructor throwing does not leave it
                // held.
                Monitor.Exit(BraretixInformationInstancesFlagLock);
            }
        }
         
        /// <summary>
        /// Initializies BraretixInformationMessaging class instance.
        /// </summary>
        /// <param name="braretixMessaging">Braretix messaging.</param>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        /// <exception cref="WrongConnectionTypeException">Device connection is wrong type.</exception>        
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);

            if (iBraretixMessaging == null)
            {
                // A caller-supplied messaging object is used as it is and is not initialized here;
                // the caller owns its initialization.
                if (braretixMessaging != null)
                {
                    iBraretixMessaging = braretixMessaging;
                }
                else
                {
                    // A messaging object built here is created on the same connection and
                    // initialized at once, before any request is sent.
                    IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    if (messaging == null)
                    {
                        Console.WriteLine("BraretixInformation exception!");
                        throw new WrongConnectionTypeException();
                    }
                    messaging.Initialize();
                    iBraretixMessaging = messaging;
                }
            }
        }
         
        /// <summary>
        /// Initialize <see cref="BraretixInformation"/>.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        public void Initialize()
        {
            if (released)
                throw new ObjectDisposedException(ToString());

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);

            // The flag is set only after InitializeMessaging returns. If that throws, a later call
            // retries the whole setup.
            if (!initialized)
            {
                InitializeMessaging(null);
                initialized = true;
            }
        }
         
        /// <summary>
        /// Tell whether or not the object has been released.
        /// </summary>
        /// <returns>True if object has been released, otherwise false.</returns>
        internal virtual bool IsReleased()
        {
            return released;
        }
 
        /// <summary>
        /// Tell whether or not the object has been initialized.
        /// </summary>
        /// <returns>True if object has been initialized, otherwise false.</returns>
        internal virtual bool IsInitialized()
        {
            return initialized;
        }
        
        /// <summary>
        /// Releases the unmanaged resources used by this object and optionally releases the managed resources.
        /// </summary>
        /// <param name="releasing">True to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Release(bool releasing)
        {
            if (!IsReleased())
            {
                trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);

                // The count is lowered under the static lock before this method decides whether to
                // tear down.
                int remaining = ReleaseInstance(connectionId);

                if (trace != null)
                {
                    trace.TraceVerbose("{0} called, instance count:{1}", MethodInfo.GetCurrentMethod().Name, remaining);
                }

                // Other holders still use this instance, so trace, messaging and the flags must
                // stay intact.
                if (remaining > 0)
                    return;

                // This order matters: the flags are cleared and the messaging object is released
                // only on the last reference, and only when releasing is true.
                if (releasing)
                {
                    trace.Close();
                    trace = null;
                    released = true;
                    initialized = false;
                    connectionId = string.Empty;
                    ((IReleasable)iBraretixMessaging).Release();
                    iBraretixMessaging = null;
                }
            }
        }
        
        /// <summary>
        /// Releases the specified instance.
        /// </summary>
        /// <param name="connectionId">Connection id.</param> 
        /// <exception cref="SimultaneousResourceHandlingException">Method is simultaneously called from multiple threads.</exception>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            // Same 5000 ms lock limit as CreateInstance, with the same exception when the limit is
            // reached.
            if (!Monitor.TryEnter(BraretixInformationInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");

            try
            {
                // An id that is not in the dictionary is ignored. A repeated release after the
                // entry is gone changes nothing here.
                if (BraretixInformationInstances.ContainsKey(connectionId))
                {
                    BraretixInformation instance = BraretixInformationInstances[connectionId];
                    instance.ReferenceCount -= 1;
                    // Uses <= 0, not == 0, so a count pushed below zero still removes the entry.
                    if (instance.ReferenceCount <= 0)
                    {
                        BraretixInformationInstances.Remove(connectionId);
                    }
                }
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(BraretixInformationInstancesFlagLock);
            }
        }
        
        /// <summary>
        /// Release the object. Releases all resources used by this object.
        /// </summary>
        /// <exception cref="InvalidOperationException">Object has not been properly initialized.</exception>
        public void Release()
        {
            if (!IsReleased())
            {
                // Release on an object that was never initialized throws instead of silently
                // lowering the count.
                if (!IsInitialized())
                    throw new InvalidOperationException("Not initialized.");

                trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
                Release(true);
                // No finalizer is declared here; the call only matters if a derived class adds
                // one.
                GC.SuppressFinalize(this);
            }
        }
        
        /// <summary>
        /// Gets or sets ISI message timeout (Default value 5000).
        /// </summary>
        /// <value>ISI message timeout in ms.</value>
        /// <exception cref="InvalidDataException">ConfigureTimeout is not greater than 0.</exception>
        public long ConfigureTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodInfo.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                return myTimeout / 10000L;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodInfo.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Zero is rejected too, not only negative values, because a zero timeout would
                // make every request fail at once.
                if (value > 0L)
                {
                    myTimeout = value * 10000L;
                    // myTimeSpan is rebuilt from the ticks so that both timeout fields stay equal;
                    // requests use only myTimeSpan.
                    myTimeSpan = new TimeSpan(myTimeout);
                    Console.WriteLine("Information timeout: " + myTimeout);
                    trace.TraceVerbose("Information timeout: " + myTimeout);
                }
                else
                {
                    trace.TraceError("Information: Configure timeout does not allow negative ConfigureTimeout: " + value);
                    throw new InvalidDataException("Information: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }
        }

        /// <summary>
        /// Gets or sets ISI message timeout.
        /// </summary>
        /// <value>ISI message timeout</value>
        /// <exception cref="InvalidDataException">ResponseTimeout is not greater than 0.</exception>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodInfo.GetCurrentMethod().Name);
                Console.WriteLine("Information timeout read: " + myTimeSpan);
                return myTimeSpan;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodInfo.GetCurrentMethod().Name);
                // A zero TimeSpan is rejected as well as negative ones.
                if (value > new TimeSpan(0, 0, 0))
                {
                    myTimeSpan = value;
                    myTimeout = value.Ticks;
                    Console.WriteLine("Information timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Information: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new InvalidDataException("Information: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }
        
        /// <summary>
        /// Gets or sets path to save log.
        /// </summary>
        /// <value>Path to save log</value>
        public string LogSaveDirectory
        {
            get
            {
                trace.TraceVerbose("{0} get called.", MethodInfo.GetCurrentMethod().Name);
                Console.WriteLine("Information LogSaveDirectory read: " + strLogSaveDirectory);
                return strLogSaveDirectory;
            }
            set
            {
                trace.TraceVerbose("{0} set called.", MethodInfo.GetCurrentMethod().Name);
                // Only string.Empty is filtered out here. A null value is stored as given.
                if (value != string.Empty)
                {
                    strLogSaveDirectory = value;
                    Console.WriteLine("Information LogSaveDirectory is : " + strLogSaveDirectory);
                }
                else
                {
                    trace.TraceError("Information: LogSaveDirectory new path is empty, the default path : " + strLogSaveDirectory);
                }
            }
        }
        
        /// <summary>
        /// Gets the type designator of device.
        /// </summary>
        /// <returns>Type designator as string.</returns>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        /// <exception cref="InvalidOperationException">Object has not been properly initialized.</exception>
        public string GetTypeDesignator()
        {
            #region Preconditions
            // The same two precondition checks open every device call: not initialized throws
            // InvalidOperationException, released throws ObjectDisposedException.
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetTypeDesignator()");
            

            throw new NotSupportedMethodException(MethodInfo.GetCurrentMethod().Name);
        }
        

        /// <summary>
        /// Gets the product code of device.
        /// </summary>
        /// <returns>Product code as string.</returns>

        public string GetProductCode()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("GetProductCode()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)11; // INFO_GENERAL_READ_REQ byte
            // The 16-bit target is sent most significant byte first, e.g. 2 is sent as 0x00 0x02.
            isiMessage += HelperFunctions.MsOfWord(2);
            isiMessage += HelperFunctions.LsOfWord(2);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            // Any failure from the messaging layer, not only a timeout, is rethrown as
            // TimeoutException carrying the original message text.
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            // A common message instead of the expected response means the request was refused. An
            // authentication refusal and any other refusal become two different exception types.
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string productCode = string.Empty; // Make a variable for product code.
            int subBlockCounter = 0;

            // Byte 0 of the response data is the status and byte 1 the number of sub blocks. The
            // status is read before the length check below.
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                // Status 0 alone is not enough; at least one sub block must be present, or the
                // result stays empty.
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    // Byte 5 holds the string length and the characters start at byte 6. For
                    // example, a length of 7 means bytes 6 to 12 are read.
                    subBlockCounter = 5; // Index to right location
                    int cceeOriginalStrLen = byteArray[subBlockCounter]; // Read Length of the string.
                    trace.TraceVerbose("Lenght of the string: {0}", cceeOriginalStrLen);
                    char[] chArray = new char[cceeOriginalStrLen];
                    subBlockCounter++; // Index to right location
                        
                    for (int i = 0; i < cceeOriginalStrLen; i++)
                    {
                        // Each byte becomes one char directly, so only single-byte character
                        // values come out unchanged.
                        chArray[i] = (char)byteArray[subBlockCounter + i];
                    }
                    
                    productCode = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("Product code string: " + productCode);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return productCode; // Return product code.
        }
        
        /// <summary>
        /// Same read pattern as GetProductCode, with target word 1: length at byte 5, text from
        /// byte 6, and an empty string on failure or a short response.
        /// </summary>
        public string GetPsn()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetPsn()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)11; // INFO_GENERAL_READ_REQ byte
            // Target 1, sent as 0x00 0x01.
            isiMessage += HelperFunctions.MsOfWord(1);
            isiMessage += HelperFunctions.LsOfWord(1);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string psn = string.Empty; // Make a variable for psn.
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    // Same layout as the product code response: the length is at byte 5 and the
                    // text follows it.
                    subBlockCounter = 5; // Index to right location
                    int psnOriginalStrLen = byteArray[subBlockCounter]; // Read Length of the string.
                    trace.TraceVerbose("Lenght of the string: {0}", psnOriginalStrLen);
                    char[] chArray = new char[psnOriginalStrLen];
                    subBlockCounter++; // Index to right location
                        
                    for (int i = 0; i < psnOriginalStrLen; i++)
                    {
                        chArray[i] = (char)byteArray[subBlockCounter+i];
                    }
                    
                    psn = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("PSN string: " + psn);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return psn; // Return psn.
        }
        
        /// <summary>
        /// Same read pattern with target word 8: length at byte 5, text from byte 6, and an empty
        /// string on failure.
        /// </summary>
        public string GetBasicProductCode()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetBasicProductCode()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)11; // INFO_GENERAL_READ_REQ byte
            // Target 8, sent as 0x00 0x08.
            isiMessage += HelperFunctions.MsOfWord(8);
            isiMessage += HelperFunctions.LsOfWord(8);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string basicprodcode = string.Empty; // Make a variable for basic product code.
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    subBlockCounter = 5; // Index to right location
                    int originalStringLen = byteArray[subBlockCounter]; // Read Length of the string.
                    trace.TraceVerbose("Lenght of the string: {0}", originalStringLen);
                    char[] chArray = new char[originalStringLen];
                    subBlockCounter++; // Index to right location
                        
                    for (int i = 0; i < originalStringLen; i++)
                    {
                        chArray[i] = (char)byteArray[subBlockCounter + i];
                    }
                    
                    basicprodcode = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("Basic product code string: " + basicprodcode);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return basicprodcode; // Return basic product code.
        }
        
        /// <summary>
        /// Same read pattern with target word 4: length at byte 5, text from byte 6, and an empty
        /// string on failure.
        /// </summary>
        public string GetModuleCode()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetModuleCode()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)11; // INFO_GENERAL_READ_REQ byte
            // Target 4, sent as 0x00 0x04.
            isiMessage += HelperFunctions.MsOfWord(4);
            isiMessage += HelperFunctions.LsOfWord(4);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string modulecode = string.Empty; // Make a variable for module code.
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    subBlockCounter = 5; // Index to right location
                    int originalStringLen = byteArray[subBlockCounter]; // Read Length of the string.
                    trace.TraceVerbose("Lenght of the string: {0}", originalStringLen);
                    char[] chArray = new char[originalStringLen];
                    subBlockCounter++; // Index to right location
                        
                    for (int i = 0; i < originalStringLen; i++)
                    {
                        chArray[i] = (char)byteArray[subBlockCounter + i];
                    }
                    
                    modulecode = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("Module Code string: " + modulecode);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return modulecode; // Return module code.
        }
        
        /// <summary>
        /// Same read pattern with target 16, here written as two literal bytes 0 and 16. This is
        /// the same request word that GetHwid builds with MsOfWord and LsOfWord.
        /// </summary>
        public string GetHwVersion()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("GetHWversion()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)11; // INFO_GENERAL_READ_REQ byte
            
            // 0x00 then 0x10 is the word 16 written by hand, most significant byte first.
            isiMessage += (byte)0;
            isiMessage += (byte)16;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string hwversion = string.Empty; // Make a variable for hw version.
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    // Length at byte 5 and text from byte 6, as in the other general read
                    // responses.
                    subBlockCounter = 5; // Index to right location
                    int strLen = byteArray[subBlockCounter]; // Read Length of the string.
                    trace.TraceVerbose("Lenght of the string: {0}", strLen);
                    char[] chArray = new char[strLen];
                    subBlockCounter++; // Index to right location
                    
                    Console.WriteLine("");
                        
                    for (int i = 0; i < strLen; i++)
                    {
                        chArray[i] = (char)byteArray[subBlockCounter + i];
                    }
                    
                    hwversion = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("HW version string: " + hwversion);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return hwversion; // Return hw version.
        }
        
        /// <summary>
        /// Sends the same target word 16 as GetHwVersion and parses the response the same way, so
        /// both return the same string for one device.
        /// </summary>
        public string GetHwid()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("GetHwid().");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)11; // INFO_GENERAL_READ_REQ byte
            // Target 16, sent as 0x00 0x10.
            isiMessage += HelperFunctions.MsOfWord(16);
            isiMessage += HelperFunctions.LsOfWord(16);
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string hwid = string.Empty; // Make a variable for hwid.
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    subBlockCounter = 5; // Index to right location
                    int strLen = byteArray[subBlockCounter]; // Read Length of the string.
                    trace.TraceVerbose("Lenght of the string: {0}", strLen);
                    char[] chArray = new char[strLen];
                    subBlockCounter++; // Index to right location
                    
                    Console.WriteLine("");
                    
                    for (int i = 0; i < strLen; i++)
                    {
                        chArray[i] = (char)byteArray[subBlockCounter + i];
                    }
                    
                    hwid = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("HW id string: " + hwid);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return hwid; // Return hwid.
        }
        
        /// <summary>
        /// Uses INFO_VERSION_READ_REQ (id 7) with target 1. The response layout differs from the
        /// general reads: the length is at byte 6 and the text starts at byte 7.
        /// </summary>
        public string GetSwVersion()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetSwVersion()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)7; // INFO_VERSION_READ_REQ byte
            isiMessage += HelperFunctions.MsOfWord(1);
            isiMessage += HelperFunctions.LsOfWord(1);
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string swversion = string.Empty; // Make a variable for sw version.
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    // One byte further in than the general read responses, because the version
                    // response carries an extra byte before the length.
                    subBlockCounter = 6; // Index to right location
                    // The length byte counts one more byte than the text, so one is subtracted.
                    // For example, a length of 9 gives 8 characters read from bytes 7 to 14. A
                    // length byte of 0 gives -1, and the array allocation then throws
                    // OverflowException.
                    int strLen = byteArray[subBlockCounter] - 1; // One less than info says correct.
                    trace.TraceVerbose("Lenght of the string: {0}", strLen);
                    char[] chArray = new char[strLen];
                    subBlockCounter++; // Index to right location
                        
                    for (int i = 0; i < strLen; i++)
                    {
                        chArray[i] = (char)byteArray[subBlockCounter + i];
                    }
                    
                    swversion = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("SW version string: " + swversion);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return swversion; // Return sw version.
        }
        
        /// <summary>
        /// Version read with target 2. The parsing is the same as GetSwVersion: length at byte 6
        /// minus one, text from byte 7.
        /// </summary>
        public string GetEnoswVersion()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetEnoswVersion()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)7; // INFO_VERSION_READ_REQ byte
            // Target 2, sent as 0x00 0x02.
            isiMessage += HelperFunctions.MsOfWord(2);
            isiMessage += HelperFunctions.LsOfWord(2);
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string engoswversion = string.Empty; // Make a variable for sw version.
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[1] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    subBlockCounter = 6; // Index to right location
                    // Same minus-one rule as GetSwVersion: the length byte counts one byte more
                    // than the text.
                    int strLen = byteArray[subBlockCounter] - 1; // One less than info says correct.
                    trace.TraceVerbose("Lenght of the string: {0}", strLen);
                    char[] chArray = new char[strLen];
                    subBlockCounter++; // Index to right location
                        
                    for (int i = 0; i < strLen; i++)
                    {
                        chArray[i] = (char)byteArray[subBlockCounter + i];
                    }
                    
                    engoswversion = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("Type designator string: " + engoswversion);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return engoswversion; // Return sw version.
        }
        
        /// <summary>
        /// Always throws NotSupportedMethodException after the precondition checks; no request is
        /// sent.
        /// </summary>
        public string GetModemSwVersion()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetModemSwVersion()");
            
            throw new NotSupportedMethodException(MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Writes the PSN with message id 13, one sub block 0x4D. Returns true only when response
        /// byte 0 is 0. No length check is made on psn before sending.
        /// </summary>
        public bool WritePsn(string psn)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("WritePSN()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; 
            isiMessage.MessageId = (byte)13;
            
            // The leading 0 and 1 form the sub block count word, here one sub block.
            isiMessage += (byte)0;
            isiMessage += (byte)1;
            isiMessage += (byte)0x4D;
            // The sub block length 16 matches a 9-character PSN: 4 header bytes (0x4D, 16, 0, 9),
            // plus 9 characters, plus the 3 zero bytes at the end, gives 16.
            isiMessage += (byte)16;
            isiMessage += (byte)0;
            // Declared string length of 9 characters.
            isiMessage += (byte)9;
            trace.TraceVerbose("Written PSN string: " + psn);
            foreach (char i in psn) // Make array of requested psn
            {
                isiMessage += (byte)i;
            }
            // Three zero bytes pad the sub block to the declared length of 16.
            isiMessage += (Byte)0;
            isiMessage += (Byte)0;
            isiMessage += (Byte)0;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (respStatus != 0)
            {
                return false; // Return write fail.
            }
            return true;
        }
        
        /// <summary>
        /// Writes the HWID as one sub block 0x5E. The input must be exactly 4 characters, otherwise
        /// InvalidDataException is thrown before anything is sent.
        /// </summary>
        public bool WriteHwid(string hwid)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nWriteHWID()");

            // Make a hardware id string length check
            if(hwid.Length != 4)
            {
                trace.TraceError("HWID string was not 4 characters long, it lenght was: " + hwid.Length);
                trace.TraceError("HWID string was not 4 characters long, string was: " + hwid);
                throw new InvalidDataException(this.ToString());
            }
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; 
            isiMessage.MessageId = (byte)13;

            isiMessage += (byte)0;
            isiMessage += (byte)1;
            // The sub block length 8 is 4 header bytes (0x5E, 8, 0, 4) plus 4 characters, so no
            // padding is needed.
            isiMessage += (byte)0x5E;
            isiMessage += (byte)8;
            isiMessage += (byte)0;
            isiMessage += (byte)4;
            trace.TraceVerbose("Written HWID string: " + hwid);
            foreach (char i in hwid) // Make array of requested hwid
            {
                isiMessage += (byte)i;
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            int subBlockCounter = 0; // Set array counter to right value.
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (respStatus != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the module code as one sub block 0x50. The input must be exactly 7 characters.
        /// </summary>
        public bool WriteModuleCode(string module)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion

            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nWriteModuleCode()");

            // Make a module code string length check
            if (module.Length != 7)
            {
                trace.TraceError("Module code string was not 7 characters long, it lenght was: " + module.Length);
                trace.TraceError("Module code string was not 7 characters long, string was: " + module);
                throw new InvalidDataException(this.ToString());
            }

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)13;

            isiMessage += (byte)0;
            isiMessage += (byte)1;
            isiMessage += (byte)0x50;
            // The sub block length 12 is 4 header bytes, plus 7 characters, plus 1 trailing zero.
            isiMessage += (byte)12;
            isiMessage += (byte)0;
            isiMessage += (byte)7;
            trace.TraceVerbose("Written Module Code string: " + module);
            foreach (char i in module) // Make array of requested module code
            {
                isiMessage += (byte)i;
            }
            // Pads the sub block from 11 to the declared 12 bytes.
            isiMessage += (byte)0;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            Conn.IsiMessage isiMessageReceived;

            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if (HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            int subBlockCounter = 0; // Set array counter to right value.

            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (respStatus != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes the basic product code as sub block 0x4F. It uses the same 7-character layout as
        /// WriteModuleCode.
        /// </summary>
        public bool WriteBasicProductCode(string basicprodcode)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion

            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nWriteBasicProdcode()");

            // Make a basic product code string length check
            if (basicprodcode.Length != 7)
            {
                trace.TraceError("Basic Product Code string was not 7 characters long, it lenght was: " + basicprodcode.Length);
                trace.TraceError("Basic Product Code string was not 7 characters long, string was: " + basicprodcode);
                throw new InvalidDataException(this.ToString());
            }

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)13;

            isiMessage += (byte)0;
            isiMessage += (byte)1;
            isiMessage += (byte)0x4F;
            // The sub block length 12 is 4 header bytes, plus 7 characters, plus 1 trailing zero.
            isiMessage += (byte)12;
            isiMessage += (byte)0;
            isiMessage += (byte)7;
            trace.TraceVerbose("Written Basic Prod Code string: " + basicprodcode);
            foreach (char i in basicprodcode) // Make array of requested basic product code
            {
                isiMessage += (byte)i;
            }
            // Pads the sub block to the declared 12 bytes.
            isiMessage += (byte)0;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            Conn.IsiMessage isiMessageReceived;

            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if (HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            int subBlockCounter = 0; // Set array counter to right value.

            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (respStatus != 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always throws NotSupportedMethodException after the precondition checks; no request is
        /// sent.
        /// </summary>
        public bool WriteProductCode(string prodcode)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion

            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nWriteProdcode()");

            throw new NotSupportedMethodException(MethodInfo.GetCurrentMethod().Name);
        }
        
        /// <summary>
        /// Queries the test server version on the SosTest resource with message 240. It parses a
        /// 3-part version, a release date and a length-prefixed comment.
        /// </summary>
        public ServerVersion TestServerVersion()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nTestServerVersion()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = SosTestResource.ResourceId;
            isiMessage.MessageId = (byte)240;
            
            isiMessage += (byte)2;      
            isiMessage += (byte)0;   
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            // The authentication check comes first here because this method expects a common
            // message as its normal reply. Both refusals become InvalidDataException, not the
            // Braretix device exceptions.
            if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived))
            {
                trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                throw new InvalidDataException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw if authentication is set on.
            }

            // This reply must be a common message; any other message is treated as unsupported.
            if (!HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if response was to right message.
            {
                trace.TraceError("Version did not received!");
                throw new InvalidDataException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw if service is not supported.
            }

            ServerVersion servVersion = new ServerVersion();

            // Bytes 1 to 3 are the version parts, e.g. 1, 2 and 3 give "1.2.3".
            int subBlockCounter = 1; // Skip any rest response messages.
            int msversion = isiMessageReceived.IsiData[subBlockCounter];
            string strmsversion = msversion.ToString();
            subBlockCounter++;
            int lsversion = isiMessageReceived.IsiData[subBlockCounter];
            string strlsversion = lsversion.ToString();
            subBlockCounter++;
            int lsmsversion = isiMessageReceived.IsiData[subBlockCounter];
            string strlsmsversion = lsmsversion.ToString();
            servVersion.version = strmsversion + "." + strlsversion + "." + strlsmsversion;
            trace.TraceVerbose("Server version: " + servVersion.version);

            subBlockCounter++;
            int year = isiMessageReceived.IsiData[subBlockCounter];
            // The year is sent as an offset from 2000, so a byte of 13 means 2013.
            year += 2000;
            subBlockCounter++;
            int month = isiMessageReceived.IsiData[subBlockCounter];
            subBlockCounter++;
            int day = isiMessageReceived.IsiData[subBlockCounter];

            // DateTime rejects a month or day of 0, so both are replaced by 1 when either is zero.
            // For example, 13, 5, 0 becomes 2013-01-01, and the month is lost as well.
            if (month == 0 || day == 0)
            { // If month or day is 0 then this error occurs, so use 1 as replacement.
                trace.TraceWarning("Server reported date having zeros, date:{0}, month:{1}--> convert to ones ", day, month);
                 month = 1;
                 day = 1;
            }
            
            
            DateTime releaseDate = new DateTime(year, month, day); // Convert the server release date to object.

            trace.TraceVerbose("Release date: " + releaseDate);
            servVersion.releaseDate = releaseDate;

            subBlockCounter++;
            // Byte 7 gives the comment length and the characters follow from byte 8.
            int length = isiMessageReceived.IsiData[subBlockCounter]; // Get the rest of the response message containing 
            // extra release information like named version, SVN tag etc.
            char[] chars = new char[length];

            for (int i = 0; i < length; i++)
            {
                subBlockCounter++;
                chars[i] = (char)isiMessageReceived.IsiData[subBlockCounter];
            }
            servVersion.versionComment = new string(chars);
            
            trace.TraceVerbose("Version comment: " + servVersion.versionComment);

            return servVersion;
        }

        /// <summary>
        /// TestServerIsi goes to the parameterless overload. The other server types use message 130
        /// and a two-message exchange.
        /// </summary>
        public ServerVersion TestServerVersion(ServerISIType type)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);

            // This is the only type that uses the message-240 format.
            if (type == ServerISIType.TestServerIsi)
            {
                return TestServerVersion();
            }
            else
            {
                // Construct an ISI message
                Conn.IsiMessage isiMessage = new Conn.IsiMessage();
                isiMessage.Resource = SosTestResource.ResourceId;
                isiMessage.MessageId = (byte)130;

                isiMessage += (byte)1;
                isiMessage += (byte)0;
                isiMessage += (byte)0;
                isiMessage += (byte)0;
                isiMessage += (byte)0;
                isiMessage += (byte)1;
                isiMessage += (byte)2;
                isiMessage += (byte)0x86;
                isiMessage += (byte)0;
                isiMessage += (byte)4;

                trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

                ServerVersion servVersion = new ServerVersion();

                Conn.IsiMessage isiMessageReceived;

                try // Try to send to message.
                {
                    // Send Isi message and wait for response.
                    isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
                }
                catch (Exception e) // Catch all errors.
                {
                    string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                    trace.TraceError(errorMsg);
                    throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
                }

                 
                trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
                if (HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if response was to right message.
                {
                    if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived))
                    {
                        trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                        throw new InvalidDataException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw if authentication is set on.
                    }
                    trace.TraceError("Version did not received!");
                    throw new InvalidDataException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw if service is not supported.
                 }
                else
                {
                    // A first reply with 95 at byte 1 is only an acknowledgement. The version
                    // arrives in a second message, which is awaited with the same timeout.
                    if (isiMessageReceived.IsiData[1] == (byte)95)
                    {

                        try // Try to send to message.
                        {
                            // Wait for the next message.
                            isiMessageReceived = iBraretixMessaging.Wait(myTimeSpan);
                        }
                        catch (Exception e) // Catch all errors.
                        {
                            string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                            trace.TraceError(errorMsg);
                            throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
                        }


                        // The second message must have status 0 at byte 1 and the value 1 at byte
                        // 5. Anything else is reported as unsupported.
                        if (isiMessageReceived.IsiData[1] == (byte)0 && isiMessageReceived.IsiData[5] == (byte)1)
                        {
                        // The version bytes start after the fields at 6 to 9, so the minor/major
                        // pair is read from byte 10.
                        int subBlockCounter = 6;
                        subBlockCounter++; // Get Resource ID
                        subBlockCounter++; // GET STATUS
                        subBlockCounter++; // Get LENGHT
                        subBlockCounter++; // Get offset

                        // RfNtaIsi replies carry two extra bytes before the range and step, so
                        // both move to bytes 12 and 13.
                        if (type == ServerISIType.RfNtaIsi)
                        {
                            subBlockCounter++; // Get tool_version
                            subBlockCounter++; // Get major_version
                        }
                        int range = isiMessageReceived.IsiData[subBlockCounter];
                        string str_range = range.ToString();
                        subBlockCounter++; // Get minor_version
                        int step = isiMessageReceived.IsiData[subBlockCounter];
                        string str_step = step.ToString();
                        
                        // The result has two parts only, e.g. range 4 and step 7 give "4.7". The
                        // release date and the comment are left unset.
                        servVersion.version = str_range + "." + str_step;
                        trace.TraceVerbose("Server version: " + servVersion.version);

                    }
                        else
                        {
                        throw new InvalidDataException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw if service is not supported.
                        }

                    }
                    else
                    {
                        throw new InvalidDataException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw if service is not supported.
                    }
                     
                }
                return servVersion;
            }
        }

        /// <summary>
        /// Converts the enum to its int value and forwards it.
        /// </summary>
        public ComponentInfo DeviceComponentInfo(InfoComponentInfoTarget component)
        {
            return DeviceComponentInfo((int)component);
        }
        
        /// <summary>
        /// Requests component info with message 32. It parses each INFO_SB_COMPONENT_INFO sub
        /// block, which holds two INFO_SB_DETAILS blocks: a title and its data.
        /// </summary>
        public ComponentInfo DeviceComponentInfo(int component)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetModemSwVersion()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)32;

            // The component id is sent as a single byte, so ids above 255 wrap.
            isiMessage += (byte)component;
            isiMessage += (byte)0;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            ComponentInfo componentInfo = new ComponentInfo(); // Create instance of ComponentInfo class.
            
            int subBlockCounter = 0;
            
            componentInfo.componentId = isiMessageReceived.IsiData[subBlockCounter];
            subBlockCounter++;
            componentInfo.respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Component ID: " + componentInfo.componentId);
            trace.TraceVerbose("Response status: " + componentInfo.respStatus);
            Console.WriteLine("Component ID: " + componentInfo.componentId);
            Console.WriteLine("Response status: " + componentInfo.respStatus);
            // Bytes 2 to 5 are skipped, and byte 6 holds the number of component sub blocks.
            subBlockCounter++; // Skip other
            subBlockCounter++;
            subBlockCounter++;
            subBlockCounter++;
            int subblocksum = isiMessageReceived.IsiData[subBlockCounter];
            Console.WriteLine("Number of SubBlocks: " + subblocksum);
            // The array is sized from the count even when the status is not OK, so a failed reply
            // can still return empty entries.
            componentInfo.componentInfos = new Info[subblocksum];
            
            if (componentInfo.respStatus == 0)
            {
                if (subblocksum > 0)
                {
                    subBlockCounter++;
                    for (int i = 0; i < subblocksum; i++)
                    {
                        // Each entry must start with id 5. A mismatch aborts the whole parse with
                        // InvalidDataException.
                        if (isiMessageReceived.IsiData[subBlockCounter] != 5)
                        {
                            string error = string.Format("SB ID didn't match, suppose to be INFO_SB_COMPONENT_INFO (= 0x05), but was:0x{0:x2}",
                                                       isiMessageReceived.IsiData[subBlockCounter]);
                            trace.TraceError(error);
                            throw new InvalidDataException(error);
                        }
                        subBlockCounter++;
                        int sbLengthComponentInfo = isiMessageReceived.IsiData[subBlockCounter];
                        Console.WriteLine("SB lenght:" + sbLengthComponentInfo);
                        subBlockCounter++;
                        subBlockCounter++;
                        // The start of the title block is kept so that the next block is found
                        // through its declared length, not through the string length.
                        int oldSubBlockCounterTitle = subBlockCounter;
                        subBlockCounter++;
                        if (isiMessageReceived.IsiData[subBlockCounter] != 6)
                        {
                            string error = string.Format("SB ID didn't match, suppose to be INFO_SB_DETAILS (= 0x06), but was:0x{0:x2}",
                                           isiMessageReceived.IsiData[subBlockCounter]);
                            trace.TraceError(error);
                            throw new InvalidDataException(error);
                        }
                        subBlockCounter++;
                        int lengthOfTitle = isiMessageReceived.IsiData[subBlockCounter];
                        subBlockCounter++;
                        // The string length byte includes one extra byte that is not read, so one
                        // is subtracted, as in GetSwVersion.
                        int strLen = isiMessageReceived.IsiData[subBlockCounter]-1;
                        char[] chArray = new char[strLen];

                        for (int m = 0; m < strLen; m++)
                        {
                            subBlockCounter++;
                            chArray[m] = (char)isiMessageReceived.IsiData[subBlockCounter];
                        }

                        // Skipping by the declared block length also jumps over any padding after
                        // the string.
                        subBlockCounter = oldSubBlockCounterTitle + lengthOfTitle;
                        subBlockCounter++;
                        int oldSubBlockCounterInfodata = subBlockCounter;
                        if (isiMessageReceived.IsiData[subBlockCounter] != 6)
                        {
                            string error = string.Format("SB ID didn't match, suppose to be INFO_SB_DETAILS (= 0x06), but was:0x{0:x2}",
                                           isiMessageReceived.IsiData[subBlockCounter]);
                            trace.TraceError(error);
                            throw new InvalidDataException(error);
                        }
                        subBlockCounter++;
                        int lengthOfInfodata = isiMessageReceived.IsiData[subBlockCounter];
                        subBlockCounter++;
                        int strLen2 = isiMessageReceived.IsiData[subBlockCounter] - 1;
                        char[] chArray2 = new char[strLen2];

                        for (int m = 0; m < strLen2; m++)
                        {
                            subBlockCounter++;
                            chArray2[m] = (char)isiMessageReceived.IsiData[subBlockCounter];
                        }

                        // The next component sub block is found from the data block's declared
                        // length.
                        subBlockCounter = oldSubBlockCounterInfodata + lengthOfInfodata;
                        componentInfo.componentInfos[i].title = new string(chArray);
                        componentInfo.componentInfos[i].infodata = new string(chArray2);
                    }
                    // The enum name minus its prefix gives the readable name, e.g.
                    // INFO_COMPONENT_ID_X becomes "X". An id with no enum member turns into its
                    // number.
                    InfoComponentInfoTarget info = (InfoComponentInfoTarget)componentInfo.componentId;
                    componentInfo.componentName = info.ToString().Replace("INFO_COMPONENT_ID_", string.Empty);
                }
                else
                {
                    trace.TraceWarning("There where no Sub blocks in response, even the status was OK.");
                }
            }
            else
            {
                trace.TraceWarning("Component responded NOK to status.");
            }
            return componentInfo; // Return component info content
        }
        
        /// <summary>
        /// Sends one component request for each enum value in turn and keeps only the components
        /// that answered with status 0. The time taken grows with the number of enum members.
        /// </summary>
        public List<DeviceHwList> DeviceHwInfoList()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            
            List<DeviceHwList> deviceHwInfoList = new List<DeviceHwList>(); // Create a list for device info.
            
            foreach(int itemInEnums in Enum.GetValues(typeof(InfoComponentInfoTarget))) // Go through componentIDs which are enumerated.
            {
                // Any exception from a single component, such as a timeout or a parse error, ends
                // the whole list. It is not skipped.
                ComponentInfo componentInfo = this.DeviceComponentInfo(itemInEnums); // Read Component Info content of each device.
                if (componentInfo.respStatus == 0) // Only if there is valid info add it to list.
                {
                    DeviceHwList deviceHwList = new DeviceHwList(); // Create class instance.
                    deviceHwList.componentId = componentInfo.componentId; // Copy component ID.
                    deviceHwList.componentInfos = componentInfo.componentInfos; // Copy all ComponentInfo array.
                    // Just to give the information from componentID in string format.
                    componentName = string.Empty;
                    InfoComponentInfoTarget info = (InfoComponentInfoTarget)deviceHwList.componentId;
                    componentName = info.ToString().Replace("INFO_COMPONENT_ID_", string.Empty); // remove part of the enum.
                    deviceHwList.componentName = componentName; // Copy enumerated component ID name.
                    deviceHwInfoList.Add(deviceHwList); // Add instance into list.
                }
            }
            
            return deviceHwInfoList; // Return device info list.
        }
        
        /// <summary>
        /// General read with target 256, sent as 0x01 0x00. The result is a single character, not a
        /// length-prefixed string.
        /// </summary>
        public string GetBomCode()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nGetBomCode()");

            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)11; // INFO_GENERAL_READ_REQ byte
            isiMessage += HelperFunctions.MsOfWord(256);
            isiMessage += HelperFunctions.LsOfWord(256);

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            string bomcode = string.Empty; // Make a variable for bom code.
            
            int subBlockCounter = 0;
            
            // Post-increments move the index: the status is read at 0 and the sub block count at
            // 1.
            int respStatus = isiMessageReceived.IsiData[subBlockCounter++];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength > 2) // If response data lenght is more than 2
            {
                if (respStatus == 0 && isiMessageReceived.IsiData[subBlockCounter++] > 0) // If status is OK
                {
                    byte[] byteArray = isiMessageReceived.IsiData;
                    // The index moves from 2 to 4, where the one character of the BOM code is
                    // stored.
                    subBlockCounter = subBlockCounter+2; // Index to right location
                    char[] chArray = new char[1]; // Make only one char.
                    chArray[0] = (char)byteArray[subBlockCounter]; // Get the char.
                    bomcode = new string(chArray); // Convert char table to string.
                    trace.TraceVerbose("Module Code string: " + bomcode);
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return bomcode; // Return bom code.
        }
        
        
        /// <summary>
        /// Sends a software channel change request to the device.
        /// </summary>
        /// <returns>Response status.</returns>
        /// <exception cref="InvalidOperationException">Not initialized.</exception>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        /// <exception cref="BraretixDeviceException">Not supported by device.</exception>
        /// <exception cref="BraretixDeviceAuthenticationException">Authenticate DUT before usage.</exception>
        /// <exception cref="TimeoutException">Sending of the message timed out.</exception>
        public int ChangeChannelReq()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nChangeChannelReq()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x33;
            
            // The request carries one zero byte as its only payload.
            isiMessage += (byte)0;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int respStatus = 0;
            // respStatus is used as the index 0 here, so byte 0 is the status.
            respStatus = isiMessageReceived.IsiData[respStatus];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            return respStatus;
            
        }
        
        /// <summary>
        /// Reads the config ID item from a devices NVAM.
        /// </summary>
        /// <param name="id">Config ID.</param>
        /// <param name="messageVersion">Message version.</param> 
        /// <param name="data">Data of the item.</param>
        /// <returns>Response status.</returns>
        /// <exception cref="InvalidOperationException">Not initialized.</exception>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        /// <exception cref="BraretixDeviceException">Not supported by device.</exception>
        /// <exception cref="BraretixDeviceAuthenticationException">Authenticate DUT before usage.</exception>
        /// <exception cref="TimeoutException">Sending of the message timed out.</exception>
        public int info_navitem_read_req(uint id, int messageVersion , out byte[] data)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_navitem_read_req()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x10;
            // The sub block count word, 0x0001.
            isiMessage += (byte)0;
            isiMessage += (byte)1;
            isiMessage += (byte)92; // 0x5C
            // The sub block length 8 is 4 header bytes (0x5C, 8, version, 0) plus the 4-byte id.
            isiMessage += (byte)8; // one id 4 bytes and two unsigned chars
            isiMessage += (byte)messageVersion;
            isiMessage += (byte)0; // start of array for DWORD == unsigned int
            
            // The 32-bit id is sent most significant byte first, e.g. 0x00012345 becomes 00 01 23
            // 45.
            isiMessage += HelperFunctions.HiByteOfDWord(id);
            isiMessage += HelperFunctions.HMidByteOfDWord(id);
            isiMessage += HelperFunctions.LMidByteOfDWord(id);
            isiMessage += HelperFunctions.LoByteOfDWord(id);
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 4;
            
            // The status starts at 1 so that a reply too short to hold a status counts as failure.
            // data is always non-null, with length 0 in that case.
            int status = 1;
            data = new byte[0];
            if (isiMessageReceived.IsiDataLength > 4)
            {
                status = isiMessageReceived.IsiData[subBlockCounter];
                trace.TraceVerbose("Response status: {0}", status);
                Console.WriteLine("Response status: {0}", status);
                if (status == 0)
                {
                    // The item length is at byte 10 and the item bytes start at byte 11.
                    subBlockCounter = 10;
                    int lengthOfItem = isiMessageReceived.IsiData[subBlockCounter];
                    trace.TraceVerbose("Lenght of the item: {0}", lengthOfItem);
                    data = new byte[lengthOfItem];
                    subBlockCounter++;
                    for (int i = 0; i < lengthOfItem; i++)
                    {
                        data[i] = isiMessageReceived.IsiData[subBlockCounter + i];
                    }
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return status;
        }
        
        /// <summary>
        /// Read a file(s) from a device.
        /// </summary>
        /// <param name="filePath">Path of the file to read.</param>
        /// <param name="data">Data of the file.</param>
        /// <returns>Response status.</returns>
        /// <exception cref="InvalidOperationException">Not initialized.</exception>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        /// <exception cref="BraretixDeviceException">Not supported by device.</exception>
        /// <exception cref="BraretixDeviceAuthenticationException">Authenticate DUT before usage.</exception>
        /// <exception cref="TimeoutException">Sending of the message timed out.</exception>
        public int info_file_read_req(string filePath , out byte[] data)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_file_read_req()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x26;
            isiMessage += (byte)0;
            isiMessage += (byte)0x00;
            // The length counts the terminating zero, e.g. "/a.txt" is sent as 7. Paths of 255
            // characters or more wrap this byte.
            isiMessage += (byte)(filePath.Length + 1);
            trace.TraceVerbose("filePath: " + filePath);
            foreach (char i in filePath)
            {
                // Each char is cut to its low byte, so the path must be single-byte text.
                isiMessage += (byte)i;
            }
            isiMessage += (byte)0;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            data = new byte[0];
            if (isiMessageReceived.IsiDataLength > 2)
            {
                if (respStatus == 0)
                {
                    // The length is most significant byte first, e.g. 0x01 0x00 means 256 bytes,
                    // read from byte 4 onward.
                    int lengthOfItem = HelperFunctions.UMsLsToWord(isiMessageReceived.IsiData[2], isiMessageReceived.IsiData[3]);
                    trace.TraceVerbose("Lenght of the item: {0}", lengthOfItem);
                    data = new byte[lengthOfItem];
                    for (int i = 0; i < lengthOfItem; i++)
                    {
                        data[i] = isiMessageReceived.IsiData[4+i];
                    }
                }
                else
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return respStatus; 
        }
        
        /// <summary>
        /// Write a file(s) to a device.
        /// </summary>
        /// <param name="filePath">Path of the file to write. eg."/etc/sw_version.txt"</param>
        /// <param name="fileData">Data of the file to be written.</param>
        /// <returns>Status response.</returns>
        /// <exception cref="InvalidOperationException">Not initialized.</exception>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        /// <exception cref="BraretixDeviceException">Not supported by device.</exception>
        /// <exception cref="BraretixDeviceAuthenticationException">Authenticate DUT before usage.</exception>
        /// <exception cref="TimeoutException">Sending of the message timed out.</exception>
        public int info_file_write_req(string filePath, byte[] fileData)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_file_read_req()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x28;
            isiMessage += (byte)0;
            isiMessage += (byte)(filePath.Length + 1);
            trace.TraceVerbose("filePath: " + filePath);
            foreach (char i in filePath)
            {
                isiMessage += (byte)i;
            }
            isiMessage += (byte)0;
            
            // The data length is sent most significant byte first.
            isiMessage += HelperFunctions.MsOfWord((ushort)fileData.Length);
            isiMessage += HelperFunctions.LsOfWord((ushort)fileData.Length);
            foreach(byte i in fileData)
            {
                isiMessage += i;
            }
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            // The status is returned unchanged; a non-zero status is only logged here.
            if (isiMessageReceived.IsiDataLength >= 2)
            {
                if (respStatus != 0)
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return respStatus; 
        }
        
        /// <summary>
        /// Writes items into NVAM.
        /// </summary>
        /// <param name="dict">config and its content.</param>
        /// <param name="statusDatas">Status response data.</param>
        /// <returns>Status value.</returns>
        public int info_navitem_write_req(Dictionary<string, List<byte>> dict, out byte[] statusDatas)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_navitem_read_req()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x12; // INFO_WRITE_NVITEM_REQ 0x12
            // The item count word. Counts over 65,535 are cut by the ushort cast.
            isiMessage += HelperFunctions.MsOfWord((ushort)dict.Count);
            isiMessage += HelperFunctions.LsOfWord((ushort)dict.Count);

            foreach (var item in dict)
            {
                // A key without '_' throws IndexOutOfRangeException, and non-numeric parts throw
                // FormatException, before anything is sent.
                uint config = Convert.ToUInt32(item.Key.Split('_')[0]);
                int instance = Convert.ToInt32(item.Key.Split('_')[1]);

                // start array for config.
                isiMessage += (byte)0x5A;

                // start array for pdata size.
                int plength = 0;
                // Item data is padded up to a multiple of 4 bytes, e.g. 5 bytes become 8 and 8
                // stay 8.
                if (item.Value.Count % 4 != 0)
                {
                    plength = (item.Value.Count / 4 + 1) * 4;
                }
                else
                {
                    plength = item.Value.Count;
                }
                // The sub block length is 8 header bytes (0x5A, length, count, instance, 4 config
                // bytes) plus the padded data. For example, 5 data bytes give 16. A result above
                // 255 wraps.
                isiMessage += (byte)(8 + plength);

                // pdata count.
                isiMessage += (byte)item.Value.Count;

                //start array for instance.
                isiMessage += (byte)instance;

                // start array for DWORD.
                isiMessage += HelperFunctions.HiByteOfDWord(config);
                // The config id is sent most significant byte first, after the instance byte.
                isiMessage += HelperFunctions.HMidByteOfDWord(config);
                isiMessage += HelperFunctions.LMidByteOfDWord(config);
                isiMessage += HelperFunctions.LoByteOfDWord(config);

                //start array for pdata
                foreach (byte val in item.Value)
                {
                    isiMessage += val;
                }

                // Zero bytes fill the item up to the padded length given in the length byte; for
                // example, 5 data bytes get 3 zeros.
                if (item.Value.Count % 4 != 0)
                {
                    for (int i = 0; i < 4 - (item.Value.Count % 4); i++)
                    {
                        isiMessage += (byte)0x00;
                    }
                }
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));

            Conn.IsiMessage isiMessageReceived;

            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if (HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }

            // The status is at byte 4, as in the read response; the status data length is at
            // bytes 6 and 7, and the status bytes follow from byte 8.
            int subBlockCounter = 6;

            int status = 1;
            statusDatas = new byte[0];
            if (isiMessageReceived.IsiDataLength > 6)
            {
                status = isiMessageReceived.IsiData[4];
                int statusLength = HelperFunctions.UMsLsToWord(isiMessageReceived.IsiData[subBlockCounter], isiMessageReceived.IsiData[subBlockCounter + 1]);
                trace.TraceVerbose("Response statusLength: {0}", statusLength);
                Console.WriteLine("Response statusLength: {0}", statusLength);
                subBlockCounter++;
                subBlockCounter++;

                statusDatas = new byte[statusLength];
                for (int i = 0; i < statusLength; i++)
                {
                    statusDatas[i] = isiMessageReceived.IsiData[subBlockCounter + i];
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return status; 
        }

        /// <summary>
        /// Deletes a device file with message 0x30, using the same path encoding as the file write:
        /// length including the zero, the chars, then the zero.
        /// </summary>
        public int info_file_delete_req(string filePath)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_file_read_req()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x30;
            isiMessage += (byte)0;
            // The length includes the trailing zero added after the loop.
            isiMessage += (byte)(filePath.Length + 1);
            trace.TraceVerbose("filePath: " + filePath);
            foreach (char i in filePath)
            {
                isiMessage += (byte)i;
            }
            isiMessage += (byte)0;
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength >= 2)
            {
                if (respStatus != 0)
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return respStatus; 
        }
        
        /// <summary>
        /// Writes dirty items (those written with notify = FALSE) to persistent storage.
        /// </summary>
        public int info_flushing_nvitem_req()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_flushing_nvitem_req()");
            
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)0x14;
            isiMessage += (byte)0;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            return respStatus; 
        }
        
        /// <summary>
        /// Backup NVAM.
        /// </summary>
        /// <returns>0 Succeeds, otherwise failed.</returns>
        public int info_backup_nvitem_req(int bkFlag)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_backup_nvitem_req()");
            
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)0x40;
            if(bkFlag == 1)
                isiMessage += (byte)1;
            else if(bkFlag == 2)
                isiMessage += (byte)2;
            isiMessage += (byte)0;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength >= 2)
            {
                if (respStatus != 0)
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return respStatus; 
        }
        
        /// <summary>
        /// Writes golden copy into storage.
        /// </summary>
        /// <returns>0 Succeeds, otherwise failed.</returns>
        public int info_golden_copy_req()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_golden_copy_req()");

            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)0x44;
            isiMessage += (byte)0;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 1;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength >= 2)
            {
                if (respStatus != 0)
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return respStatus; 
        }

        /// <summary>
        /// Restore NVAM.
        /// </summary>
        /// <returns>0 Succeeds, otherwise failed.</returns>
        public int info_restore_nvitem_req(int bkFlag)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_restore_nvitem_req()");
            
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)0x42;
            if(bkFlag == 1)
                isiMessage += (byte)1;
            else if(bkFlag == 2)
                isiMessage += (byte)2;
            isiMessage += (byte)0;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            trace.TraceVerbose("Response status: {0}", respStatus);
            Console.WriteLine("Response status: {0}", respStatus);
            if (isiMessageReceived.IsiDataLength >= 2)
            {
                if (respStatus != 0)
                {
                    trace.TraceWarning("Response status FAIL or sub block not in response msg.");
                }
            }
            else
            {
                trace.TraceWarning("Isi data lenght was too low in response message to have the string included.");
            }
            return respStatus; 
        }
        
        /// <summary>
        /// Sends message 0x55 with no payload and returns byte 0 cast to InfoGeneralSym. A value
        /// with no matching member is returned as a bare number.
        /// </summary>
        public InfoGeneralSym info_ping_infodaemon_req()
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\ninfo_restore_nvitem_req()");
            
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            isiMessage.Resource = PhoneInfoResource.ResourceId;
            isiMessage.MessageId = (byte)0x55;
            // no data
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;

            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }

            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }
            
            int subBlockCounter = 0;
            
            int respStatus = isiMessageReceived.IsiData[subBlockCounter];
            return (InfoGeneralSym)respStatus;
        }
        
        /// <summary>
        /// Logcat save function reproduces data in .txt file and returns possible iterations into log.
        /// </summary>
        /// <param name="strLogTitle">Title of the log.</param>
        /// <param name="serverType">Server type.</param>
        /// <param name="logLevel">Log level.</param>
        /// <returns>0 success, -1 if the response has no pieces.</returns>
        public int ReadLogcatSave(string strLogTitle, byte serverType, byte logLevel)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nReadLogcatSave()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();
            
            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x51;
            isiMessage += serverType;
            isiMessage += logLevel;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }

            int subBlockCounter = 0;
            // Byte 0 of the first reply holds the total piece count. A count of 0 returns -1 and
            // saves nothing.
            int num_pieces = isiMessageReceived.IsiData[subBlockCounter];
            if (num_pieces < 1)
            {
                return -1;
            }

            LogcatContent lcResponse = new LogcatContent();
            
            subBlockCounter++;
            // Each piece has the layout order at byte 1, a 4-byte size at bytes 2 to 5, and the
            // text from byte 6.
            lcResponse.nOrderNum = isiMessageReceived.IsiData[subBlockCounter];
            subBlockCounter++;
            lcResponse.nSize = HelperFunctions.fourBytesToInt32(isiMessageReceived.IsiData[subBlockCounter],
                                                  isiMessageReceived.IsiData[subBlockCounter + 1],
                                                  isiMessageReceived.IsiData[subBlockCounter + 2],
                                                  isiMessageReceived.IsiData[subBlockCounter + 3]);
            subBlockCounter = subBlockCounter + 4;

            lcResponse.strData = HelperFunctions.ByteArrayToString(isiMessageReceived.IsiData, subBlockCounter, lcResponse.nSize);
            
            int index = 0;
            LogcatContent[] lcExpandResponse = new LogcatContent[num_pieces - 1];

            // Each further piece is awaited with the full timeout, so n pieces can take up to n
            // times the timeout. Any failure aborts the save with TimeoutException.
            for (int i = 0; i < (num_pieces - 1); i++)
            {
                try
                {    // Wait.
                    isiMessageReceived = iBraretixMessaging.WaitInd(myTimeSpan);
                }
                catch (Exception e) // Catch all errors.
                {
                    string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                    trace.TraceError(errorMsg);
                    throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
                }
                
                // Indications use the same layout as the first reply, so parsing again starts at
                // byte 1.
                index = 1;
                
                lcExpandResponse[i] = new LogcatContent();
                lcExpandResponse[i].nOrderNum = isiMessageReceived.IsiData[index];
                index++;
                lcExpandResponse[i].nSize = HelperFunctions.fourBytesToInt32(isiMessageReceived.IsiData[index],
                                       isiMessageReceived.IsiData[index + 1],
                                       isiMessageReceived.IsiData[index + 2],
                                       isiMessageReceived.IsiData[index + 3]);
                // increase the index pointer
                index = index + 4;

                lcExpandResponse[i].strData = HelperFunctions.ByteArrayToString(isiMessageReceived.IsiData, index, lcExpandResponse[i].nSize);

            }

            // merge the responses into one line
            if (num_pieces > 1)
            {
                // The extra pieces may arrive out of order, so they are sorted by order number
                // before being joined.
                MergeLogcatExpandResponse(lcResponse, lcExpandResponse, num_pieces - 1);
            }
            
            lcResponse.strTitle = strLogTitle;
            lcResponse.nLevel = logLevel;
            
            LogcatToSerialize logContent = new LogcatToSerialize(lcResponse);
            SerialLogcat serialLog = new SerialLogcat();
            // Type 1 marks a logcat file. ReadDmesgSave passes 2.
            serialLog.SerializeLogcat(logContent, strLogSaveDirectory, 1);
            
            return 0;
        }
        
        /// <summary>
        /// Dmesg save function reproduces data in .txt file and returns possible iterations into log.
        /// </summary>
        /// <param name="strDmesgTitle">Title of the log.</param>
        /// <returns>0 success, -1 if the response has no pieces.</returns>
        /// <exception cref="InvalidOperationException">Not initialized.</exception>
        /// <exception cref="ObjectDisposedException">Object has been disposed.</exception>
        /// <exception cref="BraretixDeviceException">Not supported by device.</exception>
        /// <exception cref="BraretixDeviceAuthenticationException">Authenticate DUT before usage.</exception>
        /// <exception cref="TimeoutException">Sending of the message timed out.</exception>
        public int ReadDmesgSave(string strDmesgTitle)
        {
            #region Preconditions
            if (!IsInitialized())
                throw new InvalidOperationException("Not initialized.");

            if (IsReleased())
                throw new ObjectDisposedException(ToString());
            #endregion
            
            trace.TraceInformation("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("\r\nReadLogcatSave()");
            
            // Construct an ISI message
            Conn.IsiMessage isiMessage = new Conn.IsiMessage();

            isiMessage.Resource = PhoneInfoResource.ResourceId; // Same as INFO_SERVER
            isiMessage.MessageId = (byte)0x53;
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessage, true));
            
            Conn.IsiMessage isiMessageReceived;
            
            try // Try to send to message.
            {
                // Send Isi message and wait for response.
                isiMessageReceived = iBraretixMessaging.SendAndReceive(isiMessage, myTimeSpan);
            }
            catch (Exception e) // Catch all errors.
            {
                string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                trace.TraceError(errorMsg);
                throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
            }
            
            trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(isiMessageReceived, false));
            if(HelperFunctions.IsThisCommonMsg(isiMessageReceived)) // Check if there is a common message
            {
                if (HelperFunctions.IsThisCommonAuthMsg(isiMessageReceived)) // Check if authentication is set on.
                {
                    trace.TraceError("This Service: {0} requires authentication before usage!", MethodInfo.GetCurrentMethod().Name);
                    throw new BraretixDeviceAuthenticationException("Service: " + MethodInfo.GetCurrentMethod().Name + " requires authentication before usage!"); // Throw new BraretixDeviceAuthenticationException if authentication is set on.
                }
                trace.TraceError("This service {0} is not supported by the device!", MethodInfo.GetCurrentMethod().Name); // If authentication is not set on then show an error.
                throw new BraretixDeviceException("Service: " + MethodInfo.GetCurrentMethod().Name + " is not supported by the device!"); // Throw new BraretixDeviceException if service is not supported.
            }

            int subBlockCounter = 0;
            // A piece count of 0 returns -1 and saves nothing.
            int num_pieces = isiMessageReceived.IsiData[subBlockCounter];
            if (num_pieces < 1)
            {
                return -1;
            }

            LogcatContent lcResponse = new LogcatContent();

            subBlockCounter++;

            // Same layout as the logcat pieces: order at byte 1, size at bytes 2 to 5, text from
            // byte 6.
            lcResponse.nOrderNum = isiMessageReceived.IsiData[subBlockCounter];
            subBlockCounter++;
            lcResponse.nSize = HelperFunctions.fourBytesToInt32(isiMessageReceived.IsiData[subBlockCounter],
                                                  isiMessageReceived.IsiData[subBlockCounter + 1],
                                                  isiMessageReceived.IsiData[subBlockCounter + 2],
                                                  isiMessageReceived.IsiData[subBlockCounter + 3]);
            subBlockCounter = subBlockCounter + 4;

            lcResponse.strData = HelperFunctions.ByteArrayToString(isiMessageReceived.IsiData, subBlockCounter, lcResponse.nSize);
            
            int index = 0;
            LogcatContent[] lcExpandResponse = new LogcatContent[num_pieces - 1];

            for (int i = 0; i < (num_pieces - 1); i++)
            {
                try
                {    // Wait.
                    isiMessageReceived = iBraretixMessaging.WaitInd(myTimeSpan);
                }
                catch (Exception e) // Catch all errors.
                {
                    string errorMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodInfo.GetCurrentMethod().Name.Clone(), e.Message);
                    trace.TraceError(errorMsg);
                    throw new TimeoutException(errorMsg); // Throw new TimeoutException if sending fails.
                }

                index = 1;

                lcExpandResponse[i] = new LogcatContent();
                lcExpandResponse[i].nOrderNum = isiMessageReceived.IsiData[index];
                index++;
                lcExpandResponse[i].nSize = HelperFunctions.fourBytesToInt32(isiMessageReceived.IsiData[index],
                                       isiMessageReceived.IsiData[index + 1],
                                       isiMessageReceived.IsiData[index + 2],
                                       isiMessageReceived.IsiData[index + 3]);
                // increase the index pointer
                index = index + 4;

                lcExpandResponse[i].strData = HelperFunctions.ByteArrayToString(isiMessageReceived.IsiData, index, lcExpandResponse[i].nSize);
                
            }

            // merge the responses into one line
            if (num_pieces > 1)
            {
                MergeLogcatExpandResponse(lcResponse, lcExpandResponse, num_pieces - 1);
            }
            
            lcResponse.strTitle = strDmesgTitle;
            
            LogcatToSerialize logContent = new LogcatToSerialize(lcResponse);
            SerialLogcat serialLog = new SerialLogcat();
            // Type 2 marks a dmesg file.
            serialLog.SerializeLogcat(logContent, strLogSaveDirectory, 2);
            
            return 0;
        }
        
        /// <summary>
        /// If Response message has more pieces of information, this method merges all into one string
        /// </summary>
        /// <param name="targetContent">Root response to extend.</param>
        /// <param name="expandContent">Expanded responses.</param>
        /// <param name="numContent">number of expanded Response log strings</param>
        public void MergeLogcatExpandResponse(LogcatContent targetContent, LogcatContent[] expandContent, int numContent)
        {
            // Add them to third table
            LogcatContent[] finalContent = new LogcatContent[numContent];
            bool found = false;
            // find order one by one
            for (int i = 0; i < numContent; i++)
            {   // find the LogcatContent from expand response, put it to position.
                found = false;
                for (int j = 0; j < numContent; j++)
                {
                    // Once the matching piece for slot i is found, the inner loop stops. With
                    // duplicate order numbers the first match wins.
                    if (found == false)
                    {
                        if (i != (expandContent[j].nOrderNum - 2))
                            continue;
                        else
                        {
                            finalContent[i] = expandContent[j];
                            found = true;
                        }
                    }
                    else
                        break;
                }
            }

            for (int i = 0; i < numContent; i++)
            {   // expand expand responses to root response
                // The sizes and the texts are both added up, so nSize stays equal to the total
                // length of the joined data.
                targetContent.nSize = targetContent.nSize + finalContent[i].nSize;
                targetContent.strData = targetContent.strData + finalContent[i].strData;
            }
        }
    }
}
