/*
 * Drives the audio input test screen by following the device connection through the Draco state
 * event, setting which buttons and warnings the view shows, and starting or stopping an audio
 * loopback on the connected phone. Activate subscribes and at once replays the current state, so
 * the view matches the device before any real event arrives. Deactivate stops a running loopback,
 * unsubscribes and replays the state once more. Each loopback call builds a fresh audio test on
 * the current connection, initializes it, sends one command and releases it in a finally block.
 * Three exception types become a warning and a button reset through OnErrorOccured; any other
 * exception propagates to the caller.
 */
namespace Nokia.CareSuite.PlugIns.DracoAudioInputTest
{
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.PlugIns.DracoAudioInputTest.Properties;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Pegasus.DeviceTests.AudioTests;

    using System;
    using Nokia.Draco;

    /// <summary>
    /// Model providing UI with test data
    /// </summary>
    public class DracoAudioInputTestModel: IActivatable, IDracoAudioInputTestModel
    {
        private readonly IDraco draco;
        private readonly IPapiProductModeManager productModeManager;
        private readonly IDracoAudioInputTestView view;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="DracoAudioInputTestModel"/> class.
        /// </summary>
        /// <param name="draco">The draco.</param>  
        /// <param name="productModeManager">The product mode manager.</param>
        /// <param name="view">The view to be managed by this model.</param>
        [System.CLSCompliant(false)]
        public DracoAudioInputTestModel(IDraco draco, IPapiProductModeManager productModeManager, IDracoAudioInputTestView view)
        {
            this.draco = draco;
            this.productModeManager = productModeManager;
            this.view = view;
        }

        /// <summary>
        /// Performs initialization that needs to be done when plugIn is activated.
        /// </summary>
        public void Activate()
        {
            draco.StateChanged += this.OnDracoStateChanged;
            // Passing the same state as both old and new fakes a state change, so the buttons and
            // warning are set from the current connection without waiting for a real event.
            this.OnDracoStateChanged(this, new DracoStateChangedEventArgs(draco.GetState(), draco.GetState()));
            this.view.SetOverviewText(Resources.OverviewText);
            // The info text starts with the internal-microphone wording; OnMicrophoneTypeChanged
            // switches it when the selection changes.
            this.view.SetInfoText(Resources.InternalInputInfo);
        }

        /// <summary>
        /// Performs cleanup only relevant when plugIn is active.
        /// </summary>
        public void Deactivate()
        {
            // StopLoopback opens a test on the current connection, so it is skipped when no
            // product is connected.
            if (draco.GetState().IsProductConnected)
            {
                this.StopLoopback();
            }

            // Unsubscribing before the replay means the view is refreshed once from the current
            // state but gets no later events.
            draco.StateChanged -= this.OnDracoStateChanged;
            this.OnDracoStateChanged(this, new DracoStateChangedEventArgs(draco.GetState(), draco.GetState()));
        }

        /// <summary>
        /// Runs the audio loopback passing from HP mic to AV.
        /// </summary>
        public void RunLoopbackHPMicToAV()
        {
            // A new test object is made on each call for the connection that is current at that
            // moment. Both parameter objects are passed default-constructed, and nothing here
            // reads them afterwards.
            IDracoConnection dracoDevice = this.draco.GetConnection();
            IAudioTest audioTest = AudioTest.CreateInstance(dracoDevice);
            LoopbackInOutParams loopbackInParams = new LoopbackInOutParams();
            LoopbackInOutParams loopbackOutParams = new LoopbackInOutParams();

            try
            {
                // Initialize comes before the run command. Release in the finally block runs
                // whether the command succeeds, one of the catches handles an error, or another
                // exception escapes.
                audioTest.Initialize();
                audioTest.RunLoopbackInHpMicOutAv(loopbackInParams, loopbackOutParams);
            }
            catch (TimeoutException)
            {
                // Only these three exception types are handled, each mapped to its own message;
                // any other type leaves the method after Release.
                this.OnErrorOccured("Phone is not responding. Check the connection and try again.");
            }
            catch (System.IO.InvalidDataException)
            {
                this.OnErrorOccured("Phone is not responding. Feature is not supported or message is not recognized by the device.");
            }
            catch (InvalidOperationException)
            {
                this.OnErrorOccured("Phone is not responding.");
            }
            finally
            {
                audioTest.Release();
            }
        }

