/*
 * Drives a phone product-code change: it downloads a variant data package, then programs the
 * phone's firmware on a worker thread and retries recovery when flashing fails.
 * DownloadDataPackageAsync subscribes to the download service and relays its progress both as
 * download progress and as overall progress. When the download completes, it unsubscribes and
 * forwards the result. ChangeProductCodeAsync queues the flashing work. ProgramPhone calls the
 * firmware update interface and, on a COM error, hands over to RecoverPhone. RecoverPhone chooses
 * between reprogramming and recovery, abort or retry, using the recoverWithProgramPhone and
 * UserRequestAbort state that the user-action handler writes. Battery, charger and product-code
 * queries read the product object directly, and SendFiReReport packs report data into a
 * FiReReport.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.CareSuite.PlugIns.DataPackageDownload;
    using Nokia.CareSuite.PlugIns.PapiProductCodeChange.Properties;
    using Nokia.CareSuite.Reporting.FiReReporting;
    using Nokia.ProductApi.EnergyManagement;
    using Nokia.ProductApi.Firmware;
    using Nokia.ProductApi.ProductInformation;
    using Nokia.ProductApi.Product;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading;
    using ProgressChangedEventArgs = Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProgressChangedEventArgs;

    internal sealed partial class ProductCodeChange
    {
        private readonly Nokia.ProductApi.Product.IProduct product;
        private readonly Nokia.CareSuite.Reporting.FiReReporting.IFiReReporting fiReReporting;
        private readonly Nokia.CareSuite.PlugIns.DataPackageDownload.IDataPackageDownload dataPackageDownload;
        private readonly IReportDataProvider reportDataProvider;
        private readonly ISystemHelper systemHelper;
        private readonly DataPackageInfo dataPackage;
        private readonly string adlSearchPath;
        /// <summary>
        /// Started in DownloadDataPackageAsync and stopped when the download completes.
        /// Stopwatch.Start does not reset the elapsed time, so a second download adds to the time
        /// already measured.
        /// </summary>
        private readonly Stopwatch downloadStopwatch = new Stopwatch();

        /// <summary>
        /// Target of every flashing call here (ProgramPhone, RecoverPhone, Stop, SetUserResponse).
        /// It is not readonly and is not set in the constructors.
        /// </summary>
        private Nokia.ProductApi.Firmware.IFirmwareUpdate7 firmwareUpdate;
        /// <summary>
        /// Written by RecoverPhone: 67 after a successful attempt, 321 on a user abort, 322 on an
        /// unrecoverable failure. It is left unchanged when the retries run out.
        /// </summary>
        private int uri;
        /// <summary>
        /// Selects the next recovery attempt. True means retry with ProgramPhone, and false means
        /// use RecoverPhone. Only the user-action handler sets it to true, and RecoverPhone clears
        /// it before every attempt.
        /// </summary>
        private bool recoverWithProgramPhone;
        private EventHandler<ProgressChangedEventArgs> progressChanged;
        private EventHandler<UserActionRequestEventArgs> userActionRequestEventArgs;
        private EventHandler<ProgressChangedEventArgs> downloadProgressChanged;
        private EventHandler<DownloadVariantPackageCompletedEventArgs> downloadVariantPackageCompleted;
        private EventHandler<ProductCodeChangeCompletedEventArgs> productCodeChangeCompleted;

        /// <summary>
        /// Uses the default ReportDataProvider and SystemHelper. The internal constructor below
        /// lets callers supply their own.
        /// </summary>
        public ProductCodeChange(DataPackageInfo dataPackage, Nokia.ProductApi.Product.IProduct product, IFiReReporting fiReReporting, Nokia.CareSuite.PlugIns.DataPackageDownload.IDataPackageDownload dataPackageDownload)
            : this(dataPackage, product, fiReReporting, dataPackageDownload, new ReportDataProvider(), new SystemHelper())
        {
        }

        internal ProductCodeChange(DataPackageInfo dataPackage, Nokia.ProductApi.Product.IProduct product, IFiReReporting fiReReporting, Nokia.CareSuite.PlugIns.DataPackageDownload.IDataPackageDownload dataPackageDownload, IReportDataProvider reportDataProvider, ISystemHelper systemHelper)
        {
            this.dataPackage = dataPackage;
            this.product = product;
            this.fiReReporting = fiReReporting;
            this.dataPackageDownload = dataPackageDownload;
            this.reportDataProvider = reportDataProvider;
            this.systemHelper = systemHelper;

            // The flash directory is read once here from the registry, so later registry changes
            // are not seen by this instance.
            this.adlSearchPath = this.ReadAdlSearchPath();
            this.recoverWithProgramPhone = false;
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged
        {
            add
            {
                // Lock-free subscribe: read the current delegate, build the combined one, and
                // install it only if the field still holds what was read. Otherwise retry with the
                // newer value so that a concurrent subscribe or unsubscribe is not lost.
                EventHandler<ProgressChangedEventArgs> eventHandler = this.progressChanged;
                EventHandler<ProgressChangedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ProgressChangedEventArgs> value2 = (EventHandler<ProgressChangedEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.progressChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                // Same compare-and-swap loop as add, but with Delegate.Remove. Removing a handler
                // that was never added leaves the list as it was.
                EventHandler<ProgressChangedEventArgs> eventHandler = this.progressChanged;
                EventHandler<ProgressChangedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ProgressChangedEventArgs> value2 = (EventHandler<ProgressChangedEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.progressChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public event EventHandler<UserActionRequestEventArgs> UserActionRequested
        {
            add
            {
                // Same compare-and-swap subscription as ProgressChanged, applied to the
                // user-action request delegate.
                EventHandler<UserActionRequestEventArgs> eventHandler = this.userActionRequestEventArgs;
                EventHandler<UserActionRequestEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<UserActionRequestEventArgs> value2 = (EventHandler<UserActionRequestEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.userActionRequestEventArgs, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<UserActionRequestEventArgs> eventHandler = this.userActionRequestEventArgs;
                EventHandler<UserActionRequestEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<UserActionRequestEventArgs> value2 = (EventHandler<UserActionRequestEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.userActionRequestEventArgs, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged
        {
            add
            {
                // Same compare-and-swap subscription, for download-only progress.
                EventHandler<ProgressChangedEventArgs> eventHandler = this.downloadProgressChanged;
                EventHandler<ProgressChangedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ProgressChangedEventArgs> value2 = (EventHandler<ProgressChangedEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.downloadProgressChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<ProgressChangedEventArgs> eventHandler = this.downloadProgressChanged;
                EventHandler<ProgressChangedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ProgressChangedEventArgs> value2 = (EventHandler<ProgressChangedEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.downloadProgressChanged, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted
        {
            add
            {
                // Same compare-and-swap subscription, for the download completion that is
                // forwarded from the download service.
                EventHandler<DownloadVariantPackageCompletedEventArgs> eventHandler = this.downloadVariantPackageCompleted;
                EventHandler<DownloadVariantPackageCompletedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<DownloadVariantPackageCompletedEventArgs> value2 = (EventHandler<DownloadVariantPackageCompletedEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.downloadVariantPackageCompleted, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<DownloadVariantPackageCompletedEventArgs> eventHandler = this.downloadVariantPackageCompleted;
                EventHandler<DownloadVariantPackageCompletedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<DownloadVariantPackageCompletedEventArgs> value2 = (EventHandler<DownloadVariantPackageCompletedEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.downloadVariantPackageCompleted, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        public event EventHandler<ProductCodeChangeCompletedEventArgs> ProductCodeChangeCompleted
        {
            add
            {
                // Same compare-and-swap subscription, for the completion of the whole product-code
                // change.
                EventHandler<ProductCodeChangeCompletedEventArgs> eventHandler = this.productCodeChangeCompleted;
                EventHandler<ProductCodeChangeCompletedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ProductCodeChangeCompletedEventArgs> value2 = (EventHandler<ProductCodeChangeCompletedEventArgs>)Delegate.Combine(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.productCodeChangeCompleted, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
            remove
            {
                EventHandler<ProductCodeChangeCompletedEventArgs> eventHandler = this.productCodeChangeCompleted;
                EventHandler<ProductCodeChangeCompletedEventArgs> eventHandler2;
                do
                {
                    eventHandler2 = eventHandler;
                    EventHandler<ProductCodeChangeCompletedEventArgs> value2 = (EventHandler<ProductCodeChangeCompletedEventArgs>)Delegate.Remove(eventHandler2, value);
                    eventHandler = Interlocked.CompareExchange(ref this.productCodeChangeCompleted, value2, eventHandler2);
                }
                while (eventHandler != eventHandler2);
            }
        }

        /// <summary>
        /// Set by the user-action handler to the opposite of the listener's answer. RecoverPhone
        /// treats true like a firmware user-abort error.
        /// </summary>
        internal bool UserRequestAbort { get; set; }

        internal string CurrentProductCode
        {
            get
            {
                try
                {
                    // The product code is only available through IProductDetectionInformation3. If
                    // the detection object does not implement it, the cast gives null and the
                    // fallback text is returned.
                    var productInformationDetection = this.product.ProductInformation.ProductDetection.ProductDetectionInformation as IProductDetectionInformation3;
                    if (productInformationDetection != null)
                    {
                        return productInformationDetection.ProductCode;
                    }
                }
                catch (COMException ex)
                {
                    // A COM failure while reading detection data is traced rather than thrown, so
                    // callers always get a string to display.
                    Tracer<PapiProductCodeChangeModel>.WriteError(ex);
                }

                return Resources.PropertyNotAvailable;
            }
        }

        public void DownloadDataPackageAsync()
        {
            // The stopwatch starts and the handlers are subscribed before the download begins, so
            // that no early progress or completion event is missed.
            this.downloadStopwatch.Start();
            this.dataPackageDownload.ProgressChanged += this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted += this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.dataPackageDownload.DownloadVariantPackageAsync(this.dataPackage);
        }

        public void ChangeProductCodeAsync()
        {
            // Only queues ProductCodeChangeCallback on the system helper and returns before the
            // change runs. Results arrive through the events.
            this.systemHelper.QueueUserWorkItem(this.ProductCodeChangeCallback);
        }

        public void CancelProductCodeChange(bool continueDownload)
        {
            // Only the package download is cancelled here. The continueDownload flag is passed
            // straight to the download service.
            this.dataPackageDownload.CancelAsync(continueDownload);
        }

        public bool IsBatteryLevelEnough()
        {
            try
            {
                // If the charging object lacks IEnergyManagementCharging5, the cast gives null and
                // the call below throws. The catch then logs it and the method reports the battery
                // as sufficient.
                IEnergyManagementCharging5 energyManagementCharging = this.product.EnergyManagement.EnergyManagementCharging as IEnergyManagementCharging5;
                var batteryMax = energyManagementCharging.GetBatteryBar().Maximum;
                var batteryRemaining = energyManagementCharging.GetBatteryBar().Remaining;
                // Battery bar read twice, then divided in double arithmetic. For example, 1 of 4
                // bars gives 0.25 and returns false, while 2 of 4 gives 0.5 and returns true.
                double batteryLevelRation = (double)batteryRemaining / batteryMax;
                if (batteryLevelRation <= 0.25)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Any failure to read the level is only traced, and the check falls through to
                // true, so a product that cannot report its battery is not blocked.
                Trace.WriteLine("Unable to check battery level: " + ex.Message);
            }

            return true;
        }

        public bool IsChargerConnected()
        {
            IEnergyManagementCharging5 energyManagementCharging = this.product.EnergyManagement.EnergyManagementCharging as IEnergyManagementCharging5;
            EnumEnergyManagementChargerStatus chargerStatus;
            try
            {
                // The call sits inside the try so that a failed read, or a null left by the cast
                // above, is caught. The charger status is then treated as not charging.
                chargerStatus = energyManagementCharging.GetChargerStatus();
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Energy Management Charger Status fails: " + ex.Message);
                chargerStatus = EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusNotCharging;
            }

            // Only the Charging status counts as connected. Every other status, including the
            // fallback after an error, gives false.
            return chargerStatus == EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusCharging;
        }

        private void SendFiReReport()
        {
            // All fields come from the report data provider except the operation name, which is
            // fixed to "ProductCodeChange".
            FiReReport fiReReport = new FiReReport(
                this.reportDataProvider.ProductType,
                this.reportDataProvider.ProductCode,
                this.reportDataProvider.BasicProductCode,
                reportDataProvider.HardwareId,
                this.reportDataProvider.Imei,
                this.reportDataProvider.Imsi,
                "ProductCodeChange",
                this.reportDataProvider.FlashDevice,
                this.reportDataProvider.FlashDeviceInfo,
                this.reportDataProvider.OperationDuration,
                this.reportDataProvider.DownloadDuration,
                this.reportDataProvider.UpdateDuration,
                this.reportDataProvider.OldFirmwareVersion,
                this.reportDataProvider.NewFirmwareVersion,
                this.reportDataProvider.FirmwareGrading,
                this.reportDataProvider.RDCertificationInfo,
                this.reportDataProvider.OldProductMode,
                this.reportDataProvider.OldProductMode,
                this.reportDataProvider.OldLanguagePackage,
                this.reportDataProvider.NewLanguagePackage,
                this.reportDataProvider.Uri,
                this.reportDataProvider.UriDescription,
                this.reportDataProvider.ApiError,
                this.reportDataProvider.ApiErrorMessage,
                this.reportDataProvider.DebugInformation,
                this.reportDataProvider.MultiRofsVersions,
                this.reportDataProvider.SelftestResults,
                this.reportDataProvider.EnoSoftwareVersion,
                this.reportDataProvider.UserSiteLanguage,
                this.reportDataProvider.TimeStamp,
                this.reportDataProvider.Ip,
                this.reportDataProvider.ApplicationName,
                this.reportDataProvider.ApplicationVersion,
                this.reportDataProvider.ApplicationVendor,
                this.reportDataProvider.UniqueComputerId,
                this.reportDataProvider.ServiceLayerInfo,
                this.reportDataProvider.SystemInfo);

            // Sent asynchronously, so this method returns without waiting for delivery.
            this.fiReReporting.SendAsync(fiReReport);
        }

        private void HandleFirmwareUpdateOnUserActionRequest(int userActionType)
        {
            EnumFirmwareUpdateRecoveryUserActionType actionType;
            // Maps the raw action code from the firmware to the recovery enum. Codes in this first
            // group make the next recovery attempt use RecoverPhone.
            switch (userActionType)
            {
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_CONNECT:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_DISCONNECT:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_FLASH_NOW_FAILED:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_RETRY_FLASHING:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_RETRY_FLASHING_FAILED:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_SWITCH_ON:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_SWITCH_ON_FAILED:
                    actionType = (EnumFirmwareUpdateRecoveryUserActionType)userActionType;
                    this.recoverWithProgramPhone = false;
                    break;
                // Codes in this group mark that the next retry should reprogram the phone with
                // ProgramPhone instead of running recovery.
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_PRESS_KEYS:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_PRESS_KEYS_FAILED:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_RETRY_FIRST_BOOTROM_PROGRAMMING:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_RETRY_FIRST_BOOTROM_PROGRAMMING_FAILED:
                case (int)EnumFirmwareUpdateRecoveryUserActionType.DEV_RETRY_OPERATING_SOFTWARE:
                    actionType = (EnumFirmwareUpdateRecoveryUserActionType)userActionType;
                    this.recoverWithProgramPhone = true;
                    break;
                default:
                    // Unknown codes are passed to listeners as DEV_UNKNOWN and keep recovery on
                    // RecoverPhone.
                    actionType = EnumFirmwareUpdateRecoveryUserActionType.DEV_UNKNOWN;
                    this.recoverWithProgramPhone = false;
                    break;
            }

            var eventArgs = new UserActionRequestEventArgs(actionType);
            // Listeners run synchronously through RaiseEvent, so by the next line ContinueAction
            // holds their answer.
            this.RaiseEvent(this.userActionRequestEventArgs, eventArgs);
            EnumFirmwareUpdateRecoveryUserResponse response = eventArgs.ContinueAction ? EnumFirmwareUpdateRecoveryUserResponse.PHONE_CONTINUE_OPERATION : EnumFirmwareUpdateRecoveryUserResponse.PHONE_ABORT_OPERATION;
            // An answer of not continuing is remembered, so that RecoverPhone stops retrying at
            // its next failure even if the firmware error code is not a user abort.
            this.UserRequestAbort = !eventArgs.ContinueAction;
            try
            {
                // A COM error while passing the answer back is only traced. The flashing flow
                // carries on and reacts to whatever error comes next.
                this.firmwareUpdate.SetUserResponse(response);
            }
            catch (COMException ex)
            {
                Tracer<ProductCodeChange>.WriteError(ex);
            }
        }

        private void ProgramPhone(IFlashingFiles3 flashingFiles)
        {
            try
            {
                // A COM failure on this first programming attempt is traced and then handed to the
                // recovery loop, which keeps it as the original cause.
                this.firmwareUpdate.ProgramPhone(flashingFiles);
            }
            catch (COMException ex)
            {
                Tracer<ProductCodeChange>.WriteError(ex);
                this.RecoverPhone(flashingFiles, ex);
            }
        }

        private void RecoverPhone(IFlashingFiles3 flashingFiles, Exception originalException)
        {
            // Retry budget. Because the test is counter-- > 0, failures continue at counter values
            // 10 down to 1. That gives up to eleven attempts in this loop: the first plus ten
            // retries. The eleventh failure throws.
            int counter = 10;
            while (true)
            {
                try
                {
                    if (this.recoverWithProgramPhone)
                    {
                        // The flag is cleared before the attempt, so a further ProgramPhone retry
                        // happens only if the user-action handler sets it again during this
                        // attempt.
                        this.recoverWithProgramPhone = false;
                        this.firmwareUpdate.ProgramPhone(flashingFiles);
                    }
                    else
                    {
                        this.recoverWithProgramPhone = false;
                        this.firmwareUpdate.RecoverPhone(flashingFiles, true);
                    }
                }
                catch (COMException ex)
                {
                    Tracer<ProductCodeChange>.WriteError(ex);
                    // The new message joins this attempt's error with the first programming error,
                    // so the thrown exception shows both.
                    var loopException = new Exception(string.Format("{0}, after {1}", ex.Message, originalException.Message));
                    // A firmware user-abort code, or a user who declined in the action handler,
                    // ends recovery at once. Flashing is stopped and the user abort is reported.
                    if (ex.ErrorCode == (int)EnumFirmwareUpdateRecoveryStatus.FR_USER_ABORT || this.UserRequestAbort)
                    {
                        this.StopFirmwareUpdate();
                        this.uri = 321;
                        throw new InvalidOperationException(Resources.FlashingAborted, loopException);
                    }
                    else if (ex.ErrorCode == (int)EnumFirmwareUpdateRecoveryStatus.FR_UNRECOVERABLE)
                    {
                        this.StopFirmwareUpdate();
                        this.uri = 322;
                        throw new InvalidOperationException(Resources.RecoverProductError, loopException);
                    }
                    else if (counter-- > 0)
                    {
                        continue;
                    }
                    else
                    {
                        // Retries exhausted: flashing is stopped and a recovery error is thrown,
                        // with the uri field left as it was.
                        this.StopFirmwareUpdate();
                        throw new InvalidOperationException(Resources.RecoverProductError, loopException);
                    }
                }

                // Reached only after an attempt succeeds without throwing.
                break;
            }

            this.uri = 67;
        }

        private void StopFirmwareUpdate()
        {
            try
            {
                // Stop failures are only traced, so that they do not hide the exception the caller
                // is about to throw.
                this.firmwareUpdate.Stop();
            }
            catch (COMException ex)
            {
                Tracer<ProductCodeChange>.WriteError(ex);
            }
        }

        private void HandleFirmwareUpdateOnProgressEvent(string message, int currentProgress, int totalProgress)
        {
            // Only the message and current step are forwarded, as Normal progress, to
            // ProgressChanged listeners.
            var eventArgs = new ProgressChangedEventArgs(currentProgress, message, ProgressType.Normal);
            this.RaiseEvent(this.progressChanged, eventArgs);
        }

        private void HandleDataPackageDownloadProgressChanged(object sender, Nokia.CareSuite.PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
        {
            // Download progress is raised twice: as DownloadProgressChanged for download-specific
            // views, and as ProgressChanged so that overall progress listeners also see the
            // download.
            this.RaiseEvent(this.downloadProgressChanged, new ProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal));
            this.RaiseEvent(this.progressChanged, new ProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal));
        }

        private void HandleDataPackageDownloadDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            // Stops timing and unsubscribes both handlers. This way a later
            // DownloadDataPackageAsync call subscribes once again, not twice, before the unchanged
            // completion args are forwarded.
            this.downloadStopwatch.Stop();
            this.dataPackageDownload.ProgressChanged -= this.HandleDataPackageDownloadProgressChanged;
            this.dataPackageDownload.DownloadVariantPackageCompleted -= this.HandleDataPackageDownloadDownloadVariantPackageCompleted;
            this.RaiseEvent(this.downloadVariantPackageCompleted, e);
        }

        /// <summary>
        /// The handler is passed in as a snapshot of the field, so the null check and the call use
        /// the same delegate even if another thread unsubscribes in between. Handlers run on the
        /// calling thread.
        /// </summary>
        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs eventArgs) where TEventArgs : EventArgs
        {
            if (handler != null)
            {
                handler(this, eventArgs);
            }
        }

        private string ReadAdlSearchPath()
        {
            // The value read from the registry must be a non-null string, because EndsWith is
            // called on it directly.
            string adlSearchPath = this.systemHelper.GetRegistryValue(@"Software\Nokia Mobile Phones\TssShared\Common\FlashUpdate_CS", "FlashDir");
            // Both separator kinds are checked, and at most one trailing character is removed. For
            // example, C:\Flash\ becomes C:\Flash, but C:\Flash\\ becomes C:\Flash\.
            if (adlSearchPath.EndsWith(Path.DirectorySeparatorChar.ToString()) || adlSearchPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                // The directory name shall not end in a path separator character.
                adlSearchPath = adlSearchPath.Remove(adlSearchPath.Length - 1);
            }

            return adlSearchPath;
        }
    }
}
