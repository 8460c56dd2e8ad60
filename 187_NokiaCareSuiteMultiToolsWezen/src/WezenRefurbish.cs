/*
 * Refurbishes a connected device on a worker thread and reports back through progress, user-prompt
 * and completed events. Start queues Refurbish. Refurbish collects device identity for the log and
 * ensures the data package's required Esco files match their CRCs, downloading the package when it
 * can. It then checks the battery, switches the device to Ncsd mode and runs the firmware update.
 * The worker blocks on two reset events until the UI answers through SetUserInteraction or
 * SetAdvancedUserInteraction, and a download blocks on the thread helper until
 * HandleDownloadCompleted signals it. OnCompleted is raised before the refurbish log is written.
 */
namespace Nokia.CareSuite.MultiTools.Wezen
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.IO;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.MultiTools.OnlineAccess;
    using Nokia.CareSuite.MultiTools.Primitives;
    using Nokia.CareSuite.MultiTools.Wezen.Properties;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.Wezen;
    using Nokia.Wezen.Connectivity;
    using Nokia.Wezen.Product.Information;
    using Nokia.Wezen.Product.OperatingMode;
    using Nokia.Wezen.Product.Programming.FirmwareUpdate;
    using Nokia.Wezen.VariantPackage.DataPackage20;
    using Nokia.WindowsPhone7.Definitions.OperatingMode;
    using Manager = Nokia.CareSuite.DataPackages.DownloadManager;
    using Tasks = Nokia.CareSuite.DataPackages.DownloadManager.Tasks;

    internal sealed class WezenRefurbish : IRefurbish, IAdvancedUserInteraction
    {
        /// <summary>
        /// Manual-reset, so SwitchToNcsd resets it before each prompt; otherwise an earlier answer
        /// would release the next wait at once.
        /// </summary>
        private readonly ManualResetEvent userInteractionResetEvent = new ManualResetEvent(false);
        /// <summary>
        /// Auto-reset, so each SetAdvancedUserInteraction releases exactly one WaitOne in the
        /// battery prompt loop.
        /// </summary>
        private readonly AutoResetEvent advancedUserInteracionResetEvent = new AutoResetEvent(false);
        private readonly Manager.IDownloadManager downloadManager;
        private readonly IOnlineAccess onlineAccess;
        private readonly IPreferences preferences;
        /// <summary>
        /// Filled at the start of Refurbish, updated with the outcome, and written by
        /// WriteRefurbishLog after completion.
        /// </summary>
        private RefurbishLogInformation logInformation;
        private IConnection connection;
        private IWezenConnection wezenConnection;
        private IWezenDataPackage wezenDataPakage;
        private IWezenFactory wezenFactory;
        private IThreadHelper threadHelper;
        private IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private IWezenRefurbishLogPreferences wezenRefurbishLogPreferences;
        /// <summary>
        /// Written by SetUserInteraction before the event is set, and read by SwitchToNcsd after
        /// its wait returns.
        /// </summary>
        private bool continueAction;
        private DialogResult advancedUserInteractionResult;
        /// <summary>
        /// Kept so HandleDownloadCanceled can cancel the running download when the network mode
        /// changes.
        /// </summary>
        private Manager.DownloadTask currentDownloadTask;

        /// <summary>
        /// Chains to the internal constructor with the concrete factory, thread helper and logger
        /// wrapper.
        /// </summary>
        public WezenRefurbish(IConnection connection, IWezenConnection wezenConnection, IWezenDataPackage wezenDataPackage, IWezenRefurbishLogPreferences wezenRefurbishLogPreferences, Manager.IDownloadManager downloadManager, IPreferences preferences, IOnlineAccess onlineAccess)
            : this(connection, wezenConnection, wezenDataPackage, wezenRefurbishLogPreferences, new WezenFactory(), new ThreadHelper(), new RefurbishLoggerWrapper(), downloadManager, preferences, onlineAccess)
        {
        }

        /// <summary>
        /// Lets the factory, thread helper and logger wrapper be replaced; the arguments are stored
        /// without null checks.
        /// </summary>
        internal WezenRefurbish(IConnection connection, IWezenConnection wezenConnection, IWezenDataPackage wezenDataPackage, IWezenRefurbishLogPreferences wezenRefurbishLogPreferences, IWezenFactory wezenFactory, IThreadHelper threadHelper, IRefurbishLoggerWrapper refurbishLoggerWrapper, Manager.IDownloadManager downloadManager, IPreferences preferences, IOnlineAccess onlineAccess)
        {
            this.connection = connection;
            this.wezenConnection = wezenConnection;
            this.wezenDataPakage = wezenDataPackage;
            this.wezenFactory = wezenFactory;
            this.threadHelper = threadHelper;
            this.wezenRefurbishLogPreferences = wezenRefurbishLogPreferences;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.onlineAccess = onlineAccess;
            this.downloadManager = downloadManager;
            this.preferences = preferences;
        }

        public event EventHandler<FlashingProgressEventArgs> OnProgress;

        public event EventHandler<FlashingCompletedEventArgs> OnCompleted;

        public event EventHandler<UserInteractionEventArgs> OnUserInteraction;

        /// <summary>
        /// Starts with an empty handler, so VerifyBatteryLevel can invoke it without a null check,
        /// unlike the other events.
        /// </summary>
        public event EventHandler<AdvancedUserInteractionEventArgs> OnAdvancedUserInteraction = delegate { };

        /// <summary>
        /// Identifies this instance's task among the events of the download manager, which may
        /// report other tasks too.
        /// </summary>
        internal object DownloadTaskId { get; set; }

        /// <summary>
        /// Set by HandleDownloadCompleted and checked by DownloadDataPackage once its wait returns.
        /// </summary>
        internal Exception DownloadTaskError { get; set; }

        /// <summary>
        /// True when the last advanced answer was Cancel or Abort.
        /// </summary>
        internal bool UserRequestAbort { get; set; }

        /// <summary>
        /// Returns at once; the result arrives later through OnCompleted.
        /// </summary>
        public void Start(DataPackageDescription softwareVersion)
        {
            this.threadHelper.QueueUserWorkItem(_ => this.Refurbish(softwareVersion));
        }

        /// <summary>
        /// The answer is stored before the event is set, so the released thread reads the new
        /// value.
        /// </summary>
        public void SetUserInteraction(bool continueRefurbish)
        {
            this.continueAction = continueRefurbish;
            this.userInteractionResetEvent.Set();
        }

        public void SetAdvancedUserInteraction(DialogResult dr)
        {
            this.advancedUserInteractionResult = dr;
            // Cancel and Abort both count as an abort, matching the check in VerifyBatteryLevel.
            this.UserRequestAbort = dr == DialogResult.Cancel || dr == DialogResult.Abort;
            this.advancedUserInteracionResetEvent.Set();
        }

        /// <summary>
        /// Wraps the firmware update's percentage with the fixed text "Flashing". Refurbish also
        /// calls it directly with 0 before any device work.
        /// </summary>
        internal void HandleRefurbishProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            EventHandler<FlashingProgressEventArgs> handler = this.OnProgress;
            if (handler != null)
            {
                var progressEventArgs = new FlashingProgressEventArgs(this.connection, e.ProgressPercentage, "Flashing", OperationType.Flashing);
                handler(this, progressEventArgs);
            }
        }

        /// <summary>
        /// Loads the VPL XML and maps each required Esco file's full path to its CRC text. For
        /// example, a VPL at C:\pkg\a.vpl listing Name x.esco gives the key C:\pkg\x.esco. A
        /// repeated name makes Dictionary.Add throw. A missing Crc or Name element makes the index
        /// return null, and reading InnerText then throws.
        /// </summary>
        internal Dictionary<string, string> GetEscoFilesFromFromVpl(string vplPath)
        {
            var escoFiles = new Dictionary<string, string>();
            try
            {
                var xmlDoc = new XmlDocument();
                using (Stream fileStream = new FileStream(vplPath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    xmlDoc.Load(fileStream);
                }

                // Matches only File entries whose Optional text is exactly 'false' and whose
                // FileType is exactly 'Esco'; the XPath comparison is case-sensitive.
                XmlNodeList nodeList = xmlDoc.SelectNodes("/VariantPackingList/Variant/FileList/File[Optional='false' and FileType='Esco']");
                if (nodeList != null)
                {
                    string vplDirecotry = Path.GetDirectoryName(vplPath);
                    foreach (object nodeObject in nodeList)
                    {
                        var node = (XmlElement)nodeObject;
                        string crc = node.GetElementsByTagName("Crc")[0].InnerText;
                        string fileName = node.GetElementsByTagName("Name")[0].InnerText;
                        escoFiles.Add(Path.Combine(vplDirecotry, fileName), crc);
                    }
                }
            }
            catch (XmlException e)
            {
                // XML parse errors are written to the console and rethrown. File-access errors
                // propagate without being written.
                Console.WriteLine(e);
                throw;
            }

            return escoFiles;
        }

        /// <summary>
        /// Matches the format case-insensitively through ToLower, so "AT&amp;T Xml" becomes
        /// "at&amp;t xml" and maps to AttXml. Unknown text falls back to Default, and a null format
        /// throws.
        /// </summary>
        private static EnumLogFileFormat ParseFileFormat(string format)
        {
            switch (format.ToLower())
            {
                case "default":
                    return EnumLogFileFormat.Default;
                case "xml":
                    return EnumLogFileFormat.Xml;
                case "csv":
                    return EnumLogFileFormat.Csv;
                case "at&t xml":
                    return EnumLogFileFormat.AttXml;
                default:
                    return EnumLogFileFormat.Default;
            }
        }

        /// <summary>
        /// Runs the whole refurbish on the worker thread. If log data cannot be collected, it
        /// completes with that error and writes no log. After that, any failure is recorded as the
        /// completion error and in the log text instead of propagating.
        /// </summary>
        private void Refurbish(DataPackageDescription dataPackageDescription)
        {
            this.HandleRefurbishProgressChanged(null, new ProgressChangedEventArgs(0, null));
            try
            {
                this.logInformation = this.CollectRefurbishLogInformation(dataPackageDescription.SoftwareVersion);
            }
            catch (Exception ex)
            {
                Tracer<WezenRefurbish>.WriteError(ex);
                this.RiseOnCompletedEvent(new FlashingCompletedEventArgs(this.connection, ex));
                return;
            }

            IWezenMode operatingMode = null;
            Exception exception = null;
            IWezenFirmwareUpdate wezenFirmwareUpdate = null;
            try
            {
                // The package is verified or downloaded before any device objects are created, so
                // a package failure leaves the device untouched.
                this.PrepareDataPackage(dataPackageDescription);
                operatingMode = this.wezenFactory.CreateMode(this.wezenConnection);
                ((IInitializable)operatingMode).Initialize();
                // The battery check and mode switch run after the mode object is initialised and
                // before the variant configuration is loaded.
                this.VerifyBatteryLevel();
                this.SwitchToNcsd(operatingMode);
                IWezenVariantConfiguration config = this.wezenFactory.CreateVariantConfiguration(dataPackageDescription.VplPath);
                ((IInitializable)config).Initialize();

                wezenFirmwareUpdate = this.wezenFactory.CreateFirmwareUpdate(this.wezenConnection, config, operatingMode);
                ((IInitializable)wezenFirmwareUpdate).Initialize();
                wezenFirmwareUpdate.ProgressChanged += this.HandleRefurbishProgressChanged;
                try
                {
                    wezenFirmwareUpdate.Refurbish();
                }
                finally
                {
                    // Detached in finally, so a failed refurbish does not leave this instance
                    // subscribed to the update object.
                    wezenFirmwareUpdate.ProgressChanged -= this.HandleRefurbishProgressChanged;
                }

                // Reached only when every step above succeeded; otherwise the catch stores the
                // error message in the log instead.
                this.logInformation.RefurbishSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
                this.logInformation.RefurbishErrorText = ex.Message;
                Tracer<WezenRefurbish>.WriteError(ex);
            }
            finally
            {
                // The mode and update objects are released whenever they were created, even if
                // their Initialize threw.
                if (operatingMode != null)
                {
                    ((IReleasable)operatingMode).Release();
                }

                if (wezenFirmwareUpdate != null)
                {
                    ((IReleasable)wezenFirmwareUpdate).Release();
                }
            }

            // Completion is raised before logging. WriteRefurbishLog catches only
            // RefurbishLoggerException, so other logging errors surface after completion is
            // already reported.
            this.RiseOnCompletedEvent(new FlashingCompletedEventArgs(this.connection, exception));
            this.WriteRefurbishLog();
        }

        /// <summary>
        /// If the device is not already in Ncsd, it asks the user and blocks until
        /// SetUserInteraction answers. A false answer throws, which aborts the refurbish.
        /// </summary>
        private void SwitchToNcsd(IWezenMode operatingMode)
        {
            WindowsPhone7ProductOperatingMode currentMode = operatingMode.GetMode();
            if (currentMode != WindowsPhone7ProductOperatingMode.Ncsd)
            {
                var evnt = new UserInteractionEventArgs(this.connection, "Mode changing", CareMessageBoxButtons.OK);
                this.userInteractionResetEvent.Reset();
                this.RiseOnUserInteractionEvent(evnt);
                this.userInteractionResetEvent.WaitOne();
                if (!this.continueAction)
                {
                    throw new Exception("Incorrect device mode");
                }

                operatingMode.SetMode(WindowsPhone7ProductOperatingMode.Ncsd);
            }
        }

        /// <summary>
        /// Returns if the package is already complete. Otherwise it downloads only when the app is
        /// online, the network is available, and the VPL lies under the data package download path;
        /// every other case throws a corrupted-package error. Download failures are wrapped in that
        /// same message, with the cause as the inner exception.
        /// </summary>
        private void PrepareDataPackage(DataPackageDescription dataPackageDescription)
        {
            if (this.IsDataPackageComplete(dataPackageDescription))
            {
                return;
            }

            try
            {
                if (this.onlineAccess.ApplicationNetworkMode.IsOnlineMode && this.onlineAccess.ApplicationNetworkMode.IsNetworkAvailable &&
                    dataPackageDescription.VplPath.StartsWith(this.wezenDataPakage.DownloadPath))
                {
                    this.DownloadDataPackage(dataPackageDescription.ProductCode);
                    // After a download, the Esco files are recorded in the checker with the CRCs
                    // from the VPL.
                    this.MarkDataPackageAsComplete(dataPackageDescription);
                    return;
                }
            }
            catch (Exception exception)
            {
                throw new InvalidOperationException(
                    string.Format(CultureInfo.CurrentCulture, "The datapackage is corrupted. Vpl location : '{0}'.", dataPackageDescription.VplPath),
                    exception);
            }

            throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "The datapackage is corrupted. Vpl location : '{0}'.", dataPackageDescription.VplPath));
        }

        /// <summary>
        /// Registers each required Esco file and its VPL CRC with the package checker.
        /// </summary>
        private void MarkDataPackageAsComplete(DataPackageDescription dataPackageDescription)
        {
            Dictionary<string, string> escoFiles = this.GetEscoFilesFromFromVpl(dataPackageDescription.VplPath);
            foreach (KeyValuePair<string, string> file in escoFiles)
            {
                this.wezenDataPakage.DataPackageChecker.MarkFileAsChecked(file.Key, file.Value);
            }
        }

        private ReadOnlyCollection<string> GetFlashFiles(string vplPath)
        {
            var files = new List<string>();
            return new ReadOnlyCollection<string>(files);
        }

        /// <summary>
        /// Returns false when the VPL is missing, when any Esco CRC differs, or when any step
        /// throws; the exception is traced as a warning. A VPL with no required Esco files counts
        /// as complete.
        /// </summary>
        private bool IsDataPackageComplete(DataPackageDescription dataPackageDescription)
        {
            try
            {
                if (!File.Exists(dataPackageDescription.VplPath))
                {
                    return false;
                }

                Dictionary<string, string> escoFiles = this.GetEscoFilesFromFromVpl(dataPackageDescription.VplPath);
                foreach (KeyValuePair<string, string> escoFile in escoFiles)
                {
                    if (!this.wezenDataPakage.DataPackageChecker.IsFileCrcEqual(escoFile.Key, escoFile.Value))
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                Tracer<WezenRefurbish>.WriteWarning(exception, "Data package verification error.");
                return false;
            }
        }

        /// <summary>
        /// Downloads the latest variant for the product code into the preference path and blocks
        /// until the completion handler signals the thread helper. The handlers are attached before
        /// StartDownload so an early completion is not missed, and they are detached in finally. A
        /// recorded task error is rethrown as InvalidOperationException.
        /// </summary>
        private void DownloadDataPackage(string productCode)
        {
            var downloadTask = new Tasks.File4BatchDownloadTask(this.onlineAccess.GetLatestVariant(productCode), this.GetDataPackageDownloadPath());
            this.DownloadTaskId = downloadTask.Id;
            this.currentDownloadTask = downloadTask;
            try
            {
                this.downloadManager.DownloadProgressChanged += this.HandleDownloadProgressChanged;
                this.downloadManager.DownloadCompleted += this.HandleDownloadCompleted;
                this.onlineAccess.ApplicationNetworkMode.CurrentModeChanged += this.HandleDownloadCanceled;
                this.downloadManager.StartDownload(downloadTask);
                this.threadHelper.WaitOne();
            }
            finally
            {
                this.downloadManager.DownloadProgressChanged -= this.HandleDownloadProgressChanged;
                this.downloadManager.DownloadCompleted -= this.HandleDownloadCompleted;
                this.onlineAccess.ApplicationNetworkMode.CurrentModeChanged -= this.HandleDownloadCanceled;
            }

            if (this.DownloadTaskError != null)
            {
                Tracer<WezenRefurbish>.WriteError(this.DownloadTaskError);
                throw new InvalidOperationException(Resources.DownloadError, this.DownloadTaskError);
            }
        }

        /// <summary>
        /// Cancels the current download when the mode changes away from an online mode that had the
        /// network available.
        /// </summary>
        private void HandleDownloadCanceled(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            if (this.currentDownloadTask != null 
                && e.OldMode.IsOnlineMode 
                && e.OldMode.IsNetworkAvailable)
            {
                this.downloadManager.CancelDownload(this.currentDownloadTask);
            }
        }

        /// <summary>
        /// Ignores other tasks. A task in the Error state has its error replaced by an exception
        /// built from its message. The wait is signalled in either case, so DownloadDataPackage
        /// resumes.
        /// </summary>
        private void HandleDownloadCompleted(object sender, Manager.DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(this.DownloadTaskId))
            {
                this.DownloadTaskError = e.Task.Error;
                if (e.Task.State == DownloadTaskState.Error)
                {
                    this.DownloadTaskError = new InvalidOperationException(e.Task.Message);
                }

                this.threadHelper.SetAutoResetEvent();
            }
        }

        /// <summary>
        /// Forwards only this instance's task progress, labelled as Downloading and carrying the
        /// task's own message.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, Manager.DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(this.DownloadTaskId))
            {
                Tracer<WezenRefurbish>.WriteInformation(Resources.DownloadDataPackageStringFormat, this.connection.ConnectionName, e.Task.ProgressPercentage, e.Task.Message);

                EventHandler<FlashingProgressEventArgs> handler = this.OnProgress;
                if (handler != null)
                {
                    var progressEventArgs = new FlashingProgressEventArgs(this.connection, e.Task.ProgressPercentage, e.Task.Message, OperationType.Downloading);
                    handler(this, progressEventArgs);
                }
            }
        }

        /// <summary>
        /// Repeats while the battery is low. Retry, or any other answer except those below, checks
        /// again. Ignore proceeds despite the low level, and Cancel or Abort throws to stop the
        /// refurbish.
        /// </summary>
        private void VerifyBatteryLevel()
        {
            while (!this.IsBatteryLevelEnough())
            {
                var evnt = new AdvancedUserInteractionEventArgs(this.connection, Resources.RefurbishChargeBatteryTitle, Resources.RefurbishChargeBatteryMessage, CareMessageBoxButtons.AbortRetryIgnore);
                this.OnAdvancedUserInteraction(this, evnt);
                this.advancedUserInteracionResetEvent.WaitOne();
                if (this.advancedUserInteractionResult == DialogResult.Cancel || this.advancedUserInteractionResult == DialogResult.Abort)
                {
                    throw new Exception("Operation canceled");
                }
                else if (this.advancedUserInteractionResult == DialogResult.Ignore)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// A level of 25 gives false and 26 gives true. If the level cannot be read, the warning is
        /// traced and the check passes. The information object is released in every case.
        /// </summary>
        private bool IsBatteryLevelEnough()
        {
            IWezenInformation wezenInformation = null;
            try
            {
                wezenInformation = this.wezenFactory.CreateInformation(this.wezenConnection);
                ((IInitializable)wezenInformation).Initialize();
                int batteryLevel = wezenInformation.GetBatteryLevel();

                // When battery level equals or less than 25 percent, refurbish should not be done.
                if (batteryLevel <= 25)
                {
                    return false;
                }
            }
            catch (Exception exception)
            {
                Tracer<WezenRefurbish>.WriteWarning(exception, "Unable to check battery level.");
            }
            finally
            {
                if (wezenInformation != null)
                {
                    ((IReleasable)wezenInformation).Release();
                }
            }

            return true;
        }

        /// <summary>
        /// Copies the handler to a local first, so an unsubscribe between the null check and the
        /// call cannot cause a null call.
        /// </summary>
        private void RiseOnCompletedEvent(FlashingCompletedEventArgs e)
        {
            EventHandler<FlashingCompletedEventArgs> handler = this.OnCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void RiseOnUserInteractionEvent(UserInteractionEventArgs e)
        {
            EventHandler<UserInteractionEventArgs> handler = this.OnUserInteraction;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Reads identity values through a provider that is disposed on return. The result starts
        /// as not succeeded with no error text, and Refurbish updates both later.
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation(string softwareVersion)
        {
            using (var informationProvider = new WezenProductInformationProvider(this.wezenFactory, this.wezenConnection))
            {
                var refurbishLogInformation = new RefurbishLogInformation
                                                  {
                                                      Esn = informationProvider.GetEsn(),
                                                      FirmwareVersion = softwareVersion,
                                                      Imei = informationProvider.GetImei(),
                                                      ModelName = informationProvider.GetModelName(),
                                                      Meid = informationProvider.GetMeid(),
                                                      Psn = informationProvider.GetPsn(),
                                                      TypeDesignator = informationProvider.GetTypeDesignator(),
                                                      RefurbishSucceed = false,
                                                      RefurbishErrorText = null
                                                  };

                return refurbishLogInformation;
            }
        }

        /// <summary>
        /// Writes the log only when enabled, to LogPath in the configured format. With the AT&amp;T
        /// format it also writes to AttLogPath unless both paths are equal, ignoring case and
        /// trailing backslashes. For example, "C:\Logs\" and "c:\logs" count as one location, so
        /// the log is written once.
        /// </summary>
        private void WriteRefurbishLog()
        {
            try
            {
                if (this.wezenRefurbishLogPreferences.LogEnabled)
                {
                    EnumLogFileFormat format = ParseFileFormat(this.wezenRefurbishLogPreferences.LogFormat);
                    this.refurbishLoggerWrapper.SetDiagnosticLogDirectory(this.wezenRefurbishLogPreferences.LogPath, format);
                    this.refurbishLoggerWrapper.WriteLog(this.logInformation);

                    // For this log format, the log is also written to its own log location when that differs.
                    if (this.wezenRefurbishLogPreferences.IsAttLogFormatSelected())
                    {
                        string logPath = this.wezenRefurbishLogPreferences.LogPath.TrimEnd('\\');
                        bool locationsAreSame = string.Equals(logPath, this.wezenRefurbishLogPreferences.AttLogPath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase);
                        if (!locationsAreSame)
                        {
                            this.refurbishLoggerWrapper.SetDiagnosticLogDirectory(this.wezenRefurbishLogPreferences.AttLogPath, format);
                            this.refurbishLoggerWrapper.WriteLog(this.logInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException e)
            {
                Tracer<WezenRefurbish>.WriteError(e);
            }
        }

        /// <summary>
        /// Reads the download path preference and replaces the $(CommonApplicationData) placeholder
        /// with the machine's common application data folder. A null preference value would throw
        /// here.
        /// </summary>
        private string GetDataPackageDownloadPath()
        {
            IPreferencesAccessor accessor = this.preferences.GetApplicationPreferenceAccessor();
            string value = accessor.Read<string>(Resources.DataPackagesDownloadPath);
            return value.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }
    }
}
