/*
 * Windows Forms view for the audio output test that leaves all decisions to
 * ChiAudioOutputTestPresenter. The constructor builds the controls, wires their events and then
 * creates the presenter with a model over the given chi test and action reporting objects. Radio
 * button changes and Start/Stop clicks are forwarded to the presenter. The presenter fills in
 * texts, colors, visibility and enabled states through the public Set methods, and reads the
 * user's choice back through ReadChannel and IsStarted. Activation and deactivation from the host
 * are passed straight to the presenter.
 */
namespace Nokia.CareSuite.PlugIns.ChiAudioOutputTest
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Buttons;
    using Nokia.RD.PlugIn.Attributes;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Plug-in view class.
    /// </summary>
    [FeatureImplementation("CHI")]
    [PlugIn]
    [Feature("Audio Output Test", typeof(Properties.Resources), "Feature_DisplayName", "Feature_Icon")]
    [ExcludeFromCodeCoverage]
    public sealed class ChiAudioOutputTestView : PlugInArea, IActivatable, IChiAudioOutputTestView
    {
        /// <summary>
        /// Created once in the constructor; the event handlers read this field only when an event
        /// fires.
        /// </summary>
        private readonly ChiAudioOutputTestPresenter presenter;
        /// <summary>
        /// Tracks whether Start was clicked last; only the two button click handlers change it,
        /// never the presenter's Set calls.
        /// </summary>
        private bool started = false;
        /// <summary>
        /// Designer component container; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;
        private PlugInOverview plugInOverview1;
        private Panel panelAudioOutput;
        private RadioButton radioButtonHeadset;
        private RadioButton radioButtonIhf;
        private RadioButton radioButtonSpeaker;
        private SectionHeaderLabel headerOutput;
        private CareSuiteButton buttonStop;
        private SectionHeaderLabel headerFrequency;
        private Label labelFrequency1;
        private Label labelFrequency4;
        private Label labelFrequency3;
        private Label labelFrequency2;
        private RadioButton radioButtonHeadsetNahj;
        private CareSuiteButton buttonStart;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiAudioOutputTestView"/> class.
        /// </summary>
        /// <param name="chiTest">Chi test adaptation object.</param>
        /// <param name="actionReporting">Action reporting adaptation object.</param>
        [CLSCompliant(false)]
        public ChiAudioOutputTestView(IChiTest chiTest, IActionReporting actionReporting)
        {
            // The controls must exist before AttachEvents subscribes to them.
            this.InitializeComponent();
            // The handlers capture this and look up the presenter field when they run, so the
            // presenter is assigned after the wiring.
            this.AttachEvents();

            // Create the presenter and other components
            this.presenter = new ChiAudioOutputTestPresenter(this, new ChiAudioOutputTestModel(chiTest, actionReporting));
        }

        /// <summary>
        /// Activates the presenter.
        /// </summary>
        void IActivatable.Activate()
        {
            // Explicit interface implementation, so the host reaches it only through IActivatable.
            this.presenter.Activate();
        }

        /// <summary>
        /// Deactivates the presenter.
        /// </summary>
        void IActivatable.Deactivate()
        {
            // Forwarded as is; the view keeps its started flag and control state across
            // deactivation.
            this.presenter.Deactivate();
        }

        /// <summary>
        /// Sets the warning visibility.
        /// </summary>
        /// <param name="visible">Visibility flag.</param>
        public void SetWarningVisible(bool visible)
        {
            // WarningVisible starts as true in InitializeComponent, so the warning shows until the
            // presenter hides it.
            this.plugInOverview1.WarningVisible = visible;
        }

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetWarningText(string text)
        {
            // Replaces the placeholder note text set in InitializeComponent.
            this.plugInOverview1.NoteText = text;
        }

        /// <summary>
        /// Sets the plug-in name.
        /// </summary>
        /// <param name="name">Name to set.</param>
        public void SetPlugInName(string name)
        {
            // PlugInName is inherited from PlugInArea.
            this.PlugInName = name;
        }

        /// <summary>
        /// Sets the overview text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetOverviewText(string text)
        {
            this.plugInOverview1.OverviewText = text;
        }

        /// <summary>
        /// Sets header text.
        /// </summary>
        /// <param name="text">Header text.</param>
        public void SetHeaderText(string text)
        {
            // The header starts with the text Overview until this is called.
            this.plugInOverview1.Header.Text = text;
        }

        /// <summary>
        /// Sets the audio output visibility.
        /// </summary>
        /// <param name="visible">Visibility flag.</param>
        public void SetAudioOutputVisible(bool visible)
        {
            // The panel holds the channel buttons, frequency labels and both Start and Stop
            // buttons, so hiding it hides all of them whatever their own Visible values are.
            this.panelAudioOutput.Visible = visible;
        }

        /// <summary>
        /// Sets start button visibility.
        /// </summary>
        /// <param name="visible">Visibility flag.</param>
        public void SetStartButtonVisible(bool visible)
        {
            // Start and Stop are separate buttons, so the presenter can show one and hide the
            // other.
            this.buttonStart.Visible = visible;
        }

        /// <summary>
        /// Sets stop button visibility.
        /// </summary>
        /// <param name="visible">Visibility flag.</param>
        public void SetStopButtonVisible(bool visible)
        {
            this.buttonStop.Visible = visible;
        }

        /// <summary>
        /// Sets start button enabled state.
        /// </summary>
        /// <param name="enabled">Enabled flag.</param>
        public void SetStartButtonEnabled(bool enabled)
        {
            // Changing the enabled state does not touch the started flag.
            this.buttonStart.Enabled = enabled;
        }

        /// <summary>
        /// Sets stop button enabled state.
        /// </summary>
        /// <param name="enabled">Enabled flag.</param>
        public void SetStopButtonEnabled(bool enabled)
        {
            this.buttonStop.Enabled = enabled;
        }

        /// <summary>
        /// Sets start button text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetStartButtonText(string text)
        {
            this.buttonStart.Text = text;
        }

        /// <summary>
        /// Sets stop button text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetStopButtonText(string text)
        {
            this.buttonStop.Text = text;
        }

        /// <summary>
        /// Reads current output channel.
        /// </summary>
        /// <returns>Current channel.</returns>
        public Channel ReadChannel()
        {
            // Checked in the order Headset, IHF, Speaker. Only one can be checked at a time
            // because all of them sit in the same panel.
            if (this.radioButtonHeadset.Checked)
            {
                return Channel.Headset;
            }
            else if (this.radioButtonIhf.Checked)
            {
                return Channel.Ihf;
            }
            else if (this.radioButtonSpeaker.Checked)
            {
                return Channel.Speaker;
            }
            // Reached before any selection is made, and when the fourth button,
            // radioButtonHeadsetNahj, is the checked one.
            return Channel.None;
        }

        /// <summary>
        /// Checks whether the output has been started or not.
        /// </summary>
        /// <returns>True if started.</returns>
        public bool IsStarted()
        {
            // Reflects clicks only. It is set after presenter.Start returns, so it is still false
            // while Start runs.
            return this.started;
        }

        /// <summary>
        /// Set output header's text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetOutputHeaderText(string text)
        {
            this.headerOutput.Text = text;
        }

        /// <summary>
        /// Sets audible frequency header's text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetFrequencyHeaderText(string text)
        {
            this.headerFrequency.Text = text;
        }

        /// <summary>
        /// Sets audible frequency 1 label's text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetFrequencyLabel1Text(string text)
        {
            // The four frequency labels stack from top to bottom in number order, to the right of
            // the channel buttons.
            this.labelFrequency1.Text = text;
        }

        /// <summary>
        /// Sets audible frequency 2 label's text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetFrequencyLabel2Text(string text)
        {
            this.labelFrequency2.Text = text;
        }

        /// <summary>
        /// Sets audible frequency 3 label's text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetFrequencyLabel3Text(string text)
        {
            this.labelFrequency3.Text = text;
        }

        /// <summary>
        /// Sets audible frequency 4 label's text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetFrequencyLabel4Text(string text)
        {
            this.labelFrequency4.Text = text;
        }

        /// <summary>
        /// Sets speaker radio button's label text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetRadioButtonSpeakerLabelText(string text)
        {
            this.radioButtonSpeaker.Text = text;
        }

        /// <summary>
        /// Sets IHF radio button's label text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetRadioButtonIhfLabelText(string text)
        {
            this.radioButtonIhf.Text = text;
        }

        /// <summary>
        /// Sets headset radio button's label text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetRadioButtonHeadsetLabelText(string text)
        {
            this.radioButtonHeadset.Text = text;
        }

        /// <summary>
        /// Sets headset radio button's label text.
        /// </summary>
        /// <param name="text">Text to set.</param>
        public void SetRadioButtonHeadsetNahjLabelText(string text)
        {
            // Text for the fourth radio button, which sits below the headset one.
            this.radioButtonHeadsetNahj.Text = text;
        }

        /// <summary>
        /// Sets audible frequency 1 label's color.
        /// </summary>
        /// <param name="color">Color to set.</param>
        public void SetFrequencyLabel1Color(Color color)
        {
            // Color and text are set separately, so changing one leaves the other as it was.
            this.labelFrequency1.ForeColor = color;
        }

        /// <summary>
        /// Sets audible frequency 2 label's color.
        /// </summary>
        /// <param name="color">Color to set.</param>
        public void SetFrequencyLabel2Color(Color color)
        {
            this.labelFrequency2.ForeColor = color;
        }

        /// <summary>
        /// Sets audible frequency 3 label's color.
        /// </summary>
        /// <param name="color">Color to set.</param>
        public void SetFrequencyLabel3Color(Color color)
        {
            this.labelFrequency3.ForeColor = color;
        }

        /// <summary>
        /// Sets audible frequency 4 label's color.
        /// </summary>
        /// <param name="color">Color to set.</param>
        public void SetFrequencyLabel4Color(Color color)
        {
            this.labelFrequency4.ForeColor = color;
        }

        /// <summary>
        /// Sets the initial output channel.
        /// </summary>
        public void SetInitialOutputChannel()
        {
            // Checking IHF raises its CheckedChanged, so the presenter's SelectIhf runs. If IHF is
            // already checked, no event is raised.
            this.radioButtonIhf.Checked = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the components container is released here; base.Dispose then handles the
            // controls.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Attaches the events.
        /// </summary>
        private void AttachEvents()
        {
            // CheckedChanged fires when a button is unchecked as well as when it is checked, so
            // switching channels calls the presenter for both the old and the new button.
            this.radioButtonHeadset.CheckedChanged += (sender, args) => { this.presenter.SelectHeadset(); };
            this.radioButtonIhf.CheckedChanged += (sender, args) => { this.presenter.SelectIhf(); };
            this.radioButtonSpeaker.CheckedChanged += (sender, args) => { this.presenter.SelectSpeaker(); };
            this.radioButtonHeadsetNahj.CheckedChanged += (sender, args) => { this.presenter.SelectHeadsetNahj(); };

            // The started flag becomes true only if Start returns without throwing.
            this.buttonStart.Click += (sender, args) => { this.presenter.Start(); this.started = true; };
            // Likewise, the started flag is cleared only after Stop returns.
            this.buttonStop.Click += (sender, args) => { this.presenter.Stop(); this.started = false; };
        }

        /// <summary>
        /// Creates and lays out the controls of the view.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new PlugInOverview();
            this.panelAudioOutput = new Panel();
            this.radioButtonHeadsetNahj = new RadioButton();
            this.buttonStop = new CareSuiteButton();
            this.labelFrequency4 = new Label();
            this.labelFrequency3 = new Label();
            this.labelFrequency2 = new Label();
            this.labelFrequency1 = new Label();
            this.headerFrequency = new SectionHeaderLabel();
            this.radioButtonHeadset = new RadioButton();
            this.radioButtonIhf = new RadioButton();
            this.radioButtonSpeaker = new RadioButton();
            this.headerOutput = new SectionHeaderLabel();
            this.buttonStart = new CareSuiteButton();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.panelAudioOutput.SuspendLayout();
            this.SuspendLayout();

            // panel1
            this.panel1.Controls.Add(this.panelAudioOutput);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new Size(427, 417);

            // careSuiteButtonPanel
            this.careSuiteButtonPanel.Location = new Point(0, 445);
            this.careSuiteButtonPanel.Size = new Size(427, 55);

            // plugInOverview1
            this.plugInOverview1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.plugInOverview1.AutoScaleMode = AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = Color.Transparent;
            this.plugInOverview1.Header.Dock = DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, 0);
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview1.Header.Location = new Point(0, 0);
            this.plugInOverview1.Header.Margin = new Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new Size(335, 35);
            this.plugInOverview1.Header.Style = default(HeaderSectionStyle);
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new Size(335, 88);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new Point(40, 30);
            this.plugInOverview1.Margin = new Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = default(HeaderSectionStyle);
            this.plugInOverview1.Size = new Size(335, 123);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;

            // panelAudioOutput
            this.panelAudioOutput.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.panelAudioOutput.Controls.Add(this.buttonStart);
            this.panelAudioOutput.Controls.Add(this.radioButtonHeadsetNahj);
            this.panelAudioOutput.Controls.Add(this.buttonStop);
            this.panelAudioOutput.Controls.Add(this.labelFrequency4);
            this.panelAudioOutput.Controls.Add(this.labelFrequency3);
            this.panelAudioOutput.Controls.Add(this.labelFrequency2);
            this.panelAudioOutput.Controls.Add(this.labelFrequency1);
            this.panelAudioOutput.Controls.Add(this.headerFrequency);
            this.panelAudioOutput.Controls.Add(this.radioButtonHeadset);
            this.panelAudioOutput.Controls.Add(this.radioButtonIhf);
            this.panelAudioOutput.Controls.Add(this.radioButtonSpeaker);
            this.panelAudioOutput.Controls.Add(this.headerOutput);
            this.panelAudioOutput.Location = new Point(40, 157);
            this.panelAudioOutput.Margin = new Padding(0);
            this.panelAudioOutput.Name = "panelAudioOutput";
            this.panelAudioOutput.Size = new Size(335, 230);
            this.panelAudioOutput.TabIndex = 1;

            // radioButtonHeadsetNahj
            this.radioButtonHeadsetNahj.AutoSize = true;
            this.radioButtonHeadsetNahj.Location = new Point(32, 108);
            this.radioButtonHeadsetNahj.Name = "radioButtonHeadsetNahj";
            this.radioButtonHeadsetNahj.Size = new Size(141, 17);
            this.radioButtonHeadsetNahj.TabIndex = 11;
            this.radioButtonHeadsetNahj.TabStop = true;
            this.radioButtonHeadsetNahj.Text = "radioButtonHeadsetNahj";
            this.radioButtonHeadsetNahj.UseVisualStyleBackColor = true;

            // buttonStop
            this.buttonStop.BackColor = Color.Transparent;
            this.buttonStop.ImageDocked = true;
            this.buttonStop.Location = new Point(222, 164);
            this.buttonStop.Name = "buttonStop";
            this.buttonStop.Size = new Size(94, 35);
            this.buttonStop.TabIndex = 0;
            this.buttonStop.Text = "buttonStop";
            this.buttonStop.UseVisualStyleBackColor = false;

            // labelFrequency4
            this.labelFrequency4.AutoSize = true;
            this.labelFrequency4.Location = new Point(231, 110);
            this.labelFrequency4.Name = "labelFrequency4";
            this.labelFrequency4.Size = new Size(85, 13);
            this.labelFrequency4.TabIndex = 10;
            this.labelFrequency4.Text = "labelFrequency4";
            this.labelFrequency4.TextAlign = ContentAlignment.TopRight;

            // labelFrequency3
            this.labelFrequency3.AutoSize = true;
            this.labelFrequency3.Location = new Point(231, 86);
            this.labelFrequency3.Name = "labelFrequency3";
            this.labelFrequency3.Size = new Size(85, 13);
            this.labelFrequency3.TabIndex = 9;
            this.labelFrequency3.Text = "labelFrequency3";
            this.labelFrequency3.TextAlign = ContentAlignment.TopRight;

            // labelFrequency2
            this.labelFrequency2.AutoSize = true;
            this.labelFrequency2.Location = new Point(231, 63);
            this.labelFrequency2.Name = "labelFrequency2";
            this.labelFrequency2.Size = new Size(85, 13);
            this.labelFrequency2.TabIndex = 8;
            this.labelFrequency2.Text = "labelFrequency2";
            this.labelFrequency2.TextAlign = ContentAlignment.TopRight;

            // labelFrequency1
            this.labelFrequency1.AutoSize = true;
            this.labelFrequency1.Location = new Point(231, 40);
            this.labelFrequency1.Name = "labelFrequency1";
            this.labelFrequency1.Size = new Size(85, 13);
            this.labelFrequency1.TabIndex = 7;
            this.labelFrequency1.Text = "labelFrequency1";
            this.labelFrequency1.TextAlign = ContentAlignment.TopRight;

            // headerFrequency
            this.headerFrequency.AutoSize = true;
            this.headerFrequency.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.headerFrequency.Location = new Point(202, 4);
            this.headerFrequency.Margin = new Padding(0);
            this.headerFrequency.Name = "headerFrequency";
            this.headerFrequency.Padding = new Padding(0, 0, 0, 15);
            this.headerFrequency.Size = new Size(133, 31);
            this.headerFrequency.TabIndex = 6;
            this.headerFrequency.Text = "headerFrequency";

            // radioButtonHeadset
            this.radioButtonHeadset.AutoSize = true;
            this.radioButtonHeadset.Location = new Point(32, 84);
            this.radioButtonHeadset.Name = "radioButtonHeadset";
            this.radioButtonHeadset.Size = new Size(119, 17);
            this.radioButtonHeadset.TabIndex = 3;
            this.radioButtonHeadset.TabStop = true;
            this.radioButtonHeadset.Text = "radioButtonHeadset";
            this.radioButtonHeadset.UseVisualStyleBackColor = true;

            // radioButtonIhf
            this.radioButtonIhf.AutoSize = true;
            this.radioButtonIhf.Location = new Point(32, 61);
            this.radioButtonIhf.Name = "radioButtonIhf";
            this.radioButtonIhf.Size = new Size(96, 17);
            this.radioButtonIhf.TabIndex = 2;
            this.radioButtonIhf.TabStop = true;
            this.radioButtonIhf.Text = "radioButtonIHF";
            this.radioButtonIhf.UseVisualStyleBackColor = true;

            // radioButtonSpeaker
            this.radioButtonSpeaker.AutoSize = true;
            this.radioButtonSpeaker.Location = new Point(32, 38);
            this.radioButtonSpeaker.Name = "radioButtonSpeaker";
            this.radioButtonSpeaker.Size = new Size(119, 17);
            this.radioButtonSpeaker.TabIndex = 1;
            this.radioButtonSpeaker.TabStop = true;
            this.radioButtonSpeaker.Text = "radioButtonSpeaker";
            this.radioButtonSpeaker.UseVisualStyleBackColor = true;

            // headerOutput
            this.headerOutput.AutoSize = true;
            this.headerOutput.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel);
            this.headerOutput.Location = new Point(4, 4);
            this.headerOutput.Margin = new Padding(0);
            this.headerOutput.Name = "headerOutput";
            this.headerOutput.Padding = new Padding(0, 0, 0, 15);
            this.headerOutput.Size = new Size(106, 31);
            this.headerOutput.TabIndex = 0;
            this.headerOutput.Text = "headerOutput";

            // buttonStart
            this.buttonStart.BackColor = Color.Transparent;
            this.buttonStart.ImageDocked = true;
            this.buttonStart.Location = new Point(122, 164);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new Size(94, 35);
            this.buttonStart.TabIndex = 12;
            this.buttonStart.Text = "buttonStart";
            this.buttonStart.UseVisualStyleBackColor = false;

            // ChiAudioOutputTestView
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ChiAudioOutputTestView";
            this.Size = new Size(427, 500);
            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.panelAudioOutput.ResumeLayout(false);
            this.panelAudioOutput.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
