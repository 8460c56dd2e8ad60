using System;
using System.Threading;
using Nokia.CareSuite.PlugIns.FornaxCommons;
using Nokia.CareSuite.ProductAdaptation;


namespace Nokia.CareSuite.PlugIns.MaukkaMemoryCardTest
{
    /// <summary>
    /// Numeric values match the codes listed in the ReadCardPresence return documentation.
    /// </summary>
    public enum MaukkaMemoryCardPresence
    {
        Found = 0,
        NotFound = 1,
        Error = 2
    };

    public enum MaukkaMemoryCardTestResult
    {
        Passed = 0,
        Failed = 1,
        Error = 2
    };

    public enum MaukkaTestStatus
    {
        Ok = 0,
        Error = 1
    };

    /// <summary>
    /// Holds the test logic and talks to the view only through IMaukkaMemoryCardTestView; Activate
    /// must run before state changes update the view.
    /// </summary>
    public class MaukkaMemoryCardTestModel : IActivatable
    {
        /// <summary>
        /// Sirrah AT functionality.
        /// </summary>
        private ISirrahAt sirrahAt;

        /// <summary>
        ///Memory card test view.
        /// </summary>
        private IMaukkaMemoryCardTestView view;

        /// <summary>
        /// Create a new memory card test model instance.
        /// </summary>
        /// <param name="sirrahAt">Sirrah AT instance.</param>
        /// <param name="view">Memory card test view.</param>
        [System.CLSCompliant(false)]
        public MaukkaMemoryCardTestModel(ISirrahAt sirrahAt, IMaukkaMemoryCardTestView view)
        {
            // Both dependencies are required for the model's whole lifetime; failing early keeps
            // later calls free of null checks.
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
        /// Activate the model.
        /// </summary>
        public void Activate()
        {
            //Listen to Sirrah state changed events.
            sirrahAt.StateChanged += OnSirrahStateChanged;
            //Triggers OnSirrahStateChanged() method
            OnSirrahStateChanged(this,
                                 new SirrahStateChangedEventArgs(sirrahAt.GetState(),
                                                                 sirrahAt.GetState()));
        }

        /// <summary>
        /// Deactivate the model.
        /// </summary>
        public void Deactivate()
        {
            //Stop listening to Sirrah state changed events.
            sirrahAt.StateChanged -= OnSirrahStateChanged;
        }

        /// <summary>
        /// Read memory card presence by sending following AT commands.
        /// AT+MSDC=0 - power off the MMC Memory Card Slot.
        /// AT+MSDC=2 - Power on the MMC Memory Card Slot.
        /// </summary>
        /// <returns>0 - Memory card found, 1 - Memory card not found, 2 - Error</returns>
        public MaukkaMemoryCardPresence ReadCardPresence()
        {
            if (sirrahAt.GetState().IsReady && sirrahAt.GetState().IsProductConnected)
            {
                var connectivity = sirrahAt.GetAtConnectivity();

                //Power off the MMC Memory Card Slot.
                AtMessage powerOffRequest = new AtMessage("AT+MSDC=0");
                // Each send waits up to 5 seconds, so a full presence check can block the calling
                // thread for about ten seconds plus the 100 ms pause.
                AtMessage powerOffResponse = new AtMessage(connectivity.SendAndReceive(powerOffRequest,
                                                                            new TimeSpan(0,
                                                                                         0,
                                                                                         5)));
                // The slot is powered on only after power-off is acknowledged; a failed power-off
                // skips the second command and yields Error.
                if (powerOffResponse.Status == AtStatus.Ok)
                {
                    //Wait for the response.
                    Thread.Sleep(100);
                    
                    //Power on the MMC Memory Card Slot.
                    AtMessage powerOnRequest = new AtMessage("AT+MSDC=2");
                    AtMessage powerOnResponse = new AtMessage(connectivity.SendAndReceive(powerOnRequest,
                                                                                    
                                                                                  new TimeSpan(0,0,5)));
                    // "0" is checked before "1", so a response holding both digits counts as not
                    // found; any other reply falls through to Error.
                    if (powerOnResponse.AtCommand.Contains("0"))
                    {
                        return MaukkaMemoryCardPresence.NotFound;
                    }

                    // Matching is a plain substring search on the whole response text, so a digit
                    // anywhere in it, including echoed command text, counts.
                    if (powerOnResponse.AtCommand.Contains("1"))
                    {
                        return MaukkaMemoryCardPresence.Found;
                    }
                }
            }
            // Reached when the product is not ready or connected, when power-off fails, or when
            // the power-on reply has neither digit.
            return MaukkaMemoryCardPresence.Error;
        }

        /// <summary>
        /// Run functional test by sending following AT command.
        /// AT+MSDC? -  Check status of the MMC Memory Card Slot.
        /// </summary>
        /// <returns>0 - Test passed, 1 - Test failed</returns>
        public MaukkaMemoryCardTestResult RunFunctionalTest()
        {
            if (sirrahAt.GetState().IsReady && sirrahAt.GetState().IsProductConnected)
            {
                var connectivity = sirrahAt.GetAtConnectivity();

                //Check status of the MMC Memory Card Slot.
                AtMessage request = new AtMessage("AT+MSDC?");
                AtMessage response = new AtMessage(connectivity.SendAndReceive(request,
                                                                                new TimeSpan(0,
                                                                                             0,
                                                                                             5)));

                // Case is ignored, so "ok" and "OK" both pass; the response status itself is not
                // consulted here.
                if (response.AtCommand.ToUpperInvariant().Contains("OK"))
                {
                    return MaukkaMemoryCardTestResult.Passed;
                }
            } 
            // Failed covers both a disconnected or not-ready product and a reply without OK; Error
            // is never returned by this method.
            return MaukkaMemoryCardTestResult.Failed;
        }

        /// <summary>
        /// Run test
        /// </summary>
        public void OnRunTest()
        {
            // Both result labels are reset to "-" before any AT traffic, so stale results never
            // stay visible while a new run executes.
            view.SetWarningVisible(false);
            view.SetCardPresence("-", System.Drawing.Color.Black);
            view.SetFunctionalTest("-", System.Drawing.Color.Black);

            MaukkaMemoryCardPresence presence = ReadCardPresence();
            // Error goes only to the warning area; the labels keep the "-" set above.
            if (presence != MaukkaMemoryCardPresence.Error)
            {
                if (presence == MaukkaMemoryCardPresence.Found)
                {
                    view.SetCardPresence("Detected", System.Drawing.Color.DarkGreen);

                    // The functional test runs only after a card is found; otherwise it is
                    // reported as not run.
                    MaukkaMemoryCardTestResult result = RunFunctionalTest();
                    if (result == MaukkaMemoryCardTestResult.Passed)
                    {
                        view.SetFunctionalTest("Passed", System.Drawing.Color.DarkGreen);
                    }
                    else
                    {
                        view.SetFunctionalTest("Failed", System.Drawing.Color.Red);
                    }
                }
                else
                {
                    view.SetCardPresence("Not detected", System.Drawing.Color.Red);
                    view.SetFunctionalTest("Not run", System.Drawing.Color.DarkOrange);
                }
            }
            else
            {
                OnErrorOccured("Reading memory card presence failed.");
            }
        }
        
        /// <summary>
        /// Error occurred.
        /// </summary>
        /// <param name="message">Error message</param>
        private void OnErrorOccured(String message)
        {
            view.SetWarningVisible(true);
            view.SetWarningText(message);
        }



        /// <summary>
        /// Connection state changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">State changed event args.</param>
        private void OnSirrahStateChanged(object sender, SirrahStateChangedEventArgs args)
        {
            // Any state change clears previous results, since they may belong to a different or
            // disconnected device.
            view.SetCardPresence("-", System.Drawing.Color.Black);
            view.SetFunctionalTest("-", System.Drawing.Color.Black);

            // The run button is enabled only when the product is both connected and ready,
            // matching the preconditions the test methods check.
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
