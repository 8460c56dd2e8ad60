/*
 * Drives the firmware download view from user actions and model events, deciding when the Check
 * and Download actions are enabled and what is shown or cleared. Activate subscribes to the
 * model's events and sets up the initial state from the connected product and the network.
 * Deactivate unsubscribes and resets the view, so the two must be called in pairs. productCodeText
 * remembers the current code so that Check can be re-enabled when the network returns. Model
 * events and the timed download message may reach the view from threads other than the UI thread.
 */
using System.Threading;

namespace Nokia.CareSuite.PlugIns.FirmwareDownload
{
    /// <summary>
    /// FirmwareDownloadPresenter.
    /// </summary>
    internal sealed class FirmwareDownloadPresenter
    {
        private readonly IFirmwareDownloadView view;
        private readonly IFirmwareDownloadModel model;
        /// <summary>
        /// Set by Activate and by text edits, cleared by Deactivate, and read only when the network
        /// comes back.
        /// </summary>
        private string productCodeText;

        /// <summary>
        /// Initializes a new instance of the <see cref="FirmwareDownloadPresenter"/> class.
        /// </summary>
        /// <param name="firmwareDownloadView">firmwareDownloadView.</param>
        /// <param name="model">model.</param>
        public FirmwareDownloadPresenter(IFirmwareDownloadView firmwareDownloadView, IFirmwareDownloadModel model)
        {
            this.view = firmwareDownloadView;
            this.model = model;
        }

        /// <summary>
        /// FirmwareDownloadPresenter.HandleCheckAvailability.
        /// </summary>
        /// <param name="productCode">productCode.</param>
        public void HandleCheckAvailability(string productCode)
        {
            // Check stays disabled until HandleAvailabilityCheckCompleted re-enables it, which
            // prevents overlapping requests; the result arrives only through that event.
            this.view.DisableCheckAvailability();
            this.view.HideDownloadInfo();
            this.view.SetProgressIndicator(true);
            this.view.ShowCheckInfo();
            this.model.CheckAvailability(productCode);
        }

        /// <summary>
        /// FirmwareDownloadPresenter.HandleProductCodeTextChanged.
        /// </summary>
        /// <param name="text">text.</param>
        public void HandleProductCodeTextChanged(string text)
        {
            this.productCodeText = text;
            // Check is enabled only when there is text and the network is available and online.
            if (string.IsNullOrEmpty(text) || !this.model.IsNetworkAvailable())
            {
                this.view.DisableCheckAvailability();
            }
            else
            {
                this.view.EnableCheckAvailability();
            }

            // Any edit disables Download, because the firmware info already shown no longer
            // matches the code; a new successful check enables it again.
            this.view.DisableDownloadAvailability();
        }

        /// <summary>
        /// FirmwareDownloadPresenter.HandleDownloadClick.
        /// </summary>
        /// <param name="productType">productType.</param>
        /// <param name="productCode">productCode.</param>
        /// <param name="softwareVersion">softwareVersion.</param>
        /// <param name="downloadContentFiles">downloadContentFiles.</param>
        public void HandleDownloadClick(string productType, string productCode, string softwareVersion, bool downloadContentFiles)
        {
            this.model.Download(productType, productCode, softwareVersion, downloadContentFiles);
            // The timed message runs on a pool thread so that its four-second wait does not block
            // the caller.
            ThreadPool.QueueUserWorkItem(this.ShowDownloadInfoCallBack, productCode);
        }

        /// <summary>
        /// FirmwareDownloadPresenter.Activate.
        /// </summary>
        public void Activate()
        {
            // Subscribing twice without a Deactivate in between would run each handler twice.
            this.model.AvailabilityCheckCompleted += this.HandleAvailabilityCheckCompleted;
            this.model.NetworkAvailabilityChanged += this.HandleNetworkAvailabilityChanged;

            this.view.DisableDownloadAvailability();

            var productCode = this.model.ReadProductCode();
            this.productCodeText = productCode;
            if (string.IsNullOrEmpty(productCode))
            {
                this.view.DisableCheckAvailability();
            }
            else
            {
                this.view.SetProductCode(productCode);
                this.view.EnableCheckAvailability();
            }

            // Runs after the product-code branch so that a missing network overrides the enable
            // above.
            if (!this.model.IsNetworkAvailable())
            {
                this.view.ShowNetworkWarning();
                this.view.DisableCheckAvailability();
            }
        }

