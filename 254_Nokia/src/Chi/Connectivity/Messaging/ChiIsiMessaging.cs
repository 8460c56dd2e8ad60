using System;
using System.Reflection;

using System.Collections.Generic;
using System.Threading;

using Nokia.Chi;
using Nokia.Chi.Connectivity.Messaging;
using Nokia.Marvin.Utilities;
using Nokia.Connectivity;
using Nokia.Fuse;
using Nokia.Fuse.Messages;
using Nokia.Connectivity.Messaging.Tables;

namespace Nokia.Chi.Connectivity.Messaging
{
    /// <summary>
    /// The ChiIsiMessaging is referenced with an interface and can therefore always 
    /// be created in a new separate appdomain. This way any object references to the 
    /// ChiIsiMessaging can be called in the fire&amp;forget manner because
    /// there is no need to actively release resources as the AppDomain with the Chi objects will also 
    /// be released.
    /// <para/> 
    /// The creation of the ChiIsiMessaging should be made only through CreateInstance().
    /// </summary>
    public class ChiIsiMessaging : SynchronizeInvoke, IChiIsiMessaging
    {
        #region Private fields

        /// <summary>
        /// A lock flag. All critical code sections what work on the 
        /// static members should be executed in protection of this local lock.
        /// </summary>
        private static readonly object ChiMessagingInstancesFlagLock = new object();

        /// <summary>
        /// A flag indicating if all the resources are released.
        /// </summary>
        private bool resourcesReleased = false;

        /// <summary>
        /// Stores the connection id.
        /// </summary>
        private string connectionId;

        /// <summary>
        /// A dictionary for the created Chi messagings.
        /// </summary>
        private static readonly Dictionary<string, ChiIsiMessaging> s_ChiMessagingInstances = new Dictionary<string, ChiIsiMessaging>();

        /// <summary>
        /// An instance identifier stored by instances on creation. This is 
        /// needed when releasing the instances.
        /// </summary>
        /// <remarks>Every instance has unique identifier, which 
        /// is connection id + its creation ordinal.</remarks>
        private string instanceIdentifier
        {
            get;
            set;
        }

        /// <summary>
        /// A reference counter indicating how many 
        /// self instances refer to this class.
        /// </summary>
        static private int ReferenceCount
        {
            get;
            set;
        }

        /// <summary>
        /// The Marvin trace source.
        /// </summary>
        MarvinTraceSource trace;

        /// <summary>
        /// The Chi messaging base for the communication.
        /// </summary>
        IBaseMessaging baseMessaging;

        /// <summary>
        /// A flag indicating if the instance has been initialized.
        /// </summary>
        bool initialized = false;

        #endregion

        #region Protected constructors

        /// <summary>
        /// Constructs an object. The constructor is protected.
        /// To create instances one should call the public static CreateInstance() method.
        /// <para/>
        /// Releasing these instances is done through the public Release() method:
        /// myChiIsiMessaging.Release().
        /// </summary>
        /// <param name="chiConnection">The Chi connection object.</param>
        protected ChiIsiMessaging(IChiConnection chiConnection)
        {
            connectionId = chiConnection.GetConnectionId() + ReferenceCount;

            bool isKnownInterface = false;

            if (chiConnection.ConnectionTypeGet() == ConnectionType.FuseSocGANRF)
            {
                isKnownInterface = CreateFuseMessaging(chiConnection);
            }
            else if (chiConnection.ConnectionTypeGet() == ConnectionType.LucidSocGANRF)
            {
                isKnownInterface = CreateLucidMessaging(chiConnection);
            }
            else if (chiConnection.ConnectionTypeGet() == ConnectionType.FuseMcuINT)
            {
                isKnownInterface = CreateFuseMessaging(chiConnection);
            }

            if (!isKnownInterface)
            {
                throw new Exception("Not known interface type received: " + chiConnection.GetType());
            }
        }

