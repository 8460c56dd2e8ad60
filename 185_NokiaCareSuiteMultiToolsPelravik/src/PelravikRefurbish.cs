/*
 * Reflashes a connected phone on a worker thread and reports progress, completion and prompts
 * through events. Start queues Refurbish, which first collects product identity for a log and
 * opens an NCSD session. It then makes sure the FFU image named in the package is present and its
 * checksum verified, downloading it when allowed, checks the battery and switches the device to
 * UEFI mode. Next it blocks until SetUefiConnectionReady hands over the new connection, then
 * creates a boot manager and programmer, flashes and reboots. Prompts block the worker on
 * advancedUserInteracionResetEvent until SetAdvancedUserInteraction stores an answer, and
 * downloads block on threadHelper until the completed handler signals. Afterwards the log is
 * written if identity was collected, OnCompleted fires with any error, and every created device
 * component is released.
 */
using System;
using System.IO;
using System.Threading;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.MultiTools.OnlineAccess;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.MultiTools.Pelravik.Properties;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Preferences;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.DataPackages.DownloadManager.Tasks;
using Nokia.CareSuite.Net;
using Nokia.Pelravik;
using Nokia.Pelravik.Connectivity;
using Nokia.Pelravik.Ncsd;
using Nokia.Pelravik.Uefi.BootManager;
using Nokia.Pelravik.Uefi.FlashApp;
using Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.WindowsPhone8.Definitions;
using Nokia.WindowsPhone8.Definitions.Uefi;
using Nokia.WindowsPhone8.Definitions.OperatingMode;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary>
    /// Each instance holds a single connection field that SetUefiConnectionReady replaces partway
    /// through a run, so progress, trace and completion events after that point carry the UEFI-mode
    /// connection.
    /// </summary>
    internal sealed class PelravikRefurbish : IRefurbish, IAdvancedUserInteraction
    {
        private Wp8ConnectionInternal connection;
        /// <summary>
        /// Auto-reset, so the one signal from SetUefiConnectionReady is consumed by the single wait
        /// in Refurbish.
        /// </summary>
        private readonly AutoResetEvent uefiConnectionReady = new AutoResetEvent(false);
        private readonly ManualResetEvent userInteractionResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Shared by the battery and memory-card prompts; it is set only after the answer field has
        /// been written, so a woken waiter reads the current answer.
        /// </summary>
        private readonly AutoResetEvent advancedUserInteracionResetEvent = new AutoResetEvent(false);

        private readonly IMultiPelravik multiPelravik;
        private readonly IPelravikDataPackage pelravikDataPackage;
        private readonly IPelravikFactory pelravikFactory;
        private readonly IDownloadManager downloadManager;
        private readonly IThreadHelper threadHelper;

        /// <summary>
        /// Last answer from SetAdvancedUserInteraction; prompt methods read it only after their
        /// wait returns.
        /// </summary>
        private DialogResult advancedUserInteractionResult;

        /// <summary>
        /// Stays null until product identity has been read; the final block in Refurbish uses that
        /// to decide whether to write a log.
        /// </summary>
        private RefurbishLogInformation logInformation;
        private IPreferences preferences;
        private IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private IPelravikConnection pelravikConncetion;
        private IOnlineAccess onlineAccess;

        /// <summary>
        /// Task in flight, kept so HandleDownloadCanceled can cancel it when the network mode
        /// changes.
        /// </summary>
        private DownloadTask currentDownloadTask;

        /// <summary>
        /// Supplies default factory, logger wrapper and thread helper; the internal constructor
        /// lets these be replaced.
        /// </summary>
        public PelravikRefurbish(IConnection connection, IMultiPelravik multiPelravik, IPelravikDataPackage pelravikDataPackage, IPreferences preferences, IDownloadManager downloadManager, IOnlineAccess onlineAccess)
            : this(connection, multiPelravik, pelravikDataPackage, new PelravikFactory(), preferences, new RefurbishLoggerWrapper(), downloadManager, new ThreadHelper(), onlineAccess)
        {
        }

        internal PelravikRefurbish(IConnection connection, IMultiPelravik multiPelravik, IPelravikDataPackage pelravikDataPackage, IPelravikFactory pelravikFactory, IPreferences preferences, IRefurbishLoggerWrapper refurbishLoggerWrapper, IDownloadManager downloadManager, IThreadHelper threadHelper, IOnlineAccess onlineAccess)
        {
            // Explicit cast from the interface, so passing any other IConnection implementation
            // fails here with InvalidCastException.
            this.connection = (Wp8ConnectionInternal)connection;
            this.multiPelravik = multiPelravik;
            this.pelravikDataPackage = pelravikDataPackage;
            this.pelravikFactory = pelravikFactory;
            this.preferences = preferences;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.downloadManager = downloadManager;
            this.threadHelper = threadHelper;
            this.onlineAccess = onlineAccess;
        }

        public event EventHandler<FlashingProgressEventArgs> OnProgress;
        public event EventHandler<FlashingCompletedEventArgs> OnCompleted;
        public event EventHandler<UserInteractionEventArgs> OnUserInteraction;
        /// <summary>
        /// Starts with an empty handler so it can be invoked with no subscribers, whereas
        /// OnProgress and OnCompleted are null-checked before use.
        /// </summary>
        public event EventHandler<AdvancedUserInteractionEventArgs> OnAdvancedUserInteraction = (c, e) => { };

        /// <summary>
        /// Download manager events are matched against this id, so events for other tasks are
        /// ignored.
        /// </summary>
        internal object DownloadTaskId { get; set; }
        internal Exception DownloadTaskError { get; set; }

        /// <summary>
        /// Called by the UI side to answer a prompt; the result must be stored before Set, because
        /// the waiting thread reads it right after waking.
        /// </summary>
        public void SetAdvancedUserInteraction(DialogResult dr)
        {
            advancedUserInteractionResult = dr;
            advancedUserInteracionResetEvent.Set();
        }

        void IRefurbish.Start(DataPackageDescription version)
        {
            // Returns at once; the run and all of its blocking waits happen on the work item.
            threadHelper.QueueUserWorkItem(_ => Refurbish(version));
        }

        /// <summary>
        /// Prompt answers arrive through SetAdvancedUserInteraction instead; this body does
        /// nothing.
        /// </summary>
        void IRefurbish.SetUserInteraction(bool continueAction)
        {
        }

        /// <summary>
        /// Step 2 of the flow in Refurbish: swaps in the UEFI-mode connection and then releases the
        /// 120-second wait.
        /// </summary>
        internal void SetUefiConnectionReady(Wp8ConnectionInternal connectionInternal)
        {
            connection = connectionInternal;
            uefiConnectionReady.Set();
        }

        /// <summary>
        /// Also stores the NCSD connection in a field. RefurbishSucceed starts false, so a log
        /// written after a failure records the failure.
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation(DataPackageDescription version)
        {
            pelravikConncetion = multiPelravik.GetNcsdConnection(connection);

            // All six values are read inside the using block, before the provider is disposed.
            using (PelravikProductInformationProvider productInformationProvider = new PelravikProductInformationProvider(pelravikFactory, pelravikConncetion))
            {
                return new RefurbishLogInformation
                {
                    FirmwareVersion = version.ToString(),
                    Imei = productInformationProvider.GetImei(),
                    ModelName = productInformationProvider.GetModelName(),
                    Meid = productInformationProvider.GetMeid(),
                    Psn = productInformationProvider.GetPsn(),
                    TypeDesignator = productInformationProvider.GetTypeDesignator(),
                    RefurbishSucceed = false,
                    RefurbishErrorText = null
                };
            } 
        }

        private void Refurbish(DataPackageDescription dataPackageDescription)
        {
            // Cleared so that, if identity collection throws, no log is written with data from a
            // previous run.
            logInformation = null;

            Exception exception = null;
            IPelravikNcsd pelravikNcsd = null;
            IPelravikFlashApp programmer = null;
            IPelravikBootManager bootManager = null;

            try
            {
                logInformation = CollectRefurbishLogInformation(dataPackageDescription);

                // Reports 0% before any work starts; the sender is null because no programmer
                // exists yet.
                HandleRefurbishProgressChanged(null, new ProgressionEventArgs(0, 0, 0));

                TraceInformation("Getting product information.");

                string ffuFile;

                // get connection to Current OS or AF
                IPelravikConnection connection = multiPelravik.GetNcsdConnection(this.connection);

                // Open connection
                pelravikNcsd = pelravikFactory.CreateNcsd(connection);
                pelravikNcsd.Initialize();
                TraceInformation("Preparing datapackage.");

                // throw Exception if not available
                PrepareDataPackage(dataPackageDescription, out ffuFile);
                
                // May block on repeated user prompts; throws if the user cancels.
                VerifyBatteryLevel(pelravikNcsd);

                TraceInformation("Setting UEFI mode.");

                pelravikNcsd.SetDeviceMode(WindowsPhone8UefiStartFlag.None, WindowsPhone8ResetMethod.Uefi);

                // Event Flow:
                // 1. SetDeviceMode syncron message to Windows Phone 8 phone
                // 2. Wait for Wp8ConnectionInternal in SetUefiConnectionReady-method for ResetMethod.Uefi)
                bool ready = uefiConnectionReady.WaitOne(TimeSpan.FromSeconds(120));

                // A timeout throws into the catch below, which passes the error on to OnCompleted.
                if (!ready)
                {
                    throw new InvalidOperationException("Product in uefi mode did not appeared");
                }

                // wait to settle
                Thread.Sleep(500);

                // Event Flow continue:
                // 3. If Wp8ConnectionInternal comes available in uefiConnectionReady-queue...
                // 4. create and initialize BootManager from UEFI-mode OS
                IPelravikConnection uefiConnection = multiPelravik.GetUefiConnection(this.connection);
                // this.connection is now the one delivered by SetUefiConnectionReady, not the one
                // NCSD used.
                bootManager = pelravikFactory.CreateBootManager(uefiConnection);
                bootManager.Initialize();

                TraceInformation("Creating Pelravik Programmer.");

                // 5. create and initialize Programmer from UEFI-mode OS
                programmer = pelravikFactory.CreateFlashComponent(uefiConnection);
                programmer.Initialize();

                // If the user cancels here, the device is rebooted and an exception is thrown, so
                // Program is never called.
                MemoryCardPresence(programmer,bootManager);

                TraceInformation("Start flashing.");

                // 6. Start Programmer execution and parallel event flow
                programmer.ProgressChanged += HandleRefurbishProgressChanged;

                try
                {
                    TraceInformation("Programmer Program() call");
                    // ffuFile is the full path resolved from the VPL by PrepareDataPackage.
                    programmer.Program(ffuFile,false,false,false,false,false,true);
                    TraceInformation("BootManager Reboot() call");
                    bootManager.Reboot();
                    // Success is recorded only if both Program and Reboot return without throwing.
                    logInformation.RefurbishSucceed = true;
                    logInformation.RefurbishErrorText = null;
                }
                finally
                {
                    // The inner finally detaches the handler even when Program or Reboot throws.
                    programmer.ProgressChanged -= HandleRefurbishProgressChanged;
                }
            }
            catch (Exception e)
            {
               // The mapped error is not rethrown; it travels to listeners through OnCompleted.
               exception = FlashErrorHandling(e); 
            }
            finally
            {
                if (null != logInformation)
                {
                    // Only runs if identity was collected, and it needs logInformation to be set.
                    WriteRefurbishLog();
                }
                // Fires before the components are released, carrying the error or null on success.
                RiseOnCompletedEvent(new FlashingCompletedEventArgs(connection, exception));

                // Release runs in reverse order of creation: programmer, boot manager, NCSD.
                if (null != programmer)
                {
                    ((IReleasable) programmer).Release();
                }
                if (null != bootManager)
                {
                    ((IReleasable)bootManager).Release();
                }
                if (null != pelravikNcsd)
                {
                    ((IReleasable)pelravikNcsd).Release();
                }             
            }
        }

        /// <summary>
        /// Only a ProgrammingException whose code is in the factory's dictionary is wrapped; any
        /// other error is traced and returned as it is. A found entry with an empty message makes
        /// the text "IdString: hex code"; otherwise the original exception message is kept together
        /// with the entry's id and tip.
        /// </summary>
        private Exception FlashErrorHandling(Exception error)
        {
            ProgrammingException exc = error as ProgrammingException;

            if (null != exc)
            {
                // The dictionary is keyed by uint, so the code is converted before lookup.
                uint error_code_in_uint = (uint)exc.ErrorCode;
                PelravikProgrammingError mpe = null;
                pelravikFactory.GetPelravikFlashingErrorDictionary().TryGetValue(error_code_in_uint, out mpe);
                if (null != mpe)
                {
                    string msg = error.Message;
                    // msg can be used later if needed -> currently ID & error code should be shown
                    if (string.IsNullOrEmpty(mpe.Message))
                    {
                        // message does not exist, need to return something -> ID & error code  hexvalue.
                        msg = mpe.IdString + ": " + mpe.GetHexCode;
                    }
                    error = new PelravikProgrammingException(exc.ErrorCode, mpe.IdString, msg, mpe.Tip);
                }
            }
            Tracer<PelravikRefurbish>.WriteError(error);
            return error;
        }

        private void MemoryCardPresence(IPelravikFlashApp programmer, IPelravikBootManager bootManager)
        {
            try
            {
                // Any size above zero counts as a card being present; zero or less skips the
                // prompt.
                int cardSize = programmer.ReadSdCardSize();
                if (cardSize > 0)
                {
                    AdvancedUserInteractionEventArgs userInteractionEventArgs = new AdvancedUserInteractionEventArgs(connection,
                        Resources.RemoveMemoryCardTitle,
                        Resources.RemoveMemoryCardMessage,
                        CareMessageBoxButtons.OK);
                    
                    // The wait below has no timeout, so the boot manager's timeouts are turned off
                    // before the user is asked.
                    bootManager.DisableTimeouts();

                    OnAdvancedUserInteraction(this, userInteractionEventArgs);
                    advancedUserInteracionResetEvent.WaitOne();
                }
            }
            catch (Exception e)
            {
                // Read failures are only traced, and refurbishing goes on.
                Tracer<PelravikRefurbish>.WriteInformation("ReadSdCardSize failed: " + e.Message);
                // Product does not support ReadCardSize -> Do nothing
            }
            finally
            {
                // Runs even if reading the size threw; a Cancel or Abort answer reboots the device
                // and throws, which Refurbish reports through OnCompleted.
                if (advancedUserInteractionResult == DialogResult.Cancel
                    || advancedUserInteractionResult == DialogResult.Abort)
                {
                    bootManager.Reboot();
                    throw new Exception("Operation canceled");
                }
            }
        }

        private void VerifyBatteryLevel(IPelravikNcsd ncsd)
        {
            // Re-reads the level after each OK answer. Example: 20% prompts, the user answers OK,
            // and 30% on the next read ends the loop. Ignore goes on at any level; Cancel or Abort
            // throws.
            while (!IsBatteryLevelEnough(ncsd))
            {
                AdvancedUserInteractionEventArgs userInteractionEventArgs = new AdvancedUserInteractionEventArgs(connection,
                    Resources.RefurbishChargeBatteryTitle,
                    Resources.RefurbishChargeBatteryMessage,
                    CareMessageBoxButtons.OkCancel);
                OnAdvancedUserInteraction(this, userInteractionEventArgs);
                advancedUserInteracionResetEvent.WaitOne();

                if (advancedUserInteractionResult == DialogResult.Cancel
                    || advancedUserInteractionResult == DialogResult.Abort)
                {
                    throw new Exception("Operation canceled");
                }

                if (advancedUserInteractionResult == DialogResult.Ignore)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Uses the local package if its checksum already matches. Otherwise it downloads only when
        /// the app is online with a network and the VPL lies under the download path. Every other
        /// case, and any exception during download, ends in InvalidOperationException naming the
        /// VPL path, with the cause kept as the inner exception.
        /// </summary>
        private void PrepareDataPackage(DataPackageDescription dataPackageDescription, out string ffuFile)
        {
            if (IsDataPackageComplete(dataPackageDescription, out ffuFile)) return;

            try
            {
                if (onlineAccess.ApplicationNetworkMode.IsOnlineMode && onlineAccess.ApplicationNetworkMode.IsNetworkAvailable)
                {
                    if (dataPackageDescription.VplPath.StartsWith(pelravikDataPackage.DownloadPath))  // if datapackage is downloaded to the agent, then we can try to download
                    {
                        DownloadDataPackage(dataPackageDescription.ProductCode);
                        // Re-reads the VPL after the download to set ffuFile and record the new
                        // checksum, so the next run passes IsDataPackageComplete.
                        MarkDataPackageAsComplete(dataPackageDescription, out ffuFile);
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(String.Format("The datapackage is corrupted. Vpl location : '{0}'.", dataPackageDescription.VplPath), e);
            }

            throw new InvalidOperationException(String.Format("The datapackage is corrupted. Vpl location : '{0}'.", dataPackageDescription.VplPath));
        }

        private void MarkDataPackageAsComplete(DataPackageDescription dataPackageDescription, out string ffuFile)
        {
            string crc = GetCrcFromVpl(dataPackageDescription.VplPath, out ffuFile);
            pelravikDataPackage.DataPackageChecker.MarkFileAsChecked(ffuFile, crc);
        }

        /// <summary>
        /// False when the VPL is missing, the checksum differs or anything throws; ffuFile is empty
        /// in the first and last cases but holds the resolved path on a mismatch.
        /// </summary>
        private bool IsDataPackageComplete(DataPackageDescription dataPackageDescription, out string ffuFile)
        {
            try
            {
                if (!File.Exists(dataPackageDescription.VplPath)) { ffuFile = String.Empty; return false; }
                string crc = GetCrcFromVpl(dataPackageDescription.VplPath, out ffuFile);
                if (!pelravikDataPackage.DataPackageChecker.IsFileCrcEqual(ffuFile, crc)) return false;
            }
            catch (Exception e)
            {
                ffuFile = String.Empty;
                Tracer<PelravikRefurbish>.WriteInformation(e, "Checking data package error!");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Name and Crc both come from the File entry whose FileSubType is 'WindowsPhone', and the
        /// image is taken to sit beside the VPL. Example: C:\pkg\a.vpl with name x.ffu gives
        /// C:\pkg\x.ffu.
        /// </summary>
        private string GetCrcFromVpl(string vplPath, out string ffuFile)
        {
            VariantPackage variantPackage = pelravikFactory.CreateVariantPackage();

            variantPackage.LoadPackage(vplPath);
            string ffuFileName = variantPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Name").InnerText;
            ffuFile = Path.Combine(Path.GetDirectoryName(vplPath), ffuFileName);
            return variantPackage.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='WindowsPhone']/Crc").InnerText;
        }

        /// <summary>
        /// Only RefurbishLoggerException is caught here; preference read errors propagate to the
        /// caller.
        /// </summary>
        private void WriteRefurbishLog()
        {
            try
            {
                    IPreferencesAccessor preferenceAccessor = preferences.GetApplicationPreferenceAccessor();
                    bool isEnableRefurbishLog = preferenceAccessor.Read<bool>("EnableRefurbishLog");

                    if (isEnableRefurbishLog)
                    {
                        string logFilePath = preferenceAccessor.Read<string>("DiagnosticLogPath");
                        string logFormat = preferenceAccessor.Read<string>("RefurbishLogFormat");
                        EnumLogFileFormat format = ParseFileFormat(logFormat);

                        // Expands the placeholder to the machine's common application data folder.
                        logFilePath = logFilePath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                        refurbishLoggerWrapper.SetDiagnosticLogDirectory(logFilePath, format);
                        refurbishLoggerWrapper.WriteLog(logInformation);

                        // A second copy goes to the AttRefurbishLogPath folder unless that equals
                        // the main path. Trailing backslashes and case are ignored, so "C:\Logs\"
                        // and "c:\logs" count as the same folder and give a single write.
                        if (string.Equals(logFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                        {
                            // need to double log to AttRefurbishLogPath if it's different than normal refurbish log path.

                            string attLogFilePath = preferenceAccessor.Read<string>("AttRefurbishLogPath");
                            attLogFilePath = attLogFilePath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                            bool overWriteSame = logFilePath.TrimEnd('\\').Equals(attLogFilePath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase);

                            if (!overWriteSame)
                            {
                                refurbishLoggerWrapper.SetDiagnosticLogDirectory(attLogFilePath, format);
                                refurbishLoggerWrapper.WriteLog(logInformation);
                            }
                        }
                    }
            }
            catch (RefurbishLoggerException e)
            {
                Tracer<PelravikRefurbish>.WriteError(e);
            }
        }

        /// <summary>
        /// 25 or below counts as too low and 26 passes. A failed read counts as enough, so the flow
        /// is not blocked.
        /// </summary>
        private bool IsBatteryLevelEnough(IPelravikNcsd pelravikNcsd)
        {
            try
            {
                int batteryLevel = pelravikNcsd.ReadBatteryLevel();
                Tracer<PelravikRefurbish>.WriteInformation("Battery level: {0}", batteryLevel);
                // 25% is considered as the trigger level
                if (batteryLevel <= 25) return false;
            }
            catch (Exception e)
            {
                Tracer<PelravikRefurbish>.WriteInformation("Unable to check battery level: {0}", e.Message);
                // can happen is tested product not charging supported
            }

            return true;
        }

        private void HandleRefurbishProgressChanged(object sender, ProgressionEventArgs e)
        {
            EventHandler<FlashingProgressEventArgs> handler = OnProgress;

            if (handler != null)
            {
                // The text is always "Flashing"; only the percentage comes from the programmer.
                FlashingProgressEventArgs args = new FlashingProgressEventArgs(connection, e.Percentage, "Flashing", OperationType.Flashing);
                handler(this, args);
            }
        }

        private void RiseOnCompletedEvent(FlashingCompletedEventArgs e)
        {
            // Copying to a local means a subscriber that unsubscribes between the check and the
            // call cannot cause a null invoke.
            EventHandler<FlashingCompletedEventArgs> handler = OnCompleted;

            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void TraceInformation(string info)
        {
            Tracer<PelravikRefurbish>.WriteInformation("{0} ({1}): {2}", this.connection.ConnectionName, this.connection.ConnectionId, info);
        }

        /// <summary>
        /// Exact, case-sensitive match; a null or unknown value falls to Default.
        /// </summary>
        private EnumLogFileFormat ParseFileFormat(string format)
        {
            switch (format)
            {
                case "Default":
                    return EnumLogFileFormat.Default;
                case "Xml":
                    return EnumLogFileFormat.Xml;
                case "CSV":
                    return EnumLogFileFormat.Csv;
                case "AT&T Xml":
                    return EnumLogFileFormat.AttXml;
                default:
                    return EnumLogFileFormat.Default;
            }
        }

        /// <summary>
        /// The id and task are stored before the handlers are attached, so the first events can be
        /// matched. The call blocks on threadHelper until HandleDownloadCompleted signals, detaches
        /// the handlers, then turns any recorded error into InvalidOperationException.
        /// </summary>
        private void DownloadDataPackage(string productCode)
        {
            DownloadTask task = new File4BatchDownloadTask(onlineAccess.GetLatestVariant(productCode), GetDataPackageDownloadPath());
            DownloadTaskId = task.Id;
            currentDownloadTask = task;
            try
            {
                downloadManager.DownloadProgressChanged += HandleDownloadProgressChanged;
                downloadManager.DownloadCompleted += HandleDownloadCompleted;
                onlineAccess.ApplicationNetworkMode.CurrentModeChanged += HandleDownloadCanceled;
                downloadManager.StartDownload(task);
                threadHelper.WaitOne();
            }
            finally
            {
                downloadManager.DownloadProgressChanged -= HandleDownloadProgressChanged;
                downloadManager.DownloadCompleted -= HandleDownloadCompleted;
                onlineAccess.ApplicationNetworkMode.CurrentModeChanged -= HandleDownloadCanceled;
            }

            if (DownloadTaskError != null)
            {
                Tracer<PelravikRefurbish>.WriteError(DownloadTaskError);
                throw new InvalidOperationException(Resources.DownloadError, DownloadTaskError);
            }
        }

        /// <summary>
        /// Only the old mode is tested: any change while it was online with a network available
        /// cancels the current task.
        /// </summary>
        private void HandleDownloadCanceled(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            //Download can be interrupted only if EVA got offline
            if (currentDownloadTask != null && e.OldMode.IsOnlineMode && e.OldMode.IsNetworkAvailable)
            {
                downloadManager.CancelDownload(currentDownloadTask);
            }
        }

        private void HandleDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(DownloadTaskId))
            {
                // A Failed state replaces any Error with an exception built from the task message.
                DownloadTaskError = e.Task.Error;

                // also non-exception error
                if (e.Task.State == DownloadTaskState.Failed)
                {
                    DownloadTaskError = new InvalidOperationException(e.Task.Message);
                }
                
                // Releases the wait in DownloadDataPackage.
                threadHelper.SetAutoResetEvent();
            }
        }

        private void HandleDownloadProgressChanged(object sender, DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(DownloadTaskId))
            {
                // Forwarded as the Downloading operation type with the task's own message, unlike
                // flashing progress.
                Tracer<PelravikRefurbish>.WriteInformation(Resources.DownloadDataPackageStringFormat, connection.ConnectionName, e.Task.ProgressPercentage, e.Task.Message);
                EventHandler<FlashingProgressEventArgs> handler = OnProgress;
                if (handler != null)
                {
                    FlashingProgressEventArgs args = new FlashingProgressEventArgs(connection, e.Task.ProgressPercentage, e.Task.Message, OperationType.Downloading);
                    handler(this, args);
                }
            }
        }

        /// <summary>
        /// The preference key comes from resources; the placeholder is expanded as in
        /// WriteRefurbishLog.
        /// </summary>
        private string GetDataPackageDownloadPath()
        {
            IPreferencesAccessor preferenceAccessor = preferences.GetApplicationPreferenceAccessor();
            string path = preferenceAccessor.Read<string>(Resources.DataPackagesDownloadPath);
            return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
