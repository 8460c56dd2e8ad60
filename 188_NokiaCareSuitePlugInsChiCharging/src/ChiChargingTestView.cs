/*
 * Windows Forms view of the charging-test plug-in that turns button clicks into calls on a
 * presenter and shows whatever the presenter pushes back. The constructor builds the model from
 * the injected device services and hands both view and model to the presenter, so the presenter
 * exists only after the controls are created. Every public setter first checks InvokeRequired and
 * re-posts itself onto the UI thread, so the presenter may call them from worker threads. Controls
 * move between three states: stopped (Start, Read and the USB/Wireless choice enabled, Stop
 * disabled), started (only Stop enabled) and fully disabled. Results, progress dots and battery
 * values go into a read-only text box and two labels.
 */
namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    using System;
    using System.CodeDom.Compiler;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using Nokia.CareSuite.PlugIns.ChiChargingTest.Properties;
    using Nokia.CareSuite.ProductAdaptation;
    using Nokia.CareSuite.UI.Controls;
    using Nokia.CareSuite.UI.Controls.Buttons;
    using Nokia.RD.PlugIn.Attributes;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// View of the plug-in
    /// </summary>
    [FeatureImplementation("CHI")]
    [Feature("Charging Test", typeof(Resources), "Feature_DisplayName", "ChiChargingTestIcon")]
    [PlugIn]
    [ExcludeFromCodeCoverage]
    public class ChiChargingTestView : PlugInArea, IActivatable, IChiChargingTestView
    {
        /// <summary>
        /// Plug-in presenter
        /// </summary>
        private readonly ChiChargingTestPresenter presenter;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Plug-in overview section
        /// </summary>
        private PlugInOverview plugInOverview;

        /// <summary>
        /// Start button
        /// </summary>
        private Button startButton;

        /// <summary>
        /// Battery level header
        /// </summary>
        private Label batteryLevelHeader;

        /// <summary>
        /// Battery voltage label
        /// </summary>
        private Label voltageLevelLabel;

        /// <summary>
        /// Stop button
        /// </summary>
        private Button stopButton;

        /// <summary>
        /// Battery level read button
        /// </summary>
        private Button batteryLevelButton;

        /// <summary>
        /// Result text box
        /// </summary>
        private TextBox resultTextBox;

        /// <summary>
        /// Battery capacity label
        /// </summary>
        private Label batteryCapacityLabel;

        /// <summary>
        /// Battery capacity header
        /// </summary>
        private Label batteryCapacityHeader;

        /// <summary>
        /// Wireless charging selection
        /// </summary>
        private RadioButton radioButtonWireless;

        /// <summary>
        /// USB charging selection
        /// </summary>
        private RadioButton radioButtonUsb;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChiChargingTestView"/> class.
        /// </summary>
        /// <param name="chiTest">ChiTest instance.</param>
        /// <param name="papi">Papi instance.</param>
        /// <param name="pelravikLabel">Pelravik label.</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "")]
        [CLSCompliant(false)]
        public ChiChargingTestView(IChiTest chiTest, IPapi papi,  IPelravikLabel pelravikLabel)
        {
            // InitializeComponent must run first because it creates plugInOverview and the other
            // controls that the next lines and the presenter use; calling it later would
            // dereference null fields.
            this.InitializeComponent();
            // Text from Resources replaces the "careSuiteLabel1" placeholder that
            // InitializeComponent sets.
            this.plugInOverview.OverviewText = Resources.OverviewText;
            this.PlugInName = Resources.Feature_DisplayName;
            // The model wraps the three injected device services; the view never uses them
            // directly and keeps a reference only to the presenter, not to the model.
            IChiChargingTestModel model = new ChiChargingTestModel(chiTest, papi, pelravikLabel);
            // The presenter receives this view as IChiChargingTestView so it can call the setters
            // below; the field is readonly, so one presenter serves the view for its whole
            // lifetime.
            this.presenter = new ChiChargingTestPresenter(this, model);
        }

         /// <summary>
        /// IActivatable implementation used in C# PlugIn view.
        /// </summary>
        public void Activate()
        {
            // Invoke is synchronous, so the calling thread waits until Activate has run on the UI
            // thread; the return then stops a second call from the original thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.Activate));
                return;
            }

            // The activation logic lives in the presenter; the view only makes sure it runs on the
            // UI thread.
            this.presenter.Activate();
        }

        /// <summary>
        /// IActivatable implementation used in C# PlugIn view.
        /// </summary>
        public void Deactivate()
        {
            // Same marshalling as Activate, so presenter.Deactivate always runs on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.Deactivate));
                return;
            }

            this.presenter.Deactivate();
        }

        /// <summary>
        /// Sets Plug-in overview warning visibility
        /// </summary>
        /// <param name="visible">Visible or not visible</param>
        public void SetWarningVisible(bool visible)
        {
            // Checks and invokes on plugInOverview rather than on the view; a child control routes
            // the call to the same UI thread as its parent.
            if (this.plugInOverview.InvokeRequired)
            {
                this.plugInOverview.Invoke(new MethodInvoker(() => this.SetWarningVisible(visible)));
                return;
            }

            // The designer default is true, so the warning shows until the presenter hides it.
            this.plugInOverview.WarningVisible = visible;
        }

        /// <summary>
        /// Sets error message on Plug-in overview.
        /// </summary>
        /// <param name="errorMessage">An error message</param>
        public void SetErrorMessage(string errorMessage)
        {
            if (this.plugInOverview.InvokeRequired)
            {
                this.plugInOverview.Invoke(new MethodInvoker(() => this.SetErrorMessage(errorMessage)));
                return;
            }

            // The error text replaces the overview's current note and is not appended to the
            // results box.
            this.plugInOverview.NoteText = errorMessage;
        }

        /// <summary>
        /// Set GUI to started state
        /// </summary>
        public void SetStartedStates()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.SetStartedStates));
                return;
            }

            // While a test runs only Stop stays enabled, so the user cannot read the battery,
            // change the charging mode or start a second test.
            this.startButton.Enabled = false;
            this.stopButton.Enabled = true;
            this.batteryLevelButton.Enabled = false;
            this.radioButtonUsb.Enabled = false;
            this.radioButtonWireless.Enabled = false;
        }

        /// <summary>
        /// Set GUI to stopped state
        /// </summary>
        public void SetStoppedStates()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.SetStoppedStates));
                return;
            }

            // Inverse of SetStartedStates: everything except Stop is enabled again, so a new test
            // can be set up.
            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
            this.batteryLevelButton.Enabled = true;
            this.radioButtonUsb.Enabled = true;
            this.radioButtonWireless.Enabled = true;
        }

        /// <summary>
        /// Sets the results to text box.
        /// </summary>
        /// <param name="resultText">The result text.</param>
        public void SetResults(string resultText)
        {
            // The lambda captures resultText, so the same string is appended once the call reaches
            // the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new MethodInvoker(() => this.SetResults(resultText)));
                return;
            }

            // Appends rather than replaces, so callers supply their own line breaks and
            // ClearStatuses is the only reset. Example: "A" then "B" shows "AB".
            this.resultTextBox.Text += resultText;
        }

        /// <summary>
        /// Clear the battery information field.
        /// </summary>
        public void ClearBatteryInformation()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ClearBatteryInformation));
                return;
            }
            
            // Empty strings replace the designer's initial "0", so old values disappear until the
            // next read.
            this.voltageLevelLabel.Text = string.Empty;
            this.batteryCapacityLabel.Text = string.Empty;
        }

        /// <summary>
        /// Set the battery capacity.
        /// </summary>
        /// <param name="capacity">Capacity value.</param>
        public void SetBatteryCapacity(string capacity)
        {
             // The lambda captures the value, and the recursive call applies it once it runs on
             // the UI thread.
             if (this.batteryCapacityLabel.InvokeRequired)
            {
                this.voltageLevelLabel.Invoke(new MethodInvoker(() => this.SetBatteryCapacity(capacity)));
                return;
            }

            // The string is shown exactly as given; any formatting, such as units, comes from the
            // caller.
            this.batteryCapacityLabel.Text = capacity;           
        }

        /// <summary>
        /// Enables controls.
        /// </summary>
        public void EnableControls()
        {
            // Ends in the same control state as SetStoppedStates.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.EnableControls));
                return;
            }

            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
            this.batteryLevelButton.Enabled = true;
            this.radioButtonUsb.Enabled = true;
            this.radioButtonWireless.Enabled = true;
        }

        /// <summary>
        /// Disables controls.
        /// </summary>
        public void DisableControls()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.DisableControls));
                return;
            }

            // Unlike SetStartedStates, Stop is disabled too, so no control works until
            // EnableControls or SetStoppedStates runs.
            this.startButton.Enabled = false;
            this.stopButton.Enabled = false;
            this.batteryLevelButton.Enabled = false;
            this.radioButtonUsb.Enabled = false;
            this.radioButtonWireless.Enabled = false;
        }

        /// <summary>
        /// Set the battery voltage.
        /// </summary>
        /// <param name="voltage">Voltage value.</param>
        public void SetBatteryVoltage(string voltage)
        {
            if (this.voltageLevelLabel.InvokeRequired)
            {
                this.voltageLevelLabel.Invoke(new MethodInvoker(() => this.SetBatteryVoltage(voltage)));
                return;
            }

            // This label sits beside the "Battery level:" header, so the value passed here is what
            // the user sees as the battery level.
            this.voltageLevelLabel.Text = voltage;
        }

        /// <summary>
        /// Increase charging process.
        /// </summary>
        public void IncreaseChargingProgress()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.IncreaseChargingProgress));
                return;
            }

            // Each call adds one dot to the end of the results text. Example: three calls after
            // "Charging" give "Charging...".
            this.resultTextBox.Text += ".";
        }

        /// <summary>
        /// Increase non-charging progess
        /// </summary>
        public void IncreaseNonChargingProgress()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.IncreaseNonChargingProgress));
                return;
            }

            // Adds the same single dot as IncreaseChargingProgress, so charging and non-charging
            // ticks look the same in the results box.
            this.resultTextBox.Text += ".";
        }

         /// <summary>
        /// Clear test result
        /// </summary>
        public void ClearStatuses()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ClearStatuses));
                return;
            }

            // Empties the whole results box, including earlier results and progress dots.
            this.resultTextBox.Text = string.Empty;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The null check lets disposal go ahead when no designer container was created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            // base.Dispose runs on both paths, so the inherited area always does its own cleanup.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Click the enable charging button
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event object</param>
        private void OnEnableChargingButtonClick(object sender, EventArgs e)
        {
            // Bound to the Start button's Click. The radio choice is read at click time, and USB
            // is checked by default in InitializeComponent.
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.OnEnableChargingButtonClick(sender, e)));
                return;
            }

            // Both radio buttons sit in panel1, so exactly one is checked; any state other than
            // USB checked starts the wireless test.
            if (this.radioButtonUsb.Checked)
            {
                this.presenter.StartUsbTest();
            }
            else
            {
                this.presenter.StartWirelessTest();
            }
        }

        /// <summary>
        /// Click the disable charging button
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event object</param>
        private void OnDisableChargingButtonClick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.OnDisableChargingButtonClick(sender, e)));
                return;
            }

            // Bound to the Stop button; the presenter decides what stopping involves and which
            // control state follows.
            this.presenter.StopTest();
        }

        /// <summary>
        /// Click the refresh battery capacity button
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event object</param>
        private void OnReadBatteryLevelButtonClick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => this.OnReadBatteryLevelButtonClick(sender, e)));
                return;
            }

            // Bound to the Read button, which is disabled while a test runs, so reads from the UI
            // happen only between tests.
            this.presenter.ReadBatteryLevel();
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview = new PlugInOverview();
            this.startButton = new Button();
            this.batteryLevelHeader = new Label();
            this.voltageLevelLabel = new Label();
            this.stopButton = new Button();
            this.batteryLevelButton = new Button();
            this.resultTextBox = new TextBox();
            this.batteryCapacityLabel = new Label();
            this.batteryCapacityHeader = new Label();
            this.radioButtonUsb = new RadioButton();
            this.radioButtonWireless = new RadioButton();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();

            // panel1
            this.panel1.Controls.Add(this.radioButtonWireless);
            this.panel1.Controls.Add(this.radioButtonUsb);
            this.panel1.Controls.Add(this.batteryCapacityLabel);
            this.panel1.Controls.Add(this.batteryCapacityHeader);
            this.panel1.Controls.Add(this.resultTextBox);
            this.panel1.Controls.Add(this.batteryLevelButton);
            this.panel1.Controls.Add(this.stopButton);
            this.panel1.Controls.Add(this.voltageLevelLabel);
            this.panel1.Controls.Add(this.batteryLevelHeader);
            this.panel1.Controls.Add(this.startButton);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new Size(469, 453);

            // careSuiteButtonPanel
            this.careSuiteButtonPanel.Location = new Point(0, 481);
            this.careSuiteButtonPanel.Size = new Size(469, 55);

            // plugInOverview
            this.plugInOverview.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.plugInOverview.AutoScaleMode = AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = Color.Transparent;
            this.plugInOverview.Header.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = Color.Transparent;
            this.plugInOverview.Header.Dock = DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new Font("Arial", 14F, FontStyle.Bold, GraphicsUnit.Pixel, ((byte)(0)));
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview.Header.Location = new Point(0, 0);
            this.plugInOverview.Header.Margin = new Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new Size(406, 35);
            this.plugInOverview.Header.Style = HeaderSectionStyle.Normal;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = ContentAlignment.MiddleLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            this.plugInOverview.InternalPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new Size(406, 74);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new Point(40, 30);
            this.plugInOverview.Margin = new Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "careSuiteLabel1";
            this.plugInOverview.OverviewText = "careSuiteLabel1";
            this.plugInOverview.SectionStyle = HeaderSectionStyle.Normal;
            this.plugInOverview.Size = new Size(406, 109);
            this.plugInOverview.TabIndex = 2;
            this.plugInOverview.WarningVisible = true;

            // startButton
            this.startButton.Location = new Point(338, 420);
            this.startButton.Name = "startButton";
            this.startButton.Size = new Size(96, 23);
            this.startButton.TabIndex = 3;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new EventHandler(this.OnEnableChargingButtonClick);

            // batteryLevelHeader
            this.batteryLevelHeader.AutoSize = true;
            this.batteryLevelHeader.Location = new Point(43, 134);
            this.batteryLevelHeader.Name = "batteryLevelHeader";
            this.batteryLevelHeader.Size = new Size(68, 13);
            this.batteryLevelHeader.TabIndex = 4;
            this.batteryLevelHeader.Text = "Battery level:";

            // voltageLevelLabel
            this.voltageLevelLabel.AutoSize = true;
            this.voltageLevelLabel.Location = new Point(137, 134);
            this.voltageLevelLabel.Name = "voltageLevelLabel";
            this.voltageLevelLabel.Size = new Size(13, 13);
            this.voltageLevelLabel.TabIndex = 5;
            this.voltageLevelLabel.Text = "0";

            // stopButton
            this.stopButton.Location = new Point(236, 420);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new Size(96, 23);
            this.stopButton.TabIndex = 10;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new EventHandler(this.OnDisableChargingButtonClick);

            // batteryLevelButton
            this.batteryLevelButton.Location = new Point(237, 129);
            this.batteryLevelButton.Name = "batteryLevelButton";
            this.batteryLevelButton.Size = new Size(96, 23);
            this.batteryLevelButton.TabIndex = 13;
            this.batteryLevelButton.Text = "Read";
            this.batteryLevelButton.UseVisualStyleBackColor = true;
            this.batteryLevelButton.Click += new EventHandler(this.OnReadBatteryLevelButtonClick);

            // resultTextBox
            this.resultTextBox.Location = new Point(46, 241);
            this.resultTextBox.Multiline = true;
            this.resultTextBox.Name = "resultTextBox";
            this.resultTextBox.ReadOnly = true;
            this.resultTextBox.ScrollBars = ScrollBars.Vertical;
            this.resultTextBox.Size = new Size(388, 166);
            this.resultTextBox.TabIndex = 17;

            // batteryCapacityLabel
            this.batteryCapacityLabel.AutoSize = true;
            this.batteryCapacityLabel.Location = new Point(137, 163);
            this.batteryCapacityLabel.Name = "batteryCapacityLabel";
            this.batteryCapacityLabel.Size = new Size(13, 13);
            this.batteryCapacityLabel.TabIndex = 19;
            this.batteryCapacityLabel.Text = "0";

            // batteryCapacityHeader
            this.batteryCapacityHeader.AutoSize = true;
            this.batteryCapacityHeader.Location = new Point(43, 163);
            this.batteryCapacityHeader.Name = "batteryCapacityHeader";
            this.batteryCapacityHeader.Size = new Size(86, 13);
            this.batteryCapacityHeader.TabIndex = 18;
            this.batteryCapacityHeader.Text = "Battery capacity:";

            // radioButtonUsb
            this.radioButtonUsb.AutoSize = true;
            this.radioButtonUsb.Checked = true;
            this.radioButtonUsb.Location = new Point(46, 194);
            this.radioButtonUsb.Name = "radioButtonUsb";
            this.radioButtonUsb.Size = new Size(47, 17);
            this.radioButtonUsb.TabIndex = 20;
            this.radioButtonUsb.TabStop = true;
            this.radioButtonUsb.Text = "USB";
            this.radioButtonUsb.UseVisualStyleBackColor = true;

            // radioButtonWireless
            this.radioButtonWireless.AutoSize = true;
            this.radioButtonWireless.Location = new Point(46, 218);
            this.radioButtonWireless.Name = "radioButtonWireless";
            this.radioButtonWireless.Size = new Size(65, 17);
            this.radioButtonWireless.TabIndex = 21;
            this.radioButtonWireless.Text = "Wireless";
            this.radioButtonWireless.UseVisualStyleBackColor = true;

            // ChiChargingTestView
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ChiChargingTestView";
            this.Size = new Size(469, 536);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
