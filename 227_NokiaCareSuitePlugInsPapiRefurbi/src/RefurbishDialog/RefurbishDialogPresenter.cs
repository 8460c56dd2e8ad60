/*
 * Runs the refurbish dialog's workflow by reacting to model events and driving the view. Loading
 * the view starts the data package download with the cancel button disabled, and the first
 * download progress report enables it. When the download finishes, the presenter checks the
 * device, charger and battery through retry dialogs and then starts the refurbish. A cancel
 * confirmation and the download-completed handler share two flags and a reset event, so a pending
 * user answer is read before the completion decides anything. The dialog is closed through a
 * single completion path that hands the error and cancel state to the view.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.PapiRefurbish.Properties;
using Nokia.CareSuite.PlugIns.RefurbishLoggerWrapper;
using Nokia.ProductApi.Firmware;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog
{
	internal sealed class RefurbishDialogPresenter
	{
		private readonly IRefurbishDialogView view;
		private readonly IRefurbishDialogModel model;

		/// <summary>
		/// Set when the user answers Yes or No to the cancel confirmation, so a download that
		/// finishes without its own cancel flag is still treated as cancelled.
		/// </summary>
		private bool refurbishCanceled;
		/// <summary>
		/// Set only on a Yes answer, because that path already closes the dialog; the
		/// download-completed handler checks it so it does not close the dialog a second time.
		/// </summary>
		private bool completedEventRaised;
		private Dictionary<EnumFirmwareUpdateRecoveryUserActionType, String> userInteractionDialogMessages;
		private Dictionary<EnumFirmwareUpdateRecoveryUserActionType, String> userInteractionDialogTitles;

		/// <summary>
		/// Starts signaled so waits return at once, and is reset only while the cancel confirmation
		/// dialog is open.
		/// </summary>
		private readonly ManualResetEvent waitForCancelResultResetEvent = new ManualResetEvent(true);

		public RefurbishDialogPresenter(IRefurbishDialogView view, IRefurbishDialogModel model)
		{
			this.view = view;
			this.model = model;

			InitializeUserInteractionDialogData();

			// The model raises these events; handlers call the view, which moves the calls onto
			// its UI thread when needed.
			this.model.UserActionRequested += HandleModelUserActionRequested;
			this.model.ProgressChanged += HandleModelProgressChanged;
			this.model.DownloadProgressChanged += HandleDownloadProgressChanged;
			this.model.DownloadDataPackageCompleted += HandleModelDownloadDataPackageCompleted;
			this.model.RefurbishCompleted += HandleModelRefurbishCompleted;
			this.model.RefurbishLogWarningAppeared += HandleModelRefurbishLogWarningDialogAppeared;
		}

		public void HandleRefurbishDialogViewLoad()
		{
			// The download starts before the cancel button is disabled, and stays disabled until
			// the first download progress event arrives.
			model.DownloadDataPackageAsync();
			view.SetProgress(0, Resources.Dialog_SetProgress_Verification, ProgressType.Normal);
			view.SetCancelButtonEnabled(false);
		}

		public void HandleCancelButtonClick()
		{
			// Blocks the download-completed handler until the user has answered, so it sees the
			// final values of both flags.
			waitForCancelResultResetEvent.Reset();

			String continueWithCancelMessage = Resources.CancelDownloadConfirmationDialog_Message;
			String continueWithCancelTitle = Resources.CancelDownloadConfirmationDialog_Title;
			DialogResult result = view.ShowUserInteractionDialog(continueWithCancelMessage, continueWithCancelTitle, MessageBoxButtons.YesNoCancel);

			// Yes gives canceled=true and raised=true, No gives canceled=true and raised=false,
			// and Cancel leaves both false so the workflow goes on.
			refurbishCanceled = result == DialogResult.Yes || result == DialogResult.No;
			completedEventRaised = (result == DialogResult.Yes);

			// Signalled before the model is told to cancel, so a completion handler waiting on the
			// event is released as soon as the answer is known.
			waitForCancelResultResetEvent.Set();

			// Yes cancels and closes the dialog at once; No only asks the model to cancel and
			// leaves closing to the download-completed handler.
			switch (result)
			{
				case DialogResult.Yes:
					model.CancelRefurbish(true);
					HandleModelRefurbishCompleted(this.model, new RefurbishCompletedEventArgs(null, true));
					break;

				case DialogResult.No:
					model.CancelRefurbish(false);
					break;
			}
		}

		/// <summary>
		/// Only a connect timeout offers Retry; every other action type offers OK and Cancel.
		/// </summary>
		private static MessageBoxButtons GetUserInteractionDialogButtons(EnumFirmwareUpdateRecoveryUserActionType actionType)
		{
			switch (actionType)
			{
				case EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT:
					return MessageBoxButtons.RetryCancel;
				default:
					return MessageBoxButtons.OKCancel;
			}
		}

		private string GetUserInteractionDialogMessage(EnumFirmwareUpdateRecoveryUserActionType actionType)
		{
			// Action types missing from the map fall back to the same text used for a connect
			// timeout.
			if (userInteractionDialogMessages.ContainsKey(actionType))
			{
				return userInteractionDialogMessages[actionType];
			}

			return Resources.UPDATE_PHONE_REVIVE_CASE2_MESSAGE;
		}

		private string GetUserInteractionDialogTitle(EnumFirmwareUpdateRecoveryUserActionType actionType)
		{
			if (userInteractionDialogTitles.ContainsKey(actionType))
			{
				return userInteractionDialogTitles[actionType];
			}

			return Resources.UPDATE_PHONE_REVIVE_CASE2_TITLE;
		}

		private void InitializeUserInteractionDialogData()
		{
			userInteractionDialogMessages = new Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string>()
                {
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT, Resources.UPDATE_PHONE_REVIVE_CASE2_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT, Resources.RECOVERY_CONNECTION_ERROR_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_USBPORT_SEARCH_TIMEOUT, Resources.RECOVERY_VASCO_ERROR_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHPROG_CONNECT_TIMEOUT_FAILED_USING_ATP, Resources.RECOVERY_CONNECTION_ERROR2_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE, Resources.RECOVERY_VASCO_ERROR_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_ERROR_ABORT_PROCESS, Resources.UPDATE_PHONE_REVIVE_CASE4_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER, Resources.RECOVERY_CONNECTION_ERROR2_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP, Resources.UPDATE_PHONE_REVIVE_CASE4_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_PHINFO_DIFF_PHASING_PORTS, Resources.UPDATE_PHONE_RETRY_PF1_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET, Resources.UPDATE_PHONE_RETRY_PF3_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_TIMEOUT, Resources.UPDATE_PHONE_REMOVE_PF1_MESSAGE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_FAILED, Resources.UPDATE_PHONE_REMOVE_PF3_MESSAGE}
                };

			userInteractionDialogTitles = new Dictionary<EnumFirmwareUpdateRecoveryUserActionType, string>()
                {
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_CONNECT_TIMEOUT, Resources.UPDATE_PHONE_REVIVE_CASE2_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_HELLOPHONE_RECONNECT_TIMEOUT, Resources.RECOVERY_CONNECTION_ERROR_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_USBPORT_SEARCH_TIMEOUT, Resources.RECOVERY_VASCO_ERROR_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHPROG_CONNECT_TIMEOUT_FAILED_USING_ATP, Resources.RECOVERY_CONNECTION_ERROR2_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASH_FAILED_UNABLE_TO_COMMUNICATE, Resources.RECOVERY_VASCO_ERROR_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_ERROR_ABORT_PROCESS, Resources.UPDATE_PHONE_REVIVE_CASE4_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER, Resources.RECOVERY_CONNECTION_ERROR2_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_TOSTATUS_NVD_ERROR_USE_PLOADER_OR_REINSERT_ATP, Resources.UPDATE_PHONE_REVIVE_CASE4_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_PHINFO_DIFF_PHASING_PORTS, Resources.UPDATE_PHONE_RETRY_PF1_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_FLASHING_PORT_DIFFRENT_AFTER_RESET, Resources.UPDATE_PHONE_RETRY_PF3_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_TIMEOUT, Resources.UPDATE_PHONE_REMOVE_PF1_TITLE},
                    {EnumFirmwareUpdateRecoveryUserActionType.FUUATYPE_RECONNECT_SETMODE_FAILED, Resources.UPDATE_PHONE_REMOVE_PF3_TITLE}
                };
		}

		/// <summary>
		/// Any result other than Cancel, such as Retry or OK, sets ContinueAction to true and is
		/// passed back to the model through the event args.
		/// </summary>
		private void HandleModelUserActionRequested(object sender, UserActionRequestEventArgs e)
		{
			string message = GetUserInteractionDialogMessage(e.ActionType);
			string title = GetUserInteractionDialogTitle(e.ActionType);
			MessageBoxButtons buttons = GetUserInteractionDialogButtons(e.ActionType);

			DialogResult result = view.ShowUserInteractionDialog(message, title, buttons);

			e.ContinueAction = (result != DialogResult.Cancel);
		}

		private void HandleDownloadProgressChanged(object sender, PlugIns.DataPackageDownload.ProgressChangedEventArgs e)
		{
			// Unsubscribes on the first report, so the cancel button is enabled once and later
			// progress events do not touch it.
			this.model.DownloadProgressChanged -= HandleDownloadProgressChanged;
			view.SetCancelButtonEnabled(true);
		}

		private void HandleModelProgressChanged(object sender, PlugIns.PapiRefurbish.EventArgs.ProgressChangedEventArgs e)
		{
			view.SetProgress(e.ProgressPercentage, e.Message, e.ProgressType);
		}

		private void HandleModelDownloadDataPackageCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
		{
			// Waits for an open cancel confirmation to be answered before reading
			// refurbishCanceled.
			waitForCancelResultResetEvent.WaitOne();
			bool cancelled = e.Cancelled || refurbishCanceled;
			
			if (!cancelled && e.Error == null)
			{
				view.SetCancelButtonEnabled(false);
				// Waits again so that a confirmation opened just before the button was disabled is
				// answered before the checks start.
				waitForCancelResultResetEvent.WaitOne();

				// Repeats until the device is found; only Cancel stops the workflow, and it closes
				// the dialog as a cancelled run.
				while (!model.IsDeviceConnected())
				{
					var deviceConnectionResult = view.ShowUserInteractionDialog(Resources.ConnectionLostWithDeviceMessage, Resources.Feature_DisplayName, MessageBoxButtons.RetryCancel);
					if (deviceConnectionResult == DialogResult.Cancel)
					{
						model.CancelRefurbish(true);
						HandleModelRefurbishCompleted(this.model, new RefurbishCompletedEventArgs(null, true));
						return;
					}
				}
				// Ignore skips the charger check and keeps going, while Abort cancels and closes
				// the dialog the same way as in the device loop.
				while (!model.IsChargerConnected())
				{
					var dialogResult = view.ShowUserInteractionDialog(Resources.UPDATE_PHONE_CONNECT_CHARGER_MESSAGE, Resources.UPDATE_PHONE_CONNECT_CHARGER_TITLE, MessageBoxButtons.AbortRetryIgnore);
					if (dialogResult == DialogResult.Abort)
					{
						model.CancelRefurbish(true);
						HandleModelRefurbishCompleted(this.model, new RefurbishCompletedEventArgs(null, true));
						return;
					}
					if (dialogResult == DialogResult.Ignore)
					{
						break;
					}
				}
				// A null result means the battery level could not be read. Ignoring here can leave
				// it null, and the next loop is then skipped because null == false is false.
				while (!model.IsBatteryLevelEnough().HasValue)
				{
					var batteryDialogResult = view.ShowUserInteractionDialog(Resources.RefurbishCantReadBatteryMessage, 
						Resources.RefurbishCantReadBatteryTitle, 
						MessageBoxButtons.AbortRetryIgnore);
					if (batteryDialogResult == DialogResult.Abort)
					{
						model.CancelRefurbish(true);
						HandleModelRefurbishCompleted(this.model, new RefurbishCompletedEventArgs(null, true));
						return;
					}
					if (batteryDialogResult == DialogResult.Ignore)
					{
						break;
					}
				}
				// Runs only while the level is known and too low; for example, true or null ends
				// the loop at once.
				while (model.IsBatteryLevelEnough() == false)
				{
					var batteryDialogResult = view.ShowUserInteractionDialog(Resources.UPDATE_PHONE_CHARGE_MESSAGE, Resources.UPDATE_PHONE_CHARGE_TITLE, MessageBoxButtons.AbortRetryIgnore);
					if (batteryDialogResult == DialogResult.Abort)
					{
						model.CancelRefurbish(true);
						HandleModelRefurbishCompleted(this.model, new RefurbishCompletedEventArgs(null, true));
						return;
					}
					if (batteryDialogResult == DialogResult.Ignore)
					{
						break;
					}
				}
				// Reached after every check passed or was ignored; the refurbish's own progress
				// and completion come back through the model events.
				model.RefurbishAsync();
			}
			else if (!completedEventRaised)
			{
				// Covers a download error, a cancel by the download itself, or a No answer; a Yes
				// answer is skipped because it has already closed the dialog.
				HandleModelRefurbishCompleted(this.model, new RefurbishCompletedEventArgs(e.Error, cancelled));
			}
		}

		private void HandleModelRefurbishCompleted(object sender, RefurbishCompletedEventArgs e)
		{
			// The error and cancel state are set on the view before it is closed, so whoever reads
			// them after the dialog closes sees the final values.
			view.RefurbishError = e.Error;
			view.Canceled = e.Cancelled;
			view.CloseRefurbishDialog();
		}

		private void HandleModelRefurbishLogWarningDialogAppeared(object sender, RefurbishWarningEventArgs e)
		{
			view.ShowWarningDialog(e.LoggerError.Message);
		}
	}
}
