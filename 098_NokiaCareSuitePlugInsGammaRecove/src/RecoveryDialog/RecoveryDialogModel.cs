/*
 * Runs a device recovery: it downloads a variant package, verifies its files and flashes them to a
 * device, reporting progress, user prompts and the outcome through three events. Start subscribes
 * to the downloader and begins an asynchronous download. The completion handler unsubscribes,
 * looks up the VPL path in the download folder when it is empty, and queues Flash on a worker
 * thread. Flash can ask the user to confirm hardware IDs from the package's restriction list. It
 * then checks each flash file's CRC, waits for a device to appear in a fastboot scan, and programs
 * and restarts it. Failures raised in Start or Flash end in a RecoveryCompleted event carrying the
 * error rather than an exception.
 */
namespace Nokia.CareSuite.PlugIns.GammaRecovery.RecoveryDialog
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ComponentModel;
    using CareSuite.DataPackages;
    using CareSuite.Diagnostics;
    using CareSuite.PlugIns.DataPackageDownload;
    using CareSuite.Preferences;
    using DataPackages;
    using EventArgs;
    using GammaFactory;
    using Nokia.Draco.VariantPackage;
    using Gamma.Flash;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;

    /// <summary>
    /// Gamma Recovery Dialog Model
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.GammaRecovery.Properties.Resources", "GammaRecoveryPreferences")]
    public class RecoveryDialogModel : IRecoveryDialogModel
    {
        #region Fields
        
        /// <summary>
        /// Two switches come from this policy. CheckHardwareIds turns on the hardware ID prompt in
        /// Flash. UsePartitionNames picks both the second item of each flash file tuple and which
        /// setter on the flash object is called.
        /// </summary>
        private readonly GammaFlashingPolicy gammaFlashingPolicy;

        /// <summary>
        /// Set once from the application preferences at construction.
        /// </summary>
        private bool enableRefurbishLog;
        /// <summary>
        /// Holds the DiagnosticLogPath preference with the $(CommonApplicationData) token expanded.
        /// </summary>
        private string refurbishLogdirectory;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogModel"/> class.
        /// </summary>
        /// <param name="dataPackageInfo">Information about the data package to be used to recover the assigned product.</param>
        public RecoveryDialogModel(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences, GammaFlashingPolicy gammaFlashingPolicy)
            : this(dataPackageInfo, dataPackageDownload, new SystemHelper(), new GammaComponentsFactory(), preferences, gammaFlashingPolicy)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogModel"/> class.
        /// </summary>
        /// <param name="dataPackageInfo">Information about the data package to be used to recover the assigned product.</param> 
        /// <param name="systemHelper">Instance of helper to abstract System class.</param>
        internal RecoveryDialogModel(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, ISystem systemHelper, IGammaComponentsFactory gammaComponentsFactory, IPreferences preferences, GammaFlashingPolicy gammaFlashingPolicy)
        {
            this.gammaFlashingPolicy = gammaFlashingPolicy;

            this.DataPackageInfo = dataPackageInfo;
            this.DataPackageDownload = dataPackageDownload;
            this.SystemHelper = systemHelper;
            this.GammaComponentsFactory = gammaComponentsFactory;
            this.Preferences = preferences;

            // Both keys are read immediately, so the preferences must already hold them when the
            // model is built.
            var preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            this.enableRefurbishLog = preferencesAccessor.Read<bool>("EnableRefurbishLog");
           
            string path = preferencesAccessor.Read<string>("DiagnosticLogPath");
            // A value such as "$(CommonApplicationData)\Logs" becomes the machine's common
            // application data folder followed by "\Logs". Text without the token is kept as it
            // is.
            this.refurbishLogdirectory =
                path.Replace(
                    "$(CommonApplicationData)",
                    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when progress of the recovery has changed.
        /// </summary>
        public event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Occurs when a user needs to interact with the flashing process.
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Occurs when the recovery has been completed.
        /// </summary>
        public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets a value indicating the data package for flashing.
        /// </summary>
        private DataPackageInfo DataPackageInfo { get; set; }

        /// <summary>
        /// Gets or sets the instance that provides functionalities that abstracts the system helper.
        /// </summary>
        private ISystem SystemHelper { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="IDataPackageDownload"/> instance used to download the <see cref="DataPackageInfo"/>.
        /// </summary>
        private IDataPackageDownload DataPackageDownload { get; set; }

        /// <summary>
        /// Gets or sets an instance of <see cref="IGammaComponentsFactory"/>.
        /// </summary>
        private IGammaComponentsFactory GammaComponentsFactory { get; set; }

        /// <summary>
        /// Gets or sets the Preferences
        /// </summary>
        private IPreferences Preferences { get; set; }

        #endregion

        #region Interface Methods

        /// <summary>
        /// Starts the recovery.
        /// </summary>
        public void Start()
        {
            try
            {
                // Both handlers are attached before the download starts, so a completion raised
                // during the call itself is still received.
                this.DataPackageDownload.DownloadVariantPackageCompleted += this.HandleDownloadVariantPackageCompleted;
                this.DataPackageDownload.ProgressChanged += this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageAsync(this.DataPackageInfo);
            }
            catch (Exception exception)
            {
                // Detaching here keeps a later call to Start from subscribing twice. The failure
                // is reported through RecoveryCompleted instead of being thrown to the caller.
                this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;
                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = exception });
            }
        }

        /// <summary>
        /// Cancels the recovery.
        /// </summary>
        public void CancelRecovery(bool continueDownload)
        {
            // The continueDownload flag is passed through unchanged. A cancelled download comes
            // back through HandleDownloadVariantPackageCompleted with Cancelled set, and that
            // handler reports the abort.
            this.DataPackageDownload.CancelAsync(continueDownload);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Download progress is forwarded as Normal recovery progress, keeping its percentage and
        /// message.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            var eventArgs = new RecoveryProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);
            this.OnProgressChanged(eventArgs);
        }
        #endregion

        /// <summary>
        /// DTDs are ignored and no resolver is set, so DTD and external entity references in
        /// package files are neither fetched nor expanded.
        /// </summary>
        private static XDocument LoadDocument(string path)
        {
            var readerSettings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            using (var reader = XmlReader.Create(path, readerSettings))
            {
                return XDocument.Load(reader);
            }
        }

        /// <summary>
        /// Builds a new DataPackageInfo that copies every field from the current one except
        /// VplPath. Later reads in Flash and CheckDataPackage therefore see the new path.
        /// </summary>
        private void UpdateVplInDataPackage(string vplPath)
        {

            this.DataPackageInfo = new DataPackageInfo(this.DataPackageInfo.ProductType,
                                                        this.DataPackageInfo.ProductCode,
                                                        this.DataPackageInfo.SoftwareVersion,
                                                        this.DataPackageInfo.VariantVersion,
                                                        this.DataPackageInfo.VariantDescription,
                                                        vplPath,
                                                        this.DataPackageInfo.OnlineAvailability);          
        }

        /// <summary>
        /// Scans the given folders for local packages of the current product type. A null list
        /// throws ArgumentNullException before any scan.
        /// </summary>
        private IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }

            var localDataPackageAccessor = new LocalDataPackageAccessor(new Nokia.CareSuite.PlugIns.DataPackageAccess.LocalDataPackageAccess());

            return localDataPackageAccessor.GetDataPackages(this.DataPackageInfo.ProductType, paths);
        }

        /// <summary>
        /// Reads the preference on every call and expands the token the same way the constructor
        /// does.
        /// </summary>
        private string GetDownloadPath()
        {
            var preferencesAccessor = this.Preferences.GetApplicationPreferenceAccessor();
            string path = preferencesAccessor.Read<string>("DataPackagesDownloadPath");
            return path.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// A package matches only when product code, product type, software version, variant
        /// description and variant version are all equal. With several matches the first one wins,
        /// and with none the result is an empty string.
        /// </summary>
        private string GetVplPathFromDownloadPath(DataPackageInfo selectedDataPackage)
        {
            var downloadLocation = new List<string>();
            downloadLocation.Add(this.GetDownloadPath());

            var availableDataPackages = this.GetDataPackages(downloadLocation).ToList();
            var dataPackage = availableDataPackages.Where(d => d.ProductCode == selectedDataPackage.ProductCode
                                         && d.ProductType == selectedDataPackage.ProductType
                                         && d.SoftwareVersion == selectedDataPackage.SoftwareVersion
                                         && d.VariantDescription == selectedDataPackage.VariantDescription
                                         && d.VariantVersion == selectedDataPackage.VariantVersion).FirstOrDefault();

            return dataPackage != null ? dataPackage.VplPath : string.Empty;
        }

        /// <summary>
        /// Runs on the worker thread in a fixed order: optional hardware ID check, CRC
        /// verification, device detection, setting the files, Program, then Restart. Any exception
        /// is traced and rethrown to the queued callback, which reports it.
        /// </summary>
        private void Flash()
        {
            try
            {
                var vplFile = this.DataPackageInfo.VplPath;

                // Check hardware IDs.
                if (gammaFlashingPolicy.CheckHardwareIds)
                {
                    // First throws if the VPL has no FileList. The restriction list is the first
                    // File whose first FileSubType is "RestrictionList".
                    var doc = LoadDocument(vplFile);
                    var restrictListFile = doc.Descendants("FileList").First().Elements("File").FirstOrDefault(f => f.Elements("FileSubType").Any() && f.Elements("FileSubType").First().Value == "RestrictionList");

                    if (restrictListFile != null)
                    {
                        var restrictListFileName = restrictListFile.Elements("Name").First().Value;
                        // The restriction list's name is resolved relative to the folder that
                        // holds the VPL.
                        var restrictListFilePath = Path.Combine(Path.GetDirectoryName(vplFile), restrictListFileName);
                        doc = LoadDocument(restrictListFilePath);
                        // The allowed IDs are joined with spaces into the prompt, so the IDs "A"
                        // and "B" are shown as "A B".
                        var allowedHwids = doc.Descendants("AllowedHwIds").First().Elements("Hwid").Select(e => e.Value).ToList();
                        var argsHwids = new UserActionRequestEventArgs(RecoveryActionRequest.CheckHardwareId) { ActionText = string.Format(Properties.Resources.CheckHardwareIdMessage, string.Join(" ", allowedHwids)) };
                        this.OnUserActionRequest(argsHwids);
                        // Flashing stops here when ContinueAction is false after the event has
                        // been raised.
                        if (!argsHwids.ContinueAction)
                        {
                            throw new InvalidOperationException(string.Format("Incorrect variant package for hardware version, according to user feedback."));
                        }
                    }
                    else
                    {
                        // With no restriction list the user is still asked, with a message saying
                        // the IDs cannot be checked.
                        var argsNohwids = new UserActionRequestEventArgs(RecoveryActionRequest.CheckHardwareId) { ActionText = string.Format(Properties.Resources.UnableToCheckHardwareIdsMessage) };
                        this.OnUserActionRequest(argsNohwids);
                        if (!argsNohwids.ContinueAction)
                        {
                            throw new InvalidOperationException(string.Format("Incorrect variant package for hardware version, according to user feedback."));
                        }
                    }
                }

                Flash flashInstance = null;
                Tracer<RecoveryDialogModel>.WriteInformation("Recovery started. Vpl file: {0}.", this.DataPackageInfo.VplPath);

                // The CRC check runs before the device is touched, so a corrupt package fails
                // without any device mode change.
                var flashFileDefinitions = this.CheckDataPackage();

                // Progress restarts at 0 after verification has already reported 100 as Completed.
                this.OnProgressChanged(new RecoveryProgressChangedEventArgs(0, "Preparing...", ProgressType.Normal));

                flashInstance = this.ChangeDeviceMode();

                // The lambda is kept in a variable so the same delegate can be removed in the
                // finally block.
                EventHandler<FlashProgressEventArgs> progressChanged = (object sender, FlashProgressEventArgs args) =>
                {
                    this.OnProgressChanged(new RecoveryProgressChangedEventArgs(args.ProgressPercentage, args.StatusText, ProgressType.Normal));
                };

                try
                {
                    flashInstance.Progress += progressChanged;

                    // This must agree with CheckDataPackage, which used the same flag to fill the
                    // tuples with partition names or file subtypes.
                    if (gammaFlashingPolicy.UsePartitionNames)
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("SetFlashFilesWithPartitions({0}) call", flashFileDefinitions.Count);
                        flashInstance.SetFlashFilesWithPartitions(flashFileDefinitions);
                    }
                    else
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("SetFlashFiles({0}) call", flashFileDefinitions.Count);
                        flashInstance.SetFlashFiles(flashFileDefinitions);
                    }

                    Tracer<RecoveryDialogModel>.WriteInformation("Program() call");
                    flashInstance.Program();
                    Tracer<RecoveryDialogModel>.WriteInformation("Restart() call");
                    flashInstance.Restart();

                    // Completion is reported only after Restart returns.
                    this.OnProgressChanged(new RecoveryProgressChangedEventArgs(100, "Completed.", ProgressType.Completed));
                }
                finally
                {
                    // The handler is detached even when programming throws, so the flash object
                    // stops reporting into this model.
                    if (flashInstance != null)
                    {
                        flashInstance.Progress -= progressChanged;
                        flashInstance = null;
                    }
                }
            }
            catch (Exception exception)
            {
                Tracer<RecoveryDialogModel>.WriteError(exception);
                throw;
            }
        }

        /// <summary>
        /// Builds (file path, partition or subtype) tuples for the VPL's "CareFlash" files and
        /// checks each file's CRC against the value recorded in the VPL. The first mismatch throws.
        /// Progress is reported after each file.
        /// </summary>
        private List<Tuple<string, string>> CheckDataPackage()
        {
            var vplParser = VplParser.ParseVpl(this.DataPackageInfo.VplPath);

            var flashFiles = vplParser.FlashFiles("CareFlash");
            var flashFileDefinitions = flashFiles.Select(@file => new Tuple<string, string>(vplParser.FilePath(@file.Name), gammaFlashingPolicy.UsePartitionNames ? @file.Partition : @file.FileSubType)).ToList();

            var args = new RecoveryProgressChangedEventArgs(0, "Verifying data package in progress...", ProgressType.Normal);
            this.OnProgressChanged(args);

            var index = 0;
            foreach (var flashFile in flashFileDefinitions)
            {
                index++;
                var filePath = Path.Combine(Path.GetFullPath(this.DataPackageInfo.VplPath), flashFile.Item1);
                // The expected CRC is found by file name alone, ignoring any directory part.
                var fileCrc = vplParser.Files.FirstOrDefault(f => f.Name == Path.GetFileName(flashFile.Item1)).Crc;
                var isEqual = this.DataPackageDownload.DataPackageChecker.IsFileCrcEqual(filePath, fileCrc);
                if (!isEqual)
                {
                    throw new InvalidOperationException("The file '" + filePath + "' from the data package is corrupted.");
                }
                // Integer division sets the steps: with 3 files the reports are 33, 66 and 100.
                args = new RecoveryProgressChangedEventArgs((100 * index) / flashFileDefinitions.Count, "Verifying data package in progress...", ProgressType.Normal);
                this.OnProgressChanged(args);
            }

            // With an empty file list the loop never runs, nothing is divided by zero, and this
            // final Completed report is the only one after the start.
            args = new RecoveryProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Completed);
            this.OnProgressChanged(args);

            return flashFileDefinitions;
        }

        /// <summary>
        /// Creates the flash object, initializes it with fastboot.exe from the application base
        /// directory, then polls until a device is found.
        /// </summary>
        private Flash ChangeDeviceMode()
        {
            var flashInstance = this.GammaComponentsFactory.CreateGammaFlash();

            Tracer<RecoveryDialogModel>.WriteInformation("Initialize flash object via path '{0}'.", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));
            flashInstance.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));

            // Each failed scan, called with 5000 as its argument, prompts the user to reconnect.
            // The loop continues until a device is found or the user declines, which throws
            // "Recovery aborted.".
            while (!flashInstance.ScanFastbootDevice(5000))
            {
                var args = new UserActionRequestEventArgs(RecoveryActionRequest.ReconnectTheDevice) { ActionText = Properties.Resources.ReconnectTheDeviceMessage };
                this.OnUserActionRequest(args);
                if (!args.ContinueAction)
                {
                    throw new InvalidOperationException("Recovery aborted.");
                }
            }

            return flashInstance;
        }

        /// <summary>
        /// Detaching first means each Start causes this handler to run once, even if the downloader
        /// raises its events again later.
        /// </summary>
        private void HandleDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
            this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;

            if (!e.Cancelled)
            {
                // Only an exactly empty path triggers the lookup. If the lookup finds nothing,
                // VplPath stays empty.
                if (this.DataPackageInfo.VplPath == string.Empty)
                {
                    var vplPath = this.GetVplPathFromDownloadPath(this.DataPackageInfo);
                    if (vplPath != string.Empty)
                    {
                        this.UpdateVplInDataPackage(vplPath);
                    }
                }

                // Start the flashing process
                this.SystemHelper.QueueUserWorkItem(
                    state =>
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");

                        // Every outcome of the queued work, success or failure, ends in exactly
                        // one RecoveryCompleted raise.
                        try
                        {
                            this.Flash();
                        }
                        catch (Exception exception)
                        {
                            Tracer<RecoveryDialogModel>.WriteError(exception, "Recovery failed.");
                            // A download that failed is the cause when flashing fails after it.
                            this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = e.Error ?? exception });
                            return;
                        }

                        Tracer<RecoveryDialogModel>.WriteInformation("Recovery completed.");
                        this.OnRecoveryCompleted(new RecoveryCompletedEventArgs());
                    });
            }
            else
            {
                // A cancelled download never starts flashing and is reported as a failed recovery.
                this.OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = new InvalidOperationException("Operation aborted by the user.") });
            }
        }

        /// <summary>
        /// Copying the delegate to a local means an unsubscribe between the check and the call
        /// cannot cause a null call. Handlers run on the calling thread, which for flashing is the
        /// worker thread.
        /// </summary>
        private void OnProgressChanged(RecoveryProgressChangedEventArgs progressChangedEventArgs)
        {
            var handler = this.ProgressChanged;
            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        /// <summary>
        /// Listeners answer through ContinueAction on the same args object, which the callers read
        /// once this returns.
        /// </summary>
        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            var handler = this.UserActionRequested;
            if (handler != null)
            {
                handler(this, userActionRequestEventArgs);
            }
        }

        /// <summary>
        /// Called from Start's catch block, from the download completion handler, or from the
        /// worker thread after flashing.
        /// </summary>
        private void OnRecoveryCompleted(RecoveryCompletedEventArgs recoveryCompletedEventArgs)
        {
            var handler = this.RecoveryCompleted;
            if (handler != null)
            {
                handler(this, recoveryCompletedEventArgs);
            }
        }
    }
}
