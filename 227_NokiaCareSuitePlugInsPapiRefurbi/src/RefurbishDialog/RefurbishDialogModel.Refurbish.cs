/*
 * The refurbish itself, which RefurbishAsync starts on a worker thread after the data package is
 * there: the Product API's firmware update takes the data package and programs the phone
 * (recovering it when programming fails); then the report goes to the firmware repository, the
 * refurbish log is written, and the completion is raised.
 */
using System;
using System.Diagnostics;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.PapiRefurbish.EventArgs;
using Nokia.ProductApi.Firmware;
using Nokia.ProductApi.Framework;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish.RefurbishDialog
{
    internal sealed partial class RefurbishDialogModel
    {
        void RefurbishCallback(object state)
        {
            var updateStopwatch = Stopwatch.StartNew();
            Exception error = null;
            try
            {
                // The product's report data (its software version before the refurbish among them).
                reportDataProvider.SetProductData(product, dataPackage);
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex, "Reading the report data failed.");
            }

            try
            {
                uri = 29;   // Failed to get firmware update interface
                firmwareUpdate = (IFirmwareUpdate7)product.Firmware.FirmwareUpdate;
                firmwareUpdate.OnProgressEvent += HandleFirmwareUpdateOnProgressEvent;
                firmwareUpdate.OnUserActionRequest += HandleFirmwareUpdateOnUserActionRequest;
                try
                {
                    ((ITaFramework8)product.TaFramework).TaDataPackageControl.LoadVariantConfiguration(dataPackage.VplPath);
                    uri = 37;   // Getting list of flash files fails
                    var flashingFiles = firmwareUpdate.GetListOfFlashFiles();
                    uri = 35;   // Firmware update start failed
                    ProgramPhone(flashingFiles);
                    if (uri == 35)
                    {
                        uri = 46;   // Firmware update successful
                    }
                }
                finally
                {
                    firmwareUpdate.OnProgressEvent -= HandleFirmwareUpdateOnProgressEvent;
                    firmwareUpdate.OnUserActionRequest -= HandleFirmwareUpdateOnUserActionRequest;
                }

                refurbishLogInformation.RefurbishSucceed = true;
            }
            catch (Exception ex)
            {
                Tracer<RefurbishDialogModel>.WriteError(ex, "Refurbish failed.");
                error = ex;
                refurbishLogInformation.RefurbishErrorText = ex.Message;
            }

            reportDataProvider.SetDurations(downloadStopwatch.ElapsedMilliseconds, updateStopwatch.ElapsedMilliseconds);
            reportDataProvider.SetErrorData(error, uri);
            SendFiReReport();
            TryWriteRefurbishLog();
            RaiseEvent(ProgressChanged, new EventArgs.ProgressChangedEventArgs(100, null, error == null ? ProgressType.Completed : ProgressType.Faulted));
            RaiseEvent(RefurbishCompleted, new RefurbishCompletedEventArgs(error));
        }
    }
}
