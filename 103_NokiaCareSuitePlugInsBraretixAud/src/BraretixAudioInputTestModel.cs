/*
 * Runs an audio loopback test and reads the AV plug presence on a connected product, sending every
 * result, state change and error to the view. Activate subscribes to the view's StartsAudioLoop
 * event and to ISI state changes, then replays the current state so the view starts out
 * consistent. Deactivate removes both subscriptions and resets the view. A start request from the
 * view locks the controls and calls RunLoopback; ReadAvPlugPresence follows the same pattern of
 * opening a connection, initializing a device object, sending one request and releasing
 * everything. Failures are routed through OnErrorOccured, which unlocks the controls and shows a
 * warning.
 */
namespace Nokia.CareSuite.PlugIns.BraretixAudioInputTest {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using Nokia.CareSuite.PlugIns.BraretixAudioInputTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.Braretix;
    using Nokia.Braretix.Connectivity;
    using Nokia.Braretix.Product.Accessory;
    using Nokia.Braretix.Product.Audio;

    /// <summary>
    /// The model for the audio input loop test.
    /// </summary>
    public class BraretixAudioInputTestModel : IActivatable {
        /// <summary>
        /// Supplies the product state checked before each operation and a new connectivity provider
        /// for each request; it is set once by the constructor and is never null.
        /// </summary>
        private IBraretixIsi braretixIsi;
        /// <summary>
        /// Receives all status text, warnings and control states; it is also never null after
        /// construction.
        /// </summary>
        private IBraretixAudioInputTestView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixAudioInputTestModel"/> class.
        /// </summary>
        /// <param name="braretixIsi">The braretix isi from ps service.</param>
        /// <param name="view">The current existing view.</param>
        public BraretixAudioInputTestModel(IBraretixIsi braretixIsi, IBraretixAudioInputTestView view) {
            // Both dependencies are required because every method uses them without further null
            // checks.
            if (braretixIsi == null) {
                throw new ArgumentNullException("braretixIsi");
            }

            if (view == null) {
                throw new ArgumentNullException("view");    
            }

            this.braretixIsi = braretixIsi;
            this.view = view;
        }

        /// <summary>
        /// Activates model's functionality
        /// </summary>
        public void Activate() {
            // No presence read is valid yet, so the status shows the placeholder until
            // ReadAvPlugPresence succeeds.
            this.view.SetAvPresenceStatus("-");
            this.view.StartsAudioLoop += this.ViewOnStartsAudioLoop;
            
            this.braretixIsi.StateChanged += this.OnBraretixStateChanged;
            // The handler is called by hand with the current state as both old and new state, so
            // controls and warning match the product at activation instead of waiting for the next
            // change.
            this.OnBraretixStateChanged(this, new BraretixIsiStateChangedEventArgs(
                                                this.braretixIsi.GetState(),
                                                this.braretixIsi.GetState()));
        }

        /// <summary>
        /// Deactivates the model.
        /// </summary>
        public void Deactivate() {
            // Restores the same defaults the state handler sets, so a later Activate starts from a
            // known view state.
            this.view.SetAvPresenceStatus("-");
            this.view.StartsAudioLoop -= this.ViewOnStartsAudioLoop;
            this.view.SelectedAudioLoop = BraretixAudioLoop.PhoneInEarOut;

            this.braretixIsi.StateChanged -= this.OnBraretixStateChanged;
        }