        /// <summary>
        /// Runs the audio loopback passing from AV mic to HP.
        /// </summary>
        public void RunLoopbackAVMicToHP()
        {
            IDracoConnection dracoDevice = this.draco.GetConnection();
            IAudioTest audioTest = AudioTest.CreateInstance(dracoDevice);
            LoopbackInOutParams loopbackInParams = new LoopbackInOutParams();
            LoopbackInOutParams loopbackOutParams = new LoopbackInOutParams();

            try
            {
                audioTest.Initialize();
                // Same sequence as RunLoopbackHPMicToAV; only the device command differs.
                audioTest.RunLoopbackInAvMicOutHpEar(loopbackInParams, loopbackOutParams);
            }
            catch (TimeoutException)
            {
                this.OnErrorOccured("Phone is not responding. Check the connection and try again.");
            }
            catch (System.IO.InvalidDataException)
            {
                this.OnErrorOccured("Phone is not responding. Feature is not supported or message is not recognized by the device.");
            }
            catch (InvalidOperationException)
            {
                this.OnErrorOccured("Phone is not responding.");
            }
            finally
            {
                audioTest.Release();
            }
        }

        /// <summary>
        /// Stops the audio loopback.
        /// </summary>
        public void StopLoopback()
        {
            IDracoConnection dracoDevice = this.draco.GetConnection();
            IAudioTest audioTest = AudioTest.CreateInstance(dracoDevice);

            try
            {
                audioTest.Initialize();
                // Turning the loopback off takes no parameters, and its errors are reported the
                // same way as when starting one.
                audioTest.RunLoopbackOff();
            }
            catch (TimeoutException)
            {
                this.OnErrorOccured("Phone is not responding. Check the connection and try again.");
            }
            catch (System.IO.InvalidDataException)
            {
                this.OnErrorOccured("Phone is not responding. Feature is not supported or message is not recognized by the device.");
            }
            catch (InvalidOperationException)
            {
                this.OnErrorOccured("Phone is not responding.");
            }
            finally
            {
                audioTest.Release();
            }
        }

        public void OnStartButtonClicked()
        {
            // The buttons are switched before the loopback starts so that Stop is available while
            // it runs. If the start fails, OnErrorOccured turns Start back on (when connected) and
            // turns Stop off.
            this.view.EnableStartButton(false);
            this.view.EnableStopButton(true);
            this.view.SetWarningVisible(false);

            // Any selection other than AVInPhoneOut, which in practice is PhoneInAVOut, runs the
            // HP mic to AV loopback.
            if (this.view.SelectedMicrophone() == MicrophoneLoopback.AVInPhoneOut)
            {
                this.RunLoopbackAVMicToHP();
            }
            else
            {
                this.RunLoopbackHPMicToAV();
            }
        }

        public void OnStopButtonClicked()
        {
            this.StopLoopback();
            // These run even when StopLoopback reported an error. They re-enable Start
            // unconditionally, replacing the connection-based choice OnErrorOccured made.
            this.view.EnableStartButton(true);
            this.view.EnableStopButton(false);
        }

        public void OnMicrophoneTypeChanged()
        {
            if (this.view.SelectedMicrophone() == MicrophoneLoopback.AVInPhoneOut)
            {
                this.view.SetInfoText(Resources.ExternalInputInfo);
            }
            else
            {
                this.view.SetInfoText(Resources.InternalInputInfo);
            }
        }

        private void OnErrorOccured(string message)
        {
            // Start is re-enabled only while a product is connected, so a failure after
            // disconnection leaves it off. Stop is always turned off and the message is shown as a
            // warning.
            if (this.draco.GetState().IsProductConnected)
            {
                this.view.EnableStartButton(true);
            }

            this.view.EnableStopButton(false);
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        private void OnDracoStateChanged(object sender, DracoStateChangedEventArgs args)
        {
            if (args.NewState.IsProductConnected)
            {
                // get the Product Mode and update view accordingly.
                PapiProductMode productMode = PapiProductMode.USBMODESWDETM;
                // If the mode query throws InvalidOperationException, the mode stays at
                // USBMODESWDETM. That value is not USBMODEMODEM, so the change-mode warning is
                // shown.
                try
                {
                    productMode = this.productModeManager.GetProductMode();
                }
                catch (InvalidOperationException)
                {
                }

                // Only USBMODEMODEM hides the warning. Every other mode shows the change-mode
                // message, but the controls are still enabled below.
                if (productMode == PapiProductMode.USBMODEMODEM)
                {
                    this.view.SetWarningVisible(false);
                }
                else
                {
                    this.view.SetWarningVisible(true);
                    this.view.SetWarningText(Resources.ChangeProductModeMessage);
                }

                this.view.EnableControls(true);
                this.view.EnableStartButton(true);
                this.view.EnableStopButton(false);
            }
            else
            {
                // With no product connected, all controls and both buttons are disabled and the
                // connect prompt is shown.
                this.view.EnableControls(false);
                this.view.EnableStartButton(false);
                this.view.EnableStopButton(false);
                this.view.SetWarningVisible(true);
                this.view.SetWarningText(Resources.NoProductConnectedText);
            }
        }
    }
}
