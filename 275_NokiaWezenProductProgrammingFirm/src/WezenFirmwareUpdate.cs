using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Threading;
using Nokia.Wezen.Connectivity;
using Nokia.Wezen.Diagnostics;
using Nokia.Wezen.Product.OperatingMode;
using Nokia.Wezen.Programming;
using Nokia.Wezen.VariantPackage.DataPackage20;
using Nokia.WindowsPhone7.Definitions.OperatingMode;

namespace Nokia.Wezen.Product.Programming.FirmwareUpdate
{
    /// <summary>
    /// Target phone class for firmware update.
    /// <para>To manipulate firmware update class a user must create a firmware update :
    /// <code>
    /// IWezenFirmwareUpdate wezenFU = WezenFirmwareUpdate.CreateInstance(wezenConnection, wezenVariantConfiguration, wezenMode);
    /// </code>
    /// </para>
    /// </summary>
    public class WezenFirmwareUpdate : IWezenFirmwareUpdate
    {
        private static readonly Dictionary<string, WezenFirmwareUpdate> WezenFirmwareUpdateInstances;
        private static readonly object WezenFirmwareUpdateInstancesFlagLock;

        private readonly IWezenVariantConfiguration wezenVariantConfiguration;
        private readonly IWezenConnection wezenConnection;
        private readonly IWezenMode wezenMode;

        private bool resourcesReleased;
        private Programmer programmer;
        private string connectionId;
        private bool resetFactorySettings = true;

        private EventHandler<ProgressChangedEventArgs> progressChangedEventSync;

        static WezenFirmwareUpdate()
        {
            WezenFirmwareUpdateInstancesFlagLock = new object();
            WezenFirmwareUpdateInstances = new Dictionary<string, WezenFirmwareUpdate>();
        }

        /// <summary>
        /// Infrastructure visible constructor of WezenFirmwareUpdate class.
        /// Parameters contained in this constructor is the minimum requirements to create a WezenFirmwareUpdate instance
        /// </summary>
        /// <param name="wezenConnection">
        /// IWezenConnection object to communicate goal phone
        /// </param>
        /// <param name="wezenVariantConfiguration">
        /// Variant configuration object which contains information about the package being used
        /// </param>
        /// <param name="wezenMode">
        /// IWezenMode object which enables the phone to go different modes
        /// </param>
        protected WezenFirmwareUpdate(IWezenConnection wezenConnection, IWezenVariantConfiguration wezenVariantConfiguration, IWezenMode wezenMode)
        {
            if (wezenConnection == null)
            {
                throw new ArgumentNullException("wezenConnection");
            }

            this.connectionId = wezenConnection.GetConnectionId();
            this.wezenConnection = wezenConnection;
            this.wezenVariantConfiguration = wezenVariantConfiguration;
            this.wezenMode = wezenMode;
        }

        /// <summary>
        /// Progress changed event will inform when the progress of any function has changed
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged
        {
            add
            {
                var initial = progressChangedEventSync;
                EventHandler<ProgressChangedEventArgs> updated, existing;
                do
                {
                    existing = initial;
                    updated = (EventHandler<ProgressChangedEventArgs>)Delegate.Combine(existing, value);
                    initial = Interlocked.CompareExchange(ref progressChangedEventSync, updated, existing);
                } while (initial != existing);
            }

            remove
            {
                var initial = progressChangedEventSync;
                EventHandler<ProgressChangedEventArgs> updated, existing;
                do
                {
                    existing = initial;
                    updated = (EventHandler<ProgressChangedEventArgs>)Delegate.Remove(existing, value);
                    initial = Interlocked.CompareExchange(ref progressChangedEventSync, updated, existing);
                } while (initial != existing);
            }
        }

        /// <summary>
        /// User must set this flag to true,
        /// after the flag has been set to true, reset factory settings command will be included to the process
        /// otherwise no reset factory settings commands included to the process
        /// </summary>
        public bool ResetFactorySettings 
        {
            get
            {
                return this.resetFactorySettings;
            }
            set
            {
                this.resetFactorySettings = value;
                if (this.programmer != null)
                {
                    this.programmer.RestoreModemSw = value;
                }
            }
        }

        private int ReferenceCount { get; set; }

        /// <summary>
        /// Creates instance of WezenFirmwareUpdate based on given IWezenConnection
        /// </summary>
        /// <param name="wezenConnection">IWezenConnection instance to be passed to WezenFirmwareUpdate constructor</param>
        /// <param name="wezenVariantConfiguration">
        /// Variant configuration object which contains information about the package being used
        /// </param>
        /// <param name="wezenMode">
        /// IWezenMode object which enables the phone to go different modes
        /// </param>
        /// <returns>returns instance of WezenFirmwareUpdate.</returns>
        public static IWezenFirmwareUpdate CreateInstance(IWezenConnection wezenConnection, IWezenVariantConfiguration wezenVariantConfiguration, IWezenMode wezenMode)
        {
            if (wezenConnection == null)
            {
                throw new ArgumentNullException("wezenConnection");
            }

            if (!Monitor.TryEnter(WezenFirmwareUpdateInstancesFlagLock, 5000))
            {
                Tracer<WezenFirmwareUpdate>.WriteInformation(
                    MethodBase.GetCurrentMethod().Name +
                    ": The method is being called simultaneously, simultaneous resource handling is prohibited.");

                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (!WezenFirmwareUpdateInstances.ContainsKey(wezenConnection.GetConnectionId()))
                {
                    WezenFirmwareUpdateInstances[wezenConnection.GetConnectionId()] = new WezenFirmwareUpdate(wezenConnection, wezenVariantConfiguration, wezenMode);
                }
                WezenFirmwareUpdateInstances[wezenConnection.GetConnectionId()].ReferenceCount++;

                return WezenFirmwareUpdateInstances[wezenConnection.GetConnectionId()];
            }
            finally
            {
                Monitor.Exit(WezenFirmwareUpdateInstancesFlagLock);
            }
        }

