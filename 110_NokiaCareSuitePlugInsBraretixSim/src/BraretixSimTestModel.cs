/*
 * Runs a SIM test on a connected product over an ISI connection and reports the results through
 * IBraretixSimTestView. Activate subscribes to the braretix state events and at once replays the
 * current state, so the view has a layout before any event arrives; Deactivate unsubscribes. Each
 * read request opens a fresh connectivity object and SIM client. It queries presence (slot 2 only)
 * and test status, releases both in a finally block, and then pushes the text to the view. A state
 * change switches the view between the normal layout and a warning layout, and resets the result
 * labels to "-".
 */
namespace Nokia.CareSuite.PlugIns.BraretixSimTest
{
    using System;
    using System.ComponentModel;
    using System.Reflection;

    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Braretix;
    using Nokia.Braretix.Product;
    using Nokia.Braretix.Product.Sim;

    /// <summary>
    /// This is the data model for Sim test plugin. It is intended for use inside the code-behind of view.
    /// </summary>
    public class BraretixSimTestModel : IActivatable
    {
        #region Fields

        /// <summary>
        /// The braretix object which must provide disassociated ISI connectivity object.
        /// </summary>
        private readonly IBraretixIsi braretix;

        /// <summary>
        /// The SIM test plugin view.
        /// </summary>
        private IBraretixSimTestView view;

        #endregion

        /// <summary>
        /// Stores both references without null checks; the view constructor checks braretix before
        /// passing it here.
        /// </summary>
        public BraretixSimTestModel(IBraretixSimTestView view, IBraretixIsi braretix)
        {
            this.braretix = braretix;
            this.view = view;
        }

        #region IActivatable Implementation

        /// <summary>
        /// Activates the plugin model.
        /// </summary>
        public void Activate()
        {
            braretix.StateChanged += this.OnBraretixStateChanged;
            // The current state is passed as both old and new state, and the handler reads only
            // NewState, so the view matches the present connection before the first real change.
            this.OnBraretixStateChanged(this, new BraretixIsiStateChangedEventArgs(braretix.GetState(), braretix.GetState()));
        }

        /// <summary>
        /// Deactivates the plugin model.
        /// </summary>
        public void Deactivate()
        {
            braretix.StateChanged -= this.OnBraretixStateChanged;
        }

        #endregion

