using System;
using System.Collections.Generic;
using System.Linq;
using Nokia.Draco.Connectivity;
using Nokia.Draco.Connectivity.Messaging;
using Nokia.Fuse.Messages;
using Nokia.Draco.Diagnostics;
using Nokia.Draco.VariantPackage;
using System.Reflection;
using System.Threading;
using System.Runtime.InteropServices;


using Nokia.Draco.Mode;


namespace Nokia.Draco.ProductInformation
{
    /// <summary>
    /// Factory settings
    /// </summary>
    public class FactorySettings
    {
         /// <summary>
        /// Default timeout
        /// </summary>
        private readonly TimeSpan defaultWaitTimeout = TimeSpan.FromSeconds(5);

        private IDracoConnection connection;
        private IDracoIsiMessaging messaging;
        private string vplPath;
        private VplParser vplParser;

        private Mode.Mode mode;
       
        
       

        /// <summary>
        /// Gets or sets a value indicating whether factory settings should be skipped entirely for all modes (usually when not running from IDE)
        /// </summary>
        public bool SkipAllModes { get; set; }

        /// <summary>
        /// Initializes a new instance of the FactorySettings class.
        /// </summary>
        /// <param name="connection">connection instance</param>
        /// <param name="vplPath">variant package path</param>
        private FactorySettings(IDracoConnection connection, string vplPath)
        {
            this.connection = connection;
            this.vplPath = vplPath;

            this.SkipAllModes = false;
        }

        /// <summary>
        /// Exception class
        /// </summary>
        public class FactorySettingsException : Exception
        {
            /// <summary>
            /// Initializes a new instance of the FactorySettingsException class
            /// </summary>
            /// <param name="message">the message</param>
            public FactorySettingsException(string message)
                : base(message)
            {
                Tracer<FactorySettings>.WriteError(message);
            }

            /// <summary>
            /// Initializes a new instance of the FactorySettingsException class
            /// </summary>
            /// <param name="format">the format</param>
            /// <param name="args">values injected into format</param>
            public FactorySettingsException(string format, params object[] args)
                : base(String.Format(format, args))
            {
                Tracer<FactorySettings>.WriteError(String.Format(format, args));
            }
        }

        internal enum DeviceResource : byte
        {
            NonVolatileData = 0x43
        }

        internal enum MessageId : byte
        {
            SetDefaultReq = 0x01,
            SetDefaultResp = 0x02
        }
        
        /// <summary>
        /// Creates new instance of FactorySettings
        /// </summary>
        /// <param name="connection">connection instance</param>
        /// <param name="vplPath">variant package path</param>
        /// <returns>new FactorySettings instance</returns>
        public static FactorySettings CreateInstance(IDracoConnection connection, string vplPath)
        {
            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            return new FactorySettings(connection, vplPath);
        }

        /// <summary>
        /// Initializes Factory 
        /// </summary>
        public void Initialize()
        {
            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            messaging = connection.GetMessaging() as IDracoIsiMessaging;
            mode = Nokia.Draco.Mode.Mode.CreateInstance(connection);
            mode.Initialize();
            vplParser = VplParser.ParseVpl(vplPath);
        }

        /// <summary>
        /// Tries to bring to factory default
        /// </summary>
        /// <param name="useCase">which use case to use when reading configuration</param>
        public void ResetFactorySettings(string useCase)
        {
            FactorySettingsInfo factorySettings = ReadConfiguration(useCase);

            if (factorySettings == null)
            {
                throw new FactorySettingsException("Unable to reset to factory settings: failed to read configuration");
            }

            if (factorySettings.IsFactorySetEnabledAfterFlashing)
            {
                if (!SkipAllModes)
                {
                    this.mode.SetDeviceState(factorySettings.FactorySetMode);
                }

                Thread.Sleep(factorySettings.Timing.DelayBeforeFactorySet);
                SetToDefault(factorySettings);
                Thread.Sleep(factorySettings.Timing.DelayAfterFactorySet);
                this.mode.WaitForDevice(factorySettings.Timing.FactorySetTimeOut);
            }
        }

        /// <summary>
        /// Converts Uint to Bytearray
        /// </summary>
        /// <param name="Tx"></param>
        /// <returns>Byte tc</returns>
        private static IEnumerable<byte> TtoA(uint Tx)
        {
            var tc = new List<byte>();
            for (var i = 1; i <= Marshal.SizeOf(Tx); i++)
                tc.Add((byte)(Tx >> (Marshal.SizeOf(Tx) - i) * 8));

            return tc;
        }

