/*
 * Runs the software reset dialog: the data package first, then, with the charger and battery
 * checked (the user may retry, ignore or abort), the software reset; the Product API's requests
 * for the user's action are asked in the dialog, and the outcome closes it.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.Properties;
using Nokia.ProductApi.Firmware;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog
{
    internal sealed class SoftwareResetDialogPresenter
    {
        /// <summary>The resource names (without _MESSAGE, _TITLE) of the message shown for each user action.</summary>
        private static readonly Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string> UserActionMessages = new Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string>
        {
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT, "RECOVERY_CONNECTION_ERROR" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_USBPORT_SEARCH_TIMEOUT, "RECOVERY_VASCO_ERROR" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHPROG_CONNECT_TIMEOUT_FAILED_USING_ATP, "RECOVERY_CONNECTION_ERROR2" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE, "RECOVERY_VASCO_ERROR" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_ERROR_ABORT_PROCESS, "UPDATE_PHONE_REVIVE_CASE4" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER, "RECOVERY_CONNECTION_ERROR2" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP, "UPDATE_PHONE_REVIVE_CASE4" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_PHINFO_DIFF_PHASING_PORTS, "UPDATE_PHONE_RETRY_PF1" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET, "UPDATE_PHONE_RETRY_PF3" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_TIMEOUT, "UPDATE_PHONE_REMOVE_PF1" },
            { EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_FAILED, "UPDATE_PHONE_REMOVE_PF3" },
        };

        private readonly ISoftwareResetDialogView view;
        private readonly ISoftwareResetDialogModel model;

        public SoftwareResetDialogPresenter(ISoftwareResetDialogView view, ISoftwareResetDialogModel model)
        {
            this.view = view;
            this.model = model;
            model.ProgressChanged += (sender, e) => view.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
            model.DownloadProgressChanged += (sender, e) => view.SetCancelButtonEnabled(true);
            model.DownloadDataPackageCompleted += HandleDownloadDataPackageCompleted;
            model.UserActionRequested += HandleUserActionRequested;
            model.SoftwareResetCompleted += (sender, e) => Complete(e.Error, e.Cancelled);
        }

        public void HandleViewLoad()
        {
            view.SetProgress(0, Resources.Dialog_SetProgress_Verification, ProgressType.Normal);
            view.SetCancelButtonEnabled(false);
            model.DownloadDataPackageAsync();
        }

        public void HandleCancelButtonClick()
        {
            switch (view.ShowUserInteractionDialog(Resources.CancelDownloadConfirmationDialog_Message, Resources.CancelDownloadConfirmationDialog_Title, MessageBoxButtons.YesNoCancel))
            {
                case DialogResult.Yes:
                    model.CancelSoftwareReset(true);
                    break;
                case DialogResult.No:
                    model.CancelSoftwareReset(false);
                    break;
            }
        }

        private void HandleDownloadDataPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                Complete(e.Error, e.Cancelled);
                return;
            }

            view.SetCancelButtonEnabled(false);
            if (Check(model.IsChargerConnected, "UPDATE_PHONE_CONNECT_CHARGER") && Check(model.IsBatteryLevelEnough, "UPDATE_PHONE_CHARGE"))
            {
                model.SoftwareResetAsync();
            }
            else
            {
                Complete(null, true);
            }
        }

        /// <summary>Asks the user until the condition holds, or the user ignores it (true) or aborts (false).</summary>
        private bool Check(System.Func<bool> condition, string resourceName)
        {
            while (!condition())
            {
                var result = view.ShowUserInteractionDialog(
                    Resources.ResourceManager.GetString(resourceName + "_MESSAGE"),
                    Resources.ResourceManager.GetString(resourceName + "_TITLE"),
                    MessageBoxButtons.AbortRetryIgnore);
                if (result == DialogResult.Abort)
                {
                    return false;
                }

                if (result == DialogResult.Ignore)
                {
                    break;
                }
            }

            return true;
        }

        private void HandleUserActionRequested(object sender, UserActionRequestEventArgs e)
        {
            string resourceName;
            if (!UserActionMessages.TryGetValue(e.ActionType, out resourceName))
            {
                resourceName = "UPDATE_PHONE_REVIVE_CASE2";
            }

            var result = view.ShowUserInteractionDialog(
                Resources.ResourceManager.GetString(resourceName + "_MESSAGE"),
                Resources.ResourceManager.GetString(resourceName + "_TITLE"),
                MessageBoxButtons.OKCancel);
            e.ContinueAction = result != DialogResult.Cancel;
        }

        private void Complete(System.Exception error, bool canceled)
        {
            view.SoftwareResetError = error;
            view.Canceled = canceled;
            view.CloseSoftwareResetDialog();
        }
    }
}
