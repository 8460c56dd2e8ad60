/*
 * Drives a display test on a connected product: it watches the connection's state, builds a
 * Display once that state reports ready, and forwards pattern choices to it. Activate subscribes
 * to the connection's StateChanged and replays the current state at once, so the first ready or
 * not-ready outcome arrives without waiting for a change. Deactivate blanks the screen and
 * unsubscribes. Results go out two ways: action reports through the reporting service, and the
 * three events a presenter listens to. The display field is shared: the state handler replaces it,
 * while SelectPattern and Deactivate read it.
 */
using System;
using System.Collections.Generic;

using Nokia.CareSuite.PlugIns.BraretixDisplayTest.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.Braretix.Connectivity;
using Nokia.Braretix.Product.UserInterface;

namespace Nokia.CareSuite.PlugIns.BraretixDisplayTest
{
    public class BraretixDisplayTestModel : IBraretixDisplayTestModel
    {
        private readonly IActionReporting actionReporting;
        private readonly IBraretixIsi braretix;

        /// <summary>
        /// Null until a ready state is seen. Each later ready state replaces it with a new
        /// instance, and nothing in this class sets it back to null.
        /// </summary>
        private Display display;

        /// <summary>
        /// Backing delegates for the three events, changed only through the lock-free accessors
        /// below.
        /// </summary>
        private EventHandler<EventArgs> displayTestStartedHandler;
        private EventHandler<ErrorEventArgs> displayTestStoppedHandler;
        private EventHandler<ErrorEventArgs> errorOccuredHandler;

        public BraretixDisplayTestModel(IBraretixIsi braretix, IActionReporting actionReporting)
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

        public event EventHandler<EventArgs> DisplayTestStarted
        {
            add
            {
                EventHandler<EventArgs> initialHandler;
                EventHandler<EventArgs> currentHandler = displayTestStartedHandler;

                // Lock-free add: combine the handler into a snapshot, then store the result only
                // if the field still holds that snapshot. If another thread changed the field
                // meanwhile, CompareExchange returns the newer value and the loop retries with it,
                // so no subscription is lost.
                do
                {
                    initialHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Combine(initialHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref displayTestStartedHandler, newHandler, initialHandler);
                }
                while (currentHandler != initialHandler);
            }

            remove
            {
                EventHandler<EventArgs> initialHandler;
                EventHandler<EventArgs> currentHandler = displayTestStartedHandler;

                // Same retry loop as add, using Delegate.Remove. Removing a handler that is not
                // subscribed leaves the list unchanged.
                do
                {
                    initialHandler = currentHandler;
                    EventHandler<EventArgs> newHandler = (EventHandler<EventArgs>)Delegate.Remove(initialHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref displayTestStartedHandler, newHandler, initialHandler);
                }
                while (currentHandler != initialHandler);
            }
        }

        /// <summary>
        /// Same lock-free accessors as DisplayTestStarted, working on displayTestStoppedHandler.
        /// </summary>
        public event EventHandler<ErrorEventArgs> DisplayTestStopped
        {
            add
            {
                EventHandler<ErrorEventArgs> initialHandler;
                EventHandler<ErrorEventArgs> currentHandler = displayTestStoppedHandler;

                do
                {
                    initialHandler = currentHandler;
                    EventHandler<ErrorEventArgs> newHandler = (EventHandler<ErrorEventArgs>)Delegate.Combine(initialHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref displayTestStoppedHandler, newHandler, initialHandler);
                }
                while (currentHandler != initialHandler);
            }

            remove
            {
                EventHandler<ErrorEventArgs> initialHandler;
                EventHandler<ErrorEventArgs> currentHandler = displayTestStoppedHandler;

                do
                {
                    initialHandler = currentHandler;
                    EventHandler<ErrorEventArgs> newHandler = (EventHandler<ErrorEventArgs>)Delegate.Remove(initialHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref displayTestStoppedHandler, newHandler, initialHandler);
                }
                while (currentHandler != initialHandler);
            }
        }

        /// <summary>
        /// Same lock-free accessors again, working on errorOccuredHandler.
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorOccurred
        {
            add
            {
                EventHandler<ErrorEventArgs> initialHandler;
                EventHandler<ErrorEventArgs> currentHandler = errorOccuredHandler;

                do
                {
                    initialHandler = currentHandler;
                    EventHandler<ErrorEventArgs> newHandler = (EventHandler<ErrorEventArgs>)Delegate.Combine(initialHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref errorOccuredHandler, newHandler, initialHandler);
                }
                while (currentHandler != initialHandler);
            }

            remove
            {
                EventHandler<ErrorEventArgs> initialHandler;
                EventHandler<ErrorEventArgs> currentHandler = errorOccuredHandler;

                do
                {
                    initialHandler = currentHandler;
                    EventHandler<ErrorEventArgs> newHandler = (EventHandler<ErrorEventArgs>)Delegate.Remove(initialHandler, value);
                    currentHandler = System.Threading.Interlocked.CompareExchange(ref errorOccuredHandler, newHandler, initialHandler);
                }
                while (currentHandler != initialHandler);
            }
        }

