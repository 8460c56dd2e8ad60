using System;
using Nokia.CareSuite.PlugIns.QuattroProximitySensorTest.Properties;
using Nokia.CareSuite.ProductAdaptation;


namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    /// <summary>
    /// This class is used to show test results, handle model data and handle view changes
    /// </summary>
    public class QuattroProximitySensorTestPresenter
    {
        #region Member Variables

        private readonly IQuattroProximitySensorTestView view;        
        private readonly IQuattroProximitySensorTestModel model;       

        #endregion

        /// <summary>
        /// Constructor for Presenter 
        /// </summary>
        /// <param name="view">View for displaying values</param>
        /// <param name="model">Model for the test execution</param>
        public QuattroProximitySensorTestPresenter(IQuattroProximitySensorTestView view, IQuattroProximitySensorTestModel model)
        {
            this.view = view;
            this.model = model;

            // register to model events
            this.model.ChiTestStateChanged += HandleChiStateChanged;
            this.model.QuattroProximitySensorTestEvent += HandleTestFinished;
            this.model.ErrorOccurred += HandleErrorOccured;        

            // initialize view with default values
            view.SetOverviewText(Resources.OverviewText);
            view.SetTestInstruction(Resources.ProximityTestInstruction);
            view.SetPlugInName(Resources.Feature_DisplayName);
        }

        #region Public methods

        public void Activate()
        {
            // hide warning
            view.SetWarningVisible(false);

            // clear error message
            view.SetErrorMessage( String.Empty);

            // activate the model
            model.Activate();
        }

        public void Deactivate()
        {
            // stop worker threads
            model.Deactivate();
        }

        /// <summary>
        /// Tell the model to start observing
        /// </summary>
        public void StartTest()
        {
            // Disable the controls and hide any old warning before the run starts, so a fast error
            // that shows the warning is not hidden again.
            view.SetControlStates(true);
            view.SetWarningVisible(false);
            model.StartTest();
        }

        /// <summary>
        /// Tell the model to stop observing immediately
        /// </summary>
        public void StopTest()
        {
            view.SetControlStates(false);
            model.StopTest();
        }

        #endregion

        #region Event handlers

        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs e)
        {
            var state = e.NewState;

            // Controls are enabled only for a connected product that is also ready.
            if (state.IsProductConnected && state.IsReady)
            {
                view.ClearResults();
                view.EnableControls();
                view.SetWarningVisible(false);
            }
            else
            {
                // Stop any running worker once the product is gone so it does not keep reading
                // from a lost connection.
                model.StopTest();
                view.DisableControls();
            }
        }

        private void HandleErrorOccured(object sender, QuattroProximitySensorTestErrorEventArgs e)
        {
            // An error ends the run, so the controls are put back to their idle state as well.
            view.SetWarningVisible(true);
            view.SetErrorMessage( e.ErrorMessage);
            view.SetControlStates(false);
        }        

        /// <summary>
        /// This method handles the test event 
        /// </summary>
        /// <param name="sender">The sender of the event</param>
        /// <param name="e">A QuattroProximitySensorTestEventArgs object.</param>
        void HandleTestFinished(object sender, QuattroProximitySensorTestEventArgs e)
        {
            var proximitySensorStatus = e.Status;

            view.SetProximitySensorStatus(proximitySensorStatus);
        }

        #endregion
    }
}
