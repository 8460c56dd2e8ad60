/*
 * The Pelravik refurbish plug-in's presenter: it shows the model's software versions and
 * availability, starts the refurbish dialog with the phone's events suppressed and reports its
 * outcome.
 */
using System;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.EventArgs;
using Nokia.CareSuite.PlugIns.PelravikRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    internal sealed class PelravikRefurbishPresenter : IActivatable
    {
        private readonly IPelravikRefurbishView view;
        private readonly IPelravikRefurbishModel model;

        private bool isRefurbishOngoing;

        public PelravikRefurbishPresenter(IPelravikRefurbishView view, IPelravikRefurbishModel model)
        {
            this.view = view;
            this.model = model;

            this.model.CurrentSoftwareVersionChanged += HandleCurrentSoftwareVersionChanged;
            this.model.NewSoftwareVersionChanged += HandleNewSoftwareVersionChanged;
            this.model.RefurbishAvailableChanged += HandleRefurbishAvailableChanged;
        }

        public void HandleRefurbishButtonClick()
        {
            model.SuppressEvents();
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

        public void HandleRefurbishCompleted(Exception refurbishError, bool canceled)
        {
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

            model.SendActionReport(refurbishError, canceled);
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            if (isRefurbishOngoing)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenRefurbishIsOngoing);
            }

            model.Deactivate();
        }

        private static string VersionText(string softwareVersion)
        {
            return string.IsNullOrEmpty(softwareVersion) ? Resources.PelravikRefurbish_SoftwareVersionNotAvailable : softwareVersion;
        }

        private void HandleCurrentSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            view.SetCurrentSoftwareVersionLabel(VersionText(e.SoftwareVersion));
        }

        private void HandleNewSoftwareVersionChanged(object sender, SoftwareVersionChangedEventArgs e)
        {
            view.SetNewSoftwareVersionLabel(VersionText(e.SoftwareVersion));
        }

        private void HandleRefurbishAvailableChanged(object sender, RefurbishAvailableChangedEventArgs e)
        {
            view.SetStartButtonState(e.RefurbishAvailable);
        }
    }
}
