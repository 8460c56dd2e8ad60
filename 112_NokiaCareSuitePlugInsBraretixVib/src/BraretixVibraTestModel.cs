namespace Nokia.CareSuite.PlugIns.BraretixVibraTest
{
    using System;

    using Nokia.CareSuite.PlugIns.BraretixVibraTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// The model for the Vibra Test feature.
    /// </summary>
    public class BraretixVibraTestModel : IBraretixVibraTestModel
    {
        /// <summary>The action reporting.</summary>
        private readonly IActionReporting actionReporting;

        /// <summary>The braretix.</summary>
        private readonly IBraretixIsi braretix;

        /// <summary>The vibra.</summary>
        private Vibra vibra;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixVibraTestModel"/> class.
        /// </summary>
        /// <param name="braretix">The BraretixIsi.</param>
        /// <param name="actionReporting">The action reporting.</param>
        /// <exception cref="System.ArgumentNullException">Thrown if braretix or actionReporting is null.</exception>
        public BraretixVibraTestModel(IBraretixIsi braretix, IActionReporting actionReporting)
        {
            if (braretix == null)
            {
                throw new ArgumentNullException("braretix");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            this.braretix = braretix;
            this.actionReporting = actionReporting;
        }

        /// <summary>
        /// Event fires when vibraTest starts.
        /// </summary>
        public event EventHandler<EventArgs> VibraTestStarted;

        /// <summary>
        /// Event fires when VibraTest stops.
        /// </summary>
        public event EventHandler<ErrorEventArgs> VibraTestStopped;

        /// <summary>
        /// Event fires when setting the vibra fails.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// Attaches for state manager state changed.
        /// </summary>
        public void Activate()
        {
            var currentState = this.braretix.GetState();
            var args = new BraretixIsiStateChangedEventArgs(currentState, currentState);
            this.braretix.StateChanged += this.HandleBraretixStateChanged;
            this.HandleBraretixStateChanged(this.braretix, args);
        }

        /// <summary>
        /// Detaches from state manager state changed.
        /// </summary>
        public void Deactivate()
        {
            this.braretix.StateChanged -= this.HandleBraretixStateChanged;
            this.ClearAndReportDeviceDisconnected();

            if (this.vibra != null)
            {
                this.vibra.Release();
            }
        }

        /// <summary>
        /// Turns vibra ON/OFF.
        /// </summary>
        /// <param name="value">value</param>
        public void SetVibrationLevel(int value)
        {
            try
            {
                if (this.vibra != null)
                {
                    this.vibra.SetVibrationLevel(0);

                    if (value != 0)
                    {
                        this.vibra.SetVibrationLevel(value);
                    }

                    this.SendActionReport(Resources.BraretixVibraTest, ActionStatus.Succeeded, Resources.SettingVibraSucceded);
                }
            }
            catch (InvalidOperationException ex)
            {
                this.ReportOperationFailed(ex);
                this.SendActionReport(Resources.BraretixVibraTest, ActionStatus.Failed, Resources.SettingVibraFailed);
            }
        }

        /// <summary>
        /// Handle Braretix state change.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The args.</param>
        private void HandleBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs args)
        {
            if (this.vibra != null)
            {
                this.vibra.Release();
            }

            if (args.NewState != null && args.NewState.IsReady)
            {
                this.vibra = new Vibra(this.braretix);
                this.SendActionReport(Resources.BraretixVibraTest, ActionStatus.Succeeded, Resources.VibraTestStarted);
                Utilities.RaiseEvent(this.VibraTestStarted, this, EventArgs.Empty);
            }
            else
            {
                this.ClearAndReportDeviceDisconnected();
            }
        }

        /// <summary>
        /// Clears and reports device disconnected.
        /// </summary>
        private void ClearAndReportDeviceDisconnected()
        {
            Utilities.RaiseEvent(this.VibraTestStopped, this, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
            if (this.vibra != null)
            {
                this.vibra.Release();
                this.vibra = null;
            }
        }

        /// <summary>Sends the action report.</summary>
        /// <param name="action">The action.</param>
        /// <param name="status">The status.</param>
        /// <param name="message">The message.</param>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            this.actionReporting.Send(
                new ActionReport(Resources.FeatureNameForActionReporting, action, status, message));
        }

        /// <summary>
        /// Reports the operation failed.
        /// </summary>
        /// <param name="ex">The exception.</param>
        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(this.ErrorOccurred, this, new ErrorEventArgs(Resources.VibraTestFailedMessage, ex));
        }
    }
}