        private bool CreateFuseMessaging(IChiConnection chiConnection)
        {
            bool isKnownInterface = false;
            IChiFuseConnection connection = (IChiFuseConnection)chiConnection;
            baseMessaging = connection.CreateMessaging();
            isKnownInterface = true;
            return isKnownInterface;
        }

        private bool CreateLucidMessaging(IChiConnection chiConnection)
        {
            bool isKnownInterface = false;
            IChiLucidConnection connection = (IChiLucidConnection)chiConnection;
            baseMessaging = connection.CreateMessaging();
            isKnownInterface = true;
            return isKnownInterface;
        }

        #endregion Protected constructors

        #region IChiMessaging members

        /// <summary>
        /// Defines a delegate for the Initialize() method.
        /// </summary>
        public delegate void InitializeDelegate();

        /// <summary>
        /// Initializes this instance.
        /// <para/>
        /// The constructor of the ChiIsiMessaging only stores 
        /// the supplied needed items, but does not attempt to 
        /// execute anything more. Initialize() separation from the constructor is meaningful, 
        /// because it allows accessing e.g. the Release() before initializing the 
        /// ChiIsiMessaging.
        /// </summary>
        public void Initialize()
        {
            if (initialized)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new InitializeDelegate(Initialize), new object[0]);
                return;
            }

