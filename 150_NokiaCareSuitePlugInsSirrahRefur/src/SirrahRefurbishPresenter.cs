/*
 * Connects the refurbish view to the model. Model events are turned into label text, the start
 * button state and the error message shown. While the refurbish dialog is open, the presenter
 * marks the refurbish as ongoing and keeps model events suppressed. Deactivation is refused during
 * that time. When the refurbish completes, it shows the outcome and hands it to the model for
 * action reporting.
 */
#region Using Directives

using System;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.SirrahRefurbish.Properties;

#endregion

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    internal class SirrahRefurbishPresenter : IActivatable
    {
        private readonly ISirrahRefurbishView view;
        private readonly ISirrahRefurbishModel model;
        /// <summary>
        /// True only while ShowRefurbishDialog is running; Deactivate checks it.
        /// </summary>
        private bool isRefurbishOngoing;

        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahRefurbishPresenter"/> class.
        /// </summary>
        /// <param name="view">The view interface to use.</param>
        /// <param name="model">The model instance to use.</param>
        public SirrahRefurbishPresenter(ISirrahRefurbishView view, ISirrahRefurbishModel model)
        {
            this.model = model;
            this.view = view;
            // Subscribed here and never removed, so model events reach the view whether or not the
            // presenter is active.
            this.model.CurrentSoftwareVersionChanged += this.HandleCurrentSoftwareVersionChanged;
            this.model.NewSoftwareVersionChanged += this.HandleNewSoftwareVersionChanged;
            this.model.RefurbishAvailableChanged += this.HandleModelRefurbishAvailableChanged;
        }

        /// <summary>
        /// Handles the event when the refurbish button is clicked.
        /// </summary>
        public void HandleRefurbishButtonClick()
        {
            // Suppresses model events before the dialog opens. The finally block undoes both the
            // flag and the suppression even if the dialog throws.
            this.model.SuppressEvents();
            this.isRefurbishOngoing = true;
            try
            {
                this.view.ShowRefurbishDialog();
            }
            finally
            {
                this.isRefurbishOngoing = false;
                this.model.RestoreEvents();
            }
        }

        /// <summary>
        /// Activates the event handling of the model.
        /// </summary>
        public void Activate()
        {
            // The model immediately raises its events for the current state, so the view labels
            // and button get filled in.
            model.Activate();
        }

        /// <summary>
        /// Deactivates the event handling of the model.
        /// </summary>
        public void Deactivate()
        {
            if (isRefurbishOngoing)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing);
            }

            model.Deactivate();
        }

        /// <summary>
        /// Handles the event when refurbishing is completed.
        /// </summary>
        public void HandleRefurbishCompleted(Exception refurbishError, bool canceled)
        {
            // The same cancel-first order as the model's report, so the message shown matches the
            // status reported.
            if (canceled)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.RefurbishCanceledMessage, false);
            }
            else
            {
                if (refurbishError == null)
                {
                    view.ShowSoftwareUpdateSucceeded(Resources.RefurbishCompletedMessage, true);
                }
                else
                {
                    view.ShowSoftwareUpdateFailed(Resources.RefurbishFailedMessage, refurbishError);
                }
            }

            this.model.SendActionReport(refurbishError, canceled);
        }

        private void HandleModelRefurbishAvailableChanged(object sender, RefurbishAvailableChangedEventArgs e)
        {
            this.view.SetStartButtonState(e.RefurbishAvailable);
            this.view.ShowAvailabilityErrorMessage(e.AvailabilityErrorMessage);
        }

        private void HandleNewSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            // A null or empty version, as the model sets when no device or package is there, is
            // shown as the not-available text.
            string label = !string.IsNullOrEmpty(e.SoftwareVersion) ? e.SoftwareVersion : Resources.SirrahRefurbish_SoftwareVersionNotAvailable;
            this.view.SetNewSoftwareVersionLabel(label);
        }

        private void HandleCurrentSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            string label = !string.IsNullOrEmpty(e.SoftwareVersion) ? e.SoftwareVersion : Resources.SirrahRefurbish_SoftwareVersionNotAvailable;
            this.view.SetCurrentSoftwareVersionLabel(label);
        }
    }
}