        /// <summary>
        /// Builds a new list on every call and returns it read-only, so callers cannot change the
        /// set. It offers five patterns; AllOff is left out here and is used only by Deactivate to
        /// blank the screen.
        /// </summary>
        public static ICollection<Pattern> DefaultDisplayPatterns
        {
            get
            {
                List<Pattern> patternTests = new List<Pattern>
                    {
                        new Pattern(DisplayPattern.AllBlue,
                            "All pixels BLUE"),
                        new Pattern(DisplayPattern.AllGreen,
                            "All pixels GREEN"),
                        new Pattern(DisplayPattern.AllRed,
                            "All pixels RED"),
                        new Pattern(DisplayPattern.RgbPattern,
                            "RGB test pattern"),
                        new Pattern(DisplayPattern.AllOn,
                            "All pixels ON"),
                    };

                return patternTests.AsReadOnly();
            }
        }

        public void Activate()
        {
            BraretixIsiState currentState = braretix.GetState();
            // Old and new state are both the current state, so the handler treats the replay like
            // a real change.
            BraretixIsiStateChangedEventArgs initialState = new BraretixIsiStateChangedEventArgs(currentState, currentState);

            // Subscribing before the replay means a change that arrives after GetState is still
            // handled rather than missed.
            braretix.StateChanged += this.HandleBraretixStateChanged;

            HandleBraretixStateChanged(braretix, initialState);
        }

        public void Deactivate()
        {
            if (display != null)
            {
                // Blanking is best effort. Display.SetTestPattern throws InvalidOperationException
                // after its second failed attempt; that is ignored so that unsubscribing and the
                // stop event still happen.
                try
                {
                    display.SetTestPattern(DisplayPattern.AllOff);
                }
                catch (InvalidOperationException)
                {
                }
            }

            braretix.StateChanged -= this.HandleBraretixStateChanged;

            // Raises DisplayTestStopped with the disconnected message, so the view shows its
            // warning even when the product is still connected.
            this.ClearAndReportDeviceDisconnected();
        }

        public void SelectPattern(DisplayPattern pattern)
        {
            try
            {
                // Quietly ignores the choice when no display has been built, or when the product
                // is not both connected and ready. GetState is called once for each flag.
                if (display == null || !braretix.GetState().IsProductConnected || !braretix.GetState().IsReady)
                {
                    return;
                }

                display.SetTestPattern(pattern);
                this.SendActionReport(Resources.BraretixDisplayTest, ActionStatus.Information, Resources.SettingDisplayPatternSucceded);
            }
            catch (InvalidOperationException ex)
            {
                // The error event is raised before the failed report is sent. The success report
                // above is sent only after the pattern call has returned.
                this.ReportOperationFailed(ex);
                this.SendActionReport(Resources.BraretixDisplayTest, ActionStatus.Failed, Resources.SettingDisplayPatternFailed);
            }
        }

        private void HandleBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs args)
        {
            // A null new state counts as not ready.
            if (args.NewState != null && args.NewState.IsReady)
            {
                try
                {
                    // A new Display is built for every ready state. Display itself opens a fresh
                    // connection on each pattern call.
                    this.display = new Display(braretix);
                }
                catch (InvalidOperationException ex)
                {
                    // On failure DisplayTestStarted is not raised; the error event below makes the
                    // presenter hide the list and show the exception's message.
                    this.SendActionReport(Resources.BraretixDisplayTest, ActionStatus.Failed, Resources.ChangeProductModeMessage);
                    this.ReportOperationFailed(ex);
                    return;
                }

                this.SendActionReport(Resources.BraretixDisplayTest, ActionStatus.Information, Resources.DisplayTestStarted);
                // The presenter reacts by showing the list and sending the current selection back
                // to SelectPattern.
                this.displayTestStartedHandler.RaiseEvent(this, EventArgs.Empty);
            }
            else
            {
                // Any not-ready or missing state stops the test, including the replay in Activate.
                this.ClearAndReportDeviceDisconnected();
            }
        }

        private void ClearAndReportDeviceDisconnected()
        {
            this.displayTestStoppedHandler.RaiseEvent(this, new ErrorEventArgs(Resources.ProductDisconnectedMessage));
        }

        /// <summary>
        /// Every report carries the feature name as its first field. In this class the action is
        /// always the display-test resource.
        /// </summary>
        private void SendActionReport(string action, ActionStatus status, string message)
        {
            this.actionReporting.Send(
                new ActionReport(
                    Resources.FeatureNameForActionReporting,
                    action,
                    status,
                    message));
        }

        private void ReportOperationFailed(Exception ex)
        {
            // The exception's message becomes the warning text the presenter shows, and the
            // exception itself travels as InnerException.
            this.errorOccuredHandler.RaiseEvent(this, new ErrorEventArgs(ex.Message, ex));
        }
    }
}