        /// <summary>
        /// Sets the device to factory setting, this can be done only in certain modes. Mode change needs to be requested by calling RequestMode.
        /// </summary>
        /// <param name="factorySettings">factory settings to use</param>
        private void SetToDefault(FactorySettingsInfo factorySettings)
        {

            Tracer<FactorySettings>.WriteInformation(MethodBase.GetCurrentMethod().Name);
            if (factorySettings.FactorySetLevel == null)
            {
                throw new FactorySettingsException("Unable to set settings to default, FactorySetLevel not defined");
            }

            var requestCommand = new List<byte>(new byte[] { 0x3C, 0x00 });
            requestCommand.AddRange(TtoA((uint)factorySettings.FactorySetLevel).Reverse());
            var isiRequest = new IsiMessage() { Resource = (byte)DeviceResource.NonVolatileData, MessageId = (byte)MessageId.SetDefaultReq, IsiData = requestCommand.ToArray() };
            var isiResponse = this.messaging.SendAndReceive(isiRequest, this.defaultWaitTimeout);

            if (isiResponse[IsiMessage.MessageIdIndex] != (byte)MessageId.SetDefaultResp)
            {
                throw new FactorySettingsException("Unable to set settings to default, wrong message id: got {0}, expected {1}", isiResponse[IsiMessage.MessageIdIndex], (byte)MessageId.SetDefaultResp);
            }
            if (isiResponse.IsiData[0] != (byte)0x00)
            {
                string status = "";
                if (isiResponse.IsiData[0] == (byte)0x02)
                {
                    status = "no status available";
                }
                else
                {
                    UInt16 statusCount = BitConverter.ToUInt16(isiResponse.IsiData, 2);
                    if (statusCount * sizeof(UInt16) > (isiResponse.IsiData.Count() - 4)) // Status report length in bytes exceeds the response length (4 bytes reserved for name length and destination count values)
                        throw new FactorySettingsException("Unable to set settings to default: unable to parse error details, not enough data: got {0}, expected {1}", isiResponse.IsiData.Count() - 4, statusCount);

                    var errors = new List<string>();
                    for (int i = 0; i < statusCount * sizeof(UInt16); i += sizeof(UInt16))
                    {
                        errors.Add(string.Format("Device Id: {0}, Object Id:{1}", isiResponse.IsiData[4 + i], isiResponse.IsiData[5 + i]));
                    }
                    status = string.Join("; ", errors);

                }

                throw new FactorySettingsException("Unable to set settings to default: " + status);
            }
        }

        public static T ParseEnum<T>(string value)
        {
            return (T)Enum.Parse(typeof(T), value, true);
        }

        /// <summary>
        /// Reads the factory settings configuration of a use case from vpl file
        /// </summary>
        /// <returns>Factory settings info, or null if the use case is not found</returns>
        private FactorySettingsInfo ReadConfiguration(string useCase)
        {
            var factorySettingsInfo = from f in vplParser.Query(String.Format("ProductConfiguration/SwUpdate[UseCase='{0}']", useCase), false, true).Cast<System.Xml.Linq.XElement>()
                                      select new
                                      {
                                          f,
                                          timing = (from t in f.Descendants("Timing")
                                                    select new FactorySettingsInfo.T
                                                    {
                                                        DelayBeforeFactorySet = TimeSpan.FromMilliseconds((int?)t.Element("DelayBeforeFactorySet") ?? 0),
                                                        DelayAfterFactorySet = TimeSpan.FromMilliseconds((int?)t.Element("DelayAfterFactorySet") ?? 0),
                                                        FactorySetTimeOut = TimeSpan.FromMilliseconds((int?)t.Element("FactorySetTimeOut") ?? 0)
                                                    }).FirstOrDefault() ?? new FactorySettingsInfo.T()
                                      };

            var fsItems = from b in factorySettingsInfo
                          select new FactorySettingsInfo()
                          {
                              FactorySetMode = ParseEnum<Mode.Mode.DeviceState>((string)b.f.Element("FactorySetMode")),
                              FactorySetLevel = (int?)b.f.Element("FactorySetLevel"),
                              Timing = b.timing,
                              IsFactorySetEnabledAfterFlashing = ((string)b.f.Element("FactorySetEnabledAfterFlashing") ?? "").ToLower() == "true"
                          };
            return fsItems.FirstOrDefault();
        }
    }
    }
