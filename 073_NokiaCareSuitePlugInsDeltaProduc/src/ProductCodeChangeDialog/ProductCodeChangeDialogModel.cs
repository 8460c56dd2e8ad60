/*
 * Drives a product code change: it downloads the selected variant package through
 * DataPackageDownload, then, on a work item queued through SystemHelper, writes the new product
 * code to the device, switches the device to flash mode, verifies and flashes the package files,
 * and writes a refurbish log. Start subscribes to the download's progress and completion events.
 * HandleDownloadVariantPackageCompleted unsubscribes, fills in a missing VPL path from the
 * download folder and queues Flash. Flash calls CollectRefurbishLogInformation, CheckDataPackage,
 * the product code write and ChangeDeviceMode in that order, and its finally block calls
 * TryWriteRefurbishLog and raises ProductCodeChangeCompleted. Callers learn of progress,
 * completion and log warnings only through the public events, whose handlers run on whichever
 * thread raises them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.DataPackages;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.DeltaFactory;
using Nokia.CareSuite.PlugIns.DeltaProductCodeChange.EventArgs;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.Delta.Gemini.EmergencyDownload;
using Nokia.Delta.Gemini.Security;
using Nokia.Delta.Mode;
using Nokia.Delta.ProductInformation;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.Draco.VariantPackage;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.DeltaProductCodeChange.ProductCodeChangeDialog
{
    /// <summary>
    /// ProductCodeChange Dialog Model.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.DeltaProductCodeChange.Properties.Resources", "DeltaProductCodeChangePreferences")]
    public class ProductCodeChangeDialogModel : IProductCodeChangeDialogModel
    {
        /// <summary>
        /// Read once in the constructor from the "EnableRefurbishLog" preference;
        /// TryWriteRefurbishLog writes nothing when it is false.
        /// </summary>
        private bool enableRefurbishLog;
        /// <summary>
        /// Log data for the current Flash run; Flash resets it to null at the start so values from
        /// an earlier run are never written again.
        /// </summary>
        private RefurbishLogInformation logInformation;
        /// <summary>
        /// Main refurbish log folder, with the "$(CommonApplicationData)" token already replaced by
        /// the machine-wide application data folder.
        /// </summary>
        private string refurbishLogdirectory;
        /// <summary>
        /// Kept so that GetDownloadPath and TryWriteRefurbishLog can read preferences later, after
        /// construction.
        /// </summary>
        private IPreferences preferences;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCodeChangeDialogModel" /> class.
        /// </summary>
        /// <param name="deltaIsi">An delta Isi component (dependency).</param>
        /// <param name="deltaFlash">An delta Flash component (dependency.)</param>
        /// <param name="dataPackageInfo">The data package from which data will be taken. </param>
        /// <param name="dataPackageDownload">The data package download.</param>
        /// <param name="preferences">An preferences component. (dependency)</param>
        /// <param name="fiReReporting">The fi rea reporting provider.</param>
        /// <param name="softwareUpdatePolicy">An Software Update Policy component. (dependency)</param>
        /// <param name="refurbishLoggerWrapper">Refurbish Logger Wrapper</param>
        [CLSCompliant(false)]
        public ProductCodeChangeDialogModel(IDeltaIsi deltaIsi, IDeltaFlash deltaFlash, DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper)
            : this(deltaIsi, deltaFlash, dataPackageInfo, dataPackageDownload, new SystemHelper(), new DeltaComponentsFactory(), preferences, fiReReporting, softwareUpdatePolicy, refurbishLoggerWrapper)
        {
        }
        
        /// <summary>
        /// Holds all collaborators and reads the refurbish log settings once, so later preference
        /// changes do not affect this instance. The public constructor forwards here with a new
        /// SystemHelper and DeltaComponentsFactory.
        /// </summary>
        internal ProductCodeChangeDialogModel(IDeltaIsi deltaIsi, IDeltaFlash deltaFlash, DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, ISystem systemHelper, IDeltaComponentsFactory deltaComponentsFactory, IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper)
        {
            DeltaFlash = deltaFlash;
            DeltaIsi = deltaIsi;
            SystemHelper = systemHelper;
            DeltaComponentsFactory = deltaComponentsFactory;
            DataPackageInfo = dataPackageInfo;
            DataPackageDownload = dataPackageDownload;
            this.preferences = preferences;
            FiReReporting = fiReReporting;
            RefurbishLoggerWrapper = refurbishLoggerWrapper;
            // The same accessor serves both reads below; the log folder value has its
            // "$(CommonApplicationData)" token expanded before it is stored.
            var preferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();
            this.enableRefurbishLog = preferencesAccessor.Read<bool>("EnableRefurbishLog");
            var refurbishLogdirectory = preferencesAccessor.Read<string>("DiagnosticLogPath");
            this.refurbishLogdirectory = refurbishLogdirectory.Replace("$(CommonApplicationData)", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Occurs when [progress changed].
        /// </summary>
        public event EventHandler<ProductCodeChangeProgressChangedEventArgs> ProgressChanged;
        
        /// <summary>
        /// Occurs when [user action is requested].
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Occurs when [product code change is completed].
        /// </summary>
        public event EventHandler<ProductCodeChangeCompletedEventArgs> ProductCodeChangeCompleted;

        /// <summary>
        /// Event is launching when refurbish logger warning is available
        /// </summary>
        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        /// <summary>
        /// Gets the Delta Isi component.
        /// </summary>
        [CLSCompliant(false)]
        public IDeltaIsi DeltaIsi { get;  private set; }

        /// <summary>
        /// Gets the delta flash component.
        /// </summary>
        [CLSCompliant(false)]
        public IDeltaFlash DeltaFlash { get;  private set; }

        /// <summary>
        /// Gets the refurbish logger wrapper.
        /// </summary>
        public IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; private set; }

        /// <summary>
        /// Gets the fi re reporting.
        /// </summary>
        public IFiReReporting FiReReporting { get; private set; }

        /// <summary>
        /// Describes the package to flash. UpdateVplInDataPackage replaces the whole instance
        /// rather than changing it, because only the VPL path differs.
        /// </summary>
        private DataPackageInfo DataPackageInfo { get; set; }

        /// <summary>
        /// Used only to queue Flash off the thread that raised the download completion.
        /// </summary>
        private ISystem SystemHelper { get; set; }
        
        /// <summary>
        /// Supplies the package download, cancellation, and the DataPackageChecker that
        /// CheckDataPackage uses for CRC checks.
        /// </summary>
        private IDataPackageDownload DataPackageDownload { get; set; }
        
        /// <summary>
        /// Creates the device info, security and emergency download components, so the steps in
        /// Flash can be replaced in tests through the internal constructor.
        /// </summary>
        private IDeltaComponentsFactory DeltaComponentsFactory { get; set; }


        /// <summary>
        /// Starts the product code change.
        /// </summary>
        public void Start()
        {
            // Both handlers are attached before the download begins, so an early completion or
            // progress report is not missed.
            try
            {
                DataPackageDownload.DownloadVariantPackageCompleted += HandleDownloadVariantPackageCompleted;
                DataPackageDownload.ProgressChanged += HandleDownloadProgressChanged;
                DataPackageDownload.DownloadVariantPackageAsync(DataPackageInfo);
            }
            catch (Exception exception)
            {
                // If starting the download throws, the handlers are detached so that a later Start
                // does not attach them a second time. The failure is then reported through
                // ProductCodeChangeCompleted instead of being thrown to the caller.
                DataPackageDownload.ProgressChanged -= HandleDownloadProgressChanged;
                DataPackageDownload.DownloadVariantPackageCompleted -= HandleDownloadVariantPackageCompleted;
                OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = exception });
            }
        }
        
        /// <summary>
        /// Cancels the product code change.
        /// </summary>
        /// <param name="continueDownload">if set to <c>true</c> continues the downloading data package.</param>
        public void CancelProductCodeChange(bool continueDownload)
        {
            // The outcome of a cancel arrives later through HandleDownloadVariantPackageCompleted
            // with Cancelled set, which reports "Operation aborted by the user.".
            DataPackageDownload.CancelAsync(continueDownload);
        }

        #region Flash
        
        /// <summary>
        /// Runs one device read and turns any exception into a logged warning and a null result.
        /// This lets one unreadable field leave only that field empty without stopping the rest of
        /// the log collection.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method();
            }
            catch (Exception ex)
            {
                Tracer<ProductCodeChangeDialogModel>.WriteWarning(ex);
                return null;
            }
        }
        
        /// <summary>
        /// Forwards download progress unchanged to ProgressChanged, always as ProgressType.Normal.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            var eventArgs = new ProductCodeChangeProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);
            OnProgressChanged(eventArgs);
        }
        
        /// <summary>
        /// Builds a copy of DataPackageInfo that keeps every other field and takes the new VPL
        /// path.
        /// </summary>
        private void UpdateVplInDataPackage(string vplPath)
        {
            DataPackageInfo = new DataPackageInfo(
                DataPackageInfo.ProductType, 
                DataPackageInfo.ProductCode, 
                DataPackageInfo.SoftwareVersion, 
                DataPackageInfo.VariantVersion, 
                DataPackageInfo.VariantDescription, 
                vplPath, 
                DataPackageInfo.OnlineAvailability);
        }
        
        /// <summary>
        /// Scans the given folders for local packages of the current product type only.
        /// </summary>
        private IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }

            // A new accessor is created on each call, so every call scans the folders again from
            // disk.
            var locaDataPackageAccessor = new LocalDataPackageAccessor(new Nokia.CareSuite.PlugIns.DataPackageAccess.LocalDataPackageAccess());
            return locaDataPackageAccessor.GetDataPackages(DataPackageInfo.ProductType, paths);
        }
        
        /// <summary>
        /// Reads the download folder preference on each call and expands the same
        /// "$(CommonApplicationData)" token as the log folders.
        /// </summary>
        private string GetDownloadPath()
        {
            var preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            var downloadDataPackagesPath = preferencesAccessor.Read<string>("DataPackagesDownloadPath");
            return downloadDataPackagesPath
                .Replace("$(CommonApplicationData)", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
        }
        
        /// <summary>
        /// Finds, in the download folder, the package whose product code, product type, software
        /// version, variant description and variant version all equal those of the selected
        /// package. It returns that package's VPL path, or String.Empty when none matches; the
        /// caller checks for that empty value.
        /// </summary>
        private string GetVplPathFromDownloadPath(DataPackageInfo selectedDataPackage)
        {
            var downloadDataPackagesPaths = new List<string>();
            downloadDataPackagesPaths.Add(GetDownloadPath());
            var downloadDataPackages = GetDataPackages(downloadDataPackagesPaths).ToList();
            var downloadDataPackage = downloadDataPackages
                .Where(d =>
                        d.ProductCode == selectedDataPackage.ProductCode &&
                        d.ProductType == selectedDataPackage.ProductType &&
                        d.SoftwareVersion == selectedDataPackage.SoftwareVersion &&
                        d.VariantDescription == selectedDataPackage.VariantDescription &&
                        d.VariantVersion == selectedDataPackage.VariantVersion)
                .FirstOrDefault();
            return downloadDataPackage != null ? downloadDataPackage.VplPath : String.Empty;
        }

        #endregion

        #region Flash process

        /// <summary>
        /// Does the device work on the queued work item and reports its result only through
        /// ProductCodeChangeCompleted. Exceptions are caught, logged and passed on in the event's
        /// Error instead of being thrown.
        /// </summary>
        private void Flash()
        {
            logInformation = null;
            Exception possibleException = null;
            try
            {
                IEmergencyDownload emergencyDownload = null;
                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change started.");

                // Device details are read first, over a separate ISI connection, while the device
                // is still in normal mode and before the product code is changed.
                logInformation = CollectRefurbishLogInformation();

                // Every emergency download progress report is shown as "Flashing phone." followed
                // by the downloader's status text on a new line.
                var changedEventHandler = new EventHandler<EmergencyDownloadProgressEventArgs>((o, args) =>
                {
                    var updateInfo = string.Format("Flashing phone.") +
                                            Environment.NewLine + args.StatusText;
                    OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(args.ProgressPercentage, updateInfo, ProgressType.Normal));
                });

                // The package files are checked before anything is written to the device, so a
                // corrupt package stops the run while the device is still unchanged.
                var flashFilesList = CheckDataPackage();
                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Flash files list: " + string.Join(Environment.NewLine, flashFilesList));

                OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(1, "Updating device product code.", ProgressType.Normal));
                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Updating device product code.");
                // The product code is written over its own ISI connection, which is closed at the
                // end of the using block before ChangeDeviceMode opens another connection.
                using (var connectivityProvider = DeltaIsi.GetIsiConnectivity())
                {
                    var infoProduct = DeltaComponentsFactory.CreateDeltaInfo(connectivityProvider.Connection);
                    infoProduct.Initialize();
                    infoProduct.WriteProductCode(DataPackageInfo.ProductCode);
                }
                OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(1, "Changing device mode.", ProgressType.Normal));
                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Booting to flash mode.");
                // ChangeDeviceMode blocks until the flash port appears or its timeout passes; the
                // connectivity it returns is disposed when this using block ends.
                using (var flashConnectivityProvider = ChangeDeviceMode())
                {
                    try
                    {
                        // The steps run in a fixed order: initialize on the flash connection,
                        // attach progress, set the file list, switch to Firehose mode, download,
                        // then restart. Completion at 100 percent is reported only after the
                        // restart call returns.
                        emergencyDownload = DeltaComponentsFactory.CreateDeltaFlash();
                        emergencyDownload.Initialize(flashConnectivityProvider.Connection);
                        emergencyDownload.Progress += changedEventHandler;
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("SetFiles({0}) call", flashFilesList.Count);
                        emergencyDownload.SetFiles(flashFilesList);
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("SetToFirehoseMode() call");
                        emergencyDownload.SetToFirehoseMode();
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("Download() call");
                        emergencyDownload.Download();
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("Restart() call");
                        emergencyDownload.Restart(5);
                        OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(100, "Completed.", ProgressType.Completed));
                    }
                    finally
                    {
                        // emergencyDownload stays null when CreateDeltaFlash throws, so nothing is
                        // detached or disposed in that case. Otherwise the progress handler is
                        // removed before the downloader is disposed.
                        if (emergencyDownload != null)
                        {
                            emergencyDownload.Progress -= changedEventHandler;
                            ((IDisposable)emergencyDownload).Dispose();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                possibleException = exception;
                Tracer<ProductCodeChangeDialogModel>.WriteError(exception);

                // A failure after the log data was collected marks the log as failed and stores
                // the exception message as its error text.
                if (logInformation != null)
                {
                    logInformation.RefurbishSucceed = false;
                    logInformation.RefurbishErrorText = exception.Message;
                }
            }
            finally
            {
                // Runs on both success and failure, so a log is attempted for every run that got
                // as far as collecting log data. The completion event carries a null Error on
                // success.
                TryWriteRefurbishLog();

                OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs
                {
                    Error = possibleException
                });
            }
        }

        /// <summary>
        /// Reads the VPL, takes its "CareFlash" files as (file subtype, path) pairs, and checks the
        /// CRC of each file against the value listed in the VPL. It throws
        /// InvalidOperationException at the first mismatch, before any flashing. Progress is
        /// integer percent by file count: with 3 files the steps are 33, 66 and 100, followed by a
        /// final 100.
        /// </summary>
        private List<Tuple<string, string>> CheckDataPackage()
        {
            Tracer<ProductCodeChangeDialogModel>.WriteInformation("Checking Data Package started.");
            var vplParser = VplParser.ParseVpl(DataPackageInfo.VplPath);
            var flashFiles = vplParser.FlashFiles("CareFlash");
            var flashFilesList = flashFiles.Select(file => new Tuple<string, string>(file.FileSubType, vplParser.FilePath(file.Name))).ToList();

            var eventArgs = new ProductCodeChangeProgressChangedEventArgs(0, "Verifying data package in progress...", ProgressType.Normal);
            OnProgressChanged(eventArgs);
            var i = 0;
            foreach (var flashFile in flashFilesList)
            {
                i++;
                // Path.Combine returns the second part unchanged when that part is already an
                // absolute path.
                var path = Path.Combine(Path.GetFullPath(DataPackageInfo.VplPath), flashFile.Item2);
                // The expected CRC comes from the VPL entry with the same file name and the same
                // subtype as the flash file.
                var refCrc = vplParser.Files.FirstOrDefault(f => (f.Name == Path.GetFileName(flashFile.Item2)) && (f.FileSubType == flashFile.Item1)).Crc;
                var isCrcEqual = this.DataPackageDownload.DataPackageChecker.IsFileCrcEqual(path, refCrc);
                if (!isCrcEqual)
                {
                    throw new InvalidOperationException("The file '" + path + "' from the data package is corrupted.");
                }
                eventArgs = new ProductCodeChangeProgressChangedEventArgs(100 * i / flashFilesList.Count, "Verifying data package in progress...", ProgressType.Normal);
                OnProgressChanged(eventArgs);
            }
            eventArgs = new ProductCodeChangeProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Normal);
            OnProgressChanged(eventArgs);
            return flashFilesList;
        }

        /// <summary>
        /// Writes the collected log to the main folder when logging is enabled, and a second copy
        /// for the VALDARIX Xml format. Only RefurbishLoggerException is caught; it becomes a
        /// RefurbishLoggerWarningAvailable event so a log failure does not change the result of the
        /// product code change.
        /// </summary>
        private void TryWriteRefurbishLog()
        {
            try
            {
                if (logInformation == null)
                {
                    return;
                }

                var preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
                if (enableRefurbishLog)
                {
                    var fileFormat = preferencesAccessor.Read<string>("RefurbishLogFormat");
                    var parsedFileFormat = ParseFileFormat(fileFormat);
                    // The folder and format are set on the wrapper right before each WriteLog
                    // call, so each write goes to the folder set just before it.
                    RefurbishLoggerWrapper.SetDiagnosticLogDirectory(refurbishLogdirectory, parsedFileFormat);
                    RefurbishLoggerWrapper.WriteLog(logInformation);

                    // The VALDARIX format also writes a second copy to the AttRefurbishLogPath
                    // folder. The copy is skipped when that folder equals the main log folder,
                    // compared without case and ignoring a trailing backslash, so the same file is
                    // not written twice.
                    if (string.Equals(fileFormat, "VALDARIX Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        var attLogPath = preferencesAccessor.Read<string>("AttRefurbishLogPath");
                        attLogPath = attLogPath.Replace("$(CommonApplicationData)", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
                        // For example, "C:\Logs\" and "c:\logs" count as the same folder, so only
                        // one copy is written.
                        var destPath = refurbishLogdirectory.TrimEnd('\\');
                        var foldersSame = string.Equals(destPath, attLogPath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase);

                        if (!foldersSame)
                        {
                            RefurbishLoggerWrapper.SetDiagnosticLogDirectory(attLogPath, parsedFileFormat);
                            RefurbishLoggerWrapper.WriteLog(logInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException refEx)
            {
                OnWarningAvailable(new RefurbishWarningEventArgs(refEx));
            }
        }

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
                case "VALDARIX Xml":
                    return EnumLogFileFormat.EmmParsableXml;
            }

            // A format that is not listed, or null, falls back to the default format. The match
            // here is case-sensitive, while the VALDARIX check above ignores case.
            return EnumLogFileFormat.Default;
        }

        /// <summary>
        /// Opens its own ISI connection to read the IMEI, PSN and type designator, and fills in the
        /// firmware version from the package. It returns a filled object even when the connection
        /// or initialization fails; the catch then stores "Unknown" for the IMEI and the text
        /// "null" for the PSN.
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation()
        {
            var refurbishLogInformation = new RefurbishLogInformation();

            try
            {
                using (var connectivityProvider = DeltaIsi.GetIsiConnectivity())
                {
                    var infoProduct = DeltaComponentsFactory.CreateDeltaInfo(connectivityProvider.Connection);
                    infoProduct.Initialize();

                    Security deltaSecurity;
                    // The security component is returned through the out parameter; the object
                    // returned by the factory call is what the using block disposes.
                    using (DeltaComponentsFactory.CreateDeltaGeminiSecurity(connectivityProvider.Connection, out deltaSecurity))
                    {
                        deltaSecurity.Initialize();
                        // Takes the first IMEI entry, formats each byte as two hex digits, swaps
                        // the two digits and removes every "A". For example, byte 0x35 gives "53"
                        // and byte 0xA3 gives "3". The pieces are then joined in byte order.
                        refurbishLogInformation.Imei = TryReadValue(() =>
                            deltaSecurity.ReadImei().ToList()[0].Select(e => new string(e.ToString("X2").Reverse().ToArray()).Replace("A", string.Empty)).Aggregate((a, b) => a + b));
                    }

                    // The log starts out as a success; Flash changes it to failed only if a later
                    // step throws.
                    refurbishLogInformation.RefurbishSucceed = true;
                    refurbishLogInformation.RefurbishErrorText = null;
                    refurbishLogInformation.FirmwareVersion = DataPackageInfo.SoftwareVersion;
                    refurbishLogInformation.ModelName = string.Empty;
                    refurbishLogInformation.Psn = TryReadValue(infoProduct.ReadPsn);                    
                    refurbishLogInformation.TypeDesignator = TryReadValue(infoProduct.ReadTypeDesignator);
                }

                // An IMEI that could not be read, where TryReadValue returned null, is recorded as
                // "Unknown". PSN and type designator stay null in that case.
                if (String.IsNullOrEmpty(refurbishLogInformation.Imei))
                {
                    refurbishLogInformation.Imei = "Unknown";
                }
            }
            catch (Exception ex)
            {
                Tracer<ProductCodeChangeDialogModel>.WriteError(ex);
                refurbishLogInformation.FirmwareVersion = DataPackageInfo.SoftwareVersion;
                refurbishLogInformation.Imei = "Unknown";
                refurbishLogInformation.Psn = "null";
            }

            return refurbishLogInformation;
        }
        
        /// <summary>
        /// Asks the device, over ISI, to expose its flash port, then polls DeltaFlash once per
        /// second until it reports ready. The counter starts at 40 and is checked after each
        /// decrement, so the TimeoutException comes after the 41st one-second wait, even if the
        /// port became ready on that last check.
        /// </summary>
        private ConnectivityProvider ChangeDeviceMode()
        {
            using (var connectivityProvider = DeltaIsi.GetIsiConnectivity())
            {
                var deltaMode = Mode.CreateInstance(connectivityProvider.Connection);
                deltaMode.Initialize();
                try
                {
                    // An exception here is logged only as a warning, because the trace text
                    // describes the device as restarting; whether the switch worked is decided by
                    // the readiness poll below.
                    deltaMode.SetDeviceState(Mode.DeviceState.ExposeFlashPort);

                }
                catch (Exception ex)
                {
                    Tracer<ProductCodeChangeDialogModel>.WriteWarning("Delta Mode has thrown an exception during restarting.\n" + ex);
                }
            }
            
            // The caller owns the returned connectivity and must dispose it.
            DeltaFlash.UpdateState();
            var count = 40;
            while (!DeltaFlash.IsReady)
            {
                Thread.Sleep(1000);
                DeltaFlash.UpdateState();
                count--;
                if (count < 0)
                {
                    throw new TimeoutException("Flash port did not appear in given time");
                }
            }

            return DeltaFlash.GetConnectivity();
        }

        /// <summary>
        /// Detaches both download handlers first, so each Start gets exactly one completion. It
        /// then either reports user cancellation or continues with the flash on a queued work item.
        /// </summary>
        private void HandleDownloadVariantPackageCompleted(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.DownloadVariantPackageCompletedEventArgs e)
        {
            DataPackageDownload.ProgressChanged -= HandleDownloadProgressChanged;
            DataPackageDownload.DownloadVariantPackageCompleted -= HandleDownloadVariantPackageCompleted;

            var eventArgs = new ProductCodeChangeProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Completed);
            OnProgressChanged(eventArgs);

            if (!e.Cancelled)
            {
                // A package selected without a VPL path takes its path from a matching package in
                // the download folder. If none matches, the path stays empty and CheckDataPackage
                // is given that empty path.
                if (this.DataPackageInfo.VplPath == String.Empty)
                {
                    string vplPath = GetVplPathFromDownloadPath(this.DataPackageInfo);

                    if (vplPath != String.Empty)
                    {
                        UpdateVplInDataPackage(vplPath);
                    }
                }

                // Flash blocks on device I/O and on polling with Thread.Sleep, so it is queued
                // instead of running on the thread that raised the download completion.
                SystemHelper.QueueUserWorkItem(state =>
                    {
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change started.");
                        try
                        {
                            Flash();
                        }
                        catch (Exception exception)
                        {
                            Tracer<ProductCodeChangeDialogModel>.WriteError(exception, "Product Code Change failed.");
                            OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs
                            {
                                Error = exception
                            });
                            return;
                        }
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change completed.");
                    });
            }
            else
            {
                OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs  { Error = new InvalidOperationException("Operation aborted by the user.") });
            }
        }

        #endregion
        
        private void OnProgressChanged(ProductCodeChangeProgressChangedEventArgs progressChangedEventArgs)
        {
            // The delegate is copied to a local first, so a handler that unsubscribes between the
            // null check and the call cannot cause a null reference. The other raise methods below
            // follow the same pattern.
            EventHandler<ProductCodeChangeProgressChangedEventArgs> handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            EventHandler<UserActionRequestEventArgs> handler = UserActionRequested;
            if (handler != null)
            {
                handler(this, userActionRequestEventArgs);
            }
        }

        private void OnProductCodeChangeCompleted(ProductCodeChangeCompletedEventArgs productCodeChangeCompletedEventArgs)
        {
            // Raised on whichever thread finishes: the caller's thread when Start fails, the
            // download completion thread when the download is cancelled, and the queued work item
            // after Flash.
            EventHandler<ProductCodeChangeCompletedEventArgs> handler = this.ProductCodeChangeCompleted;

            if (handler != null)
            {
                handler(this, productCodeChangeCompletedEventArgs);
            }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            // Raised from TryWriteRefurbishLog, that is, on the work item that runs Flash.
            var handler = RefurbishLoggerWarningAvailable;

            if (handler != null)
            {
                handler(this, refurbishWarningEventArgs);
            }
        }
    }
}
