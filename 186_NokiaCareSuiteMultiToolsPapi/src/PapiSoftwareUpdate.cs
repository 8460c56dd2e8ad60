/*
 * Drives a phone firmware update through the product API and relays its progress and questions to
 * the user interface. The helpers here find the variant configuration and flashing files for a
 * requested software version, downloading the data package first when they are missing and the
 * application is online. Flashing goes through firmwareUpdate, and a failed program call falls
 * into a bounded recovery loop. The user-action handler blocks on the system helper's auto-reset
 * event until the UI answers through SetUserInteraction or SetAdvancedUserInteraction. Downloads
 * block on the helper's manual-reset event, which HandleDownloadCompleted releases for the
 * matching task id. UserRequestAbort and RecoverWithProgramPhone are shared between these threads
 * and steer the recovery loop.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.Primitives;
using Nokia.CareSuite.Net;
using Nokia.ProductApi.EnergyManagement;
using Nokia.ProductApi.Firmware;
using Nokia.ProductApi.Framework;
using Nokia.ProductApi.Product;
using Nokia.ProductApi.ProductInformation;
using Tracer = Nokia.CareSuite.Diagnostics.Tracer<Nokia.CareSuite.MultiTools.Papi.PapiSoftwareUpdate>;
namespace Nokia.CareSuite.MultiTools.Papi
{
    ///<summary>
    /// PapiSoftwareUpdate
    ///</summary>
    internal sealed partial class PapiSoftwareUpdate : ISoftwareUpdate, IAdvancedUserInteraction
    {
        private const int StartOption = 576;
        /// <summary>
        /// Connection whose ProductType selects data packages and downloads and whose
        /// ConnectionName tags trace lines; it is also passed into every event args built here.
        /// </summary>
        private readonly NccdConnectionInternal fuseConnection;
        private readonly IProduct product;
        private readonly ISystemHelper systemHelper;
        private readonly IPapiDataPackage dataPackage;
        private readonly IApplicationNetworkMode applicationNetworkMode;
        private readonly IDownloadManager downloadManager;
        /// <summary>
        /// Firmware update interface that every flashing, recovery and file-listing call here goes
        /// through; it is the only non-readonly service field, and neither constructor sets it.
        /// </summary>
        private IFirmwareUpdate7 firmwareUpdate;
        /// <summary>
        /// Seeded from the current tick count and used for the random back-off in
        /// LoadFlashingFiles.
        /// </summary>
        private readonly Random random = new Random((int)DateTime.Now.Ticks);
        /// <summary>
        /// Last dialog result passed to SetAdvancedUserInteraction; it stays None until an answer
        /// arrives.
        /// </summary>
        private DialogResult advancedUserInteractionResult = DialogResult.None;

        #region IAdvancedUserInteraction Members

        public event EventHandler<FlashingProgressEventArgs> OnProgress;
        public event EventHandler<FlashingCompletedEventArgs> OnCompleted;

        /// <summary>
        /// Both interaction events start with an empty handler, so they stay non-null unless every
        /// handler, including that one, is removed; OnProgress and OnCompleted have no such
        /// default.
        /// </summary>
        public event EventHandler<UserInteractionEventArgs> OnUserInteraction = (e, o) => { };
        public event EventHandler<AdvancedUserInteractionEventArgs> OnAdvancedUserInteraction = (e, o) => { };
        #endregion

        /// <summary>
        /// Convenience constructor that supplies a new SystemHelper for queuing, sleeping and the
        /// two reset events.
        /// </summary>
        internal PapiSoftwareUpdate(
            NccdConnectionInternal fuseConnection,
            IProduct product,
            IPapiDataPackage dataPackage,
            IApplicationNetworkMode applicationNetworkMode,
            IDownloadManager downloadManager)
            : this(fuseConnection, product, dataPackage, applicationNetworkMode, downloadManager, new SystemHelper())
        {
        }

        /// <summary>
        /// Stores the collaborators only; the system helper is where work items, sleeps and both
        /// wait handles come from, so a caller can replace all of them here.
        /// </summary>
        internal PapiSoftwareUpdate(
            NccdConnectionInternal fuseConnection,
            IProduct product,
            IPapiDataPackage dataPackage,
            IApplicationNetworkMode applicationNetworkMode,
            IDownloadManager downloadManager,
            ISystemHelper systemHelper)
        {
            this.fuseConnection = fuseConnection;
            this.product = product;
            this.systemHelper = systemHelper;
            this.dataPackage = dataPackage;
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
        }
        /// <summary>
        /// Set from the UI side by the two user-interaction setters and read by RecoverPhone to
        /// stop retrying.
        /// </summary>
        internal bool UserRequestAbort { get; set; }
        #region DownloadTask

        /// <summary>
        /// Id of the download currently awaited; the completion and progress handlers ignore events
        /// whose task id differs, so reports for other tasks of the download manager have no
        /// effect.
        /// </summary>
        internal object DownloadTaskId { get; set; }
        /// <summary>
        /// Error of the awaited download, filled in by HandleDownloadCompleted and checked by
        /// DownloadDataPackage after the wait.
        /// </summary>
        internal Exception DownloadTaskError { get; set; }
        #endregion

        #region Fw Update control

        /// <summary>
        /// Makes the recovery loop call ProgramPhone instead of RecoverPhone; it is reset to false
        /// on each user-action request and set to true for action types 3, 6, 7, 10 and 11.
        /// </summary>
        internal bool RecoverWithProgramPhone { get; set; }
        #endregion

        #region Public methods
        /// <summary>
        /// Returns at once; the update runs as a work item queued through the system helper, with
        /// the version passed as its state.
        /// </summary>
        public void Start(string softwareVersion)
        {
            systemHelper.QueueWorkItem(SoftwareUpdate, softwareVersion);
        }

        /// <summary>
        /// Answers a pending user-action request: it passes continue or abort to the firmware
        /// update, records an abort, then releases the worker waiting in
        /// HandleFirmwareUpdateOnUserActionRequest.
        /// </summary>
        public void SetUserInteraction(bool continueAction)
        {
            if (continueAction)
            {
                firmwareUpdate.SetUserResponse(EnumFirmwareUpdateRecoveryUserResponse.PHONE_CONTINUE_OPERATION);
            }
            else
            {
                firmwareUpdate.SetUserResponse(EnumFirmwareUpdateRecoveryUserResponse.PHONE_ABORT_OPERATION);
                UserRequestAbort = true;
            }
            systemHelper.SetAutoResetEvent();
        }
        /// <summary>
        /// Records the dialog result and releases the same waiting worker; any result other than
        /// Cancel or Abort clears UserRequestAbort, so a later answer can undo an earlier abort.
        /// </summary>
        public void SetAdvancedUserInteraction(DialogResult dr)
        {
            advancedUserInteractionResult = dr;
            UserRequestAbort = (dr == DialogResult.Cancel || dr == DialogResult.Abort);
            systemHelper.SetAutoResetEvent();
        }
        #endregion

        /// <summary>
        /// Called by the download manager for finished tasks; only the awaited task records its
        /// error and releases the wait in DownloadDataPackage.
        /// </summary>
        internal void HandleDownloadCompleted(object sender, DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(DownloadTaskId))
            {
                DownloadTaskError = e.Task.Error;
                // A task in the Error state may carry no exception, so one is built from the task
                // message to make sure DownloadDataPackage sees a failure.
                if (e.Task.State == DownloadTaskState.Error)
                {
                    DownloadTaskError = new InvalidOperationException(e.Task.Message);
                }
                systemHelper.SetManualResetEvent();
            }
        }

        #region Fw Update helpers

        /// <summary>
        /// Stops the firmware update, tracing COM errors instead of rethrowing them, so the
        /// exception the caller is about to throw is the one that propagates.
        /// </summary>
        private void StopFirmwareUpdate()
        {
            try
            {
                firmwareUpdate.Stop();
            }
            catch (COMException exception)
            {
                Tracer.WriteError(exception);
            }
        }

        /// <summary>
        /// Flashes the given files; on a COM failure the error is traced and the same files go into
        /// the recovery loop, which either succeeds or throws InvalidOperationException.
        /// </summary>
        private void ProgramPhone(IFlashingFiles3 files)
        {
            try
            {
                firmwareUpdate.ProgramPhone(files);
            }
            catch (COMException exception)
            {
                Tracer.WriteError(exception);
                RecoverPhone(files);
            }
        }

        private void RecoverPhone(IFlashingFiles3 files)
        {
            // Failures are counted with a post-decrement, so the loop makes one first attempt plus
            // ten retries: the eleventh failure sees 0 and throws.
            var numberOfRetries = 10;
            do
            {
                try
                {
                    // Read on each pass, so a user-action request answered during a failed attempt
                    // can switch the next attempt between programming and recovery.
                    if (RecoverWithProgramPhone)
                    {
                        firmwareUpdate.ProgramPhone(files);
                    }
                    else
                    {
                        firmwareUpdate.RecoverPhone(files, true);
                    }
                }
                catch (COMException exception)
                {
                    // This error code or an abort from the UI ends the loop at once with the
                    // aborted message, without using the remaining retries.
                    if (exception.ErrorCode == -2080247496 || UserRequestAbort)
                    {
                        StopFirmwareUpdate();
                        throw new InvalidOperationException(Properties.Resources.FlashingAborted, exception);
                    }
                    // This error code is not retried and is reported as a recovery error.
                    if (exception.ErrorCode == -2080247486)
                    {
                        StopFirmwareUpdate();
                        throw new InvalidOperationException(Properties.Resources.RecoverProductError, exception);
                    }
                    if (numberOfRetries-- <= 0)
                    {
                        StopFirmwareUpdate();
                        throw new InvalidOperationException(Properties.Resources.RecoverProductError, exception);
                    }
                    // In a do-while, continue jumps to the always-true condition and starts
                    // another attempt; the break after the try is reached only when an attempt
                    // returns normally.
                    continue;
                }
                break;
            } while (true);
        }
        #endregion

        /// <summary>
        /// Loads the variant configuration for the connected product code and version; when it is
        /// not found locally and the application is online, the package is downloaded and the load
        /// is tried once more, with that result ignored. Offline, a miss is silent.
        /// </summary>
        private void LoadVariantConfiguration(string version)
        {
            // The cast assumes the detection information implements IProductDetectionInformation3;
            // if it does not, an InvalidCastException is thrown.
            var productDetectionInformation = ((IProductDetectionInformation3)product.ProductInformation.ProductDetection.ProductDetectionInformation);
            if (!LoadVariant(productDetectionInformation.ProductCode, version))
            {
                if (applicationNetworkMode.IsOnlineMode)
                {
                    DownloadDataPackage(productDetectionInformation.ProductCode, version);
                    LoadVariant(productDetectionInformation.ProductCode, version);
                }
            }
        }

        /// <summary>
        /// Follows the same local-then-download order as LoadVariantConfiguration, but a miss after
        /// both tries, or a miss while offline, throws DataPackageError instead of returning null.
        /// </summary>
        private IFlashingFiles3 GetFlashingFiles(string version)
        {
            var productDetectionInformation = ((IProductDetectionInformation3)product.ProductInformation.ProductDetection.ProductDetectionInformation);
            var flashingFiles = LoadFlashingFiles(productDetectionInformation.ProductCode, version);
            if (flashingFiles == null && applicationNetworkMode.IsOnlineMode)
            {
                DownloadDataPackage(productDetectionInformation.ProductCode, version);
                flashingFiles = LoadFlashingFiles(productDetectionInformation.ProductCode, version);
            }
            if (flashingFiles == null)
            {
                throw new InvalidOperationException(Properties.Resources.DataPackageError);
            }
            return flashingFiles;
        }

        /// <summary>
        /// Walks the VPL ids for the product type and code and loads the first whose software
        /// version equals the requested one, ignoring case; an empty list or no match gives false.
        /// </summary>
        private bool LoadVariant(string productCode, string version)
        {
            var vplIds = dataPackage.GetVpls(fuseConnection.ProductType, productCode);
            foreach (var vplId in vplIds)
            {
                var softwareVersion = dataPackage.GetSoftwareVersion(vplId);
                if (string.Compare(softwareVersion, version, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    try
                    {
                        var taFramework = (ITaFramework8) product.TaFramework;
                        var taDataPackageControl = taFramework.TaDataPackageControl;
                        taDataPackageControl.LoadVariantConfiguration(vplId);
                        return true;
                    }
                    catch (COMException)
                    {
                        // A COM failure while loading the matching VPL returns false at once,
                        // without trying later ids that carry the same version.
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Lists flash files only after the variant has loaded; a COM failure is retried once after
        /// a random pause of 1 to 1999 ms, since Random.Next excludes its upper bound. A second
        /// failure or a failed load yields null.
        /// </summary>
        private IFlashingFiles3 LoadFlashingFiles(string productCode, string version)
        {
            if (LoadVariant(productCode, version))
            {
                try
                {
                    return firmwareUpdate.GetListOfFlashFiles();
                }
                catch (COMException)
                {
                    systemHelper.Sleep(random.Next(1, 2000));
                    try
                    {
                        return firmwareUpdate.GetListOfFlashFiles();
                    }
                    catch (COMException)
                    {
                        return null;
                    }
                }
            }
            return null;
        }

        #region DownloadTask

        /// <summary>
        /// Starts a variant package download for the requested version into the data package's
        /// download path, then blocks the calling thread until HandleDownloadCompleted releases the
        /// manual-reset event for this task.
        /// </summary>
        private void DownloadDataPackage(string productCode, string version)
        {
            var productType = fuseConnection.ProductType;
            var variantPackageDownloadTask = new VariantPackageDownloadTask(productType, productCode, version, true, false, dataPackage.DownloadPath);
            DownloadTaskId = variantPackageDownloadTask.Id;
            // Handlers are attached before StartDownload so a quick completion is not missed, and
            // are removed once the wait ends.
            downloadManager.DownloadProgressChanged += HandleDownloadProgressChanged;
            downloadManager.DownloadCompleted += HandleDownloadCompleted;
            try
            {
                downloadManager.StartDownload(variantPackageDownloadTask);
                systemHelper.WaitOneManualResetEvent();
            }
            finally
            {
                downloadManager.DownloadProgressChanged -= HandleDownloadProgressChanged;
                downloadManager.DownloadCompleted -= HandleDownloadCompleted;
            }
            // Any recorded error, including one built for the Error state, is traced and rethrown
            // as DownloadError, so callers do not reach their second load attempt after a failed
            // download.
            if (DownloadTaskError != null)
            {
                Tracer.WriteError(DownloadTaskError);
                throw new InvalidOperationException(Properties.Resources.DownloadError, DownloadTaskError);
            }
        }

        /// <summary>
        /// Relays progress of the awaited download to OnProgress as a Downloading operation;
        /// OnProgress has no default handler, so it is copied and checked for null first.
        /// </summary>
        private void HandleDownloadProgressChanged(object sender, DownloadTaskChangedEventArgs e)
        {
            if (e.Task.Id.Equals(DownloadTaskId))
            {
                Tracer.WriteInformation(Properties.Resources.DownloadDataPackageStringFormat, fuseConnection.ConnectionName, e.Task.ProgressPercentage, e.Task.Message);
                var progress = OnProgress;
                if (progress != null)
                {
                    var args = new FlashingProgressEventArgs(fuseConnection, e.Task.ProgressPercentage, e.Task.Message, OperationType.Downloading);
                    progress(this, args);
                }
            }
        }
        #endregion

        #region Firmware update

        /// <summary>
        /// Relays firmware update progress as a Flashing operation using the total percentage;
        /// partialProgress is not reported.
        /// </summary>
        private void HandleFirmwareUpdateOnProgressEvent(string message, int totalProgress, int partialProgress)
        {
            Tracer.WriteInformation("SoftwareUpdate {0}: {1}% Message: {2}", fuseConnection.ConnectionName, totalProgress, message);
            var progress = OnProgress;
            if (progress != null)
            {
                var args = new FlashingProgressEventArgs(fuseConnection, totalProgress, message, OperationType.Flashing);
                progress(this, args);
            }
        }

        /// <summary>
        /// Maps the firmware update's user-action type to a message and raises OnUserInteraction,
        /// then blocks this thread until SetUserInteraction or SetAdvancedUserInteraction signals
        /// the auto-reset event. Unknown types fall to the default message with an OK button.
        /// </summary>
        private void HandleFirmwareUpdateOnUserActionRequest(int userActionType)
        {
            // Reset first, so the recovery loop switches to ProgramPhone only after one of the
            // retry-type requests below.
            RecoverWithProgramPhone = false;
            switch (userActionType)
            {
                case 0:
                    var eventArgs = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs);
                    break;
                case 1:
                    var eventArgs1 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.ReconnectUsbCableMessage)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs1);
                    break;
                case 2:
                    var eventArgs2 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RestartDeviceMessage)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs2);
                    break;
                case 3:
                    var eventArgs3 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RetryMessage)
                    {
                        ContinueAction = false
                    };
                    // Retry requests switch the next recovery attempt to ProgramPhone.
                    RecoverWithProgramPhone = true;
                    OnUserActionRequest(eventArgs3);
                    break;
                case 4:
                    var eventArgs4 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.LongPressPowerMessage)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs4);
                    break;
                case 5:
                    var eventArgs5 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.LongPressPowerAndHomeMessage)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs5);
                    break;
                case 6:
                    var eventArgs6 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RetryLongPressPowerMessage)
                    {
                        ContinueAction = false
                    };
                    RecoverWithProgramPhone = true;
                    OnUserActionRequest(eventArgs6);
                    break;
                case 7:
                    var eventArgs7 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RetryLongPressPowerAndHomeMessage)
                    {
                        ContinueAction = false
                    };
                    RecoverWithProgramPhone = true;
                    OnUserActionRequest(eventArgs7);
                    break;
                // Types 10 and 11 show the same default OK message as 8 and 9 but also switch
                // recovery to ProgramPhone, here after the event is raised.
                case 10:
                    var eventArgs10 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs10);
                    RecoverWithProgramPhone = true;
                    break;
                case 11:
                    var eventArgs11 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs11);
                    RecoverWithProgramPhone = true;
                    break;
                case 8:
                    var eventArgs8 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs8);
                    break;
                case 9:
                    var eventArgs9 = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgs9);
                    break;
                #endregion

                default:
                    var eventArgsDefault = new UserInteractionEventArgs(fuseConnection, Properties.Resources.RemoveDefaultMessage, CareMessageBoxButtons.OK)
                    {
                        ContinueAction = false
                    };
                    OnUserActionRequest(eventArgsDefault);
                    break;
            }
            systemHelper.WaitOneAutoResetEvent();
        }

        private void OnUserActionRequest(UserInteractionEventArgs userInteractionEventArgs)
        {
            var handler = OnUserInteraction;
            if (handler != null)
            {
                handler(this, userInteractionEventArgs);
            }
        }
        #region Battery level and charger check
        /// <summary>
        /// Returns false only when the remaining share of the battery bar is at or below 25
        /// percent: for example, 1 of 4 gives 0.25 and fails, while 2 of 4 gives 0.5 and passes.
        /// Any exception, including a null from the IEnergyManagementCharging5 cast, is traced and
        /// treated as enough battery.
        /// </summary>
        private bool IsBatteryLevelEnough()
        {
            try
            {
                var energyManagementCharging = product.EnergyManagement.EnergyManagementCharging as IEnergyManagementCharging5;
                int maxBatteryLevel = energyManagementCharging.GetBatteryBar().Maximum;
                int batteryLevelStatus = energyManagementCharging.GetBatteryBar().Remaining;
                const double lowestRemainingBatteryLevel = 0.25; // low battery level limit.
                // The cast makes this a floating-point division: a positive Remaining over a
                // Maximum of 0 gives infinity and 0 over 0 gives NaN, and both compare false
                // against 0.25, so the check passes.
                double remainig = (double)batteryLevelStatus / maxBatteryLevel;
                if (remainig <= lowestRemainingBatteryLevel)
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("Unable to check battery level: " + e.Message);
            }
            return true;
        }
        /// <summary>
        /// Returns true only when the reported status is Charging; a failed query, including a null
        /// from the as-cast, is traced and counted as NotCharging.
        /// </summary>
        private bool IsChargerConnected()
        {
            var energyManagementCharging = product.EnergyManagement.EnergyManagementCharging as IEnergyManagementCharging5;
            var chargerStatus = EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusUnknown;
            try
            {
                chargerStatus = energyManagementCharging.GetChargerStatus();
            }
            catch (Exception exception)
            {
                System.Diagnostics.Trace.WriteLine("Energy Management Charger Status fails: " + exception.Message);
                chargerStatus = EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusNotCharging;
            }
            return chargerStatus == EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusCharging;
        }
        #endregion
    }
}
