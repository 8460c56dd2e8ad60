/*
 * Drives the calibration view: while the product is connected and the data package gives its
 * touchpad layout, the touch screen is drawn to that resolution and the calibration can be started;
 * the calibrator's progress selects the next of the three points, and its end or failure shows the
 * result.
 */
namespace Nokia.CareSuite.PlugIns.PapiTouchpadCalibration
{
    using System;
    using System.Drawing;
    using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Properties;
    using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Tools;
    using Nokia.CareSuite.PlugIns.PapiTouchpadCalibration.Touchpad;

    internal sealed class PapiTouchpadCalibrationPresenter : IActivatable
    {
        private readonly IPapiTouchpadCalibrationView view;
        private readonly IPapiTouchpadCalibrationModel model;

        public PapiTouchpadCalibrationPresenter(IPapiTouchpadCalibrationView view, IPapiTouchpadCalibrationModel model)
        {
            this.view = view;
            this.model = model;
        }

        public void Activate()
        {
            this.view.CalibrationStatusVisible = false;
            this.view.SelectCalibrationPoint(0);
            this.model.ConfigurationReader.ErrorOccured += this.OnConfigurationReaderErrorOccured;
            this.model.TouchpadCalibrator.CalibrationPointTouched += this.OnCalibrationPointTouched;
            this.model.TouchpadCalibrator.CalibrationCompleted += this.OnCalibrationCompleted;
            this.model.TouchpadCalibrator.ErrorOccured += this.OnCalibratorErrorOccured;

            // Before the model's activation, which reports the current state at once.
            this.model.ProductStateChanged += this.OnProductStateChanged;
            this.model.Activate();
        }

        public void Deactivate()
        {
            this.model.ProductStateChanged -= this.OnProductStateChanged;
            this.model.Deactivate();
            this.model.TouchpadCalibrator.Stop();
            this.model.ConfigurationReader.ErrorOccured -= this.OnConfigurationReaderErrorOccured;
            this.model.TouchpadCalibrator.CalibrationPointTouched -= this.OnCalibrationPointTouched;
            this.model.TouchpadCalibrator.CalibrationCompleted -= this.OnCalibrationCompleted;
            this.model.TouchpadCalibrator.ErrorOccured -= this.OnCalibratorErrorOccured;
        }

        /// <summary>
        /// Starts the calibration: the user touches the three points in turn.
        /// </summary>
        public void StartCalibration()
        {
            this.view.StartEnabled = false;
            this.view.CalibrationStatusVisible = false;
            this.view.SelectCalibrationPoint(1);
            this.model.TouchpadCalibrator.StartAsync();
        }

        private void OnProductStateChanged(object sender, ProductStateChangedEventArgs e)
        {
            if (!e.IsConnected)
            {
                this.view.StartEnabled = false;
                this.view.OverviewWarningText = Resources.ProductDisconnectedMessage;
                this.view.OverviewWarningVisible = true;
                return;
            }

            // The product may not offer the calibration in other modes; it is still allowed.
            this.view.OverviewWarningText = Resources.ProductNotInTestModeMessage;
            this.view.OverviewWarningVisible = !e.TestMode;

            TouchpadSettings settings = this.model.ReadConfiguration();
            if (settings == null)
            {
                this.view.StartEnabled = false;
                return;
            }

            this.view.TouchScreenSize = new Size(settings.XResolution, settings.YResolution);
            this.view.StartEnabled = !this.model.TouchpadCalibrator.HasStarted;
        }

        private void OnConfigurationReaderErrorOccured(object sender, ErrorEventArgs e)
        {
            this.view.OverviewWarningText = e.Message;
            this.view.OverviewWarningVisible = true;
        }

        private void OnCalibrationPointTouched(object sender, TouchpadCalibrationEventArgs e)
        {
            this.view.SelectCalibrationPoint(e.PointId < TouchpadCalibrator.CalibrationPointsCount ? e.PointId + 1 : 0);
        }

        private void OnCalibrationCompleted(object sender, EventArgs e)
        {
            this.view.SelectCalibrationPoint(0);
            this.view.SetCalibrationStatus(Resources.TouchpadCalibrationSucceededMessage, true);
            this.view.CalibrationStatusVisible = true;
            this.view.StartEnabled = true;
        }

        private void OnCalibratorErrorOccured(object sender, ErrorEventArgs e)
        {
            this.view.SelectCalibrationPoint(0);
            this.view.SetCalibrationStatus(e.Message, false);
            this.view.CalibrationStatusVisible = true;
            this.view.StartEnabled = this.model.IsProductConnected();
        }
    }
}
