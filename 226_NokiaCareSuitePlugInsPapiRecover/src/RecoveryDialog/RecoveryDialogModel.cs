/*
 * Runs a product recovery in two stages: it downloads a variant data package, then flashes the
 * product on a worker thread. Start subscribes to the download component's events and starts the
 * asynchronous download. Download progress is relayed twice, once raw and once as recovery
 * progress. On download completion the handlers are detached, and flashing is queued only if the
 * download was not cancelled, aborted or failed. The UserRequestAbort and RecoverWithProgramPhone
 * flags are set by cancellation and by the user-action handler, and are read by the COM error
 * paths, which either retry recovery or stop the firmware update and throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.ProductApi.Firmware;
using Nokia.ProductApi.Product;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.PapiRecovery.Properties;
using Nokia.CareSuite.Preferences;

namespace Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog
{
    /// <summary>
    /// Represents the recovery model.
    /// </summary>
    public partial class RecoveryDialogModel : IRecoveryDialogModel
    {
        /// <summary>
        /// Occurs when progress changed.
        /// </summary>
        public event EventHandler<RecoveryProgressChangedEventArgs> ProgressChanged;

        /// <summary>
        /// Occurs when user action is requested.
        /// </summary>
        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        /// <summary>
        /// Occurs when recovery has completed.
        /// </summary>
        public event EventHandler<RecoveryCompletedEventArgs> RecoveryCompleted;

        /// <summary>
        /// Raised with the download component's completion arguments unchanged, with this model as
        /// sender, before recovery continues or ends.
        /// </summary>
        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadCompleted;
        /// <summary>
        /// Raised with the download component's raw progress arguments, just before the same
        /// progress is re-raised as ProgressChanged.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> DownloadProgressChanged;

        /// <summary>
        /// Set by CancelRecovery or by a declined user action. The download completion handler and
        /// the COM error paths in ProgramPhone and RecoverPhone read it to treat a failure as a
        /// user abort.
        /// </summary>
        internal bool UserRequestAbort { get; set; }

        /// <summary>
        /// When true, the next RecoverPhone attempt calls ProgramPhone instead of RecoverPhone. It
        /// is cleared before every attempt and set only by the user-action handler.
        /// </summary>
        internal bool RecoverWithProgramPhone { get; set; }

        /// <summary>
        /// Firmware-update object whose calls in this file report failures as COMException.
        /// </summary>
        private IFirmwareUpdate7 FirmwareUpdate { get; set; }

        private IFlashingFiles3 FlashingFiles { get; set; }

        /// <summary>
        /// Flash directory read once at construction by ReadAdlSearchPath, with at most one
        /// trailing separator removed.
        /// </summary>
        private string AdlSearchPath { get; set; }

        private DataPackageInfo DataPackageInfo { get; set; }

        private IConnection CurrentConnection { get; set; }

        private ISystem SystemHelper { get; set; }

        private IProduct Product { get; set; }

        private IDataPackageDownload DataPackageDownload { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="RecoveryDialogModel"/> class.
        /// </summary>
        /// <param name="dataPackageInfo">Data package info.</param>
        /// <param name="product">Product instance.</param>
        /// <param name="currentConnection">The current connection.</param>
        /// <param name="dataPackageDownload">The component to download a data package from the external server</param>
        public RecoveryDialogModel(DataPackageInfo dataPackageInfo, IProduct product, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences)
            : this(dataPackageInfo, product, currentConnection, dataPackageDownload, preferences, new SystemHelper())
        {
        }

        /// <summary>
        /// For test purpose
        /// </summary>
        /// <param name="dataPackageInfo"></param>
        /// <param name="product"></param>
        /// <param name="currentConnection"></param>
        /// <param name="dataPackageDownload"></param>
        /// <param name="preferences"></param>
        /// <param name="systemHelper"></param>
        internal RecoveryDialogModel(DataPackageInfo dataPackageInfo, IProduct product, IConnection currentConnection, IDataPackageDownload dataPackageDownload, IPreferences preferences, ISystem systemHelper)
        {
            Product = product;
            // SystemHelper must be assigned before ReadAdlSearchPath runs, because the registry
            // branch of that method calls SystemHelper.GetRegistryValue.
            SystemHelper = systemHelper;
            AdlSearchPath = ReadAdlSearchPath(preferences);
            DataPackageInfo = dataPackageInfo;
            RecoverWithProgramPhone = false;
            CurrentConnection = currentConnection;
            DataPackageDownload = dataPackageDownload;
        }

        /// <summary>
        /// Starts recovery process
        /// </summary>
        public void Start()
        {
            // Handlers are attached before the download starts so that no early event is missed.
            // If starting throws, they are detached again and the error is reported through
            // RecoveryCompleted instead of propagating. Removing a new delegate works because
            // delegates compare equal by target and method.
            try
            {
                DataPackageDownload.DownloadVariantPackageCompleted += new EventHandler<DownloadVariantPackageCompletedEventArgs>(HandleDownloadVariantPackageCompleted);
                DataPackageDownload.ProgressChanged += new EventHandler<ProgressChangedEventArgs>(HandleDownloadProgressChanged);
                DataPackageDownload.DownloadVariantPackageAsync(DataPackageInfo);
            }
            catch (Exception e)
            {
                DataPackageDownload.ProgressChanged -= new EventHandler<ProgressChangedEventArgs>(HandleDownloadProgressChanged);
                DataPackageDownload.DownloadVariantPackageCompleted -= new EventHandler<DownloadVariantPackageCompletedEventArgs>(HandleDownloadVariantPackageCompleted);
                OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = e });
            }
        }

        /// <summary>
        /// Passes continueDownload straight to the download component's CancelAsync, then marks the
        /// run as user-aborted. The completion handler then reports "Operation aborted by user."
        /// rather than flashing.
        /// </summary>
        public void CancelRecovery(bool continueDownload)
        {
            DataPackageDownload.CancelAsync(continueDownload);
            UserRequestAbort = true;
        }

        private void HandleDownloadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            OnDownloadProgressChanged(e);
            // Re-wraps the same percentage and message as normal-type recovery progress, so
            // listeners of ProgressChanged also see download progress.
            var recoveryProgressChangedEventArgs = new RecoveryProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal);
            OnProgressChanged(recoveryProgressChangedEventArgs);
        }

        private void HandleDownloadVariantPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            OnDownloadCompleted(e);
            // Both handlers are detached before anything else reacts to the outcome, so a later
            // Start subscribes exactly one copy of each again.
            DataPackageDownload.ProgressChanged -= new EventHandler<ProgressChangedEventArgs>(HandleDownloadProgressChanged);
            DataPackageDownload.DownloadVariantPackageCompleted -= new EventHandler<DownloadVariantPackageCompletedEventArgs>(HandleDownloadVariantPackageCompleted);
            // This progress of 1 is raised for every outcome, including errors and cancellation,
            // before the branches below run.
            var recoveryProgressChangedEventArgs = new RecoveryProgressChangedEventArgs(1, "Starting flashing...", ProgressType.Normal);
            OnProgressChanged(recoveryProgressChangedEventArgs);

            // The branches are checked in order: a real download error that was neither cancelled
            // nor user-aborted is reported as that error. A clean download goes on to flashing. A
            // cancelled or user-aborted download is reported as an abort, even if an error was
            // also set.
            if (!e.Cancelled && UserRequestAbort == false && e.Error != null)
            {
                OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = e.Error });
            }
            else if (!e.Cancelled && UserRequestAbort == false)
            {
                // Flashing runs on a queued work item, so the download completion callback returns
                // at once. Any exception from Flash becomes a RecoveryCompleted with that error,
                // and success raises RecoveryCompleted with no error.
                SystemHelper.QueueUserWorkItem(state =>
                    {
                        Tracer<RecoveryDialogModel>.WriteInformation("Recovery started.");
                        try
                        {
                            Flash();
                        }
                        catch (Exception ex)
                        {
                            Tracer<RecoveryDialogModel>.WriteError(ex, "Recovery failed.");
                            OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = ex });
                            return;
                        }

                        Tracer<RecoveryDialogModel>.WriteInformation("Recovery completed.");
                        OnRecoveryCompleted(new RecoveryCompletedEventArgs());
                    });
            }
            else
            {
                OnRecoveryCompleted(new RecoveryCompletedEventArgs { Error = new InvalidOperationException("Operation aborted by user.") });
            }
        }

        private void HandleFirmwareUpdateOnUserActionRequest(int userActionType)
        {
            // ContinueAction starts false, so with no subscriber, or a subscriber that leaves it
            // alone, the response sent back is an abort.
            UserActionRequestEventArgs userActionRequestEventArgs = new UserActionRequestEventArgs { ContinueAction = false };
            // Reset so that each request decides afresh whether the next recovery attempt should
            // use ProgramPhone.
            RecoverWithProgramPhone = false;
            switch ((EnumFirmwareUpdateRecoveryUserActionType)userActionType)
            {
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_USBPORT_SEARCH_TIMEOUT:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_USBPORT_SEARCH_TIMEOUT;
                    break;
                // This type is shown to the user as a hello-phone connect timeout, but it also
                // switches the next recovery attempt to ProgramPhone.
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHPROG_CONNECT_TIMEOUT_FAILED_USING_ATP:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT;
                    RecoverWithProgramPhone = true;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_ERROR_ABORT_PROCESS:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_ERROR_ABORT_PROCESS;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER;
                    RecoverWithProgramPhone = true;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP;
                    RecoverWithProgramPhone = true;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_TIMEOUT:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_TIMEOUT;
                    RecoverWithProgramPhone = true;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_FAILED:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_FAILED;
                    RecoverWithProgramPhone = true;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_PHINFO_DIFF_PHASING_PORTS:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_PHINFO_DIFF_PHASING_PORTS;
                    break;
                case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET;
                    break;
                // Unknown types are shown as a hello-phone connect timeout and do not set
                // RecoverWithProgramPhone.
                default:
                    userActionRequestEventArgs.ActionType = EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT;
                    break;
            }

            // The event is raised synchronously, so a subscriber's change to ContinueAction is
            // seen right after this call.
            OnUserActionRequest(userActionRequestEventArgs);

            EnumFirmwareUpdateRecoveryUserResponse response = EnumFirmwareUpdateRecoveryUserResponse.PHONE_ABORT_OPERATION;
            if (userActionRequestEventArgs.ContinueAction)
            {
                response = EnumFirmwareUpdateRecoveryUserResponse.PHONE_CONTINUE_OPERATION;
            }
            else
            {
                // A declined action also marks the run as user-aborted, so the next COM failure
                // stops the update instead of retrying.
                UserRequestAbort = true;
            }

            // A COM failure while sending the response is only logged, so this handler never
            // throws back into the firmware update.
            try
            {
                FirmwareUpdate.SetUserResponse(response);
            }
            catch (COMException ex)
            {
                Tracer<RecoveryDialogModel>.WriteError(ex);
            }
        }

        private void ProgramPhone()
        {
            try
            {
                FirmwareUpdate.ProgramPhone(FlashingFiles);
            }
            catch (COMException comException)
            {
                Tracer<RecoveryDialogModel>.WriteError(comException);
                // Either this specific COM error code or a prior user abort stops the firmware
                // update and throws FlashingAborted. Any other COM error falls through to the
                // retry loop in RecoverPhone, with this exception kept as the original cause.
                if (comException.ErrorCode == -2080247496 || UserRequestAbort)
                {
                    StopFirmwareUpdate();
                    throw new InvalidOperationException(Resources.FlashingAborted, comException);
                }
                else
                {
                    RecoverPhone(comException);
                }
            }
        }

        private void RecoverPhone(Exception originalException)
        {
            // The counter is post-decremented after each failure, so failures are retried while it
            // was still above zero. That gives one first attempt plus 10 retries, 11 attempts in
            // all, before RecoverProductError is thrown.
            int tryAgainCount = 10;
            while (true)
            {
                try
                {
                    // Only an attempt made while the flag is true uses ProgramPhone. Clearing it
                    // first means later retries use RecoverPhone unless the user-action handler
                    // sets it again in between.
                    if (RecoverWithProgramPhone)
                    {
                        RecoverWithProgramPhone = false;
                        FirmwareUpdate.ProgramPhone(FlashingFiles);
                    }
                    else
                    {
                        RecoverWithProgramPhone = false;
                        FirmwareUpdate.RecoverPhone(FlashingFiles, true);
                    }
                    break;
                }
                catch (COMException comException)
                {
                    Tracer<RecoveryDialogModel>.WriteError(comException);
                    // The message joins both failures, for example "X, after Y", where X is this
                    // attempt's COM message and Y is the message of the exception passed in.
                    var ex = new Exception(string.Format("{0}, after {1}", comException.Message, originalException.Message));
                    // Abort takes priority. This error code or a user abort stops the update with
                    // FlashingAborted, while the other listed code stops it at once with
                    // RecoverProductError and no further retries.
                    if (comException.ErrorCode == -2080247496 || UserRequestAbort)
                    {
                        StopFirmwareUpdate();
                        throw new InvalidOperationException(Resources.FlashingAborted, ex);
                    }
                    else if (comException.ErrorCode == -2080247486)
                    {
                        StopFirmwareUpdate();
                        throw new InvalidOperationException(Resources.RecoverProductError, ex);
                    }
                    else if (tryAgainCount-- > 0)
                    {
                        continue;
                    }
                    else
                    {
                        StopFirmwareUpdate();
                        throw new InvalidOperationException(Resources.RecoverProductError, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the firmware update, logging and swallowing any COM failure, so the exception that
        /// callers throw right after is the one that propagates.
        /// </summary>
        private void StopFirmwareUpdate()
        {
            try
            {
                FirmwareUpdate.Stop();
            }
            catch (COMException comException)
            {
                Tracer<RecoveryDialogModel>.WriteError(comException);
            }
        }

        private void OnDownloadProgressChanged(ProgressChangedEventArgs progressChangedEventArgs)
        {
            // The handler is copied to a local so that an unsubscription between the null check
            // and the call cannot leave a null delegate to invoke. The other On methods follow the
            // same pattern.
            var handler = this.DownloadProgressChanged;
            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        private void OnDownloadCompleted(DownloadVariantPackageCompletedEventArgs downloadVariantPackageCompletedEventArgs)
        {
            var handler = this.DownloadCompleted;
            if (handler != null)
            {
                handler(this, downloadVariantPackageCompletedEventArgs);
            }
        }

        /// <summary>
        /// totalProgress is not used; currentProgress is passed through unscaled as the progress
        /// value of a normal-type recovery progress event.
        /// </summary>
        private void HandleFirmwareUpdateOnProgressEvent(string message, int currentProgress, int totalProgress)
        {
            var progressChangedEventArgs = new RecoveryProgressChangedEventArgs(currentProgress, message, ProgressType.Normal);
            OnProgressChanged(progressChangedEventArgs);
        }

        private void OnProgressChanged(RecoveryProgressChangedEventArgs progressChangedEventArgs)
        {
            var handler = this.ProgressChanged;
            if (handler != null)
            {
                handler(this, progressChangedEventArgs);
            }
        }

        private void OnUserActionRequest(UserActionRequestEventArgs userActionRequestEventArgs)
        {
            var handler = this.UserActionRequested;
            if (handler != null)
            {
                handler(this, userActionRequestEventArgs);
            }
        }

        private void OnRecoveryCompleted(RecoveryCompletedEventArgs recoveryCompletedEventArgs)
        {
            var handler = this.RecoveryCompleted;
            if (handler != null)
            {
                handler(this, recoveryCompletedEventArgs);
            }
        }

        /// <summary>
        /// The path comes either from the registry, using a key and value name taken from
        /// preferences, or directly from the user flash directory preference, depending on a
        /// boolean preference.
        /// </summary>
        private string ReadAdlSearchPath(IPreferences preferences)
        {
            string flashPath;
            var readFromRegistry = preferences.GetApplicationPreferenceAccessor().Read<bool>("IsFlashDirectoryReadFromRegistry");
            if (readFromRegistry)
            {
                var regKeyFlashPath = preferences.GetApplicationPreferenceAccessor().Read<string>("FlashDirectoryRegistryKey");
                var regValueFlashPath = preferences.GetApplicationPreferenceAccessor().Read<string>("FlashDirectoryRegistryValue");
                flashPath = SystemHelper.GetRegistryValue(regKeyFlashPath, regValueFlashPath);
            }
            else
            {
                flashPath = preferences.GetApplicationPreferenceAccessor().Read<string>("UserFlashDirectory");
            }

            // One trailing separator of either kind is removed. For example, "C:\Flash\" becomes
            // "C:\Flash", but "C:\Flash\\" only becomes "C:\Flash\".
            if (flashPath.EndsWith(Path.DirectorySeparatorChar.ToString()) || flashPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                flashPath = flashPath.Remove(flashPath.Length - 1);
            }

            return flashPath;
        }
    }
}
