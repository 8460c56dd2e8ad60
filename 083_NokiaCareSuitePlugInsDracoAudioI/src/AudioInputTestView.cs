/*
 * Hosts the audio input test as a Windows Forms plug-in panel and relays between its controls and
 * DracoAudioInputTestModel. The constructor builds the model with this view as its display target.
 * Activate and Deactivate pass through to the model, and the Start, Stop and radio-button handlers
 * forward clicks to it. Every setter the model calls is first moved onto the control's UI thread,
 * so the model can call it from any thread. The method re-invokes itself through Invoke and, once
 * on the UI thread, writes the control.
 */
namespace Nokia.CareSuite.PlugIns.DracoAudioInputS40NGTest
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.Generic;
    using Nokia.CareSuite.PlugIns.DracoAudioInputS40NGTest.Properties;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.Draco.Connectivity;

    /// <summary>
    /// Interface between the test and the view layer.
    /// </summary>
    public interface IDracoAudioInputTestView
    {
        /// <summary>
        /// Update the local variable of acceptance test UI.
        /// </summary>
        /// <param name="name">Text to be updated.</param>
        void SetPlugInName(string name);

        /// <summary>
        /// Update the UI.
        /// </summary>
        /// <param name="text">Text to be updated.</param>
        void SetOverviewText(string text);

        /// <summary>
        /// Update the UI.
        /// </summary>
        /// <param name="text">Text to be updated.</param>
        void SetHeaderText(string text);

        /// <summary>
        /// Update the UI.
        /// </summary>
        /// <param name="visible">Visible state.</param>
        void SetWarningVisible(bool visible);

        /// <summary>
        /// Update the UI.
        /// </summary>
        /// <param name="text">Text to be updated.</param>
        void SetWarningText(string text);

        /// <summary>
        /// Update the UI.
        /// </summary>
        /// <param name="text">Text to be updated.</param>
        void SetInfoText(string text);

        /// <summary>
        /// Get selected microphone state.
        /// </summary>
        /// <returns>Microphone state.</returns>
        MicrophoneLoopback SelectedMicrophone();

        /// <summary>
        /// Enable controls after successive communication.
        /// </summary>
        /// <param name="enabled">Enabled state.</param>
        void EnableControls(bool enabled);

        /// <summary>
        /// Enable start button.
        /// </summary>
        /// <param name="enabled">Enabled state.</param>
        void EnableStartButton(bool enabled);

        /// <summary>
        /// Enable stop button.
        /// </summary>
        /// <param name="enabled">Enabled state.</param>
        void EnableStopButton(bool enabled);
    }

    /// <summary>
    /// Microphone state.
    /// </summary>
    public enum MicrophoneLoopback
    {
        /// <summary>
        /// Phone internal Mic to AV HP loopback method.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersMustNotContainTypeNames", MessageId = "out", Justification = "Containing data type name is now a name (PhoneIn-AvOut tells direction of the dataflow).")]
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Most of the text is spelled as it should be in norm.")]
        PhoneInAvOut,

        /// <summary>
        /// AV external Mic to Phone HP loopback method.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersMustNotContainTypeNames", MessageId = "out", Justification = "Containing data type name is now a name (AvIn-PhnoeOut tells direction of the dataflow).")]
        [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Most of the text is spelled as it should be in norm.")]
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersMustNotContainTypeNames", MessageId = "PhoneOut", Justification = "Containing data type name is now a name (AvIn-PhoneOut tells direction of the dataflow).")]
        AvInPhoneOut
    }

    /// <summary>
    /// Primary view of MIC LB -> HP loopback test for Draco NG products.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Nokia.RD.PlugIn.Attributes.PlugIn]
    [Nokia.CareSuite.PlugIns.Feature("Audio Input Test", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    public partial class DracoAudioInputTestView : PlugInArea, IActivatable, IDracoAudioInputTestView
    {
        /// <summary>
        /// The model of the test.
        /// </summary>
        private readonly DracoAudioInputTestModel audioInputTestModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="DracoAudioInputTestView"/> class.
        /// </summary>
        /// <param name="draco">Draco MCU device endpoint.</param>
        public DracoAudioInputTestView(IDeviceEndpoint<IDracoConnection> draco)
        {
            // The model only stores the endpoint and this view here, so it can be built before
            // InitializeComponent creates the controls; the view methods it calls later touch
            // those controls.
            this.audioInputTestModel = new DracoAudioInputTestModel(draco, this);

            // Load plugin name from resource file!
            this.PlugInName = Resources.Feature_DisplayName;

            // Creates the controls and wires the Start, Stop and Internal radio-button handlers;
            // nothing before this line may touch a control.
            this.InitializeComponent();
        }

        /// <inheritdoc />
        public void Activate() 
        {
            // A call arriving off the UI thread is re-run on it through Invoke, which waits until
            // the UI thread has finished that call; the return then keeps this thread from running
            // the body a second time.
            if (this.InvokeRequired)
            {
                MethodInvoker setActivate = delegate
                {
                    this.Activate();
                };

                this.Invoke(setActivate);
                return;
            }

            // Each activation resets the choice to the internal microphone, matching the internal
            // info text the model then shows. A change here raises CheckedChanged and so
            // OnMicrophoneTypeChanged.
            this.radioButtonInternal.Checked = true;
            this.radioButtonExternal.Checked = false;

            // Model activation comes last, so its connection check and button states are applied
            // after the radio buttons are reset.
            this.audioInputTestModel.Activate();
        }

        /// <inheritdoc />
        public void Deactivate()
        {
            // Same marshalling as Activate. The model's Deactivate may send a stop request to the
            // phone, which then runs on the UI thread while the calling thread waits for it to
            // finish.
            if (this.InvokeRequired)
            {
                MethodInvoker setDeactivate = delegate
                {
                    this.Deactivate();
                };

                this.Invoke(setDeactivate);
                return;
            }

            this.audioInputTestModel.Deactivate();
        }

        /// <inheritdoc />
        public void SetPlugInName(string name)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker sets = delegate
                {
                    this.SetPlugInName(name);
                };

                this.Invoke(sets);
                return;
            }

            // Replaces the PlugInName taken from resources in the constructor.
            this.PlugInName = name;
        }

        /// <inheritdoc />
        public void SetOverviewText(string text)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.SetOverviewText(text);
                };

                this.Invoke(set);
                return;
            }

            // Body text of the overview section; the model writes the resource overview here on
            // each activation.
            this.plugInOverview1.OverviewText = text;
        }

        /// <inheritdoc />
        public void SetHeaderText(string text)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.SetHeaderText(text);
                };

                this.Invoke(set);
                return;
            }

            // Sets the overview section's header, which the designer starts as Overview.
            this.plugInOverview1.Header.Text = text;
        }

        /// <inheritdoc />
        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.SetWarningVisible(visible);
                };

                this.Invoke(set);
                return;
            }

            // Shows or hides the warning note inside the overview control; the designer starts it
            // visible.
            this.plugInOverview1.WarningVisible = visible;
        }

        /// <inheritdoc />
        public void SetWarningText(string text)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.SetWarningText(text);
                };

                this.Invoke(set);
                return;
            }

            // Writes the text into the overview control's warning note; the model always pairs
            // this with SetWarningVisible(true).
            this.plugInOverview1.warningNote1.NoteText = text;
        }

        /// <inheritdoc />
        public void SetInfoText(string text)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.SetInfoText(text);
                };

                this.Invoke(set);
                return;
            }

            // Info label under the radio buttons; the model switches it between internal and
            // external microphone text.
            this.labelInfo.Text = text;
        }

        /// <inheritdoc />
        public MicrophoneLoopback SelectedMicrophone()
        {
            // Read on the Start click and radio-change paths. Only a checked External button gives
            // AvInPhoneOut, so Internal checked, or neither, gives PhoneInAvOut.
            if (this.radioButtonExternal.Checked)
            {
                return MicrophoneLoopback.AvInPhoneOut;
            }
            else
            {
                return MicrophoneLoopback.PhoneInAvOut;
            }
        }

        /// <inheritdoc />
        public void EnableControls(bool enabled)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.EnableControls(enabled);
                };

                this.Invoke(set);
                return;
            }

            // Locks or unlocks only the microphone choice; Start and Stop have their own methods,
            // which the model calls alongside this.
            this.radioButtonInternal.Enabled = enabled;
            this.radioButtonExternal.Enabled = enabled;
        }

        /// <inheritdoc />
        public void EnableStartButton(bool enabled)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.EnableStartButton(enabled);
                };

                this.Invoke(set);
                return;
            }

            // Start and Stop are enabled separately so the model can have one on and the other off
            // during a run.
            this.buttonStart.Enabled = enabled;
        }

        /// <inheritdoc />
        public void EnableStopButton(bool enabled)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker set = delegate
                {
                    this.EnableStopButton(enabled);
                };

                this.Invoke(set);
                return;
            }

            this.buttonStop.Enabled = enabled;
        }

        /// <summary>
        /// Start to play audio.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">UI event.</param>
        private void ButtonStartClick(object sender, EventArgs e)
        {
            // Runs the loopback on the UI thread, so the form waits until the phone call and any
            // error reporting complete.
            audioInputTestModel.OnStartButtonClicked();
        }

        /// <summary>
        /// Stop to play audio.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">UI event.</param>
        private void ButtonStopClick(object sender, EventArgs e)
        {
            // Also synchronous: the stop request to the phone completes before the buttons are
            // reset.
            this.audioInputTestModel.OnStopButtonClicked();
        }

        /// <summary>
        /// Radio button changed.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">UI event.</param>
        /// <remarks>One of RadioButtons is always in checked state. No need to verify which one.</remarks>
        private void RadioButtonInternalCheckedChanged(object sender, EventArgs e)
        {
            // Only the Internal button has this handler in InitializeComponent; checking External
            // clears Internal, which raises it too, so one handler covers both.
            audioInputTestModel.OnMicrophoneTypeChanged();
        }
    }
}
