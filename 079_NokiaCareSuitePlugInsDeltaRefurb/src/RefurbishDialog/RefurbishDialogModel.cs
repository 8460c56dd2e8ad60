/*
 * Drives a device refurbish from a dialog: it downloads the data package on request, checks each
 * flash file's CRC against the package list, switches the device to its flash port, runs the
 * emergency-download sequence, and then writes a refurbish log. RefurbishAsync queues Refurbish,
 * which works in strict order: collect device info, verify the package, change mode, flash and
 * restart, and at the end always write the log and raise RefurbishCompleted. Package download is a
 * separate path whose handlers are attached per call and removed on completion. Progress,
 * completion and logger warnings all reach the dialog through events, and each one carries the
 * user state saved by RefurbishAsync.
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.Policy;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.Delta.Gemini.EmergencyDownload;
    using Nokia.Delta.Gemini.Security;
    using Nokia.Delta.Mode;
    using Nokia.Delta.ProductInformation;
    using Nokia.Draco.VariantPackage;
    using Nokia.CareSuite.Preferences;
    using File = Nokia.Draco.VariantPackage.File;
    using ProgressChangedEventArgs = Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs;

    /// <summary>
    /// Default values for the preferences read below (EnableRefurbishLog, DiagnosticLogPath,
    /// RefurbishLogFormat, AttRefurbishLogPath) come from the named resource set.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources", "DeltaRefurbishPreferences")]
    internal sealed class RefurbishDialogModel : IRefurbishDialogModel
    {
        #region Readonly & Static Fields

        private readonly ISystemContext systemContext;
        private readonly DataPackageInfo dataPackage;
        private readonly IDeltaIsi delta;
        private readonly IDeltaFlash deltaFlash;
        private readonly IDeltaComponentsFactory deltaComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly IFiReReporting fiReReporting;
        private readonly ReportDataProvider reportDataProvider;

        #endregion

        #region Fields

        /// <summary>
        /// Set by Refurbish from CollectRefurbishLogInformation and read by TryWriteRefurbishLog;
        /// null means nothing gets logged.
        /// </summary>
        private RefurbishLogInformation logInformation;
        /// <summary>
        /// Caller state from the latest RefurbishAsync call, echoed in every refurbish progress and
        /// completion event; a later call overwrites it.
        /// </summary>
        private object userStateObject;
        private string currentSoftwareVersion;
        /// <summary>
        /// Read once in the constructor, so a preference change takes effect only for a new model.
        /// </summary>
        private bool enableRefurbishLog;
        /// <summary>
        /// Diagnostic log folder with the $(CommonApplicationData) placeholder already expanded; it
        /// is also compared with the second log path in TryWriteRefurbishLog.
        /// </summary>
        private string refurbishLogdirectory;

        #endregion

        #region Events

        public event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;

        public event EventHandler<AsyncCompletedEventArgs> RefurbishCompleted;

        public event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;

        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;

        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        #endregion

        #region Constructors
        /// <summary>
        /// Public entry point that builds the ReportDataProvider from the same delta, package and
        /// factory; the internal overload lets that provider be supplied directly.
        /// </summary>
        public RefurbishDialogModel(IDeltaIsi delta,
            IDeltaFlash deltaFlash,
            DataPackageInfo dataPackage,
            IDataPackageDownload dataPackageDownload,
            IDeltaComponentsFactory deltaComponentsFactory,
            ISystemContext systemContext,
            IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences,
            IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy)
            : this(delta, deltaFlash, dataPackage, dataPackageDownload, deltaComponentsFactory, systemContext, refurbishLoggerWrapper, preferences, fiReReporting, softwareUpdatePolicy, new ReportDataProvider(delta, dataPackage, deltaComponentsFactory))
        {
        }

        internal RefurbishDialogModel(IDeltaIsi delta,
                                      IDeltaFlash deltaFlash,
                                      DataPackageInfo dataPackage,
                                      IDataPackageDownload dataPackageDownload,
                                      IDeltaComponentsFactory deltaComponentsFactory,
                                      ISystemContext systemContext,
                                      IRefurbishLoggerWrapper refurbishLoggerWrapper,
                                      IPreferences preferences,
                                      IFiReReporting fiReReporting,
                                      ISoftwareUpdatePolicy softwareUpdatePolicy,
                                      ReportDataProvider reportDataProvider)
        {
            this.dataPackage = dataPackage;
            this.systemContext = systemContext;
            this.delta = delta;
            this.deltaFlash = deltaFlash;
            this.deltaComponentsFactory = deltaComponentsFactory;
            this.dataPackageDownload = dataPackageDownload;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.reportDataProvider = reportDataProvider;
            // Only the log switch and folder are read here; the log format is read again at each
            // write.
            IPreferencesAccessor appAccessor = this.preferences.GetApplicationPreferenceAccessor();
            enableRefurbishLog = appAccessor.Read<bool>("EnableRefurbishLog");
            string path = appAccessor.Read<string>("DiagnosticLogPath");
            // Example: "$(CommonApplicationData)\Logs" becomes the machine-wide application data
            // folder followed by "\Logs". A path without the placeholder is kept unchanged.
            refurbishLogdirectory = path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        #endregion

        #region IRefurbishDialogModel Interface Implementations

        /// <summary>
        /// Stores the state first because Refurbish reads it for every event it raises.
        /// </summary>
        public void RefurbishAsync(object userState)
        {
            userStateObject = userState;
            // Refurbish is handed to systemContext's work queue rather than run on the caller, and
            // it reports back only through events.
            this.systemContext.QueueUserWorkItem(param => Refurbish());
        }

        /// <summary>
        /// Handlers are attached on each call and detached in the completion handler, so the
        /// completion event removes this call's subscriptions.
        /// </summary>
        public void DownloadDataPackageAsync()
        {
            this.dataPackageDownload.ProgressChanged += this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted += this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.dataPackageDownload.DownloadVariantPackageAsync(this.dataPackage);
        }

        public void CancelDataPackageDownload(bool continueDownload)
        {
            // The flag is passed through to the downloader unchanged.
            this.dataPackageDownload.CancelAsync(continueDownload);
        }

        public void SendFiReReportAsync(FiReReport report)
        {
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            this.fiReReporting.SendAsync(report);
        }

        public void FillInReportData(ReportData reportData)
        {
            if (reportData == null)
            {
                throw new ArgumentNullException("reportData");
            }

            this.reportDataProvider.FillInReportData(reportData);
        }

        /// <summary>
        /// Returns true as soon as an ISI connection can be opened and disposed. Each attempt first
        /// re-checks that the product is connected and ready, and a Win32Exception waits 1 s before
        /// the next try. retrying runs from 0 to 10, so there are at most 11 attempts, about 11 s.
        /// A product that is not connected or not ready returns false at once.
        /// </summary>
        public bool IsDeviceConnected()
        {
            int retrying = 0;
            while (this.delta.IsProductConnected && this.delta.IsReady && retrying <= 10)
            {
                try
                {
                    using (this.delta.GetIsiConnectivity())
                    {
                        return true;
                    }
                }
                catch (Win32Exception)
                {
                    Thread.Sleep(1000);
                }

                retrying++;
            }

            return false;
        }

        public bool? IsBatteryLevelEnough()
        {
                return true;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Wraps a single device read so that a failure gives null and a warning trace instead of
        /// ending the whole info collection.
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
                return null;
            }
        }

        /// <summary>
        /// Reads device identity over ISI for the refurbish log, before the mode change takes the
        /// device off its normal connection. Each field read fails on its own through TryReadValue.
        /// A failure in setting up the connection instead falls to the catch, which leaves
        /// RefurbishSucceed at its default and fills the fixed fallback values.
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation()
        {
            RefurbishLogInformation result = new RefurbishLogInformation();
            try
            {
                using (ConnectivityProvider connectivity = this.delta.GetIsiConnectivity())
                {
                    IProductInformation productInformation = deltaComponentsFactory.CreateDeltaInfo(connectivity.Connection);
                    productInformation.Initialize();

                    Security deltaSecurity;
                    using (deltaComponentsFactory.CreateDeltaGeminiSecurity(connectivity.Connection, out deltaSecurity))
                    {
                        deltaSecurity.Initialize();

                        // Takes the first ReadImei entry and turns each byte into two hex digits,
                        // reverses them and drops any "A", then joins the results. Example: bytes
                        // 0x3A, 0x21 give "3A"→"A3"→"3" and "21"→"12", so the result is "312". An
                        // empty entry makes Aggregate throw, and TryReadValue turns that into
                        // null.
                        result.Imei = TryReadValue(() => deltaSecurity.ReadImei().
                            ToList().First().Select(e => new string(e.ToString("X2").Reverse().ToArray()).Replace("A", string.Empty)).
                            Aggregate((a, b) => a + b));
                    }
                    // Success is assumed here; Refurbish's catch sets it to false with the
                    // exception message if a later step fails.
                    result.RefurbishSucceed = true;
                    result.RefurbishErrorText = null;
                    // The version comes from the package being flashed, not from the device; the
                    // device's own version goes to currentSoftwareVersion.
                    result.FirmwareVersion = this.dataPackage.SoftwareVersion;
                    result.ModelName = string.Empty;
                    result.Psn = TryReadValue(productInformation.ReadPsn);
                    result.TypeDesignator = TryReadValue(productInformation.ReadTypeDesignator);
                    this.currentSoftwareVersion = TryReadValue(productInformation.ReadSwVersion);
                }

                // A null or empty IMEI, including one from a failed read, is logged as "Unknown".
                if (string.IsNullOrEmpty(result.Imei))
                {
                    result.Imei = "Unknown";
                }
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex);
                result.FirmwareVersion = this.dataPackage.SoftwareVersion;
                result.Imei = "Unknown";
                // The literal text "null" is written here, not a null reference.
                result.Psn = "null";
            }

            return result;
        }


        /// <summary>
        /// Matching is exact and case-sensitive, so unknown or differently cased values, and null,
        /// fall back to Default.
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
        /// The package is verified before the device mode changes, so a corrupt file aborts before
        /// the device is touched. Progress goes 0–100 for verification, 1 for the mode change, then
        /// the emergency-download percentages, then 100. Any exception is recorded on the log info
        /// and passed as the error in RefurbishCompleted, which is raised with cancelled=false.
        /// </summary>
        private void Refurbish()
        {
            this.logInformation = null;
            Exception refurbishException = null;
            IEmergencyDownload deltaEmergencyDownload = null;

            try
            {
                Tracer<RefurbishDialogModel>.WriteInformation("Refurbish started.");
                logInformation = this.CollectRefurbishLogInformation();

                // Built as a local delegate so the same instance can be detached in the finally
                // block below.
                EventHandler<EmergencyDownloadProgressEventArgs> progressEventHandler = (sender, args) => this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(args.ProgressPercentage, "Flashing.", this.userStateObject));
                IEnumerable<Tuple<string, string>> packageFiles = this.CheckDataPackage();
                // packageFiles is the list that CheckDataPackage built, so enumerating it again
                // here and at Count() does not repeat the verification.
                Tracer<RefurbishDialogModel>.WriteInformation("Flash files list: " + string.Join(Environment.NewLine, packageFiles));

                this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Changing device mode.", this.userStateObject));
                using (ConnectivityProvider connectivity = this.ChangeDeviceMode())
                {
                    try
                    {
                        // The flash connection from ChangeDeviceMode stays open for the whole
                        // sequence and is disposed only after the emergency-download object is
                        // detached and disposed.
                        deltaEmergencyDownload = this.deltaComponentsFactory.CreateDeltaFlash();

                        deltaEmergencyDownload.Initialize(connectivity.Connection);
                        deltaEmergencyDownload.Progress += progressEventHandler;

                        Tracer<RefurbishDialogModel>.WriteInformation("SetFiles({0}) call", packageFiles.Count());
                        // The calls run in a fixed order: files are set, the device goes into
                        // firehose mode, the download runs, then the device restarts. A failure at
                        // any step skips the rest and goes to the outer catch.
                        deltaEmergencyDownload.SetFiles(packageFiles);

                        Tracer<RefurbishDialogModel>.WriteInformation("SetToFirehoseMode() call");
                        deltaEmergencyDownload.SetToFirehoseMode();

                        Tracer<RefurbishDialogModel>.WriteInformation("Download() call");
                        deltaEmergencyDownload.Download();

                        Tracer<RefurbishDialogModel>.WriteInformation("Restart() call");
                        deltaEmergencyDownload.Restart(5);
                        this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(100, "Completed.", this.userStateObject));
                    }
                    finally
                    {
                        if (deltaEmergencyDownload != null)
                        {
                            deltaEmergencyDownload.Progress -= progressEventHandler;
                            ((IDisposable)deltaEmergencyDownload).Dispose();
                        }
                    }
               }
            }
            catch (Exception exc)
            {
                refurbishException = exc;
                Tracer<RefurbishDialogModel>.WriteError(exc);
                // logInformation is null only when the failure came before
                // CollectRefurbishLogInformation returned.
                if (logInformation != null)
                {
                    logInformation.RefurbishSucceed = false;
                    logInformation.RefurbishErrorText = exc.Message;
                }
            }
            finally
            {
                // Runs on success and on failure, so a log is attempted and completion is
                // signalled in both cases. If TryWriteRefurbishLog throws anything other than
                // RefurbishLoggerException, OnRefurbishCompleted is not reached.
                this.TryWriteRefurbishLog();
                this.OnRefurbishCompleted(new AsyncCompletedEventArgs(refurbishException, false, this.userStateObject));
            }
        }

        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", MessageId = "package", Justification = "The VplParser is not IDisposable.")]
        private List<Tuple<string, string>> CheckDataPackage()
        {
            Tracer<RefurbishDialogModel>.WriteInformation("Checking Data Package started.");
            VplParser package = VplParser.ParseVpl(this.dataPackage.VplPath);
            IEnumerable<File> flashFiles = package.FlashFiles("CareFlash");
            var files = flashFiles.Select(file => new Tuple<string, string>(file.FileSubType, package.FilePath(file.Name))).ToList();

            RefurbishProgressChangedEventArgs e = new RefurbishProgressChangedEventArgs(0, "Verifying data package in progress...", this.userStateObject);
            this.OnRefurbishProgressChanged(e);

            var n = 0;
            foreach (var flashFile in files)
            {
                n++;
                string path = Path.Combine(Path.GetFullPath(this.dataPackage.VplPath), flashFile.Item2);
                // The expected CRC is looked up by file name plus subtype, so files that share a
                // name but differ in subtype are checked separately.
                string crcFromVpl = package.Files.FirstOrDefault(f => f.Name == Path.GetFileName(flashFile.Item2) && f.FileSubType == flashFile.Item1).Crc;
                bool isCrcEqual = this.dataPackageDownload.DataPackageChecker.IsFileCrcEqual(path, crcFromVpl);
                if (!isCrcEqual)
                {
                    throw new InvalidOperationException("The file '" + path + "' from the data package is corrupted.");
                }

                // Integer percentage: with 3 files the reports are 33, 66, 100. An empty list
                // skips the loop, avoiding the division, and only the final 100 is reported.
                e = new RefurbishProgressChangedEventArgs(100 * n / files.Count, "Verifying data package in progress...", this.userStateObject);
                this.OnRefurbishProgressChanged(e);
            } 

            e = new RefurbishProgressChangedEventArgs(100, "Verifying data package in progress...", this.userStateObject);
            this.OnRefurbishProgressChanged(e);

            return files;
        }

        /// <summary>
        /// Asks the device over ISI to expose its flash port. An exception there is only traced,
        /// because the state change may still take effect. Then it polls deltaFlash once a second
        /// and returns a flash connection that the caller must dispose.
        /// </summary>
        private ConnectivityProvider ChangeDeviceMode()
        {
            // The ISI connection is disposed before polling starts, so the flash port is awaited
            // with no ISI connection held.
            using (ConnectivityProvider connectivityProvider = this.delta.GetIsiConnectivity())
            {
                Mode mode = Mode.CreateInstance(connectivityProvider.Connection);
                mode.Initialize();
                try
                {
                    mode.SetDeviceState(Mode.DeviceState.ExposeFlashPort);
                }
                catch (Exception ex)
                {
                    Tracer<RefurbishDialogModel>.WriteWarning("Delta Mode has thrown an exception during restarting.\n" + ex);
                }
            }

            this.deltaFlash.UpdateState();
            // retry counts down from 40 and is checked after each sleep, so the port gets about 41
            // seconds to appear before TimeoutException.
            for (int retry = 40; !deltaFlash.IsReady; retry--)
            {
                Thread.Sleep(1000);
                this.deltaFlash.UpdateState();
                if (retry <= 0)
                {
                    throw new TimeoutException("Flash port did not appear in given time");
                }
            }

            return this.deltaFlash.GetConnectivity();
        }
        /// <summary>
        /// Writes the log only when info exists and the preference is on; the format is read now,
        /// so a format change applies to the next write.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void TryWriteRefurbishLog()
        {
            try
            {
                if (logInformation == null)
                {
                    return;
                }

                IPreferencesAccessor applicationPrefs = this.preferences.GetApplicationPreferenceAccessor();

                // With logging disabled, nothing is written and no event is raised.
                if (enableRefurbishLog)
                {
                    string pluginFormat = applicationPrefs.Read<string>("RefurbishLogFormat");
                    EnumLogFileFormat format = this.ParseFileFormat(pluginFormat);
                    refurbishLoggerWrapper.SetDiagnosticLogDirectory(refurbishLogdirectory, format);
                    refurbishLoggerWrapper.WriteLog(logInformation);
                    // We need to ask both paths for AT&T ...
                    if (String.Equals(pluginFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        var attrefurbishLogdirectory = applicationPrefs.Read<string>("AttRefurbishLogPath");
                        attrefurbishLogdirectory = attrefurbishLogdirectory.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                        // Trailing backslashes are trimmed and case is ignored, so "C:\Logs\" and
                        // "c:\logs" count as the same folder and the log is not written twice.
                        string currentPath = refurbishLogdirectory.TrimEnd('\\');
                        bool pathAreEqual = String.Equals(
                                            currentPath, attrefurbishLogdirectory.TrimEnd('\\'),
                                            StringComparison.InvariantCultureIgnoreCase);
                        if (!pathAreEqual)
                        {
                            // This leaves the logger pointed at the second folder; the next write
                            // sets the folder again before logging.
                            refurbishLoggerWrapper.SetDiagnosticLogDirectory(attrefurbishLogdirectory, format);
                            refurbishLoggerWrapper.WriteLog(logInformation);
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
        /// Download progress is raised twice: once as-is for DownloadProgressChanged and once as
        /// refurbish progress carrying the saved user state.
        /// </summary>
        private void HandleDataPackageDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.OnDownloadProgressChanged(e);
            this.OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, this.userStateObject));
        }

        /// <summary>
        /// Detaches both handlers before raising completion, so a handler that starts a new
        /// download attaches a fresh pair instead of adding to these.
        /// </summary>
        private void HandleDataPackageDownloadDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            this.dataPackageDownload.ProgressChanged -= this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.OnDownloadDataPackageCompleted(e);
        }

        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot cause a null invocation; the other raisers below do the same.
        /// </summary>
        private void OnDownloadProgressChanged(ProgressChangedEventArgs progressChangedEventArgs)
        {
            var progressChanged = this.DownloadProgressChanged;
            if (progressChanged != null)
            {
                progressChanged(this, progressChangedEventArgs);
            }
        }

        private void OnDownloadDataPackageCompleted(DownloadVariantPackageCompletedEventArgs e)
        {
            var completed = this.DownloadDataPackageCompleted;
            if (completed != null)
            {
                completed(this, e);
            }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            var eventHandler = this.RefurbishLoggerWarningAvailable;
            if (eventHandler != null)
            {
                eventHandler(this, refurbishWarningEventArgs);
            }
        }

        private void OnRefurbishProgressChanged(RefurbishProgressChangedEventArgs e)
        {
            EventHandler<RefurbishProgressChangedEventArgs> progressChanged = this.RefurbishProgressChanged;
            if (progressChanged != null)
            {
                progressChanged(this, e);
            }
        }

        /// <summary>
        /// Raised from Refurbish's finally block after the log attempt, with the error (if any) and
        /// the saved user state.
        /// </summary>
        private void OnRefurbishCompleted(AsyncCompletedEventArgs e)
        {
            EventHandler<AsyncCompletedEventArgs> refurbishCompleted = this.RefurbishCompleted;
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
        #endregion
    }
}
