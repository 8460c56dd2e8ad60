/*
 * Wraps the Braretix product and a TouchpadWatcher, relaying the watcher's touch, release, start
 * and error events outward as this model's own events. Activate builds a watcher, subscribes to
 * product state changes and replays the current state at once. When the product is ready, polling
 * is stopped if it was already running and then started. When it is not ready, polling stops and a
 * disconnected message is raised. Deactivate unsubscribes, stops polling, detaches and drops the
 * watcher, then reports disconnection. A started watcher also produces an action report.
 */
using System;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest.Properties;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.BraretixTouchDisplayTest
{
    /// <summary>
    /// Represents the model of Braretix touch display test
    /// </summary>
    public class BraretixTouchDisplayTestModel : IBraretixTouchDisplayTestModel, IActivatable
    {
        private readonly IActionReporting actionReporting;
        private readonly IBraretixIsi braretix;
        /// <summary>
        /// Created by InitializeTouchpadWatcher in Activate and set to null by ClearTouchpadWatcher
        /// in Deactivate; while it is null the state handler ignores every state change.
        /// </summary>
        private TouchpadWatcher touchpadWatcher;


        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixTouchDisplayTestModel"/> class.
        /// </summary>
        /// <param name="braretix"> The Braretix product.</param>
        /// <param name="actionReporting"> The action reporting.</param>
        /// <exception cref="System.ArgumentNullException"> Braretix. </exception>
        public BraretixTouchDisplayTestModel(IBraretixIsi braretix, IActionReporting actionReporting)
        {
            // Both dependencies are checked here, so no later method guards against null braretix
            // or actionReporting.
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
        /// Occurs when error occurred.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccurred;

        /// <summary>
        ///  Occurs when Braretix; product state changed.
        /// </summary>
        public event EventHandler<ProductStateChangedEventArgs> ProductStateChanged;

        /// <summary>
        /// Occurs when coordinates received. 
        /// </summary>
        public event EventHandler<TouchpadPositionEventArgs> CoordinatesReceived;

        /// <summary>
        /// Occurs when coordinates cleared.
        /// </summary>
        public event EventHandler<EventArgs> CoordinatesCleared;

        /// <summary>
        /// Occurs when touchpad watcher started. 
        /// </summary>
        public event EventHandler<TouchTestStartingEventArgs> TouchpadWatcherStarted;

        public void Activate()
        {
            BraretixIsiState state = braretix.GetState();
            // The previous and new states are both the current state, so the handler can be
            // replayed as if the current state had just arrived.
            BraretixIsiStateChangedEventArgs args = new BraretixIsiStateChangedEventArgs(state, state);

            // The watcher must exist before the replay, because HandleBraretixStateChanged does
            // nothing while touchpadWatcher is null.
            InitializeTouchpadWatcher();
            braretix.StateChanged += HandleBraretixStateChanged;
            // Called directly so that a product that is already ready starts polling without
            // waiting for a real state change.
            HandleBraretixStateChanged(braretix, args);
        }

        public void Deactivate()
        {
            // Unsubscribing first means no state event reaches the handler while the watcher is
            // being stopped and detached.
            braretix.StateChanged -= HandleBraretixStateChanged;

            if (touchpadWatcher != null)
            {
                StopTouchDisplayTest();
                ClearTouchpadWatcher();
            }

            // Raised even when no watcher existed, so listeners always end in the disconnected
            // state.
            Utilities.RaiseEvent(ProductStateChanged, this, new ProductStateChangedEventArgs(false, Properties.Resources.ProductDisconnectedMessage));
        }

        private void HandleBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs e)
        {
            if (touchpadWatcher != null)
            {
                // A null NewState is handled the same as a state that is not ready.
                if (e.NewState != null && e.NewState.IsReady)
                {
                    // A running poll is stopped before StartPolling, so a repeated ready state
                    // restarts polling instead of starting it twice.
                    if (touchpadWatcher.HasStarted)
                    {
                        StopTouchDisplayTest();
                    }

                    // The message is empty when connected; listeners only use the text in the
                    // disconnected case.
                    Utilities.RaiseEvent(ProductStateChanged, sender, new ProductStateChangedEventArgs(e.NewState.IsReady, string.Empty));
                    touchpadWatcher.StartPolling();
                }
                else
                {
                    if (touchpadWatcher != null)
                    {
                        StopTouchDisplayTest();
                    }

                    Utilities.RaiseEvent(ProductStateChanged, this, new ProductStateChangedEventArgs(false, Properties.Resources.ProductDisconnectedMessage));
                }
            }
        }

        private void StopTouchDisplayTest()
        {
            touchpadWatcher.StopPolling();
        }

        private void HandleTouchpadTouched(object sender, TouchpadPositionEventArgs e)
        {
            Utilities.RaiseEvent(CoordinatesReceived, this, e);
        }

        private void HandleTouchpadReleased(object sender, EventArgs e)
        {
            Utilities.RaiseEvent(CoordinatesCleared, this, e);
        }

        private void HandleTouchpadWatcherErrorOccurred(object sender, ErrorEventArgs e)
        {
            // Readiness is read at the moment of the error: if the product is still ready, the
            // touchpad test failed; otherwise the error is reported as a disconnection.
            string errorMessage = braretix.IsReady
                ? Properties.Resources.TouchpadTestFailedMessage
                : Properties.Resources.ProductDisconnectedMessage;
            Utilities.RaiseEvent(ErrorOccurred, this, new ErrorEventArgs(errorMessage));
        }

        private void HandleTouchpadWatcherStarting(object sender, TouchTestStartingEventArgs e)
        {
            Utilities.RaiseEvent(TouchpadWatcherStarted, this, e);
            // Listeners are told first, then a Started report is sent for the touch display test.
            SendActionReport(Properties.Resources.TouchDisplayTest, ActionStatus.Started, Properties.Resources.TouchDisplayTestStarted);
        }

        private void SendActionReport(string action, ActionStatus status, string message)
        {
            // Every report carries the same feature name from resources; only the action, status
            // and message vary.
            actionReporting.Send(new ActionReport(Properties.Resources.FeatureNameForActionReporting, action, status, message));
        }

        private void InitializeTouchpadWatcher()
        {
            // Each activation gets a fresh watcher with its own ThreadWrapper.
            touchpadWatcher = new TouchpadWatcher(braretix, new ThreadWrapper());
            touchpadWatcher.ErrorOccurred += HandleTouchpadWatcherErrorOccurred;
            touchpadWatcher.TouchpadTouched += HandleTouchpadTouched;
            touchpadWatcher.TouchpadReleased += HandleTouchpadReleased;
            touchpadWatcher.Starting += HandleTouchpadWatcherStarting;
        }

        /// <summary>
        /// Detaches the same four handlers attached in InitializeTouchpadWatcher, then drops the
        /// reference so later state events are ignored.
        /// </summary>
        private void ClearTouchpadWatcher()
        {
            touchpadWatcher.ErrorOccurred -= HandleTouchpadWatcherErrorOccurred;
            touchpadWatcher.TouchpadTouched -= HandleTouchpadTouched;
            touchpadWatcher.TouchpadReleased -= HandleTouchpadReleased;
            touchpadWatcher.Starting -= HandleTouchpadWatcherStarting;
            touchpadWatcher = null;
        }
    }
}
