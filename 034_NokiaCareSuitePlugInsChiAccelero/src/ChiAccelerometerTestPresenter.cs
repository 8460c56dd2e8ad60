using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.ChiAccelerometerTest.Properties;

namespace Nokia.CareSuite.PlugIns.ChiAccelerometerTest
{
    /// <summary>
    /// This class is used to control the accelerometer test settings and its behavior
    /// according to the user performances.
     /// </summary>
    public class ChiAccelerometerTestPresenter
    {
        #region " Private Fields"

        private readonly IChiAccelerometerTestView view;
        private readonly IChiAccelerometerTestModel model;


        #endregion

        /// <summary>
        /// Constructor.Accepts other required objects via dependency injection
        /// </summary>
        /// <param name="view">View object of the Accelerometer test</param>
        /// <param name="model">Module object of the Accelerometer test</param>
        public ChiAccelerometerTestPresenter(IChiAccelerometerTestView view,IChiAccelerometerTestModel model)
        {
            this.view = view;
            this.model = model;
            // The view strings are set before any model event can reach the view.
            LocalizeStrings(view);
            // These subscriptions are never removed, so the model keeps a reference to this
            // presenter for as long as the model lives.
            this.model.ChiTestStateChanged += HandleChiTestStateChanged;
            this.model.AccelerometerCoordinatesReceived += HandleAccelerometerCoordinatesReceived;
            this.model.ErrorOccured += HandleErrorOccured;
        }


        /// <summary>
        /// This method is used to start accelerometer test.
        /// Sets the visibility, read the values in model object,enable
        /// Stop button. etc.
        /// </summary>
        public void StartTest()
        {
            // The controls switch to the running state and any earlier warning is hidden before
            // reads begin.
            view.SetControlStates(true);
            view.SetWarningVisible(false);
            model.StartTest();
        }
 
        /// <summary>
        ///  This method is used to stop accelerometer test.Set the controls
        ///  according to the state.
        /// </summary>
        public void StopTest()
        {
            view.SetControlStates(false);
            model.StopTest();
        }

        /// <summary>
        /// this methos is called when Accelerometer view will be initiated.
        /// Clears all fields.
        /// </summary>
        public void Activate()
        {
            // The old warning and message are cleared before model.Activate, because Activate
            // raises a state change at once.
            view.SetWarningVisible(false);
             view.SetErrorMessage(string.Empty);
            model.Activate();
        }

        /// <summary>
        /// This method is called when Accelerometer view will be closed.
        /// </summary>
        public void Deactivate()
        {
            model.Deactivate();
        }

        /// <summary>
        /// This method is used to set resource strings for the view.
        /// </summary>
        /// <param name="view">Accelerometer test view object. </param>
        private static void LocalizeStrings(IChiAccelerometerTestView view)
        {
            view.SetPlugInName(Resources.Feature_DisplayName);
            view.SetOverviewText(Resources.OverviewText);
            view.SetHeaderText(Resources.OverviewHeaderText);
            view.SetTestInstruction(Resources.AccelerometerTestInstruction);
        }


        /// <summary>
        /// This method manages the state of the Chi Test from disconnected when the device is not yet connected.
        /// </summary>
        /// <param name="sender">model object of Accelerometer test.</param>
        /// <param name="e">Argument that describes if the state is changed</param>
        private void HandleChiTestStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            ChiTestState state = e.NewState;
            // Controls are enabled only for a connected product that is also ready, as the model
            // builds its worker only on IsReady.
            if (state.IsProductConnected && state.IsReady)
            {
                // clear result
                view.ClearResults();
                // device connected, enable controls
                view.EnableControls();
                view.SetWarningVisible(false);
            }
            else // device not connected
            {
                // Stopping on disconnect clears the read loop flag. The model only does this when
                // a worker exists.
                model.StopTest();
                view.DisableControls();
            }
        }

        /// <summary>
        /// This method manages the state of the Acclerometer coordinates are received.
        ///  </summary>
        /// <param name="sender">model object of Accelerometer test.</param>
        /// <param name="e">Argument that accelerometer cordinates.</param>
        private void HandleAccelerometerCoordinatesReceived(object sender,
            ChiAccelerometerCoordinatesReceivedEventArgs e)
        {
            AccelerometerCoordinates accCoordinates = e.AccelerometerCoordinates;
            // This runs on the worker's read thread, and the view receives the coordinates on that
            // same thread.
            view.SetAccelerometerCoordinates(accCoordinates);
        }

        /// <summary>
        /// This method is used if any error occures while the accelerometer test operates.
        /// </summary>
        /// <param name="sender">Model object of accelerometer test.</param>
        /// <param name="e">Argument that contains the error message.</param>

        private void HandleErrorOccured(object sender, ChiAccelerometerErrorEventArgs e)
        {
            // Errors come both from read failures on the worker thread and from disconnect
            // reports. In both cases the controls return to the stopped state.
            view.SetWarningVisible(true);
            view.SetErrorMessage(e.ErrorMessage);
            // error occurred, set control states
            view.SetControlStates(false);
        }
    }
}