        /// <summary>
        /// Runs the loopback test.
        /// </summary>
        /// <param name="braretixAudioLoop">The type of the loopback</param>
        /// <param name="volume">the volume for the loop.</param>
        public void RunLoopback(
                    BraretixAudioLoop braretixAudioLoop,
                    int volume) {
            // When the product is not ready or not connected, the method returns without touching
            // the view or opening a connection.
            var state = this.braretixIsi.GetState();
            if (!state.IsReady || !state.IsProductConnected) {
                return;
            }

            // Declared outside the try so the finally block can release whatever was created; null
            // means that step was never reached.
            IBraretixAudio braretixAudio = null;
            ConnectivityProvider connectivityProvider = null;
            // Hides any warning from an earlier attempt before the new request.
            this.view.SetWarningVisible(false);

            try {
                connectivityProvider = this.braretixIsi.GetIsiConnectivity();
                braretixAudio = BraretixAudio.CreateInstance(connectivityProvider.Connection);
                braretixAudio.Initialize();

                // Maps the selected loop to a pair of device channels; see GetChannels.
                LoopbackChannel channels = GetChannels(braretixAudioLoop);

                // In the default unchecked context the cast keeps only the low byte, so a volume
                // of 300 is sent as 44.
                var result = braretixAudio
                    .AudioLoopbackReq(
                               channels.LoopbackInputChannel,
                               channels.LoopbackOutputChannel,
                               (byte)volume);
                // A non-OK device result is turned into an exception so that it is reported
                // through the catch blocks below.
                if (result != BraretixResult.OK) {
                    throw new BraretixDeviceException("Device responded fail.");
                }
            } catch (InvalidOperationException exception) {
                // A "Not initialized" message is shown as the connection-could-not-open text; any
                // other InvalidOperationException shows its raw message without a prefix.
                if (exception.Message.Contains("Not initialized")) {
                    this.OnErrorOccured(Resources.ConnectionCouldNotOpen);
                } else {
                    this.OnErrorOccured(exception.Message);
                }
            } catch (Exception exception) {
                this.OnErrorOccured("An error occured: " + exception.Message);
            } finally {
                // The audio object is released before the connection it was created on is
                // disposed.
                if (braretixAudio != null) {
                    braretixAudio.Release();
                }

                if (connectivityProvider != null) {
                    // A failure while disposing is reported as a connection error and does not
                    // propagate to the caller.
                    try {
                        connectivityProvider.Dispose();
                    } catch (InvalidOperationException) {
                        this.OnErrorOccured(Resources.ConnectionCouldNotOpen);                        
                    }
                }
            }
        }

        /// <summary>
        /// Reads information about av plug
        /// </summary>
        public void ReadAvPlugPresence() {
            // Uses the same readiness guard as RunLoopback.
            var state = this.braretixIsi.GetState();
            if (!state.IsReady || !state.IsProductConnected) {
                return;
            }

            ConnectivityProvider connectivityProvider = null;
            IBraretixAccessory braretixAccessory = null;
            this.view.SetWarningVisible(false);

            try {
                connectivityProvider = this.braretixIsi.GetIsiConnectivity();
                braretixAccessory = BraretixAccessory.CreateInstance(connectivityProvider.Connection);
                braretixAccessory.Initialize();

                int presence;
                var result = braretixAccessory.acc_test_req(Nokia.RD.MessageAPI.Accessory.Action.ACC_READ_AV_PLUG_STATE, out presence);
                if (result != BraretixResult.OK) {
                    throw new BraretixDeviceException("Device responded fail.");
                }

                // Only a presence value of exactly 6 is shown as connected; every other value,
                // including 0, shows "not connected".
                var returnString = presence == 6 ? "connected" : "not connected";
                this.view.SetAvPresenceStatus(returnString); 
            } catch (TargetInvocationException exception) {
                // An access-denied Win32 error wrapped in the invocation exception is shown as the
                // connection text; otherwise the wrapper's own message is shown rather than the
                // inner cause.
                if (exception.InnerException is Win32Exception &&
                    exception.InnerException.Message.Contains("Access is denied")) {
                        this.OnErrorOccured(Resources.ConnectionCouldNotOpen);                
                } else {
                    this.OnErrorOccured(exception.Message);
                }
            } catch (Exception exception) {
                this.OnErrorOccured("An error occured: " + exception.Message);                
            } finally {
                // Releases the accessory before disposing its connection, in the same order as
                // RunLoopback.
                if (braretixAccessory != null) {
                    braretixAccessory.Release();                    
                }

                if (connectivityProvider != null) {
                    try {
                        connectivityProvider.Dispose();
                    } catch (InvalidOperationException) {
                        this.OnErrorOccured(Resources.ConnectionCouldNotOpen);
                    }
                }
            }
        }

