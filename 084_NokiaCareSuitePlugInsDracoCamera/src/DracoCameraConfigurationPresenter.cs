/*
 * Connects the camera-configuration model to its view by subscribing to three model events in the
 * constructor and turning each event into view calls. User actions go the other way: Activate and
 * Deactivate are passed straight to the model, and a write click prepares the view and then starts
 * the model's asynchronous write. A write's outcome comes back only through the WriteCompleted
 * event, so the start of a write and the display of its result happen in separate calls. The
 * presenter holds no state of its own besides the two references.
 */
using System.Collections.Generic;
using Nokia.CareSuite.PlugIns.DracoCameraConfiguration.EventArgs;

namespace Nokia.CareSuite.PlugIns.DracoCameraConfiguration
{
    /// <summary>
    /// Mediates the plug-in model and its view.
    /// </summary>
    internal sealed class DracoCameraConfigurationPresenter : IActivatable
    {
        private readonly IDracoCameraConfigurationView view;
        private readonly IDracoCameraConfigurationModel model;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoCameraConfigurationPresenter"/> class.
        /// </summary>
        /// <param name="view">View implementation.</param>
        /// <param name="model">Model implementation.</param>
        public DracoCameraConfigurationPresenter(IDracoCameraConfigurationView view, IDracoCameraConfigurationModel model)
        {
            this.view = view;
            this.model = model;
            // These subscriptions are the only route by which model changes reach the view, so
            // each handler below may run on whatever thread the model raises its event on.
            this.model.ProductStateChanged += HandleProductStateChanged;
            this.model.WriteCompleted += HandleWriteCompleted;
            this.model.DccFilesAvailableChanged += HandleDccFilesAvailableChanged;
        }

        /// <summary>
        /// Activates the plug-in.
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
        }

        /// <summary>
        /// Deactivates the plug-in.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Handles write button click.
        /// </summary>
        public void HandleWriteButtonClick()
        {
            // The previous result is hidden before the new write starts, and HandleWriteCompleted
            // shows the panel again once the outcome is set.
            this.view.ShowHideResultControl(false);
            this.view.StartProgressAnimation();
            // The call returns without a result, and success or failure is reported later through
            // WriteCompleted.
            this.model.WriteAsync();
        }

        private void HandleDccFilesAvailableChanged(object sender, DccFilesAvailableEventArgs e)
        {
            // Writing is allowed only when files are available and at least one camera entry was
            // read. For example, Available true with a count of 0 leaves the button disabled and
            // takes the warning branch below.
            this.view.EnableDisableWriteButton(e.Available && e.CameraConfigurationInfo.Count != 0);
            this.view.ShowHideResultControl(false);

            if (e.Available)
            {
                // The entries are copied into a list so they can be read by index as cameras[0]
                // and cameras[1].
                var cameras = new List<CameraConfigurationInfo>(e.CameraConfigurationInfo);

                // Only counts 0, 1 and 2 change the panels. Any larger count falls to the default
                // case and leaves the panels and warning as they were.
                switch (e.CameraConfigurationInfo.Count)
                {
                    case 0:
                        this.view.SetCamera2PanelVisible(false);
                        this.view.SetCamera1PanelVisible(false);
                        this.view.ShowWarning(true, "Reading camera configuration failed.");
                        break;
                    case 1:
                        this.view.ShowWarning(false, string.Empty);
                        this.view.SetCamera2PanelVisible(false);
                        this.view.SetCamera1PanelVisible(true);
                        this.view.SetCamera1LabelsText(cameras[0]);

                        break;
                    case 2:
                        this.view.ShowWarning(false, string.Empty);
                        this.view.SetCamera2PanelVisible(true);
                        this.view.SetCamera1PanelVisible(true);
                        this.view.SetCamera1LabelsText(cameras[0]);
                        this.view.SetCamera2LabelsText(cameras[1]);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                this.view.SetCamera2PanelVisible(false);
                this.view.SetCamera1PanelVisible(false);
                // The warning text depends on whether the product is connected, so the
                // missing-file message appears only when a product is present.
                this.view.ShowWarning(true, this.model.ProductConnected ? "DCC files not found on disc." : "Product not connected");
            }
        }

        private void HandleWriteCompleted(object sender, WriteCompletedEventArgs e)
        {
            // The overload chosen decides between the success text and icon and the error text and
            // icon.
            if (e.WriteSucceeded)
            {
                this.view.SetWriteResult();
            }
            else
            {
                this.view.SetWriteResult(e.Error);
            }

            this.view.ShowHideResultControl(true);
        }

        private void HandleProductStateChanged(object sender, EventArgs.StateChangedEventArgs e)
        {
            // Any change in product state clears the last write result. A ready product resets the
            // panels and warning, while a product that is not ready only disables writing.
            this.view.ShowHideResultControl(false);

            if (e.ProductReady)
            {
                this.view.InitializeView();
            }
            else
            {
                this.view.EnableDisableWriteButton(false);
            }
        }
    }
}
