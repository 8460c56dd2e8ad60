/*
 * Follows the device connection's state and keeps at most one KeyboardWatcher polling it while
 * that state is ready; otherwise it reports the plug-in as stopped. Activate subscribes to state
 * changes and replays the current state once, so polling can begin immediately. Each watcher's
 * Starting, KeyEventReceived and ErrorOccured events are re-raised as the model's own events, and
 * Starting also sends a succeeded action report. Deactivate unsubscribes, stops and releases any
 * watcher, and raises PlugInStopped.
 */
namespace Nokia.CareSuite.PlugIns.BraretixKeyboardTest
{
    using System;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.FornaxCommons;
    using Nokia.CareSuite.Reporting.ActionReporting;

    /// <summary>
    /// Model that handles keyboard watching and key reading from hardware.
    /// </summary>
    public class BraretixKeyboardTestModel : IBraretixKeyboardTestModel
    {
        private readonly IActionReporting actionReporting;
        private readonly IBraretixIsi braretix;
        /// <summary>
        /// Null whenever no watcher is active; replaced on every ready state and set back to null
        /// by ClearKeyboardWatcher.
        /// </summary>
        private KeyboardWatcher keyboardWatcher;

        /// <summary>
        /// Occurs when plug in has started.
        /// </summary>
        public event EventHandler<EventArgs> PlugInStarted;

        /// <summary>
        /// Occurs when plug in has stopped.
        /// </summary>
        public event EventHandler<ErrorEventArgs> PlugInStopped;

        /// <summary>
        /// Occurs when an error has been occured.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccured;

        /// <summary>
        /// Occurs when a key event has been received.
        /// </summary>
        public event EventHandler<KeyStatusEventArgs> KeyEventReceived;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixKeyboardTestModel"/> class.
        /// </summary>
        /// <param name="braretix">The <see cref="IBraretixIsi"/>.</param>
        /// <param name="actionReporting">The <see cref="IActionReporting"/>.</param>
        public BraretixKeyboardTestModel(IBraretixIsi braretix, IActionReporting actionReporting)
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
        /// Could be used to activate model, although not needed.
        /// </summary>
        public void Activate()
        {
            var initialState = this.braretix.GetState();
            // Old and new states are the same current state, so the regular handler decides
            // whether polling starts now, e.g. a ready device starts a watcher at once.
            var args = new BraretixIsiStateChangedEventArgs(initialState, initialState);
            this.braretix.StateChanged += this.HandleBraretixStateChanged;
            this.HandleBraretixStateChanged(this.braretix, args);
        }

        /// <summary>
        /// Could be used to deactivate model, although not needed.
        /// </summary>
        public void Deactivate()
        {
            // Unsubscribing first means later state changes can no longer create a new watcher
            // after teardown.
            this.braretix.StateChanged -= this.HandleBraretixStateChanged;
            this.StopKeyboardWatcher();
            // Raised even when no watcher was running.
            Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Properties.Resources.ProductDisconnectedMessage));
        }

        private void HandleBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs args)
        {
            // Any existing watcher is torn down first, so a ready-to-ready change replaces the
            // watcher instead of leaving two polling.
            this.StopKeyboardWatcher();
            // A null new state counts as not ready.
            if (args.NewState != null && args.NewState.IsReady)
            {
                this.InitializeKeyboardWatcher();
                // Handlers are attached in InitializeKeyboardWatcher before this call, so a
                // Starting event raised while polling starts reaches the model.
                this.keyboardWatcher.StartPolling();
            }
            else
            {
                Utilities.RaiseEvent(this.PlugInStopped, this, new ErrorEventArgs(Properties.Resources.ProductDisconnectedMessage));
            }
        }

        private void StopKeyboardWatcher()
        {
            if (this.keyboardWatcher != null)
            {
                // StopPolling is called only for a started watcher, but the watcher is always
                // cleared and released.
                if (this.keyboardWatcher.HasStarted)
                {
                    this.keyboardWatcher.StopPolling();
                }

                this.ClearKeyboardWatcher();
            }
        }

        /// <summary>
        /// Every report carries the feature name from resources plus the given action, status and
        /// message.
        /// </summary>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            var actionReport = new ActionReport(Properties.Resources.FeatureNameForActionReporting, action, status, message);
            this.actionReporting.Send(actionReport);
        }

        private void InitializeKeyboardWatcher()
        {
            // Each watcher gets its own new ThreadWrapper.
            this.keyboardWatcher = new KeyboardWatcher(this.braretix, new ThreadWrapper());
            this.keyboardWatcher.ErrorOccured += this.HandleKeyboardWatcherErrorOccured;
            this.keyboardWatcher.KeyEventReceived += this.HandleKeyEventReceived;
            this.keyboardWatcher.Starting += this.HandleKeyboardWatcherStarting;
        }

        /// <summary>
        /// Needs a non-null watcher; StopKeyboardWatcher checks this before calling.
        /// </summary>
        private void ClearKeyboardWatcher()
        {
            // Handlers are detached before Release so the released watcher's events no longer
            // reach the model's listeners.
            this.keyboardWatcher.ErrorOccured -= this.HandleKeyboardWatcherErrorOccured;
            this.keyboardWatcher.KeyEventReceived -= this.HandleKeyEventReceived;
            this.keyboardWatcher.Starting -= this.HandleKeyboardWatcherStarting;
            this.keyboardWatcher.Release();
            this.keyboardWatcher = null;
        }

        private void HandleKeyEventReceived(object sender, KeyStatusEventArgs e)
        {
            Utilities.RaiseEvent(this.KeyEventReceived, this, e);
        }

        private void HandleKeyboardWatcherErrorOccured(object sender, ErrorEventArgs e)
        {
            Utilities.RaiseEvent(this.ErrorOccured, this, e);
        }

        private void HandleKeyboardWatcherStarting(object sender, EventArgs e)
        {
            // Listeners hear PlugInStarted before the action report is sent.
            Utilities.RaiseEvent(this.PlugInStarted, this, e);
            this.SendActionReport(
                Properties.Resources.KeyboardTest,
                ActionStatus.Succeeded,
                Properties.Resources.KeyboardTestStarted);
        }
    }
}