            if (resourcesReleased)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            MethodBase method = MethodInfo.GetCurrentMethod();
            trace = new MarvinTraceSource(method.DeclaringType.Namespace);
            baseMessaging.Initialize(true, false);
            initialized = true;
        }

        /// <summary>
        /// Defines a delegate for the Release() method.
        /// </summary>
        public delegate void ReleaseDelegate();

        /// <summary>
        /// Releases all the resources used by this ChiIsiMessaging instance.
        /// </summary>
        public void Release()
        {
            if (resourcesReleased)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new ReleaseDelegate(Release), new object[0]);
                return;
            }

            Release(true);
            GC.SuppressFinalize(this);
        }

        #endregion IChiMessaging members

        /// <summary>
        /// Removes this instance from the created messagings and, 
        /// when releasing, releases its resources.
        /// </summary>
        /// <param name="releasing">
        /// TRUE: the method executes the release of resources.
        /// </param>
        protected virtual void Release(bool releasing)
        {
            if (resourcesReleased)
            {
                return;
            }

            ReleaseInstance(instanceIdentifier);

            if (string.IsNullOrEmpty(instanceIdentifier))
            {
                return;
            }

            if (releasing)
            {
                if (trace != null)
                {
                    trace.Close();
                }
                trace = null;
                initialized = false;
                connectionId = string.Empty;
                resourcesReleased = true;
                instanceIdentifier = string.Empty;
                baseMessaging.Release();
            }
        }

        private static void ReleaseInstance(string connectionId)
        {
            // we use a time out to prevent abnormal simultaneous access handling
            if (!System.Threading.Monitor.TryEnter(ChiMessagingInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (s_ChiMessagingInstances.ContainsKey(connectionId))
                {
                    s_ChiMessagingInstances.Remove(connectionId);
                    ReferenceCount--;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(ChiMessagingInstancesFlagLock);
            }
        }

        #region Factory method for ChiMessaging instances

        /// <summary>
        /// Factory method for creating ChiIsiMessaging instances. 
        /// Each instance is registered under the connection id combined 
        /// with the current reference count, and the reference counter is increased.
        /// 
        /// Releasing of these instances should be done through the 
        /// public Release() method: myChiIsiMessaging.Release().
        /// </summary>
        /// <param name="chiConnection">The Chi connection.</param>
        /// <returns>A ChiIsiMessaging instance.</returns>
        public static ChiIsiMessaging CreateInstance(IChiConnection chiConnection)
        {
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }

            // we use a time out to prevent abnormal simultaneous access handling
            if (!System.Threading.Monitor.TryEnter(ChiMessagingInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }


            ChiIsiMessaging chiMessaging;
            try
            {
                // A key still in use is skipped with a local suffix; ReferenceCount itself only
                // counts instances (one increment here, one decrement in ReleaseInstance).
                string instanceConnectionIdentifier = chiConnection.GetConnectionId() + ReferenceCount;
                for (int suffix = ReferenceCount + 1; s_ChiMessagingInstances.ContainsKey(instanceConnectionIdentifier); suffix++)
                {
                    instanceConnectionIdentifier = chiConnection.GetConnectionId() + suffix;
                }

                s_ChiMessagingInstances[instanceConnectionIdentifier] = new ChiIsiMessaging(chiConnection);

                s_ChiMessagingInstances[instanceConnectionIdentifier].instanceIdentifier = instanceConnectionIdentifier;

                chiMessaging = s_ChiMessagingInstances[instanceConnectionIdentifier];

                ReferenceCount++;
            }
            finally
            {
                System.Threading.Monitor.Exit(ChiMessagingInstancesFlagLock);
            }

            return chiMessaging;
        }

        #endregion

        #region SendAndReceive

        /// <summary>
        /// Defines a delegate for the SendAndReceive() method.
        /// </summary>
        private delegate IsiMessage SendAndReceiveDelegate(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Sends the request to the device / server side, and waits for the response as a blocking call.
        /// </summary>
        /// <param name="request">The request to be sent.</param>
        /// <param name="timeSpan">The timeout value.</param>
        /// <returns>
        /// The response for the request.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// The instance was not initialized.
        /// </exception>
        public IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new SendAndReceiveDelegate(SendAndReceive), new object[] { request, timeSpan });
            }

            trace.TraceVerbose("ChiIsiMessaging: {0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("Sending message ");

            // send the message:
            byte[] rawResponse = baseMessaging.SendAndReceive(request, timeSpan);

            // convert the message:
            IsiMessage response = new IsiMessage(rawResponse, true, false);

            trace.TraceVerbose("SendAndReceive:\r\n" + response.Contents);
            return response;
        }

        /// <summary>
        /// Defines a delegate for the Send() method.
        /// </summary>
        private delegate void SendDelegate(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Sends the request to the device / server side.
        /// </summary>
        /// <param name="request">The request to be sent.</param>
        /// <param name="timeSpan">The timeout value.</param>
        public void Send(IsiMessage request, TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                Invoke(new SendDelegate(Send), new object[] { request, timeSpan });
                return;
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            baseMessaging.Send(request, timeSpan);
        }

        #endregion SendAndReceive

        #region Functionality for receiving indications

        /// <summary>
        /// Defines a delegate for the Wait() method.
        /// </summary>
        private delegate IsiMessage WaitDelegate(TimeSpan timeSpan);

        /// <summary>
        /// Defines a delegate for the SendAndReceiveAsync() method.
        /// </summary>
        private delegate IsiMessage SendAndReceiveAsyncDelegate(IsiMessage request, TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Defines a delegate for the WaitIndAsync() and WaitAsync() methods.
        /// </summary>
        private delegate IsiMessage WaitAsyncDelegate(TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Waits for a message (any message) coming from the SUT.
        /// This method is blocking as the caller does not return before 
        /// the response message was received, or if the timeSpan time was spent in waiting.
        /// </summary>
        /// <remarks>
        /// This method is particularly handy in receiving indications from the 
        /// target, because you don't necessary know/care what the indication is: 
        /// you just want to get it.
        /// </remarks>
        /// <param name="timeSpan">The time interval that specifies how long 
        /// to wait before the response arrives.</param>
        /// <returns>The response from the target device.</returns>
        public IsiMessage Wait(TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new WaitDelegate(Wait), new object[] { timeSpan });
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            // wait the message:
            byte[] rawResponse = baseMessaging.Wait(timeSpan);
            trace.TraceVerbose("{0} Wait, convert raw message to ISI");
            IsiMessage response = new IsiMessage(rawResponse, true, false);
            trace.TraceVerbose("{0} Wait, message converted to ISIMSG ID:" + response.MessageId);
            return response;
        }

        /// <summary>
        /// Waits for indications coming from the SUT.
        /// This method is blocking as the caller does not return before 
        /// the indication message was received, or if the timeSpan time was spent in waiting.
        /// </summary>
        /// <param name="timeSpan">The timeout value.</param>
        /// <returns>The indication from the target device.</returns>
        public IsiMessage WaitInd(TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new WaitDelegate(WaitInd), new object[] { timeSpan });
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);

            byte[] rawResponse = baseMessaging.WaitInd(timeSpan);
            IsiMessage response = new IsiMessage(rawResponse, true, false);
            Console.WriteLine("WaitInd:\r\n" + response.Contents);
            return response;
        }


        /// <summary>
        /// Sends the request to the device / server side, and waits for the response as a blocking call.
        /// </summary>
        /// <param name="request">The request to be sent.</param>
        /// <param name="timeSpan">The timeout value.</param>
        /// <param name="leaveFilterFalse">boolean filter flag</param>
        /// <returns>
        /// The response for the request.
        /// </returns>
        /// <exception cref="System.InvalidOperationException">
        /// The instance was not initialized.
        /// </exception>
        public IsiMessage SendAndReceiveAsync(IsiMessage request, TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new SendAndReceiveAsyncDelegate(SendAndReceiveAsync), new object[] { request, timeSpan, leaveFilterFalse });
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("Sending message ");

            // send the message:
            byte[] rawResponse = baseMessaging.SendAndReceiveAsync(request, timeSpan, leaveFilterFalse);

            // convert the message:
            IsiMessage response = new IsiMessage(rawResponse, true, false);

            Console.WriteLine("SendAndReceive:\r\n" + response.Contents);
            return response;
        }


        /// <summary>
        /// Waits for indications coming from the SUT.
        /// This method is blocking as the caller does not return before 
        /// the indication message was received, or if the timeSpan time was spent in waiting.
        /// </summary>
        /// <param name="timeSpan">The timeout value.</param>
        /// <param name="leaveFilterFalse">boolean filter flag</param>
        /// <returns>The indication from the target device.</returns>
        public IsiMessage WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new WaitAsyncDelegate(WaitIndAsync), new object[] { timeSpan, leaveFilterFalse });
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);

            byte[] rawResponse = baseMessaging.WaitIndAsync(timeSpan, leaveFilterFalse);
            IsiMessage response = new IsiMessage(rawResponse, true, false);
            Console.WriteLine("WaitInd:\r\n" + response.Contents);
            return response;
        }

        /// <summary>
        /// Waits for a message (any message) coming from the SUT.
        /// This method is blocking as the caller does not return before 
        /// the response message was received, or if the timeSpan time was spent in waiting.
        /// </summary>
        /// <remarks>
        /// This method is particularly handy in receiving indications from the 
        /// target, because you don't necessary know/care what the indication is: 
        /// you just want to get it.
        /// </remarks>
        /// <param name="timeSpan">The time interval that specifies how long 
        /// to wait before the response arrives.</param>
        /// <param name="leaveFilterFalse">boolean filter flag</param>
        /// <returns>The response from the target device.</returns>
        public IsiMessage WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new WaitAsyncDelegate(WaitAsync), new object[] { timeSpan, leaveFilterFalse });
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);

            byte[] rawResponse = baseMessaging.WaitAsync(timeSpan, leaveFilterFalse);
            IsiMessage response = new IsiMessage(rawResponse, true, false);
            Console.WriteLine("WaitMsg:\r\n" + response.Contents);
            return response;
        }

        #endregion Functionality to wait for and receive indications

    } // ChiIsiMessaging
} 
