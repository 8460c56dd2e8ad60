using Nokia.CareSuite.PlugIns.DracoAccelerometerTest.Properties;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    /// <summary>
    /// Presenter class managing the accelerometer test user 
    /// interaction view and model.
    /// </summary>
    public class DracoAccelerometerTestPresenter
    {
        /// <summary>
        /// User interface acting as a view in the presenter
        /// </summary>
        private readonly IDracoAccelerometerTestView view;

        /// <summary>
        /// Model acting as a model in the presenter
        /// </summary>
        private readonly IDracoAccelerometerTestModel model;
        
        /// <summary>
        /// Initializes a new instance of the 
        /// <c>DracoAccelerometerTestPresenter</c> class
        /// </summary>
        /// <param name="view">The view managed by the presenter</param>
        /// <param name="model">The model that encapsulates business logic</param>
        public DracoAccelerometerTestPresenter(IDracoAccelerometerTestView view, IDracoAccelerometerTestModel model)
        {
            this.view = view;
            this.model = model;

            // Strings are set before subscribing, so the view has its texts before any model event
            // can arrive.
            LocalizeStrings(view);

            this.model.DracoStateChanged += this.HandleDracoStateChanged;
            this.model.AccelerometerCoordinatesReceived += this.HandleAccelerometerCoordinatesReceived;
            this.model.ErrorOccured += this.HandleErrorOccured;
        }

        /// <summary>
        /// Begins the Accelerometer test.
        /// </summary>
        public void StartTest()
        {
            // Controls are switched to running and the old warning hidden before the model starts
            // polling, which can report an error at once.
            this.view.SetControlStates(true);
            this.view.SetWarningVisible(false);
            this.model.StartTest();
        }

        /// <summary>
        /// Cancels the Accelerometer test.
        /// </summary>
        public void StopTest()
        {
            // The view is set to stopped at once; a reading already under way may still update the
            // coordinates afterwards.
            this.view.SetControlStates(false);
            this.model.StopTest();
        }

        /// <summary>
        /// This method is called when the accelerometer test tab is activated in the UI.
        /// </summary>
        public void Activate()
        {
            // The warning and message are cleared first, because Activate on the model can raise a
            // disconnect error right away.
            view.SetWarningVisible(false);
            view.SetErrorMessage(string.Empty);
            model.Activate();
        }

        /// <summary>
        /// This method is called when the accelerometer test tab becomes inactive in the UI.
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Sets the localized strings in the UI.
        /// </summary>
        /// <param name="view">The UI view to localize.</param>
        private static void LocalizeStrings(IDracoAccelerometerTestView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
            view.SetTestInstruction(Resources.AccelerometerTestInstruction);                 
        }

        /// <summary>
        /// Handles the Draco state changed event.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The event arguments.</param>
        private void HandleDracoStateChanged(object sender, DracoStateEventArgs e)
        {
            // When ready, earlier results and warnings are cleared because the model has just
            // built a new worker.
            if (e.Ready)
            {
                view.ClearResults();
                this.view.EnableControls();
                this.view.SetWarningVisible(false);
            }
            else
            {
                // On disconnect the polling is stopped and controls disabled; the disconnect
                // warning has already come through the error event.
                model.StopTest();
                view.DisableControls();
            }
        }

        /// <summary>
        /// Handles the accelerometer coordinates received event.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleAccelerometerCoordinatesReceived(object sender, DracoAccelerometerCoordinatesReceivedEventArgs e)
        {
            // Called on the worker's polling thread; the view must marshal to the UI thread
            // itself.
            var accelerometerCoordinates = e.AccelerometerCoordinates;
            view.SetAccelerometerCoordinates(accelerometerCoordinates);
        }

        /// <summary>
        /// Handles the error occured event
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private void HandleErrorOccured(object sender, DracoAccelerometerErrorEventArgs e)
        {
            // Also called from the polling thread, and on disconnect from the thread raising the
            // endpoint change.
            this.view.SetWarningVisible(true);
            this.view.SetErrorMessage(e.ErrorMessage);
            // The worker has already stopped itself by now, so this only brings the controls back
            // to the stopped state.
            this.view.SetControlStates(false);
        }
    }
}