        /// <summary>
        /// Releases the firmware update.
        /// </summary>
        public void Release()
        {
            this.Release(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Initializes the FirmwareUpdate
        /// <para>Read the programmer configuration that located in variant package.
        /// </para>
        /// <para>After read the configuration programmer object go to a state that will be ready to program.
        /// </para>
        /// <para>Also set how programmer will erase the current phone software.
        /// </para>
        /// </summary>
        /// <exception cref="System.InvalidOperationException">Can't initialize as vpl package does not contain any esco files</exception>
        public void Initialize()
        {
            if (this.programmer != null)
            {
                return;
            }

            if (this.wezenVariantConfiguration == null)
            {
                throw new InvalidOperationException("Variant package can't be null");
            }

            var esconodes = this.wezenVariantConfiguration.SelectNodes("//File[FileType=\"Esco\"]/Name");
            IList<System.IO.FileInfo> inputfiles = new List<System.IO.FileInfo>();
            
            foreach (System.Xml.XmlNode node in esconodes)
            {
                inputfiles.Add(new System.IO.FileInfo(this.wezenVariantConfiguration.VplFile.Substring(0, this.wezenVariantConfiguration.VplFile.LastIndexOf("\\")) + "\\" + node.InnerText));
            }
            
            if (!(inputfiles.Count > 0))
            {
                throw new InvalidOperationException("Can't initialize as vpl package does not contain any esco files");
            }

            this.programmer = new Programmer();
            this.programmer.ProgressChanged += this.ProgrammerProgressEvent;
            this.programmer.DeviceTraceUpdate += this.ProgrammerTraceEvent;
            this.programmer.OutputUpdate += ProgrammerOutputUpdate;
            this.programmer.SetConnection(this.wezenConnection.GetConnectionId());
            this.programmer.EraseMethod = EraseMethod.Normal;
            this.programmer.RestoreModemSw = this.resetFactorySettings;
            this.programmer.SetInputFiles(inputfiles);
        }

        /// <summary>
        /// Use Refurbish method when phone firmware no longer useful
        /// <para>Method will set the phone in to Flashing Operating Mode</para>
        /// <para>After Operating Mode, programmer will prepare the device after that will start flashing phone</para>
        /// <para>Finally device will be restarted</para>
        /// </summary>
        public void Refurbish()
        {
            this.wezenMode.SetMode(WindowsPhone7ProductOperatingMode.OSBL);
            this.programmer.PrepareDevice();
            this.programmer.Program();
            this.programmer.RestartDevice(RestartMode.Reset);
        }

        /// <summary>
        /// Use Recovery method when phone firmware is corrupted
        /// <para>Programmer will prepare the device after that will start flashing phone</para>
        /// <para>Finally device will be restarted</para>
        /// </summary>
        public void Recovery()
        {
            this.programmer.PrepareDevice();
            this.programmer.Program();
            this.programmer.RestartDevice(RestartMode.Reset);
        }
        
        internal void ProgrammerTraceEvent(object sender, DeviceTraceEventArgs e)
        {
            Tracer<WezenFirmwareUpdate>.WriteInformation(e.TraceText);
        }
        
        internal void ProgrammerProgressEvent(object sender, ProgressEventArgs e)
        {
            var changedEvent = this.progressChangedEventSync;
            var args = new ProgressChangedEventArgs(e.Percent, e.Speed);
            if (changedEvent != null)
            {
                changedEvent(this, args);
            }
        }

        protected virtual void Release(bool releasingResources)
        {
            if (this.resourcesReleased)
            {
                return;
            }

            ReleaseInstance(this.connectionId);
            if (this.ReferenceCount > 0)
            {
                return;
            }

            if (releasingResources && this.programmer != null)
            {
                this.programmer.Dispose();
            }

            this.resourcesReleased = true;
            this.connectionId = String.Empty;
        }

        private static void ReleaseInstance(string connectionId)
        {
            if (!Monitor.TryEnter(WezenFirmwareUpdateInstancesFlagLock, 5000))
            {
                Tracer<WezenFirmwareUpdate>.WriteInformation(
                    MethodBase.GetCurrentMethod().Name +
                    ": The method is being called simultaneously, simultaneous resource handling is prohibited.");

                throw new SimultaneousResourceHandlingException("The method is being called simultaneously.");
            }

            try
            {
                if (WezenFirmwareUpdateInstances.ContainsKey(connectionId))
                {
                    var instance = WezenFirmwareUpdateInstances[connectionId];
                    instance.ReferenceCount--;
                    if (instance.ReferenceCount <= 0)
                    {
                        WezenFirmwareUpdateInstances.Remove(connectionId);
                    }
                }
            }
            finally
            {
                Monitor.Exit(WezenFirmwareUpdateInstancesFlagLock);
            }
        }

        private static void ProgrammerOutputUpdate(object sender, OutputEventArgs e)
        {
            Tracer<WezenFirmwareUpdate>.WriteInformation(e.OutputText);
        }
    }
}
