/*
 * Drives a device product code change from download to reflash. Start subscribes to the data
 * package downloader and begins an asynchronous variant package download. When the download
 * completes, HandleDownloadVariantPackageCompleted fills in a local VPL path if needed and queues
 * Flash on a worker through ISystem. Flash records device details for the refurbish log, writes
 * the new product code over the ISI connection, and moves the phone to flash mode through the AT
 * connection and a COM port scan. It then formats, programs, formats again and restarts the phone,
 * using files chosen from the package configuration. Progress, reconnect requests, logger warnings
 * and completion are raised as events, often on that worker thread.
 */
namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.Preferences;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.DataPackages;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.EventArgs;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Properties;
    using Nokia.CareSuite.PlugIns.SirrahProductCodeChange.SirrahFactory;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Packages.VariantPackage.DataPackage20;
    using Nokia.Sirrah.Flash;
    using Nokia.Sirrah.Info;
    using Nokia.Sirrah.Mode;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using System.Xml;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.CareSuite.PlugIns.Policy;

    /// <summary>
    /// Model for product code change process.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.SirrahProductCodeChange.Properties.Resources", "SirrahProductCodeChangePreferences")]
    public class ProductCodeChangeDialogModel : IProductCodeChangeDialogModel
    {
        /// <summary>
        /// Read once in the constructor; gates both refurbish log writing in TryWriteRefurbishLog
        /// and the flash object's DLL logging in ChangeDeviceMode.
        /// </summary>
        private bool enableRefurbishLog;
        /// <summary>
        /// Set at the start of each Flash run, marked failed there on error and consumed by
        /// TryWriteRefurbishLog; while it is null no refurbish log is written.
        /// </summary>
        private RefurbishLogInformation logInformation;
        /// <summary>
        /// DiagnosticLogPath with its placeholder expanded; used both as the refurbish log folder
        /// and as the folder for the flash DLL log file.
        /// </summary>
        private string refurbishLogdirectory;
        private IPreferences preferences;


        /// <summary>
        /// Initializes a new instance of the <see cref="ProductCodeChangeDialogModel"/> class.
        /// </summary>
        /// <param name="sirrahAt">The sirrah AT.</param>
        /// <param name="sirrahIsi">The sirrah ISI.</param>
        /// <param name="dataPackageInfo">The data package info.</param>
        /// <param name="dataPackageDownload">The data package download.</param>
        [CLSCompliant(false)]
        public ProductCodeChangeDialogModel(ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, DataPackageInfo dataPackageInfo,
            IDataPackageDownload dataPackageDownload, IPreferences preferences, IFiReReporting fiReReporting,
            ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper)
            : this(sirrahAt, sirrahIsi, dataPackageInfo, dataPackageDownload, new SystemHelper(), new SirrahComponentsFactory(), preferences, fiReReporting, softwareUpdatePolicy, refurbishLoggerWrapper)
        {
        }

        /// <summary>
        /// Used for unit tests
        /// </summary>
        internal ProductCodeChangeDialogModel(ISirrahAt sirrahAt, ISirrahIsi sirrahIsi, DataPackageInfo dataPackageInfo,
            IDataPackageDownload dataPackageDownload, ISystem systemHelper, ISirrahComponentsFactory sirrahComponentsFactory, IPreferences preferences
            , IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper)
        {
            this.SirrahAt = sirrahAt;
            this.SirrahIsi = sirrahIsi;

            this.SystemHelper = systemHelper;
            this.SirrahComponentsFactory = sirrahComponentsFactory;
            this.DataPackageInfo = dataPackageInfo;
            this.DataPackageDownload = dataPackageDownload;
            this.preferences = preferences;

            this.FiReReporting = fiReReporting;
            this.RefurbishLoggerWrapper = refurbishLoggerWrapper;


            // Preferences are read here only once, so later changes to EnableRefurbishLog or
            // DiagnosticLogPath are not seen by an existing instance.
            IPreferencesAccessor readOnlyAppPreferenceAccessor = this.preferences.GetApplicationPreferenceAccessor();


            this.enableRefurbishLog = readOnlyAppPreferenceAccessor.Read<bool>("EnableRefurbishLog");
            string logPath = readOnlyAppPreferenceAccessor.Read<string>("DiagnosticLogPath");
            // String.Replace is ordinal and case-sensitive, so "$(CommonApplicationData)\Logs"
            // becomes the machine's common application data folder followed by "\Logs", while a
            // differently cased placeholder is left untouched.
            this.refurbishLogdirectory = logPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        public event EventHandler<ProductCodeChangeProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        public event EventHandler<ProductCodeChangeCompletedEventArgs> ProductCodeChangeCompleted;

        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;


        [CLSCompliant(false)]
        public ISirrahIsi SirrahIsi { get; private set; }

        [CLSCompliant(false)]
        public ISirrahAt SirrahAt { get; private set; }

        public IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; private set; }

        public IFiReReporting FiReReporting { get; private set; }

        private DataPackageInfo DataPackageInfo { get; set; }

        private ISystem SystemHelper { get; set; }

        private IDataPackageDownload DataPackageDownload { get; set; }

        private ISirrahComponentsFactory SirrahComponentsFactory { get; set; }



        public void Start()
        {
            try
            {
                // Both handlers are attached before the asynchronous call so that a completion or
                // progress event raised quickly is not missed.
                this.DataPackageDownload.DownloadVariantPackageCompleted += this.HandleDownloadVariantPackageCompleted;
                this.DataPackageDownload.ProgressChanged += this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageAsync(this.DataPackageInfo);

            }
            catch (Exception ex)
            {
                // If starting the download throws, the handlers are removed so that a later Start
                // does not double-subscribe, and the failure goes to ProductCodeChangeCompleted
                // instead of to the caller.
                this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;
                this.OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = ex });
            }
        }

        public void CancelProductCodeChange(bool continueDownload)
        {
            // The flag is passed straight to the downloader; when the download then completes as
            // cancelled, HandleDownloadVariantPackageCompleted reports an abort error.
            this.DataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Runs one device read and returns its value; any exception is traced as a warning and
        /// null is returned, so one failing read does not stop the others.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method.Invoke();
            }
            catch (Exception ex)
            {
                Tracer<ProductCodeChangeDialogModel>.WriteWarning(ex);
            }

            return null;
        }

        private void HandleDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            // Download progress is forwarded unchanged in percentage and message, tagged as Normal
            // progress.
            var progressChangedEventArgs = new ProductCodeChangeProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);
            this.OnProgressChanged(progressChangedEventArgs);
        }

        private void UpdateVplInDataPackage(string vplPath)
        {
            // DataPackageInfo is replaced by a new instance rather than changed; every field is
            // copied except VplPath, which takes the given path.
            this.DataPackageInfo = new DataPackageInfo(this.DataPackageInfo.ProductType,
                                                       this.DataPackageInfo.ProductCode,
                                                       this.DataPackageInfo.SoftwareVersion,
                                                       this.DataPackageInfo.VariantVersion,
                                                       this.DataPackageInfo.VariantDescription,
                                                       vplPath, this.DataPackageInfo.OnlineAvailability);
        }

        /// <summary>
        /// Returns the available data packages of the current product type found in the paths given.
        /// </summary>
        /// <param name="paths">Path.</param>
        /// <returns> Available data packages </returns>
        private IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths)
        {

            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }

            // Searches only the given local folders, filtered by the current product type.
            var localPackageAccessor = new LocalDataPackageAccessor(new Nokia.CareSuite.PlugIns.DataPackageAccess.LocalDataPackageAccess());
            return localPackageAccessor.GetDataPackages(this.DataPackageInfo.ProductType, paths);
        }

        private string GetDownloadPath()
        {
            var prefsAccessor = this.preferences.GetApplicationPreferenceAccessor();
            string downloadPath = prefsAccessor.Read<string>("DataPackagesDownloadPath");
            // Same placeholder expansion as in the constructor, but the preference is read again
            // on each call.
            return downloadPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        private string GetVplPathFromDownloadPath(DataPackageInfo selectedDataPackage)
        {
            //the search on the vpl path is done locally .
            var pathList = new List<string>();
            pathList.Add(this.GetDownloadPath());
            var results = this.GetDataPackages(pathList).ToList();
            // A local package matches only if product code, product type, software version,
            // variant description and variant version all equal the selected one; the first match
            // wins when several copies exist.
            var selectedPackage = results.Where(d => d.ProductCode == selectedDataPackage.ProductCode && d.ProductType == selectedDataPackage.ProductType
                && d.SoftwareVersion == selectedDataPackage.SoftwareVersion && d.VariantDescription == selectedDataPackage.VariantDescription
                && d.VariantVersion == selectedDataPackage.VariantVersion).FirstOrDefault();

            // An empty result tells the caller to leave VplPath unchanged.
            string vplPath = selectedPackage != null ? selectedPackage.VplPath : string.Empty;

            return vplPath;
        }

        private void Flash()
        {
            Exception error = null;
            // Cleared first so that a failure before collection cannot write a previous run's
            // details to the log.
            this.logInformation = null;

            try
            {
                ISirrahFlash sirrahFlash = null;

                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change started.");
                // Device details are read before anything is written to the phone, while it is
                // still in normal mode.
                this.logInformation = this.CollectRefurbishLogInformation();

                List<string> filesForDownload;
                // The package is parsed before the mode change, so a corrupted package fails
                // before the device is touched.
                string configFilepath = this.GetItemsForDownload(out filesForDownload);

                this.OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(1, "Changing device mode.", ProgressType.Normal));
                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Booting to flash mode.");

                // Prefixes the flash tool status with a fixed line; for example 40 percent with
                // status "Erasing" is reported as 40 with the message "Flashing phone." and
                // "Erasing" on the next line.
                EventHandler<SirrahFlashProgressEventArgs> progressChanged =
                    delegate(object o, SirrahFlashProgressEventArgs args)
                    {
                        string progressMessage = string.Format("Flashing phone.") + Environment.NewLine + 
                            args.StatusText;
                        this.OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(args.ProgressPercentage, progressMessage, ProgressType.Normal));
                    };

                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Writing a new product code: {0}", this.DataPackageInfo.ProductCode);
                // The product code is written over the ISI connection before the phone is rebooted
                // into flash mode.
                ISirrahInfoIsi isiInfo = this.SirrahComponentsFactory.CreateSirrahInfo(this.SirrahIsi.GetIsiConnectivity());
                isiInfo.Initialize();

                isiInfo.WriteProductCode(this.DataPackageInfo.ProductCode);

                // Returns an initialized flash object or throws; on a throw the inner try is never
                // entered.
                sirrahFlash = this.ChangeDeviceMode();

                try
                {
                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Set Config File: {0}", configFilepath);
                    sirrahFlash.SetConfigFile(configFilepath, false);

                    sirrahFlash.Progress += progressChanged;

                    sirrahFlash.SetConfigFile(configFilepath, false);

                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Select Files For Download.");
                    sirrahFlash.SelectFilesForDownload(filesForDownload);

                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Set device mode to flash");
                    // From here on the sequence is full format, program, full format again, then
                    // restart to normal mode; any exception skips the remaining steps, so the
                    // restart is not issued after a failure.
                    sirrahFlash.SetDeviceMode(SirrahFlashDeviceMode.DeviceModeFlash);

                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Format() call before flashing");
                    sirrahFlash.Format(SirrahFlashFormat.Full, SirrahFlashFormatMode.AutoSwitch);
                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Program() call");
                    sirrahFlash.Program();
                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Format() call after flashing");
                    sirrahFlash.Format(SirrahFlashFormat.Full, SirrahFlashFormatMode.AutoSwitch);
                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("RestartDevice() call");
                    sirrahFlash.RestartDevice(SirrahFlashRestartToMode.Normal);
                }
                finally
                {
                    // Runs on success and failure, so no further flash progress reaches this model
                    // and the flash object is uninitialized in both cases.
                    if (sirrahFlash != null)
                    {
                        sirrahFlash.Progress -= progressChanged;
                        sirrahFlash.UnInitialize();
                    }
                }
            }
            catch (Exception ex)
            {
                error = ex;
                Tracer<ProductCodeChangeDialogModel>.WriteError(ex);
                // The log record is marked failed with the exception message, which
                // TryWriteRefurbishLog then writes.
                if (this.logInformation != null)
                {
                    this.logInformation.RefurbishSucceed = false;
                    this.logInformation.RefurbishErrorText = ex.Message;
                }
            }
            finally
            {
                // The log attempt and the completion event happen on both paths; error stays null
                // when every step succeeded.
                this.TryWriteRefurbishLog();
                this.OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = error });
            }
        }

        /// <summary>
        /// Get the config file filepath located in the data package and the items needs to download according to that config file.
        /// </summary>
        /// <param name="filesForDownload">based on the config file, this list will be filled with file path which needs to download based on config file.</param>
        /// <returns>config file path</returns>
        /// <exception cref="Exception">If package corrupted or config file is empty</exception>
        private string GetItemsForDownload(out List<string> filesForDownload)
        {
            // The VPL must list both a ProductConfiguration entry and an MT6250Configuration
            // entry, otherwise the package is treated as corrupted.
            VariantPackage package = new VariantPackage();
            package.LoadPackage(this.DataPackageInfo.VplPath);

            //extract product config file path from the package
            var productConfigurationNode = package.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='ProductConfiguration']/Name");

            //extract config file path from the package
            var configNode = package.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='MT6250Configuration']/Name");
            if (productConfigurationNode == null || configNode == null)
            {
                throw new Exception("Data package is corrupted");
            }

            string productConfigurationFilePath = productConfigurationNode.InnerText;
            string configFilepath = configNode.InnerText;

            // File names in the package are relative to the package file's folder; a package at
            // C:\pkgs\a.vpl listing cfg.xml gives C:\pkgs\cfg.xml.
            configFilepath = Path.Combine(Directory.GetParent(package.PackageFileName).FullName, configFilepath);

            //extract USeCases
            string productConfigFilepath = Path.Combine(Directory.GetParent(package.PackageFileName).FullName, productConfigurationFilePath);


            //load product config file
            XmlDocument productXmlDoc = new XmlDocument();
            productXmlDoc.Load(productConfigFilepath);

            // Only file subtypes listed under the CustomerCareRefurbish use case of the product
            // configuration are considered.
            XmlNodeList fileSubTypeList = productXmlDoc.SelectNodes("/ProductConfiguration/UseCases/UseCase[Name='CustomerCareRefurbish']/FileList/FileSubType");

            if (fileSubTypeList == null)
            {
                throw new Exception("Data package is corrupted");
            }

            //create list of files to be downloaded with pre defined count
            filesForDownload = new List<string>(fileSubTypeList.Count);

            // An empty use case list is rejected, so flashing never starts without chosen file
            // subtypes.
            if (fileSubTypeList.Count == 0)
            {
                throw new Exception("List of the files to download is empty.\nData package is corrupted");
            }


            // Prepare list of files.
            // Files will be added to this list if and only if they are both in fileSubTypeList as well as in fileList.
            string fileForDownload;

            // Each subtype is looked up in the package's file list and skipped silently if absent;
            // with subtypes A, B and C and only A and C in the package, two names are returned.
            foreach (XmlNode fileSubType in fileSubTypeList)
            {
                //fileSubType.InnerText can be ID_Bootloader, ID_IOTypes, FileSystem_ADB, FileSystem_zImage etc.,
                fileForDownload = string.Format(@"/VariantPackingList/Variant/FileList/File[FileSubType='{0}']/Name", fileSubType.InnerText);
                var fileNode = package.SelectNode(fileForDownload);
                if (fileNode == null)
                {
                    continue;
                }

                Tracer<ProductCodeChangeDialogModel>.WriteInformation(@"File to download to phone: {0}", fileNode.InnerText);
                // Names are added as written in the package, not joined with the package folder as
                // the configuration file path is.
                filesForDownload.Add(fileNode.InnerText);
            }

            return configFilepath;
        }

        private void TryWriteRefurbishLog()
        {
            // Only RefurbishLoggerException is caught and turned into a warning event; any other
            // exception propagates out of Flash's finally block.
            try
            {
                if (this.logInformation == null)
                {
                    return;
                }

                var readOnlyAppPreferenceAccessor = this.preferences.GetApplicationPreferenceAccessor();

                if (this.enableRefurbishLog)
                {
                    // An unrecognized or missing format value falls back to Default in
                    // ParseFileFormat.
                    var refurbishLogFormatNoMadatory = readOnlyAppPreferenceAccessor.Read<string>("RefurbishLogFormat");
                    EnumLogFileFormat logFileFormat = this.ParseFileFormat(refurbishLogFormatNoMadatory);

                    // Directory and format are set on the wrapper before each WriteLog call, so
                    // every write goes to the directory just set.
                    this.RefurbishLoggerWrapper.SetDiagnosticLogDirectory(this.refurbishLogdirectory, logFileFormat);
                    this.RefurbishLoggerWrapper.WriteLog(this.logInformation);



                    if (string.Equals(refurbishLogFormatNoMadatory, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        string attrefurbishLogdirectory = readOnlyAppPreferenceAccessor.Read<string>("AttRefurbishLogPath");
                        attrefurbishLogdirectory = attrefurbishLogdirectory.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));

                        // Trailing backslashes are trimmed and the comparison ignores case, so
                        // "C:\Logs\" and "c:\logs" count as the same folder and the log is written
                        // once.
                        string normalLog = this.refurbishLogdirectory.TrimEnd(new char[] { '\\' });
                        bool areSameDir = string.Equals(normalLog,
                        attrefurbishLogdirectory.TrimEnd(new char[] { '\\' }),
                        StringComparison.InvariantCultureIgnoreCase);

                        //log also to the AT&T log directory if both paths are different.
                        if (!areSameDir)
                        {
                            // Written a second time, with the same format, to the
                            // AttRefurbishLogPath folder.
                            this.RefurbishLoggerWrapper.SetDiagnosticLogDirectory(attrefurbishLogdirectory, logFileFormat);
                            this.RefurbishLoggerWrapper.WriteLog(this.logInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException ex)
            {
                this.OnWarningAvailable(new RefurbishWarningEventArgs(ex));
            }
        }

        private EnumLogFileFormat ParseFileFormat(string format)
        {
            // Matching is exact and case-sensitive; null or any other value gives Default.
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

        private RefurbishLogInformation CollectRefurbishLogInformation()
        {
            RefurbishLogInformation information = new RefurbishLogInformation();

            try
            {
                // A separate ISI info object is created here; Flash creates another one for
                // writing the product code.
                var isiInfo = this.SirrahComponentsFactory.CreateSirrahInfo(this.SirrahIsi.GetIsiConnectivity());
                isiInfo.Initialize();

                information.FirmwareVersion = this.DataPackageInfo.SoftwareVersion;
                // The record starts as a success; Flash sets it to failed if a later step throws.
                information.RefurbishSucceed = true;
                information.RefurbishErrorText = null;
                // Each read goes through TryReadValue, so a failing read leaves that field null
                // instead of aborting collection.
                information.Imei = TryReadValue(() => isiInfo.ReadImei());
                information.ModelName = string.Empty;
                information.Psn = TryReadValue(() => isiInfo.ReadPsn());
                information.TypeDesignator = TryReadValue(() => isiInfo.ReadTypeDesignator());

                // A null or empty IMEI is replaced with "Unknown" so the log always has some IMEI
                // text.
                if (string.IsNullOrEmpty(information.Imei))
                {
                    information.Imei = "Unknown";
                }
            }
            catch (Exception ex)
            {
                // If creating or initializing the info object fails, a partial record is still
                // returned with "Unknown" as IMEI and the text "null" as PSN, so logging can go
                // ahead.
                Tracer<ProductCodeChangeDialogModel>.WriteError(ex);
                information.FirmwareVersion = this.DataPackageInfo.SoftwareVersion;
                information.Imei = "Unknown";
                information.Psn = "null";
            }

            return information;
        }

        private ISirrahFlash ChangeDeviceMode()
        {
            // Each pass asks for flash mode over AT and waits for a new COM port; it leaves by
            // returning a flash object, rethrowing an initialization error, or breaking when the
            // user declines to reconnect.
            while (true)
            {
                var sirrahMode = SirrahMode.CreateInstance(this.SirrahAt.GetAtConnectivity());
                sirrahMode.Initialize();

                try
                {
                    // A failed mode change is only traced, because the COM port scan below decides
                    // whether the switch worked.
                    sirrahMode.ModeChange(ProductMode.Flash);
                }
                catch (Exception ex)
                {
                    Tracer<ProductCodeChangeDialogModel>.WriteWarning("Sirrah Mode has thrown an exception during restarting.\n" + ex);
                }

                var scaner = new ComPortScanner();
                // Waits up to 20 seconds; -1 means no new port appeared in that time.
                int port = scaner.GetTheLastestComPort(TimeSpan.FromSeconds(20));

                // Connect Sirrah flash object
                if (port != -1)
                {
                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Create Sirrah flash object on com port " + port);
                    var sirrahFlash = this.SirrahComponentsFactory.CreateSirrahFlash(port);

                    try
                    {
                        sirrahFlash.BromDllLoggingPath = this.refurbishLogdirectory;
                        // The log file name carries the local time down to a tenth of a second, so
                        // each attempt writes its own file.
                        sirrahFlash.BromDllLoggingFileName = "SirrahFlashBromDllLog_" + System.DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss-f") + ".log";
                        sirrahFlash.BromDllLoggingEnabled = this.enableRefurbishLog;

                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("Initialize sirrah flash");
                        sirrahFlash.Initialize(true, this.DataPackageInfo.ProductType);
                    }
                    catch (Exception ex)
                    {
                        Tracer<ProductCodeChangeDialogModel>.WriteError(ex, "Initialize sirrah error");
                        // Uninitialized here because the caller never receives the object when
                        // initialization fails.
                        sirrahFlash.UnInitialize();
                        throw;
                    }

                    return sirrahFlash;
                }
                else
                {
                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("A new com port was not detected! Starting recovery loop");

                    var userActionRequestEventArgs = new UserActionRequestEventArgs(ProductCodeChangeActionRequest.ReconnectTheDevice) { ActionText = Resources.ReconnectTheDeviceMessage };
                    this.OnUserActionRequest(userActionRequestEventArgs);

                    // A subscriber sets ContinueAction to ask for another attempt; declining ends
                    // the loop and leads to the exception below, which Flash reports as a
                    // completion error.
                    if (!userActionRequestEventArgs.ContinueAction)
                    {
                        break;
                    }
                }
            }

            throw new InvalidOperationException("Language Package Change aborted.");
        }


        /// <summary>
        /// Download completed.
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments object</param>
        private void HandleDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Handlers are detached first so that later events from the shared downloader do not
            // reach this run.
            this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
            this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;

            // Reported as 100 percent Completed progress before the package check and flashing
            // begin.
            var progressChangedEventArgs = new ProductCodeChangeProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Completed);
            this.OnProgressChanged(progressChangedEventArgs);

            if (!e.Cancelled)
            {
                // An empty VplPath means the package location is looked up in the local download
                // folder; if nothing matches, VplPath stays empty and Flash proceeds with it.
                if (this.DataPackageInfo.VplPath == string.Empty)
                {
                    string vplPath = this.GetVplPathFromDownloadPath(this.DataPackageInfo);
                    if (vplPath != string.Empty)
                    {
                        this.UpdateVplInDataPackage(vplPath);
                    }
                }

                // Flashing is queued on a worker through ISystem so this handler returns at once;
                // events raised by Flash then come from that worker.
                this.SystemHelper.QueueUserWorkItem(
                    state =>
                    {
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change started.");
                        try
                        {
                            this.Flash();
                        }
                        catch (Exception ex)
                        {
                            // Catches what Flash lets escape, mostly from TryWriteRefurbishLog or
                            // event subscribers in its finally block, and reports it through the
                            // completion event.
                            Tracer<ProductCodeChangeDialogModel>.WriteError(ex, "Product Code Change failed.");
                            this.OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs() { Error = ex });
                            return;
                        }

                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change completed.");
                    });
            }
            else
            {
                // A cancelled download is reported as a completion error, not as silent success.
                this.OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = new InvalidOperationException("Operation aborted by the user.") });
            }
        }

        #region Event-handling methods

        private void OnProgressChanged(ProductCodeChangeProgressChangedEventArgs progressChangedEventArgs)
        {
            // The handler is copied to a local first so that an unsubscribe between the null check
            // and the call cannot lead to invoking null; the other raise methods below follow the
            // same pattern.
            EventHandler<ProductCodeChangeProgressChangedEventArgs> progressChanged = this.ProgressChanged;

            if (progressChanged != null)
            {
                progressChanged(this, progressChangedEventArgs);
            }
        }

        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            EventHandler<UserActionRequestEventArgs> userActionRequested = this.UserActionRequested;

            if (userActionRequested != null)
            {
                userActionRequested(this, userActionRequestEventArgs);
            }
        }

        private void OnProductCodeChangeCompleted(ProductCodeChangeCompletedEventArgs productCodeChangeCompletedEventArgs)
        {
            EventHandler<ProductCodeChangeCompletedEventArgs> productCodeChangeCompleted = this.ProductCodeChangeCompleted;

            if (productCodeChangeCompleted != null)
            {
                productCodeChangeCompleted(this, productCodeChangeCompletedEventArgs);
            }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            EventHandler<RefurbishWarningEventArgs> refurbishLoggerWarningAvailable = this.RefurbishLoggerWarningAvailable;

            if (refurbishLoggerWarningAvailable != null)
            {
                refurbishLoggerWarningAvailable(this, refurbishWarningEventArgs);
            }
        }
        #endregion
    }
}
