/*
 * Connects the integrity-check view to the model: it hides the result on construction, subscribes
 * to the model's events and maps each one to a view update. When the model reports that starting
 * is possible, the check runs at once and synchronously. isProcessOngoing is set for that time, so
 * Deactivate refuses while the check runs.
 */
using System;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.EventArgs;
using Nokia.CareSuite.PlugIns.DeltaIntegrityCheck.Properties;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    internal class DeltaIntegrityCheckPresenter: IActivatable
    {
        private readonly IDeltaIntegrityCheckView view;
        private readonly IDeltaIntegrityCheckModel model;

        /// <summary>
        /// True only while StartOsIntegrityCheck runs; it is reset in finally, so an exception
        /// cannot leave deactivation blocked.
        /// </summary>
        private bool isProcessOngoing;

        public DeltaIntegrityCheckPresenter(IDeltaIntegrityCheckView view, IDeltaIntegrityCheckModel model)
        {
            this.model = model;
            this.view = view;

            this.view.HideResult();

            this.model.CurrentSoftwareVersionChanged += HandleCurrentSoftwareVersionChanged;
            this.model.NewSoftwareVersionChanged += HandleNewSoftwareVersionChanged;
            this.model.ProcessStartAvailableChanged += HandleModelProcessStartAvailableChanged;
            this.model.ProcessCompleted += HandleProcessCompleted;
            
        }

        public void HandleStartProcessButtonClick()
        {
            this.isProcessOngoing = true;
            try
            {
                this.model.StartOsIntegrityCheck();
            }
            finally
            {
                this.isProcessOngoing = false;
            }
        }

        public void Activate()
        {
            this.model.Activate();
        }

        public void Deactivate()
        {
            // A running check makes Deactivate throw, and the model's handlers stay attached in
            // that case.
            if (this.isProcessOngoing)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing);
            }
            this.model.Deactivate();
        }

        private void HandleProcessCompleted(object sender, ProcessCompletedEventArgs e)
        {
            // Cancellation is tested first, then success by a null exception; on success Status
            // can still be null when the reply lacked the result tag.
            if (e.Canceled){
                view.ShowProcessResultCanceled(Resources.ProcessCanceledMessage);
            }
            else if (e.Exception == null)
            {
                this.view.ShowProcessResultCompleted(e.Status);
            }
            else
            {              
                this.view.ShowProcessResultFailed(e.Exception.Message, e.Exception);                
            }
        }

        /// <summary>
        /// The start button follows the model's flag, and becoming available also triggers the
        /// check directly.
        /// </summary>
        private void HandleModelProcessStartAvailableChanged(object sender, IntegrityCheckAvailableChangedEventArgs e)
        {
            this.view.SetStartButtonState(e.IsAvailable);
            if (e.IsAvailable)
            {
                // The check starts by itself as soon as the device is ready, without a button
                // press. It runs under the isProcessOngoing guard so Deactivate is blocked meanwhile.
                this.HandleStartProcessButtonClick();
            }
            else
            {
                // When the device stops being ready, the previous result is hidden, so it is not
                // shown against a disconnected device.
                this.view.HideResult();
            }
        }

        private void HandleNewSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
        }

        private void HandleCurrentSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
        }

    }
}
