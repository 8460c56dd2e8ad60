/*
 * Drives a device refurbish and the download of its data package, and reports both through events.
 * RefurbishAsync queues Refurbish through systemContext, which reads device details for the log.
 * It then optionally checks that the package matches the hardware, verifies file CRCs, switches
 * the device to fastboot mode and flashes the files. Whatever the outcome, it writes the refurbish
 * log and raises RefurbishCompleted. DownloadDataPackageAsync forwards the download component's
 * progress and completion. Results are shared between steps through the logInformation,
 * userStateObject and currentSoftwareVersion fields, so a run reads what earlier steps of the same
 * run stored there.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.Linq;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.Gamma.ProductInformation;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.CareSuite.PlugIns.Policy;
using ProgressChangedEventArgs = Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs;

namespace Nokia.CareSuite.PlugIns.GammaRefurbish.RefurbishDialog
{
    /// <summary>
    /// Model behind the refurbish dialog. Its default preferences are loaded from the named
    /// resource, and the constructor later reads EnableRefurbishLog and DiagnosticLogPath from
    /// them.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.GammaRefurbish.Properties.Resources", "GammaRefurbishPreferences")]
    internal sealed class RefurbishDialogModel : IRefurbishDialogModel
    {
        private readonly ISystemContext systemContext;
        private readonly DataPackages.DataPackageInfo dataPackage;
        private readonly ProductAdaptation.IGammaIsi gamma;
        private readonly IGammaComponentsFactory gammaComponentsFactory;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IPreferences preferences;
        private readonly ISoftwareUpdatePolicy softwareUpdatePolicy;
        private readonly GammaFlashingPolicy gammaFlashingPolicy;

        /// <summary>
        /// Object were we store refurbish information that used for refurbish logging.
        /// Used to avoid CollectRefurbishLogInformation method calling daplicated accessing to mobile device.
        /// </summary>
        private RefurbishLogInformation logInformation;

        private readonly IFiReReporting fiReReporting;
        private readonly ReportDataProvider reportDataProvider;
        /// <summary>
        /// The caller's state from the last RefurbishAsync call. Every event raised during a run
        /// carries whatever value this field holds at the moment it is raised.
        /// </summary>
        private Object userStateObject;
        private string currentSoftwareVersion;


        /// <summary>
        /// Read once in the constructor. Changing the preference later does not switch logging on
        /// or off for this instance, while the log format is re-read on every write.
        /// </summary>
        private bool enableRefurbishLog;
        /// <summary>
        /// Diagnostic log folder with the "$(CommonApplicationData)" placeholder already replaced
        /// by the machine-wide application data folder.
        /// </summary>
        private string refurbishLogdirectory;

        /// <summary>
        /// Raised from Refurbish and CheckDataPackage on the queued work item, and also for each
        /// download progress step. Percentages run 0 to 100.
        /// </summary>
        public event EventHandler<RefurbishProgressChangedEventArgs> RefurbishProgressChanged;
        public event EventHandler<AsyncCompletedEventArgs> RefurbishCompleted;
        public event EventHandler<RefurbishActionRequestEventArgs> RefurbishActionRequested;
        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;
        public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;
        /// <summary>
        /// Event occurring when writing the refurbish log failed
        /// and this information needs to be conveyed to the user.
        /// </summary>
        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        /// <summary>
        /// Initializes a new instance of the RefurbishDialogModel class.
        /// </summary>
        public RefurbishDialogModel(IGammaIsi gamma, DataPackageInfo dataPackage,
            IDataPackageDownload dataPackageDownload, IGammaComponentsFactory gammaComponentsFactory,
            ISystemContext systemContext, IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, GammaFlashingPolicy gammaFlashingPolicy)
        : this(gamma, dataPackage, dataPackageDownload, gammaComponentsFactory,
                systemContext, refurbishLoggerWrapper, preferences, fiReReporting, softwareUpdatePolicy, gammaFlashingPolicy,
                new ReportDataProvider(gamma, dataPackage, gammaComponentsFactory))
        { }

        /// <summary>
        /// Takes the report data provider as an argument, while the public constructor builds one
        /// from the same gamma, package and factory.
        /// </summary>
        internal RefurbishDialogModel(IGammaIsi gamma, DataPackageInfo dataPackage,
            IDataPackageDownload dataPackageDownload, IGammaComponentsFactory gammaComponentsFactory,
            ISystemContext systemContext, IRefurbishLoggerWrapper refurbishLoggerWrapper,
            IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, GammaFlashingPolicy gammaFlashingPolicy, ReportDataProvider reportDataProvider)
        {
            this.dataPackage = dataPackage;
            this.systemContext = systemContext;
            this.gamma = gamma;
            this.gammaComponentsFactory = gammaComponentsFactory;
            this.dataPackageDownload = dataPackageDownload;
            this.refurbishLoggerWrapper = refurbishLoggerWrapper;
            this.preferences = preferences;
            this.fiReReporting = fiReReporting;
            this.softwareUpdatePolicy = softwareUpdatePolicy;
            this.gammaFlashingPolicy = gammaFlashingPolicy;

            this.reportDataProvider = reportDataProvider;

            // The preference accessor is used only here and in TryWriteRefurbishLog. If
            // DiagnosticLogPath is null, the Replace call below throws and construction fails.
            var preferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();
            this.enableRefurbishLog = preferencesAccessor.Read<bool>("EnableRefurbishLog");
            string diagnosticFolderPath = preferencesAccessor.Read<string>("DiagnosticLogPath");
            // For example, "$(CommonApplicationData)\Logs" becomes the common application data
            // folder followed by "\Logs". A path without the placeholder is kept unchanged.
            this.refurbishLogdirectory = diagnosticFolderPath.Replace("$(CommonApplicationData)",
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Runs one device read and turns any exception into a logged warning and a null result.
        /// One unreadable field therefore does not stop the other fields from being collected.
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
        /// We use RefurbishLogInformation class to store information about refurbished device.
        /// Data that we collect here is used later not only for refurbish logging but also for
        /// Checking software version and updating device with latest software.
        /// </summary>
        /// <returns></returns>
        private RefurbishLogInformation CollectRefurbishLogInformation()
        {
            // Fills the log record before flashing, while the device still answers in its normal
            // mode. The record is used for logging after the flash even if the flash fails.
            var refurbishLogInformation = new RefurbishLogInformation();

            try
            {
                // Work with ProductInformation
                IProductInformation gIInfoObj = gammaComponentsFactory.CreateGammaInfo(gamma.GetIsiConnectivity());
                // If creating or initializing the product information object throws, the catch
                // below still returns a record with the package version and placeholder identity
                // values.
                gIInfoObj.Initialize();

                // The record starts out as a success. Refurbish flips RefurbishSucceed and sets
                // the error text only when a later step throws.
                refurbishLogInformation.RefurbishSucceed = true;
                refurbishLogInformation.RefurbishErrorText = null;
                refurbishLogInformation.FirmwareVersion = dataPackage.SoftwareVersion;
                refurbishLogInformation.Imei = TryReadValue(gIInfoObj.ReadImei);
                refurbishLogInformation.ModelName = string.Empty;
                refurbishLogInformation.Psn = TryReadValue(gIInfoObj.ReadPsn);
                refurbishLogInformation.TypeDesignator = TryReadValue(gIInfoObj.ReadTypeDesignator);
                // The device's current software version goes into a field, not into the log
                // record.
                currentSoftwareVersion = TryReadValue(gIInfoObj.ReadSwVersion);

                // TryReadValue returns null on a failed read. An empty or null IMEI is logged as
                // "Unknown" rather than being left blank.
                if (string.IsNullOrEmpty(refurbishLogInformation.Imei))
                {
                    refurbishLogInformation.Imei = "Unknown";
                }
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex);
                refurbishLogInformation.FirmwareVersion = dataPackage.SoftwareVersion;
                refurbishLogInformation.Imei = "Unknown";
                refurbishLogInformation.Psn = "null";
            }

            return refurbishLogInformation;
        }

        /// <summary>
        /// Maps the RefurbishLogFormat preference text to the logger's enum. The match is exact and
        /// case-sensitive, so "csv" or an unknown or null value all fall back to Default.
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
        /// Starts refurbish process
        /// </summary>
        public void RefurbishAsync(object userState)
        {
            // Stored before queuing so that the first progress event of the run already carries
            // the new state.
            userStateObject = userState;

            // Returns at once. Refurbish catches its own errors and reports them through
            // RefurbishCompleted instead of throwing to this caller.
            systemContext.QueueUserWorkItem(param =>
            {
                Refurbish();
            });
        }

        /// <summary>
        /// Starts background thread to download variant package
        /// </summary>
        public void DownloadDataPackageAsync()
        {
            // Subscribes to download events
            dataPackageDownload.ProgressChanged += HandleDataPackageDownloadProgressChanged;
            // The completion handler removes both subscriptions, so each call to this method pairs
            // with exactly one completed download. Calling it again before completion would add a
            // second set of handlers.
            dataPackageDownload.DownloadVariantPackageCompleted += HandleDataPackageDownloadDownloadVariantPackageCompleted;

            dataPackageDownload.DownloadVariantPackageAsync(dataPackage);
        }

        /// <summary>
        /// Passes the flag straight to the download component, which decides what it means.
        /// </summary>
        public void CancelDataPackageDownload(bool continueDownload)
        {
            dataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Report start to FiReporting component
        /// </summary>
        public void SendFiReReportAsync(FiReReport report)
        {
            // A null report is rejected here instead of being passed on to the reporting
            // component.
            if (report == null) { throw new ArgumentNullException("report"); }
            fiReReporting.SendAsync(report);
        }

        public void FillInReportData(ReportData reportData)
        {
            if (reportData == null) { throw new ArgumentNullException("reportData"); }
            // Delegates to the provider built from the same gamma, data package and factory as
            // this model, unless another provider was passed to the internal constructor.
            reportDataProvider.FillInReportData(reportData);
        }

        public bool IsDeviceConnected()
        {
            // Reads the live connection state from gamma each time, with no caching.
            return gamma.IsProductConnected;
        }

        public bool? IsBatteryLevelEnough()
        {
            // Returns true unconditionally, so callers never get false or null from this model.
            return true;
        }

        /// <summary>
        /// Body of the background refurbish. The step order matters: the log data is read first
        /// while the device is in its normal mode, then the hardware check and CRC check run. The
        /// device mode changes only after both pass. Any exception ends the run, is stored, and is
        /// reported in RefurbishCompleted after the log is written.
        /// </summary>
        private void Refurbish()
        {
            Exception refurbishException = null;
            // Cleared so that a failure before collection finishes cannot write the previous run's
            // record.
            logInformation = null;
            try
            {
                Nokia.Gamma.Flash.Flash flashObject = null;
                Tracer<RefurbishDialogModel>.WriteInformation("Refurbish started. Vpl file: {0}.", dataPackage.VplPath);
                // Collect information for refurbish logging
                logInformation = CollectRefurbishLogInformation();

                // A fixed 1% marks the start before the mode change. CheckDataPackage later
                // restarts the reported progress at 0.
                OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(1, "Changing device mode.", userStateObject));

                // Kept in a variable so the same delegate can be removed from the flash object in
                // the inner finally.
                EventHandler<Gamma.Flash.FlashProgressEventArgs> flashHandler = (sender, args) =>
                    OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(args.ProgressPercentage, "Flashing.", userStateObject));

                try
                {
                    var vplFilePath = dataPackage.VplPath;

                    // When the policy asks for hardware checks, the package is matched against the
                    // device either by an allowed hardware id list or, if the package lists none,
                    // by product code.
                    if (gammaFlashingPolicy.CheckHardwareIds)
                    {
                        // Looks in the first FileList element for the first File whose first
                        // FileSubType is "RestrictionList". A VPL without any FileList throws here
                        // and aborts the run.
                        var vpl = XDocument.Load(vplFilePath);
                        // Find HW List file control file
                        var hwListFile = vpl.Descendants("FileList").First().Elements("File").FirstOrDefault(f => f.Elements("FileSubType").Any() && f.Elements("FileSubType").First().Value == "RestrictionList");
                        if (hwListFile != null)
                        {
                            // get full path of the HWList xml file
                            var hwListFileName = hwListFile.Elements("Name").First().Value;
                            // The list file is resolved relative to the VPL's own folder. For
                            // example, "C:\Pkg\x.vpl" with name "hw.xml" gives "C:\Pkg\hw.xml".
                            var hwListFileWithPath = Path.Combine(Path.GetDirectoryName(vplFilePath), hwListFileName);

                            // parse HW list
                            var hwList = XDocument.Load(hwListFileWithPath);
                            // Only the first AllowedHwIds element is read. An empty list rejects
                            // every device.
                            List<string> allowedHwIds = hwList.Descendants("AllowedHwIds").First().Elements("Hwid").Select(e => e.Value).ToList();

                            // Check that the current hardware Id is accepted
                            var productInformation = new Nokia.Gamma.ProductInformation.ProductInformation(gamma.GetIsiConnectivity());
                            productInformation.Initialize();
                            // Read through a fresh ProductInformation object, not through
                            // gammaComponentsFactory.
                            string hardwareId = productInformation.ReadHwId();
                            
                            // The comparison ignores case, so "ABC1" matches "abc1". A mismatch is
                            // a hard stop with no user prompt.
                            if (!allowedHwIds.Any(id => string.Equals(id, hardwareId, StringComparison.InvariantCultureIgnoreCase)))
                            {
                                throw new InvalidOperationException(
                                    string.Format("Incorrect variant package for hardware version '{0}'.", hardwareId));
                            }
                        }
                        else
                        {
                            // fallback to PCode
                            var productCode = string.Empty;
                            // A failed read leaves productCode empty. The comparison below then
                            // treats it as a mismatch unless the package's product code is also
                            // empty.
                            try
                            {
                                var productInformation = new Nokia.Gamma.ProductInformation.ProductInformation(gamma.GetIsiConnectivity());
                                productInformation.Initialize();
                                productCode = productInformation.ReadProductCode();
                            }
                            catch (Exception ex)
                            {
                                Tracer<RefurbishDialogModel>.WriteError(ex);
                            }

                            if (!string.Equals(productCode, dataPackage.ProductCode, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Raised synchronously on the work item. A handler must set
                                // ContinueAction before returning for the run to go on, and with
                                // no handler attached the run is cancelled.
                                var e = new RefurbishActionRequestEventArgs(RefurbishActionRequest.WrongHardwareWarning);
                                OnRefurbishActionRequest(e);

                                if (!e.ContinueAction)
                                {
                                    // Reported as the error in RefurbishCompleted, with the
                                    // cancelled flag still false.
                                    throw new OperationCanceledException("Operation aborted by user.");
                                }
                            }
                        }
                    }

                    // Verified before ChangDeviceMode, so a corrupted package fails while the
                    // device is still in its normal mode.
                    var filesCollection = CheckDataPackage();
                    flashObject = ChangDeviceMode();
                    // Flash progress percentages are forwarded as "Flashing." progress events
                    // until the inner finally detaches this handler.
                    flashObject.Progress += flashHandler;

                    Tracer<RefurbishDialogModel>.WriteInformation("Initialize flash object via path '{0}'.", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));
                    flashObject.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));

                    // Must match CheckDataPackage, which put partition names or file subtypes into
                    // the second tuple item under the same policy flag.
                    if (gammaFlashingPolicy.UsePartitionNames)
                    {
                        Tracer<RefurbishDialogModel>.WriteInformation("SetFlashFilesWithPartitions({0}) call", filesCollection.Count);
                        flashObject.SetFlashFilesWithPartitions(filesCollection);
                    }
                    else
                    {
                        Tracer<RefurbishDialogModel>.WriteInformation("SetFlashFiles({0}) call", filesCollection.Count);
                        flashObject.SetFlashFiles(filesCollection);
                    }
                    Tracer<RefurbishDialogModel>.WriteInformation("Program() call");
                    flashObject.Program(null);
                    Tracer<RefurbishDialogModel>.WriteInformation("Restart() call");
                    // Program and Restart are both passed null. The 100% event follows only if
                    // neither call throws.
                    flashObject.Restart(null);
                    OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(100, "Completed.", userStateObject));
                }
                finally
                {
                    // Detaches the progress handler on success and on failure, so a later flash
                    // progress callback cannot raise events for a finished run.
                    if (flashObject != null)
                    {
                        flashObject.Progress -= flashHandler;
                        flashObject = null;
                    }
                }
            }
            catch (Exception ex)
            {
                refurbishException = ex;

                Tracer<RefurbishDialogModel>.WriteError(ex);
                // Null only if something failed before CollectRefurbishLogInformation returned, in
                // which case no log is written.
                if (logInformation != null)
                {
                    logInformation.RefurbishSucceed = false;
                    logInformation.RefurbishErrorText = ex.Message;
                }
            }
            finally
            {
                // Write Refurbish log always.
                // Use cached information in RefurbishLogInformation structure for writing refurbish logs.
                TryWriteRefurbishLog();
                // Raised last, after the log attempt. On success the error is null. The error is
                // stored in refurbishException, and the cancelled flag is always false.
                OnRefurbishCompleted(new AsyncCompletedEventArgs(refurbishException, false, userStateObject));
            }
        }

        /// <summary>
        /// Builds the list of (file path, partition or subtype) pairs for the "CareFlash" group of
        /// the VPL and checks each file's CRC against the value the VPL records. It reports
        /// progress as it goes and throws on the first mismatch.
        /// </summary>
        private List<Tuple<string, string>> CheckDataPackage()
        {
            Tracer<RefurbishDialogModel>.WriteInformation("Checking Data Package started.");

            var vplParser = Nokia.Draco.VariantPackage.VplParser.ParseVpl(dataPackage.VplPath);
            var flashFilesCollection = vplParser.FlashFiles("CareFlash");

            // Create list of files to flash
            var filesCollection = flashFilesCollection.Select(file => 
                new Tuple<string, string>(vplParser.FilePath(file.Name),
                    gammaFlashingPolicy.UsePartitionNames ? file.Partition : file.FileSubType)).ToList();
            // Progress restarts at 0 for the verification phase.
            RefurbishProgressChangedEventArgs progressArgs =
                new RefurbishProgressChangedEventArgs(0, "Verifying data package in progress...", userStateObject);

            OnRefurbishProgressChanged(progressArgs);

            int checkedFilesCount = 0;

            foreach (var flashFile in filesCollection)
            {
                checkedFilesCount++;

                // Each listed path is combined with the full path of the VPL.
                string fileWithPath = Path.Combine(Path.GetFullPath(dataPackage.VplPath), flashFile.Item1);

                // use full path to the file since the file name is not enough. We need to be able to use also variant
                // package folder structure.
                string crc = vplParser.Files.FirstOrDefault(f => f.Name == Path.GetFileName(flashFile.Item1)).Crc;
                // The expected CRC is found by matching the bare file name against the parser's
                // file list. The actual comparison is done by the download component's checker.
                bool result = dataPackageDownload.DataPackageChecker.IsFileCrcEqual(fileWithPath, crc);

                if (result == false)
                {
                    // Stops at the first bad file. Refurbish then reports this message as the
                    // run's error.
                    throw new InvalidOperationException("The file '" + fileWithPath + "' from the data package is corrupted.");
                }

                // Integer percentage of files checked. With 3 files it reports 33, 66 and 100.
                // With no files the loop body never runs, so the count is never used as a divisor.
                progressArgs = new RefurbishProgressChangedEventArgs(100 * checkedFilesCount / filesCollection.Count(),
                    "Verifying data package in progress...", userStateObject);
                OnRefurbishProgressChanged(progressArgs);
            }

            // Sent even when the list is empty, so verification always ends at 100.
            progressArgs = new RefurbishProgressChangedEventArgs(100, "Verifying data package in progress...", userStateObject);
            OnRefurbishProgressChanged(progressArgs);

            return filesCollection;
        }

        /// <summary>
        /// Puts the device into fastboot mode, creates the flash object and waits for the device to
        /// appear. It returns the flash object only when the scan succeeds.
        /// </summary>
        private Nokia.Gamma.Flash.Flash ChangDeviceMode()
        {
            // Built on the same gamma connectivity used for reading device information.
            var deviceMode = new Nokia.Gamma.Mode.Mode(gamma.GetIsiConnectivity());

            try
            {
                // When "Refurbish" menu in GammaTaskBar component used it is possible that
                // device is already in refurbish state. In that situation next call causes
                // Gamma Mode exception. This situation should be ok we just want to verify
                // that device will be in dfu state before flashing
                deviceMode.SetDeviceState(Nokia.Gamma.Mode.Mode.DeviceState.MtcFastboot);
            }
            catch (Exception ex)
            {
                // exception is not rethrowned
                Tracer<RefurbishDialogModel>.WriteWarning("Gamma Mode has thrown an exception during restarting.\n" + ex);
            }

            // Flash and GammaInfo component initialisation.
            var flashObject = gammaComponentsFactory.CreateGammaFlash();

            // The executable is resolved from the application base directory, not from the data
            // package.
            Tracer<RefurbishDialogModel>.WriteInformation("Initialize flash object via path '{0}'.", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));
            flashObject.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));

            //In the next line device connectivity is checked.
            if (!flashObject.ScanFastbootDevice(40 * 1000, null))
            {
                // The scan waits for the timeout argument 40 * 1000 = 40000, in the units
                // ScanFastbootDevice takes. A false result aborts the run with this exception.
                throw new System.TimeoutException("Flash device did not appear in required time.");
            }

            return flashObject;
        }

        /// <summary> 
        /// Try to write refurbish log file according to user settings
        /// This method just use logInformation class that should be filled as early as posible (when GAMMA device connected)
        /// It makes sense to write Refurbish logs also if ther is some refurbish step that fails. E.g. software update fail.
        /// Then operator has atleast some idea what went wrong.
        /// </summary>
        private void TryWriteRefurbishLog()
        {
            // Writes the record to the diagnostic log folder and, for the AttXml format, also to a
            // second folder. Only RefurbishLoggerException is caught here, and it becomes a
            // warning event. Other exception types are not caught here.
            try
            {
                if (logInformation != null)
                {
                    IPreferencesAccessor preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
                    // Uses the flag read at construction. The format is read from preferences on
                    // each call.
                    if (enableRefurbishLog)
                    {
                        string refurbishLogFormat = preferencesAccessor.Read<string>("RefurbishLogFormat");
                        EnumLogFileFormat enumLogFileFormat = ParseFileFormat(refurbishLogFormat);

                        // The logger keeps the directory and format from this call until the next
                        // SetDiagnosticLogDirectory. It must be set before every WriteLog.
                        refurbishLoggerWrapper.SetDiagnosticLogDirectory(refurbishLogdirectory,
                        enumLogFileFormat);
                        refurbishLoggerWrapper.WriteLog(logInformation);

                        // If refurbish log format is ATT then we write another but same log to different directory.
                        if (string.Equals(refurbishLogFormat, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                        {
                            // The second folder gets the same placeholder expansion as the
                            // diagnostic folder.
                            string attRefurbishLogDirectory = preferencesAccessor.Read<string>("AttRefurbishLogPath");
                            attRefurbishLogDirectory = attRefurbishLogDirectory.Replace(
                                "$(CommonApplicationData)",
                                Environment.GetFolderPath(
                                    Environment.SpecialFolder.CommonApplicationData));

                            // If log paths are exactly the same, then don't do double logging
                            var logForAtt = !string.Equals(refurbishLogdirectory.TrimEnd('\\'),
                                           attRefurbishLogDirectory.TrimEnd('\\'),
                                           StringComparison.InvariantCultureIgnoreCase);

                            // The comparison trims trailing backslashes and ignores case. For
                            // example, "C:\Logs\" and "c:\logs" count as the same folder, so the
                            // record is written only once.
                            if (logForAtt)
                            {
                                refurbishLoggerWrapper.SetDiagnosticLogDirectory(
                                    attRefurbishLogDirectory,
                                    enumLogFileFormat);
                                refurbishLoggerWrapper.WriteLog(logInformation);
                            }
                        }
                    }
                }
            }
            catch (RefurbishLoggerException ex)
            {
                // Lets the dialog show the logging failure, while RefurbishCompleted still reports
                // only the refurbish outcome.
                OnWarningAvailable(new RefurbishWarningEventArgs(ex));
                // Only refurbish logging failed but it does not havy effect to other action. Continue refurbish
            }
        }

        private void HandleDataPackageDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(e);
            // Each download step is reported twice: once as a download event and once as a
            // refurbish progress event with the current user state.
            OnRefurbishProgressChanged(new RefurbishProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, userStateObject));
        }

        private void HandleDataPackageDownloadDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Unsubscribes before raising completion, so a new DownloadDataPackageAsync started
            // from a completion handler begins with a single set of handlers.
            dataPackageDownload.ProgressChanged -= HandleDataPackageDownloadProgressChanged;
            dataPackageDownload.DownloadVariantPackageCompleted -= HandleDataPackageDownloadDownloadVariantPackageCompleted;

            OnDownloadDataPackageCompleted(e);
        }

        private void OnDownloadProgressChanged(ProgressChangedEventArgs progressChangedEventArgs)
        {
            // The delegate is copied to a local before the null check, so an unsubscription
            // between the check and the call cannot cause a null invocation. The other On methods
            // follow the same pattern.
            EventHandler<ProgressChangedEventArgs> handler = DownloadProgressChanged;
            if (handler != null) { handler(this, progressChangedEventArgs); }
        }

        private void OnDownloadDataPackageCompleted(DownloadVariantPackageCompletedEventArgs e)
        {
            EventHandler<DownloadVariantPackageCompletedEventArgs> handler = DownloadDataPackageCompleted;
            if (handler != null) { handler(this, e); }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            EventHandler<RefurbishWarningEventArgs> handler = RefurbishLoggerWarningAvailable;
            if (handler != null) { handler(this, refurbishWarningEventArgs); }
        }

        private void OnRefurbishProgressChanged(RefurbishProgressChangedEventArgs e)
        {
            EventHandler<RefurbishProgressChangedEventArgs> handler = RefurbishProgressChanged;
            if (handler != null) { handler(this, e); }
        }

        private void OnRefurbishCompleted(AsyncCompletedEventArgs e)
        {
            EventHandler<AsyncCompletedEventArgs> handler = RefurbishCompleted;
            if (handler != null) { handler(this, e); }
        }

        private void OnRefurbishActionRequest(RefurbishActionRequestEventArgs e)
        {
            EventHandler<RefurbishActionRequestEventArgs> handler = RefurbishActionRequested;
            // Handlers run synchronously, and Refurbish reads ContinueAction from the same args
            // object after this returns.
            if (handler != null) handler(this, e);
        }
    }
}
