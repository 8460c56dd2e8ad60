/*
 * Runs a phone refurbish (firmware flash) for one connection on a worker thread. Start queues
 * Refurbish, which first records the device identity for the log. It then makes sure the data
 * package is on disk and CRC-verified, downloading it when possible, and prompts until the charger
 * and battery checks pass. After that it loads the variant configuration and flash file list and
 * programs the phone, retrying recovery on COM failures, and finally raises OnCompleted and writes
 * the refurbish log. Whenever the worker waits for the UI or a download, it blocks on
 * threadHelper's auto-reset event. SetUserInteraction, SetAdvancedUserInteraction and
 * HandleDownloadCompleted store their result in shared fields first and then release that event.
 */
namespace Nokia.CareSuite.MultiTools.Papi
{
    using System;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Xml;

    using Nokia.CareSuite.Connectivity;
    using Nokia.CareSuite.DataPackages.DownloadManager;
    using Nokia.CareSuite.DataPackages.DownloadManager.Tasks;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.MultiTools.OnlineAccess;
    using Nokia.CareSuite.MultiTools.Papi.Properties;
    using Nokia.CareSuite.MultiTools.Primitives;
    using Nokia.CareSuite.Net;
    using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
    using Nokia.ProductApi.EnergyManagement;
    using Nokia.ProductApi.Firmware;
    using Nokia.ProductApi.Framework;
    using Nokia.ProductApi.Product;

    /// <summary>
    /// Per-run state is kept in instance fields: the firmware update object, the download task, the
    /// log record and the last dialog answer. Two Start calls on the same instance would therefore
    /// share that state.
    /// </summary>
    internal sealed class PapiRefurbish : IRefurbish, IAdvancedUserInteraction
    {
        private const int StartOption = 3136;

        /// <summary>
        /// Passed into every progress, completion and interaction event so the UI can tell which
        /// connection it refers to. Its ConnectionId is the sender of OnCompleted, and its
        /// ConnectionName appears in trace lines.
        /// </summary>
        private readonly NccdConnectionInternal fuseConnection;

        private readonly IProduct product;

        private readonly IThreadHelper threadHelper;

        private readonly IPapiDataPackage dataPackage;
        private readonly IDownloadManager downloadManager;
        private readonly IRefurbishLoggerWrapper refurbishLoggerWrapper;
        private readonly IOnlineAccess onlineAccess;
        private readonly IPapiRefurbishPreferences papiRefurbishPreferences;
        private readonly ISystemHelper systemHelper;

        /// <summary>
        /// Assigned in Refurbish before any flashing call. SetUserInteraction and LoadFlashingFiles
        /// dereference it, so they depend on Refurbish having reached the cast first.
        /// </summary>
        private IFirmwareUpdate7 firmwareUpdate;
        /// <summary>
        /// Written on the UI side by SetAdvancedUserInteraction and read by the worker in
        /// VerifyBatteryLevel after WaitOne returns. The write happens before the event is set, so
        /// the worker sees the new answer.
        /// </summary>
        private DialogResult advancedUserInteractionResult;
        /// <summary>
        /// Set by DownloadDataPackage. HandleDownloadCanceled acts only once this is non-null.
        /// </summary>
        private DownloadTask currentDownloadTask;
        /// <summary>
        /// Recreated at the start of each Refurbish run, filled with the outcome at the end, and
        /// then handed to the logger by WriteRefurbishLog.
        /// </summary>
        private RefurbishLogInformation refurbishLogInformation;
        /// <summary>
        /// Used only to add a random delay before the second GetListOfFlashFiles attempt in
        /// LoadFlashingFiles.
        /// </summary>
        private readonly Random random = new Random((int)DateTime.Now.Ticks);

        /// <summary>
        /// Uses the default ThreadHelper and SystemHelper. The other overload takes both helpers as
        /// parameters.
        /// </summary>
        internal PapiRefurbish(NccdConnectionInternal fuseConnection, IProduct product, IPapiDataPackage dataPackage, IDownloadManager downloadManager, IPapiRefurbishPreferences papiRefurbishPreferences, IOnlineAccess onlineAccess)
            : this(fuseConnection, product, dataPackage, downloadManager, new ThreadHelper(), new SystemHelper(), papiRefurbishPreferences, onlineAccess)
        {
        }

