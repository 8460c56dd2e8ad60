namespace Nokia.CareSuite.MultiTools.Papi
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.MultiTools.Primitives;
    using Nokia.ProductApi.Firmware;
    using Tracer = Nokia.CareSuite.Diagnostics.Tracer<PapiSoftwareUpdate>;

    /// <summary>
    /// The update itself, run on the worker that Start queues.
    /// </summary>
    internal sealed partial class PapiSoftwareUpdate
    {
        /// <summary>
        /// Updates the product to the given software version: asks for the charger while the battery
        /// is low, loads the version's data package (downloading it when online), programs the product
        /// and reports the outcome through OnCompleted.
        /// </summary>
        private void SoftwareUpdate(object softwareVersion)
        {
            Exception exception = null;
            try
            {
                while (!IsChargerConnected() && !IsBatteryLevelEnough())
                {
                    OnAdvancedUserInteraction(this, new AdvancedUserInteractionEventArgs(
                        fuseConnection,
                        Properties.Resources.UPDATE_PHONE_CHARGE_TITLE,
                        Properties.Resources.UPDATE_PHONE_CHARGE_MESSAGE,
                        CareMessageBoxButtons.RetryCancel));
                    systemHelper.WaitOneAutoResetEvent();
                    if (UserRequestAbort)
                    {
                        throw new InvalidOperationException(Properties.Resources.FlashingAborted);
                    }

                    if (advancedUserInteractionResult == DialogResult.Ignore)
                    {
                        break;
                    }
                }

                firmwareUpdate = (IFirmwareUpdate7)product.Firmware.FirmwareUpdate;
                firmwareUpdate.OnProgressEvent += HandleFirmwareUpdateOnProgressEvent;
                firmwareUpdate.OnUserActionRequest += HandleFirmwareUpdateOnUserActionRequest;
                try
                {
                    LoadVariantConfiguration((string)softwareVersion);
                    ProgramPhone(GetFlashingFiles((string)softwareVersion));
                }
                finally
                {
                    firmwareUpdate.OnProgressEvent -= HandleFirmwareUpdateOnProgressEvent;
                    firmwareUpdate.OnUserActionRequest -= HandleFirmwareUpdateOnUserActionRequest;
                }
            }
            catch (Exception e)
            {
                exception = e;
                Tracer.WriteError(e);
            }

            var completed = OnCompleted;
            if (completed != null)
            {
                completed(this, new FlashingCompletedEventArgs(fuseConnection, exception));
            }
        }
    }
}
