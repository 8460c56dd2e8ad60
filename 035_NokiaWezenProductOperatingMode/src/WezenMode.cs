using System;
using System.Collections.Generic;
using System.Threading;
using Nokia.Fuse.Messages;
using Nokia.WindowsPhone7.Definitions.OperatingMode;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Connectivity.FuseAdaptation;
using Nokia.Wezen.Connectivity.Messaging;
using Nokia.Wezen.Connectivity.ProtocolParsers.JsonRpc_20;
using Nokia.Wezen.Diagnostics;

namespace Nokia.Wezen.Product.OperatingMode
{
    /// <summary> Handles the changing and checking of product operating modes. </summary>
    public class WezenMode : IWezenMode
    {
        #region FIELDS / PROPERTIES
        private static readonly Dictionary<string, WezenMode> WezenModeInstances;
        private static readonly Object WezenModeInstancesFlagLock = new Object();
        private static readonly Object WezenModeChangeFlagLock = new Object();

        private readonly IWezenConnection wezenConnection;

        private IWezenFuseConnection wezenFuseConnection;
        private ModeListener.ModeListener modeListener;
        private bool resourcesReleased;
        private IWezenMessaging messaging;
        private string connectionId;
        private bool initialized;

        private int ReferenceCount { get; set; }
        #endregion

        #region INITIALIZATION
        static WezenMode()
        {
            WezenModeInstances = new Dictionary<string, WezenMode>();
        }

        /// <summary> Protected constructor, prevents constructing without using the method "CreateInstance" to keep class instance count under control.\
        /// The method thus uses here the simple singleton design pattern used in system. </summary>
        protected WezenMode(IWezenConnection wezenConnection)
        {
            this.connectionId = wezenConnection.GetConnectionId();
            this.wezenConnection = wezenConnection;
        }

        /// <summary> Creates new instance of mode handling for a Wezen connection. Hosts and handles only one instance per connection. </summary>
        /// <param name="wezenConnection"> Connection for which to ask for the class instance. The connection shouldn't be connected yet. </param>
        /// <returns> Returns a reference to a singleton class instance. </returns>
        public static IWezenMode CreateInstance(IWezenConnection wezenConnection)
        {
            if (wezenConnection == null)
            {
                throw new ArgumentNullException("wezenConnection");
            }

            // try to get a lock for 5 secs, if we don't succeeded,then throw error because of simultaneous call
            if (!Monitor.TryEnter(WezenModeInstancesFlagLock, 5000))
            {
                Tracer<WezenMode>.WriteInformation(System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                   ": The method is being called simultaneously, simultaneous resource handling is prohibited.");
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (!WezenModeInstances.ContainsKey(wezenConnection.GetConnectionId()))
                {
                    WezenModeInstances[wezenConnection.GetConnectionId()] = new WezenMode(wezenConnection);
                }
                WezenModeInstances[wezenConnection.GetConnectionId()].ReferenceCount++;

                return WezenModeInstances[wezenConnection.GetConnectionId()];
            }
            finally
            {
                Monitor.Exit(WezenModeInstancesFlagLock);
            }
        }
        #endregion

        #region PUBLIC METHODS
        /// <summary> Gets the mode (OS / Flash) from the device. </summary>
        public WindowsPhone7ProductOperatingMode GetMode()
        {
            return modeListener.GetMode();
        }

        /// <summary> Sets the mode (OS / Flash) for the device. </summary>
        /// <param name="mode"> OS/flash mode. </param>
        public void SetMode(WindowsPhone7ProductOperatingMode mode)
        {
            WindowsPhone7ProductOperatingMode currentMode = GetMode();
            byte[] fLineMessage;
            byte[] fLineBootMessage;

            // if in OS mode, do JSON (special case of JSON messages is handled at the messaging layer)
            switch (currentMode)
            {
                case WindowsPhone7ProductOperatingMode.Normal:
                    JsonRpcRequest request = new JsonRpcRequest("SetDeviceMode");
                    request.Parameters = mode.ToString();
                    TrySendMessage(request, new TimeSpan(0, 0, 15));
                    break;

                case WindowsPhone7ProductOperatingMode.OSBL:
                case WindowsPhone7ProductOperatingMode.MassStorage:
                case WindowsPhone7ProductOperatingMode.RndisTransit:
                    fLineMessage = new byte[7] { 0x7A, 0x0A, 0x00, 0x00, 0xB6, 0xB5, 0x7E };
                    RawMessage message = new RawMessage(fLineMessage, false);
                    messaging.Send(message, TimeSpan.FromSeconds(5));
                    break;
                case WindowsPhone7ProductOperatingMode.Boot:
                    fLineBootMessage = new byte[8] { 0x02, 0xB0, 0x0B, 0xBB, 0x00, 0x00, 0x00, 0x00 };
                    RawMessage message2 = new RawMessage(fLineBootMessage, false);
                    messaging.Send(message2, TimeSpan.FromSeconds(5));
                    break;
            }

            // wait for mode change
            WaitModeChange(mode);
        }
        #endregion