        /// <summary>
        /// An unlisted loop value yields the zero value of both channel enums instead of throwing.
        /// </summary>
        private static LoopbackChannel GetChannels(BraretixAudioLoop braretixAudioLoop) {
            switch (braretixAudioLoop) {
                case BraretixAudioLoop.HeadsetInEarOut:
                    return new LoopbackChannel {
                        LoopbackInputChannel = LoopbackInputChannel.AUDIO_LOOPBACK_IN_HS_MIC, 
                        LoopbackOutputChannel = LoopbackOutputChannel.AUDIO_LOOPBACK_OUT_HP 
                    };
                case BraretixAudioLoop.HeadsetInIhfOut:
                    return new LoopbackChannel {
                        LoopbackInputChannel = LoopbackInputChannel.AUDIO_LOOPBACK_IN_HS_MIC, 
                        LoopbackOutputChannel = LoopbackOutputChannel.AUDIO_LOOPBACK_OUT_IHF 
                    };
                // PhoneInEarOut is also the loop the view is reset to on each state change and on
                // Deactivate.
                case BraretixAudioLoop.PhoneInEarOut:
                    return new LoopbackChannel {
                        LoopbackInputChannel = LoopbackInputChannel.AUDIO_LOOPBACK_IN_HP_MIC, 
                        LoopbackOutputChannel = LoopbackOutputChannel.AUDIO_LOOPBACK_OUT_HS 
                    };
                default:
                    return new LoopbackChannel {
                                                    LoopbackInputChannel = default(LoopbackInputChannel), 
                                                    LoopbackOutputChannel = default(LoopbackOutputChannel) 
                                                };
            }
        }

        /// <summary>
        /// Re-enables the controls so the user can retry after a failure, then shows the message as
        /// a warning.
        /// </summary>
        private void OnErrorOccured(string message) {
            this.view.EnableControls(true);
            this.view.SetWarningVisible(true);
            this.view.SetWarningText(message);
        }

        private void ViewOnStartsAudioLoop(
                        object sender, 
                        AudioLoopEventHandlerArgs audioLoopEventHandlerArgs) {
            // Controls are locked and the stop button is enabled before the loopback runs
            // synchronously; on success nothing in this class re-enables the controls.
            this.view.EnableControls(false);
            this.view.EnableStopButton(true);
            this.RunLoopback(audioLoopEventHandlerArgs.BraretixAudioLoop, audioLoopEventHandlerArgs.Volume);
        }

        private void OnBraretixStateChanged(object sender, BraretixIsiStateChangedEventArgs args) {
            // Runs on every state change, including the one Activate simulates, so the selection
            // always returns to the default loop.
            this.view.SelectedAudioLoop = BraretixAudioLoop.PhoneInEarOut;

            // Requires the same two conditions that RunLoopback and ReadAvPlugPresence check
            // before they do any work.
            if (args.NewState.IsProductConnected && args.NewState.IsReady) {
                this.view.EnableControls(true);
                this.view.SetWarningVisible(false);
            } else {
                // A presence value read earlier is stale once the product is gone, so it is
                // cleared.
                this.view.SetAvPresenceStatus("-");
                this.view.EnableControls(false);
                this.view.SetWarningVisible(true);
                this.view.SetWarningText(Resources.NoProductConnected);
            }
        }
    }

    /// <summary>
    /// Class for holding loopback channels.
    /// </summary>
    public class LoopbackChannel {
        /// <summary>
        /// Gets or sets loopback input channel.
        /// </summary>
        public LoopbackInputChannel LoopbackInputChannel { get; set; }

        /// <summary>
        /// Gets or sets loopback output channel.
        /// </summary>
        public LoopbackOutputChannel LoopbackOutputChannel { get; set; }
    }
}
