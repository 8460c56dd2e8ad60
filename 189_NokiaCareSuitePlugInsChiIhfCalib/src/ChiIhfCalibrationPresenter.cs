using System.Threading;
using Nokia.CareSuite.PlugIns.ChiIhfCalibration.Properties;

namespace Nokia.CareSuite.PlugIns.ChiIhfCalibration
{
    /// <summary>
    /// Joins the loudspeaker calibration view and model: the button runs the calibration off the
    /// UI thread, the model's events set the status, note and controls of the view.
    /// </summary>
    public class ChiIhfCalibrationPresenter
    {
        private readonly IChiIhfCalibrationView view;
        private readonly IChiIhfCalibrationModel model;

        public ChiIhfCalibrationPresenter(IChiIhfCalibrationView view, IChiIhfCalibrationModel model)
        {
            this.view = view;
            this.model = model;
            view.SetHeaderText(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetWarningVisible(false);
            view.SetStatusMessage(string.Empty);
            model.ChiTestStateChanged += (sender, e) =>
            {
                view.EnableControls(e.NewState.IsReady);
                if (e.NewState.IsReady)
                {
                    view.SetWarningVisible(false);
                }
            };
            model.CalibrationFinished += (sender, e) => view.SetStatusMessage(e.Message);
            model.ErrorOccured += (sender, e) =>
            {
                view.SetErrorMessage(e.Message);
                view.SetWarningVisible(true);
            };
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// Starts the calibration on a worker thread; the controls stay disabled until it ends.
        /// </summary>
        public void Calibrate()
        {
            view.EnableControls(false);
            view.SetWarningVisible(false);
            view.SetStatusMessage(Resources.CalibrationInProgress);
            view.RunProgressBar(true);
            ThreadPool.QueueUserWorkItem(state =>
            {
                try
                {
                    model.Calibrate();
                }
                finally
                {
                    view.RunProgressBar(false);
                    view.EnableControls(true);
                }
            });
        }
    }
}
