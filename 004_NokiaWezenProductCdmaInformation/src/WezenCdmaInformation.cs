namespace Nokia.Wezen.Product.CdmaInformation
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Threading;
    using Nokia.Wezen.Connectivity;
    using Nokia.Wezen.Connectivity.FuseAdaptation;
    using Nokia.Wezen.Connectivity.Messaging;
    using Nokia.Wezen.Connectivity.ProtocolParsers.JsonRpc_20;
    using Nokia.Wezen.Diagnostics;

    // This library provides APIs for CDMA ESN and PRL versions in CDMA devices

    /// <summary>
    /// IWezenCdmaInformation
    /// </summary>
    public interface IWezenCdmaInformation : IInitializable, IReleasable
    {
        /// <summary>
        /// GetEsn
        /// </summary>
        /// <returns></returns>
        string GetEsn();

        /// <summary>
        /// GetEsnDecimals
        /// </summary>
        /// <returns></returns>
        string GetEsnDecimals();

        /// <summary>
        /// GetMeid
        /// </summary>
        /// <returns></returns>
        string GetMeid();

        /// <summary>
        /// GetMeidDecimals
        /// </summary>
        /// <returns></returns>
        string GetMeidDecimals();

        /// <summary>
        /// GetMin
        /// </summary>
        /// <param name="minNumber"></param>
        /// <returns></returns>
        string GetMin(int minNumber);

        /// <summary>
        /// GetMdn
        /// </summary>
        /// <returns></returns>
        string GetMdn();

        /// <summary>
        /// GetPrlVersion
        /// </summary>
        /// <returns></returns>
        string GetPrlVersion();

        /// <summary>
        /// GetNumberOfNams
        /// </summary>
        /// <returns></returns>
        int GetNumberOfNams();

        /// <summary>
        /// GetNumberOfMins
        /// </summary>
        /// <returns></returns>
        int GetNumberOfMins();
    }

    /// <summary>
    /// WezenCdmaInformation
    /// </summary>
    public class WezenCdmaInformation : IWezenCdmaInformation
    {
        private static readonly Dictionary<string, WezenCdmaInformation> WezenCdmaInformationInstances;
        private static readonly Object WezenCdmaInformationInstancesFlagLock;
        private readonly IWezenConnection wezenConnection;

        private IWezenFuseConnection wezenFuseConnection;

        private IWezenMessaging wezenMessaging;

        private readonly Object initializeLock = new Object();

        private bool released;

        private bool initialized;

        private string connectionId;

        static WezenCdmaInformation()
        {
            WezenCdmaInformationInstancesFlagLock = new Object();
            WezenCdmaInformationInstances = new Dictionary<string, WezenCdmaInformation>();
        }

        /// <summary>
        /// WezenCdmaInformation instance constructor
        /// </summary>
        /// <param name="wezenConnection">wezenConnection</param>
        protected WezenCdmaInformation(IWezenConnection wezenConnection)
        {
            if (wezenConnection == null)
            {
                throw new ArgumentNullException("wezenConnection");
            }

            this.connectionId = wezenConnection.GetConnectionId();
            this.wezenConnection = wezenConnection;
        }

        private int ReferenceCount { get; set; }

        /// <summary>
        /// Create new or return existing IWezenCdmaInformation instance.
        /// Each usage must be released by using IReleasable interface.
        /// </summary>
        /// <param name="wezenConnection">Connection to use with created IWezenCdmaInformation, e.g. WezenConnection.CreateInstance()</param>
        /// <returns></returns>
        public static IWezenCdmaInformation CreateInstance(IWezenConnection wezenConnection)
        {
            if (wezenConnection == null)
            {
                throw new ArgumentNullException("wezenConnection");
            }

            if (!Monitor.TryEnter(WezenCdmaInformationInstancesFlagLock, 5000))
            {
                Tracer<WezenCdmaInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": The method is being called simultaneously, simultaneous resource handling is prohibited.");
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (!WezenCdmaInformationInstances.ContainsKey(wezenConnection.GetConnectionId()))
                {
                    WezenCdmaInformationInstances[wezenConnection.GetConnectionId()] = new WezenCdmaInformation(wezenConnection);
                }

                WezenCdmaInformationInstances[wezenConnection.GetConnectionId()].ReferenceCount += 1;

                return WezenCdmaInformationInstances[wezenConnection.GetConnectionId()];
            }
            finally
            {
                Monitor.Exit(WezenCdmaInformationInstancesFlagLock);
            }
        }

        /// <summary>
        /// Initialize method WezenCdmaInformation object.
        /// </summary>
        public void Initialize()
        {
            lock (this.initializeLock)
            {
                if (this.released)
                {
                    throw new ObjectDisposedException(this.ToString());
                }

                if (this.initialized)
                {
                    return;
                }

                this.wezenFuseConnection = this.wezenConnection as IWezenFuseConnection;

                if (this.wezenFuseConnection == null)
                {
                    throw new WrongConnectionTypeException(typeof(IWezenFuseConnection).ToString());
                }

                this.wezenMessaging = WezenMessaging.CreateInstance(this.wezenConnection);
                this.wezenMessaging.Initialize();

                this.initialized = true;
            }
        }

        /// <summary>
        /// Get Hex ESN.
        /// </summary>
        /// <returns></returns>
        public string GetEsn()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetEsn");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);

            return response.Result.ToString();
        }

        /// <summary>
        /// Get Decimal ESN.
        /// </summary>
        /// <returns></returns>
        public string GetEsnDecimals()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetEsnDec");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);

            return response.Result.ToString();
        }

        /// <summary>
        /// Get Hex MEID.
        /// </summary>
        /// <returns></returns>
        public string GetMeid()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetMeid");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);

            return response.Result.ToString();
        }

        /// <summary>
        /// Get Decimal MEID.
        /// </summary>
        /// <returns></returns>
        public string GetMeidDecimals()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetMeidDec");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);

            return response.Result.ToString();
        }

        /// <summary>
        /// Gets nam_<N>.min <N> which corresponds to the sector configurations. You can call this method as long as the product is switched on and in the missionmode.
        /// </summary>
        /// <param name="minNumber">index of MIN number to be read, if MIN number index is not present in Identity Module, empty string is returned as result</param>
        /// <returns>MIN number. Empty string is returned if MIN number is not present in Identity Module</returns>
        public string GetMin(int minNumber)
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetMin");
            request.Parameters = minNumber.ToString();

            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);

            return response.Result.ToString();
        }

        /// <summary>
        /// Gets the MDN from Cdma. You can call this method as long as the product is switched on and in the missionmode.
        /// </summary>
        /// <returns>MDN number</returns>
        public string GetMdn()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetMdn");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);
            return response.Result.ToString();
        }

        /// <summary>
        /// Gets the version of the active PRL. You can call this method as long as the product is switched on and in the missionmode.
        /// </summary>
        /// <returns>PRL version number</returns>
        public string GetPrlVersion()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetPrlVersion");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);
            return response.Result.ToString();
        }

        /// <summary>
        /// Gets the number of NAMs (Number Assignment Module). You can call this method as long as the product is switched on and in the missionmode.
        /// </summary>
        /// <returns>Number of NAMs</returns>
        public int GetNumberOfNams()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetNumOfNams");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);
            return int.Parse(response.Result.ToString());
        }

        /// <summary>
        /// Gets the number of MINs (Mobile Identification Number)
        /// </summary>
        /// <returns>Number of MINs</returns>
        public int GetNumberOfMins()
        {
            if (this.released)
            {
                throw new ObjectDisposedException(this.ToString());
            }

            if (!this.initialized)
            {
                throw new InvalidOperationException("Not initialized.");
            }

            JsonRpcRequest request = new JsonRpcRequest("GetNumOfMins");
            JsonRpcResponse response = this.TrySendAndReceiveMessage(request);
            return int.Parse(response.Result.ToString());
        }

        /// <summary>
        /// Releases the WezenCdmaInformation object.
        /// </summary>
        public void Release()
        {
            this.Release(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release method WezenCdmaInformation object.
        /// </summary>
        /// <param name="releasing">True when called from IReleasable.Release</param>
        protected virtual void Release(bool releasing)
        {
            if (this.released)
            {
                return;
            }

            ReleaseInstance(this.connectionId);

            if (this.ReferenceCount > 0)
            {
                return;
            }

            if (releasing)
            {
                if (this.wezenMessaging != null)
                {
                    this.wezenMessaging.Release();
                    this.wezenMessaging = null;
                }
            }

            this.released = true;
            this.connectionId = string.Empty;
        }

        private static void ReleaseInstance(string connectionId)
        {
            if (!Monitor.TryEnter(WezenCdmaInformationInstancesFlagLock, 5000))
            {
                Tracer<WezenCdmaInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": The method is being called simultaneously, simultaneous resource handling is prohibited.");
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (WezenCdmaInformationInstances.ContainsKey(connectionId))
                {
                    WezenCdmaInformation instance = WezenCdmaInformationInstances[connectionId];
                    instance.ReferenceCount -= 1;

                    if (instance.ReferenceCount <= 0)
                    {
                        WezenCdmaInformationInstances.Remove(connectionId);
                    }
                }
            }
            finally
            {
                Monitor.Exit(WezenCdmaInformationInstancesFlagLock);
            }
        }

        private JsonRpcResponse TrySendAndReceiveMessage(JsonRpcRequest request)
        {
            JsonRpcResponse response = null;

            int retries = 5;
            bool methodFound = true;

            while (retries > 0)
            {
                try
                {
                    Tracer<WezenCdmaInformation>.WriteInformation(string.Concat(MethodBase.GetCurrentMethod().Name, ": Trying to send message..."));
                    response = this.wezenMessaging.SendAndReceive(request, TimeSpan.FromSeconds(2), ref methodFound);
                    break;
                }
                catch
                {
                    if (!methodFound)
                    {
                        Tracer<WezenCdmaInformation>.WriteInformation(string.Concat(MethodBase.GetCurrentMethod().Name, ": Method not found from NCSd. No message sending retries performed. Exception will be thrown."));
                        throw;
                    }

                    Tracer<WezenCdmaInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": Message send failed, retries left: " + retries);

                    if (--retries == 0)
                    {
                        Tracer<WezenCdmaInformation>.WriteInformation(string.Concat(MethodBase.GetCurrentMethod().Name, ": Message send failed after retries. Exception will be thrown."));
                        throw;
                    }

                    Thread.Sleep(1000);
                }
            }

            return response;
        }
    }
}
