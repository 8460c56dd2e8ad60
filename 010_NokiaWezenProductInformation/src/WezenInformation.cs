using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Threading;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Connectivity.FuseAdaptation;
using Nokia.Wezen.Connectivity.Messaging;
using Nokia.Wezen.Connectivity.ProtocolParsers.JsonRpc_20;
using Nokia.Wezen.Diagnostics;
using Nokia.Wezen.Product.OperatingMode.ModeListener;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Nokia.Wezen.Product.Information
{
    public class WezenInformation : IWezenInformation
    {
        // Private static fields
        private static readonly Dictionary<string, WezenInformation> WezenInformationInstances;
        private static readonly Object WezenInformationInstancesFlagLock;

        // Private fields
        private readonly IWezenConnection wezenConnection;
        private IWezenFuseConnection wezenFuseConnection;
        private IWezenMessaging wezenMessaging;
        private bool released;
        private bool initialized;
        private string connectionId;
        private ModeListener modeListener;
        private readonly Object initializeLock = new Object();

        /// <summary>
        /// Constructs the instance
        /// </summary>
        static WezenInformation()
        {
            WezenInformationInstancesFlagLock = new Object();
            WezenInformationInstances = new Dictionary<string, WezenInformation>();
        }

        /// <summary>
        /// Constructs the instance
        /// </summary>
        /// <param name="wezenConnection"></param>
        protected WezenInformation(IWezenConnection wezenConnection)
        {
            if (wezenConnection == null) throw new ArgumentNullException("wezenConnection");
            this.connectionId = wezenConnection.GetConnectionId();
            this.wezenConnection = wezenConnection;
        }
        
        /// <summary>
        /// Gets or sets the reference count
        /// </summary>
        private int ReferenceCount { get; set; }

        /// <summary>
        /// Initializes instance by given connection.
        /// </summary>
        /// <param name="wezenConnection">Connection used to setup messaging. Cannot be <code>null</code>.</param>
        /// <returns>Initialized WezenInformation instance.</returns>
        public static IWezenInformation CreateInstance(IWezenConnection wezenConnection)
        {
            if (wezenConnection == null) throw new ArgumentNullException("wezenConnection");

            if (!Monitor.TryEnter(WezenInformationInstancesFlagLock, 5000))
            {
                Tracer<WezenInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": The method is being called simultaneously, simultaneous resource handling is prohibited.");
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if(!WezenInformationInstances.ContainsKey(wezenConnection.GetConnectionId()))
                {
                    WezenInformationInstances[wezenConnection.GetConnectionId()] = new WezenInformation(wezenConnection);
                }

                WezenInformationInstances[wezenConnection.GetConnectionId()].ReferenceCount++;

                return WezenInformationInstances[wezenConnection.GetConnectionId()];
            }
            finally
            {
                Monitor.Exit(WezenInformationInstancesFlagLock);
            }
        }

        /// <summary>
        /// Initializes instance by given connection.
        /// </summary>
        public void Initialize()
        {
            lock (initializeLock)
            {
                if (released) throw new ObjectDisposedException(ToString());
                if (initialized) return;

                wezenFuseConnection = wezenConnection as IWezenFuseConnection;
                if (wezenFuseConnection == null) throw new WrongConnectionTypeException(typeof(IWezenFuseConnection).ToString());

                modeListener = ModeListener.CreateModeListener(wezenConnection);
                modeListener.Initialize();

                wezenMessaging = WezenMessaging.CreateInstance(wezenConnection);
                wezenMessaging.Initialize();

                initialized = true;
            }
        }

        /// <summary>
        /// Gets the type designator of the product.
        /// </summary>
        /// <returns>Type designator of the product.</returns>
        public string GetTypeDesignator()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            return modeListener.GetTypeDesignator();
        }

        /// <summary>
        /// Gets the model name of the product.
        /// </summary>
        /// <returns>Model name of the product.</returns>
        public string GetModelName()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            return modeListener.GetModelName();
        }

        /// <summary>
        /// Gets production code. 
        /// </summary>
        /// <returns>Full product code.</returns>
        public string GetProductCode()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetProductCode");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }

        /// <summary>
        /// Gets the IMEI of the product
        /// </summary>
        /// <returns>the IMEI of the product</returns>
        public string GetImei()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetSerialNumber");

            var resp = TrySendAndReceiveMessage(request);
            var s = resp.Result.ToString();
            var typeDesignator = s.Split(':')[1];
            return typeDesignator.Trim(new[] { '{', '}' }).Replace("\"", string.Empty).Replace(Environment.NewLine, string.Empty).Trim();
        }

        /// <summary>
        /// Gets the PSN of the product.
        /// </summary>
        /// <returns>PSN of the product.</returns>
        public string GetPsn()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetPsn");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }

        /// <summary>
        /// Gets product basic code.
        /// </summary>
        /// <returns>Product basic code.</returns>
        public string GetBasicProductCode()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBasicProductCode");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }

        /// <summary>
        /// Gets module code.
        /// </summary>
        /// <returns>Module code.</returns>
        public string GetModuleCode()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetModuleCode");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }

        /// <summary>
        /// Gets product hardware version
        /// </summary>
        /// <returns>Product hardware version</returns>
        public string GetHwVersion()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetHwVersion");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }

        /// <summary>
        /// Gets product software version
        /// </summary>
        /// <returns>Product software version</returns>
        public string GetSwVersion()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetSwVersion");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }
        
        /// <summary>
        /// Gets the PublicId of the product.
        /// </summary>
        /// <returns>PublicId of the product.</returns>
        public string GetPublicId()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetPublicId");

            var resp = TrySendAndReceiveMessage(request);
            return ConvertJsonRpcResponseResultToString(resp);
        }

        /// <summary>
        /// Gets the NcsdVersion of the product.
        /// </summary>
        /// <returns>NcsdVersion of the product.</returns>
        public string GetNcsdVersion()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetNcsdVersion");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }

        /// <summary>
        /// Gets the BtId of the product.
        /// </summary>
        /// <returns>BtId of the product.</returns>
        public string GetBtId()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBtIdVersion");

            var resp = TrySendAndReceiveMessage(request);
            return ConvertJsonRpcResponseResultToString(resp);
        }

        /// <summary>
        /// Gets the WLAN Mac Address of the product.
        /// </summary>
        /// <returns>WLAN Mac Address of the product.</returns>
        public string GetWlanMacAddress()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetWlanMacAddress");

            var resp = TrySendAndReceiveMessage(request);
            return ConvertJsonRpcResponseResultToString(resp);
        }

        /// <summary>
        /// Gets the SimLock Info of the product.
        /// </summary>
        /// <returns>SimLock Info of the product.</returns>
        public string GetSimLockInfo()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetSimLockInfo");

            var resp = TrySendAndReceiveMessage(request);
            return (string)resp.Result;
        }

        /// <summary>
        /// Gets the SimLock Active (true or false) of the product.
        /// </summary>
        /// <returns>SimLock Active (true or false) of the product.</returns>
        public bool GetSimLockActive()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetSimLockActive");

            var resp = TrySendAndReceiveMessage(request);
            return (bool)resp.Result;
        }

        /// <summary>
        /// Gets the battery level of the product. in percentage Eg:90% of battery level shows 90
        /// </summary>
        /// <returns>battery level of the product.</returns>
        public int GetBatteryLevel()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryLife");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the lifetimer of the product in minutes.
        /// This value is updated upon:
        /// 1) device power up
        /// 2) device power off
        /// 3) after Lifetimer has reached 10 minutes running from the last update (this is done to prevent too many flash writes) 
        /// </summary>
        /// <returns>lifetimer of the product.</returns>
        public int GetLifeTimer()
        {
            if (!initialized) throw new InvalidOperationException("Not initialized.");
            if (released) throw new ObjectDisposedException(ToString());

            var request = new JsonRpcRequest("GetLifeTimer");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Releases unmanaged resources.
        /// </summary>
        public void Release()
        {
            Release(true);
            GC.SuppressFinalize(this);
        }

        internal static string ConvertJsonRpcResponseResultToString(JsonRpcResponse resp)
        {
            var id = new StringBuilder();
            try
            {
                var jArray = (JArray)resp.Result;
                int value;
                foreach (var v in jArray)
                {
                    value = v.Value<int>();
                    id.Append(value.ToString("x2"));
                }
            }
            catch (InvalidCastException e)
            {
                Tracer<WezenInformation>.WriteError("Invalid response from device: " + JsonConvert.SerializeObject(resp) + " " + e.StackTrace);
                throw new Exception("Invalid response from device");
            }

            return id.ToString();
        }
        
        /// <summary> 
        /// Releases unmanaged resources.
        /// </summary>
        /// <param name="releasing">If releasing was called true, otherwise false.</param>
        protected virtual void Release(bool releasing)
        {
            // Has the instance been already released?
            if (released) return;

            int remaining = ReleaseInstance(connectionId);
            if (remaining > 0) return;

            if (releasing)
            {
                if (modeListener != null)
                {
                    modeListener.Release();
                    modeListener = null;
                }

                if (wezenMessaging != null)
                {
                    wezenMessaging.Release();
                    wezenMessaging = null;
                }
            }
            released = true;
            connectionId = string.Empty;
        }

        /// <summary>
        /// Gets the BatteryFullChargeCapacity of the product.
        /// </summary>
        /// <returns>BatteryFullChargeCapacity of the product.</returns>
        public int GetBatteryFullChargeCapacity()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryFullChargeCapacity");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryFullAvailableCapacity of the product.
        /// </summary>
        /// <returns>BatteryFullAvailableCapacity of the product.</returns>
        public int GetBatteryFullAvailableCapacity()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryFullAvailableCapacity");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryCycleCount of the product.
        /// </summary>
        /// <returns>BatteryCycleCount of the product.</returns>
        public int GetBatteryCycleCount()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryCycleCount");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryTemperature of the product.
        /// </summary>
        /// <returns>BatteryTemperature of the product.</returns>
        public int GetBatteryTemperature()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryTemperature");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryVoltage of the product.
        /// </summary>
        /// <returns>BatteryVoltage of the product.</returns>
        public int GetBatteryVoltage()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryVoltage");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryAverageCurrent of the product.
        /// </summary>
        /// <returns>BatteryAverageCurrent of the product.</returns>
        public int GetBatteryAverageCurrent()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryAverageCurrent");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryFlags of the product.
        /// </summary>
        /// <returns>BatteryFlags of the product.</returns>
        public int GetBatteryFlags()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryFlags");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryStandbyCurrent of the product.
        /// </summary>
        /// <returns>BatteryStandbyCurrent of the product.</returns>
        public int GetBatteryStandbyCurrent()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryStandbyCurrent");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryMaxLoadCurrent of the product.
        /// </summary>
        /// <returns>BatteryMaxLoadCurrent of the product.</returns>
        public int GetBatteryMaxLoadCurrent()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryMaxLoadCurrent");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryStateOfHealth of the product.
        /// </summary>
        /// <returns>BatteryStateOfHealth of the product.</returns>
        public int GetBatteryStateOfHealth()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryStateOfHealth");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryNominalAvailableCapacity of the product.
        /// </summary>
        /// <returns>BatteryNominalAvailableCapacity of the product.</returns>
        public int GetBatteryNominalAvailableCapacity()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryNominalAvailableCapacity");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <summary>
        /// Gets the BatteryRemainingCapacity of the product.
        /// </summary>
        /// <returns>BatteryRemainingCapacity of the product.</returns>
        public int GetBatteryRemainingCapacity()
        {
            if (released) throw new ObjectDisposedException(ToString());
            if (!initialized) throw new InvalidOperationException("Not initialized.");

            var request = new JsonRpcRequest("GetBatteryRemainingCapacity");

            var resp = TrySendAndReceiveMessage(request);
            return int.Parse(resp.Result.ToString());
        }

        /// <returns>This instance's reference count, read while the lock is still held.</returns>
        private int ReleaseInstance(string connectionId)
        {
            if (!Monitor.TryEnter(WezenInformationInstancesFlagLock, 5000))
            {
                Tracer<WezenInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": The method is being called simultaneously, simultaneous resource handling is prohibited.");
                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (WezenInformationInstances.ContainsKey(connectionId))
                {
                    var instance = WezenInformationInstances[connectionId];
                    instance.ReferenceCount--;
                    if (instance.ReferenceCount <= 0)
                    {
                        WezenInformationInstances.Remove(connectionId);
                    }
                }
                return ReferenceCount;
            }
            finally
            {
                Monitor.Exit(WezenInformationInstancesFlagLock);
            }
        }
        
        private JsonRpcResponse TrySendAndReceiveMessage(JsonRpcRequest request)
        {
            JsonRpcResponse resp = null;
            var retries = 5;
            var methodFound = true;

            while (retries > 0)
            {
                try
                {
                    Tracer<WezenInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": Trying to send message...");
                    resp = wezenMessaging.SendAndReceive(request, TimeSpan.FromSeconds(2), ref methodFound);
                }
                catch (Exception exception)
                {
                    if (!methodFound)
                    {
                        Tracer<WezenInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": Method not found from NCSd. No message sending retries performed. Exception will be thrown.");
                        throw;
                    }

                    Tracer<WezenInformation>.WriteWarning(exception, MethodBase.GetCurrentMethod().Name + ": Message send failed, retries left: " + retries);
                    retries--;
                    if (retries == 0)
                    {
                        Tracer<WezenInformation>.WriteInformation(MethodBase.GetCurrentMethod().Name + ": Message send failed after retries. Exception will be thrown.");
                        throw;
                    }

                    Thread.Sleep(1000);
                    continue;
                }

                break;
            }

            return resp;
        }
    }
}
