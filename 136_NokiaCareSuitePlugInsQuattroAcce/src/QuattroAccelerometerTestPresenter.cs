/*
 * Connects the view to the model. It fills the view's fixed texts at construction, subscribes to
 * the model's three events, and turns start, stop and activation into model calls plus control
 * updates. State changes enable or disable the controls, coordinates go straight to the view, and
 * an error shows a warning and resets the control state. Handlers run on whichever thread raised
 * the event, which for coordinates and worker errors is the worker's background thread.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest {
    using Nokia.CareSuite.ProductAdaptation;

    public class QuattroAccelerometerTestPresenter {
        private readonly IQuattroAccelerometerTestView view;
        private readonly IQuattroAccelerometerTestModel model;

        public QuattroAccelerometerTestPresenter(IQuattroAccelerometerTestView view, IQuattroAccelerometerTestModel model) {
            this.view = view;
            this.model = model;

            LocalizeStrings(view);

            this.model.ChiTestStateChanged += HandleChiTestStateChanged;
            this.model.AccelerometerCoordinatesReceived += HandleAccelerometerCoordinatesReceived;
            this.model.ErrorOccured += HandleErrorOccured;
        }

        public void StartTest() {
            // The control state goes true for a running test; StopTest and errors set it back to
            // false.
            view.SetControlStates(true);
            view.SetWarningVisible(false);
            model.StartTest();
        }

        public void StopTest() {
            view.SetControlStates(false);
            model.StopTest();
        }

        public void Activate() {
            view.SetWarningVisible(false);
            // Cleared before model.Activate, because that call replays the current state at once
            // and may raise a disconnect error, which clearing afterwards would wipe.
            view.SetErrorMessage(string.Empty);
            model.Activate();
        }

        public void Deactivate() {
            model.Deactivate();
        }

        private static void LocalizeStrings(IQuattroAccelerometerTestView view) {
            view.SetPlugInName(Properties.Resources.Feature_DisplayName);
            view.SetOverviewText(Properties.Resources.OverviewText);
            view.SetHeaderText(Properties.Resources.OverviewHeaderText);
            view.SetTestInstruction(Properties.Resources.AccelerometerTestInstruction);
        }

        /// <summary>
        /// Controls are enabled only for a connected product that is also ready, as the model makes
        /// its worker only then.
        /// </summary>
        private void HandleChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e) {
            var newState = e.NewState;
            if (newState.IsProductConnected && newState.IsReady) {
                view.ClearResults();
                view.EnableControls();
                view.SetWarningVisible(false);
            } else {
                // Stops polling on disconnect, which the model does not do itself when the state
                // turns not ready.
                model.StopTest();
                view.DisableControls();
            }
        }

        private void HandleAccelerometerCoordinatesReceived(object sender, QuattroAccelerometerCoordinatesReceivedEventArgs e) {
            var coordinates = e.AccelerometerCoordinates;
            view.SetAccelerometerCoordinates(coordinates);
        }

        private void HandleErrorOccured(object sender, QuattroAccelerometerErrorEventArgs e) {
            // A worker error has already stopped the loop, so resetting the control state here
            // keeps the view in step with the worker.
            view.SetWarningVisible(true);
            view.SetErrorMessage(e.ErrorMessage);
            view.SetControlStates(false);
        }
    }
}