        /// <summary>
        /// Stores the dependencies. The logger wrapper is always created here, and the product info
        /// provider is built over the given product; it can be replaced later through its property.
        /// </summary>
        internal PapiRefurbish(NccdConnectionInternal fuseConnection, IProduct product, IPapiDataPackage dataPackage, IDownloadManager downloadManager, IThreadHelper threadHelper, ISystemHelper systemHelper, IPapiRefurbishPreferences papiRefurbishPreferences, IOnlineAccess onlineAccess)
        {
            this.fuseConnection = fuseConnection;
            this.product = product;
            this.threadHelper = threadHelper;
            this.dataPackage = dataPackage;
            this.downloadManager = downloadManager;
            this.onlineAccess = onlineAccess;

            this.systemHelper = systemHelper;

            this.papiRefurbishPreferences = papiRefurbishPreferences;

            refurbishLoggerWrapper = new RefurbishLoggerWrapper();

            ProductInfoProvider = new PapiProductInfoProvider(this.product);
        }

        #region Events

        /// <summary>
        /// Raised for two kinds of progress: download progress with OperationType.Downloading and
        /// firmware progress with OperationType.Flashing. Callers null-check it because it has no
        /// default handler.
        /// </summary>
        public event EventHandler<FlashingProgressEventArgs> OnProgress;

        /// <summary>
        /// Raised once at the end of each Refurbish run that gets past log collection. A null
        /// exception in the args means success, and the sender is the connection id rather than
        /// this object.
        /// </summary>
        public event EventHandler<FlashingCompletedEventArgs> OnCompleted;

        // It's used when softswitch is needed
        public event EventHandler<UserInteractionEventArgs> OnUserInteraction = (e, o) => { };

        // It's used for user interactions that require return value, e.g. YES/NO question when needs to be asked
        public event EventHandler<AdvancedUserInteractionEventArgs> OnAdvancedUserInteraction = (e, o) => { };

        #endregion

        #region Properties

        /// <summary>
        /// Set by both Set* response methods. RecoverPhone reads it to stop retrying after a COM
        /// failure.
        /// </summary>
        internal bool UserRequestAbort
        {
            get;
            set;
        }

        /// <summary>
        /// Id of the download this instance started. Download manager events are compared against
        /// it because the manager can report other tasks too.
        /// </summary>
        internal object DownloadTaskId
        {
            get;
            set;
        }

        /// <summary>
        /// Result of the matching download, written by HandleDownloadCompleted and checked by
        /// DownloadDataPackage after its wait returns. A null value means the download succeeded.
        /// </summary>
        internal Exception DownloadTaskError
        {
            get;
            set;
        }

        /// <summary>
        /// Chooses which firmware call RecoverPhone retries with: ProgramPhone when true,
        /// RecoverPhone when false. HandleFirmwareUpdateOnUserActionRequest sets it on every user
        /// action request.
        /// </summary>
        internal bool RecoverWithProgramPhone
        {
            get;
            set;
        }

        /// <summary>
        /// Source of the device identity fields copied into the refurbish log record.
        /// </summary>
        internal IProductInfoProvider ProductInfoProvider
        {
            get;
            set;
        }

        #endregion

        #region Interface implementation

        /// <summary>
        /// Returns at once and runs the whole refurbish on a thread-helper work item. Results reach
        /// the caller only through the events.
        /// </summary>
        public void Start(DataPackageDescription dataPackageDescription)
        {
            threadHelper.QueueUserWorkItem(o =>
                {
                    Refurbish(dataPackageDescription);
                });
        }

        /// <summary>
        /// Called by the main thread after it receives completion event
        /// </summary>
        public void SetUserInteraction(bool continueAction)
        {
            // The answer goes to the firmware update object before the event is set. The worker
            // blocked in HandleFirmwareUpdateOnUserActionRequest therefore resumes with the
            // response already delivered.
            if (continueAction)
            {
                firmwareUpdate.SetUserResponse(EnumFirmwareUpdateRecoveryUserResponse.PHONE_CONTINUE_OPERATION);
            }
            else
            {
                firmwareUpdate.SetUserResponse(EnumFirmwareUpdateRecoveryUserResponse.PHONE_ABORT_OPERATION);
                // Makes RecoverPhone throw FlashingAborted on its next COM failure instead of
                // retrying.
                UserRequestAbort = true;
            }

            // Releases the WaitOne in HandleFirmwareUpdateOnUserActionRequest.
            threadHelper.SetAutoResetEvent();
        }