        /// <summary>
        /// FirmwareDownloadPresenter.Deactivate.
        /// </summary>
        public void Deactivate()
        {
            this.model.AvailabilityCheckCompleted -= this.HandleAvailabilityCheckCompleted;
            this.model.NetworkAvailabilityChanged -= this.HandleNetworkAvailabilityChanged;

            this.view.ClearEstimatedSize();
            this.view.ClearProductCode();
            this.productCodeText = null;
            this.view.ClearVariantName();
            this.view.ClearSoftwareVersion();

            this.view.DisableCheckAvailability();
            this.view.DisableDownloadAvailability();

            this.view.HideNetworkWarning();
        }

        /// <summary>
        /// FirmwareDownloadPresenter.ShowDownloadInfoCallBack.
        /// </summary>
        /// <param name="state">state.</param>
        private void ShowDownloadInfoCallBack(object state)
        {
            // The state is the product code passed by HandleDownloadClick; a null code prints as
            // empty text.
            var productCode = state as string;
            this.view.ShowDownloadInfo(string.Format("Datapackage with product code {0} queued for download", productCode));
            // The message stays visible for 4000 ms before it is hidden.
            Thread.Sleep(4000);
            this.view.HideDownloadInfo();
        }

        /// <summary>
        /// FirmwareDownloadPresenter.HandleAvailabilityCheckCompleted.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void HandleAvailabilityCheckCompleted(object sender, AvailabilityCheckCompletedEventArgs e)
        {
            // Success or failure, the progress indicator is stopped and Check is enabled again.
            this.view.SetProgressIndicator(false);
            this.view.HideCheckInfo();
            this.view.EnableCheckAvailability();

            if (e.Error == null)
            {
                this.view.SetFirmwareInfo(e.FirmwareInfo);
                this.view.EnableDownloadAvailability();
                this.view.HideError();
            }
            else
            {
                // An error with an inner exception shows the inner message, such as the real cause
                // inside the model's AggregateException. Cancellations and direct exceptions show
                // their own message.
                if (e.Error != null
                    && e.Error.InnerException != null)
                {
                    this.ClearAndDisableView();
                    this.view.ShowError(e.Error.InnerException.Message);
                }
                else
                {
                    this.ClearAndDisableView();
                    this.view.ShowError(e.Error.Message);
                }
            }
        }

        /// <summary>
        /// FirmwareDownloadPresenter.HandleNetworkAvailabilityChanged.
        /// </summary>
        /// <param name="sender">sender.</param>
        /// <param name="e">e.</param>
        private void HandleNetworkAvailabilityChanged(object sender, NetworkAvailabilityChangedEventArgs e)
        {
            // When the network returns, Download stays disabled until a new check succeeds. When
            // it is lost, firmware details already shown are cleared.
            if (e.NetworkAvailable == true)
            {
                this.view.HideNetworkWarning();
                if (!string.IsNullOrEmpty(this.productCodeText))
                {
                    this.view.EnableCheckAvailability();
                }
            }
            else
            {
                this.view.ShowNetworkWarning();
                this.view.DisableCheckAvailability();
                this.view.DisableDownloadAvailability();
                this.view.ClearSoftwareVersion();
                this.view.ClearVariantName();
                this.view.ClearEstimatedSize();
            }
        }

        /// <summary>
        /// FirmwareDownloadPresenter.ClearAndDisableView.
        /// </summary>
        private void ClearAndDisableView()
        {
            // Clears every shown firmware detail except the product code, so the user can retry
            // without retyping it.
            this.view.ClearEstimatedSize();
            this.view.ClearVariantName();
            this.view.ClearSoftwareVersion();
            this.view.DisableDownloadAvailability();
        }
    }
}
