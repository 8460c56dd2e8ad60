/*
 * Connects the refurbish view to the model: model change events become label and button updates,
 * and view actions are passed on to the model. While the refurbish dialog runs, the model's events
 * are suppressed and a flag blocks deactivation. Completion results are shown in the view and then
 * reported through the model.
 */
using System;
using Nokia.CareSuite.PlugIns.DeltaRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    internal class DeltaRefurbishPresenter : IActivatable
    {
        private readonly IDeltaRefurbishView view;
        private readonly IDeltaRefurbishModel model;
        private bool isRefurbishOngoing;

        public DeltaRefurbishPresenter(IDeltaRefurbishView view, IDeltaRefurbishModel model)
        {
            this.model = model;
            this.view = view;

            // Subscribing here, before Activate, means the events the model raises while seeding
            // its values on activation already reach the view.
            this.model.CurrentSoftwareVersionChanged += HandleCurrentSoftwareVersionChanged;
            this.model.NewSoftwareVersionChanged += HandleNewSoftwareVersionChanged;
            this.model.RefurbishAvailableChanged += HandleModelRefurbishAvailableChanged;
        }

        public void HandleRefurbishButtonClick()
        {
            // Model events stay suppressed for the whole dialog call; the finally block restores
            // them and clears the flag even if the dialog throws.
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

        public void Activate()
        {
            this.model.Activate();
        }

        public void Deactivate()
        {
            // Deactivating while the dialog is running is refused with an exception, and the model
            // stays subscribed.
            if (this.isRefurbishOngoing)
            {
               throw new InvalidOperationException(Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing);
            }
            this.model.Deactivate();
        }


        public void HandleRefurbishCompleted(Exception refurbishError, bool canceled)
        {
            if (canceled)
            {
                // A canceled run is shown through the success display with false as its second
                // argument, and cancellation wins over any error passed in.
                this.view.ShowSoftwareUpdateSucceeded(Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.RefurbishCanceledMessage, false);
            }
            else
            {
                if(refurbishError==null)
                {
                    this.view.ShowSoftwareUpdateSucceeded(Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.RefurbishCompletedMessage, true);
                }
                else
                {
                    this.view.ShowSoftwareUpdateFailed(Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.RefurbishFailedMessage, refurbishError);
                }
            }
            // The action report is sent in every case, after the view has been updated.
            this.model.SendActionReport(refurbishError, canceled);
        }

        private void HandleModelRefurbishAvailableChanged(object sender, RefurbishAvailableChangedEventArgs e)
        {
            this.view.SetStartButtonState(e.RefurbishAvailable);
        }

        private void HandleNewSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            string version;
            // A null or empty version, such as the string.Empty the model sets when nothing is
            // connected, is shown as the not-available text.
            if (!string.IsNullOrEmpty(e.SoftwareVersion))
            {
                version = e.SoftwareVersion;
            }
            else
            {
                version = Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.DeltaRefurbish_SoftwareVersionNotAvailable;
            }

            this.view.SetNewSoftwareVersionLabel(version);
        }

        private void HandleCurrentSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            string version;
            // Same fallback as for the new version: null or empty shows the not-available text.
            if (!string.IsNullOrEmpty(e.SoftwareVersion))
            {
                version = e.SoftwareVersion;
            }
            else
            {
                version = Nokia.CareSuite.PlugIns.DeltaRefurbish.Properties.Resources.DeltaRefurbish_SoftwareVersionNotAvailable;
            }

            this.view.SetCurrentSoftwareVersionLabel(version);
        }
    }
}
