/*
 * Runs a product code change on a connected device in two phases: downloading a data package, then
 * flashing it. Start hooks the download events and begins the asynchronous download. The
 * completion handler resolves an empty VPL path from the local download folder and queues Flash as
 * a work item through SystemHelper. Flash can check the device hardware id against the package
 * restriction list, verifies the CRCs of the CareFlash files, switches the device state and
 * programs the files through a fastboot-based Flash object. Progress from all three stages goes
 * out through ProgressChanged, and the start-failure, cancellation and flashing paths end in
 * ProductCodeChangeCompleted. Refurbish log data is collected at the start of Flash and written
 * after it according to preferences.
 */
using System;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.GammaFactory;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.DataPackages;
using Nokia.CareSuite.PlugIns.GammaProductCodeChange.EventArgs;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.PlugIns.Policy;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.Reporting.FiReReporting;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using ProgressChangedEventArgs = Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs;
using System.IO;
using Nokia.Gamma.Flash;
using System.Collections.Generic;
using Nokia.Gamma.ProductInformation;
using Nokia.Packages.VariantPackage.DataPackage20;
using System.Xml;
using System.Xml.Linq;
using System.Linq;

namespace Nokia.CareSuite.PlugIns.GammaProductCodeChange.ProductCodeChangeDialog
{
    /// <summary>
    /// The model keeps two pieces of state across its methods. DataPackageInfo is replaced, not
    /// edited, once the VPL path is resolved. logInformation is filled by Flash and read by
    /// TryWriteRefurbishLog afterwards.
    /// </summary>
    [DefaultPreferences("Nokia.CareSuite.PlugIns.GammaProductCodeChange.Properties.Resources", "GammaProductCodeChangePreferences")]
    public class ProductCodeChangeDialogModel : IProductCodeChangeDialogModel
    {
        /// <summary>
        /// Read once in the constructor. When false, TryWriteRefurbishLog writes nothing, though
        /// log data is still collected during Flash.
        /// </summary>
        private readonly bool enableRefurbishLog;

        /// <summary>
        /// Reset and filled by each Flash run, marked failed by its catch, then consumed by
        /// TryWriteRefurbishLog. Null means no log is written.
        /// </summary>
        private RefurbishLogInformation logInformation;

        /// <summary>
        /// The DiagnosticLogPath preference with the "$(CommonApplicationData)" token expanded, so
        /// "$(CommonApplicationData)\Logs" becomes the machine-wide application data folder
        /// followed by "\Logs".
        /// </summary>
        private readonly string refurbishLogdirectory;

        private readonly IPreferences preferences;

        /// <summary>
        /// CheckHardwareIds turns the restriction-list check in Flash on or off. UsePartitionNames
        /// chooses whether CheckDataPackage pairs each file with its partition or its file subtype,
        /// and which SetFlashFiles variant Flash calls.
        /// </summary>
        private readonly GammaFlashingPolicy gammaFlashingPolicy;

        /// <summary>
        ///     Initializes a new instance of the ProductCodeChangeDialogModel class.
        /// </summary>
        [CLSCompliant(false)]
        public ProductCodeChangeDialogModel(Nokia.CareSuite.ProductAdaptation.IGammaIsi gammaIsi, DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, GammaFlashingPolicy gammaFlashingPolicy)
            : this(gammaIsi, dataPackageInfo, dataPackageDownload, new SystemHelper(), new GammaComponentsFactory(), preferences, fiReReporting, softwareUpdatePolicy, refurbishLoggerWrapper, gammaFlashingPolicy)
        {
        }

