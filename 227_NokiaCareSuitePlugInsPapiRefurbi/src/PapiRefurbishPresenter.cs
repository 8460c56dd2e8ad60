/*
 * The Papi refurbish plug-in's presenter: it shows the model's software versions and availability,
 * starts the refurbish dialog, and shows and reports its outcome.
 */
using System;
using Nokia.CareSuite.PlugIns.PapiRefurbish.Properties;

namespace Nokia.CareSuite.PlugIns.PapiRefurbish
{
    internal sealed class PapiRefurbishPresenter : IActivatable
    {
        private readonly IPapiRefurbishView view;
        private readonly IPapiRefurbishModel model;
        private bool isRefurbishOngoing;

        public PapiRefurbishPresenter(IPapiRefurbishView view, IPapiRefurbishModel model)
        {
            this.view = view;
            this.model = model;
            this.model.Changed += HandleModelChanged;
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
                view.ShowRefurbishSucceeded(Resources.RefurbishCanceledMessage);
            }
            else if (refurbishError == null)
            {
                view.ShowRefurbishSucceeded(Resources.RefurbishCompletedMessage);
            }
            else
            {
                view.ShowRefurbishFailed(Resources.RefurbishFailedMessage, refurbishError);
            }

            model.SendActionReport(refurbishError, canceled);
        }

        private void HandleModelChanged(object sender, System.EventArgs e)
        {
            view.SetSoftwareVersions(
                string.IsNullOrEmpty(model.CurrentSoftwareVersion) ? Resources.PapiRefurbish_SoftwareVersionNotAvailable : model.CurrentSoftwareVersion,
                string.IsNullOrEmpty(model.NewSoftwareVersion) ? Resources.PapiRefurbish_SoftwareVersionNotAvailable : model.NewSoftwareVersion);
            view.SetStartButtonState(model.RefurbishAvailable);
        }
    }
}
