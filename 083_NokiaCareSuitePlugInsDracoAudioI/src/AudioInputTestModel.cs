/*
 * Runs an audio loopback test on a connected phone and keeps the view's buttons and warnings in
 * step with the connection. Activate subscribes to the endpoint's change event and syncs the view
 * once. Each later connect or disconnect runs the same sync, which reads the phone's mode and
 * warns unless it is in engineering mode. Each loopback call opens a fresh audio test on the
 * current connection and releases it in a finally block. Failures never escape to the caller; they
 * become warning text through OnErrorOccured.
 */
namespace Nokia.CareSuite.PlugIns.DracoAudioInputS40NGTest
{
    using System;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.DracoAudioInputS40NGTest.Properties;
    using Nokia.Draco;
    using Nokia.Draco.Connectivity;
    using Nokia.Draco.Connectivity.Messaging;
    using Nokia.Draco.Mode;
    using Nokia.Draco.Quasar.DeviceTests.AudioTests;

    /// <summary>
    /// Interface between view layer and the test.
    /// </summary>
    public interface IDracoAudioInputTestModel
    {
        /// <summary>
        /// Start HP Mic To AV.
        /// </summary>
        void RunLoopbackHpMicToAv();

        /// <summary>
        /// Start AV Mic To HP.
        /// </summary>
        void RunLoopbackAvMicToHp();

        /// <summary>
        /// Stops audio.
        /// </summary>
        void StopLoopback();
    }

    /// <summary>
    /// Model of MIC LB -> HP loopback test for Draco NG products.
    /// </summary>
    public class DracoAudioInputTestModel : IActivatable, IDracoAudioInputTestModel
    {
        /// <summary>
        /// The device endpoint.
        /// </summary>
        private readonly Generic.IDeviceEndpoint<IDracoConnection> draco;

        /// <summary>
        /// The view.
        /// </summary>
        private readonly IDracoAudioInputTestView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoAudioInputTestModel"/> class.
        /// </summary>
        /// <param name="draco">The DeviceEndpoint.</param>
        /// <param name="view">The DracoAudioInputTestView.</param>
        public DracoAudioInputTestModel(Generic.IDeviceEndpoint<IDracoConnection> draco, IDracoAudioInputTestView view)
        {
            this.draco = draco;
            this.view = view;
        }

        /// <summary>
        /// Activate the Model.
        /// </summary>
        public void Activate()
        {
            // Subscribing before the first sync means a connect or disconnect that lands after the
            // initial read below still reaches HandleDracoStateChanged.
            draco.Changed += HandleDracoStateChanged;

            // Sets the view for the state the endpoint is already in, without waiting for a change
            // event; with a ready endpoint this also queries the phone's mode.
            OnDracoStateChanged(draco.IsEndpointReady);

            this.view.SetOverviewText(Resources.OverviewText);
            // Internal-microphone info matches the view, which checks the Internal radio button
            // just before calling this Activate.
            this.view.SetInfoText(Resources.InternalInputInfo);
        }

        /// <summary>
        /// Deactivate the Model.
        /// </summary>
        public void Deactivate()
        {
            // Turning the loopback off needs a live connection, so the stop request is sent only
            // when the endpoint is ready; any error from it ends up as warning text, not an
            // exception.
            if (draco.IsEndpointReady)
            {
                StopLoopback();
            }

            // After unsubscribing, the final sync leaves the controls matching the endpoint state,
            // which again queries the mode if the phone is still connected.
            draco.Changed -= HandleDracoStateChanged;
            OnDracoStateChanged(draco.IsEndpointReady);
        }

        /// <inheritdoc />
        public void RunLoopbackHpMicToAv()
        {
            // A new audio test object is built from the current connection on every call and
            // released in the finally block, so none is kept between calls.
            IDracoConnection connection = this.draco.GetEndpoint();

            IAudioTest audioTest = AudioTest.CreateInstance(connection);
            LoopbackInOutParams inParams = new LoopbackInOutParams();
            LoopbackInOutParams outParams = new LoopbackInOutParams();

            // Catch order matters: timeouts and loopback errors get their own messages and must
            // come before the general catch, which would otherwise take them. Initialize sits
            // inside the try, so its failures are reported the same way. Nothing is rethrown.
            try
            {
                audioTest.Initialize();
                audioTest.RunLoopbackInHpMicOutAv(inParams, outParams);
            }
            catch (TimeoutException)
            {
                this.OnErrorOccured("Phone is not responding. Check the connection and try again.");
            }
            catch (AudioLoopbackException error)
            {
                this.OnErrorOccured(error.Message);
            }
            catch (Exception)
            {
                // Display error to the UI
                this.OnErrorOccured("Exception occur while trying to run test.");
            }
            finally 
            {
                // Runs on success and after every caught failure, so each created test is released
                // exactly once.
                audioTest.Release();
            }
        }

        /// <inheritdoc />
        public void RunLoopbackAvMicToHp()
        {
            // Same sequence as RunLoopbackHpMicToAv, differing only in calling
            // RunLoopbackInAvMicOutHpEar.
            IDracoConnection connection = draco.GetEndpoint();

            IAudioTest audioTest = AudioTest.CreateInstance(connection);
            LoopbackInOutParams inParams = new LoopbackInOutParams();
            LoopbackInOutParams outParams = new LoopbackInOutParams();

            try
            {
                audioTest.Initialize();
                audioTest.RunLoopbackInAvMicOutHpEar(inParams, outParams);
            }
            catch (TimeoutException)
            {
                this.OnErrorOccured("Phone is not responding. Check the connection and try again.");
            }
            catch (AudioLoopbackException error)
            {
                this.OnErrorOccured(error.Message);
            }
            catch (Exception)
            {
                // Display error to the UI
                this.OnErrorOccured("Exception occur while trying to run test.");
            }
            finally
            {
                audioTest.Release();
            }
        }