        /// <summary>
        ///     ProductCodeChangeDialogModel constructor for unit testing purposes only.
        /// </summary>
        internal ProductCodeChangeDialogModel(Nokia.CareSuite.ProductAdaptation.IGammaIsi gammaIsi, DataPackageInfo dataPackageInfo, IDataPackageDownload dataPackageDownload, ISystem systemHelper, IGammaComponentsFactory gammaComponentsFactory, IPreferences preferences, IFiReReporting fiReReporting, ISoftwareUpdatePolicy softwareUpdatePolicy, IRefurbishLoggerWrapper refurbishLoggerWrapper, GammaFlashingPolicy gammaFlashingPolicy)
        {
            // The public constructor forwards here with a new SystemHelper and
            // GammaComponentsFactory, so tests can replace how work is queued and how device
            // objects are created.
            this.GammaIsi = gammaIsi;
            this.SystemHelper = systemHelper;
            this.GammaComponentsFactory = gammaComponentsFactory;
            this.DataPackageInfo = dataPackageInfo;
            this.DataPackageDownload = dataPackageDownload;

            this.preferences = preferences;
            this.gammaFlashingPolicy = gammaFlashingPolicy;

            this.FiReReporting = fiReReporting;
            this.RefurbishLoggerWrapper = refurbishLoggerWrapper;

            // These preferences are read only here, so later changes to EnableRefurbishLog or
            // DiagnosticLogPath do not reach this instance. RefurbishLogFormat, by contrast, is
            // read again on each log write.
            IPreferencesAccessor preferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();
            enableRefurbishLog = preferencesAccessor.Read<bool>("EnableRefurbishLog");
            string diagnosticLogPath = preferencesAccessor.Read<string>("DiagnosticLogPath");
            // string.Replace is an ordinal, case-sensitive match, so only the exact
            // "$(CommonApplicationData)" spelling is expanded.
            refurbishLogdirectory = diagnosticLogPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Occurs when a product code change progress is changed.
        /// </summary>
        public event EventHandler<ProductCodeChangeProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Occurs when a user action is requested.
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Occurs when a product code change operation has been completed.
        /// </summary>
        public event EventHandler<ProductCodeChangeCompletedEventArgs> ProductCodeChangeCompleted;

        /// <summary>
        /// Occurs when the refurbish logger reports a warning.
        /// </summary>
        public event EventHandler<RefurbishWarningEventArgs> RefurbishLoggerWarningAvailable;

        [CLSCompliant(false)]
        public Nokia.CareSuite.ProductAdaptation.IGammaIsi GammaIsi { get; private set; }

        public IRefurbishLoggerWrapper RefurbishLoggerWrapper { get; private set; }

        public IFiReReporting FiReReporting { get; private set; }

        /// <summary>
        /// Replaced as a whole by UpdateVplInDataPackage. Flash and CheckDataPackage read VplPath
        /// from whichever instance is current at the time.
        /// </summary>
        private DataPackageInfo DataPackageInfo { get; set; }

        /// <summary>
        /// Used only to queue the flashing work in HandleDownloadVariantPackageCompleted.
        /// </summary>
        private ISystem SystemHelper { get; set; }

        private IDataPackageDownload DataPackageDownload { get; set; }

        /// <summary>
        /// Creates the product-information, mode and flash objects used against the device
        /// connection.
        /// </summary>
        private IGammaComponentsFactory GammaComponentsFactory { get; set; }

        /// <summary>
        /// Starts a data package download operation in background.
        /// </summary>
        public void Start()
        {
            // The handlers are attached before the download starts, so progress or completion
            // raised during the DownloadVariantPackageAsync call itself is not lost.
            try
            {
                this.DataPackageDownload.DownloadVariantPackageCompleted += this.HandleDownloadVariantPackageCompleted;
                this.DataPackageDownload.ProgressChanged += this.HandleDownloadProgressChanged;

                this.DataPackageDownload.DownloadVariantPackageAsync(this.DataPackageInfo);
            }
            catch (Exception ex)
            {
                // Detaching on failure leaves no handler behind to fire later, and a retry of
                // Start does not attach the handlers twice.
                this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
                this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;

                this.OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = ex });
            }
        }

        /// <summary>
        /// Cancels the current data package change operation.
        /// </summary>
        /// <param name="continueDownload">
        /// If true and the current operation it the downloading of the data package, the data package download continue in background.
        /// Other wise the data package download operation is aborted.
        /// </param>
        public void CancelProductCodeChange(bool continueDownload)
        {
            // This only forwards the request. A download that then reports Cancelled reaches
            // HandleDownloadVariantPackageCompleted, which raises the completion event with an
            // abort error.
            this.DataPackageDownload.CancelAsync(continueDownload);
        }

