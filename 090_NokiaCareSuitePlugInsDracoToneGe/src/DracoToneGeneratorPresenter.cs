/*
 * Drives the tone generator screen: it fills the output list, turns start and stop actions into
 * model calls, and keeps buttons and warnings in line with the device state the model reports. The
 * last reported state, held in dracoState, decides whether stopping also sends a stop command.
 * Model errors stop the test through the same path as the Stop button and then show the error
 * message, with a flag keeping a nested error during that stop from recursing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.DracoToneGenerator.Properties;
using Nokia.CareSuite.ProductAdaptation;



// Activates View components and handles events. 
// Uses model for getting information about devices and for doing tests.
namespace Nokia.CareSuite.PlugIns.DracoToneGenerator
{
    internal sealed class DracoToneGeneratorPresenter : IActivatable
    {
        private readonly IDracoToneGeneratorView view;
        private readonly IDracoToneGeneratorModel model;
        private DracoState dracoState;
        private bool isStoppingOnError;

        /// <summary>
        /// Maps the names shown in the output list to device outputs; the keys are what the view
        /// lists and what OnStartTest looks up, so a selection outside them throws
        /// KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<string, EnumToneGeneratorOutput> mixerToneOutDictionary = new Dictionary<string, EnumToneGeneratorOutput>
                                                                                        {
                                                                                            { "Earpiece", EnumToneGeneratorOutput.ToneGeneratorOutputHP },
                                                                                            { "IHF speaker", EnumToneGeneratorOutput.ToneGeneratorOutputIhf },
                                                                                            { "Headset earpiece", EnumToneGeneratorOutput.ToneGeneratorOutputAV }
                                                                                        };

        public DracoToneGeneratorPresenter(IDracoToneGeneratorView view, IDracoToneGeneratorModel model)
        {
            this.view = view;
            this.model = model;

            // Starts as not connected; Activate replaces this at once, because the model pushes
            // its current state then.
            dracoState = new DracoState(string.Empty, false, false);

            // Subscribing here, before Activate, lets the model's initial state push and its
            // forwarded device changes reach HandleProductChanged.
            this.model.DracoChanged += HandleProductChanged;
            this.model.ErrorOccured += HandleErrorOccured;

            // Lists the dictionary keys and preselects Earpiece, so OnStartTest finds a valid key
            // from the start.
            foreach (string item in mixerToneOutDictionary.Keys)                           
            {
                this.view.AddOutputMode(item);
            }                

            this.view.SetOutputModeSelectedItem("Earpiece");
        }

        public void Activate()
        {
            model.Activate();
        }

        public void Deactivate()
        {
            model.Deactivate();
        }

        internal void OnStartTest()
        {
            var cfg = new ToneGeneratorConfiguration
                           {
                               Frequency = view.FrequencyValue,
                               Volume = view.VolumeValue,
                               Output = mixerToneOutDictionary[view.OutputModeSelectedItem]
                           };

            // Controls are locked before the run; a failed run is reported through
            // HandleErrorOccured, which unlocks them via OnStopTest.
            view.EnableControls(false);
            view.SetStartButtonEnabled(false);
            view.SetStopButtonEnabled(true);

            model.RunToneGenerator(cfg);
        }

        internal void OnStopTest()
        {
            view.EnableControls(true);

            view.SetStopButtonEnabled(false);

            // With no product connected the Start button stays disabled and no stop command is
            // sent.
            if (dracoState.IsProductConnected)
            {
                view.SetStartButtonEnabled(true);
                model.StopToneGenerator();
            }
        }

        private void HandleProductChanged(object sender, DracoStateChangedEventArgs e)
        {
            dracoState = e.NewState;

            if (dracoState.IsProductConnected)
            {
                // A connected product outside service tone generator mode gets a warning, and its
                // buttons keep their previous state.
                if (model.IsProductInTestMode())
                {
                    view.SetViewState(ViewState.Normal);
                    view.SetStartButtonEnabled(true);
                    view.SetStopButtonEnabled(false);
                }
                else
                {
                    view.SetViewState(ViewState.Warning, Resources.ChangeProductModeMessage);
                }
            }
            else
            {
                // Disconnection disables both buttons, whatever a running test had set.
                view.SetViewState(ViewState.WarningWithoutProperties, Resources.NoProductConnectedText);
                view.SetStartButtonEnabled(false);
                view.SetStopButtonEnabled(false);
            }
        }

        private void HandleErrorOccured(object sender, ErrorOccuredEventArgs e)
        {
            // StopToneGenerator can itself raise ErrorOccured while OnStopTest runs; the flag
            // makes that nested event return at once, so only the outer message is shown and the
            // stop is not retried.
            if (isStoppingOnError)
            {
                return;
            }

            isStoppingOnError = true;
            try
            {
                OnStopTest();
            }
            finally
            {
                // Cleared in finally so a stop that throws does not leave later errors ignored.
                isStoppingOnError = false;
            }

            view.ShowWarningDialog(e.Message);
        }                
    }
}
