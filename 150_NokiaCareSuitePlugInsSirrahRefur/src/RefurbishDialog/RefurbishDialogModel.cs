/*
 * Drives the device refurbish workflow behind a dialog: it downloads a data package, flashes the
 * connected device from it on a background work item, and reports progress, requests and
 * completion through events. Refurbish collects device identity for the log, reads the file list
 * and config path from the package, switches the device into flash mode with ChangeDeviceMode,
 * then formats, programs, formats again and restarts. TryWriteRefurbishLog always runs at the end,
 * and RefurbishCompleted carries any failure. The log directory and the log-enable flag are read
 * from preferences in the constructor and shared by the flash logging and the refurbish log
 * writer.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.CareSuite.PlugIns.Policy;
using System.Globalization;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Info;
using Nokia.Sirrah.Mode;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    [DefaultPreferences("Nokia.CareSuite.PlugIns.SirrahRefurbish.Properties.Resources", "SirrahRefurbishPreferences")]
    internal sealed class RefurbishDialogModel : IRefurbishDialogModel
    {
        private readonly ISystemContext systemContext;
        /// <summary>
        /// Package being refurbished to; its VplPath locates the packing list and its
        /// SoftwareVersion is logged as the firmware version.
        /// </summary>
        private readonly DataPackageInfo dataPackage;
        private readonly ISirrahAt sirrahAt;
        private readonly ISirrahIsi sirrahIsi;
        private readonly ISirrahComponentsFactory sirrahComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IFiReReporting fiReReporting;
        private readonly ReportDataProvider reportDataProvider;
        /// <summary>
        /// Rebuilt by each Refurbish run and stays null if that run fails before device info is
        /// collected, which makes TryWriteRefurbishLog skip writing.
        /// </summary>
        private RefurbishLogInformation logInformation;
        /// <summary>
        /// Set by RefurbishAsync and passed back in every refurbish progress and completion event;
        /// a second RefurbishAsync call overwrites it for the run already in progress.
        /// </summary>
        private object userStateObject;
        private string currentSoftwareVersion;
        /// <summary>
        /// Read once at construction, so changing the preference affects only models created
        /// afterwards; it gates both the flash tool logging and the refurbish log.
        /// </summary>
        private bool enableRefurbishLog;
        /// <summary>
        /// Also passed to the flash object as its logging folder, so both logs land in the same
        /// directory.
        /// </summary>
        private string refurbishLogdirectory;

        /// <summary>
        /// Builds the default ReportDataProvider from the same connectivity, package and factory
        /// objects that the flashing code uses.
        /// </summary>
        public RefurbishDialogModel(ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, DataPackageInfo dataPackage, IDataPackageDownload dataPackageDownload, ISirrahComponentsFactory sirrahComponentsFactory, ISystemContext systemContext, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy) : this(sirrahAt, sirrahIsi, dataPackage, dataPackageDownload, sirrahComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, fiReReporting,  softwareUpdatePolicy, new ReportDataProvider(sirrahAt, sirrahIsi, dataPackage, sirrahComponentsFactory))
        {
        }

        /// <summary>
        /// Accepts a ReportDataProvider from the caller, unlike the public constructor, which
        /// builds its own.
        /// </summary>
        internal RefurbishDialogModel(ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, DataPackageInfo dataPackage, IDataPackageDownload dataPackageDownload, ISirrahComponentsFactory sirrahComponentsFactory, ISystemContext systemContext, IRefurbishLoggerWrapper refurbishLoggerWrapper, IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, ReportDataProvider reportDataProvider)
        {
            this.dataPackage = dataPackage;
            this.systemContext = systemContext;
            this.sirrahAt = sirrahAt;
            this.sirrahIsi = sirrahIsi;
            this.sirrahComponentsFactory = sirrahComponentsFactory;
            this.dataPackageDownload = dataPackageDownload;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.reportDataProvider = reportDataProvider;

            IPreferencesAccessor preferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();
            this.enableRefurbishLog = preferencesAccessor.Read<bool>("EnableRefurbishLog");
            string diagnosticLogPath = preferencesAccessor.Read<string>("DiagnosticLogPath");
            // Expands the placeholder in the stored path to the machine's common application data
            // folder; a path without the placeholder is used unchanged.
            this.refurbishLogdirectory = diagnosticLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        public event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;

        public event EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RefurbishCompleted;

        /// <summary>
        /// Raised when no new COM port appears; a handler must set ContinueAction to true for
        /// ChangeDeviceMode to retry, otherwise the refurbish aborts.
        /// </summary>
        public event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;

        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Raised only for RefurbishLoggerException failures while writing the log; the refurbish
        /// result itself is not changed by them.
        /// </summary>
        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;
       
        /// <summary>
        /// Returns at once; progress, action requests and RefurbishCompleted are raised from the
        /// work item, not from the caller's thread.
        /// </summary>
        public void RefurbishAsync(object userState)
        {
            this.userStateObject = userState;
            this.systemContext.QueueUserWorkItem(param => this.Refurbish());
        }

        public void DownloadDataPackageAsync()
        {
            // Subscriptions are removed in the completion handler, so each call pairs with one
            // completion; calling again before completion would subscribe twice and duplicate
            // every event.
            this.dataPackageDownload.ProgressChanged += this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted += this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.dataPackageDownload.DownloadVariantPackageAsync(this.dataPackage);
        }

        /// <summary>
        /// The flag is passed straight to the downloader, which decides what continuing means.
        /// </summary>
        public void CancelDataPackageDownload(bool continueDownload)
        {
            this.dataPackageDownload.CancelAsync(continueDownload);
        }

        public void SendFiReReportAsync(FiReReport report)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            // The report is handed to the reporting service as is; this method does not wait for
            // the send.
            this.fiReReporting.SendAsync(report);
        }

        public void FillInReportData(ReportData reportData)
        {
            if (reportData == null)
            {
                throw new ArgumentNullException("reportData");
            }

            // Delegates to the provider, which fills the report from the device and package it was
            // built with.
            this.reportDataProvider.FillInReportData(reportData);
        }

        public bool IsDeviceConnected()
        {
            return this.sirrahAt.IsProductConnected;
        }

        public bool? IsBatteryLevelEnough()
        {
            return true;
        }

        /// <summary>
        /// Runs one device read and turns any exception into a traced warning and a null result, so
        /// one failed field does not stop the others from being read.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method();
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteWarning(ex);
            }

            return null;
        }

        /// <summary>
        /// Starts from a successful entry so that only the catch in Refurbish marks failure; a
        /// failure to create or initialize the info object falls to the outer catch and leaves the
        /// IMEI as "Unknown".
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation()
        {
            RefurbishLogInformation result = new RefurbishLogInformation();
            result.RefurbishSucceed = true;
            result.FirmwareVersion = this.dataPackage.SoftwareVersion;
            try
            {
                // Creates a separate info object on the ISI connectivity just for these reads.
                ISirrahInfoIsi sirrahInfoIsi = this.sirrahComponentsFactory.CreateSirrahInfo(this.sirrahIsi.GetIsiConnectivity());
                sirrahInfoIsi.Initialize();

                result.RefurbishErrorText = null;
                result.Imei = TryReadValue(sirrahInfoIsi.ReadImei);
                result.ModelName = string.Empty;
                result.Psn = TryReadValue(sirrahInfoIsi.ReadPsn);
                result.TypeDesignator = TryReadValue(sirrahInfoIsi.ReadTypeDesignator);
                this.currentSoftwareVersion = TryReadValue(sirrahInfoIsi.ReadSwVersion);
                // If result.Imei is null or empty then just use string "Unknown" instead
                if (String.IsNullOrEmpty(result.Imei))
                {
                    result.Imei = "Unknown";
                }
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex);
                result.Imei = "Unknown";
                result.Psn = "null";
            }

            return result;
        }

        /// <summary>
        /// Maps the preference text to a log format with exact, case-sensitive matches; null,
        /// differently cased or unknown text yields Default, for example "xml" gives Default, not
        /// Xml.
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
            }
            return EnumLogFileFormat.Default;
        }

        /// <summary>
        /// Runs on the work item queued by RefurbishAsync; every exception is caught and reported
        /// through RefurbishCompleted, never rethrown.
        /// </summary>
        private void Refurbish()
        {
            ISirrahFlash sirrahFlash = null;
            // Cleared first so that a failure before collection leaves no stale entry from a
            // previous run to be written.
            this.logInformation = null;
            Exception exception = null;
            try
            {
                Tracer<RefurbishDialogModel>.WriteInformation("Refurbish started.");
                this.logInformation = CollectRefurbishLogInformation();

                // get list of the files and config file for downloading
                List<string> filesForDownloading;
                // Returns the full path of the second config file and fills the list of file names
                // for the refurbish use case; a corrupted package throws here before the device
                // mode is touched.
                string configFilePath = GetItemsForDownload(out filesForDownloading);
                Tracer<RefurbishDialogModel>.WriteInformation(configFilePath);

                this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Changing device mode.", this.userStateObject));

                // switch device to bootloader mode, then to flash mode
                try
                {
                    // Blocks until a flash object is initialized on a new COM port, or throws if
                    // the user stops the reconnect loop.
                    sirrahFlash = this.ChangeDeviceMode();

                    sirrahFlash.SetConfigFile(configFilePath, false);

                    this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Booting to flash mode.", this.userStateObject));
                    Tracer<RefurbishDialogModel>.WriteInformation("Booting to flash mode.");
                    // Subscribed before the flashing calls so their progress reaches
                    // RefurbishProgressChanged, and removed in the finally block below.
                    sirrahFlash.Progress += this.HandleFlashProgressChanged;
                    sirrahFlash.SetConfigFile(configFilePath, false);
                    sirrahFlash.SelectFilesForDownload(filesForDownloading);
                    sirrahFlash.SetDeviceMode(SirrahFlashDeviceMode.DeviceModeFlash);
                    Tracer<RefurbishDialogModel>.WriteInformation("Format() call before flashing");
                    // User data is formatted both before and after Program, with the same format
                    // kind and mode each time.
                    sirrahFlash.Format(SirrahFlashFormat.UserData, SirrahFlashFormatMode.SdsRefurb);
                    Tracer<RefurbishDialogModel>.WriteInformation("Program() call");
                    sirrahFlash.Program();
                    Tracer<RefurbishDialogModel>.WriteInformation("Format() call after flashing");
                    sirrahFlash.Format(SirrahFlashFormat.UserData, SirrahFlashFormatMode.SdsRefurb);
                    Tracer<RefurbishDialogModel>.WriteInformation("RestartDevice() call");
                    // Restarts to the default mode once flashing is done; this is the last device
                    // step, and the finally block then releases the flash object.
                    sirrahFlash.RestartDevice(SirrahFlashRestartToMode.Default);
                }
                finally
                {
                    // sirrahFlash stays null when ChangeDeviceMode throws, and that method already
                    // uninitializes a flash object whose Initialize failed, so release happens
                    // only once.
                    if (sirrahFlash != null)
                    {
                        sirrahFlash.Progress -= this.HandleFlashProgressChanged;
                        sirrahFlash.UnInitialize();
                    }
                }
            }
            catch (Exception ex)
            {
                exception = ex;
                Tracer<RefurbishDialogModel>.WriteError(ex);

                // A failure before device info was collected leaves nothing to mark, and no log is
                // written for that run.
                if (this.logInformation != null)
                {
                    this.logInformation.RefurbishSucceed = false;
                    this.logInformation.RefurbishErrorText = ex.Message;
                }
            }
            finally
            {
                // Written in the finally so a failed run is logged too; only
                // RefurbishLoggerException is caught inside, so any other exception from it would
                // leave this finally before RefurbishCompleted is raised.
                this.TryWriteRefurbishLog();
                // Cancelled is always false; success or failure is told only by whether the
                // exception is null.
                this.OnRefurbishCompleted(new System.ComponentModel.AsyncCompletedEventArgs(exception, false, this.userStateObject));
            }
        }

        /// <summary>
        /// Reads the packing list, then the product configuration it names, and turns the use
        /// case's FileSubType entries into file names from the packing list.
        /// </summary>
        private string GetItemsForDownload(out List<string> filesForDownload)
        {
            VariantPackage vpFile = new VariantPackage();
            vpFile.LoadPackage(this.dataPackage.VplPath);

            var configNode = vpFile.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='ProductConfiguration']/Name");
            var bromConfigNode = vpFile.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='MT6250Configuration']/Name");
            // Both the product configuration and the second configuration entry must be listed;
            // the message of this exception becomes the log's error text through Refurbish.
            if (configNode == null || bromConfigNode == null)
            {
                throw new Exception("Data package is corrupted");
            }

            // Names are relative to the packing list's own directory and are combined with it
            // below.
            string configFileName = configNode.InnerText;
            string bromConfigFileName = bromConfigNode.InnerText;

            // get full path for the BROM config file
            bromConfigFileName = System.IO.Path.Combine(System.IO.Directory.GetParent(vpFile.PackageFileName).FullName, bromConfigFileName);

            // get full path for the phone config file
            string fullConfigFileName = System.IO.Path.Combine(System.IO.Directory.GetParent(vpFile.PackageFileName).FullName, configFileName);

            // read used files from phone config file
            XmlDocument document = new XmlDocument();
            document.Load(fullConfigFileName);
            // Only FileSubType entries under the use case named CustomerCareRefurbish are used;
            // other use cases in the file are ignored.
            XmlNodeList xmlNodeList = document.SelectNodes("/ProductConfiguration/UseCases/UseCase[Name='CustomerCareRefurbish']/FileList/FileSubType");
            if (xmlNodeList == null)
            {
                throw new Exception("Data package is corrupted");
            }

            if (xmlNodeList.Count == 0)
            {
                throw new Exception("List of the files to download is empty.\nData package is corrupted");
            }

            // create list of used files
            filesForDownload = new List<string>(xmlNodeList.Count);
            // Example: if the use case lists three subtypes and the packing list has entries for
            // two of them, the list holds those two names in use-case order.
            foreach (XmlNode node in xmlNodeList)
            {
                string xpath = string.Format("/VariantPackingList/Variant/FileList/File[FileSubType='{0}']/Name", node.InnerText);
                // A FileSubType with no matching File entry is skipped.
                XmlNode fileNode = vpFile.SelectNode(xpath);
                if (fileNode != null)
                {
                    filesForDownload.Add(fileNode.InnerText);
                }
            }

            // The product configuration path is only traced; the returned path is the second
            // configuration file.
            Tracer<RefurbishDialogModel>.WriteInformation(fullConfigFileName);
            return bromConfigFileName;
        }

        private void HandleFlashProgressChanged(object sender, SirrahFlashProgressEventArgs args)
        {
            // Message is "Flashing phone." followed by a new line and the flash tool's status
            // text; the percentage is passed through unchanged.
            string progressMessage = string.Format("Flashing phone.", new object[0]) + Environment.NewLine + args.StatusText;
            this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(args.ProgressPercentage, progressMessage, this.userStateObject));
        }

        /// <summary>
        /// Each pass requests flash mode over AT, waits up to 20 seconds for a new COM port and
        /// initializes a flash object on it; with no port it asks the user to reconnect and repeats
        /// only while the handler sets ContinueAction.
        /// </summary>
        private ISirrahFlash ChangeDeviceMode()
        {
            RefurbishActionRequestEventArgs refurbishActionRequestEventArgs;
            do
            {
                // A new mode object is created on each pass from a fresh AT connectivity, since
                // the device may have been reconnected between passes.
                ISirrahMode sirrahMode = SirrahMode.CreateInstance(this.sirrahAt.GetAtConnectivity());
                sirrahMode.Initialize();

                try
                {
                    // A failure here is only traced; the port scan below decides whether the mode
                    // change worked.
                    sirrahMode.ModeChange(Nokia.Sirrah.Mode.ProductMode.Flash);
                }
                catch (Exception ex)
                {
                    Tracer<RefurbishDialogModel>.WriteWarning("Sirrah Mode has thrown an exception during restarting.\n" + ex);
                }

                ComPortScanner comPortScanner = new ComPortScanner();

                int lastestComPort = comPortScanner.GetTheLastestComPort(TimeSpan.FromSeconds(20));

                // A result of -1 means no new port appeared within the timeout.
                if (lastestComPort != -1)
                {
                    Tracer<RefurbishDialogModel>.WriteInformation("Create Sirrah flash object on com port " + lastestComPort);

                    ISirrahFlash sirrahFlash = this.sirrahComponentsFactory.CreateSirrahFlash(lastestComPort);
                    try
                    {
                        sirrahFlash.BromDllLoggingPath = this.refurbishLogdirectory;
                        // File name uses year-month-day_hour-minute-second plus tenths of a
                        // second, so runs at least a tenth of a second apart get separate logs.
                        sirrahFlash.BromDllLoggingFileName = "SirrahFlashBromDllLog_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-f", CultureInfo.CurrentCulture.DateTimeFormat) + ".log";
                        sirrahFlash.BromDllLoggingEnabled = this.enableRefurbishLog;
                        Tracer<RefurbishDialogModel>.WriteInformation("Initialize sirrah flash");
                        // Initialized with the package's product type; on failure the object is
                        // released and the exception rethrown, so the caller never receives a
                        // half-initialized flash object.
                        sirrahFlash.Initialize(true, dataPackage.ProductType);
                    }
                    catch (Exception ex)
                    {
                        Tracer<RefurbishDialogModel>.WriteError(ex, "Initialize sirrah error");
                        sirrahFlash.UnInitialize();
                        throw;
                    }

                    return sirrahFlash;
                }

                Tracer<RefurbishDialogModel>.WriteInformation("A new com port was not detected! Starting recovery loop");
                refurbishActionRequestEventArgs = new RefurbishActionRequestEventArgs(RefurbishActionRequest.ReconnectTheDevice);

                // The handler runs synchronously on the refurbish work item, so the loop waits for
                // the user's answer.
                this.OnRefurbishActionRequest(refurbishActionRequestEventArgs);
            }
            while (refurbishActionRequestEventArgs.ContinueAction);

            // Reached only when a handler leaves ContinueAction false; the message becomes the
            // completion error.
            throw new InvalidOperationException("Refurbish aborted.");
        }

        /// <summary>
        /// Writes the collected entry to the diagnostic log directory, and for the AttXml format
        /// also to a second configured directory; logger failures become
        /// RefurbishLoggerWarningAvailable events.
        /// </summary>
        private void TryWriteRefurbishLog()
        {
            try
            {
                if (this.logInformation == null)
                {
                    return;
                }

                IPreferencesAccessor preferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();
                if (this.enableRefurbishLog)
                {
                    // The format is read at write time, so it follows preference changes between
                    // runs, unlike the enable flag.
                    string format = preferencesAccessor.Read<string>("RefurbishLogFormat");
                    EnumLogFileFormat attLogForamt = this.ParseFileFormat(format);
                    this.refurbishLoggerWrapper.SetDiagnosticLogDirectory(this.refurbishLogdirectory, attLogForamt);
                    this.refurbishLoggerWrapper.WriteLog(this.logInformation);

                    // This check ignores case while ParseFileFormat does not, so differently cased
                    // text triggers the second write but uses the Default format for both writes.
                    if (string.Equals(format, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        string attRefurbishLogPath = preferencesAccessor.Read<string>("AttRefurbishLogPath");
                        attRefurbishLogPath = attRefurbishLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                        // Trailing backslashes are trimmed and case ignored, so "C:\Logs\" and
                        // "c:\logs" count as the same directory and the log is written only once.
                        string __refurbishLogdirectory = this.refurbishLogdirectory.TrimEnd('\\');
                        bool isSame = string.Equals(__refurbishLogdirectory, attRefurbishLogPath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase);
                        if (!isSame)
                        {
                            this.refurbishLoggerWrapper.SetDiagnosticLogDirectory(attRefurbishLogPath, attLogForamt);
                            this.refurbishLoggerWrapper.WriteLog(this.logInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException ex)
            {
                this.OnWarningAvailable(new RefurbishWarningEventArgs(ex));
            }
        }

        /// <summary>
        /// Download progress is forwarded twice, raw to download listeners and wrapped with the
        /// refurbish user state to refurbish listeners.
        /// </summary>
        private void HandleDataPackageDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.OnDownloadProgressChanged(e);
            this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, this.userStateObject));
        }

        private void HandleDataPackageDownloadDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Unsubscribes before notifying, so a listener may start a new download from its
            // completion handler without being subscribed twice.
            this.dataPackageDownload.ProgressChanged -= this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.OnDownloadDataPackageCompleted(e);
        }

        private void OnDownloadProgressChanged(ProgressChangedEventArgs progressChangedEventArgs)
        {
            // The delegate is copied to a local first so an unsubscribe on another thread between
            // the null check and the call cannot leave it null; the other On methods follow the
            // same pattern.
            EventHandler<ProgressChangedEventArgs> downloadProgressChanged = this.DownloadProgressChanged;
            if (downloadProgressChanged != null)
            {
                downloadProgressChanged(this, progressChangedEventArgs);
            }
        }

        private void OnDownloadDataPackageCompleted(DownloadVariantPackageCompletedEventArgs e)
        {
            EventHandler<DownloadVariantPackageCompletedEventArgs> downloadDataPackageCompleted = this.DownloadDataPackageCompleted;
            if (downloadDataPackageCompleted != null)
            {
                downloadDataPackageCompleted(this, e);
            }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            EventHandler<RefurbishWarningEventArgs> warningAvailable = this.RefurbishLoggerWarningAvailable;
            if (warningAvailable != null)
            {
                warningAvailable(this, refurbishWarningEventArgs);
            }
        }

        private void OnRefurbishProgressChanged(RefurbishProgressChangedEventArgs e)
        {
            EventHandler<RefurbishProgressChangedEventArgs> refurbishProgressChanged = this.RefurbishProgressChanged;
            if (refurbishProgressChanged != null)
            {
                refurbishProgressChanged(this, e);
            }
        }

        private void OnRefurbishCompleted(System.ComponentModel.AsyncCompletedEventArgs e)
        {
            EventHandler<System.ComponentModel.AsyncCompletedEventArgs> refurbishCompleted = this.RefurbishCompleted;
            if (refurbishCompleted != null)
            {
                refurbishCompleted(this, e);
            }
        }
        
        private void OnRefurbishActionRequest(RefurbishActionRequestEventArgs e)
        {
            EventHandler<RefurbishActionRequestEventArgs> refurbishActionRequested = this.RefurbishActionRequested;
            if (refurbishActionRequested != null)
            {
                refurbishActionRequested(this, e);
            }
        }
    }
}
