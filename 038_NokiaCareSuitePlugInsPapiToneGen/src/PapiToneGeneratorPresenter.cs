/*
 * Drives the tone-generator screen by turning model events into view states and button clicks into
 * asynchronous tone tests. The constructor subscribes to the model's product and data-package
 * events and to the test's started, completed and error events, so every later UI change arrives
 * through those handlers. A start locks all inputs and the start/stop button, builds a
 * configuration from the current view values and queues the test. The button returns when the test
 * reports it has started, and the inputs return only when the test completes. The testRunning flag
 * decides whether the single start/stop button starts or stops.
 */
namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using Nokia.ProductApi.AudioVisual;
    using Properties;

    /// <summary>
    /// Generates Tones.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Maintainability",
        "CA1506:AvoidExcessiveClassCoupling",
        Justification = "There are a couple of inter-related Event Handlers and areas that need to be handled.")]
    internal sealed class PapiToneGeneratorPresenter : IActivatable
    {
        private readonly IPapiToneGeneratorView view;

        private readonly IPapiToneGeneratorModel model;

        /// <summary>
        /// Maps the output-mode combo box text to the audio server's output enum. The keys are
        /// resource strings, so the combo box items must match them exactly, or the indexer in
        /// CreateConfiguration throws KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<string, EnumAudioMixerToneOut> mixerToneOutDictionary = new Dictionary<string, EnumAudioMixerToneOut>
        {
            { Resources.SpeakerOutput, EnumAudioMixerToneOut.eMixerToneOutToSpeaker },
            { Resources.BuzzerOutput, EnumAudioMixerToneOut.eMixerToneOutToBuzzer },
        };

        /// <summary>
        /// Set as soon as a start is requested and cleared only in OnRunTestCompleted, so it covers
        /// the whole time from the request to completion.
        /// </summary>
        private bool testRunning;

        /// <summary>
        /// Connection state from the last ProductChanged event.
        /// </summary>
        private bool productConnected;

        /// <summary>
        /// Initializes a new instance of the <see cref="PapiToneGeneratorPresenter"/> class.
        /// </summary>
        /// <param name="view">Representation of the view.</param>
        /// <param name="model">Representation of the model.</param>
        public PapiToneGeneratorPresenter(IPapiToneGeneratorView view, IPapiToneGeneratorModel model)
        {
            // The model raises these only from Activate, Deactivate and the handlers Activate
            // attaches, so nothing arrives before Activate is called.
            model.ProductChanged += this.HandleProductChanged;
            model.DataPackageChanged += this.HandleDataPackageChanged;

            this.view = view;
            this.model = model;

            // The test object belongs to the model, so these handlers listen to the same
            // IAudioTest that RunTestAsync and StopTestAsync act on.
            this.model.Test.RunTestStarted += this.HandleRunTestStarted;
            this.model.Test.RunTestCompleted += this.HandleRunTestCompleted;
            this.model.Test.ErrorOccured += this.HandleErrorOccured;
        }

        /// <summary>
        /// Activates PAPI connection to the phone.
        /// </summary>
        public void Activate()
        {
            // The model attaches its device and data-package handlers and at once raises
            // ProductChanged, so HandleProductChanged sets the initial view state.
            this.model.Activate();
        }

        /// <summary>
        /// Deactivates PAPI connection to the phone.
        /// </summary>
        public void Deactivate()
        {
            // The model detaches its handlers and raises ProductChanged once more with the current
            // state.
            this.model.Deactivate();
        }

        /// <summary>
        /// Toggles the tone test on and off.
        /// </summary>
        /// <remarks>
        /// This method is accessed via View.
        /// </remarks>
        public void OnStartStopTest()
        {
            // A click between the start request and RunTestCompleted finds testRunning true and
            // takes the stop path.
            if (!this.testRunning)
            {
                this.OnStartTest();
            }
            else
            {
                this.OnStopTest();
            }
        }

        /// <summary>
        /// Starts the tone test.
        /// </summary>
        /// <remarks>
        /// This method is accessed via <see cref="OnStartStopTest"/>.
        /// </remarks>
        internal void OnStartTest()
        {
            // Inputs are locked so the values read by CreateConfiguration stay as shown while the
            // tone plays. The button is also disabled until HandleRunTestStarted, so no stop can
            // be requested before the start has been reported.
            this.view.SetOutputModeComboBoxEnabled(false);
            this.view.SetFrequencyTrackBarEnabled(false);
            this.view.SetVolumeTrackBarEnabled(false);
            this.view.SetToneLengthTrackBarEnabled(false);
            this.view.SetStartStopButtonEnabled(false);
            // The label changes to the stop text now, but the button stays disabled until the test
            // starts.
            this.view.SetStartStopButtonText(Resources.StartStopButtonStopLabel);

            this.testRunning = true;

            // The configuration is read from the view here, before the work is queued. Success or
            // failure comes back through RunTestStarted or RunTestCompleted.
            var configuration = this.CreateConfiguration();
            this.model.Test.RunTestAsync(configuration);
        }

        /// <summary>
        /// Stops the tone test.
        /// </summary>
        /// <remarks>
        /// This method is accessed via <see cref="OnStartStopTest"/>.
        /// </remarks>
        internal void OnStopTest()
        {
            // Disabling the button blocks repeated stops. OnRunTestCompleted re-enables it.
            this.view.SetStartStopButtonEnabled(false);
            this.model.Test.StopTestAsync();
        }

        /// <summary>
        /// Handles the PAPI product changed event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void HandleProductChanged(object sender, ProductChangedEventArgs e)
        {
            this.productConnected = e.ProductConnected;
            this.UpdateViewState(e.ProductConnected, e.DataPackageAvailable);
        }

        /// <summary>
        /// Handles the PAPI data package changed event.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void HandleDataPackageChanged(object sender, DataPackageChangedEventArgs e)
        {
            // As in HandleProductChanged, with the last known connection state.
            this.UpdateViewState(this.productConnected, e.DataPackageAvailable);
        }

        /// <summary>
        /// Shows the view state for the product's connection, the data package and the product mode.
        /// </summary>
        /// <param name="productConnected">Whether a product is connected.</param>
        /// <param name="dataPackageAvailable">Whether a data package is available.</param>
        private void UpdateViewState(bool productConnected, bool dataPackageAvailable)
        {
            // Checks run in order of precedence: no product beats no data package, which beats
            // wrong mode. For example, connected with a package but not in test mode gives Warning
            // with the change-mode text. Only all three conditions true give Normal.
            if (productConnected)
            {
                if (dataPackageAvailable)
                {
                    if (this.model.IsProductInTestMode())
                    {
                        this.view.SetViewState(ViewState.Normal);
                    }
                    else
                    {
                        this.view.SetViewState(ViewState.Warning, Resources.ChangeProductModeMessage);
                    }
                }
                else
                {
                    this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.NoDataPackageSelectedText);
                }
            }
            else
            {
                this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.NoProductConnectedText);
            }
        }

        /// <summary>
        /// The tone length is multiplied by 1000 because ToneGeneratorTest feeds it to
        /// TimeSpan.FromMilliseconds, so a view value of 3 becomes 3000 ms. VolumeValue is cast
        /// straight to EnumAudioToneVol without a range check.
        /// </summary>
        private ToneGeneratorConfiguration CreateConfiguration()
        {
            var toneGeneratorConfiguration = new ToneGeneratorConfiguration
            {
                Frequency = this.view.FrequencyValue,
                Volume = (EnumAudioToneVol)this.view.VolumeValue,
                ToneLength = this.view.ToneLength * 1000,
                MixerToneOut = this.mixerToneOutDictionary[this.view.OutputModeSelectedItem]
            };
            return toneGeneratorConfiguration;
        }

        /// <summary>
        /// Handles PAPI test started.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void HandleRunTestStarted(object sender, System.EventArgs e)
        {
            // The button now shows the stop label and is enabled, so the running tone can be
            // stopped by hand before its timer fires.
            this.view.SetStartStopButtonEnabled(true);
        }

        /// <summary>
        /// Handles PAPI test completed.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void HandleRunTestCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Raised both when StartTest throws a COMException and when StopTestAsync finishes,
            // whether the stop came from the user or from the tone-length timer.
            this.OnRunTestCompleted(e);
        }

        /// <summary>
        /// Handles PAPI error occured.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">The event data.</param>
        private void HandleErrorOccured(object sender, ErrorOccuredEventArgs e)
        {
            // Raised from inside StartTest when setting the frequency or volume fails. By then the
            // tone is switched on and the timer is running, so the test is stopped before the
            // message is shown.
            this.OnStopTest();
            this.view.ShowWarningDialog(e.Message);
        }

        /// <summary>
        /// If the test is completed, resets all messages and enables the controls.
        /// </summary>
        /// <param name="e">The event data.</param>
        private void OnRunTestCompleted(AsyncCompletedEventArgs e)
        {
            // Runs for both normal and failed completions. The dialog appears only when e.Error is
            // set, and the inputs are unlocked in either case.
            this.testRunning = false;
            this.view.SetStartStopButtonText(Resources.StartStopButtonStartLabel);
            this.view.SetStartStopButtonEnabled(true);

            if (e.Error != null)
            {
                this.view.ShowWarningDialog(e.Error.Message);
            }

            this.view.SetOutputModeComboBoxEnabled(true);
            this.view.SetFrequencyTrackBarEnabled(true);
            this.view.SetVolumeTrackBarEnabled(true);
            this.view.SetToneLengthTrackBarEnabled(true);
        }
    }
}
