/*
 * The software reset: the selected data package is made available (downloaded where it is not
 * local), then the Product API's firmware update programs the phone with it on a worker thread
 * (recovering the phone once when programming fails). The report of the operation goes to the
 * firmware repository.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.PlugIns.DataPackageDownload;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.Properties;
using Nokia.CareSuite.Reporting.FiReReporting;
using Nokia.ProductApi.EnergyManagement;
using Nokia.ProductApi.Firmware;
using Nokia.ProductApi.Framework;
using Nokia.ProductApi.Product;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset.SoftwareResetDialog
{
    internal sealed class SoftwareResetDialogModel : ISoftwareResetDialogModel
    {
        /// <summary>HRESULT of the Product API when programming was stopped.</summary>
        private const int OperationAborted = unchecked((int)0x8401F138);

        private readonly DataPackageInfo dataPackage;
        private readonly IProduct product;
        private readonly IFiReReporting fiReReporting;
        private readonly IDataPackageDownload dataPackageDownload;
        private readonly IReportDataProvider reportDataProvider;
        private readonly ISystemHelper systemHelper;
        private readonly Stopwatch downloadStopwatch = new Stopwatch();
        private IFirmwareUpdate7 firmwareUpdate;
        private bool userRequestAbort;
        private int uri;

        public SoftwareResetDialogModel(DataPackageInfo dataPackage, IProduct product, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload)
            : this(dataPackage, product, fiReReporting, dataPackageDownload, new ReportDataProvider(), new SystemHelper())
        {
        }

        internal SoftwareResetDialogModel(DataPackageInfo dataPackage, IProduct product, IFiReReporting fiReReporting, IDataPackageDownload dataPackageDownload, IReportDataProvider reportDataProvider, ISystemHelper systemHelper)
        {
            this.dataPackage = dataPackage;
            this.product = product;
            this.fiReReporting = fiReReporting;
            this.dataPackageDownload = dataPackageDownload;
            this.reportDataProvider = reportDataProvider;
            this.systemHelper = systemHelper;
        }

        public event EventHandler<EventArgs.ProgressChangedEventArgs> ProgressChanged;

        public event EventHandler<UserActionRequestEventArgs> UserActionRequested;

        public event EventHandler<DataPackageDownload.ProgressChangedEventArgs> DownloadProgressChanged;

        public event EventHandler<DownloadVariantPackageCompletedEventArgs> DownloadDataPackageCompleted;

        public event EventHandler<SoftwareResetCompletedEventArgs> SoftwareResetCompleted;

        public void DownloadDataPackageAsync()
        {
            downloadStopwatch.Start();
            dataPackageDownload.ProgressChanged += HandleDownloadProgressChanged;
            dataPackageDownload.DownloadVariantPackageCompleted += HandleDownloadCompleted;
            dataPackageDownload.DownloadVariantPackageAsync(dataPackage);
        }

        public void SoftwareResetAsync()
        {
            systemHelper.QueueUserWorkItem(state => SoftwareReset());
        }

        public void CancelSoftwareReset(bool continueDownload)
        {
            dataPackageDownload.CancelAsync(continueDownload);
        }

        public bool IsBatteryLevelEnough()
        {
            try
            {
                var battery = ((IEnergyManagementCharging5)product.EnergyManagement.EnergyManagementCharging).GetBatteryBar();
                return (double)battery.Remaining / battery.Maximum > 0.25d;
            }
            catch (COMException exception)
            {
                Tracer<SoftwareResetDialogModel>.WriteError(exception, "Unable to check the battery level.");
                return false;
            }
        }

        public bool IsChargerConnected()
        {
            try
            {
                return ((IEnergyManagementCharging5)product.EnergyManagement.EnergyManagementCharging).GetChargerStatus()
                    == EnumEnergyManagementChargerStatus.taEnergyManagementChargerStatusCharging;
            }
            catch (COMException exception)
            {
                Tracer<SoftwareResetDialogModel>.WriteError(exception, "Unable to read the charger status.");
                return false;
            }
        }

        private void SoftwareReset()
        {
            var updateStopwatch = Stopwatch.StartNew();
            Exception error = null;
            try
            {
                reportDataProvider.SetProductData(product, dataPackage);
            }
            catch (Exception exception)
            {
                Tracer<SoftwareResetDialogModel>.WriteError(exception, "Reading the report data failed.");
            }

            try
            {
                uri = 29;   // Failed to get firmware update interface
                firmwareUpdate = (IFirmwareUpdate7)product.Firmware.FirmwareUpdate;
                firmwareUpdate.OnProgressEvent += HandleFirmwareUpdateProgress;
                firmwareUpdate.OnUserActionRequest += HandleFirmwareUpdateUserActionRequest;
                try
                {
                    ((ITaFramework8)product.TaFramework).TaDataPackageControl.LoadVariantConfiguration(dataPackage.VplPath);
                    uri = 37;   // Getting list of flash files fails
                    var flashingFiles = firmwareUpdate.GetListOfFlashFiles();
                    uri = 35;   // Firmware update start failed
                    Program(flashingFiles);
                }
                finally
                {
                    firmwareUpdate.OnProgressEvent -= HandleFirmwareUpdateProgress;
                    firmwareUpdate.OnUserActionRequest -= HandleFirmwareUpdateUserActionRequest;
                }
            }
            catch (Exception exception)
            {
                Tracer<SoftwareResetDialogModel>.WriteError(exception, "Software reset failed.");
                error = exception;
            }

            reportDataProvider.SetDurations(downloadStopwatch.ElapsedMilliseconds, updateStopwatch.ElapsedMilliseconds);
            reportDataProvider.SetErrorData(error, uri);
            fiReReporting.SendAsync(new FiReReport(
                reportDataProvider.ProductType, reportDataProvider.ProductCode, reportDataProvider.BasicProductCode,
                reportDataProvider.HardwareId, reportDataProvider.Imei, reportDataProvider.Imsi, "Software Reset",
                reportDataProvider.FlashDevice, reportDataProvider.FlashDeviceInfo, reportDataProvider.OperationDuration,
                reportDataProvider.DownloadDuration, reportDataProvider.UpdateDuration, reportDataProvider.OldFirmwareVersion,
                reportDataProvider.NewFirmwareVersion, reportDataProvider.FirmwareGrading, reportDataProvider.RDCertificationInfo,
                reportDataProvider.OldProductMode, reportDataProvider.OldProductMode, reportDataProvider.OldLanguagePackage,
                reportDataProvider.NewLanguagePackage, reportDataProvider.Uri, reportDataProvider.UriDescription,
                reportDataProvider.ApiError, reportDataProvider.ApiErrorMessage, reportDataProvider.DebugInformation,
                reportDataProvider.MultiRofsVersions, reportDataProvider.SelftestResults, reportDataProvider.EnoSoftwareVersion));

            RaiseEvent(ProgressChanged, new EventArgs.ProgressChangedEventArgs(100, null, error == null ? ProgressType.Completed : ProgressType.Faulted));
            RaiseEvent(SoftwareResetCompleted, new SoftwareResetCompletedEventArgs(error, false));
        }

        private void Program(IFlashingFiles3 flashingFiles)
        {
            try
            {
                firmwareUpdate.ProgramPhone(flashingFiles);
                uri = 46;   // Firmware update successful
                return;
            }
            catch (COMException exception)
            {
                Tracer<SoftwareResetDialogModel>.WriteError(exception, "Programming the phone failed, recovering it.");
                if (exception.ErrorCode == OperationAborted || userRequestAbort)
                {
                    uri = 321;   // Recovery flashing aborted by user
                    throw new InvalidOperationException(Resources.FlashingAborted, exception);
                }
            }

            try
            {
                firmwareUpdate.RecoverPhone(flashingFiles, true);
                uri = 67;   // Firmware update successful with Retry
            }
            catch (COMException exception)
            {
                uri = 322;   // Recovery flashing failed
                firmwareUpdate.Stop();
                throw new InvalidOperationException(Resources.RecoverProductError, exception);
            }
        }

        private void HandleFirmwareUpdateProgress(string message, int totalProgress, int partialProgress)
        {
            RaiseEvent(ProgressChanged, new EventArgs.ProgressChangedEventArgs(totalProgress, message, ProgressType.Normal));
        }

        private void HandleFirmwareUpdateUserActionRequest(int userActionType)
        {
            var e = new UserActionRequestEventArgs((EnumFirmwareUpdateRecoveryUserActionType)userActionType);
            RaiseEvent(UserActionRequested, e);
            userRequestAbort = !e.ContinueAction;
            firmwareUpdate.SetUserResponse(e.ContinueAction
                ? EnumFirmwareUpdateRecoveryUserResponse.PHONE_CONTINUE_OPERATION
                : EnumFirmwareUpdateRecoveryUserResponse.PHONE_ABORT_OPERATION);
        }

        private void HandleDownloadProgressChanged(object sender, DataPackageDownload.ProgressChangedEventArgs e)
        {
            RaiseEvent(DownloadProgressChanged, e);
            RaiseEvent(ProgressChanged, new EventArgs.ProgressChangedEventArgs(e.ProgressPercentage, e.ProgressMessage, ProgressType.Normal));
        }

        private void HandleDownloadCompleted(object sender, DownloadVariantPackageCompletedEventArgs e)
        {
            downloadStopwatch.Stop();
            dataPackageDownload.ProgressChanged -= HandleDownloadProgressChanged;
            dataPackageDownload.DownloadVariantPackageCompleted -= HandleDownloadCompleted;
            RaiseEvent(DownloadDataPackageCompleted, e);
        }

        private void RaiseEvent<TEventArgs>(EventHandler<TEventArgs> handler, TEventArgs e) where TEventArgs : System.EventArgs
        {
            if (handler != null)
            {
                handler(this, e);
            }
        }
    }
}
