/*
 * Wraps a product test connection (chi) as a SIM test model that reports each step through action
 * reporting and events. Activate subscribes to state changes and replays the current state. Each
 * ready state builds a fresh Sim and raises PlugInStarted, while a null or non-ready state, like
 * Deactivate, releases the Sim and raises PlugInStopped. The two read methods query the current
 * Sim, send an action report based on whether the reading ran, and map the enum result to a
 * resource text. The sim field is the state shared between the event handler and the read calls.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;


namespace Nokia.CareSuite.PlugIns.ChiSimTest
{
    /// <summary>
    /// Implementation of <see cref="IChiSimTestModel"/>. 
    /// </summary>
    public class ChiSimTestModel : IChiSimTestModel
    {
        /// <summary>
        /// Both dependencies are assigned once in the constructor and cannot be null afterwards.
        /// </summary>
        private readonly IActionReporting actionReporting;
        private readonly IChiTest chi;

        /// <summary>
        /// Null until a ready state arrives, replaced on each later ready state, and set back to
        /// null on disconnect or deactivation.
        /// </summary>
        private Sim sim;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiSimTestModel"/> class.
        /// </summary>
        /// <param name="chi">Class providing access to the product.</param>
        /// <param name="actionReporting">The action reporting.</param>
        [CLSCompliant(false)]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "1",
            Justification = "Validation is provided by utility methods.")]
        public ChiSimTestModel(IChiTest chi, IActionReporting actionReporting)
        {
            // Both arguments are checked here, so later code uses chi and actionReporting without
            // null checks.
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

        #region IChiSimTestModel members

        /// <summary>
        /// Occurs when plugin is started.
        /// </summary>
        public event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Occurs when plugin is stopped.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Occurs when error is occured.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;


        /// <summary>
        /// Activates the model.
        /// </summary>
        public void Activate()
        {
            // Subscribing before GetState means a change that arrives after the state is read
            // still reaches the handler.
            chi.StateChanged += HandleChiStateChanged;
            ChiTestState currentState = chi.GetState();
            // Old and new state are the same object because this replays the present state rather
            // than reporting a real transition; the handler only looks at NewState.
            var currentStateEventArgs = new ChiTestStateChangedEventArgs(currentState, currentState);
            
            HandleChiStateChanged(chi, currentStateEventArgs);
        }

        /// <summary>
        /// Deactivates the model.
        /// </summary>
        public void Deactivate()
        {
            // Unsubscribing first stops a later ready event from building a new Sim after this one
            // is released; PlugInStopped is raised whether or not a Sim existed.
            chi.StateChanged -= HandleChiStateChanged;
            ClearAndReportDeviceDisconnected();
        }

        /// <summary>
        /// Reads the current SIM presence status.
        /// </summary>
        /// <returns>The SIM presence status.</returns>
        public string ReadSimPresenceStatus()
        {
            SimPresenceStatus simPresenceStatus = sim.ReadSimPresenceStatus();

            // Only NotExecuted counts as a failed action; a completed reading is reported as
            // succeeded whatever it found.
            if (simPresenceStatus == SimPresenceStatus.NotExecuted)
            {
                SendActionReport(Properties.Resources.ChiSimPresenceCheck, ActionStatus.Failed, Properties.Resources.OperationNotExecuted);
            }
            else
            {
                SendActionReport(Properties.Resources.ChiSimPresenceCheck, ActionStatus.Succeeded, Properties.Resources.ReadingSucceded);
            }

            return PrepareSimPresenceStatusText(simPresenceStatus);
        }

        /// <summary>
        /// Reads the current SIM test status.
        /// </summary>
        /// <returns>The SIM test status.</returns>
        public string ReadSimTestStatus()
        {
            SimTestStatus simTestStatus = sim.ReadSimTestStatus();

            // For example, SimTestFailed yields a Succeeded report with the reading-succeeded
            // message, while the returned text is the SimTestFailed resource.
            if (simTestStatus == SimTestStatus.NotExecuted)
            {
                SendActionReport(Properties.Resources.ChiSimTest, ActionStatus.Failed, Properties.Resources.OperationNotExecuted);
            }
            else
            {
                SendActionReport(Properties.Resources.ChiSimTest, ActionStatus.Succeeded, Properties.Resources.ReadingSucceded);
            }

            return PrepareSimTestStatusText(simTestStatus);
        }

        #endregion

        /// <summary>
        /// Maps each of the three SimTestStatus values to its display text; any other value, such
        /// as an integer cast into the enum, throws ArgumentOutOfRangeException.
        /// </summary>
        private static string PrepareSimTestStatusText(SimTestStatus status)
        {
            switch (status)
            {
                case SimTestStatus.SimTestSucceeded:
                    return Properties.Resources.SimTestSucceeded;
                case SimTestStatus.SimTestFailed:
                    return Properties.Resources.SimTestFailed;
                case SimTestStatus.NotExecuted:
                    return Properties.Resources.SimTestNotExecuted;
                default:
                    throw new ArgumentOutOfRangeException(
                        "status",
                        "Unexpected value of SimTestStatus");
            }
        }

        /// <summary>
        /// Uses the same scheme for presence; SimNotFound maps to the NoSim resource rather than a
        /// resource named after it.
        /// </summary>
        private static string PrepareSimPresenceStatusText(SimPresenceStatus status)
        {
            switch (status)
            {
                case SimPresenceStatus.SimPresent:
                    return Properties.Resources.SimPresent;
                case SimPresenceStatus.SimNotFound:
                    return Properties.Resources.NoSim;
                case SimPresenceStatus.NotExecuted:
                    return Properties.Resources.PresenceCheckNotExecuted;
                default:
                    throw new ArgumentOutOfRangeException(
                        "status",
                        "Unexpected value of SimPresenceStatus");
            }
        }

        /// <summary>
        /// Handles the chi state changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="ChiTestStateChangedEventArgs"/> instance containing the event data.</param>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "Parameter is not used.")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "1",
            Justification = "Validation is provided by utility methods.")]
        private void HandleChiStateChanged(object sender, ChiTestStateChangedEventArgs args)
        {
            // A null NewState is treated the same as a state that is not ready and takes the
            // disconnect path.
            if (args.NewState != null && args.NewState.IsReady)
            {
                try
                {
                    // Any previous SIM is released first, so a failure here leaves sim null.
                    // ReadSimPresenceStatus and ReadSimTestStatus dereference sim directly, so
                    // callers must only read after PlugInStarted has been raised.
                    if (sim != null)
                    {
                        sim.Release();
                        sim = null;
                    }

                    // Only InvalidOperationException is caught below; other exception types from
                    // Release or from building the Sim propagate to whoever raised the state
                    // change, or out of Activate.
                    sim = new Sim(chi);
                }
                catch (InvalidOperationException ex)
                {
                    // The user is told to change product mode, ErrorOccured carries the exception,
                    // and the early return skips PlugInStarted.
                    SendActionReport(Properties.Resources.ChiSimTest, ActionStatus.Failed, Properties.Resources.ChangeProductModeMessage);
                    ReportOperationFailed(ex);

                    return;
                }

                SendActionReport(Properties.Resources.ChiSimTest, ActionStatus.Succeeded, Properties.Resources.TestStartedMessage);
                // Started is reported and raised only after a Sim was built successfully.
                Utilities.RaiseEvent(PlugInStarted, this, EventArgs.Empty);
            }
            else
            {
                ClearAndReportDeviceDisconnected();
            }
        }

        /// <summary>
        /// Shared by the non-ready path and Deactivate; nulling the field right after Release keeps
        /// Release from being called twice on the same Sim.
        /// </summary>
        private void ClearAndReportDeviceDisconnected()
        {
            if (sim != null)
            {
                sim.Release();
                sim = null;
            }

            Utilities.RaiseEvent(PlugInStopped, this, new ErrorEventArgs(Properties.Resources.ProductDisconnectedMessage));
        }

        /// <summary>
        /// Every report carries the same feature name resource, so only the action, status and
        /// message vary per call.
        /// </summary>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            actionReporting.Send(
                new ActionReport(
                    Properties.Resources.FeatureNameForActionReporting,
                    action,
                    status,
                    message));
        }

        /// <summary>
        /// Wraps the exception with the generic test-failed message; it is called only for the
        /// InvalidOperationException caught while building a Sim.
        /// </summary>
        private void ReportOperationFailed(Exception ex)
        {
            Utilities.RaiseEvent(
                ErrorOccured,
                this,
                new ErrorEventArgs(Properties.Resources.TestFailedMessage, ex));
        }
    }
}
