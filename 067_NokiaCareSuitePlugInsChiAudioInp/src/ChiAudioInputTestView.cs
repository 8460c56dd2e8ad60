/*
 * Hosts the audio input test screen as a plug-in area. The constructor builds the controls, wraps
 * the given IChiTest in a ChiAudioInputTestModel, and hands both the view and the model to a
 * ChiAudioInputTestPresenter. Clicks on the Rec, Play and Read buttons and on the recorder and
 * player radio buttons go straight to presenter calls, and the presenter updates the screen back
 * through the IChiAudioInputTestView setters. Every setter and handler first checks
 * InvokeRequired; when called from another thread, it reruns itself on the UI thread through
 * Invoke, so the presenter can call them from worker threads. Activate and Deactivate pass the
 * host's activation calls on to the presenter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ChiAudioInputTest
{
    /// <summary>
    /// The host finds this plug-in through its attributes, and the Feature attribute takes the
    /// display name and icon from the Resources keys named here.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [FeatureImplementation("CHI")]
    [Feature("Audio Input Test", typeof(Properties.Resources), "Feature_DisplayName", "ChiAudioInputTestIcon")]
    [PlugIn]
    public class ChiAudioInputTestView : PlugInArea, IActivatable, IChiAudioInputTestView
    {
        /// <summary>
        /// Created once in the constructor and never replaced; every user action and activation
        /// call goes to it.
        /// </summary>
        private readonly ChiAudioInputTestPresenter presenter;
        private IContainer components;
        private PlugInOverview plugInOverview1;
        private GroupBox groupBox2;
        private Button playButton;
        private GroupBox groupBox1;
        private Button recordButton;
        private RadioButton headsetPlaybackRadioButton;
        private RadioButton ihfPlaybackRadioButton;
        private RadioButton speakerPlaybackRadioButton;
        private RadioButton headsetRecordRadioButton;
        private RadioButton headsetNahjRecordRadioButton;
        private RadioButton mic1RecordRadioButton;
        private RadioButton headsetNahjPlaybackRadioButton;
        private GroupBox groupBox3;
        private Label headsetTestLabel;
        private Button headsetTestButton;

        /// <summary>
        /// InitializeComponent runs first so that any setter the presenter calls while being built
        /// already finds its controls; after construction the model can be reached only through the
        /// presenter.
        /// </summary>
        [CLSCompliant(false)]
        public ChiAudioInputTestView(IChiTest chiTest)
        {
            InitializeComponent();
            IChiAudioInputTestModel model = new ChiAudioInputTestModel(chiTest);
            presenter = new ChiAudioInputTestPresenter(this, model);
        }

        /// <summary>
        /// The view keeps no activation state of its own and only forwards the host's IActivatable
        /// calls.
        /// </summary>
        public void Activate()
        {
            presenter.Activate();
        }

        public void Deactivate()
        {
            presenter.Deactivate();
        }

        /// <summary>
        /// From a worker thread, Invoke runs this same method on the UI thread and blocks the
        /// caller until it finishes, and the return keeps the body from running a second time; on
        /// the UI thread the button is set directly. The other setters below follow the same
        /// pattern.
        /// </summary>
        public void EnableRecordButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => EnableRecordButton()));
                return;
            }

            recordButton.Enabled = true;
        }

        public void EnableHeadsetTestButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => EnableHeadsetTestButton()));
                return;
            }

            headsetTestButton.Enabled = true;
        }

        public void DisableRecordButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => DisableRecordButton()));
                return;
            }

            recordButton.Enabled = false;
        }

        public void EnablePlayButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => EnablePlayButton()));
                return;
            }

            playButton.Enabled = true;
        }

        public void DisablePlayButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => DisablePlayButton()));
                return;
            }

            playButton.Enabled = false;
        }

        public void DisableHeadsetTestButton()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => DisableHeadsetTestButton()));
                return;
            }

            headsetTestButton.Enabled = false;
        }

        /// <summary>
        /// True shows the overview's warning marker, which starts out visible as set in
        /// InitializeComponent.
        /// </summary>
        public void SetWarningVisible(bool warningVisible)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetWarningVisible(warningVisible)));
                return;
            }

            plugInOverview1.WarningVisible = warningVisible;
        }

        /// <summary>
        /// The message goes into the overview's NoteText and replaces any earlier message rather
        /// than adding to it.
        /// </summary>
        public void SetErrorMessage(string errorMessage)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetErrorMessage(errorMessage)));
                return;
            }

            plugInOverview1.NoteText = errorMessage;
        }

        public void SetOverviewText(string overviewText)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetOverviewText(overviewText)));
                return;
            }

            plugInOverview1.OverviewText = overviewText;
        }

        public void SetPlugInName(string plugInName)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetPlugInName(plugInName)));
                return;
            }

            PlugInName = plugInName;
        }

        /// <summary>
        /// The wait cursor covers the whole plug-in area and stays until SetNormalCursor is called,
        /// so every call here needs a matching reset, error paths included.
        /// </summary>
        public void SetWaitingCursor()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetWaitingCursor()));
                return;
            }

            Cursor = Cursors.WaitCursor;
        }

        public void SetNormalCursor()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => SetNormalCursor()));
                return;
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Replaces the label beside the Read button, which shows a dash until the first status
        /// arrives.
        /// </summary>
        public void SetHeadsetStatus(string status)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => SetHeadsetStatus(status)));
                return;
            }

            headsetTestLabel.Text = status;
        }

        /// <summary>
        /// The Read, Rec and Play clicks each forward exactly one call to the presenter; the view
        /// changes no button state itself and leaves that to the presenter's Enable and Disable
        /// calls.
        /// </summary>
        private void OnHeadsetTestButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => OnHeadsetTestButtonClicked(sender, e)));
                return;
            }

            presenter.HeadsetTest();
        }

        private void OnRecordButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnRecordButtonClicked(sender, e)));
                return;
            }

            presenter.Record();
        }

        private void OnPlayButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnPlayButtonClicked(sender, e)));
                return;
            }

            presenter.Play();
        }

        /// <summary>
        /// Radio buttons report on Click, not CheckedChanged, so only user clicks reach the
        /// presenter, and the RefMic and Speaker buttons checked at start are never reported by the
        /// view. mic1RecordRadioButton maps to AudioRecorder.RefMic.
        /// </summary>
        private void OnRefMicRecordRadioButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnRefMicRecordRadioButtonClicked(sender, e)));
                return;
            }

            presenter.SetRecorder(AudioRecorder.RefMic);
        }

        private void OnHeadsetRecordRadioButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnHeadsetRecordRadioButtonClicked(sender, e)));
                return;
            }

            presenter.SetRecorder(AudioRecorder.Headset);
        }

        private void OnHeadsetNahjRecordRadioButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnHeadsetNahjRecordRadioButtonClicked(sender, e)));
                return;
            }

            presenter.SetRecorder(AudioRecorder.HeadsetNahj);
        }

        /// <summary>
        /// The four playback buttons map one to one onto AudioPlayer values, and clicking the
        /// already checked button calls SetPlayer again with the same value.
        /// </summary>
        private void OnSpeakerPlaybackRadioButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnSpeakerPlaybackRadioButtonClicked(sender, e)));
                return;
            }

            presenter.SetPlayer(AudioPlayer.Speaker);
        }

        private void OnIhfPlaybackRadioButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnIhfPlaybackRadioButtonClicked(sender, e)));
                return;
            }

            presenter.SetPlayer(AudioPlayer.Ihf);
        }

        private void OnHeadsetPlaybackRadioButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnHeadsetPlaybackRadioButtonClicked(sender, e)));
                return;
            }

            presenter.SetPlayer(AudioPlayer.Headset);
        }

        private void OnHeadsetNahjPlaybackRadioButtonClicked(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) (() => OnHeadsetNahjPlaybackRadioButtonClicked(sender, e)));
                return;
            }

            presenter.SetPlayer(AudioPlayer.HeadsetNahj);
        }

        /// <summary>
        /// Disposes the component container only on an explicit Dispose and only if it exists, then
        /// lets the base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the recording, playback and headset test group boxes inside the inherited panel1.
        /// It sets RefMic and Speaker as the checked defaults, fills placeholder overview and note
        /// text, and wires every Click to the handlers above, with layout suspended until all
        /// controls are added.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.headsetRecordRadioButton = new System.Windows.Forms.RadioButton();
            this.headsetNahjRecordRadioButton = new System.Windows.Forms.RadioButton();
            this.mic1RecordRadioButton = new System.Windows.Forms.RadioButton();
            this.recordButton = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.headsetNahjPlaybackRadioButton = new System.Windows.Forms.RadioButton();
            this.headsetPlaybackRadioButton = new System.Windows.Forms.RadioButton();
            this.ihfPlaybackRadioButton = new System.Windows.Forms.RadioButton();
            this.speakerPlaybackRadioButton = new System.Windows.Forms.RadioButton();
            this.playButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.headsetTestLabel = new System.Windows.Forms.Label();
            this.headsetTestButton = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(513, 470);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 498);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(513, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                | System.Windows.Forms.AnchorStyles.Right));
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte) (0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int) (((byte) (50)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))), ((int) (((byte) (0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(406, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Main;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(406, 74);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Main;
            this.plugInOverview1.Size = new System.Drawing.Size(406, 109);
            this.plugInOverview1.TabIndex = 3;
            this.plugInOverview1.WarningVisible = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.headsetRecordRadioButton);
            this.groupBox1.Controls.Add(this.headsetNahjRecordRadioButton);
            this.groupBox1.Controls.Add(this.mic1RecordRadioButton);
            this.groupBox1.Controls.Add(this.recordButton);
            this.groupBox1.Location = new System.Drawing.Point(40, 143);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 166);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Audio recording";
            // 
            // headsetRecordRadioButton
            // 
            this.headsetRecordRadioButton.AutoSize = true;
            this.headsetRecordRadioButton.Location = new System.Drawing.Point(6, 52);
            this.headsetRecordRadioButton.Name = "headsetRecordRadioButton";
            this.headsetRecordRadioButton.Size = new System.Drawing.Size(65, 17);
            this.headsetRecordRadioButton.TabIndex = 4;
            this.headsetRecordRadioButton.TabStop = true;
            this.headsetRecordRadioButton.Text = "Headset";
            this.headsetRecordRadioButton.UseVisualStyleBackColor = true;
            this.headsetRecordRadioButton.Click += new System.EventHandler(this.OnHeadsetRecordRadioButtonClicked);
            // 
            // headsetNahjRecordRadioButton
            // 
            this.headsetNahjRecordRadioButton.AutoSize = true;
            this.headsetNahjRecordRadioButton.Location = new System.Drawing.Point(6, 74);
            this.headsetNahjRecordRadioButton.Name = "headsetNahjRecordRadioButton";
            this.headsetNahjRecordRadioButton.Size = new System.Drawing.Size(102, 17);
            this.headsetNahjRecordRadioButton.TabIndex = 3;
            this.headsetNahjRecordRadioButton.TabStop = true;
            this.headsetNahjRecordRadioButton.Text = "Headset (NAHJ)";
            this.headsetNahjRecordRadioButton.UseVisualStyleBackColor = true;
            this.headsetNahjRecordRadioButton.Click += new System.EventHandler(this.OnHeadsetNahjRecordRadioButtonClicked);
            // 
            // mic1RecordRadioButton
            // 
            this.mic1RecordRadioButton.AutoSize = true;
            this.mic1RecordRadioButton.Checked = true;
            this.mic1RecordRadioButton.Location = new System.Drawing.Point(6, 29);
            this.mic1RecordRadioButton.Name = "mic1RecordRadioButton";
            this.mic1RecordRadioButton.Size = new System.Drawing.Size(59, 17);
            this.mic1RecordRadioButton.TabIndex = 1;
            this.mic1RecordRadioButton.TabStop = true;
            this.mic1RecordRadioButton.Text = "RefMic";
            this.mic1RecordRadioButton.UseVisualStyleBackColor = true;
            this.mic1RecordRadioButton.Click += new System.EventHandler(this.OnRefMicRecordRadioButtonClicked);
            // 
            // recordButton
            // 
            this.recordButton.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.recordButton.Location = new System.Drawing.Point(6, 137);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(75, 23);
            this.recordButton.TabIndex = 0;
            this.recordButton.Text = "Rec";
            this.recordButton.UseVisualStyleBackColor = true;
            this.recordButton.Click += new System.EventHandler(this.OnRecordButtonClicked);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.headsetNahjPlaybackRadioButton);
            this.groupBox2.Controls.Add(this.headsetPlaybackRadioButton);
            this.groupBox2.Controls.Add(this.ihfPlaybackRadioButton);
            this.groupBox2.Controls.Add(this.speakerPlaybackRadioButton);
            this.groupBox2.Controls.Add(this.playButton);
            this.groupBox2.Location = new System.Drawing.Point(246, 143);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(200, 166);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Audio playback";
            // 
            // headsetNahjPlaybackRadioButton
            // 
            this.headsetNahjPlaybackRadioButton.AutoSize = true;
            this.headsetNahjPlaybackRadioButton.Location = new System.Drawing.Point(7, 97);
            this.headsetNahjPlaybackRadioButton.Name = "headsetNahjPlaybackRadioButton";
            this.headsetNahjPlaybackRadioButton.Size = new System.Drawing.Size(102, 17);
            this.headsetNahjPlaybackRadioButton.TabIndex = 4;
            this.headsetNahjPlaybackRadioButton.TabStop = true;
            this.headsetNahjPlaybackRadioButton.Text = "Headset (NAHJ)";
            this.headsetNahjPlaybackRadioButton.UseVisualStyleBackColor = true;
            this.headsetNahjPlaybackRadioButton.Click += new System.EventHandler(this.OnHeadsetNahjPlaybackRadioButtonClicked);
            // 
            // headsetPlaybackRadioButton
            // 
            this.headsetPlaybackRadioButton.AutoSize = true;
            this.headsetPlaybackRadioButton.Location = new System.Drawing.Point(7, 74);
            this.headsetPlaybackRadioButton.Name = "headsetPlaybackRadioButton";
            this.headsetPlaybackRadioButton.Size = new System.Drawing.Size(65, 17);
            this.headsetPlaybackRadioButton.TabIndex = 3;
            this.headsetPlaybackRadioButton.TabStop = true;
            this.headsetPlaybackRadioButton.Text = "Headset";
            this.headsetPlaybackRadioButton.UseVisualStyleBackColor = true;
            this.headsetPlaybackRadioButton.Click += new System.EventHandler(this.OnHeadsetPlaybackRadioButtonClicked);
            // 
            // ihfPlaybackRadioButton
            // 
            this.ihfPlaybackRadioButton.AutoSize = true;
            this.ihfPlaybackRadioButton.Location = new System.Drawing.Point(7, 51);
            this.ihfPlaybackRadioButton.Name = "ihfPlaybackRadioButton";
            this.ihfPlaybackRadioButton.Size = new System.Drawing.Size(42, 17);
            this.ihfPlaybackRadioButton.TabIndex = 2;
            this.ihfPlaybackRadioButton.TabStop = true;
            this.ihfPlaybackRadioButton.Text = "IHF";
            this.ihfPlaybackRadioButton.UseVisualStyleBackColor = true;
            this.ihfPlaybackRadioButton.Click += new System.EventHandler(this.OnIhfPlaybackRadioButtonClicked);
            // 
            // speakerPlaybackRadioButton
            // 
            this.speakerPlaybackRadioButton.AutoSize = true;
            this.speakerPlaybackRadioButton.Checked = true;
            this.speakerPlaybackRadioButton.Location = new System.Drawing.Point(6, 28);
            this.speakerPlaybackRadioButton.Name = "speakerPlaybackRadioButton";
            this.speakerPlaybackRadioButton.Size = new System.Drawing.Size(65, 17);
            this.speakerPlaybackRadioButton.TabIndex = 1;
            this.speakerPlaybackRadioButton.TabStop = true;
            this.speakerPlaybackRadioButton.Text = "Speaker";
            this.speakerPlaybackRadioButton.UseVisualStyleBackColor = true;
            this.speakerPlaybackRadioButton.Click += new System.EventHandler(this.OnSpeakerPlaybackRadioButtonClicked);
            // 
            // playButton
            // 
            this.playButton.Location = new System.Drawing.Point(7, 137);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(75, 23);
            this.playButton.TabIndex = 0;
            this.playButton.Text = "Play";
            this.playButton.UseVisualStyleBackColor = true;
            this.playButton.Click += new System.EventHandler(this.OnPlayButtonClicked);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.headsetTestLabel);
            this.groupBox3.Controls.Add(this.headsetTestButton);
            this.groupBox3.Location = new System.Drawing.Point(40, 315);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(406, 63);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Headset test";
            // 
            // headsetTestLabel
            // 
            this.headsetTestLabel.AutoSize = true;
            this.headsetTestLabel.Location = new System.Drawing.Point(87, 29);
            this.headsetTestLabel.Name = "headsetTestLabel";
            this.headsetTestLabel.Size = new System.Drawing.Size(10, 13);
            this.headsetTestLabel.TabIndex = 1;
            this.headsetTestLabel.Text = "-";
            // 
            // headsetTestButton
            // 
            this.headsetTestButton.Location = new System.Drawing.Point(6, 24);
            this.headsetTestButton.Name = "headsetTestButton";
            this.headsetTestButton.Size = new System.Drawing.Size(75, 23);
            this.headsetTestButton.TabIndex = 0;
            this.headsetTestButton.Text = "Read";
            this.headsetTestButton.UseVisualStyleBackColor = true;
            this.headsetTestButton.Click += new System.EventHandler(this.OnHeadsetTestButtonClicked);
            // 
            // ChiAudioInputTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ChiAudioInputTestView";
            this.Size = new System.Drawing.Size(513, 553);
            this.panel1.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
