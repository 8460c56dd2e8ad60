/*
 * Shows the microphone test as a Windows Forms control and hands user actions to a presenter,
 * which owns a model built from the phone interface, data package source, report sender and mode
 * manager. After construction the view only reacts: activation and button clicks go to the
 * presenter, and the presenter drives the view back through SetViewState, the Enable methods and
 * ShowErrorDialog. Each of these checks InvokeRequired and re-enters itself on the UI thread,
 * blocking the caller until the controls are updated.
 */
namespace Nokia.CareSuite.PlugIns.PapiAudioInputTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using Nokia.CareSuite.DataPackages;
    using Nokia.CareSuite.PlugIns.PapiAudioInputTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.ProductModeManagement;
    using Nokia.CareSuite.Reporting.ActionReporting;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Buttons;
    using Nokia.RD.PlugIn.Attributes;

    /// <summary>
    /// A user control implementation for the <see cref="IPapiAudioInputTestView"/> interface.
    /// Collaborates with the <see cref="PapiAudioInputTestPresenter"/> class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    [PlugIn,
    FeatureImplementation("PAPI"),
    Feature(
        "Audio Input Test",
        typeof(Resources),
        "Feature_DisplayName",
        "Feature_Icon")]
    public sealed class PapiAudioInputTestView : PlugInArea, IPapiAudioInputTestView,
        IActivatable
    {
        private IContainer components;
        private Panel panelMicrophoneTest;
        private RadioButton radioButtonExternalInput;
        private RadioButton radioButtonInternalInput;
        private Label label1;
        private CareSuiteButton StartButton;
        private PlugInOverview plugInOverview;
        private CareSuiteButton StopButton;

        /// <summary>
        /// Created once in the constructor and used for every activation and click for the lifetime
        /// of the control.
        /// </summary>
        private readonly PapiAudioInputTestPresenter presenter;

        /// <summary>
        /// Creates a new instance of <see cref="PapiAudioInputTestView"/>.
        /// </summary>
        [CLSCompliant(false)]
        public PapiAudioInputTestView(
            IPapi papi,
            IDataPackage dataPackage,
            IActionReporting reportSender,
            IPapiProductModeManager productModeManager)
        {
            // The controls must exist before the presenter is given this view, because the view's
            // methods act directly on them.
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;

            IPapiAudioInputTestModel papiAudioEarAmplifierModel =
                new PapiAudioInputTestModel(papi, dataPackage, reportSender, productModeManager);
            presenter =
                new PapiAudioInputTestPresenter(this, papiAudioEarAmplifierModel);
        }

        /// <summary>
        /// Returns the type of selected input.
        /// </summary>
        public PhoneAudioIOType SelectedInput
        {
            // Reads the radio buttons each time: Internal when the internal button is checked,
            // otherwise External. The designer checks the internal button, so a fresh view reports
            // Internal.
            get { return radioButtonInternalInput.Checked ? PhoneAudioIOType.Internal : PhoneAudioIOType.External; }
        }

        #region IActivatable Members

        void IActivatable.Activate()
        {
            // Activation may arrive off the UI thread. Invoke reruns this method on the UI thread
            // and waits, and the return keeps the presenter from being activated a second time.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Activate));
                return;
            }

            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable)this).Deactivate));
                return;
            }

            presenter.Deactivate();
        }

        #endregion

        /// <summary>
        /// Shows an error dialog with the given message.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public void ShowErrorDialog(string message)
        {
            if (InvokeRequired)
            {
                // The delegate captures the message, so the same text is shown once the call
                // reaches the UI thread.
                Invoke(new MethodInvoker(delegate { ShowErrorDialog(message); }));
                return;
            }

            // The dialog is modal and is disposed as soon as the user closes it; a caller on
            // another thread waits inside Invoke until then.
            using (UI.Controls.WarningDialog.WarningDialog errorDialog = new UI.Controls.WarningDialog.WarningDialog(
                message,
                MessageBoxButtons.OK))
            {
                errorDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Sets the view state of this plug-in.
        /// </summary>
        /// <param name="viewState">Defines the view state. <see cref="ViewState"></see></param>
        /// <remarks>The default warning message is used.</remarks>
        public void SetViewState(ViewState viewState)
        {
            // Passes an empty note, so the two warning states show the warning marker with no
            // text.
            SetViewState(viewState, string.Empty);
        }

        /// <summary>
        /// Sets the view state of this plug-in.
        /// </summary>
        /// <param name="viewState">Defines the view state. <see cref="ViewState"></see></param>
        /// <param name="warningMessage">Warning message to be shown in warning
        /// state.</param>
        public void SetViewState(ViewState viewState, string warningMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(
                    delegate { SetViewState(viewState, warningMessage); }));
                return;
            }

            // Each state sets the same four properties. Inactivated hides everything, and Normal
            // shows the test panel and buttons with no warning. Warning shows them together with
            // the note, and WarningWithoutProperties shows only the note and hides the test
            // controls. Any other value leaves the controls as they were.
            switch (viewState)
            {
                case ViewState.Inactivated:
                    plugInOverview.WarningVisible = false;
                    plugInOverview.NoteText = string.Empty;
                    panelMicrophoneTest.Visible = false;
                    careSuiteButtonPanel.Visible = false;
                    break;

                case ViewState.Normal:
                    plugInOverview.WarningVisible = false;
                    plugInOverview.NoteText = string.Empty;
                    panelMicrophoneTest.Visible = true;
                    careSuiteButtonPanel.Visible = true;
                    break;

                case ViewState.Warning:
                    plugInOverview.WarningVisible = true;
                    plugInOverview.NoteText = warningMessage;
                    panelMicrophoneTest.Visible = true;
                    careSuiteButtonPanel.Visible = true;
                    break;

                case ViewState.WarningWithoutProperties:
                    plugInOverview.WarningVisible = true;
                    plugInOverview.NoteText = warningMessage;
                    panelMicrophoneTest.Visible = false;
                    careSuiteButtonPanel.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Enables/disables all controls.
        /// </summary>
        /// <param name="enabled">Enable or disable controls.</param>
        public void EnableControls(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { EnableControls(enabled); }));
                return;
            }

            // Only the two input radio buttons are toggled here; Start and Stop are set through
            // their own methods.
            radioButtonExternalInput.Enabled = enabled;
            radioButtonInternalInput.Enabled = enabled;
        }

        /// <summary>
        /// Enables/disables StartButton.
        /// </summary>
        /// <param name="enabled">Enable or disable button.</param>
        public void EnableStartButton(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { EnableStartButton(enabled); }));
                return;
            }

            StartButton.Enabled = enabled;
        }

        /// <summary>
        /// Enables/disables StopButton.
        /// </summary>
        /// <param name="enabled">Enable or disable button.</param>
        public void EnableStopButton(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { EnableStopButton(enabled); }));
                return;
            }

            StopButton.Enabled = enabled;
        }

        /// <summary>
        /// Wired to Start's Click in InitializeComponent. It runs on the UI thread and hands the
        /// action straight to the presenter.
        /// </summary>
        private void HandleStartButtonClick(object sender, EventArgs e)
        {
            presenter.StartAudioInputTest();
        }

        private void HandleStopButtonClick(object sender, EventArgs e)
        {
            presenter.StopAudioInputTest();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be
        /// disposed</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes components only when disposing is true, since other managed objects must
            // not be touched from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer-built layout: each container's layout is suspended while its children are added
        /// and resumed once at the end. Start and Stop sit right-anchored at x 409 and 509 in the
        /// button panel. The overview begins with its warning shown and a preset note, which
        /// SetViewState later overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            panelMicrophoneTest = new Panel();
            radioButtonExternalInput = new RadioButton();
            radioButtonInternalInput = new RadioButton();
            label1 = new Label();
            StartButton = new CareSuiteButton();
            plugInOverview = new PlugInOverview();
            StopButton = new CareSuiteButton();
            panel1.SuspendLayout();
            careSuiteButtonPanel.SuspendLayout();
            panelMicrophoneTest.SuspendLayout();
            plugInOverview.SuspendLayout();
            SuspendLayout();
            //
            // panel1
            //
            panel1.Controls.Add(panelMicrophoneTest);
            panel1.Controls.Add(plugInOverview);
            panel1.Size = new Size(618, 334);
            //
            // careSuiteButtonPanel
            //
            careSuiteButtonPanel.Controls.Add(StopButton);
            careSuiteButtonPanel.Controls.Add(StartButton);
            careSuiteButtonPanel.Location = new Point(0, 362);
            careSuiteButtonPanel.Size = new Size(618, 56);
            //
            // panelMicrophoneTest
            //
            panelMicrophoneTest.Controls.Add(radioButtonExternalInput);
            panelMicrophoneTest.Controls.Add(radioButtonInternalInput);
            panelMicrophoneTest.Controls.Add(label1);
            panelMicrophoneTest.Dock = DockStyle.Top;
            panelMicrophoneTest.Location = new Point(40, 152);
            panelMicrophoneTest.Name = "panelMicrophoneTest";
            panelMicrophoneTest.Size = new Size(538, 162);
            panelMicrophoneTest.TabIndex = 86;
            //
            // radioButtonExternalInput
            //
            radioButtonExternalInput.AutoSize = true;
            radioButtonExternalInput.Location = new Point(5, 62);
            radioButtonExternalInput.Margin = new Padding(3, 10, 3, 30);
            radioButtonExternalInput.Name = "radioButtonExternalInput";
            radioButtonExternalInput.Size = new Size(63, 17);
            radioButtonExternalInput.TabIndex = 95;
            radioButtonExternalInput.Text = "External";
            radioButtonExternalInput.UseVisualStyleBackColor = true;
            //
            // radioButtonInternalInput
            //
            radioButtonInternalInput.AutoSize = true;
            radioButtonInternalInput.Checked = true;
            radioButtonInternalInput.Location = new Point(5, 36);
            radioButtonInternalInput.Margin = new Padding(3, 10, 3, 30);
            radioButtonInternalInput.Name = "radioButtonInternalInput";
            radioButtonInternalInput.Size = new Size(60, 17);
            radioButtonInternalInput.TabIndex = 94;
            radioButtonInternalInput.TabStop = true;
            radioButtonInternalInput.Text = "Internal";
            radioButtonInternalInput.UseVisualStyleBackColor = true;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(238)));
            label1.Location = new Point(0, 10);
            label1.Name = "label1";
            label1.Size = new Size(125, 16);
            label1.TabIndex = 93;
            label1.Text = "Microphone to test";
            //
            // StartButton
            //
            StartButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            StartButton.BackColor = Color.Transparent;
            StartButton.ImageDocked = true;
            StartButton.Location = new Point(409, 6);
            StartButton.Margin = new Padding(3, 3, 15, 3);
            StartButton.Name = "StartButton";
            StartButton.Size = new Size(94, 35);
            StartButton.TabIndex = 30;
            StartButton.Text = "&Start";
            StartButton.UseVisualStyleBackColor = true;
            StartButton.Click += new EventHandler(HandleStartButtonClick);
            //
            // plugInOverview
            //
            plugInOverview.AutoScaleMode = AutoScaleMode.Font;
            plugInOverview.AutoScroll = true;
            plugInOverview.AutoSize = true;
            plugInOverview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            plugInOverview.BackColor = Color.Transparent;
            plugInOverview.Dock = DockStyle.Top;
            plugInOverview.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            plugInOverview.Header.BackColor = Color.Transparent;
            plugInOverview.Header.Dock = DockStyle.Top;
            plugInOverview.Header.Enabled = true;
            plugInOverview.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            plugInOverview.Header.Height = 35;
            plugInOverview.Header.Image = null;
            plugInOverview.Header.ImageAlign = ContentAlignment.MiddleRight;
            plugInOverview.Header.IsExpanded = true;
            plugInOverview.Header.LineColor = Color.Black;
            plugInOverview.Header.Location = new Point(0, 0);
            plugInOverview.Header.Margin = new Padding(0);
            plugInOverview.Header.Name = "SectionHeader";
            plugInOverview.Header.Size = new Size(538, 35);
            plugInOverview.Header.Style = default(HeaderSectionStyle);
            plugInOverview.Header.TabIndex = 0;
            plugInOverview.Header.Text = "Overview";
            plugInOverview.Header.TextAlign = ContentAlignment.TopLeft;
            plugInOverview.Header.UseVisualStyleBackColor = true;
            plugInOverview.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            plugInOverview.InternalPanel.BackColor = Color.Transparent;
            plugInOverview.InternalPanel.Margin = new Padding(0);
            plugInOverview.InternalPanel.Name = "InternalPanel";
            plugInOverview.InternalPanel.Size = new Size(538, 87);
            plugInOverview.IsBusy = false;
            plugInOverview.IsExpanded = true;
            plugInOverview.Location = new Point(40, 30);
            plugInOverview.Margin = new Padding(0);
            plugInOverview.Name = "plugInOverview";
            plugInOverview.NoteText = "Wrong settings value can make the device unusable. ";
            plugInOverview.OverviewText = "The microphone test allows to test phone's microphone and headset's microphone.";
            plugInOverview.SectionStyle = default(HeaderSectionStyle);
            plugInOverview.Size = new Size(538, 122);
            plugInOverview.TabIndex = 87;
            plugInOverview.WarningVisible = true;
            //
            // StopButton
            //
            StopButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            StopButton.BackColor = Color.Transparent;
            StopButton.ImageDocked = true;
            StopButton.Location = new Point(509, 6);
            StopButton.Margin = new Padding(3, 3, 15, 3);
            StopButton.Name = "StopButton";
            StopButton.Size = new Size(94, 35);
            StopButton.TabIndex = 31;
            StopButton.Text = "S&top";
            StopButton.UseVisualStyleBackColor = true;
            StopButton.Click += new EventHandler(HandleStopButtonClick);
            //
            // PapiAudioInputTestView
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "PapiAudioInputTestView";
            Size = new Size(618, 418);
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            careSuiteButtonPanel.ResumeLayout(false);
            panelMicrophoneTest.ResumeLayout(false);
            panelMicrophoneTest.PerformLayout();
            plugInOverview.ResumeLayout(false);
            plugInOverview.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
