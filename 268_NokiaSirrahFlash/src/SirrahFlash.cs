/*
 * Wraps a BromWrapper bound to one COM port behind the ISirrahFlash interface, forwarding each
 * operation to it and translating its failures. BromException becomes FlashException and
 * BromWrongModeException becomes FlashWrongModeException, each keeping the original as inner
 * exception. File, argument and call-order exceptions are logged and rethrown unchanged. Progress
 * and SLA events from the wrapper are converted to this library's event args and re-raised to
 * subscribers. The SLA challenge given to SetSlaChallenge is kept in a field and is sent to the
 * wrapper only when the wrapper raises its SLA event.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;

using Nokia.Sirrah.Diagnostics;
using Nokia.Sirrah.Flash.Brom;

namespace Nokia.Sirrah.Flash
{
    /// <summary>
    /// SirrahFlash encapsulated class for flashing commands.   
    /// </summary>
    public partial class SirrahFlash : ISirrahFlash
    {
        /// <summary>
        /// ComPort
        /// </summary>
        private readonly int _comPort;

        /// <summary>
        /// BromWrapper
        /// </summary>
        private BromWrapper _bromWrapper;

        /// <summary>
        /// Challenge
        /// </summary>
        private byte[] _slaChallenge;
		
		/// <summary>
        /// ProgressEvent
        /// </summary>
        public event EventHandler<SirrahFlashProgressEventArgs> Progress;

        /// <summary>
        /// SlaInfo event
        /// </summary>
        public event EventHandler<SirrahFlashSlaChallengeEventArgs> SlaInfo;

        /// <summary>
        /// Private, so callers get instances through CreateInstance, which hands back only the
        /// interface. Each instance creates one wrapper here and keeps its event subscriptions for
        /// the object's lifetime.
        /// </summary>
        private SirrahFlash(int comPort)
        {
            // Assigned before the wrapper is built because the wrapper is created from the ComPort
            // property, which reads this field; in the reverse order the wrapper would be given
            // port 0.
            _comPort = comPort;
            _bromWrapper = null;
            this._slaChallenge = null;

            _bromWrapper = new BromWrapper(ComPort);

            // Both subscriptions are made once here and never removed, so every progress and SLA
            // event from this wrapper reaches the handlers further down.
            _bromWrapper.BromProgress += BromProgress; // Subscribe progress events
            _bromWrapper.BromSlaInfo += BromSlaInfo; // Subscribe SLA Challenge events
        }
        #region ISirrahFlash Members

        /// <summary>
        /// Public ComPort property
        /// </summary>     
		public int ComPort
        {
            get
            {
                return this._comPort;
            }
        }

        /// <summary>
        /// BromDllLoggingEnabled
        /// </summary>
        public bool BromDllLoggingEnabled
        {
            // This and the next two properties hold no state of their own; they read and write the
            // wrapper directly, so a value set here applies to the wrapper at once.
            get
            {
                return this._bromWrapper.BromDllLoggingEnabled;
            }
            set
            {
                this._bromWrapper.BromDllLoggingEnabled = value;
            }
        }

        /// <summary>
        /// Public BromDllLoggingPath
        /// </summary>
        public string BromDllLoggingPath
        {
            get
            {
                return this._bromWrapper.BromDllLoggingPath;
            }
            set
            {
                this._bromWrapper.BromDllLoggingPath = value;
            }
        }

        /// <summary>
        /// Connect without battery property
        /// </summary>
        public bool ConnectWithoutBattery
        {
            get
            {
                return this._bromWrapper.ConnectWithoutBattery;
            }
            set
            {
                this._bromWrapper.ConnectWithoutBattery = value;
            }
        }

        /// <summary>
        /// Create SirrahFlash instance
        /// </summary>
        /// <param name="comPort">ComPort</param>
        /// <returns></returns>
        public static ISirrahFlash CreateInstance(int comPort)
        {
            // Each call creates a separate instance with its own wrapper and event subscriptions.
            return new SirrahFlash(comPort);
        }

        /// <summary>
        /// BROM protocol initializer
        /// </summary>
        public void Initialize()
        {
            try
            {
                // The wrapper is initialized before the download agent path is set, so a failure
                // here skips setting the file.
                this._bromWrapper.Initialize();

                //  Set DA file name with path.
                string dllDirectory = GetDllDirectory();
                // The path is the assembly's directory joined to a fixed file name with a
                // backslash; for example, C:\Tools plus the fixed name gives C:\Tools\ followed by
                // that name.
                _bromWrapper.SetDaFile(dllDirectory + "\\Normal_DA_v5_1249_06.bin");
            }
            catch (BromException bEx)
            {
                Tracer<SirrahFlash>.WriteError("Failed to initialize SirrahFlash. " + bEx.Message);

                // The BROM error is kept as the inner exception, so callers need to catch only
                // FlashException.
                throw new FlashException("Failed to initialize SirrahFlash.", bEx);
            }
            catch (FileNotFoundException)
            {
                // A missing download agent file is logged, and the bare throw rethrows it with its
                // original stack trace.
                Tracer<SirrahFlash>.WriteError("Download agent file is missing.");

                // rethrow
                throw;
            }
        }

        /// <summary>
        /// BROM protocol un-initializer
        /// </summary>
        public void UnInitialize()
        {
            try
            {
                // Wrapper errors are translated the same way as in Initialize; any other exception
                // type passes through without being logged.
                this._bromWrapper.Uninitialize();
            }
            catch (BromException bEx)
            {
                Tracer<SirrahFlash>.WriteError("Failed to un-initialize SirrahFlash. " + bEx.Message);

                throw new FlashException("Failed to un-initialize SirrahFlash.", bEx);
            }
        }

        /// <summary>
        /// Load file to device
        /// </summary>
        /// <param name="configFilePath">config file path</param>
        /// <param name="loadRootCertFile">load root cert file</param>
        public void SetConfigFile(string configFilePath, bool loadRootCertFile)
        {
            try
            {
                // The config file is set first; if this call throws, the root certificate step is
                // skipped.
                this._bromWrapper.SetConfigFile(configFilePath);

                if (loadRootCertFile)
                {
                    // The root certificate is loaded only when the caller asks for it.
                    this._bromWrapper.SetRootCertFile();
                }
            }
            catch (BromException bEx)
            {
                Tracer<SirrahFlash>.WriteError(bEx, "Failed to set configuration file.");

                throw new FlashException("Failed to set configuration file.", bEx);
            }
            catch (FileNotFoundException)
            {
                Tracer<SirrahFlash>.WriteError("Failed to set configuration file.");

                // rethrow
                throw;
            }
            catch (ArgumentNullException)
            {
                Tracer<SirrahFlash>.WriteError("Failed to set configuration file.");
                // rethrow
                throw;
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException is reported as a call-order problem, and the
                // message covers both the config file and the root certificate load.
                Tracer<SirrahFlash>.WriteError("Failed to set configuration file or load rootcert file. " +
                                               "Operation order is not correct.");
                // rethrow
                throw;
            }
        }

        /// <summary>
        /// Load authentication file to device
        /// </summary>
        /// <param name="authFilePath">authentication file path</param>
        public void SetAuthFile(string authFilePath)
        {
            try
            {
                // Only the path is passed on. BROM errors become FlashException, while
                // missing-file and null-argument errors are logged and rethrown.
                this._bromWrapper.SetAuthFile(authFilePath);
            }
            catch (BromException bEx)
            {
                Tracer<SirrahFlash>.WriteError(bEx, "Failed to set authentication file.");

                throw new FlashException("Failed to set authentication file.", bEx);
            }
            catch (FileNotFoundException)
            {
                Tracer<SirrahFlash>.WriteError("Failed to set authentication file.");

                // rethrow
                throw;
            }
            catch (ArgumentNullException)
            {
                Tracer<SirrahFlash>.WriteError("Failed to set authentication file.");
                // rethrow
                throw;
            }
        }

        /// <summary>
        /// function to read hardware id
        /// </summary>
        /// <returns>Hardware id</returns>
        public byte[] ReadHrId()
        {
            try
            {
                var rawHrId = this._bromWrapper.ReadHrId();

                // BitConverter.ToString logs the bytes as hyphen-separated hex; for example,
                // {0x01, 0xAB} prints as 01-AB. The same array is then returned.
                Tracer<SirrahFlash>.WriteInformation("HrId from target boot rom: {0}", BitConverter.ToString(rawHrId));

                return rawHrId;
            }
            catch (BromException bEx)
            {
                Tracer<SirrahFlash>.WriteError(bEx, "Failed to read hr id from device.");

                throw new FlashException("Failed to read hr id from device.", bEx);
            }
            catch (BromWrongModeException wEx)
            {
                // The two BROM failure kinds map to different exceptions, so callers can tell a
                // wrong device mode apart from other errors.
                Tracer<SirrahFlash>.WriteError(wEx, "Failed to read hr id from device. Device was not in correct mode.");

                throw new FlashWrongModeException("Failed to read hr id from device.", wEx);
            }
        }

        /// <summary>
        /// Program download
        /// </summary>        
        public void Program()
        {
            try
            {
                this._bromWrapper.Program();
            }
            catch (BromException bEx)
            {
                Tracer<SirrahFlash>.WriteError(bEx, "Failed to download files to device");

                throw new FlashException("Failed to download files to device", bEx);
            }
            catch (BromWrongModeException wEx)
            {
                Tracer<SirrahFlash>.WriteError(wEx, "Failed to download files to device. Device was in wrong mode.");

                throw new FlashWrongModeException("Failed to download files to device. Device was in wrong mode.", wEx);
            }
            catch (InvalidOperationException)
            {
                // Each failure path logs before throwing; InvalidOperationException is rethrown as
                // it is.
                Tracer<SirrahFlash>.WriteError("Failed to download files to device.");
                throw;
            }
        }

        /// <summary>
        /// SLA 
        /// </summary>
        /// <param name="slaChallenge">Sla challenge</param>
        public void SetSlaChallenge(byte[] slaChallenge)
        {
            // Only an empty array is rejected here. The array is stored by reference, not copied,
            // and is handed to the wrapper later, when the wrapper raises its SLA event.
            if (slaChallenge.Length == 0)
            {
                Tracer<SirrahFlash>.WriteError("Provided parameter slaChallenge is not set.");
                throw new ArgumentException("Provided array is empty", "slaChallenge");
            }
            this._slaChallenge = slaChallenge;
        }

        /// <summary>
        /// BlowEfuses
        /// </summary>
        /// <param name="efusesToBlow"></param>
        public void BlowEfuses(List<EfuseName> efusesToBlow)
        {
            try
            {
                // Each public efuse name is mapped one to one onto the wrapper's efuse enum,
                // keeping the caller's order and any duplicates; for example, [EnableSla,
                // EnableSbc] becomes [EnableSLA, EnableSBC].
                List<BromEfuseName> bromEfusesToBlow = new List<BromEfuseName>();
                foreach (var efuse in efusesToBlow)
                {
                    // The switch has no default branch, so a value outside the five named members
                    // is skipped without an error.
                    switch (efuse)
                    {
                        case EfuseName.EnableSbc:
                            bromEfusesToBlow.Add(BromEfuseName.EnableSBC);
                            break;
                        case EfuseName.EnableDaa:
                            bromEfusesToBlow.Add(BromEfuseName.EnableDAA);
                            break;
                        case EfuseName.EnableSla:
                            bromEfusesToBlow.Add(BromEfuseName.EnableSLA);
                            break;
                        case EfuseName.EnableRootCert:
                            bromEfusesToBlow.Add(BromEfuseName.EnableRootCert);
                            break;
                        case EfuseName.SwControlJtag:
                            bromEfusesToBlow.Add(BromEfuseName.SwControlJtag);
                            break;
                    }
                }

                // The list is wrapped read-only before the call, so the wrapper cannot change it
                // through this collection; an empty input passes an empty collection.
                ReadOnlyCollection<BromEfuseName> efuses = new ReadOnlyCollection<BromEfuseName>(bromEfusesToBlow);
                this._bromWrapper.BlowEFuses(efuses);
            }
            catch (BromWrongModeException wEx)
            {
                // Wrong-mode failures become FlashWrongModeException, and other BROM errors become
                // FlashException.
                Tracer<SirrahFlash>.WriteError("Efuse blowing failed. Device was in wrong mode.");

                throw new FlashWrongModeException("Device was in wrong mode.", wEx);
            }
            catch (BromException bEx)
            {
                Tracer<SirrahFlash>.WriteError("EFuse blowing failed.");

                throw new FlashException("EFuse blowing failed.", bEx);
            }                        
        }

        /// <summary>
        /// SetDeviceMode
        /// </summary>
        /// <param name="mode"></param>
        public void SetDeviceMode(SirrahFlashDeviceMode mode)
        {
            try
            {
                // Only the two named modes start a connection; any other value does nothing and
                // raises no error.
                switch (mode)
                {
                    case SirrahFlashDeviceMode.DeviceModeBootRom:
                        this._bromWrapper.ConnectTotBootRomMode();
                        break;
                    case SirrahFlashDeviceMode.DeviceModeFlash:
                        this._bromWrapper.ConnectToFlashMode();
                        break;
                }                
            }            
            catch (BromException bEx)
            {
                // Only BromException is translated here; other exceptions from the connect calls
                // pass through.
                Tracer<SirrahFlash>.WriteError("Setting device mode failed");

                throw new FlashException("Setting device mode failed", bEx);
            }
        }

        /// <summary>
        /// RestartDevice
        /// </summary>
        /// <param name="mode">Restart mode</param>
        /// <exception cref="FlashWrongModeException">If device is not in Boot ROM mode</exception>
        public void RestartDevice(SirrahFlashRestartToMode mode = SirrahFlashRestartToMode.Default)
        {
            // The public mode is mapped before the try block. Any value other than Normal or
            // Local, including Default, maps to the wrapper's Default.
            BromRestartToMode bromMode;
            switch (mode)
            {
                case SirrahFlashRestartToMode.Normal:
                    bromMode = BromRestartToMode.Normal;
                    break;
                case SirrahFlashRestartToMode.Local:
                    bromMode = BromRestartToMode.Local;
                    break;
                default:
                    bromMode = BromRestartToMode.Default;
                    break;
            }
            try
            {
                _bromWrapper.RestartDevice(bromMode);
            }
            catch (BromWrongModeException bEx)
            {
                // Only the wrong-mode failure is translated here, and nothing is logged first.
                throw new FlashWrongModeException("Restarting device failed.", bEx);
            }
        }

        /// <summary>
        /// Format device
        /// </summary>
        /// <param name="formatAction">format action</param>
        public void Format(SirrahFlashFormat formatAction)
        {
            // Starts as UserData, so any value other than Full formats user data only: Full maps
            // to the wrapper's Full, and every other value maps to UserData.
            BromFormat bromFormatAccordingly = BromFormat.UserData;

            if (formatAction.Equals(SirrahFlashFormat.UserData))
            {
                bromFormatAccordingly = BromFormat.UserData;
            }
            else if (formatAction.Equals(SirrahFlashFormat.Full))
            {
                bromFormatAccordingly = BromFormat.Full;
            }
            try
            {
                _bromWrapper.FormatDevice(bromFormatAccordingly);
            }
            catch (BromException bEx)
            {
                // The BROM error is kept as the inner exception; nothing is logged here.
                throw new FlashException("Formatting failed.", bEx);
            }
        }


        /// <summary>
        /// Selects the files to be downloaded to the device
        /// </summary>
        /// <param name="filesForDownload">list of devices partitions like FOTAL.BIN...</param>
        public void SelectFilesForDownload(List<string> filesForDownload)
        {
            try
            {
                // A null list makes the ReadOnlyCollection constructor throw
                // ArgumentNullException, which is an ArgumentException, so it also lands in the
                // second catch.
                var partitionNames = new ReadOnlyCollection<string>(filesForDownload);
                _bromWrapper.SelectFilesForDownload(partitionNames);
            }
            catch (BromException bEx)
            {
                throw new FlashException("Erasing user data failed.", bEx);
            }
            catch (ArgumentException ex)
            {
                // The argument error is rethrown naming this method's parameter, with the original
                // error kept as the inner exception.
                throw new ArgumentException("Provided list of files is empty.", "filesForDownload", ex);
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Bromwrapper progress event handler. Forward BromEvent to locally registerd event handler.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BromProgress(object sender, BromProgressEventArgs e)
        {            
            // The status text, the percentage flag and the percentage value are copied unchanged
            // into this library's event args before the event is raised again.
            var args = new SirrahFlashProgressEventArgs(e.StatusText, e.HavePercentage, e.ProgressPercentage);           
            OnProgress(args);
        }

        /// <summary>
        /// Brom SLA event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void BromSlaInfo(object sender, Nokia.Sirrah.Flash.Brom.BromSlaChallengeEventArgs e)
        {            
            // Subscribers run synchronously before the challenge is sent, so a handler can read
            // the random number, call SetSlaChallenge with its response and have that value
            // forwarded below. With no such handler, the value from an earlier SetSlaChallenge
            // call, or null, is sent.
            SirrahFlashSlaChallengeEventArgs args = new SirrahFlashSlaChallengeEventArgs(e.RandomNumberForchallenge);            
            OnSlaInfo(args);
            try
            {
                _bromWrapper.SetSlaChallenge(this._slaChallenge);
            }
            catch (ArgumentNullException)
            {
                // The failure is logged and then propagates back into the wrapper code that raised
                // the event.
                Tracer<SirrahFlash>.WriteError("Failed to set challenge to brom");
                // rethrow
                throw;
            }
        }
        #endregion

        /// <summary>
        /// Generic default event raisers
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnSlaInfo(SirrahFlashSlaChallengeEventArgs e)
        {
            // The null check skips raising the event when there are no subscribers; the method is
            // virtual, so a subclass can change how the event is raised.
            if (SlaInfo != null)
            {
                SlaInfo(this, e);
            }
        }

        /// <summary>
        /// Generic default event raisers
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnProgress(SirrahFlashProgressEventArgs e)
        {
            // Follows the same pattern as OnSlaInfo: nothing happens without subscribers, and this
            // instance is passed as the sender.
            if (Progress != null)
            {
                Progress(this, e);
            }
        }

        /// <summary>
        /// Get directory where assembly this class (sirrah.flash) located.
        /// Current source code directory will be platformdependent because
        /// we don't know what OS and clr version user has.
        /// </summary>
        /// <returns></returns>
        private static string GetDllDirectory()
        {
            // CodeBase gives the assembly's location as a URI. Its path is taken and unescaped,
            // which turns %20 back into a space, for example, before the file name is stripped.
            var assembly = Assembly.GetExecutingAssembly();

            UriBuilder assemblyUri = new UriBuilder(assembly.CodeBase);
            string path = Uri.UnescapeDataString(assemblyUri.Path);

            // GetDirectoryName drops the file name, leaving the folder that Initialize uses to
            // find the download agent file.
            return Path.GetDirectoryName(path);
        }
    }
}
