/*
 * Runs a SIM presence test: it sends one AT query through the Sirrah connection, maps the reply to
 * a MaukkaSimStatus and shows the result on the view as coloured labels and warning text. Activate
 * hooks Sirrah state changes so the read button is enabled only while a product is connected and
 * ready, and Deactivate unhooks them. OnReadSimStatus is the entry point for a read. It calls
 * ReadSimStatus and shares the errorReported flag with it, so a failed read shows only one warning
 * text.
 */
using System;
using System.Drawing;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.PlugIns.MaukkaSimTest
{
    /// <summary>
    /// MaukkaSimTest Model class.
    /// </summary>
    public class MaukkaSimTestModel : IActivatable
    {
        private readonly ISirrahAt sirrahAt;
        private readonly IMaukkaSimTestView view;

        /// <summary>
        /// True when the last read already showed its own error text.
        /// </summary>
        private bool errorReported;

        /// <summary>
        /// Initializes a new instance of the <see cref="MaukkaSimTestModel"/> class.
        /// </summary>
        /// <param name="sirrahAt">
        /// The Sirrah AT.
        /// </param>
        /// <param name="view">
        /// The View.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Parameter sirrah is null.
        /// </exception>
        /// <exception cref="ArgumentNullException">
        /// Parameter view is null.
        /// </exception>
        [System.CLSCompliant(false)]
        public MaukkaSimTestModel(ISirrahAt sirrahAt, IMaukkaSimTestView view)
        {
            if (sirrahAt == null)
            {
                throw new ArgumentNullException("sirrahAt");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            this.sirrahAt = sirrahAt;
            this.view = view;
        }

        /// <summary>
        /// Activate model.
        /// </summary>
        public void Activate()
        {
            // The handler is run once by hand right after subscribing, with the current state
            // passed as both the old and the new state. This makes the controls and warning match
            // the connection at once instead of waiting for the next change.
            sirrahAt.StateChanged += OnSirrahStateChanged;
            OnSirrahStateChanged(this, new SirrahStateChangedEventArgs(sirrahAt.GetState(), sirrahAt.GetState()));
        }

        /// <summary>
        /// Deactivate model.
        /// </summary>
        public void Deactivate()
        {
            // Only unsubscribes; the labels and warning keep whatever the last handler or read
            // left there.
            sirrahAt.StateChanged -= OnSirrahStateChanged;
        }

        /// <summary>
        /// Reads the sim status.
        /// </summary>
        /// <returns>
        /// The MaukkaSimStatus.
        /// </returns>
        public MaukkaSimStatus ReadSimStatus()
        {
            // Error is returned unchanged in four cases: the product is not ready or not
            // connected, the send throws a FuseException, the reply status is not Ok, or the reply
            // holds none of the digits 0 to 3.
            MaukkaSimStatus simStatus = MaukkaSimStatus.Error;

            if (sirrahAt.GetState().IsReady && sirrahAt.GetState().IsProductConnected)
            {
                var atConnectivity = sirrahAt.GetAtConnectivity();
                AtMessage message = new AtMessage("AT+ETSM?");

                bool errorOccured = true;
                AtMessage messageSent = null;
                try
                {
                    // The call waits up to five seconds, and the reply is wrapped in a new
                    // AtMessage so its Status and AtCommand can be inspected. Exceptions other
                    // than FuseException leave this method; OnReadSimStatus catches the timeout
                    // and invalid-operation ones.
                    messageSent = new AtMessage(atConnectivity.SendAndReceive(message, new TimeSpan(0, 0, 5)));
                }
                catch (Fuse.FuseException fex)
                {
                    // Error occured. Setting errorOccured -> false.
                    this.OnErrorOccured("Error occured: " + fex.InnerException);
                    this.errorReported = true;
                    // Here true means the send succeeded, so clearing the flag keeps the null
                    // messageSent from being read below.
                    errorOccured = false;
                }

                if (errorOccured && messageSent.Status == AtStatus.Ok)
                {
                    string atCommand = messageSent.AtCommand;

                    // The digits are tested in the order 0, 1, 2, 3 and the first match wins, so a
                    // reply holding both "1" and "3" yields Sim1Found.
                    if (atCommand.Contains("0"))
                    {
                        simStatus = MaukkaSimStatus.NoSimFound;
                    }
                    else if (atCommand.Contains("1"))
                    {
                        simStatus = MaukkaSimStatus.Sim1Found;
                    }
                    else if (atCommand.Contains("2"))
                    {
                        simStatus = MaukkaSimStatus.Sim2Found;
                    }
                    else if (atCommand.Contains("3"))
                    {
                        simStatus = MaukkaSimStatus.Sim1Sim2Found;
                    }
                }
            }

            return simStatus;
        }

        /// <summary>
        /// On read SIM status event.
        /// </summary>
        public void OnReadSimStatus()
        {
            // Clearing the display first means a failed read never leaves the results of an
            // earlier read on screen.
            view.SetWarningVisible(false);
            view.SetSim1Status("-", Color.Black);
            view.SetSim2Status("-", Color.Black);

            try
            {
                // Reset before each read; ReadSimStatus sets it when it has already shown the
                // FuseException text.
                this.errorReported = false;
                MaukkaSimStatus status = this.ReadSimStatus();

                switch (status)
                {
                    case MaukkaSimStatus.NoSimFound:
                        view.SetSim1Status("not found", Color.Orange);
                        view.SetSim2Status("not found", Color.Orange);
                        break;
                    case MaukkaSimStatus.Sim1Found:
                        view.SetSim1Status("found", Color.DarkGreen);
                        view.SetSim2Status("not found", Color.Orange);
                        break;
                    case MaukkaSimStatus.Sim2Found:
                        view.SetSim1Status("not found", Color.Orange);
                        view.SetSim2Status("found", Color.DarkGreen);
                        break;
                    case MaukkaSimStatus.Sim1Sim2Found:
                        view.SetSim1Status("found", Color.DarkGreen);
                        view.SetSim2Status("found", Color.DarkGreen);
                        break;
                    default:
                        // Skipped when the FuseException text is already shown, so "Test failed."
                        // does not overwrite the more specific message.
                        if (!this.errorReported)
                        {
                            this.OnErrorOccured("Test failed.");
                        }

                        break;
                }
            }
            catch (InvalidOperationException exceptionIOE)
            {
                this.OnErrorOccured("An error occured: " + exceptionIOE.Message);
            }
            catch (TimeoutException exceptionTOE)
            {
                this.OnErrorOccured("An operation timeout occured: " + exceptionTOE.Message);
            }
        }

        /// <summary>
        /// Error event occured.
        /// </summary>
        /// <param name="message">
        /// Occured error.
        /// </param>
        private void OnErrorOccured(string message)
        {
            view.SetWarningVisible(true);
            view.SetWarningText(message);
        }

        /// <summary>
        /// Handle the Sirrah's state changed event.
        /// </summary>
        ///   
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="args">
        /// The e.
        /// </param>
        private void OnSirrahStateChanged(object sender, SirrahStateChangedEventArgs args)
        {
            // Any state change makes the shown SIM results stale, so both labels go back to "-" in
            // black.
            view.SetSim1Status("-", Color.Black);
            view.SetSim2Status("-", Color.Black);

            // Both flags must hold. Otherwise the read button is disabled and the no-product
            // warning is shown.
            if (args.NewState.IsProductConnected && args.NewState.IsReady)
            {
                view.EnableControls(true);
                view.SetWarningVisible(false);
            }
            else
            {
                view.EnableControls(false);
                view.SetWarningVisible(true);
                view.SetWarningText(Properties.Resources.NoProductConnected);
            }
        }
    }
}
