/*
 * Hosts the tone generator screen. It offers settings controls for output mode, volume, frequency
 * and tone length, plus a start/stop button, and exposes them to a presenter through
 * IPapiToneGeneratorView. The constructor builds the controls first, then a model over the PAPI,
 * data package and product mode manager, and gives the view and model to the presenter. Button
 * clicks and activation calls go to the presenter. The presenter drives the view back through
 * setters and dialogs, many of which re-post themselves onto the UI thread when called from
 * another thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.ProductModeManagement;
using Nokia.CareSuite.PlugIns.PapiToneGenerator.Controls;
using Nokia.CareSuite.PlugIns.PapiToneGenerator.Properties;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.CareSuite.UI.Controls.WarningDialog;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.PapiToneGenerator
{
    [Feature("Tone Generator", typeof(Resources), "Feature_DisplayName", "Feature_Icon")]
    [PlugIn]
    [FeatureImplementation("PAPI")]
    [ExcludeFromCodeCoverage]
    public sealed class PapiToneGeneratorView : PlugInArea, IPapiToneGeneratorView, IActivatable
    {
        private IContainer components;
        private PlugInOverview plugInOverview;
        private CareSuitePanel panelMain;
        private UpDownTrackBar ToneLengthTrackBar;
        private Label ToneLengthLabel;
        private UpDownTrackBar FrequencyTrackBar;
        private Label FrequencyLabel;
        private UpDownTrackBar VolumeTrackBar;
        private Label VolumeLabel;
        private Label OutputModeLabel;
        private ComboBox OutputModeComboBox;
        private CareSuiteButton StartStopButton;
        /// <summary>
        /// Assigned once in the constructor, after InitializeComponent, so every control field
        /// already exists when the presenter receives this view.
        /// </summary>
        private readonly PapiToneGeneratorPresenter presenter;

        [CLSCompliant(false)]
        public PapiToneGeneratorView(IPapi papi, IDataPackage dataPackage, IPapiProductModeManager productModeManager)
        {
            // Must run before the presenter is built, because the presenter gets this view and the
            // control fields are set only by this call.
            InitializeComponent();
            PlugInName = Resources.Feature_DisplayName;
            var model = new PapiToneGeneratorModel(papi, dataPackage, productModeManager);
            presenter = new PapiToneGeneratorPresenter(this, model);
        }

        /// <summary>
        /// Disposes the designer container only when disposing and only if one was assigned, then
        /// defers to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls. panel1 and careSuiteButtonPanel are inherited, and
        /// receive the main panel, the overview and the start/stop button.
        /// </summary>
        private void InitializeComponent()
        {
            plugInOverview = new PlugInOverview();
            panelMain = new CareSuitePanel();
            ToneLengthTrackBar = new UpDownTrackBar();
            ToneLengthLabel = new Label();
            FrequencyTrackBar = new UpDownTrackBar();
            FrequencyLabel = new Label();
            VolumeTrackBar = new UpDownTrackBar();
            VolumeLabel = new Label();
            OutputModeLabel = new Label();
            OutputModeComboBox = new ComboBox();
            StartStopButton = new CareSuiteButton();
            panel1.SuspendLayout();
            careSuiteButtonPanel.SuspendLayout();
            plugInOverview.SuspendLayout();
            panelMain.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(panelMain);
            panel1.Controls.Add(plugInOverview);
            panel1.Size = new Size(618, 325);
            // 
            // careSuiteButtonPanel
            // 
            careSuiteButtonPanel.Controls.Add(StartStopButton);
            careSuiteButtonPanel.Location = new Point(0, 353);
            careSuiteButtonPanel.Size = new Size(618, 65);
            // 
            // plugInOverview
            // 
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
            plugInOverview.IsBusy = false;
            plugInOverview.IsExpanded = true;
            plugInOverview.Location = new Point(40, 30);
            plugInOverview.Margin = new Padding(0);
            plugInOverview.Name = "plugInOverview";
            plugInOverview.NoteText = "";
            plugInOverview.OverviewText = "The audio test allows to test product audio functionality.";
            plugInOverview.SectionStyle = default(HeaderSectionStyle);
            plugInOverview.Size = new Size(538, 91);
            plugInOverview.TabIndex = 2;
            plugInOverview.WarningVisible = true;
            // 
            // panelMain
            // 
            panelMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            panelMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            panelMain.Controls.Add(ToneLengthTrackBar);
            panelMain.Controls.Add(ToneLengthLabel);
            panelMain.Controls.Add(FrequencyTrackBar);
            panelMain.Controls.Add(FrequencyLabel);
            panelMain.Controls.Add(VolumeTrackBar);
            panelMain.Controls.Add(VolumeLabel);
            panelMain.Controls.Add(OutputModeLabel);
            panelMain.Controls.Add(OutputModeComboBox);
            panelMain.Location = new Point(40, 124);
            panelMain.Name = "panelMain";
            panelMain.Size = new Size(538, 185);
            panelMain.TabIndex = 4;
            // 
            // ToneLengthTrackBar
            // 
            ToneLengthTrackBar.Increment = 1;
            ToneLengthTrackBar.Location = new Point(142, 143);
            ToneLengthTrackBar.Maximum = 60;
            ToneLengthTrackBar.Minimum = 1;
            ToneLengthTrackBar.Name = "ToneLengthTrackBar";
            ToneLengthTrackBar.Size = new Size(259, 40);
            ToneLengthTrackBar.TabIndex = 89;
            ToneLengthTrackBar.Value = 5;
            // 
            // ToneLengthLabel
            // 
            ToneLengthLabel.AutoSize = true;
            ToneLengthLabel.Location = new Point(65, 146);
            ToneLengthLabel.Name = "ToneLengthLabel";
            ToneLengthLabel.Size = new Size(67, 13);
            ToneLengthLabel.TabIndex = 88;
            ToneLengthLabel.Text = "Tone length:";
            // 
            // FrequencyTrackBar
            // 
            FrequencyTrackBar.Increment = 100;
            FrequencyTrackBar.Location = new Point(142, 105);
            FrequencyTrackBar.Maximum = 16000;
            FrequencyTrackBar.Minimum = 100;
            FrequencyTrackBar.Name = "FrequencyTrackBar";
            FrequencyTrackBar.Size = new Size(259, 40);
            FrequencyTrackBar.TabIndex = 87;
            FrequencyTrackBar.Value = 1000;
            // 
            // FrequencyLabel
            // 
            FrequencyLabel.AutoSize = true;
            FrequencyLabel.Location = new Point(65, 108);
            FrequencyLabel.Name = "FrequencyLabel";
            FrequencyLabel.Size = new Size(60, 13);
            FrequencyLabel.TabIndex = 86;
            FrequencyLabel.Text = "Frequency:";
            // 
            // VolumeTrackBar
            // 
            VolumeTrackBar.Increment = 1;
            VolumeTrackBar.Location = new Point(141, 67);
            VolumeTrackBar.Maximum = 9;
            VolumeTrackBar.Minimum = 0;
            VolumeTrackBar.Name = "VolumeTrackBar";
            VolumeTrackBar.Size = new Size(259, 40);
            VolumeTrackBar.TabIndex = 85;
            VolumeTrackBar.Value = 9;
            // 
            // VolumeLabel
            // 
            VolumeLabel.AutoSize = true;
            VolumeLabel.Location = new Point(64, 70);
            VolumeLabel.Name = "VolumeLabel";
            VolumeLabel.Size = new Size(45, 13);
            VolumeLabel.TabIndex = 84;
            VolumeLabel.Text = "Volume:";
            // 
            // OutputModeLabel
            // 
            OutputModeLabel.AutoSize = true;
            OutputModeLabel.Location = new Point(64, 34);
            OutputModeLabel.Name = "OutputModeLabel";
            OutputModeLabel.Size = new Size(71, 13);
            OutputModeLabel.TabIndex = 83;
            OutputModeLabel.Text = "Output mode:";
            // 
            // OutputModeComboBox
            // 
            OutputModeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            OutputModeComboBox.FormattingEnabled = true;
            OutputModeComboBox.Items.AddRange(new object[] { "Speaker", "IHF" });
            OutputModeComboBox.Location = new Point(149, 31);
            OutputModeComboBox.Name = "OutputModeComboBox";
            OutputModeComboBox.Size = new Size(248, 21);
            OutputModeComboBox.TabIndex = 82;
            // 
            // StartStopButton
            // 
            StartStopButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            StartStopButton.BackColor = Color.Transparent;
            StartStopButton.ImageDocked = true;
            StartStopButton.Location = new Point(484, 17);
            StartStopButton.Name = "StartStopButton";
            StartStopButton.Size = new Size(94, 35);
            StartStopButton.TabIndex = 29;
            StartStopButton.Text = "Start";
            StartStopButton.UseVisualStyleBackColor = true;
            StartStopButton.Click += new EventHandler(HandleStartStopButtonClick);
            // 
            // PapiToneGeneratorView
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Name = "PapiToneGeneratorView";
            Size = new Size(618, 418);
            Load += new EventHandler(HandleViewLoad);
            panel1.ResumeLayout(false);
            careSuiteButtonPanel.ResumeLayout(false);
            plugInOverview.ResumeLayout(false);
            panelMain.ResumeLayout(false);
            panelMain.PerformLayout();
            ResumeLayout(false);
        }

        #region Implementation of IPapiToneGeneratorView

        /// <summary>
        /// Null when nothing is selected. The list holds only "Speaker" and "IHF", and
        /// HandleViewLoad selects the first entry when the view loads.
        /// </summary>
        public string OutputModeSelectedItem
        {
            get { return (string) OutputModeComboBox.SelectedItem; }
        }

        /// <summary>
        /// Read straight from the control without thread marshalling, like the other three getters.
        /// The range is 0 to 9, starting at 9.
        /// </summary>
        public int VolumeValue
        {
            get { return VolumeTrackBar.Value; }
        }

        /// <summary>
        /// Range 100 to 16000 in steps of 100, starting at 1000.
        /// </summary>
        public int FrequencyValue
        {
            get { return FrequencyTrackBar.Value; }
        }

        /// <summary>
        /// Range 1 to 60 in steps of 1, starting at 5.
        /// </summary>
        public int ToneLength
        {
            get { return ToneLengthTrackBar.Value; }
        }

        /// <summary>
        /// Invoke blocks the calling thread until the presenter's Activate has run on the UI
        /// thread. Being an explicit implementation, it re-enters itself through the interface
        /// cast.
        /// </summary>
        void IActivatable.Activate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable) this).Activate));
                return;
            }

            presenter.Activate();
        }

        void IActivatable.Deactivate()
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(((IActivatable) this).Deactivate));
                return;
            }

            presenter.Deactivate();
        }

        /// <summary>
        /// Uses Invoke, so a background caller waits until the user closes the dialog. The dialog
        /// is shown without an owner window.
        /// </summary>
        public void ShowErrorDialog(string message)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => ShowErrorDialog(message)));
                return;
            }

            using (var errorDialog = new WarningDialog(message,
                                        MessageBoxButtons.OK))
            {
                errorDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Unlike ShowErrorDialog, this uses BeginInvoke, so a background caller returns at once
        /// without waiting. The dialog is owned by this view.
        /// </summary>
        public void ShowWarningDialog(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => ShowWarningDialog(message)));
                return;
            }

            using (var warningDialog = new WarningDialog(message, "Warning",
                                                              MessageBoxButtons.OK))
            {
                warningDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// Passes an empty warning text, which the Inactivated and Normal states clear anyway.
        /// </summary>
        public void SetViewState(ViewState viewState)
        {
            SetViewState(viewState, string.Empty);
        }

        public void SetViewState(ViewState viewState, string warningMessage)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetViewState(viewState, warningMessage)));
                return;
            }

            // Each state sets all four pieces. Only Warning and WarningWithoutProperties show the
            // note with warningMessage. The settings panel and button panel are visible only in
            // Normal and Warning. Any other value leaves the view unchanged.
            switch (viewState)
            {
                case ViewState.Inactivated:
                    plugInOverview.WarningVisible = false;
                    plugInOverview.NoteText = string.Empty;
                    panelMain.Visible = false;
                    careSuiteButtonPanel.Visible = false;
                    break;
                case ViewState.Normal:
                    plugInOverview.WarningVisible = false;
                    plugInOverview.NoteText = string.Empty;
                    panelMain.Visible = true;
                    careSuiteButtonPanel.Visible = true;
                    break;
                case ViewState.Warning:
                    plugInOverview.WarningVisible = true;
                    plugInOverview.NoteText = warningMessage;
                    panelMain.Visible = true;
                    careSuiteButtonPanel.Visible = true;
                    break;
                case ViewState.WarningWithoutProperties:
                    plugInOverview.WarningVisible = true;
                    plugInOverview.NoteText = warningMessage;
                    panelMain.Visible = false;
                    careSuiteButtonPanel.Visible = false;
                    break;
            }
        }

        public void SetOutputModeComboBoxEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetOutputModeComboBoxEnabled(enabled)));
                return;
            }

            OutputModeComboBox.Enabled = enabled;
        }

        public void SetVolumeTrackBarEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetVolumeTrackBarEnabled(enabled)));
                return;
            }

            VolumeTrackBar.Enabled = enabled;
        }

        public void SetFrequencyTrackBarEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetFrequencyTrackBarEnabled(enabled)));
                return;
            }

            FrequencyTrackBar.Enabled = enabled;
        }

        public void SetToneLengthTrackBarEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetToneLengthTrackBarEnabled(enabled)));
                return;
            }

            ToneLengthTrackBar.Enabled = enabled;
        }

        public void SetStartStopButtonText(string labelText)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetStartStopButtonText(labelText)));
                return;
            }

            StartStopButton.Text = labelText;
        }

        public void SetStartStopButtonEnabled(bool enabled)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() => SetStartStopButtonEnabled(enabled)));
                return;
            }

            StartStopButton.Enabled = enabled;
        }

        /// <summary>
        /// These four value setters don't check InvokeRequired, so they must be called on the UI
        /// thread.
        /// </summary>
        public void SetOutputModeSelectedItem(string selectedItem)
        {
            OutputModeComboBox.SelectedItem = selectedItem;
        }

        public void SetVolumeValue(int value)
        {
            VolumeTrackBar.Value = value;
        }

        public void SetFrequencyValue(int value)
        {
            FrequencyTrackBar.Value = value;
        }

        public void SetToneLength(int value)
        {
            ToneLengthTrackBar.Value = value;
        }

        #endregion

        /// <summary>
        /// One handler serves both Start and Stop. The button label, changed through
        /// SetStartStopButtonText, is what tells the user which action a click means.
        /// </summary>
        private void HandleStartStopButtonClick(object sender, EventArgs e)
        {
            presenter.OnStartStopTest();
        }

        private void HandleViewLoad(object sender, EventArgs e)
        {
            // Index 0 is "Speaker", so OutputModeSelectedItem is not null once the view has
            // loaded.
            OutputModeComboBox.SelectedIndex = 0;
        }
    }
}