        /// <inheritdoc />
        public void StopLoopback()
        {
            // Stopping uses its own new audio test instance, not the one that started the
            // loopback, which was already released; only the connection is shared.
            IDracoConnection connection = draco.GetEndpoint();

            IAudioTest audioTest = AudioTest.CreateInstance(connection);

            try
            {
                audioTest.Initialize();
                audioTest.RunLoopbackOff();
            }
            catch (TimeoutException)
            {
                this.OnErrorOccured("Phone is not responding. Check the connection and try again.");
            }
            catch (AudioLoopbackException error)
            {
                this.OnErrorOccured(error.Message);
            }
            catch (Exception)
            {
                // Display error to the UI
                this.OnErrorOccured("Exception occur while trying to run test.");
            }
            finally 
            {
                audioTest.Release();
            }
        }

        /// <summary>
        /// PHONE:DEVICE_STATE_QUERY Read the state of device.
        /// </summary>
        /// <returns>Return current mode it is in.</returns>
        public State ReadMode()
        {
            // Returns the State from DeviceStateQuery, or null after any failure once the error
            // has been shown; callers must check for null.
            IDracoConnection connection = draco.GetEndpoint();

            Mode mode = Mode.CreateInstance(connection);

            try
            {
                mode.Initialize();
                return mode.DeviceStateQuery();
            }
            catch (ModeException error)
            {
                this.OnErrorOccured(error.Message);
            }
            catch (InvalidIsiMessageFormatException error)
            {
                this.OnErrorOccured(error.Message);
            }
            catch (TimeoutException)
            {
                this.OnErrorOccured("Phone is not responding. Check the connection and try again.");
            }
            catch (Exception)
            {
                this.OnErrorOccured("Failed to read mode.");
            }

            // Reached only when a catch ran. OnDracoStateChanged treats this null as a wrong mode,
            // so the change-mode warning replaces the error text just set.
            return null;
        }

        /// <summary>
        /// Start button is clicked.
        /// </summary>
        public void OnStartButtonClicked()
        {
            // The running state is shown before the loopback starts, so a failure reported by
            // OnErrorOccured is what stays on the view.
            this.view.EnableStartButton(false);
            this.view.EnableStopButton(true);
            this.view.SetWarningVisible(false);

            // Only AvInPhoneOut selects the AV-microphone path; every other value takes the else
            // branch.
            if (this.view.SelectedMicrophone() == MicrophoneLoopback.AvInPhoneOut)
            {
                this.RunLoopbackAvMicToHp();
            }
            else
            {
                this.RunLoopbackHpMicToAv();
            }
        }

        /// <summary>
        /// Stop button is clicked.
        /// </summary>
        public void OnStopButtonClicked()
        {
            // The stop request is sent whatever the current state; the buttons are then reset to
            // idle, with Start on and Stop off.
            this.StopLoopback();

            this.view.EnableStartButton(true);
            this.view.EnableStopButton(false);
        }

        /// <summary>
        /// Microphone is changed.
        /// </summary>
        public void OnMicrophoneTypeChanged()
        {
            // Swaps the info text to match the chosen microphone; the view calls this on every
            // radio-button change.
            if (this.view.SelectedMicrophone() == MicrophoneLoopback.AvInPhoneOut)
            {
                this.view.SetInfoText(Resources.ExternalInputInfo);
            }
            else
            {
                this.view.SetInfoText(Resources.InternalInputInfo);
            }
        }

        /// <summary>
        /// Show error to the UI.
        /// </summary>
        /// <param name="message">Display error message.</param>
        private void OnErrorOccured(string message)
        {
            // Start is offered again only while a phone is connected, so a failure after a
            // disconnect leaves both buttons off.
            if (draco.IsEndpointReady)
            {
                this.view.EnableStartButton(true);
            }

            this.view.EnableStopButton(false);
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        /// <summary>
        /// Event handler for Draco State Changed Event.
        /// </summary>
        /// <param name="sender">Represents EventSource</param>
        /// <param name="e">Represents MobileConnectionStatus</param>
        private void HandleDracoStateChanged(object sender, DeviceEndpointEventArgs<IDracoConnection> e)
        {
            OnDracoStateChanged(e.IsEndpointReady);
        }

        /// <summary>
        /// Whether the device endpoint is ready.
        /// </summary>
        /// <param name="ready">Whether device ready.</param>
        private void OnDracoStateChanged(bool ready)
        {
            // With a phone attached, the controls are unlocked even when the mode check fails; the
            // warning alone tells the user the mode is wrong.
            if (ready)
            {
                State mode = this.ReadMode();
                // A null from ReadMode, after a failed query, counts the same as a phone in any
                // mode other than engineering.
                if (mode != null && mode.CurrentState == Mode.DeviceState.Test)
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
                this.view.EnableControls(false);
                this.view.EnableStartButton(false);
                this.view.EnableStopButton(false);

                this.view.SetWarningVisible(true);
                this.view.SetWarningText(Resources.NoProductConnectedText);
            }
        }
    }
}
