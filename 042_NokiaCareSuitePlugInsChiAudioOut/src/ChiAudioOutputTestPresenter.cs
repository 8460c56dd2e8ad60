/*
 * Links the view to the model. The constructor hides the controls, fills every label from the
 * string resources and subscribes to the model's four events. The public methods turn button and
 * radio-button actions into model calls. Start and Stop swap which button is enabled, and choosing
 * an output while sending redirects the running signal. Model events show or hide the controls and
 * the warning, and frequency changes colour the labels.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    using System;

    /// <summary>
    /// Chi AudioOutput test plug-in presenter.
    /// </summary>
    public class ChiAudioOutputTestPresenter
    {
        private readonly IChiAudioOutputTestModel model;
        private readonly IChiAudioOutputTestView view;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiAudioOutputTestPresenter"/> class.
        /// </summary>
        /// <param name="view">Plug-in view.</param>
        /// <param name="model">Plug-in model.</param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="view"/> is null.</exception>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="model"/> is null.</exception>
        public ChiAudioOutputTestPresenter(IChiAudioOutputTestView view, IChiAudioOutputTestModel model)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (model == null)
            {
                throw new ArgumentNullException("model");
            }

            // Runs before the handlers are attached, so the warning, outputs and both buttons stay
            // hidden and disabled until PlugInStarted shows them.
            InitializeUIControlsState(view);

            LocalizeStrings(view);

            // The handlers capture view directly rather than this, so they work before the fields
            // below are assigned.
            AttachModelEvents(model, view);

            this.model = model;
            this.view = view;
        }

        /// <summary>
        /// Handles plug-in activation (gaining focus).
        /// </summary>
        public void Activate()
        {
            this.model.Activate();
        }

        /// <summary>
        /// Handles plug-in deactivation (losing focus).
        /// </summary>
        public void Deactivate()
        {
            this.model.Deactivate();
        }

        /// <summary>
        /// Sends the signal to the product.
        /// </summary>
        public void Start()
        {
            // Buttons are switched before sending; if the model then raises ErrorOccured, its
            // handler hides both buttons.
            this.view.SetStartButtonEnabled(false);
            this.view.SetStopButtonEnabled(true);
            this.model.SendSignal(view.ReadChannel());
        }

        /// <summary>
        /// Stops sending the signal to the product.
        /// </summary>
        public void Stop()
        {
            // The model is stopped first, then Start is re-enabled for another run.
            this.model.StopSignal();
            this.view.SetStartButtonEnabled(true);
            this.view.SetStopButtonEnabled(false);
        }

        /// <summary>
        /// Selects the headset.
        /// </summary>
        public void SelectHeadset()
        {
            // While sending, choosing an output redirects the running signal to it. Otherwise
            // nothing is sent; Start is only enabled so the user can begin with this output.
            if (this.view.IsStarted())
            {
                this.model.SendSignal(Channel.Headset);
            }
            else
            {
                this.view.SetStartButtonEnabled(true);
            }
        }

        /// <summary>
        /// Selects the headset NAHJ.
        /// </summary>
        public void SelectHeadsetNahj()
        {
            // Same pattern as SelectHeadset, for Channel.HeadsetNahj.
            if (this.view.IsStarted())
            {
                this.model.SendSignal(Channel.HeadsetNahj);
            }
            else
            {
                this.view.SetStartButtonEnabled(true);
            }
        }

        /// <summary>
        /// Selects the ihf.
        /// </summary>
        public void SelectIhf()
        {
            // Same pattern, for Channel.Ihf.
            if (this.view.IsStarted())
            {
                this.model.SendSignal(Channel.Ihf);
            }
            else
            {
                this.view.SetStartButtonEnabled(true);
            }
        }

        /// <summary>
        /// Selects the speaker.
        /// </summary>
        public void SelectSpeaker()
        {
            // Same pattern, for Channel.Speaker.
            if (this.view.IsStarted())
            {
                this.model.SendSignal(Channel.Speaker);
            }
            else
            {
                this.view.SetStartButtonEnabled(true);
            }
        }

        private static void InitializeUIControlsState(IChiAudioOutputTestView view)
        {
            view.SetWarningVisible(false);
            view.SetAudioOutputVisible(false);
            view.SetStartButtonVisible(false);
            view.SetStopButtonVisible(false);
            view.SetStartButtonEnabled(false);
            view.SetStopButtonEnabled(false);
        }

        private static void LocalizeStrings(IChiAudioOutputTestView view)
        {
            // Set localized strings to the UI controls:
            view.SetPlugInName(Properties.Resources.Feature_DisplayName);
            view.SetOverviewText(Properties.Resources.OverviewText);
            view.SetHeaderText(Properties.Resources.OverviewHeaderText);
            view.SetOutputHeaderText(Properties.Resources.OutputHeaderText);
            view.SetFrequencyHeaderText(Properties.Resources.FrequencyHeaderText);
            // These four labels are the ones SelectFrequency colours, in the same order as the
            // worker's tone steps.
            view.SetFrequencyLabel1Text(Properties.Resources.Frequency1LabelText);
            view.SetFrequencyLabel2Text(Properties.Resources.Frequency2LabelText);
            view.SetFrequencyLabel3Text(Properties.Resources.Frequency3LabelText);
            view.SetFrequencyLabel4Text(Properties.Resources.Frequency4LabelText);
            view.SetRadioButtonSpeakerLabelText(Properties.Resources.RadioButtonSpeakerLabelText);
            view.SetRadioButtonIhfLabelText(Properties.Resources.RadioButtonIhfLabelText);
            view.SetRadioButtonHeadsetLabelText(Properties.Resources.RadioButtonHeadsetLabelText);
            view.SetRadioButtonHeadsetNahjLabelText(Properties.Resources.RadioButtonHeadsetNahjLabelText);
            view.SetStartButtonText(Properties.Resources.StartButtonText);
            view.SetStopButtonText(Properties.Resources.StopButtonText);
        }

        private static void AttachModelEvents(IChiAudioOutputTestModel model, IChiAudioOutputTestView view)
        {
            // Initialize presenter model event handlers:
            model.PlugInStarted +=
            (sender, args) =>
            Utilities.InvokeIfNeeded(
            view,
            viewElement =>
            {
                // The started state hides the warning and shows the outputs and both buttons, and
                // the view selects its initial output channel; whether each button is enabled is
                // not changed here.
                viewElement.SetWarningVisible(false);
                viewElement.SetAudioOutputVisible(true);
                viewElement.SetStartButtonVisible(true);
                viewElement.SetStopButtonVisible(true);
                viewElement.SetInitialOutputChannel();
            });

            model.PlugInStopped +=
            (sender, args) =>
            Utilities.InvokeIfNeeded(
            view,
            viewElement =>
            {
                // The event's message becomes the warning text, and all controls are hidden until
                // the next PlugInStarted.
                viewElement.SetWarningVisible(true);
                viewElement.SetWarningText(args.Message);
                viewElement.SetAudioOutputVisible(false);
                viewElement.SetStartButtonVisible(false);
                viewElement.SetStopButtonVisible(false);
            });

            model.ErrorOccured +=
            (sender, args) =>
            Utilities.InvokeIfNeeded(
            view,
            viewElement =>
            {
                // Same layout as the stopped case; only Message is shown, and InnerException is
                // not used here.
                viewElement.SetWarningVisible(true);
                viewElement.SetWarningText(args.Message);
                viewElement.SetAudioOutputVisible(false);
                viewElement.SetStartButtonVisible(false);
                viewElement.SetStopButtonVisible(false);
            });

            // Frequency changes only recolour the labels, so they are posted without waiting: the
            // worker raises them while it holds its lock, for which a Stop or Start click may be
            // waiting on the UI thread.
            model.PlayedFrequencyChanged +=
            (sender, args) =>
            view.BeginInvoke((Action)(() => SelectFrequency(view, args.Frequency)), null);
        }

        private static void SelectFrequency(IChiAudioOutputTestView view, Frequency frequency)
        {
            // For First to Fourth exactly one label is green. Example: Third gives black, black,
            // green, black.
            if (frequency == Frequency.First)
            {
                view.SetFrequencyLabel1Color(System.Drawing.Color.Green);
                view.SetFrequencyLabel2Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel3Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel4Color(System.Drawing.Color.Black);
            }
            else if (frequency == Frequency.Second)
            {
                view.SetFrequencyLabel1Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel2Color(System.Drawing.Color.Green);
                view.SetFrequencyLabel3Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel4Color(System.Drawing.Color.Black);
            }
            else if (frequency == Frequency.Third)
            {
                view.SetFrequencyLabel1Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel2Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel3Color(System.Drawing.Color.Green);
                view.SetFrequencyLabel4Color(System.Drawing.Color.Black);
            }
            else if (frequency == Frequency.Fourth)
            {
                view.SetFrequencyLabel1Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel2Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel3Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel4Color(System.Drawing.Color.Green);
            }
            else
            {
                // None, or any other value, leaves all four labels black.
                view.SetFrequencyLabel1Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel2Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel3Color(System.Drawing.Color.Black);
                view.SetFrequencyLabel4Color(System.Drawing.Color.Black);
            }
        }
    }
}
