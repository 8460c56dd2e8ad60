/*
 * The product code change itself, run on the worker that ChangeProductCodeAsync queues: loads the
 * selected data package into the Product API, programs the phone with its flash files (recovering
 * it where programming fails), reports the outcome to the firmware repository and raises
 * ProductCodeChangeCompleted with the product code that the phone had before.
 */
namespace Nokia.CareSuite.PlugIns.PapiProductCodeChange.ProductCodeChangeDialog
{
    using System;
    using System.Diagnostics;
    using Nokia.CareSuite.Diagnostics;
    using Nokia.ProductApi.Firmware;
    using Nokia.ProductApi.Framework;

    internal sealed partial class ProductCodeChange
    {
        private void ProductCodeChangeCallback(object state)
        {
            Exception error = null;
            string previousProductCode = this.CurrentProductCode;
            var updateStopwatch = Stopwatch.StartNew();
            this.uri = 0;

            try
            {
                this.reportDataProvider.SetProductData(this.product, this.dataPackage);

                this.uri = 29;
                this.firmwareUpdate = (IFirmwareUpdate7)this.product.Firmware.FirmwareUpdate;
                this.firmwareUpdate.OnProgressEvent += this.HandleFirmwareUpdateOnProgressEvent;
                this.firmwareUpdate.OnUserActionRequest += this.HandleFirmwareUpdateOnUserActionRequest;
                try
                {
                    this.uri = 9;
                    ((ITaFramework8)this.product.TaFramework).TaDataPackageControl.LoadVariantConfiguration(this.dataPackage.VplPath);

                    this.uri = 37;
                    IFlashingFiles3 flashingFiles = this.firmwareUpdate.GetListOfFlashFiles();

                    this.uri = 35;
                    this.ProgramPhone(flashingFiles);
                    if (this.uri == 35)
                    {
                        this.uri = 46;
                    }
                }
                finally
                {
                    this.firmwareUpdate.OnProgressEvent -= this.HandleFirmwareUpdateOnProgressEvent;
                    this.firmwareUpdate.OnUserActionRequest -= this.HandleFirmwareUpdateOnUserActionRequest;
                }
            }
            catch (Exception ex)
            {
                Tracer<ProductCodeChange>.WriteError(ex, "Product code change failed.");
                error = ex;
            }

            updateStopwatch.Stop();
            this.reportDataProvider.SetDurations(this.downloadStopwatch.ElapsedMilliseconds, updateStopwatch.ElapsedMilliseconds);
            this.reportDataProvider.SetErrorData(error, this.uri);
            this.SendFiReReport();

            this.RaiseEvent(
                this.productCodeChangeCompleted,
                new ProductCodeChangeCompletedEventArgs(error, false) { PreviousProductCode = previousProductCode });
        }
    }
}
