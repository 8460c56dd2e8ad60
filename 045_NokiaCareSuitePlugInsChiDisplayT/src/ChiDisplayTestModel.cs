namespace Nokia.CareSuite.PlugIns.ChiDisplayTest
{
    using System;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.ChiDisplayTest.Properties;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.Chi.Product.UserInterface;

    /// <summary>
    /// Presenter class which wraps the real CHI Display logic
    /// and links Presenter to View and Model.
    /// </summary>
    public class ChiDisplayTestModel : IChiDisplayTestModel
    {
        private readonly IActionReporting actionReporting;
        private readonly IChiTest chi;
        private Display display;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiDisplayTestModel"/> class.
        /// </summary>
        /// <param name="chi">CHI connection for producting the display service instance.</param>
        /// <param name="actionReporting">Used to send action reports.</param>
        [CLSCompliant(false)]
        public ChiDisplayTestModel(IChiTest chi, IActionReporting actionReporting)
        {
            if (chi == null)
            {
                throw new ArgumentNullException("chi");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.chi = chi;
            this.actionReporting = actionReporting;
        }

        /// <summary>
        /// Event which is fired when the Display Test has been started.
        /// </summary>
        public event EventHandler<EventArgs> DisplayTestStarted;

        /// <summary>
        /// Event which is fired when the Display Test has been stopped.
        /// </summary>
        public event EventHandler<ErrorEventArgs> DisplayTestStopped;

        /// <summary>
        /// Event which is fired when an error has occured during
        /// performing display test.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Activates proper CHI Display service.
        /// </summary>
        public void Activate()
        {
            ChiTestState chiState = chi.GetState();
            var args = new ChiTestStateChangedEventArgs(chiState, chiState);
            chi.StateChanged += HandleChiStateChanged;
            HandleChiStateChanged(chi, args);
        }

        /// <summary>
        /// Frees the CHI Display service instance and cleans up
        /// pattern list if product is disconnected.
        /// </summary>
        public void Deactivate()
        {
            chi.StateChanged -= HandleChiStateChanged;
            ClearAndReportDeviceDisconnected();
        }

        /// <summary>
        /// Selects the Display Pattern to be shown in the CHI phone.
        /// </summary>
        /// <param name="pattern">Display pattern</param>
        public void SelectPattern(DisplayPattern pattern)
        {
            try
            {
                if (display != null)
                {
                    display.SetTestPattern(pattern);
                    SendActionReport(Resources.ChiDisplayTest, ActionStatus.Succeeded, Resources.SettingDisplayPatternSucceded);
                }
            }
            catch (InvalidOperationException ex)
            {
                ReportOperationFailed(ex);
                SendActionReport(Resources.ChiDisplayTest, ActionStatus.Failed, Resources.SettingDisplayPatternFailed);
            }
        }

        /// <summary>
        /// The eventhandler which returns a new CHI Display service instance
        /// to use in the logic whenever CHI connection is established.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="args">Event arguments containing the CHI state.</param>
        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
	        if (display != null)
	        {
		        display.Release();
		        display = null;
	        }

            if ((args.NewState != null) && args.NewState.IsReady)
            {
                try
                {
                    display = new Display(chi);
                }
                catch (InvalidOperationException invalidOperationException)
                {
                    SendActionReport(Resources.ChiDisplayTest, ActionStatus.Failed, Resources.ChangeProductModeMessage);
                    ReportOperationFailed(invalidOperationException);
                    return;
                }

                SendActionReport(Resources.ChiDisplayTest, ActionStatus.Succeeded, Resources.DisplayTestStarted);
                Utilities.RaiseEvent(DisplayTestStarted, this, EventArgs.Empty);
            }
            else
            {
                ClearAndReportDeviceDisconnected();
            }
        }

        /// <summary>
        /// Cleans up the patterns and changes UI to disconnected state.
        /// </summary>
        private void ClearAndReportDeviceDisconnected()
        {
	        if (display != null)
	        {
		        display.Release();
		        display = null;
	        }

            Utilities.RaiseEvent(
                DisplayTestStopped,
                this,
                new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }

        /// <summary>
        /// Sends an action report.
        /// </summary>
        /// <param name="action">Action of report.</param>
        /// <param name="status">Status of report</param>
        /// <param name="message">Message of report</param>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            var report = new ActionReport(
                Resources.FeatureNameForActionReporting,
                action,
                status,
                message);

            actionReporting.Send(report);
        }

        /// <summary>
        /// Generates an event informing an error has occured.
        /// </summary>
        /// <param name="ex">Exception which is reported.</param>
        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(ErrorOccured, this, new ErrorEventArgs(Resources.DisplayTestFailedMessage, ex));
        }
    }
}
