/*
 * The flashing step of the recovery, which the download completion starts on a worker thread: the
 * Product API's firmware update takes the data package and programs the phone, recovering it when
 * programming fails, and reports its progress and the user actions it needs.
 */
using Nokia.CareSuite.PlugIns.PapiRecovery.EventArgs;
using Nokia.CareSuite.PlugIns.PapiRecovery.Properties;
using Nokia.ProductApi.Firmware;
using Nokia.ProductApi.Framework;

namespace Nokia.CareSuite.PlugIns.PapiRecovery.RecoveryDialog
{
    public partial class RecoveryDialogModel
    {
        private void Flash()
        {
            FirmwareUpdate = (IFirmwareUpdate7)Product.Firmware.FirmwareUpdate;
            FirmwareUpdate.OnProgressEvent += HandleFirmwareUpdateOnProgressEvent;
            FirmwareUpdate.OnUserActionRequest += HandleFirmwareUpdateOnUserActionRequest;
            try
            {
                ((ITaFramework8)Product.TaFramework).TaDataPackageControl.LoadVariantConfiguration(DataPackageInfo.VplPath);
                FlashingFiles = FirmwareUpdate.GetListOfFlashFiles();
                ProgramPhone();
            }
            finally
            {
                FirmwareUpdate.OnProgressEvent -= HandleFirmwareUpdateOnProgressEvent;
                FirmwareUpdate.OnUserActionRequest -= HandleFirmwareUpdateOnUserActionRequest;
            }

            OnProgressChanged(new RecoveryProgressChangedEventArgs(100, Resources.RecoveryCompletedMessage, ProgressType.Completed));
        }
    }
}
