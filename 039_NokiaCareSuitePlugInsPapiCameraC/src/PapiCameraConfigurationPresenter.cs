/*
 * Connects the camera configuration view to its model. The constructor subscribes to the model's
 * product-state, write-completion and DCC-file events, and each handler turns its event into view
 * updates. Activation and the write request are passed on to the model. A write first hides the
 * last result and starts the progress animation. The result panel is shown again only when the
 * model raises WriteCompleted.
 */
using System.Collections.Generic;
using System.Linq;
using Nokia.CareSuite.PlugIns.PapiCameraConfiguration.EventArgs;

namespace Nokia.CareSuite.PlugIns.PapiCameraConfiguration
{
    internal sealed class PapiCameraConfigurationPresenter : IActivatable
    {
        private readonly IPapiCameraConfigurationView view;
        private readonly IPapiCameraConfigurationModel model;

        public PapiCameraConfigurationPresenter(IPapiCameraConfigurationView view, IPapiCameraConfigurationModel model)
        {
            this.view = view;
            this.model = model;

            // These subscriptions are made once, here, so events raised between Deactivate and
            // Activate still reach the handlers.
            this.model.ProductStateChanged += HandleProductStateChanged;
            this.model.WriteCompleted += HandleWriteCompleted;
            this.model.DccFilesAvailableChanged += HandleDccFilesAvailableChanged;
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        public void HandleWriteButtonClick()
        {
            view.ShowHideResultControl(false);
            view.StartProgressAnimation();
            // The return value is not used. The outcome arrives through WriteCompleted, whose
            // handler shows the result control again.
            model.WriteAsync();
        }

        private void HandleDccFilesAvailableChanged(object sender, DccFilesAvailableEventArgs e)
        {
            // The write button is enabled only when files exist and at least one entry was read.
            // For example, Available true with 0 entries leaves it disabled.
            view.EnableDisableWriteButton(e.Available && e.CameraConfigurationInfo.Count != 0);
            view.ShowHideResultControl(false);

            if (e.Available == false)
            {
                view.SetCamera2PanelVisible(false);
                view.SetCamera1PanelVisible(false);
                // The warning text depends on the model's current connection flag. This separates
                // missing files on a connected product from having no product at all.
                view.ShowWarning(true, model.ProductConnected ? "DCC files not found on disc." : "Product not connected");
                return;
            }

            // The entries are copied into a list so they can be read by index below.
            var cameraConfigurationInfoList = new List<CameraConfigurationInfo>(e.CameraConfigurationInfo);
            // A count above 2 matches no case, so the panels and warning stay as they were.
            switch (e.CameraConfigurationInfo.Count)
            {
                case 0:
                    view.SetCamera2PanelVisible(false);
                    view.SetCamera1PanelVisible(false);
                    view.ShowWarning(true, "Reading camera configuration failed.");
                    break;
                case 1:
                    view.ShowWarning(false, string.Empty);
                    view.SetCamera2PanelVisible(false);
                    view.SetCamera1PanelVisible(true);                    
                    view.SetCamera1LabelsText(cameraConfigurationInfoList[0]);
                    break;
                case 2:
                    view.ShowWarning(false, string.Empty);
                    view.SetCamera2PanelVisible(true);
                    view.SetCamera1PanelVisible(true);
                    view.SetCamera1LabelsText(cameraConfigurationInfoList[0]);
                    view.SetCamera2LabelsText(cameraConfigurationInfoList[1]);
                    break;
            }
        }

        private void HandleWriteCompleted(object sender, WriteCompletedEventArgs e)
        {
            if (e.WriteSucceeded)
            {
                view.SetWriteResult();
            }
            else
            {
                view.SetWriteResult(e.Error);
            }
            view.ShowHideResultControl(true);
        }

        private void HandleProductStateChanged(object sender, StateChangedEventArgs e)
        {
            view.ShowHideResultControl(false);
            // A product that is connected but not ready only disables the write button. The panels
            // and warnings are left untouched.
            if (e.ProductConnected && e.ProductReady)
            {
                view.InitializeView();
            }
            else
            {
                view.EnableDisableWriteButton(false);         
            }
        }
    }
}
