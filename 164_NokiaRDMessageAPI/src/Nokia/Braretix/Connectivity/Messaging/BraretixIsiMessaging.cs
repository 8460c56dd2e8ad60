namespace Nokia.Braretix.Connectivity.Messaging
{
    #region [ Using Directives ]

    using System;

    using System.Collections.Generic;



    using System.Reflection;


    using System.Threading;

    using Nokia.Fuse.Messages;

    using Nokia.Braretix.Messaging.Interfaces;

    using Nokia.Braretix.Shared;

    using Nokia.Marvin.Utilities;

    using Nokia.Braretix.Connectivity.MerakAdaptation;

    #endregion [ Using Directives ]

    /// <summary>
    /// Wrapper class for messaging related methods during message exchange with DUT.
    /// </summary>
    public class BraretixIsiMessaging : SynchronizeInvoke, IBraretixIsiMessaging, IInitializable, IReleasable
    {
        #region [ Fields ]

        /// <summary>
        /// Messaging instance dictionary.
        /// </summary>
        private static readonly Dictionary<string, BraretixIsiMessaging> s_BraretixMessagingInstances;

        /// <summary>
        /// Reference count.
        /// </summary>
        private static int referenceCount;

        /// <summary>
        /// Messaging instance identifier.
        /// </summary>
        private string instanceIdentifierValue;

        /// <summary>
        /// Flag representing a state of resources.
        /// </summary>
        /// <remarks>
        /// If true it means that instance internal resources are released otherwise active.
        /// </remarks>
        private bool resourcesReleased;

        /// <summary>
        /// Messaging connection identifier.
        /// </summary>
        private string connectionId;

        /// <summary>
        /// Reference to trace source.
        /// </summary>
        private MarvinTraceSource trace;

        /// <summary>
        /// Flag representing a state of this object.
        /// </summary>
        private bool initialized;

        /// <summary>
        /// Flag representing a state of locked messaging instances dictionary.
        /// </summary>
        private static readonly object BraretixMessagingInstancesFlagLock;

        /// <summary>
        /// Reference to IBaseMessaging object.
        /// </summary>
        private IBaseMessaging baseMessaging;

        /// <summary>
        /// Initializes the <see cref="BraretixIsiMessaging"/> class.
        /// </summary>
        static BraretixIsiMessaging()
        {
            // The static constructor runs once, before any CreateInstance call, so the lock and
            // the dictionary always exist when first used.
            BraretixMessagingInstancesFlagLock = new object();
            s_BraretixMessagingInstances = new Dictionary<string, BraretixIsiMessaging>();
        }

        #endregion [ Fields ]

        #region [ Properties ]

        /// <summary>
        /// Gets or sets reference count.
        /// </summary>
        /// <value>The reference count.</value>
        private static int ReferenceCount
        {
            // Read and written only inside the dictionary lock by CreateInstance and
            // ReleaseInstance.
            get { return referenceCount; }
            set { referenceCount = value; }
        }

        /// <summary>
        /// Gets or sets the instance identifier.
        /// </summary>
        /// <value>The instance identifier.</value>
        private string instanceIdentifier
        {
            get { return this.instanceIdentifierValue; }
            set { this.instanceIdentifierValue = value; }
        }

        #endregion [ Properties ]

        #region [ Constructor & Destructors ] 

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixIsiMessaging"/> class.
        /// </summary>
        /// <param name="chiConnection">Connection object.</param>
        protected BraretixIsiMessaging(IBraretixConnection chiConnection)
        {
            // This is built the same way as the dictionary key in CreateInstance. The constructor
            // runs inside that lock before the count is incremented, so the two strings match. For
            // example, "COM1" with a count of 2 gives "COM12".
            connectionId = chiConnection.GetConnectionId() + BraretixIsiMessaging.ReferenceCount;
            bool isConnectionTypeRecognized = false;

            // PPS and WMC connections both use the fuse factory, and Fbus uses the merak factory.
            // Any other type leaves the flag false.
            if (chiConnection.ConnectionTypeGet() == ConnectionType.PPSConnection)
            {
                isConnectionTypeRecognized = CreateFuseMessaging(chiConnection);
            }
            else if (chiConnection.ConnectionTypeGet() == ConnectionType.FbusConnection)
            {
                isConnectionTypeRecognized = CreateMerakMessaging(chiConnection);
            }
            else if (chiConnection.ConnectionTypeGet() == ConnectionType.WMCConnection)
            {
                isConnectionTypeRecognized = CreateFuseMessaging(chiConnection);
            }

            if (isConnectionTypeRecognized == false)
            {
                // Any unrecognised connection type stops construction, so an instance never exists
                // without baseMessaging.
                throw new Exception(string.Concat("Not known interface type received: ", chiConnection.GetType()));
            }
        }

        /// <summary>
        /// Create the instance like fuse.
        /// </summary>
        /// <param name="chiConnection">connection instance.</param>
        /// <returns>the instsnce is ok or nor.</returns>
        private bool CreateFuseMessaging(IBraretixConnection chiConnection)
        {
            bool isInstanceOK = false;

            // The cast throws InvalidCastException if a PPS or WMC connection does not implement
            // IBraretixFuseConnection. The method therefore returns true or throws; it never returns
            // false.
            IBraretixFuseConnection braretixFuseConnection = (IBraretixFuseConnection)chiConnection;
            this.baseMessaging = braretixFuseConnection.CreateMessaging();
            isInstanceOK = true;

            return isInstanceOK;
        }

        /// <summary>
        /// Create the instance like merak.
        /// </summary>
        /// <param name="chiConnection">connection instance.</param>
        /// <returns>the instsnce is ok or nor.</returns>
        private bool CreateMerakMessaging(IBraretixConnection chiConnection)
        {
            bool isInstanceOK = false;

            // The cast throws InvalidCastException if an Fbus connection does not implement
            // IBraretixMerakConnection.
            IBraretixMerakConnection braretixFbusConnection = (IBraretixMerakConnection)chiConnection;
            this.baseMessaging = braretixFbusConnection.CreateMessaging();
            isInstanceOK = true;
            return isInstanceOK;
        }

        #endregion [ Constructor & Destructors ]

        #region [ Methods ]

        /// <summary>
        /// Initializes the interface for the messaging level interaction.
        /// </summary>
        public void Initialize()
        {
            // Repeated calls do nothing once initialization has succeeded.
            if (initialized)
            {
                return;
            }

            // Runs the method again on the owning thread. The initialized check above may already
            // have run on the calling thread.
            if (InvokeRequired)
            {
                Invoke(new InitializeDelegate(Initialize), new object[0]);
                return;
            }

            // A released instance cannot be initialized again. The caller must create a new one.
            if (resourcesReleased)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            // The trace source is named after this class's namespace.
            MethodBase mb = System.Reflection.MethodInfo.GetCurrentMethod();
            this.trace = new MarvinTraceSource(mb.DeclaringType.Namespace);
            // The flag is set only after baseMessaging initializes, so if that call throws, the
            // instance stays uninitialized and the call can be retried.
            baseMessaging.Initialize(true, false);
            initialized = true;
        }

        /// <summary>
        /// Releases all the resources.
        /// </summary>
        public void Release()
        {
            // Release does nothing for an instance that was never initialized or was already
            // released.
            if (!initialized)
            {
                return;
            }

            if (resourcesReleased)
            {
                return;
            }

            if (InvokeRequired)
            {
                Invoke(new ReleaseDelegate(this.Release), new object[0]);
                return;
            }

            // Suppresses finalization after an explicit release.
            this.Release(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Protected implementation of Release.
        /// </summary>
        /// <param name="releasing">Flag indicating whether the resources are released.</param>
        protected virtual void Release(bool releasing)
        {
            // Guards against a second release through the virtual overload.
            if (resourcesReleased)
            {
                return;
            }

            // The dictionary entry is removed before the checks below, so it goes even when
            // releasing is false.
            ReleaseInstance(instanceIdentifier);

            // An instance never registered through CreateInstance has no identifier and stops
            // here, after the dictionary step.
            if (string.IsNullOrEmpty(instanceIdentifier))
            {
                return;
            }

            // With releasing false, only the dictionary entry is dropped, and the trace and
            // baseMessaging stay open.
            if (!releasing)
            {
                return;
            }

            // Release any other disposable objects.
            trace.Close();
            // The trace is cleared here, so the trace calls in the send and wait methods depend on
            // initialized being false from this point.
            trace = null;
            initialized = false;
            this.connectionId = string.Empty;

            // Set before baseMessaging.Release, so the instance counts as released even if that
            // call throws.
            resourcesReleased = true;

            this.instanceIdentifier = string.Empty;
            baseMessaging.Release();
        }

        /// <summary>
        /// Release the instance by connection id.
        /// </summary>
        /// <param name="connectionId">connection id.</param>
        private static void ReleaseInstance(string connectionId)
        {
            // Waits up to 5 seconds for the lock, then throws instead of blocking forever.
            if (!Monitor.TryEnter(BraretixMessagingInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // An unknown or empty key is ignored and leaves the count unchanged.
                if (s_BraretixMessagingInstances.ContainsKey(connectionId))
                {
                    s_BraretixMessagingInstances.Remove(connectionId);
                    // The count goes down only when an entry was actually removed.
                    BraretixIsiMessaging.ReferenceCount--;
                }
            }
            finally
            {
                Monitor.Exit(BraretixMessagingInstancesFlagLock);
            }
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="chiConnection">Connection object.</param>
        /// <returns>BraretixMessaging instance.</returns>
        public static BraretixIsiMessaging CreateInstance(IBraretixConnection chiConnection)
        {
            BraretixIsiMessaging instance;
            // Checked before taking the lock.
            if (chiConnection == null)
            {
                throw new ArgumentNullException("chiConnection");
            }

            // Waits up to 5 seconds for the lock, then throws.
            if (!Monitor.TryEnter(BraretixMessagingInstancesFlagLock, 5000))
            {
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // The key includes the current count, so two calls on the same connection normally
                // get different keys. For example, "X0" first, then "X1" after the count rises. A key
                // can repeat after a release lowers the count, and then the suffix is raised until
                // the key is free.
                int suffix = BraretixIsiMessaging.ReferenceCount;
                string connectionId = chiConnection.GetConnectionId() + suffix;
                while (s_BraretixMessagingInstances.ContainsKey(connectionId))
                {
                    suffix++;
                    connectionId = chiConnection.GetConnectionId() + suffix;
                }

                // The constructor runs inside the lock, so construction failures propagate and
                // leave no dictionary entry.
                s_BraretixMessagingInstances[connectionId] = new BraretixIsiMessaging(chiConnection);

                // The identifier is set from the key, which lets Release find and remove this
                // entry.
                s_BraretixMessagingInstances[connectionId].instanceIdentifier = connectionId;
                instance = s_BraretixMessagingInstances[connectionId];
                // The count rises once per created instance.
                BraretixIsiMessaging.ReferenceCount++;
            }
            finally
            {
                // Releases the lock even if construction throws.
                Monitor.Exit(BraretixMessagingInstancesFlagLock);
            }

            return instance;
        }

        /// <summary>
        /// Sends isi message and waits for response.
        /// </summary>
        /// <param name="request">Message to be sent.</param>
        /// <param name="timeSpan">Timespan for how much we should wait for the response.</param>
        /// <returns>ISI message if any otherwise wait timeouts.</returns>
        public IsiMessage SendAndReceive(IsiMessage request, TimeSpan timeSpan)
        {
            // Checked on the calling thread before any marshalling.
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                // Forwards the same request and timeout to the owning thread and casts the result
                // back.
                return (IsiMessage)Invoke(new SendAndReceiveDelegate(this.SendAndReceive), request, timeSpan);
            }

            trace.TraceVerbose("BraretixIsiMessaging: {0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("Sending message ");
            // Returns raw bytes, which are wrapped into an IsiMessage below.
            byte[] response = baseMessaging.SendAndReceive(request, timeSpan);
            IsiMessage retVal = new IsiMessage(response, true, false);
            trace.TraceVerbose("SendAndReceive:\r\n" + retVal.Contents);
            return retVal;
        }

        /// <summary>
        /// Sends isi message.
        /// </summary>
        /// <param name="request">Message to be sent.</param>
        /// <param name="timeSpan">Timespan for how much we should wait for the response.</param>
        public void Send(IsiMessage request, TimeSpan timeSpan)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                Invoke(new SendDelegate(Send), request, timeSpan);
                return;
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            baseMessaging.Send(request, timeSpan);
        }

        /// <summary>
        /// Waits for isi message that is sent by DUT.
        /// </summary>
        /// <param name="timeSpan">Timespan for how much we should wait for the message.</param>
        /// <returns>ISI message if received any otherwise wait timeouts.</returns>
        public IsiMessage Wait(TimeSpan timeSpan)
        {
            // Checked on the calling thread before any marshalling.
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new WaitDelegate(this.Wait), timeSpan);
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            // Raw bytes from the messaging layer, wrapped into an IsiMessage below.
            byte[] wait = baseMessaging.Wait(timeSpan);
            trace.TraceVerbose("{0} Wait, convert raw message to ISI");
            IsiMessage retVal = new IsiMessage(wait, true, false);
            trace.TraceVerbose("{0} Wait, message converted to ISIMSG ID:" + retVal.MessageId);
            return retVal;
        }

        /// <summary>
        /// Waits for isi indication message that is sent by DUT.
        /// </summary>
        /// <param name="timeSpan">Timespan for how much we should wait for the indication.</param>
        /// <returns>ISI message if received any otherwise wait timeouts.</returns>
        public IsiMessage WaitInd(TimeSpan timeSpan)
        {
            // Checked on the calling thread before any marshalling.
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                return (IsiMessage)Invoke(new WaitDelegate(this.WaitInd), timeSpan);
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            byte[] indication = baseMessaging.WaitInd(timeSpan);
            IsiMessage retVal = new IsiMessage(indication, true, false);
            Console.WriteLine("WaitInd:\r\n" + retVal.Contents);
            return retVal;
        }

        /// <summary>
        /// Sends isi message and waits for response, optionally leaving the filter in place.
        /// </summary>
        /// <param name="request">Message to be sent.</param>
        /// <param name="timeSpan">Timespan for how much we should wait for the response.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>ISI message if any otherwise wait timeouts.</returns>
        public IsiMessage SendAndReceiveAsync(IsiMessage request, TimeSpan timeSpan, bool leaveFilterFalse)
        {
            // Checked on the calling thread before any marshalling.
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                // Off the owning thread, this forwards the request, timeout and leaveFilterFalse
                // to the owning thread.
                return (IsiMessage)Invoke(new SendAndReceiveAsyncDelegate(this.SendAndReceiveAsync), request, timeSpan, leaveFilterFalse);
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            Console.WriteLine("Sending message ");
            // On the owning thread, leaveFilterFalse goes straight to the messaging layer.
            byte[] response = baseMessaging.SendAndReceiveAsync(request, timeSpan, leaveFilterFalse);
            IsiMessage retVal = new IsiMessage(response, true, false);
            Console.WriteLine("SendAndReceive:\r\n" + retVal.Contents);
            return retVal;
        }

        /// <summary>
        /// Waits for isi indication message, optionally leaving the filter in place.
        /// </summary>
        /// <param name="timeSpan">Timespan for how much we should wait for the indication.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>ISI message if received any otherwise wait timeouts.</returns>
        public IsiMessage WaitIndAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                // Off the owning thread, this forwards the timeout and leaveFilterFalse to the
                // owning thread.
                return (IsiMessage)Invoke(new WaitAsyncDelegate(this.WaitIndAsync), timeSpan, leaveFilterFalse);
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            byte[] indication = baseMessaging.WaitIndAsync(timeSpan, leaveFilterFalse);
            IsiMessage retVal = new IsiMessage(indication, true, false);
            Console.WriteLine("WaitInd:\r\n" + retVal.Contents);
            return retVal;
        }

        /// <summary>
        /// Waits for isi message, optionally leaving the filter in place.
        /// </summary>
        /// <param name="timeSpan">Timespan for how much we should wait for the message.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>ISI message if received any otherwise wait timeouts.</returns>
        public IsiMessage WaitAsync(TimeSpan timeSpan, bool leaveFilterFalse)
        {
            if (!initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            if (InvokeRequired)
            {
                // Off the owning thread, this forwards the timeout and leaveFilterFalse to the
                // owning thread.
                return (IsiMessage)Invoke(new WaitAsyncDelegate(this.WaitAsync), timeSpan, leaveFilterFalse);
            }

            trace.TraceVerbose("{0} called.", MethodInfo.GetCurrentMethod().Name);
            byte[] message = baseMessaging.WaitAsync(timeSpan, leaveFilterFalse);
            IsiMessage retVal = new IsiMessage(message, true, false);
            Console.WriteLine("WaitMsg:\r\n" + retVal.Contents);
            return retVal;
        }

        #endregion [ Methods ]
        #region [ Delegate Definitions ]

        /// <summary>
        /// Delegate definition for Initialize method.
        /// </summary>
        public delegate void InitializeDelegate();

        /// <summary>
        /// Delegate definition for Release method.
        /// </summary>
        public delegate void ReleaseDelegate();

        /// <summary>
        /// Delegate for sending synchronous request.
        /// </summary>
        /// <param name="request">Message to be sent.</param>
        /// <param name="timeSpan">Timespan for how much we should wait for the response.</param>
        /// <returns>ISI message.</returns>
        private delegate IsiMessage SendAndReceiveDelegate(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Delegate definition for Send method.
        /// </summary>
        /// <param name="request">Message to be sent to the DUT.</param>
        /// <param name="timeSpan">The maximum time for waiting for the message to arrive.</param>
        private delegate void SendDelegate(IsiMessage request, TimeSpan timeSpan);

        /// <summary>
        /// Delegate definition for Wait method.
        /// </summary>
        /// <param name="timeSpan">The maximum time for waiting for the message to arrive.</param>
        /// <returns>ISI message.</returns>
        private delegate IsiMessage WaitDelegate(TimeSpan timeSpan);

        /// <summary>
        /// Delegate definition for SendAndReceiveAsync method.
        /// </summary>
        /// <param name="request">Message to be sent.</param>
        /// <param name="timeSpan">Timespan for how much we should wait for the response.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>ISI message.</returns>
        private delegate IsiMessage SendAndReceiveAsyncDelegate(IsiMessage request, TimeSpan timeSpan, bool leaveFilterFalse);

        /// <summary>
        /// Delegate definition for WaitIndAsync and WaitAsync methods.
        /// </summary>
        /// <param name="timeSpan">The maximum time for waiting for the message to arrive.</param>
        /// <param name="leaveFilterFalse">Filter handling flag passed to the messaging layer.</param>
        /// <returns>ISI message.</returns>
        private delegate IsiMessage WaitAsyncDelegate(TimeSpan timeSpan, bool leaveFilterFalse);

        #endregion [ Delegate Definitions ]
    }
}