        /// <summary>
        /// Any exception from the reader is traced as a warning and turned into null. This lets
        /// CollectRefurbishLogInformation fill the remaining fields when one device read fails.
        /// </summary>
        private static string TryReadValue(Func<string> method)
        {
            try
            {
                return method();
            }
            catch (Exception exception)
            {
                Tracer<ProductCodeChangeDialogModel>.WriteWarning(exception);
            }

            return null;
        }

        private void HandleDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Download progress is passed on with its percentage and message unchanged, always
            // typed as Normal.
            ProductCodeChangeProgressChangedEventArgs productCodeChangeProgressChangedEventArgs = new ProductCodeChangeProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);

            this.OnProgressChanged(productCodeChangeProgressChangedEventArgs);
        }

        private void UpdateVplInDataPackage(string vplPath)
        {
            // Copies every other field from the current package info and substitutes only the VPL
            // path.
            this.DataPackageInfo = new DataPackageInfo(this.DataPackageInfo.ProductType, this.DataPackageInfo.ProductCode,
                                                      this.DataPackageInfo.SoftwareVersion,
                                                      this.DataPackageInfo.VariantVersion, this.DataPackageInfo.VariantDescription,
                                                      vplPath,
                                                      this.DataPackageInfo.OnlineAvailability);
        }

        /// <summary>
        /// Scans the given folders for local packages of the current ProductType. The caller
        /// filters the result further.
        /// </summary>
        private IEnumerable<DataPackageInfo> GetDataPackages(List<string> paths)
        {
            if (paths == null)
            {
                throw new ArgumentNullException("paths");
            }

            LocalDataPackageAccessor localDataPackageAccessor = new LocalDataPackageAccessor(new Nokia.CareSuite.PlugIns.DataPackageAccess.LocalDataPackageAccess());

            return localDataPackageAccessor.GetDataPackages(this.DataPackageInfo.ProductType, paths);
        }

        private string GetDownloadPath()
        {
            IPreferencesAccessor preferencesAccessor = this.preferences.GetApplicationPreferenceAccessor();
            string downloadPath = preferencesAccessor.Read<string>("DataPackagesDownloadPath");

            // Expands the same "$(CommonApplicationData)" token as the constructor does for the
            // log directory.
            return downloadPath.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
        }

        /// <summary>
        /// Searches the download folder for a package that matches the selected one on product
        /// code, type, software version, variant description and variant version. It returns the
        /// VplPath of the first match, or string.Empty when nothing matches all five.
        /// </summary>
        private string GetVplPathFromDownloadPath(DataPackageInfo selectedDataPackage)
        {
            List<string> downloadPaths = new List<string>();
            downloadPaths.Add(this.GetDownloadPath());

            List<DataPackageInfo> localDataPackages = this.GetDataPackages(downloadPaths).ToList();

            DataPackageInfo dataPackage = localDataPackages.Where(d => d.ProductCode == selectedDataPackage.ProductCode &&
                                                                       d.ProductType == selectedDataPackage.ProductType &&
                                                                       d.SoftwareVersion == selectedDataPackage.SoftwareVersion &&
                                                                       d.VariantDescription == selectedDataPackage.VariantDescription &&
                                                                       d.VariantVersion == selectedDataPackage.VariantVersion).FirstOrDefault();

            return dataPackage != null ? dataPackage.VplPath : string.Empty;
        }

        /// <summary>
        /// Runs the whole flashing sequence and never reports its own failure by throwing. Any
        /// exception in the body is stored, traced and copied into the refurbish log, and the
        /// finally block writes the log and raises completion with that error, or with null on
        /// success.
        /// </summary>
        private void Flash()
        {
            Exception exceptionInAction = null;
            // The reset means that if this run fails before collecting log data, the previous
            // run's log is not written again.
            this.logInformation = null;

            try
            {
                Flash fastbootFlash = null;

                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change started. Vpl file: {0}.", this.DataPackageInfo.VplPath);

                // Collected before any flashing step, so a log exists even when a later step
                // fails. The catch below then flips RefurbishSucceed and records the message.
                this.logInformation = this.CollectRefurbishLogInformation();

                Tracer<ProductCodeChangeDialogModel>.WriteInformation("Writing a new product code: {0}", this.DataPackageInfo.ProductCode);

                var productInformation = this.GammaComponentsFactory.CreateGammaInfo(this.GammaIsi.GetIsiConnectivity());
                productInformation.Initialize();

                // The handler is held in a variable so the inner finally can detach this same
                // delegate instance.
                EventHandler<FlashProgressEventArgs> onFlashProgressChanged = (sender, args) =>
                {
                    this.OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(args.ProgressPercentage, "Flashing.", ProgressType.Normal ));
                };

                try
                {
                    // Get hardware ids from unpacked VPL directory
                    var vplPath = this.DataPackageInfo.VplPath;

                    // Reads the VPL as XML. It takes the first File under the first FileList whose
                    // first FileSubType is "RestrictionList" and loads that file from the VPL's
                    // directory. The Hwid values under its first AllowedHwIds become the allowed
                    // list.
                    if(gammaFlashingPolicy.CheckHardwareIds)
                    {
                        var xmlDoc = XDocument.Load(vplPath);
                        // First() throws when no FileList exists. That exception is caught below
                        // and becomes the completion error.
                        var root = xmlDoc.Descendants("FileList").First();
                        var variantPackageFile = root.Elements("File").FirstOrDefault(f => f.Elements("FileSubType").Any() && f.Elements("FileSubType").First().Value == "RestrictionList");
                        if (variantPackageFile != null)
                        {
                            var varFileName = variantPackageFile.Elements("Name").First().Value;
                            var varFilePath = Path.Combine(Path.GetDirectoryName(vplPath), varFileName);
                            xmlDoc = XDocument.Load(varFilePath);
                            var hardwareIds = xmlDoc.Descendants("AllowedHwIds").First().Elements("Hwid").Select(e => e.Value).ToList<string>();

                            // The device's hardware id is read through a separate
                            // ProductInformation on the same ISI connectivity.
                            var productInformationStored = new ProductInformation(this.GammaIsi.GetIsiConnectivity());
                            productInformationStored.Initialize();
                            string hardwareId = productInformationStored.ReadHwId();

                            // The comparison ignores case. For example, an allowed list of "ABC1"
                            // and "def2" accepts a device reporting "DEF2" and rejects one
                            // reporting "XYZ9".
                            if (!hardwareIds.Any(id => id.Equals(hardwareId, StringComparison.InvariantCultureIgnoreCase)))
                            {
                                throw new InvalidOperationException(string.Format("Incorrect variant package for hardware version '{0}'.", hardwareId));
                            }
                        }
                        else
                        {
                            // With the check enabled, a package lacking a restriction list is
                            // rejected outright rather than flashed unchecked.
                            throw new InvalidOperationException(string.Format("This package is not supported. Cannot detect supported hardware ids."));
                        }
                    }
                    
                    // CRC verification runs before ChangeDeviceMode, so a corrupted package fails
                    // before the device state is changed.
                    var extractedFiles = this.CheckDataPackage();
                    fastbootFlash = this.ChangeDeviceMode();
                    // Flash-level progress is re-emitted as "Flashing." with the flash object's
                    // percentage.
                    fastbootFlash.Progress += onFlashProgressChanged;

                    // This reads the same policy flag that CheckDataPackage used to build the
                    // tuples, so the second tuple element always matches the setter called here.
                    if (gammaFlashingPolicy.UsePartitionNames)
                    {
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("SetFlashFilesWithPartitions({0}) call", extractedFiles.Count);
                        fastbootFlash.SetFlashFilesWithPartitions(extractedFiles);
                    }
                    else
                    {
                        Tracer<ProductCodeChangeDialogModel>.WriteInformation("SetFlashFiles({0}) call", extractedFiles.Count);
                        fastbootFlash.SetFlashFiles(extractedFiles);
                    }

                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Program() call");
                    fastbootFlash.Program();

                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Restart() call");
                    fastbootFlash.Restart();

                    // Raised only after Program and Restart both return. Any exception skips it
                    // and goes to the catch.
                    OnProgressChanged(new ProductCodeChangeProgressChangedEventArgs(100, "Completed.", ProgressType.Normal));
                }
                finally
                {
                    // fastbootFlash is still null when a failure happens before ChangeDeviceMode
                    // returns, so there is then nothing to detach.
                    if (fastbootFlash != null)
                    {
                        fastbootFlash.Progress -= onFlashProgressChanged;
                        fastbootFlash = null;
                    }
                }
            }
            catch (Exception e)
            {
                exceptionInAction = e;
                Tracer<ProductCodeChangeDialogModel>.WriteError(e);

                // Null here means the failure came before log collection, and no log will be
                // written.
                if (this.logInformation != null)
                {
                    this.logInformation.RefurbishSucceed = false;
                    this.logInformation.RefurbishErrorText = e.Message;
                }
            }
            finally
            {
                // Runs on success and failure alike. The completion event's Error is null only
                // when every step succeeded.
                this.TryWriteRefurbishLog();

                OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = exceptionInAction });
            }
        }

        /// <summary>
        /// Parses the VPL and takes its "CareFlash" files as (path, partition or subtype) pairs,
        /// then checks each file's CRC against the VPL entry of the same file name. Progress rises
        /// per file. With 3 files it reports 0, then 33, 66 and 100, then a final Completed event.
        /// </summary>
        private List<Tuple<string, string>> CheckDataPackage()
        {
            var vplParser = Nokia.Draco.VariantPackage.VplParser.ParseVpl(DataPackageInfo.VplPath);
            var flashFiles = vplParser.FlashFiles("CareFlash");
            List<Tuple<string, string>> extractedFiles = flashFiles.Select(file => new Tuple<string, string>(
                                                                vplParser.FilePath(file.Name),
                                                                gammaFlashingPolicy.UsePartitionNames ? 
                                                                    file.Partition : file.FileSubType)).ToList();

            ProductCodeChangeProgressChangedEventArgs productCodeChangeProgressChangedEventArgs;

            productCodeChangeProgressChangedEventArgs = new ProductCodeChangeProgressChangedEventArgs(0, "Verifying data package in progress...", ProgressType.Normal);

            this.OnProgressChanged(productCodeChangeProgressChangedEventArgs);

            int index = 0;
            foreach (var flashFile in extractedFiles)
            {
                index++;
                
                string actualFileName = Path.Combine(Path.GetFullPath(this.DataPackageInfo.VplPath), flashFile.Item1);
                // The expected CRC comes from the first VPL file entry whose name equals the bare
                // file name of the extracted path.
                string expectdComputedCrc = vplParser.Files.FirstOrDefault(f => f.Name == Path.GetFileName(flashFile.Item1)).Crc;
                bool crcComparison = this.DataPackageDownload.DataPackageChecker.IsFileCrcEqual(actualFileName, expectdComputedCrc);

                if (!crcComparison)
                {
                    // The throw stops verification at the first mismatch. Flash then reports it as
                    // the completion error before touching the device mode.
                    throw new InvalidOperationException("The file '" + actualFileName + "' from the data package is corrupted.");
                }

                // Multiplying before dividing keeps integer division from flooring to zero. For
                // example, 100 * 1 / 3 = 33, whereas 1 / 3 * 100 = 0.
                productCodeChangeProgressChangedEventArgs = new ProductCodeChangeProgressChangedEventArgs(100 * index / extractedFiles.Count, "Verifying data package in progress...", ProgressType.Normal);

                this.OnProgressChanged(productCodeChangeProgressChangedEventArgs);
            }

            productCodeChangeProgressChangedEventArgs = new ProductCodeChangeProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Completed);

            this.OnProgressChanged(productCodeChangeProgressChangedEventArgs);

            return extractedFiles;
        }

        /// <summary>
        /// Loads the VPL as a VariantPackage and finds the file names typed ProductConfiguration
        /// and MT6250Configuration. It returns the path of the latter beside the package. It also
        /// fills filesForDownload with the VPL file name for each FileSubType listed under the
        /// CustomerCareRefurbish use case of the product configuration.
        /// </summary>
        private string GetItemsForDownload(out List<string> filesForDownload)
        {
            var dataPackage20 = new VariantPackage();
            dataPackage20.LoadPackage(this.DataPackageInfo.VplPath);

            var productConfigurationNode =
              dataPackage20.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='ProductConfiguration']/Name");
            var nonProductConfigurationNode =
              dataPackage20.SelectNode("/VariantPackingList/Variant/FileList/File[FileSubType='MT6250Configuration']/Name");
            // Both configuration entries must exist. Either missing is reported as a corrupted
            // package.
            if (productConfigurationNode == null || nonProductConfigurationNode == null)
            {
                throw new Exception("Data package is corrupted");
            }

            var productConfigurationName = productConfigurationNode.InnerText;
            var nonProductConfigurationName = nonProductConfigurationNode.InnerText;

            var centralConfigPath = Path.Combine(Directory.GetParent(dataPackage20.PackageFileName).FullName,
                                                 nonProductConfigurationName);
            var productConfigPath = Path.Combine(Directory.GetParent(dataPackage20.PackageFileName).FullName,
                                                 productConfigurationName);
            var productConfigDoc = new XmlDocument();
            productConfigDoc.Load(productConfigPath);

            var productConfigFileSubtypes = productConfigDoc.SelectNodes("/ProductConfiguration/UseCases/UseCase[Name='CustomerCareRefurbish']/FileList/FileSubType");
            if (productConfigFileSubtypes == null)
            {
                throw new Exception("Data package is corrupted");
            }
            // An empty CustomerCareRefurbish list is treated as corruption as well, not as nothing
            // to download.
            if (productConfigFileSubtypes.Count == 0)
            {
                throw new Exception("List of the files to download is empty.\nData package is corrupted");
            }

            filesForDownload = new List<string>(productConfigFileSubtypes.Count);
            foreach (XmlNode productConfigFileSubtype in productConfigFileSubtypes)
            {
                // Each subtype text is inserted into an XPath. For example, subtype "Abc" yields
                // /VariantPackingList/Variant/FileList/File[FileSubType='Abc']/Name, which
                // resolves to that file's name.
                var xpathToFileNameByDataSubtype = String.Format("/VariantPackingList/Variant/FileList/File[FileSubType='{0}']/Name", productConfigFileSubtype.InnerText);
                Tracer<ProductCodeChangeDialogModel>.WriteInformation("File to download to phone: {0}", dataPackage20.SelectNode(xpathToFileNameByDataSubtype).InnerText);
                filesForDownload.Add(dataPackage20.SelectNode(xpathToFileNameByDataSubtype).InnerText);
            }

            return centralConfigPath;
        }

        /// <summary>
        /// Writes the collected log in the configured format to the diagnostic directory. Only
        /// RefurbishLoggerException is turned into a warning event; any other exception propagates
        /// to Flash's finally.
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
                    string refurbishlogformat = preferencesAccessor.Read<string>("RefurbishLogFormat");
                    // The format string is parsed for the logger, and its raw text is also
                    // compared below to decide on the second write.
                    EnumLogFileFormat format = this.ParseFileFormat(refurbishlogformat);

                    this.RefurbishLoggerWrapper.SetDiagnosticLogDirectory(this.refurbishLogdirectory, format);
                    this.RefurbishLoggerWrapper.WriteLog(this.logInformation);

                    // For the format that maps to EnumLogFileFormat.AttXml, the log is also
                    // written to AttRefurbishLogPath. Paths are compared ignoring case and
                    // trailing separators, so "C:\Logs\" and "c:\logs" count as the same directory
                    // and the log is written once.
                    if (string.Equals(refurbishlogformat, "AT&T Xml", StringComparison.OrdinalIgnoreCase))
                    {
                        string attDirectory = preferencesAccessor.Read<string>("AttRefurbishLogPath");
                        attDirectory = attDirectory.Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                        string refurbishLogdirectory = this.refurbishLogdirectory.TrimEnd(new char[] { Path.DirectorySeparatorChar });

                        bool same = string.Equals(refurbishLogdirectory, attDirectory.TrimEnd(new char[] { Path.DirectorySeparatorChar }), StringComparison.InvariantCultureIgnoreCase);
                        if (!same)
                        {
                            // The wrapper keeps whichever directory was set last. That is harmless
                            // because each write in this method sets the directory first.
                            this.RefurbishLoggerWrapper.SetDiagnosticLogDirectory(attDirectory, format);
                            this.RefurbishLoggerWrapper.WriteLog(this.logInformation);
                        }
                    }               
                }
            }
            catch (RefurbishLoggerException refurbishLoggerException)
            {
                this.OnWarningAvailable(new RefurbishWarningEventArgs(refurbishLoggerException));
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Any other text, including null, falls back to
        /// Default.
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
        /// Starts from a successful record with the package's software version. Each device field
        /// is read through TryReadValue so one failed read leaves that field null. A missing IMEI
        /// becomes "Unknown".
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation()
        {
            RefurbishLogInformation logInformation = new RefurbishLogInformation();

            try
            {
                var productInformation = this.GammaComponentsFactory.CreateGammaInfo(this.GammaIsi.GetIsiConnectivity());
                productInformation.Initialize();

                logInformation.FirmwareVersion = this.DataPackageInfo.SoftwareVersion;
                logInformation.RefurbishSucceed = true;
                logInformation.RefurbishErrorText = null;
                logInformation.Imei = TryReadValue(productInformation.ReadImei);
                // The model name is not read from the device and is always logged empty.
                logInformation.ModelName = string.Empty;
                logInformation.Psn = TryReadValue(productInformation.ReadPsn);
                logInformation.TypeDesignator = TryReadValue(productInformation.ReadTypeDesignator);

                if (string.IsNullOrEmpty(logInformation.Imei))
                {
                    logInformation.Imei = "Unknown";
                }
            }
            catch (Exception exception)
            {
                // Reached when creating or initializing the product information fails. The record
                // keeps fallback values instead of failing log collection.
                Tracer<ProductCodeChangeDialogModel>.WriteError(exception);
                logInformation.FirmwareVersion = this.DataPackageInfo.SoftwareVersion;
                logInformation.Imei = "Unknown";
                // This is the literal text "null", not a null reference.
                logInformation.Psn = "null";
            }

            return logInformation;
        }

        /// <summary>
        /// Sets the device state, then creates a flash object driven by fastboot.exe from the
        /// application base directory. It returns that object only once ScanFastbootDevice(40000)
        /// finds a device. Otherwise it throws TimeoutException, which Flash reports as the
        /// completion error.
        /// </summary>
        private Flash ChangeDeviceMode()
        {
            //Switch to Rnd mode
            var gammaMode = this.GammaComponentsFactory.CreateGammaMode(this.GammaIsi.GetIsiConnectivity());

            // Set device state
            try
            {
                // Both state flags are combined with bitwise OR and requested in a single call.
                gammaMode.SetDeviceState(Gamma.Mode.Mode.DeviceState.Rdboot | Gamma.Mode.Mode.DeviceState.DisbConnAuth);
            }
            catch (Exception ex) // Do not abort flashing when Gamma Mode has throw exception during restarting.
            {
                Tracer<ProductCodeChangeDialogModel>.WriteWarning("Gamma Mode has thrown an exception during restarting.\n" + ex);
            }

            // The flash object is created even if setting the device state failed. The scan below
            // is what decides whether flashing can proceed.
            Flash fastbootFlash = this.GammaComponentsFactory.CreateGammaFlash();
            Tracer<ProductCodeChangeDialogModel>.WriteInformation("Initialize flash object via path '{0}'.",
                                                                    Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));
            
            fastbootFlash.Initialize(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "fastboot.exe"));
            if (!fastbootFlash.ScanFastbootDevice(40000))
            {
                throw new TimeoutException("Flash device did not appear in required time.");
            }

            return fastbootFlash;
        }        

        private void HandleDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Handlers are detached first, so a later Start on the same download object does not
            // stack duplicates.
            this.DataPackageDownload.ProgressChanged -= this.HandleDownloadProgressChanged;
            this.DataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDownloadVariantPackageCompleted;

            ProductCodeChangeProgressChangedEventArgs productCodeChangeProgressChangedEventArgs;

            // Closes the download phase at 100 percent with Completed before any flashing progress
            // begins.
            productCodeChangeProgressChangedEventArgs = new ProductCodeChangeProgressChangedEventArgs(100, "Verifying data package in progress...", ProgressType.Completed);

            this.OnProgressChanged(productCodeChangeProgressChangedEventArgs);

            if (!e.Cancelled)
            {
                // Only an exactly empty string triggers the lookup; a null VplPath does not. If
                // the lookup finds nothing, the empty path is kept.
                if (this.DataPackageInfo.VplPath == string.Empty)
                {
                    string VplPath = GetVplPathFromDownloadPath(this.DataPackageInfo);

                    if (VplPath != string.Empty)
                    {
                        UpdateVplInDataPackage(VplPath);
                    }
                }

                // Flash runs inside the work item queued through SystemHelper, so its progress and
                // completion events are raised from wherever that item runs, not from within this
                // handler.
                this.SystemHelper.QueueUserWorkItem(state =>
                {
                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change started.");

                    try
                    {
                        this.Flash();
                    }
                    catch (Exception exception)
                    {
                        // Flash handles its own failures, so this catches only exceptions that
                        // escape it. It reports them as a completion error and skips the completed
                        // trace.
                        Tracer<ProductCodeChangeDialogModel>.WriteError(exception, "Product Code Change failed.");
                        this.OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = exception });
                        return;
                    }

                    Tracer<ProductCodeChangeDialogModel>.WriteInformation("Product Code Change completed.");
                });
            }
            else
            {
                // A cancelled download never reaches flashing and is reported as this abort error.
                this.OnProductCodeChangeCompleted(new ProductCodeChangeCompletedEventArgs { Error = new InvalidOperationException("Operation aborted by the user.") });
            }
        }

        private void OnProgressChanged(ProductCodeChangeProgressChangedEventArgs progressChangedEventArgs)
        {
            // Copying the delegate to a local first keeps a concurrent unsubscribe from nulling it
            // between the check and the call.
            EventHandler<ProductCodeChangeProgressChangedEventArgs> handler = this.ProgressChanged;

            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            // Same local-copy pattern, applied to UserActionRequested.
            EventHandler<UserActionRequestEventArgs> handler = this.UserActionRequested;

            if (handler != null)
            {
                handler(this, userActionRequestEventArgs);
            }
        }

        private void OnProductCodeChangeCompleted(ProductCodeChangeCompletedEventArgs productCodeChangeCompletedEventArgs)
        {
            EventHandler<ProductCodeChangeCompletedEventArgs> handler = this.ProductCodeChangeCompleted;

            if (handler != null)
            {
                handler(this, productCodeChangeCompletedEventArgs);
            }
        }

        private void OnWarningAvailable(RefurbishWarningEventArgs refurbishWarningEventArgs)
        {
            // Raised from TryWriteRefurbishLog when the logger throws RefurbishLoggerException.
            // Flashing still completes.
            EventHandler<RefurbishWarningEventArgs> handler = this.RefurbishLoggerWarningAvailable;

            if (handler != null)
            {
                handler(this, refurbishWarningEventArgs);        
            }
        }
    }
}
