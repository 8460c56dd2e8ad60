/*
 * The Papi software reset plug-in's presenter: it shows the model's software versions and whether
 * the software reset can start, starts the software reset dialog, and shows and reports its outcome.
 */
using System;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.EventArgs;
using Nokia.CareSuite.PlugIns.PapiSoftwareReset.Properties;

namespace Nokia.CareSuite.PlugIns.PapiSoftwareReset
{
    internal sealed class PapiSoftwareResetPresenter : IActivatable
    {
        private readonly IPapiSoftwareResetView view;
        private readonly IPapiSoftwareResetModel model;
        private bool isSoftwareResetOngoing;

        public PapiSoftwareResetPresenter(IPapiSoftwareResetView view, IPapiSoftwareResetModel model)
        {
            this.view = view;
            this.model = model;
            model.CurrentSoftwareVersionChanged += (sender, e) => view.SetCurrentSoftwareVersionLabel(VersionText(e));
            model.NewSoftwareVersionChanged += (sender, e) => view.SetNewSoftwareVersionLabel(VersionText(e));
            model.SoftwareResetAvailableChanged += (sender, e) => view.SetStartButtonState(e.SoftwareResetAvailable);
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            if (isSoftwareResetOngoing)
            {
                throw new InvalidOperationException(Resources.InvalidOperationException_ErrorMessage_CouldNotDeactivatePlugInWhenSoftwareResetIsOngoing);
            }

            model.Deactivate();
        }

        public void HandleSoftwareResetButtonClick()
        {
            model.SuppressEvents();
            isSoftwareResetOngoing = true;
            try
            {
                view.ShowSoftwareResetDialog();
            }
            finally
            {
                isSoftwareResetOngoing = false;
                model.RestoreEvents();
            }
        }

        public void HandleSoftwareResetCompleted(Exception error, bool canceled)
        {
            if (canceled)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.SoftwareResetCanceledMessage, false);
            }
            else if (error == null)
            {
                view.ShowSoftwareUpdateSucceeded(Resources.SoftwareResetCompletedMessage, true);
            }
            else
            {
                view.ShowSoftwareUpdateFailed(Resources.SoftwareResetFailedMessage, error);
            }

            model.SendActionReport(error, canceled);
        }

        private static string VersionText(SoftwareVersionChangedEventArgs e)
        {
            return string.IsNullOrEmpty(e.SoftwareVersion) ? Resources.PapiSoftwareReset_SoftwareVesionNotAvailable : e.SoftwareVersion;
        }
    }
}