        /// <summary>
        /// Cancel or Abort marks the run as aborted, and any other result clears the flag. For
        /// example, Retry sets UserRequestAbort to false. The result is stored before the worker is
        /// released.
        /// </summary>
        public void SetAdvancedUserInteraction(DialogResult dr)
        {
            advancedUserInteractionResult = dr;
            UserRequestAbort = dr == DialogResult.Cancel || dr == DialogResult.Abort;
            threadHelper.SetAutoResetEvent();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Ignores events for tasks other than DownloadTaskId. For the matching task it overwrites
        /// DownloadTaskError with the task's Error, which may be null on success.
        /// </summary>
        internal void HandleDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(DownloadTaskId))
            {
                DownloadTaskError = e.Task.Error;

                // A task can end in the Error state with no exception object. Wrapping its message
                // here makes sure DownloadDataPackage still sees a failure.
                if (e.Task.State == DownloadTaskState.Error)
                {
                    DownloadTaskError = new InvalidOperationException(e.Task.Message);
                }

                // Signals only for the matching task, so unrelated downloads never release the
                // waiting DownloadDataPackage.
                threadHelper.SetAutoResetEvent();
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Returns the flash file list, or null when both attempts throw COMException. Refurbish
        /// turns a null result into a DataPackageError exception. Other exception types propagate
        /// to the caller.
        /// </summary>
        internal IFlashingFiles3 LoadFlashingFiles()
        {
            try
            {
                return firmwareUpdate.GetListOfFlashFiles();
            }
            catch (COMException)
            {
                // Retry to avoid RPC_E_CALL_REJECTED exception.
                // It's caused by concurrent action in UI, e.g. Call Start() and ReadCertificates() at the same time. All COM operations to product
                // are passing via an IMessageFilter, that only allows serialized access to the COM interface. The "Call rejected" reply
                // is given when the call was immediately rejected. Best way to do is to retry after a short period of time.
                threadHelper.Sleep(random.Next(1, 2000));

                try
                {
                    return firmwareUpdate.GetListOfFlashFiles();
                }
                catch (COMException)
                {
                    // A second COM failure yields null rather than an exception.
                    return null;
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Exceptions raised after the log record is built are caught. They are stored as the
        /// completion error and as the log's error text, so OnCompleted still fires and the log is
        /// still written.
        /// </summary>
        private void Refurbish(DataPackageDescription dataPackageDescription)
        {
            // Built before any device work, so even a failed run has a log record.
            // RefurbishSucceed starts as false.
            refurbishLogInformation = CollectRefurbishLogInformation(dataPackageDescription);
            Exception exception = null;

            try
            {
                // The data package is prepared before the battery prompts, so a missing or corrupt
                // package fails without asking the user anything.
                PrepareDataPackage(dataPackageDescription);
                VerifyBatteryLevel();

                // A failed cast throws InvalidCastException, which the outer catch reports as the
                // completion error.
                firmwareUpdate = (IFirmwareUpdate7)product.Firmware.FirmwareUpdate;
                firmwareUpdate.OnProgressEvent += HandleFirmwareUpdateOnProgressEvent;
                firmwareUpdate.OnUserActionRequest += HandleFirmwareUpdateOnUserActionRequest;
                // Holding the object in a local makes the finally block unsubscribe from the same
                // instance that was subscribed, even if the field is reassigned during flashing.
                var firmware = firmwareUpdate;
                try
                {
                    ((ITaFramework8)product.TaFramework).TaDataPackageControl.LoadVariantConfiguration(dataPackageDescription.VplPath);
                    // The flash file list is read only after LoadVariantConfiguration has loaded
                    // the package's VPL.
                    var files = LoadFlashingFiles();
                    if (files == null)
                    {
                        throw new InvalidOperationException(Resources.DataPackageError);
                    }

                    ProgramPhone(files);
                }
                finally
                {
                    firmware.OnProgressEvent -= HandleFirmwareUpdateOnProgressEvent;
                    firmware.OnUserActionRequest -= HandleFirmwareUpdateOnUserActionRequest;
                }

                // Reached only when ProgramPhone, including any recovery retries, returns without
                // throwing.
                refurbishLogInformation.RefurbishSucceed = true;
            }
            catch (Exception ex)
            {
                exception = ex;
                refurbishLogInformation.RefurbishErrorText = ex.Message;
                Tracer<PapiRefurbish>.WriteError(ex);
            }

            // OnCompleted is raised before the log is written, so the UI learns the outcome even
            // if log writing is slow.
            RiseOnCompletedEvent(new FlashingCompletedEventArgs(fuseConnection, exception));
            WriteRefurbishLog();
        }

        /// <summary>
        /// Matches case-insensitively through ToLower, and any unknown text maps to Default. For
        /// example, "XML" gives Xml and "AT&amp;T XML" gives AttXml.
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
        /// Checks the mode being left, not the new one. Any change away from a mode that was online
        /// with the network available cancels the current download.
        /// </summary>
        private void HandleDownloadCanceled(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            if (currentDownloadTask != null && e.OldMode.IsOnlineMode && e.OldMode.IsNetworkAvailable)
            {
                downloadManager.CancelDownload(currentDownloadTask);
            }
        }

        /// <summary>
        /// Returns false when the VPL is missing, cannot be parsed, or when any mandatory
        /// CRC-verified file passes neither the cached check nor a real CRC comparison. Any
        /// exception also gives false, including a File element with no Crc or Name child. A VPL
        /// with no matching File elements counts as complete.
        /// </summary>
        private bool IsDataPackageComplete(DataPackageDescription dataPackageDescription)
        {
            if (!systemHelper.FileExists(dataPackageDescription.VplPath))
            {
                return false;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                using (var stream = systemHelper.GetStream(dataPackageDescription.VplPath))
                {
                    doc.Load(stream);
                }

                // Selects only File elements whose Optional child is the text 'false' and whose
                // EnableCRCVerification child is 'true'. Other files are not checked at all.
                XmlNodeList nodeList = doc.SelectNodes("/VariantPackingList/Variant/FileList/File[Optional='false' and EnableCRCVerification='true']");

                // File names are resolved against the VPL's folder. For example, a VPL at
                // C:\pkg\a.vpl with Name x.bin is checked as C:\pkg\x.bin.
                string packingListDirectory = System.IO.Path.GetDirectoryName(dataPackageDescription.VplPath);

                foreach (XmlElement el in nodeList)
                {
                    string expectedCrc = el.GetElementsByTagName("Crc")[0].InnerText;
                    string file = el.GetElementsByTagName("Name")[0].InnerText;

                    // The cached check runs first. The CRC is computed only for files that were
                    // not already marked with this expected value.
                    if (!dataPackage.DataPackageChecker.IsFileChecked(System.IO.Path.Combine(packingListDirectory, file), expectedCrc)
                        && !dataPackage.DataPackageChecker.IsFileCrcEqual(System.IO.Path.Combine(packingListDirectory, file), expectedCrc))
                    {
                        return false;
                    }
                }
            }
            catch (Exception)
            {
                // No need to log it since this datapackage is waiting to be downloaded
                return false;
            }

            return true;
        }

        /// <summary>
        /// Records every file selected by the same query as checked with its expected CRC, so later
        /// IsDataPackageComplete calls can skip computing CRCs. It loads the VPL by path, and any
        /// failure propagates to PrepareDataPackage, which wraps it.
        /// </summary>
        private void MarkDataPackageAsComplete(DataPackageDescription dataPackageDescription)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(dataPackageDescription.VplPath);

            XmlNodeList nodeList = doc.SelectNodes("/VariantPackingList/Variant/FileList/File[Optional='false' and EnableCRCVerification='true']");

            string packingListDirectory = System.IO.Path.GetDirectoryName(dataPackageDescription.VplPath);

            foreach (XmlElement el in nodeList)
            {
                string expectedCrc = el.GetElementsByTagName("Crc")[0].InnerText;
                string file = el.GetElementsByTagName("Name")[0].InnerText;

                dataPackage.DataPackageChecker.MarkFileAsChecked(System.IO.Path.Combine(packingListDirectory, file), expectedCrc);
            }
        }

        /// <summary>
        /// Runs three prompt loops in order: charger connected, battery readable, then battery
        /// above 25%. Each prompt raises OnAdvancedUserInteraction and blocks until
        /// SetAdvancedUserInteraction answers. Cancel or Abort throws, Ignore skips the current
        /// check, and any other answer such as Retry tests the condition again.
        /// </summary>
        private void VerifyBatteryLevel()
        {
            bool chargerNotConnected;
            // Only a Charging status counts as connected. Unknown, error and all other statuses
            // lead to the prompt.
            while ((chargerNotConnected = !IsChargerConnected()))
            {
                var e =
                    new AdvancedUserInteractionEventArgs(
                        fuseConnection,
                        Nokia.CareSuite.MultiTools.Papi.Properties.Resources.UPDATE_PHONE_CONNECT_CHARGER_TITLE,
                        Nokia.CareSuite.MultiTools.Papi.Properties.Resources.UPDATE_PHONE_CONNECT_CHARGER_MESSAGE,
                        CareMessageBoxButtons.RetryCancel);

                OnAdvancedUserInteraction(this, e);
                threadHelper.WaitOne();
                if (advancedUserInteractionResult == DialogResult.Cancel || advancedUserInteractionResult == DialogResult.Abort)
                {
                    // Refurbish catches this and reports it as the completion error.
                    throw new Exception("Operation canceled");
                }

                if (advancedUserInteractionResult == DialogResult.Ignore)
                {
                    // Ignoring the charger prompt moves on to the battery checks.
                    break;
                }
            }

            bool? batteryLevelEnough;
            // A null result means the battery bar could not be read.
            while ((batteryLevelEnough = IsBatteryLevelEnough()) == null)
            {
                var e =
                    new AdvancedUserInteractionEventArgs(
                        fuseConnection,
                        Nokia.CareSuite.MultiTools.Papi.Properties.Resources.RefurbishCantReadBatteryTitle,
                        Nokia.CareSuite.MultiTools.Papi.Properties.Resources.RefurbishCantReadBatteryMessage,
                        CareMessageBoxButtons.RetryCancel);

                OnAdvancedUserInteraction(this, e);
                threadHelper.WaitOne();
                if (advancedUserInteractionResult == DialogResult.Cancel || advancedUserInteractionResult == DialogResult.Abort)
                {
                    throw new Exception("Operation canceled");
                }

                if (advancedUserInteractionResult == DialogResult.Ignore)
                {
                    break;
                }
            }

            // For a bool?, null == false is false. So if the battery is still unreadable here, for
            // example after Ignore in the loop above, this loop is skipped and flashing proceeds.
            while ((batteryLevelEnough = IsBatteryLevelEnough()) == false)
            {
                var e =
                    new AdvancedUserInteractionEventArgs(
                        fuseConnection,
                        Nokia.CareSuite.MultiTools.Papi.Properties.Resources.UPDATE_PHONE_CHARGE_TITLE,
                        Nokia.CareSuite.MultiTools.Papi.Properties.Resources.UPDATE_PHONE_CHARGE_MESSAGE,
                        CareMessageBoxButtons.RetryCancel);

                OnAdvancedUserInteraction(this, e);
                threadHelper.WaitOne();
                if (advancedUserInteractionResult == DialogResult.Cancel || advancedUserInteractionResult == DialogResult.Abort)
                {
                    throw new Exception("Operation canceled");
                }

                if (advancedUserInteractionResult == DialogResult.Ignore)
                {
                    // Ignore accepts the low battery and lets flashing start.
                    return;
                }
            }
        }

        /// <summary>
        /// Returns at once when the package is already complete. Otherwise it downloads only when
        /// online mode is on, the network is available, and the VPL path starts with the download
        /// folder; a successful download is then recorded as checked. Every other case throws
        /// "corrupted".
        /// </summary>
        private void PrepareDataPackage(DataPackageDescription dataPackageDescription)
        {
            if (IsDataPackageComplete(dataPackageDescription))
            {
                return;
            }

            try
            {
                if (onlineAccess.ApplicationNetworkMode.IsOnlineMode
                    && onlineAccess.ApplicationNetworkMode.IsNetworkAvailable
                    && dataPackageDescription.VplPath.StartsWith(dataPackage.DownloadPath))
                {
                    DownloadDataPackage(dataPackageDescription.ProductCode);

                    MarkDataPackageAsComplete(dataPackageDescription);
                    return;
                }
            }
            catch (Exception e)
            {
                // Download and marking failures are rethrown with the VPL path, keeping the
                // original exception as the inner one.
                throw new InvalidOperationException(string.Format("The datapackage is corrupted. Vpl location : '{0}'.", dataPackageDescription.VplPath), e);
            }

            // Reached when offline, when no network is available, or when the VPL lies outside the
            // download folder.
            throw new InvalidOperationException(string.Format("The datapackage is corrupted. Vpl location : '{0}'.", dataPackageDescription.VplPath));
        }

        /// <summary>
        /// The sender is the connection id rather than this object.
        /// </summary>
        private void RiseOnCompletedEvent(FlashingCompletedEventArgs flashingCompletedEventArgs)
        {
            if (OnCompleted != null)
            {
                OnCompleted(fuseConnection.ConnectionId, flashingCompletedEventArgs);
            }
        }

        private void StopFirmwareUpdate()
        {
            try
            {
                firmwareUpdate.Stop();
                firmwareUpdate = null;
            }
            catch (COMException exp)
            {
                Tracer<PapiRefurbish>.WriteError(exp);
            }
        }

        /// <summary>
        /// Makes one flashing attempt. A COMException is traced and hands control to the recovery
        /// loop, while other exceptions reach Refurbish unchanged.
        /// </summary>
        private void ProgramPhone(IFlashingFiles3 files)
        {
            try
            {
                firmwareUpdate.ProgramPhone(files);
            }
            catch (COMException exp)
            {
                Tracer<PapiRefurbish>.WriteError(exp);

                RecoverPhone(files);
            }
        }

        /// <summary>
        /// Retries with no delay until a call returns. Each attempt uses ProgramPhone or
        /// RecoverPhone depending on RecoverWithProgramPhone, which a user action request during
        /// the previous attempt may have changed. The counter is tested before it is decremented,
        /// at values 10 down to 0, so the 11th failed attempt throws.
        /// </summary>
        private void RecoverPhone(IFlashingFiles3 files)
        {
            int recoveryCounter = 10;

            // The retry counter is to try recover more time.
            // In this way software has more chance to recover the phone.
            while (true)
            {
                try
                {
                    if (RecoverWithProgramPhone)
                    {
                        firmwareUpdate.ProgramPhone(files);
                    }
                    else
                    {
                        firmwareUpdate.RecoverPhone(files, true);
                    }
                }
                catch (COMException exp)
                {
                    // The code treats either of these HRESULTs as final. The first one, or a user
                    // abort, raises FlashingAborted, and the second raises RecoverProductError.
                    // Neither uses up the counter.
                    if (exp.ErrorCode == unchecked((int)0x8401F138) || UserRequestAbort)
                    {
                        throw new InvalidOperationException(Resources.FlashingAborted, exp);
                    }
                    else if (exp.ErrorCode == unchecked((int)0x8401F142))
                    {
                        throw new InvalidOperationException(Resources.RecoverProductError, exp);
                    }
                    else if (recoveryCounter-- <= 0)
                    {
                        throw new InvalidOperationException(Resources.RecoverProductError, exp);
                    }

                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// Downloads the latest variant for the product code into the package download folder and
        /// blocks until HandleDownloadCompleted signals. If that handler recorded an error, the
        /// method throws DownloadError with the error as the inner exception.
        /// </summary>
        private void DownloadDataPackage(string productCode)
        {
            var task = new File4BatchDownloadTask(onlineAccess.GetLatestVariant(productCode), dataPackage.DownloadPath);

            // Set before subscribing and starting, so the handlers can match events for this task
            // from the first one on.
            DownloadTaskId = task.Id;
            currentDownloadTask = task;

            try
            {
                downloadManager.DownloadProgressChanged += this.HandleDownloadProgressChanged;
                downloadManager.DownloadCompleted += this.HandleDownloadCompleted;
                onlineAccess.ApplicationNetworkMode.CurrentModeChanged += this.HandleDownloadCanceled;

                // All handlers are attached before the download starts, so an early completion
                // event is not missed.
                downloadManager.StartDownload(task);

                threadHelper.WaitOne();
            }
            finally
            {
                // Detached whether the wait ends normally or throws, so later downloads by other
                // code do not reach this instance.
                downloadManager.DownloadProgressChanged -= this.HandleDownloadProgressChanged;
                downloadManager.DownloadCompleted -= this.HandleDownloadCompleted;
                onlineAccess.ApplicationNetworkMode.CurrentModeChanged -= this.HandleDownloadCanceled;
            }

            if (DownloadTaskError != null)
            {
                Tracer<PapiRefurbish>.WriteError(DownloadTaskError);
                throw new InvalidOperationException(Resources.DownloadError, DownloadTaskError);
            }
        }

        /// <summary>
        /// Forwards progress only for this instance's task, tracing it and passing the task's
        /// percentage on as Downloading progress.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(DownloadTaskId))
            {
                Tracer<PapiRefurbish>.WriteInformation(Resources.DownloadDataPackageStringFormat, fuseConnection.ConnectionName, e.Task.ProgressPercentage, e.Task.Message);

                var handler = OnProgress;
                if (handler != null)
                {
                    var args = new FlashingProgressEventArgs(fuseConnection, e.Task.ProgressPercentage, e.Task.Message, OperationType.Downloading);
                    handler(this, args);
                }
            }
        }

        /// <summary>
        /// Forwards totalProgress as Flashing progress. partialProgress is only received, not
        /// forwarded.
        /// </summary>
        private void HandleFirmwareUpdateOnProgressEvent(string message, int totalProgress, int partialProgress)
        {
            Tracer<PapiRefurbish>.WriteInformation("Refurbish {0}: {1}% Message: {2}", fuseConnection.ConnectionName, totalProgress, message);

            var handler = OnProgress;
            if (handler != null)
            {
                var args = new FlashingProgressEventArgs(fuseConnection, totalProgress, message, OperationType.Flashing);
                handler(this, args);
            }
        }

        /// <summary>
        /// Resets RecoverWithProgramPhone, shows the message for the requested action, then blocks
        /// until SetUserInteraction answers. Types 3, 6, 7, 10 and 11 set the flag, so the next
        /// recovery attempt uses ProgramPhone; the other types use RecoverPhone. Types 8 to 11 and
        /// unknown values show the same message as type 0.
        /// </summary>
        private void HandleFirmwareUpdateOnUserActionRequest(int userActionType)
        {
            RecoverWithProgramPhone = false;

            switch (userActionType)
            {
                case 0:
                    var removeBattArgs = new UserInteractionEventArgs(
                        fuseConnection,
                        Resources.RemoveDefaultMessage,
                        CareMessageBoxButtons.OK) { ContinueAction = false };

                    OnUserActionRequest(removeBattArgs);

                    break;
                case 1:
                    var reconnectUsbcableArgs = new UserInteractionEventArgs(
                        fuseConnection,
                        Resources.ReconnectUsbCableMessage,
                        CareMessageBoxButtons.OK) { ContinueAction = false };

                    OnUserActionRequest(reconnectUsbcableArgs);

                    break;
                case 2:
                    var restartUsbCableArgs = new UserInteractionEventArgs(fuseConnection, Resources.RestartDeviceMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(restartUsbCableArgs);
                    break;
                case 3:
                    var retryArgs = new UserInteractionEventArgs(fuseConnection, Resources.RetryMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    RecoverWithProgramPhone = true;
                    OnUserActionRequest(retryArgs);
                    break;
                case 4:
                    var powerOnDutMessage = new UserInteractionEventArgs(fuseConnection, Resources.LongPressPowerMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(powerOnDutMessage);
                    break;
                case 5:
                    var powerHomeMessage = new UserInteractionEventArgs(fuseConnection, Resources.LongPressPowerAndHomeMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(powerHomeMessage);
                    break;
                case 6:
                    var longPressPowerMessage = new UserInteractionEventArgs(fuseConnection, Resources.RetryLongPressPowerMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    RecoverWithProgramPhone = true;
                    OnUserActionRequest(longPressPowerMessage);
                    break;
                case 7:
                    var longPressPowerHomeMessage = new UserInteractionEventArgs(fuseConnection, Resources.RetryLongPressPowerAndHomeMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    RecoverWithProgramPhone = true;
                    OnUserActionRequest(longPressPowerHomeMessage);
                    break;
                case 10:
                    var switchOffArgs = new UserInteractionEventArgs(fuseConnection, Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(switchOffArgs);
                    RecoverWithProgramPhone = true;
                    break;
                case 11:
                    var switchOngArgs = new UserInteractionEventArgs(fuseConnection, Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(switchOngArgs);
                    RecoverWithProgramPhone = true;
                    break;
                case 8:
                    var connectPhoneArgs = new UserInteractionEventArgs(fuseConnection, Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(connectPhoneArgs);
                    break;
                case 9:
                    var connectAccelerationArgs = new UserInteractionEventArgs(fuseConnection, Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(connectAccelerationArgs);
                    break;
                default:
                    var defaultArgs = new UserInteractionEventArgs(fuseConnection, Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK) { ContinueAction = false };
                    OnUserActionRequest(defaultArgs);
                    break;
            }

            // Blocks the firmware callback, so the update cannot continue before the user's
            // response has been passed to SetUserResponse.
            threadHelper.WaitOne();
        }

        /// <summary>
        /// The event starts with an empty handler, so the null check matters only if every handler
        /// has been removed.
        /// </summary>
        private void OnUserActionRequest(UserInteractionEventArgs userInteractionEventArgs)
        {
            var handler = OnUserInteraction;
            if (handler != null)
            {
                handler(this, userInteractionEventArgs);
            }
        }

        /// <summary>
        /// Returns true above 25%, false at or below 25%, and null if reading the charge fails. For
        /// example, with Maximum 4, Remaining 1 gives 0.25 and returns false, while Remaining 2
        /// gives 0.5 and returns true.
        /// </summary>
        private bool? IsBatteryLevelEnough()
        {
            try
            {
                IEnergyManagementCharging5 emCharging = (IEnergyManagementCharging5)((IEnergyManagement)product.EnergyManagement).EnergyManagementCharging;

                int maximum = emCharging.GetBatteryBar().Maximum;
                int remaining = emCharging.GetBatteryBar().Remaining;

                const double MinBatteryLevelInPercentage = 0.25;

                var chargingBatteryPercentVal = (double)remaining / (double)maximum;
                if (chargingBatteryPercentVal <= MinBatteryLevelInPercentage)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Unable to check battery level: " + ex.Message);
                return null;
            }

            return true;
        }

        /// <summary>
        /// A failed status query is treated as an Error status and returns false. The cast before
        /// the try is not covered by that catch.
        /// </summary>
        private bool IsChargerConnected()
        {
            IEnergyManagementCharging5 emCharging = (IEnergyManagementCharging5)((IEnergyManagement)product.EnergyManagement).EnergyManagementCharging;

            EnumEnergyManagementChargerStatus chargerStatus = EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusUnknown;

            try
            {
                chargerStatus = emCharging.GetChargerStatus();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("Energy Management Charger Status fails: " + ex.Message);
                chargerStatus = EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusError;
            }

            return (chargerStatus == EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusCharging);
        }

        /// <summary>
        /// The firmware version comes from the package description rather than the phone. The
        /// outcome fields start as failure, with no error text.
        /// </summary>
        private RefurbishLogInformation CollectRefurbishLogInformation(DataPackageDescription dataPackageDescription)
        {
            var logInformation = new RefurbishLogInformation
            {
                Esn = ProductInfoProvider.Esn,
                FirmwareVersion = dataPackageDescription.SoftwareVersion,
                Imei = ProductInfoProvider.Imei,
                Meid = ProductInfoProvider.Meid,
                ModelName = ProductInfoProvider.ModelName,
                Psn = ProductInfoProvider.Psn,
                TypeDesignator = ProductInfoProvider.TypeDesignator,
                RefurbishSucceed = false,
                RefurbishErrorText = null
            };
            return logInformation;
        }

        /// <summary>
        /// Does nothing when logging is disabled. Otherwise it writes the record to LogPath in the
        /// configured format. When the AT&amp;T format is selected and AttLogPath differs from
        /// LogPath, it writes a second copy there. Only RefurbishLoggerException is caught.
        /// </summary>
        private void WriteRefurbishLog()
        {
            try
            {
                if (papiRefurbishPreferences.LogEnabled)
                {
                    EnumLogFileFormat logFormat = ParseFileFormat(papiRefurbishPreferences.LogFormat);

                    refurbishLoggerWrapper.SetDiagnosticLogDirectory(papiRefurbishPreferences.LogPath, logFormat);
                    refurbishLoggerWrapper.WriteLog(refurbishLogInformation);

                    if (papiRefurbishPreferences.IsAttLogFormatSelected())
                    {
                        string trimmedLogPath = papiRefurbishPreferences.LogPath.TrimEnd('\\');
                        // The paths are compared ignoring case and trailing backslashes. For
                        // example, "C:\Logs\" and "c:\logs" are treated as equal, so the log is
                        // written only once.
                        bool isLogPathEqualsToAttLogPath = string.Equals(trimmedLogPath, papiRefurbishPreferences.AttLogPath.TrimEnd('\\'), StringComparison.InvariantCultureIgnoreCase);
                        if (!isLogPathEqualsToAttLogPath)
                        {
                            refurbishLoggerWrapper.SetDiagnosticLogDirectory(papiRefurbishPreferences.AttLogPath, logFormat);
                            refurbishLoggerWrapper.WriteLog(refurbishLogInformation);
                        }
                    }
                }
            }
            catch (RefurbishLoggerException ex)
            {
                Tracer<PapiRefurbish>.WriteError(ex);
            }
        }

        #endregion
    }
}
