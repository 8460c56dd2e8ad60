using System;
using Nokia.CareSuite.PlugIns.GammaRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.GammaRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.GammaRefurbish
{
    /// <summary>
    /// Presenter class for Gamma Refurbish plug-in.
    /// </summary>
    internal class GammaRefurbishPresenter : IActivatable
    {
        private readonly IGammaRefurbishView view;
        private readonly IGammaRefurbishModel model;
        /// <summary>
        /// Stays true for as long as the refurbish dialog is open; Deactivate checks it.
        /// </summary>
        private bool isRefurbishOngoing;

        /// <summary>
        /// Initializes a new instance of the GammaRefurbishPresenter class.
        /// </summary>
        /// <param name="view">The view to use.</param>
        /// <param name="model">The model to use.</param>
        public GammaRefurbishPresenter(IGammaRefurbishView view, IGammaRefurbishModel model)
        {
            this.model = model;
            this.view = view;

            // The presenter subscribes in its constructor and never unsubscribes, so it lives as
            // long as the model.
            this.model.CurrentSoftwareVersionChanged += HandleCurrentSoftwareVersionChanged;
            this.model.NewSoftwareVersionChanged += HandleNewSoftwareVersionChanged;
            this.model.RefurbishAvailableChanged += HandleModelRefurbishAvailableChanged;
        }

        /// <summary>
        /// Handles the refurbish start button click.
        /// </summary>
        public void HandleRefurbishButtonClick()
        {
            //Suppress hardware events only temporarily so that user can cancel the
            //refurbish in case the model suddenly disconnects before refurbish. 
            model.SuppressEvents();
            // The finally block clears this flag and resumes events even when the dialog throws,
            // so suppression never outlives the dialog.
            isRefurbishOngoing = true;
            try
            {
                view.ShowRefurbishDialog();
            }
            finally
            {
                isRefurbishOngoing = false;
                model.RestoreEvents();
            }
        }

        ///<summary>
        /// Activate object.
        ///</summary>
        public void Activate()
        {
            model.Activate();
        }

        ///<summary>
        /// Deactivate object.
        ///</summary>
        public void Deactivate()
        {
            // Deactivation is refused while the dialog is open, because the model's events are
            // suppressed and its handlers are still needed.
            if (isRefurbishOngoing)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing);
            }
            model.Deactivate();
        }

        /// <summary>
        /// Handles refurbish completion.
        /// </summary>
        /// <param name="refurbishError">The exception thrown during refurbish or null</param>
        /// <param name="canceled">True if the process was canceled</param>
        public void HandleRefurbishCompleted(System.Exception refurbishError, bool canceled)
        {
            // Cancellation takes precedence over an error, matching the order used for the action
            // report.
            if (canceled)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RefurbishCanceledMessage, false);
            }
            else if (refurbishError == null)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RefurbishCompletedMessage, true);
            }
            else
            {
                view.ShowSoftwareUpdateFailed(Resources.RefurbishFailedMessage, refurbishError);
            }

            // The report is sent after the view is updated, with the same arguments, so both show
            // the same outcome.
            model.SendActionReport(refurbishError, canceled);
        }
     
        private void HandleModelRefurbishAvailableChanged(object sender, RefurbishAvailableChangedEventArgs e)
        {
            view.SetStartButtonState(e.RefurbishAvailable);
        }

        private void HandleNewSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            // An empty version, which the model sets when no device or package is present, is
            // shown as the not-available text.
            var softwareVersion = !string.IsNullOrEmpty(e.SoftwareVersion)
                                      ? e.SoftwareVersion
                                      : Resources.GammaRefurbish_SoftwareVersionNotAvailable;

            view.SetNewSoftwareVersionLabel(softwareVersion);
        }

        private void HandleCurrentSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            var softwareVersion = !string.IsNullOrEmpty(e.SoftwareVersion)
                                      ? e.SoftwareVersion
                                      : Resources.GammaRefurbish_SoftwareVersionNotAvailable;

            view.SetCurrentSoftwareVersionLabel(softwareVersion);
        }
    }
}
