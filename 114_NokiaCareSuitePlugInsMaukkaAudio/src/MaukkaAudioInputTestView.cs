/*
 * Hosts the audio loopback test as a Windows Forms plug-in page and is the concrete view that the
 * model drives. The constructor builds a MaukkaAudioInputTestModel around this control, and each
 * radio-button change is passed to the model's OnLoopbackChanged, which reads the earphone status
 * over AT and sends the loop command. The model calls back through the IMaukkaAudioInputTestView
 * setters to select a loop, toggle controls and show warnings. Each public member re-posts itself
 * to the UI thread with Invoke, so the model may call it from the Sirrah state-change thread.
 */
namespace Nokia.CareSuite.PlugIns.MaukkaAudioInputTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Forms;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// Maukka audio loopback test view.
    /// Lets the user select desired audio loop.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugInAttribute()]
    [Feature(
        "Audio Input Test",
        typeof(Properties.Resources),
        "Feature_DisplayName",
        "Feature_Icon")]
    public class MaukkaAudioInputTestView : PlugInArea, IActivatable, IMaukkaAudioInputTestView
    {
        #region Private fields

        /// <summary>
        /// Maukka audio input test model.
        /// </summary>
        private readonly MaukkaAudioInputTestModel audioInputTestModel;

        #endregion // Private fields

        /// <summary>
        /// Initializes a new instance of the <see cref="MaukkaAudioInputTestView" /> class.
        /// </summary>
        /// <param name="sirrahAt">Sirrah interface.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.",
                MessageId = "0", Justification = "False warning.")]
        [CLSCompliant(false)]
        public MaukkaAudioInputTestView(ISirrahAt sirrahAt)
            : base()
        {
            // The model constructor only stores both references, so passing this before
            // InitializeComponent has created the controls is fine.
            this.audioInputTestModel = new MaukkaAudioInputTestModel(sirrahAt, this);

            this.PlugInName = global::Nokia.CareSuite.PlugIns.MaukkaAudioInputTest.Properties.Resources.Feature_DisplayName;

            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Gets or sets the audio loop selection.
        /// </summary>
        public MaukkaAudioLoop SelectedAudioLoop
        {
            get
            {
                // Buttons are tested in a fixed order; if none is checked the getter falls through
                // to LoopbackOff, which radioButton4 also represents.
                if (this.radioButton1.Checked == true)
                {
                    return MaukkaAudioLoop.HeadsetInIhfOut;
                }
                else if (this.radioButton2.Checked == true)
                {
                    return MaukkaAudioLoop.HeadsetInEarOut;
                }
                else if (this.radioButton3.Checked == true)
                {
                    return MaukkaAudioLoop.PhoneInEarOut;
                }
                else
                {
                    return MaukkaAudioLoop.LoopbackOff;
                }
            }

            set
            {
                // Invoke blocks until the UI thread has run the assignment, so the caller sees the
                // new selection when the setter returns.
                if (this.InvokeRequired)
                {
                    this.Invoke(new MethodInvoker(() => { this.SelectedAudioLoop = value; }));
                }
                else
                {
                    switch (value)
                    {
                        // Checking one button unchecks the others in the panel and raises
                        // CheckedChanged, which reaches the model's OnLoopbackChanged and sends
                        // the new loop to the phone. If the value is already selected, Checked
                        // does not change and nothing is sent.
                        case MaukkaAudioLoop.HeadsetInIhfOut:
                            this.radioButton1.Checked = true;
                            break;
                        case MaukkaAudioLoop.HeadsetInEarOut:
                            this.radioButton2.Checked = true;
                            break;
                        case MaukkaAudioLoop.PhoneInEarOut:
                            this.radioButton3.Checked = true;
                            break;
                        // LoopbackOff and any value outside the enum both land here, matching the
                        // model's SetLoopback, which also sends 0 for its default case.
                        default:
                            this.radioButton4.Checked = true;
                            break;
                    }
                }
            }
        }

        #endregion

        #region IActivatable methods

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.Activate(); }));
            }
            else
            {
                // The overview text is set before the model activates, because the model's
                // Activate immediately applies the current Sirrah state, which can replace the
                // warning shown in the overview.
                this.plugInOverview1.OverviewText = global::Nokia.CareSuite.PlugIns.MaukkaAudioInputTest.Properties.Resources.OverviewText;
                this.audioInputTestModel.Activate();
            }
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.Deactivate(); }));
            }
            else
            {
                // The model selects LoopbackOff and sends it to the phone before unsubscribing
                // from Sirrah state changes. The explicit OnLoopbackChanged call also covers the
                // case where off was already selected and no CheckedChanged fires.
                this.audioInputTestModel.Deactivate();
            }
        }

        #endregion // IActivatable methods

        #region IMaukkaAudioInputTestView methods

        /// <summary>
        /// Sets the plug-in name.
        /// </summary>
        /// <param name="name">Plug-in name.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods.",
                MessageId = "0", Justification = "False warning.")]
        public void SetPlugInName(string name)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.SetPlugInName(name); }));
            }
            else
            {
                this.PlugInName = name;
            }
        }

        /// <summary>
        /// Sets the plug-in overview text.
        /// </summary>
        /// <param name="text">Overview text.</param>
        public void SetOverviewText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.SetOverviewText(text); }));
            }
            else
            {
                this.plugInOverview1.OverviewText = text;
            }
        }

        /// <summary>
        /// Sets the text of the header.
        /// </summary>
        /// <param name="text">New text.</param>
        public void SetHeaderText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.SetHeaderText(text); }));
            }
            else
            {
                // Header is the section header inside the overview control; its designer default
                // text is "Overview".
                this.plugInOverview1.Header.Text = text;
            }
        }

        /// <summary>
        /// Sets the warning visibility.
        /// </summary>
        /// <param name="visible">Is warning visible.</param>
        public void SetWarningVisible(bool visible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.SetWarningVisible(visible); }));
            }
            else
            {
                // The model hides the warning when the product is connected and ready, and shows
                // it for errors or a missing product.
                this.plugInOverview1.WarningVisible = visible;
            }
        }

        /// <summary>
        /// Sets the warning text.
        /// </summary>
        /// <param name="text">Warning text.</param>
        public void SetWarningText(string text)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.SetWarningText(text); }));
            }
            else
            {
                // The warning text goes straight to the overview's nested warning note rather than
                // through NoteText, which the designer sets separately.
                this.plugInOverview1.warningNote1.NoteText = text;
            }
        }

        /// <summary>
        /// Enables the controls.
        /// </summary>
        /// <param name="enabled">Is enabled.</param>
        public void EnableControls(bool enabled)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { this.EnableControls(enabled); }));
            }
            else
            {
                // All four buttons, including Loopback off, are toggled together, so the user
                // cannot change the loop while the product is disconnected or not ready.
                this.radioButton1.Enabled = enabled;
                this.radioButton2.Enabled = enabled;
                this.radioButton3.Enabled = enabled;
                this.radioButton4.Enabled = enabled;
            }
        }

        #endregion // IMaukkaAudioInputTestView methods

        #region Events

        /// <summary>
        /// Called when some radio button changed.
        /// </summary>
        /// <param name="sender">Radio button.</param>
        /// <param name="e">Event arguments.</param>
        [SuppressMessage("Gendarme.Rules.Design.Generic", "AvoidUnusedParametersRule", Justification = "Licensed from Gendarme")]
        private void RadioButtonCheckedChanged(object sender, EventArgs e)
        {
            // Gets called on all radio buttons
            if (((RadioButton)sender).Checked)
            {
                // CheckedChanged fires on both the button losing and the button gaining the check.
                // Acting only on the checked sender gives one model call per change. When the
                // model reports an error, it selects LoopbackOff, which re-enters here and sends
                // the off command if the product is still connected and ready.
                this.audioInputTestModel.OnLoopbackChanged();
            }
        }

        #endregion // Events

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit dispose, and the base class then disposes
            // the inherited panels.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion // Dispose

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designer generated code.")]
        [SuppressMessage("Microsoft.Usage", "CA2218:OverrideGetHashCodeOnOverridingEquals", Justification = "This class does not override Equals.")]
        private void InitializeComponent()
        {
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.label1 = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.radioButton4);
            this.panel1.Controls.Add(this.radioButton3);
            this.panel1.Controls.Add(this.radioButton2);
            this.panel1.Controls.Add(this.radioButton1);
            this.panel1.Controls.Add(this.labelInfo);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(555, 356);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 384);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(555, 55);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Dock = System.Windows.Forms.DockStyle.Top;
            // 
            // plugInOverview1.Header
            // 
            this.plugInOverview1.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview1.Header.Enabled = true;
            this.plugInOverview1.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview1.Header.Height = 35;
            this.plugInOverview1.Header.Image = null;
            this.plugInOverview1.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview1.Header.IsExpanded = true;
            this.plugInOverview1.Header.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.plugInOverview1.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview1.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Header.Name = "SectionHeader";
            this.plugInOverview1.Header.Size = new System.Drawing.Size(475, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Formal;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            // 
            // plugInOverview1.InternalPanel
            // 
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(475, 66);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "sffdf";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Formal;
            this.plugInOverview1.Size = new System.Drawing.Size(475, 101);
            this.plugInOverview1.TabIndex = 0;
            this.plugInOverview1.WarningVisible = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(43, 131);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(162, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please select desired audio loop:";
            // 
            // labelInfo
            // 
            this.labelInfo.AutoSize = true;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
            this.labelInfo.Location = new System.Drawing.Point(96, 265);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(280, 26);
            this.labelInfo.TabIndex = 2;
            this.labelInfo.Text = "AHJ headset is required to run this test.\r\nUsing OMTP can produce extremely loud " +
    "sound.";
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(66, 160);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(196, 17);
            this.radioButton1.TabIndex = 3;
            this.radioButton1.Text = "Headset microphone -> IHF speaker";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(66, 183);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(180, 17);
            this.radioButton2.TabIndex = 4;
            this.radioButton2.Text = "Headset microphone -> Earpiece";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(66, 206);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(213, 17);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.Text = "Phone microphone -> Headset earpiece";
            this.radioButton3.UseVisualStyleBackColor = true;
            this.radioButton3.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Checked = true;
            this.radioButton4.Location = new System.Drawing.Point(66, 229);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(88, 17);
            this.radioButton4.TabIndex = 6;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Loopback off";
            this.radioButton4.UseVisualStyleBackColor = true;
            this.radioButton4.CheckedChanged += new System.EventHandler(this.RadioButtonCheckedChanged);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Nokia.CareSuite.PlugIns.MaukkaAudioInputTest.Properties.Resources.warning24x24;
            this.pictureBox1.Location = new System.Drawing.Point(66, 265);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            // 
            // MaukkaAudioInputTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MaukkaAudioInputTestView";
            this.Size = new System.Drawing.Size(555, 439);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Private fields

        /// <summary>
        /// panel1 and careSuiteButtonPanel, used in InitializeComponent, are inherited from
        /// PlugInArea rather than declared here.
        /// </summary>
        private IContainer components;
        private PlugInOverview plugInOverview1;
        private Label labelInfo;
        private Label label1;
        /// <summary>
        /// radioButton4 is checked in the designer, so the view starts with LoopbackOff selected
        /// and the getter never needs its fall-through in normal use.
        /// </summary>
        private RadioButton radioButton4;
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private PictureBox pictureBox1;

        #endregion // Private fields
    }
}