        public void HandleReadSimStatusButtonClicked(TsSimSlotNum slotNumber)
        {
            // "?" stays in the labels when the product is not ready or not connected, or when a
            // read throws.
            string simTestStatus = "?";
            string cardPresenceStatus = "?";

            // Both flags must be true; otherwise nothing is queried, no warning appears, and the
            // view only receives the "?" defaults below.
            if (braretix.GetState().IsReady && braretix.GetState().IsProductConnected)
            {
                ConnectivityProvider connectivityProvider = null;
                IBraretixSim braretixSim = null;

                string errorMessage = string.Empty;

                try
                {
                    connectivityProvider = braretix.GetIsiConnectivity();
                    braretixSim = BraretixSim.CreateInstance(connectivityProvider.Connection);
                    braretixSim.Initialize();
                    // The timeout is 10 × TicksPerSecond ticks, i.e. 10 seconds, and is set after
                    // Initialize.
                    braretixSim.ResponseTimeout = new TimeSpan(TimeSpan.TicksPerSecond * 10);

                    // Each read has its own try, so a failed presence read does not stop the
                    // status read; messages are collected instead of thrown.
                    try
                    {
                        // Slot 1 has no presence label in the view, so presence is read only for
                        // other slots.
                        if (slotNumber != TsSimSlotNum.TEST_SIM_SLOT_1)
                        {
                            cardPresenceStatus = this.ReadSimPresenceStatus(slotNumber, braretixSim);
                        }
                    }
                    catch (Exception ex)
                    {
                        errorMessage = ex.Message;
                    }

                    try
                    {
                        simTestStatus = this.ReadStatus(slotNumber, braretixSim);
                    }
                    catch (Exception ex)
                    {
                        // A second message is appended on a new line; for example, "A" followed by
                        // "B" becomes "A", newline, "B".
                        errorMessage = string.IsNullOrEmpty(errorMessage)
                                           ? ex.Message
                                           : errorMessage + Environment.NewLine + ex.Message;
                    }
                }
                catch (TargetInvocationException ex)
                {
                    // Only a TargetInvocationException from setup is caught here; an inner
                    // Win32Exception whose message contains "Access is denied" is shown as the
                    // ConnectionCouldNotOpen resource.
                    if (ex.InnerException is Win32Exception && ex.InnerException.Message.Contains("Access is denied"))
                    {
                        errorMessage = Properties.Resources.ConnectionCouldNotOpen;
                    }
                    else
                    {
                        errorMessage = string.IsNullOrEmpty(errorMessage)
                                   ? ex.Message
                                   : errorMessage + Environment.NewLine + ex.Message;
                    }
                }
                finally
                {
                    // The SIM client is released before the connectivity it was created on; either
                    // may still be null if setup failed partway.
                    if (braretixSim != null)
                    {
                        braretixSim.Release();
                    }

                    if (connectivityProvider != null)
                    {
                        try
                        {
                            connectivityProvider.Dispose();
                        }
                        catch (InvalidOperationException)
                        {
                            // Replaces any earlier read errors with the connection message.
                            errorMessage = Properties.Resources.ConnectionCouldNotOpen;
                        }
                    }
                }

                if (!string.IsNullOrEmpty(errorMessage))
                {
                    view.ShowWarningDialog(errorMessage);
                }
            }

            // Labels are updated even when nothing was read, so a click while disconnected shows
            // "?".
            if (slotNumber != TsSimSlotNum.TEST_SIM_SLOT_1)
            {
                view.SetSimPresenceStatus(slotNumber, cardPresenceStatus);    
            }
            
            view.SetSimTestStatus(slotNumber, simTestStatus);
        }

        internal string ReadStatus(TsSimSlotNum slotNumber, IBraretixSim braretixSim)
        {
            string simTestStatus;
            // The raw integer is cast to SimStatus: 0 (Ok) gives "Passed", 1 (NotInserted) gives
            // "Not inserted", and any other value, including TestFailed or an undefined number,
            // gives "Failed".
            SimStatus simStatus = (SimStatus)braretixSim.TsSimGetStatus((int)slotNumber);

            switch (simStatus)
            {
                case SimStatus.Ok:
                    simTestStatus = "Passed";
                    break;
                case SimStatus.NotInserted:
                    simTestStatus = "Not inserted";
                    break;
                default:
                    simTestStatus = "Failed";
                    break;
            }

            return simTestStatus;
        }

        internal string ReadSimPresenceStatus(TsSimSlotNum slotNumber, IBraretixSim braretixSim)
        {
            bool isInserted = braretixSim.TsSimIsInserted((int)slotNumber);

            if (!isInserted)
            {
                return "Not inserted";
            }

            return "Inserted";
        }

        private void OnBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs args)
        {
            // The view is normal only when connected and ready; any other state hides the SIM
            // panel behind the not-connected warning.
            if (args.NewState.IsProductConnected && args.NewState.IsReady)
            {
                this.view.SetViewState(ViewState.Normal);
            }
            else
            {
                this.view.SetViewState(
                    ViewState.WarningWithoutProperties,
                    Properties.Resources.SimTest_ProductNotConnected);

                // Resets the three result labels the view has; slot 1 has no presence label.
                this.view.SetSimPresenceStatus(TsSimSlotNum.TEST_SIM_SLOT_2, "-");
                this.view.SetSimTestStatus(TsSimSlotNum.TEST_SIM_SLOT_1, "-");
                this.view.SetSimTestStatus(TsSimSlotNum.TEST_SIM_SLOT_2, "-");
            }
        }
    }
}
