/*
 * Drives one device recovery in two phases: it downloads a variant package, then flashes the
 * device from it. Start subscribes to the downloader's progress and completion events. The
 * completion handler removes both subscriptions. Unless the download was cancelled, it fills in a
 * missing packing-list path by searching the download folder, then queues Flash through the system
 * helper. Flash reads the configuration and file list from the package and asks the user through
 * UserActionRequested to reconnect until a COM port appears. It then formats, programs, formats
 * again and restarts the device. Progress reaches listeners through ProgressChanged, and the
 * outcome, with its error if any, through RecoveryCompleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.DataPackageAccess;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.SirrahRecovery.DataPackages;
using Nokia.CareSuite.PlugIns.SirrahRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.SirrahRecovery.SirrahFactory;
using Nokia.Packages.VariantPackage.DataPackage20;
using Nokia.Sirrah.Flash;
using Nokia.Sirrah.Flash.Brom;
using VariantPackage = Nokia.Packages.VariantPackage.DataPackage20.VariantPackage;
namespace Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog
{
    [DefaultPreferences("Nokia.CareSuite.PlugIns.SirrahRecovery.Properties.Resources", "SirrahRecoveryPreferences")]
    public class RecoveryDialogModel : IRecoveryDialogModel
    {
        /// <summary>
        /// Whether the flash library writes its own log file; read once in the constructor and
        /// applied in ChangeDeviceMode.
        /// </summary>
        private bool enableRefurbishLog;
        /// <summary>
        /// Folder for that log: the DiagnosticLogPath preference with the $(CommonApplicationData)
        /// token expanded.
        /// </summary>
        private string refurbishLogdirectory;

        #region event handlers

        /// <summary>
        /// Raised for download progress and for each flash step; a ProgressType of Completed marks
        /// the end of the download phase and of the flash phase.
        /// </summary>
        public event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;
        /// <summary>
        /// Raised before each COM port scan; a handler that leaves ContinueAction false makes
        /// ChangeDeviceMode abort with InvalidOperationException.
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;
        /// <summary>
        /// Raised at the end with Error null on success, or holding the start failure, the cancel,
        /// the download error or the flash exception.
        /// </summary>
        public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        #endregion

        #region constructors

        /// <summary>
        /// Public entry point; it uses the real system helper and component factory.
        /// </summary>
        public RecoveryDialogModel(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences)
            : this(dataPackageInfo, dataPackageDownload, new SystemHelper(), new SirrahComponentsFactory(), preferences)
        {
        }

        /// <summary>
        /// Lets the helper and factory be replaced. Both log settings are read here once, so
        /// preference changes made after construction do not reach this instance.
        /// </summary>
        internal RecoveryDialogModel(DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload,
                                     ISystem systemHelper, ISirrahComponentsFactory sirrahComponentsFactory,
                                     IPreferences preferences)
        {
            DataPackageInfo = dataPackageInfo;
            DataPackageDownload = dataPackageDownload;
            SystemHelper = systemHelper;
            SirrahComponentsFactory = sirrahComponentsFactory;
            Preferences = preferences;

            var preferencesAccessor = preferences.GetApplicationPreferenceAccessor();
            enableRefurbishLog = preferencesAccessor.Read<bool>("EnableRefurbishLog");

            string logPath = preferencesAccessor.Read<string>("DiagnosticLogPath");
            // A value such as "$(CommonApplicationData)\Logs" becomes the machine's common
            // application data folder followed by \Logs; a value without the token is kept as
            // written.
            refurbishLogdirectory = logPath.Replace("$(CommonApplicationData)", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
        }

        #endregion

        #region properties

        /// <summary>
        /// Replaced by UpdateVplInDataPackage after the download, so Flash and GetItemsForDownload
        /// read the packing-list path that was found.
        /// </summary>
        private DataPackageInfo DataPackageInfo { get; set; }
        private ISystem SystemHelper { get; set; }
        private IDataPackageDownload DataPackageDownload { get; set; }
        private ISirrahComponentsFactory SirrahComponentsFactory { get; set; }
        private IPreferences Preferences { get; set; }

        #endregion

        #region methods

        /// <summary>
        /// Subscribes before starting the asynchronous download so the completion cannot be missed.
        /// If starting throws, both handlers are removed and the error goes out through
        /// RecoveryCompleted instead of being thrown.
        /// </summary>
        public void Start()
        {
            try
            {
                DataPackageDownload.DownloadVariantPackageCompleted += HandleDownloadVariantPackageCompleted;
                DataPackageDownload.ProgressChanged += HandleDownloadProgressChanged;
                DataPackageDownload.DownloadVariantPackageAsync(DataPackageInfo);
            }
            catch (Exception ex)
            {
                DataPackageDownload.ProgressChanged -= HandleDownloadProgressChanged;
                DataPackageDownload.DownloadVariantPackageCompleted -= HandleDownloadVariantPackageCompleted;
                OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = ex });
            }
        }

        /// <summary>
        /// Flash reads no cancel state, so this call reaches only the downloader; continueDownload
        /// is passed to it unchanged.
        /// </summary>
        public void CancelRecovery(bool continueDownload)
        {
            DataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Relays download progress as Normal-type recovery progress, with the percentage and
        /// message unchanged.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            var recoveryProgressChangedEventArgs = new RecoveryProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);
            OnProgressChanged(recoveryProgressChangedEventArgs);
        }

        /// <summary>
        /// DataPackageInfo is replaced with a copy that differs only in VplPath.
        /// </summary>
        private void UpdateVplInDataPackage(string vplPath)
        {
            DataPackageInfo = new DataPackageInfo(DataPackageInfo.ProductType, DataPackageInfo.ProductCode, DataPackageInfo.SoftwareVersion,
                DataPackageInfo.VariantVersion, DataPackageInfo.VariantDescription, vplPath, DataPackageInfo.OnlineAvailability);
        }

        /// <summary>
        /// Scans the given folders for packages of the current product type only.
        /// </summary>
        private IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }

            var dataPackageAccessor = new LocalDataPackageAccessor(new LocalDataPackageAccess());
            return dataPackageAccessor.GetDataPackages(DataPackageInfo.ProductType, paths);
        }

        /// <summary>
        /// Applies the same token expansion as the log folder in the constructor.
        /// </summary>
        private string GetDownloadPath()
        {
            var preferencesAccessor = Preferences.GetApplicationPreferenceAccessor();
            string downloadPath = preferencesAccessor.Read<string>("DataPackagesDownloadPath");
            return downloadPath.Replace("$(CommonApplicationData)", System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Looks for the downloaded package in the download folder by matching product code,
        /// product type, software version, variant description and variant version. Returns the
        /// first match's VplPath, or an empty string when nothing matches, in which case the caller
        /// leaves DataPackageInfo unchanged.
        /// </summary>
        private string GetVplPathFromDownloadPath(DataPackageInfo selectedDataPackage)
        {
            var searchPaths = new List<string>();
            searchPaths.Add(GetDownloadPath());

            var dataPackagesInDirectory = GetDataPackages(searchPaths).ToList();

            var dataPackageFound = dataPackagesInDirectory.Where(d =>
                d.ProductCode == selectedDataPackage.ProductCode &&
                d.ProductType == selectedDataPackage.ProductType &&
                d.SoftwareVersion == selectedDataPackage.SoftwareVersion &&
                d.VariantDescription == selectedDataPackage.VariantDescription &&
                d.VariantVersion == selectedDataPackage.VariantVersion).FirstOrDefault();

            return dataPackageFound != null ? dataPackageFound.VplPath : String.Empty;
        }
        /// <summary>
        /// Runs on the work item queued after the download. It reports 0%, resolves the
        /// configuration and file list, reports 1%, and waits for a reconnected device. It then
        /// sets the configuration, files and flash mode, formats, programs, formats again and
        /// restarts. The progress handler is removed and the flash component uninitialized even on
        /// failure. Any exception is logged and rethrown to the caller, which reports it.
        /// </summary>
        private void Flash()
        {
            ISirrahFlash sirrahFlash = null;
            try
            {
                Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");

                OnProgressChanged(new RecoveryProgressChangedEventArgs(0, "Waiting for the device...", ProgressType.Normal));
                // The package is parsed before the device is requested, so a broken package fails
                // without any user interaction.
                var configTxtPath = GetItemsForDownload(out var fileList);

                OnProgressChanged(new RecoveryProgressChangedEventArgs(1, "Booting to flash mode.", ProgressType.Normal));


                // Each flash progress report puts the package's file name on the first line and
                // the library's status text on the next.
                EventHandler<SirrahFlashProgressEventArgs> firmwareFlashingProgressChangedHandler =
                    (o, args) => OnProgressChanged(new RecoveryProgressChangedEventArgs(
                                                   args.ProgressPercentage,
                                                   string.Format("Flashing '{0}'.",
                                                   Path.GetFileName(DataPackageInfo.VplPath)) +
                                                   System.Environment.NewLine +
                                                   args.StatusText,
                                                   ProgressType.Normal));

                // Blocks until the user reconnects the device and a COM port is found; throws if
                // the user cancels.
                sirrahFlash = ChangeDeviceMode();
                try
                {
                    sirrahFlash.SetConfigFile(configTxtPath, false);

                    sirrahFlash.Progress += firmwareFlashingProgressChangedHandler;
                    sirrahFlash.SetConfigFile(configTxtPath, bootEC: false);
                    sirrahFlash.SelectFilesForDownload(fileList);
                    sirrahFlash.SetDeviceMode(SirrahFlashDeviceMode.DeviceModeFlash);
                    Tracer<RecoveryDialogModel>.WriteInformation("Format() call before flashing");
                    sirrahFlash.Format(SirrahFlashFormat.Full, SirrahFlashFormatMode.Full);
                    Tracer<RecoveryDialogModel>.WriteInformation("Program() call");
                    sirrahFlash.Program();
                    Tracer<RecoveryDialogModel>.WriteInformation("Format() call after flashing");
                    sirrahFlash.Format(SirrahFlashFormat.Full, SirrahFlashFormatMode.Full);
                    Tracer<RecoveryDialogModel>.WriteInformation("RestartDevice() call");
                    sirrahFlash.RestartDevice(SirrahFlashRestartToMode.Normal);

                    // The Completed type makes the presenter disable the Cancel button.
                    OnProgressChanged(new RecoveryProgressChangedEventArgs(100, "Completed.", ProgressType.Completed));
                }
                finally
                {
                    if (sirrahFlash != null)
                    {
                        sirrahFlash.Progress -= firmwareFlashingProgressChangedHandler;
                        sirrahFlash.UnInitialize();
                    }
                }
            }
            catch (Exception ex)
            {
                Tracer<RecoveryDialogModel>.WriteError(ex);
                throw;
            }
        }

        /// <summary>
        /// Each pass of the loop asks the user to reconnect, then waits up to 15 seconds for the
        /// newest COM port; -1 means none appeared and the user is asked again. The flash component
        /// is then created on that port, given the log settings, and initialized for the package's
        /// product type. If initialization throws, the component is uninitialized before the
        /// exception is rethrown.
        /// </summary>
        private ISirrahFlash ChangeDeviceMode()
        {
            UserActionRequestEventArgs deviceModeChangedArgs;
            int comPort;
            do
            {
                // A new args object is built on each pass so an earlier answer never carries over.
                deviceModeChangedArgs = new UserActionRequestEventArgs(RecoveryActionRequest.ReconnectTheDevice) { ActionText = Properties.Resources.ReconnectTheDeviceMessage };
                OnUserActionRequest(deviceModeChangedArgs);

                if (!deviceModeChangedArgs.ContinueAction)
                {
                    throw new InvalidOperationException("Recovery aborted.");
                }

                var comPortScanner = SirrahComponentsFactory.CreateComPortScanner();
                comPort = comPortScanner.GetTheLastestComPort(TimeSpan.FromSeconds(15.0));
            }
            while (comPort == -1);

            var sirrahFlash = SirrahComponentsFactory.CreateSirrahFlash(comPort);
            try
            {
                sirrahFlash.BromDllLoggingPath = refurbishLogdirectory;
                // The timestamp, down to tenths of a second, keeps successive runs from writing to
                // the same file.
                sirrahFlash.BromDllLoggingFileName = "SirrahFlashBromDllLog_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-f") + ".log";
                sirrahFlash.BromDllLoggingEnabled = enableRefurbishLog;
                Tracer<RecoveryDialogModel>.WriteInformation("Initialize sirrah flash");
                sirrahFlash.Initialize(hostSwitchingAllowed: true, productType: DataPackageInfo.ProductType);
            }
            catch (Exception ex)
            {
                Tracer<RecoveryDialogModel>.WriteError(ex, "Initialize sirrah error");
                sirrahFlash.UnInitialize();
                throw;
            }
            return sirrahFlash;
        }

        /// <summary>
        /// Loads the packing list at VplPath and reads from it the names of the product
        /// configuration file and the flash configuration file. The output list receives the
        /// packing-list file name for each FileSubType under the CustomerCareRefurbish use case of
        /// the product configuration. Returns the flash configuration path. Throws if either name
        /// is missing or the use case lists no subtypes.
        /// </summary>
        private string GetItemsForDownload(out List<string> filesForDownload)
        {
            var variantPackage = new VariantPackage();
            variantPackage.LoadPackage(DataPackageInfo.VplPath);

            const string comPC =
            "/VariantPackingList/Variant/FileList/File[FileSubType='ProductConfiguration']/Name";
            const string com6250C =
            "/VariantPackingList/Variant/FileList/File[FileSubType='MT6250Configuration']/Name";

            var systemProductConfigName = variantPackage.SelectNode(comPC)?.InnerText;
            var sirrahMT6250Config = variantPackage.SelectNode(com6250C)?.InnerText;

            if ((systemProductConfigName == null) || (sirrahMT6250Config == null))
            {
                throw new Exception("Data package is corrupted");
            }

            // Names in the packing list are relative to the packing list's own folder.
            sirrahMT6250Config = Path.Combine(Directory.GetParent(variantPackage.PackageFileName).FullName, sirrahMT6250Config);
            string productConfigPath = Path.Combine(Directory.GetParent(variantPackage.PackageFileName).FullName, systemProductConfigName);

            var xmlDocument = new System.Xml.XmlDocument();
            // With a null resolver, external DTDs and entities referenced by the product
            // configuration are not fetched.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(productConfigPath);
            var usecases = xmlDocument.SelectNodes("/ProductConfiguration/UseCases/UseCase[Name='CustomerCareRefurbish']/FileList/FileSubType");

            if (usecases == null)
            {
                throw new Exception("Data package is corrupted");
            }

            if (usecases.Count == 0)
            {
                throw new Exception("List of the files to download is empty." +
                    "\nData package is corrupted");
            }

            filesForDownload = new List<string>(usecases.Count);
            foreach (System.Xml.XmlNode node in usecases)
            {
                const string fileSubTypeXPathTemplate = "/VariantPackingList/Variant/FileList/File[FileSubType='{0}']/Name";
                var path = string.Format(fileSubTypeXPathTemplate, node.InnerText);
                // Each subtype is looked up in the packing list, and the result's order follows
                // the use-case list; a subtype that the packing list lacks is skipped.
                var fileNode = variantPackage.SelectNode(path);
                if (fileNode != null)
                {
                    // Names are added as written in the packing list, not combined with its folder
                    // as the two configuration paths are.
                    filesForDownload.Add(fileNode.InnerText);
                }
            }

            Tracer<RecoveryDialogModel>.WriteInformation(productConfigPath);
            return sirrahMT6250Config; //pathToConfigTxt
        }

        /// <summary>
        /// Unsubscribes first so a later Start does not double the handlers. The download phase is
        /// reported as Completed at 100% even when it was cancelled. A cancelled download ends with
        /// an InvalidOperationException. Otherwise Flash runs on the system helper's queue so this
        /// handler returns at once, and its outcome goes to RecoveryCompleted.
        /// </summary>
        private void HandleDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            DataPackageDownload.ProgressChanged -= HandleDownloadProgressChanged;
            DataPackageDownload.DownloadVariantPackageCompleted -= HandleDownloadVariantPackageCompleted;
            var recoveryProgressChangedEventArgs = new RecoveryProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Completed);
            OnProgressChanged(recoveryProgressChangedEventArgs);

            if (!e.Cancelled)
            {
                // An empty VplPath means the info named no local package, so the download folder
                // is searched for one.
                if (DataPackageInfo.VplPath == string.Empty)
                {
                    var vplPath = GetVplPathFromDownloadPath(DataPackageInfo);
                    if (vplPath != string.Empty)
                        UpdateVplInDataPackage(vplPath);
                }

                SystemHelper.QueueUserWorkItem(state =>
                {
                    Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");
                    try
                    {
                        Flash();
                    }
                    catch (Exception exception)
                    {
                        Tracer<RecoveryDialogModel>.WriteError(exception, "Recovery failed.");
                        // A download that failed is the cause when flashing fails after it.
                        OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = e.Error ?? exception });
                        return;
                    }
                    Tracer<RecoveryDialogModel>.WriteInformation("Recovery completed.");
                    OnRecoveryCompleted(new RecoveryCompletedEventArgs());
                });
            }
            else
            {
                OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = new InvalidOperationException("Operation aborted by the user.") });
            }
        }

        #endregion

        private void OnProgressChanged(RecoveryProgressChangedEventArgs progressChangedEventArgs)
        {
            // The delegate is copied before the null check so an unsubscribe on another thread
            // between the check and the call cannot leave a null delegate to invoke.
            var handler = ProgressChanged;
            if (handler != null)
                handler(this, progressChangedEventArgs);
        }

        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            // Handlers run synchronously, so ChangeDeviceMode reads ContinueAction only after
            // every handler has answered.
            var handler = UserActionRequested;
            if (handler != null)
                handler(this, userActionRequestEventArgs);
        }

        private void OnRecoveryCompleted(RecoveryCompletedEventArgs recoveryCompletedEventArgs)
        {
            var handler = RecoveryCompleted;
            if (handler != null)
                handler(this, recoveryCompletedEventArgs);
        }
    }
}
