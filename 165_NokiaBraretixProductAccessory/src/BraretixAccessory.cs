/*
 * Keeps one shared accessory object per connection id and uses it to send accessory test and vibra
 * requests to a device as ISI messages over a Braretix messaging layer. CreateInstance either
 * registers a new object in a static dictionary or returns the existing one, and each call adds
 * one to a reference count. Callers must call Initialize before any request method; Initialize
 * builds the messaging layer once per object. Each request method builds a message, sends it with
 * the current response timeout, turns common device replies into authentication or not-supported
 * exceptions, and then reads a result from the reply data. Release lowers the shared count and
 * tears down messaging only when the count reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.Marvin.Utilities;
using Nokia.Fuse.Messages;
using Nokia.Braretix.Connectivity.Messaging;
using Nokia.RD.MessageAPI.Accessory;

namespace Nokia.Braretix.Product.Accessory
{
    public class BraretixAccessory : IBraretixAccessory
    {
        /// <summary>
        /// Keyed by connection id. Guarded by BraretixAccessoryInstancesFlagLock on every read and
        /// write.
        /// </summary>
        private static readonly Dictionary<string, BraretixAccessory> BraretixAccessoryInstances;
        private static readonly object BraretixAccessoryInstancesFlagLock;
       
        private readonly IBraretixConnection BraretixConn;
        private IBraretixIsiMessaging iBraretixMessaging;
        private bool released;
        private bool initialized;
        private string connectionId;
        private MarvinTraceSource trace;
        public IBraretixConnection BraretixConnection
        {

            get { return BraretixConn; }
        }

        static BraretixAccessory()
        {
            BraretixAccessoryInstancesFlagLock = new object();
            BraretixAccessoryInstances = new Dictionary<string, BraretixAccessory>();
        }
       
     

        #region CONSTRUCTORS
        /// <summary>
        /// Timeout in ticks; 50,000,000 ticks of 100 ns each is 5 seconds, which matches
        /// myTimeSpan. The two fields are always set together so they describe the same span.
        /// </summary>
        long myTimeout = 50000000;
        TimeSpan myTimeSpan = new TimeSpan(0, 0, 5);
        bool isBig = true;
    
        /// <summary>
        /// Protected, so in the code shown only CreateInstance builds objects, and it builds at
        /// most one per connection id. The connection id is cached here because Release later uses
        /// it to find the dictionary entry.
        /// </summary>
        protected BraretixAccessory(IBraretixConnection braretixConnection)
        {
            if (braretixConnection == null)
                throw new ArgumentNullException("braretixConnection");


            connectionId = braretixConnection.GetConnectionId();
            BraretixConn = braretixConnection;
            MethodBase method = MethodBase.GetCurrentMethod();
            // The trace source is named after this class's namespace, so every object writes to
            // the same trace source.
            trace = new MarvinTraceSource(method.DeclaringType.Namespace);
            trace.TraceInformation("{0} being initialized.", method.Name);

            trace.TraceInformation("Version of {0}.dll is {1}.",
                Assembly.GetExecutingAssembly().GetName().Name,
                Assembly.GetExecutingAssembly().GetName().Version.ToString());
        }

       
       
        #endregion
        #region PROPERTIES
        /// <summary>
        /// Shared count of CreateInstance calls not yet matched by a release. It changes only while
        /// the static lock is held.
        /// </summary>
        private int ReferenceCount { get; set; }
        #endregion


       

        #region INITIALIZE


        /// <summary>
        /// Two calls with the same connection id return the same object. For example, two calls
        /// leave ReferenceCount at 2, and one Release then only lowers it to 1 without tearding
        /// down messaging.
        /// </summary>
        public static IBraretixAccessory CreateInstance(IBraretixConnection braretixConnection)
        {
            if (braretixConnection == null)
                throw new ArgumentNullException("braretixConnection");

            // Waits at most 5000 ms for the lock. If the lock is not free by then, the call fails
            // with SimultaneousResourceHandlingException instead of blocking forever.
            if (!System.Threading.Monitor.TryEnter(BraretixAccessoryInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            try
            {
                if (!BraretixAccessoryInstances.ContainsKey(braretixConnection.GetConnectionId()))
                    BraretixAccessoryInstances[braretixConnection.GetConnectionId()] = new BraretixAccessory(braretixConnection);

                BraretixAccessoryInstances[braretixConnection.GetConnectionId()].ReferenceCount++;

                return BraretixAccessoryInstances[braretixConnection.GetConnectionId()];
            }
            finally
            {
                System.Threading.Monitor.Exit(BraretixAccessoryInstancesFlagLock);
            }
        }


        /// <summary>
        /// Runs at most once per object, because later calls see that iBraretixMessaging is already
        /// set. An injected messaging object is stored as given and is not initialized here. With
        /// null, a layer is created from the connection and initialized before it is stored.
        /// </summary>
        internal virtual void InitializeMessaging(IBraretixIsiMessaging braretixMessaging)
        {
            if (iBraretixMessaging == null)
            {
                if (braretixMessaging != null)
                {
                    iBraretixMessaging = braretixMessaging;
                }
                else
                {
                    var messaging = BraretixIsiMessaging.CreateInstance(BraretixConn);
                    // A null result means no messaging layer exists for this connection's type, so
                    // initialization fails with WrongConnectionTypeException.
                    if (messaging == null)
                    {
                        Console.WriteLine("CHiCamera exception!");
                        throw new WrongConnectionTypeException();
                    }
                    messaging.Initialize();
                    iBraretixMessaging = messaging;
                }
            }
        }

        /// <summary>
        /// Intializes the relevant Braretix and Isi messaging layers based on the IBraretixConnection passed to CreateInstance(). 
        /// Must be called before any other methods are called except ConfigureTimeout if Braretix timeout different from the default 5 seconds is required.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">If instance release()'d.</exception>
        public void Initialize()
        {
            if (released)
                throw new ObjectDisposedException(ToString());
            // Repeated calls do nothing, so several holders of the shared object can each call
            // Initialize.
            if (initialized)
                return;
            InitializeMessaging(null);
            initialized = true;
        }
        #endregion


        #region RELEASE
        
       
        internal virtual bool IsReleased()
        {
            return released;
        }

        internal virtual bool IsInitialized()
        {
            return initialized;
        }


        /// <summary>
        /// The count is lowered first, and teardown happens only when no other holder remains. If
        /// releasing is false, the count is still lowered but state and messaging are left alone.
        /// </summary>
        protected virtual void Release(bool releasing)
        {
            if (IsReleased())
                return;

            int remaining = ReleaseInstance(connectionId);

            // When other holders remain, released stays false, so this object's Release can be
            // called again and lowers the count again.
            if (remaining > 0)
                return;

            if (releasing)
            {

                // Clearing initialized also makes every request method fail its initialization
                // check from now on.
                released = true;
                initialized = false;
                connectionId = string.Empty;

                // Messaging is released only when this object is the last holder, because all
                // holders of the same connection id share this layer.
                if (iBraretixMessaging != null)
                    iBraretixMessaging.Release();
                iBraretixMessaging = null;
            }
        }

        /// <summary>
        /// Decrements the shared count and removes the entry at zero or below. An unknown id is
        /// ignored, so the count never changes for a connection that is no longer registered.
        /// </summary>
        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            if (!System.Threading.Monitor.TryEnter(BraretixAccessoryInstancesFlagLock, 5000))
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");

            try
            {
                if (BraretixAccessoryInstances.ContainsKey(connectionId))
                {
                    BraretixAccessory BraretixAccessoryInstance =
                        BraretixAccessoryInstances[connectionId];

                    BraretixAccessoryInstance.ReferenceCount--;

                    if (BraretixAccessoryInstance.ReferenceCount <= 0)
                        BraretixAccessoryInstances.Remove(connectionId);
                }

                return ReferenceCount;
            }
            finally
            {
                System.Threading.Monitor.Exit(BraretixAccessoryInstancesFlagLock);
            }
        }
        #endregion


        #region OTHER METHODS
        /// <summary>
        /// Releases object resources.
        /// </summary>
        public void Release()
        {
            // A second Release on an object that is already torn down returns without touching the
            // count.
            if (IsReleased())
                return;
            if (!IsInitialized())
            {
                // Never initialized: the reference is still dropped before reporting it.
                Release(true);
                throw new InvalidOperationException("Not initialized.");
            }
           
            // The trace source belongs to this object, so tracing comes before Release(true) runs
            // its teardown.
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);

            Release(true);
            GC.SuppressFinalize(this);
        }

        
        #endregion
        
        #region BRARETIX ACC methods
        /// <summary>
        /// Sets the maximum amount of time (in milliseconds) that the framework 
        /// will wait after sending a service request until we timeout and throw a TimeoutException.
        ///  Note that the default timeout should be sufficient in 99% of cases.
        /// Must be >0.
        /// </summary>
        public long ConfigureTimeout
        {
            // Turns the stored ticks back into milliseconds by dividing by 10,000. Integer
            // division drops any part below a millisecond, so a 1.5 ms ResponseTimeout reads as 1.
            get
            {
                trace.TraceInformation("{0} get called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                return myTimeout / (10 * 1000); ;
            }
            set
            {
                trace.TraceInformation("{0} set called.", MethodBase.GetCurrentMethod().Name);
                trace.TraceWarning("This method will be removed in future. Use ResponseTimeout instead, which is TimeSpan!!");
                // Both zero and negative values are rejected with InvalidDataException.
                if (value > 0)
                {
                    trace.TraceInformation("Camera ConfigureTimeout: " + value);
                    // Milliseconds to ticks: for example, 5000 ms times 10,000 gives 50,000,000
                    // ticks, which is a 5-second span.
                    myTimeout = value * 1000 * 10;
                    myTimeSpan = new TimeSpan(myTimeout);
                    Console.WriteLine("Camera timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Camera ConfigureTimeout was negative => Not allowed: " + value);
                    throw new System.IO.InvalidDataException("Camera: Configure timeout does not allow negative ConfigureTimeout.");
                }
            }

        }
        /// <summary>
        /// Sets the maximum amount of time (TimeSpan) that the framework 
        /// will wait after sending a service request until we timeout and throw a TimeoutException.
        ///  Note that the default timeout should be sufficient in 99% of cases.
        /// Must be >0.
        /// </summary>
        public TimeSpan ResponseTimeout
        {
            get
            {
                trace.TraceInformation("{0} get called.", MethodBase.GetCurrentMethod().Name);
                return myTimeSpan;
            }
            set
            {
                trace.TraceInformation("{0} set called.", MethodBase.GetCurrentMethod().Name);
                // Zero and negative spans are both rejected. An accepted value updates the ticks
                // as well, so ConfigureTimeout reads back the same timeout in milliseconds.
                if (value > new TimeSpan(0, 0, 0))
                {

                    myTimeSpan = value;
                    myTimeout = value.Ticks;
                    Console.WriteLine("Camera timeout: " + myTimeSpan);
                }
                else
                {
                    trace.TraceError("Camera: ResponseTimeout does not allow negative ResponseTimeout: " + value);
                    throw new System.IO.InvalidDataException("Camera: ResponseTimeout does not allow negative ResponseTimeout.");
                }
            }
        }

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
        /// Switch test mode ON/OFF.
        /// Synchronous version with blocking call.
        /// </summary>
        /// <param name="modeFlag">Test mode to be set.</param>
        /// <returns>Integer value indicating the result code of the requested operation.</returns>
        /// <exception cref="InvalidOperationException">If not initialized.</exception>
        /// <exception cref="ObjectDisposedException">If released.</exception>
        /// <exception cref="TimeoutException">If communcating with the phone times out.</exception>
        public int acc_test_mode_req(TestModeFlag modeFlag)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            // The initialization check comes first. Because Release clears initialized, a released
            // object also fails here with InvalidOperationException.
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            Console.WriteLine("\r\n" + MethodBase.GetCurrentMethod().Name);
            IsiMessage req, resp;
            // The message carries the accessory resource id, the test mode message id, the mode
            // flag as one byte, and one trailing zero byte.
            req = new IsiMessage();
            req.Resource = AccessoryResource.ResourceId;
            req.MessageId = (byte)MessageIds.ACC_TEST_MODE_REQ;
            req += (byte)modeFlag;
            req += (byte)0x00;
         

            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(req, true));

            try
            {
                // Blocks for up to myTimeSpan. Any exception from messaging is reported as a
                // TimeoutException that keeps only the original exception's type name.
                resp = iBraretixMessaging.SendAndReceive(req, myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name);
                throw new TimeoutException("Exception from messaging was: " + ex.GetType());
            }

           
            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(resp, false));

            bool exceptionReq;
            // A common reply means the device did not handle the request normally. The common
            // reply is checked for an authentication reason first, and any other common reply is
            // treated as not supported.
            exceptionReq = HelperFunctions.IsThisCommonMsg(resp);
            if (exceptionReq)
            {
                exceptionReq = HelperFunctions.IsThisCommonAuthMsg(resp);
                if (exceptionReq)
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
           
            // The reply content is not inspected. Any reply data gives 0, and an empty reply gives
            // 1.
            int resultCode = 0;
            if (resp.IsiData.Length <= 0)
                resultCode = 1;
            trace.TraceInformation("ResultCode: " + resultCode);
            Console.WriteLine("ResultCode: " + resultCode);
          
            
            return resultCode;
        }

        /// <summary>
        /// Runs an accessory test action.
        /// Synchronous version with blocking call.
        /// </summary>
        /// <param name="action">Test action.</param>
        /// <param name="status">Status.</param>
        /// <returns>Integer value indicating the result code of the requested operation.</returns>
        /// <exception cref="InvalidOperationException">If not initialized.</exception>
        /// <exception cref="ObjectDisposedException">If released.</exception>
        /// <exception cref="TimeoutException">If communcating with the phone times out.</exception>

        public int acc_test_req(Nokia.RD.MessageAPI.Accessory.Action action, out int status)
        {
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }
            Console.WriteLine("\r\n" + MethodBase.GetCurrentMethod().Name);
            IsiMessage req, resp;
            req = new IsiMessage();
            req.Resource = AccessoryResource.ResourceId;
            req.MessageId = (byte)MessageIds.ACC_TEST_REQ;
            // The action value is truncated to one byte, followed by one zero byte.
            req += (byte)action;
            req += (byte)0x00;
          

            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(req, true));

            try
            {
                // Uses the same timeout handling as acc_test_mode_req: any messaging exception
                // becomes a TimeoutException.
                resp = iBraretixMessaging.SendAndReceive(req, myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name);
                throw new TimeoutException("Exception from messaging was: " + ex.GetType());
            }

            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(resp, false));

            bool exceptionReq;
            exceptionReq = HelperFunctions.IsThisCommonMsg(resp);
            if (exceptionReq)
            {
                exceptionReq = HelperFunctions.IsThisCommonAuthMsg(resp);
                if (exceptionReq)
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
           
            // The status is taken from the second data byte, at index 1.
            int pos = 1;
            int resultCode = 0;
            // An empty reply gives result code 1 and status -1. Otherwise the result code is 0 and
            // the status is the byte value, from 0 to 255.
            if (resp.IsiData.Length > 0)
            {
                status = resp.IsiData[pos];
            }
            else
            {
                resultCode = 1;
                status = -1;
            }
            trace.TraceInformation("Response status: " + status +",result code:"+resultCode);
            Console.WriteLine("Response status: " + status + ",result code:" + resultCode);
          
            return resultCode;
        }

        /// <summary>
        /// Controls the vibra.
        /// </summary>
        /// <param name="request">Request.</param>
        /// <returns>Integer value indicating the result code of the requested operation.</returns>
        /// <exception cref="InvalidOperationException">If not initialized.</exception>
        /// <exception cref="ObjectDisposedException">If released.</exception>
        /// <exception cref="TimeoutException">If communcating with the phone times out.</exception>
        public int AccVibraControlReq(st_acc_vibra_control_req_data request)
        {

            //send an isimessage;
            trace.TraceInformation("{0} called.", MethodBase.GetCurrentMethod().Name);
            // The same guard order as the other requests is used, so a released object reports
            // "Not initialized".
            if (!IsInitialized())
            {
                trace.TraceError("{0} ...not Initialized.", MethodBase.GetCurrentMethod().Name);
                throw new InvalidOperationException("Not initialized.");
            }

            if (IsReleased())
            {
                trace.TraceError("{0} ...released already.", MethodBase.GetCurrentMethod().Name);
                throw new ObjectDisposedException(ToString());
            }

            Console.WriteLine("\r\n" + "AccVibraControlReq()");
            IsiMessage req, resp;
            req = new IsiMessage();
            req.Resource = AccessoryResource.ResourceId;
            // The message id is given here as the literal 103, not as a named MessageIds value.
            req.MessageId = (byte)103;
            // The payload order is priority table, intensity, action, one zero byte, then the
            // 16-bit duration.
            req += request.PriorityTable;
            req += request.Intensity;
            req += request.Action;
            req += (byte)0x00;
            // The duration is written most significant byte first. For example, a duration of 500
            // (0x01F4) is sent as 0x01 and then 0xF4.
            req += HelperFunctions.MsOfWord(request.Duration);
            req += HelperFunctions.LsOfWord(request.Duration);

            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(req, true));

            try
            {
                // Any messaging exception is rethrown as a TimeoutException, as in the other
                // request methods.
                resp = iBraretixMessaging.SendAndReceive(req, myTimeSpan);
            }
            catch (Exception ex)
            {
                trace.TraceInformation("Timeout happened in method {0}", MethodBase.GetCurrentMethod().Name);
                throw new TimeoutException("Exception from messaging was: " + ex.GetType());
            }

            trace.TraceInformation(HelperFunctions.IsiMsgtoConsole(resp, false));

            bool exceptionReq;
            exceptionReq = HelperFunctions.IsThisCommonMsg(resp);
            if (exceptionReq)
            {
                exceptionReq = HelperFunctions.IsThisCommonAuthMsg(resp);
                if (exceptionReq)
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

            // The first data byte is returned unchanged as the method's result, so its meaning
            // comes from the device reply, not from a local result code.
            int pos = 0;
            int response = resp.IsiData[pos];
            trace.TraceInformation("Response status: " + response);
            Console.WriteLine("Response status: " + response);
            return response;
        }
        #endregion
    }

    /// <summary>
    /// CreateInstance hands this interface to callers. It adds the two timeout properties and the
    /// three request methods to IInitializable and IReleasable.
    /// </summary>
    public interface IBraretixAccessory : IInitializable, IReleasable
    {

        long ConfigureTimeout
        {
            get;
            set;
        }

        TimeSpan ResponseTimeout
        {
            get;
            set;
        }

        int acc_test_mode_req(TestModeFlag modeFlag);
        int acc_test_req(Nokia.RD.MessageAPI.Accessory.Action action, out int status);
        int AccVibraControlReq(st_acc_vibra_control_req_data request);
    }



}