        /// <summary> Releases the instance and its resources. </summary>
        public void Release()
        {
            Release(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release the resources. If override released resources as well remove all notifications at first
        /// </summary>
        /// <param name="releasingResources">Indicates if releasing unmanaged resources as well</param>
        protected virtual void Release(bool releasingResources)
        {
            if (resourcesReleased)
            {
                return;
            }

            // Decrease the instance count regardless of the releasing resources, try to clear resources at constructor if errors occurs
            ReleaseInstance(this.connectionId);

            // reference count check to prevent multiple components use the release -> unintended resource freeing
            if (ReferenceCount > 0)
            {
                return;
            }

            if (releasingResources)
            {
                modeListener.Release();
                messaging.Release();
            }

            this.resourcesReleased = true;
            this.connectionId = string.Empty;
        }

        /// <summary> Decrease the reference count of the instance or release the instance if ref. count is <= 0 </summary>
        /// <param name="myConnectionId"> ConnectionId (stored in WezenMode or Deviceconnection). This function might be used to release WezenModes / WezenConnections, where initialization parameters, sometimes NULL values, are used. </param>
        private static void ReleaseInstance(string myConnectionId)
        {
            // try to get a lock for 5 secs, if we don't succeeded,then throw error because of simultaneous call
            if (!Monitor.TryEnter(WezenModeInstancesFlagLock, 5000))
            {
                Tracer<WezenMode>.WriteInformation(System.Reflection.MethodBase.GetCurrentMethod().Name +
                                                   ": The method is being called simultaneously, simultaneous resource handling is prohibited.");
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                // remove the current device diagnostic instance from dictionary
                if (WezenModeInstances.ContainsKey(myConnectionId))
                {
                    WezenMode wezenModeInstancee = WezenModeInstances[myConnectionId];
                    wezenModeInstancee.ReferenceCount--;
                    if (wezenModeInstancee.ReferenceCount <= 0)
                    {
                        WezenModeInstances.Remove(myConnectionId);
                    }
                }
            }
            finally
            {
                Monitor.Exit(WezenModeInstancesFlagLock);
            }
        }
        #region INITIALIZABLE
        /// <summary> Initializes the instance of WezenMode. </summary>
        public void Initialize()
        {
            // if already initialized, then make sure that it won't reinitialize
            if (initialized)
            {
                return;
            }
            initialized = true;

            // throw an exception if connection isnt Fuse-type connection, it's mandatory...
            wezenFuseConnection = wezenConnection as IWezenFuseConnection;
            if (wezenFuseConnection == null)
            {
                throw new WrongConnectionTypeException(typeof(IWezenFuseConnection).ToString());
            }

            modeListener = ModeListener.ModeListener.CreateModeListener(wezenConnection);
            modeListener.Initialize();

            messaging = WezenMessaging.CreateInstance(wezenConnection);
            messaging.Initialize();
        }
        #endregion

        #region HELPERS
        /// <summary> Waits until change has happened </summary>
        /// <param name="mode"> OS/flash mode. </param>
        private void WaitModeChange(WindowsPhone7ProductOperatingMode mode)
        {
            const int retrycount = 40;
            for (int i = 0; i < retrycount; i++)
            {
                WindowsPhone7ProductOperatingMode modeNow;
                lock (WezenModeChangeFlagLock)
                {
                    modeNow = GetMode();
                }
                Tracer<WezenMode>.WriteInformation("WaitModeChange: " + modeNow + ": " + i);
                if (modeNow != mode)
                {
                    Thread.Sleep(1000);
                }
                else
                {
                    Tracer<WezenMode>.WriteInformation("WaitModeChange: " + modeNow + " successful");
                    Thread.Sleep(1000);
                    return;
                }
            }

            throw new WezenModeException("Timeout. Can't change the mode.");
        }

        /// <summary> Tries to send the message a few times with a time gap. </summary>
        /// <param name="request"> Request message. </param>
        /// <param name="timeSpan"> Max time span between messages. Time span * retryCount should be a sufficient duration for the mode change (tool can go to wait state.) </param>
        private void TrySendMessage(JsonRpcRequest request, TimeSpan timeSpan)
        {
            const int retryCount = 5;
            int retries = retryCount;

            while (retries > 0)
            {
                try
                {
                    Tracer<WezenMode>.WriteInformation(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Trying to send mode change message...");
                    messaging.Send(request, timeSpan);
                    break;
                }
                catch
                {
                    Tracer<WezenMode>.WriteInformation(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Message send failed, retries left: " + retries);
                    retries = retries - 1;
                    if (retries == 0)
                    {
                        Tracer<WezenMode>.WriteInformation(System.Reflection.MethodBase.GetCurrentMethod().Name + ": Message send failed after retries. Exception will be thrown.");
                        throw;
                    }

                    Thread.Sleep(1000);
                }
            }
        }
        #endregion
    }
}
