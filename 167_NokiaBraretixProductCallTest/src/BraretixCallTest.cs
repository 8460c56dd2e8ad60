namespace Nokia.Braretix.Product.CallTest
{
using System;
using System.Collections.Generic;
using System.Reflection;
    using Nokia.Fuse.Messages;
    using Nokia.Braretix.Connectivity;
    using Nokia.Braretix.Connectivity.Messaging;
    using Nokia.Marvin;
    using Nokia.Marvin.Utilities;

    using Nokia.RD.MessageAPI.CallTest;


/// <summary>
/// System Module Product Class
/// </summary>
public class BraretixCallTest: IBraretixCallTest
{
    /// <summary>
    /// Dictionary containing BraretixCallTestInstances.
    /// </summary>
    private static readonly Dictionary<string, BraretixCallTest> BraretixCallTestInstances;

    /// <summary>
    /// Lock object for Dictionary access synchronization.
    /// </summary>
    private static readonly object BraretixCallTestInstancesFlagLock;

    /// <summary>
    /// Connection object from constructor.
    /// </summary>
    private readonly IBraretixConnection BraretixConn;

    /// <summary>
    /// Reference to IBraretixIsiMessaging.
    /// </summary>
    private IBraretixIsiMessaging iBraretixMessaging;

    /// <summary>
    /// Returns BraretixConnection object.
    /// </summary>
    public IBraretixConnection BraretixConnection
    {
        get { return BraretixConn; }
    }

    /// <summary>
    /// Amount of application instances of this object
     /// </summary>
    private int referenceCount;

    /// <summary>
    /// Flag if object is released.
    /// </summary>
    private bool released;

    /// <summary>
    /// Flag if object is initialized.
    /// </summary>
    private bool initialized;

    /// <summary>
    /// Connection's ConnectionId.
    /// </summary>
    private string connectionId;


    /// <summary>
    /// MarvinTraceSource for BraretixCallTest object.
    /// </summary>
    private MarvinTraceSource trace;

    /// <summary>
    /// The name of the class (used for logging).
    /// </summary>
    private string componentName;

    /// <summary>
    /// Response timeout in ticks.
    /// </summary>
    private long myTimeout = 50000000; // 5 sec

    /// <summary>
    /// Kept in step with myTimeout by the ConfigureTimeout setter; this TimeSpan is the value every
    /// request actually passes to SendAndReceive.
    /// </summary>
    private TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);

    /// <summary>
    /// Creates the instance dictionary and its lock object.
    /// </summary>
    static BraretixCallTest()
    {
        BraretixCallTestInstancesFlagLock = new object();
        BraretixCallTestInstances = new Dictionary<string, BraretixCallTest>();
    }


    /// <summary>
    /// Constructor 
    /// </summary>
    /// <param name="braretixConnection">BraretixConnection connection object to use.</param>
    /// <returns>Nothing.</returns>
    protected BraretixCallTest(IBraretixConnection braretixConnection)
    {
        // Check inputs for null
        if (null == braretixConnection)
        {
            throw new ArgumentNullException("braretixConnection");
        }

        // Set connection.
        this.connectionId = braretixConnection.GetConnectionId();
        this.BraretixConn = braretixConnection;

        // For tracing lcre.
        MethodBase method = MethodBase.GetCurrentMethod();

        // Init MarvinTraceSource
        this.trace = new MarvinTraceSource(method.DeclaringType.Namespace);
        this.trace.TraceVerbose("{0} being initialized.", method.Name);

        // Log the version of this product dll.
        this.trace.TraceVerbose(
            "Version of {0}.dll is {1}.",
                Assembly.GetExecutingAssembly().GetName().Name,
                Assembly.GetExecutingAssembly().GetName().Version.ToString());

        // Log info
        this.trace.TraceVerbose(
            "{0} called, instance count:{1}", 
            MethodBase.GetCurrentMethod().Name,
            this.ReferenceCount + 1);
    }

    /// <summary>
    /// Gets or sets ReferenceCount.
    /// </summary>
    private int ReferenceCount
    {
        get { return this.referenceCount; }
        set { this.referenceCount = value; }
    }

    /// <summary>
    /// Returns one shared object per connection id, so all callers on the same connection see the
    /// same timeout, messaging and release state. Each call adds one reference, which a later
    /// Release call takes back.
    /// </summary>
    public static IBraretixCallTest CreateInstance(IBraretixConnection BraretixConnection)
    {
            if (BraretixConnection == null)
            {
                throw new ArgumentNullException("BraretixConnection");
            }

            IBraretixCallTest returnValue;

            // Please note that we want to atomically fetch an instance from
            // Dictionary or create a new instance. This same object goes
            // to multiple threads versus usually Dictionary in only one thread.
            if (!System.Threading.Monitor.TryEnter(BraretixCallTestInstancesFlagLock, Convert.ToInt32(5000)))
            {
                // Couldn't get lock.
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            // The monitor is released in finally, so a throwing constructor still frees the lock
            // for other threads.
            try
            {
                // No more unlocked calls to resources until lock is released!

                // Check if there is not instance existing already
                if (!BraretixCallTestInstances.ContainsKey(BraretixConnection.GetConnectionId()))
                {
                    // Instance can be created
                    BraretixCallTestInstances[BraretixConnection.GetConnectionId()] = new BraretixCallTest(BraretixConnection);
                }

                // Incremented on every call, including the one that created the instance, so a
                // single caller leaves the count at 1 and one Release brings it to 0.
                BraretixCallTestInstances[BraretixConnection.GetConnectionId()].ReferenceCount++;

                // Fetch instance.
                returnValue = BraretixCallTestInstances[BraretixConnection.GetConnectionId()];
            }
            finally
            {
                System.Threading.Monitor.Exit(BraretixCallTestInstancesFlagLock);
            }

            return returnValue;

    }

    /// <summary>
    /// Passing null makes the messaging object come from the connection; a non-null argument is
    /// used as given. Either way it is set only the first time, because later callers share the
    /// same object.
    /// </summary>
    internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
    {
        this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

        // Only initialize once! (Multiple instances use existing object).
        if (this.iBraretixMessaging == null)
        {
            if (braretixMessaging != null)
            {
                // Injected.
                this.iBraretixMessaging = braretixMessaging;
            }
            else
            {
                // Not injected.
                // Get correct messaging service from connection object's protocol
                IBraretixIsiMessaging messaging = BraretixIsiMessaging.CreateInstance(this.BraretixConn);

                if (messaging == null)
                {
                    Console.WriteLine("BraretixCallTest exception!");
                    throw new WrongConnectionTypeException();
                }

                // Kept only once initialized, so a failed Initialize is retried by the next call.
                messaging.Initialize();
                this.iBraretixMessaging = messaging;
            }
        }
    }

    /// <summary>
    /// Initializes the object.
    /// </summary>
    /// <returns>Nothing.</returns>
    public void Initialize()
    {
        // Released objects are never reinitialized; after the last Release a new instance must be
        // obtained through CreateInstance.
        if (this.IsReleased())
        {
            // Object is invalid.
            throw new System.ObjectDisposedException(this.ToString());
        }

        // Method invoked.
        this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

        if (this.initialized)
        {
            // Already initialized, nothing to do.
            return;
        }

        //
        // Init object parameters here.
        //
        this.InitializeMessaging(null);

        this.initialized = true;
    }

    internal virtual bool IsReleased()
    {
        return this.released;
    }

    internal virtual bool IsInitialized()
    {
        return this.initialized;
    }
    
    /// <summary>
    /// Releases the object if not already released.
    /// </summary>
    /// <param name="releasing">True to release managed resources.</param>
    /// <returns>Nothing.</returns>
    protected virtual void Release(bool releasing)
    {
        if (this.IsReleased())
        {
            // Already released, nothing to do.
            return;
        }

        // Init that object release if requested.
        this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);
        // Drops this caller's reference and removes the dictionary entry when the count reaches
        // zero, before the count is checked below. Each Release call removes one reference, so
        // calling it more times than CreateInstance was called lowers the count for other holders
        // too.
        int remaining = ReleaseInstance(connectionId);

        // Log info
        if (this.trace != null)
        {
            this.trace.TraceVerbose(
                "{0} called, instance count:{1}",
                MethodBase.GetCurrentMethod().Name,
                remaining);
        }

        // Other holders still use this shared object, so messaging and tracing stay open until the
        // last reference is released.
        if (remaining > 0)
        {
            // Still someone exists, don't release.
            return;
        }

        // Clears initialized together with released, so both state checks in the request methods
        // reject further calls after this point.
        if (releasing)
        {
            // Release managed resources here.
            this.trace.Close();
            this.trace = null;

            this.released = true;
            this.initialized = false;
            this.connectionId = string.Empty;
            // Done last, after the flags are cleared, so the object already reads as released when
            // messaging is shut down.
            this.iBraretixMessaging.Release();
            this.iBraretixMessaging = null;
        }


    }

    /// <summary>
    /// Uses the same 5000 ms lock wait as CreateInstance; if the lock cannot be taken in that time
    /// it throws and the reference count is not changed.
    /// </summary>
    /// <returns>This instance's reference count, read while the lock is still held.</returns>
    private int ReleaseInstance(string connectionId)
    {
        // Please note that we want to atomically fetch an instance from
        // Dictionary or create a new instance. This same object goes
        // to multiple threads versus usually Dictionary in only one thread.
        if (!System.Threading.Monitor.TryEnter(BraretixCallTestInstancesFlagLock, Convert.ToInt32(5000)))
        {
            // Couldn't get lock.
            throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
        }

        try
        {
            // No more unlocked calls to resources until lock is released!

            // Check if we can find instance.
            if (BraretixCallTestInstances.ContainsKey(connectionId))
            {
                // Fetch instance.
                BraretixCallTest instance = BraretixCallTestInstances[connectionId];

                // Decrease instance count.
                instance.ReferenceCount--;

                // If last object, release also singleton object
                if (instance.ReferenceCount <= 0)
                {
                    BraretixCallTestInstances.Remove(connectionId);
                }
            }
            return ReferenceCount;
        }
        finally
        {
            System.Threading.Monitor.Exit(BraretixCallTestInstancesFlagLock);
        }


    }

    /// <summary>
    /// Release the object if not already released.
    /// </summary>
    /// <returns>Nothing.</returns>
    public void Release()
    {
        // Released is checked before initialized, so a second Release on a released object returns
        // quietly instead of throwing.
        if (IsReleased())
        {
            // Object already released, nothing to do.
            return;
        }

        if (!IsInitialized())
        {
            // Not initialized
            throw new InvalidOperationException("Not initialized.");
        }

        // Method invoked.
        this.trace.TraceVerbose("{0} called.", MethodBase.GetCurrentMethod().Name);

        this.Release(true);

        // No finalizer is shown in this class, so this call has nothing to suppress here.
        System.GC.SuppressFinalize(this);
    }


    /// <summary>
    /// this method should not be used. it has been replaced by ResponseTimeout TimeSpan
    /// </summary>
    public long ConfigureTimeout
    {
        get
        {
            this.trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
            trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
            // Ticks are 100 ns, so 10000 ticks make one millisecond: the default 50000000 ticks
            // reads back as 5000.
            return myTimeout/10000; // /10 000 000 to sec /1000 for millisec
        }
        set
        {
            trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
            trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
            // Zero is rejected as well as negative values, so the timeout is always at least one
            // millisecond.
            if(value > 0)
            {
                // Milliseconds to ticks: a value of 2000 becomes 20000000 ticks, which is a 2
                // second TimeSpan.
                myTimeout = value*10000;
                myTimeSpan = new TimeSpan(myTimeout);
                Console.WriteLine("Information timeout: "+myTimeout);
                trace.TraceVerbose("Information timeout: "+myTimeout);
            }
            else
            {
                trace.TraceError("Information: Configure timeout does not allow negative ConfigureTimeout: " + value);
                throw new System.IO.InvalidDataException("Information: Configure timeout does not allow negative ConfigureTimeout.");
            }
            
        }
    }

    public TimeSpan ResponseTimeout
    {
        get
        {
            this.trace.TraceVerbose("{0} get called.", MethodBase.GetCurrentMethod().Name);
            Console.WriteLine("Information timeout read: " + myTimeSpan);
            return myTimeSpan;
        }
        set
        {
            trace.TraceVerbose("{0} set called.", MethodBase.GetCurrentMethod().Name);
            // A zero TimeSpan is rejected as well as a negative one. Setting this also updates
            // myTimeout, so ConfigureTimeout reads the same value.
            if(value > new TimeSpan(0,0,0) )
            {
                myTimeSpan = value;
                myTimeout = value.Ticks;
                Console.WriteLine("Information timeout: " + myTimeSpan);
            }
            else
            {
                trace.TraceError("Information: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                throw new System.IO.InvalidDataException("Information: ResponseTimeout does not allow negative ResponseTimeout.");
            }
        }
    }


    /// <summary>
    /// Requests a network scan.
    /// </summary>
    /// <param name="slotNum">Slot number.</param>
    /// <param name="type">Radio access type.</param>
    public CallResult modem_network_scan_req( byte slotNum, RadioAccessType type)
    {
        ////
        // Check object state
        ////
        if (!this.IsInitialized())
        {
            // Not initialized
            throw new InvalidOperationException("Not initialized.");
        }

        if (this.IsReleased())
        {
            // Already released
            throw new ObjectDisposedException(this.ToString());
        }


        // Method invoked.
        this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
        Console.WriteLine("\r\n{0}.", MethodBase.GetCurrentMethod().Name);

        IsiMessage msg = new IsiMessage();
        msg.Resource = CallTestResource.ResourceId;
        msg.MessageId = 0x13;

        // The request body is the slot byte, the access-type byte and then four zero bytes, six
        // bytes in all.
        msg += slotNum;
        msg += (byte)type;
        msg += (byte)0x00;
        msg += (byte)0x00;
        msg += (byte)0x00;
        msg += (byte)0x00;
        
        IsiMessage response;
        try
        {
            // Any messaging failure, not only a real timeout, is rethrown as TimeoutException; the
            // original exception text is kept only in the message.
            response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
        }
        catch (Exception e)
        {
            String excMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
            this.trace.TraceError(excMsg);
            
            throw new System.TimeoutException(excMsg);
        }
        trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
        // A common response means the service itself refused the request: either it needs
        // authentication first or the device does not support it. The status byte is read only
        // when this is not the case.
        if (HelperFunctions.IsThisCommonMsg(response))
        {
            if (HelperFunctions.IsThisCommonAuthMsg(response))
            {
                this.trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
            }
            else
            {
                this.trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
        }
        int offset = 0; // set offset
            
        // The first data byte holds the status and is cast straight to the enum, so values without
        // a named member pass through unchecked.
        int status = response.IsiData[offset];

        this.trace.TraceVerbose("Response status: " + status);
        Console.WriteLine("Response status: " + status);

        return (CallResult)(status);


    }
    /// <summary>
    /// Queries the network state.
    /// </summary>
    public Networkstate modem_network_query_req()
    {
        ////
        // Check object state
        ////
        if (!this.IsInitialized())
        {
            // Not initialized
            throw new InvalidOperationException("Not initialized.");
        }

        if (this.IsReleased())
        {
            // Already released
            throw new ObjectDisposedException(this.ToString());
        }


        // Method invoked.
        this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
        Console.WriteLine("\r\n{0}.", MethodBase.GetCurrentMethod().Name);

        IsiMessage msg = new IsiMessage();
        msg.Resource = CallTestResource.ResourceId;
        msg.MessageId = 0x15;


        // The query carries no parameters; the two zero bytes only fill out the request body.
        msg += (byte)0x00;
        msg += (byte)0x00;
        IsiMessage response;
        try
        {
            response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
        }
        catch(Exception e)
        { 
            String excMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
            this.trace.TraceError(excMsg);
            
            throw new System.TimeoutException(excMsg);
        }
        trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
        if (HelperFunctions.IsThisCommonMsg(response))
        {
            if (HelperFunctions.IsThisCommonAuthMsg(response))
            {
                this.trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
            }
            else
            {
                this.trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
        }
        int offset = 0; // set offset
            
        int status = response.IsiData[offset];

        this.trace.TraceVerbose("Response status: " + status);
        Console.WriteLine("Response status: " + status);

        return (Networkstate)(status);

    }
    /// <summary>
    /// Requests a call operation.
    /// </summary>
    /// <param name="operation">Call operation.</param>
    /// <param name="callNumber">Number to call.</param>
    public CallResult phonecall_calling_opt_req(CallOperation operation, string callNumber)
    {
        ////
        // Check object state
        ////
        if (!this.IsInitialized())
        {
            // Not initialized
            throw new InvalidOperationException("Not initialized.");
        }

        if (this.IsReleased())
        {
            // Already released
            throw new ObjectDisposedException(this.ToString());
        }


        // Method invoked.
        this.trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
        Console.WriteLine("\r\nphonecall_calling_opt_req(CallOperation operation, string callNumber)");

        IsiMessage msg = new IsiMessage();
        msg.Resource = CallTestResource.ResourceId;
        msg.MessageId = 0x11;

        // The body is the operation byte, a zero byte, the number's characters, then zero padding
        // that brings the number field up to 32 bytes.
        msg += (byte)operation;
        msg += (byte)0x00;

        // Throws NullReferenceException when callNumber is null, because Length is read here
        // before anything is sent.
        HelperFunctions.StringToMsg(ref msg, callNumber, callNumber.Length);
        
        // When the number is 32 characters or longer this loop does not run and no padding is
        // added; e.g. a 10-digit number gets 22 zero bytes.
        for(int i = 0; i < (32 - callNumber.Length); i++)
        {
            msg += (byte)0x00;
        }
        trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(msg, true));

        IsiMessage response;
        try
        {
            response = iBraretixMessaging.SendAndReceive(msg, myTimeSpan);
        }
        catch(Exception e)
        { 
            String excMsg = string.Format("Timeout happened in method {0} and Exception from messaging was: {1} ", MethodBase.GetCurrentMethod().Name.Clone(), e.Message);
            this.trace.TraceError(excMsg);
            
            throw new System.TimeoutException(excMsg);
        }
        trace.TraceVerbose(HelperFunctions.IsiMsgtoConsole(response, false));
        if (HelperFunctions.IsThisCommonMsg(response))
        {
            if (HelperFunctions.IsThisCommonAuthMsg(response))
            {
                this.trace.TraceError("This Service: {0} requires authentication before usage!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceAuthenticationException("Service: " + MethodBase.GetCurrentMethod().Name + " requires authentication before usage!");
            }
            else
            {
                this.trace.TraceError("This service {0} is not supported by the device!", MethodBase.GetCurrentMethod().Name);
                throw new BraretixDeviceException("Service: " + MethodBase.GetCurrentMethod().Name + " is not supported by the device!");
            }
        }
        int offset = 0; // set offset
            
        int status = response.IsiData[offset];

        this.trace.TraceVerbose("Response status: " + status);
        Console.WriteLine("Response status: " + status);

        return (CallResult)(status);

    }


    
}
}
