/*
 * Windows Forms plug-in page for a charging test: the user chooses USB or wireless, then starts or
 * stops the test or reads the battery level. The constructor builds the controls, then a
 * QuattroChargingTestModel over the given IChiTest, then a QuattroChargingTestPresenter that is
 * handed this view, the model and the selected product. Button clicks go straight to the
 * presenter, which is given this view as its IQuattroChargingTestView. Every view method and both
 * Activate and Deactivate first check InvokeRequired and, if needed, re-run through a synchronous
 * Invoke, so callers on any thread only touch controls on the UI thread.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

using Nokia.CareSuite.PlugIns.ProductSelection;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.UI.Controls.Buttons;
using Nokia.Chi.Connectivity;

using MessageBox = System.Windows.Forms.MessageBox;
using System.ComponentModel;
using Nokia.RD.PlugIn.Attributes;

#endregion

namespace Nokia.CareSuite.PlugIns.QuattroChargingTest
{
    /// <summary>
    /// Attributes register this control as a plug-in feature whose display name and icon are looked
    /// up by key in Properties.Resources.
    /// </summary>
    [FeatureAttribute( 
        "Charging Test", 
        typeof( Properties.Resources ), 
        "Feature_DisplayName",
        "QuattroChargingTestIcon")]
    [ PlugIn ]
    [FeatureImplementation( "CHI" )]
    [ExcludeFromCodeCoverage]
    public class QuattroChargingTestView : PlugInArea, IActivatable, IQuattroChargingTestView
    {
        #region Fields

        /// <summary>
        /// Created once in the constructor; every button click and Activate or Deactivate is
        /// forwarded to it, and its ProductType decides whether wireless is offered.
        /// </summary>
        private readonly QuattroChargingTestPresenter presenter;
        /// <summary>
        /// Product types for which the wireless radio button stays disabled; Contains matches whole
        /// strings exactly, case-sensitively.
        /// </summary>
        private static readonly ReadOnlyCollection<string> DevicesWithoutWirelessCharging =
            new ReadOnlyCollection<string>(new []
                {
                    "RM-983",
                    "RM-984",
                    "RM-985",
                    "RM-1049"
                });

        /// <summary>
        /// Holds designer components; Dispose releases them only when this is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private PlugInOverview plugInOverview;
        private System.Windows.Forms.Button startButton;
        private System.Windows.Forms.Label batteryLevelHeader;
        private System.Windows.Forms.Label voltageLevelLabel;
        private System.Windows.Forms.Button stopButton;
        private System.Windows.Forms.Button batteryLevelButton;
        private System.Windows.Forms.TextBox resultTextBox;
        private System.Windows.Forms.RadioButton radioButtonWireless;
        private System.Windows.Forms.RadioButton radioButtonUsb;

        #endregion

        #region Constructors
        /// <summary>
        /// InitializeComponent must run first so plugInOverview exists before OverviewText replaces
        /// its designer placeholder; the presenter is built last, so it receives a view whose
        /// controls already exist.
        /// </summary>
        public QuattroChargingTestView( IChiTest chiTest,
                                        ISelectedProduct selectedProduct)
        {
            InitializeComponent();
            plugInOverview.OverviewText = Properties.Resources.OverviewText;
            PlugInName = Properties.Resources.Feature_DisplayName;
            IQuattroChargingTestModel model = new QuattroChargingTestModel(chiTest);
            presenter = new QuattroChargingTestPresenter(this, model, selectedProduct);
        }

        #endregion

        #region Methods
        /// <summary>
        /// Invoke blocks until the re-entered call finishes, so presenter.Activate always runs on
        /// the UI thread.
        /// </summary>
        public void Activate()
        {    
            if ( InvokeRequired )
            {
                Invoke( (MethodInvoker) Activate );
                return;
            }
            presenter.Activate();
        }
        /// <summary>
        /// Same UI-thread marshalling as Activate, then hands off to presenter.Deactivate.
        /// </summary>
        public void Deactivate()
        {
            if ( InvokeRequired )
            {
                Invoke( (MethodInvoker) Deactivate );
                return;
            }
            presenter.Deactivate();
        }
#region Setting states

        /// <summary>
        /// Checks the overview control's own InvokeRequired; the lambda captures visible so the
        /// re-entered call applies the same value.
        /// </summary>
        public void SetWarningVisible( bool visible )
        {
            if ( plugInOverview.InvokeRequired )
            {
				plugInOverview.Invoke( (MethodInvoker) ( () => SetWarningVisible( visible ) ) );
                return;
            }
            plugInOverview.WarningVisible = visible;
        }

        public void SetErrorMessage(string errorMessage)
        {
            if (plugInOverview.InvokeRequired)
            {
				plugInOverview.Invoke((MethodInvoker)(() => SetErrorMessage(errorMessage)));
                return;
            }
            plugInOverview.NoteText = errorMessage;
        }

        /// <summary>
        /// Running state: only Stop stays enabled, so the mode cannot change and no battery read
        /// can start until the test is stopped.
        /// </summary>
        public void SetStartedStates()
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker) SetStartedStates);
                return;
            }
            this.startButton.Enabled = false;
            this.stopButton.Enabled = true;
            this.batteryLevelButton.Enabled = false;
            this.radioButtonUsb.Enabled = false;
            this.radioButtonWireless.Enabled = false;
        }

        /// <summary>
        /// Off the UI thread this invokes EnableControls, whose body sets exactly the same states
        /// as the lines below.
        /// </summary>
        public void SetStoppedStates()
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)EnableControls);
                return;
            }
            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
            this.batteryLevelButton.Enabled = true;
            this.radioButtonUsb.Enabled = true;
            // Wireless is offered only for a known product type outside the exclusion list: null
            // or empty disables it, "RM-984" disables it, "RM-1000" enables it.
            this.radioButtonWireless.Enabled = !string.IsNullOrEmpty(presenter.ProductType) && !DevicesWithoutWirelessCharging.Contains(presenter.ProductType);
        }

        /// <summary>
        /// Appends rather than replaces, so results pile up after the progress dots until
        /// ClearStatuses empties the box.
        /// </summary>
        public void SetResults(string resultText)
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)(() => SetResults(resultText)));
                return;
            }
            this.resultTextBox.Text += resultText;
        }

#endregion

#region Clear states
        /// <summary>
        /// Blanks the voltage label, which starts out as "0" from the designer.
        /// </summary>
        public void ClearBatteryInformation()
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)ClearBatteryInformation);
                return;
            }
            voltageLevelLabel.Text = string.Empty;
        }

        /// <summary>
        /// Idle state, using the same product-dependent wireless rule as SetStoppedStates.
        /// </summary>
        public void EnableControls()
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)EnableControls);
                return;
            }
            this.startButton.Enabled = true;
            this.stopButton.Enabled = false;
            this.batteryLevelButton.Enabled = true;
            this.radioButtonUsb.Enabled = true;
            this.radioButtonWireless.Enabled = !string.IsNullOrEmpty(presenter.ProductType) && !DevicesWithoutWirelessCharging.Contains(presenter.ProductType);
        }

        /// <summary>
        /// Unlike the started state, this also disables Stop, leaving no control the user can
        /// click.
        /// </summary>
        public void DisableControls()
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)DisableControls);
                return;
            }

            this.startButton.Enabled = false;
            this.stopButton.Enabled = false;
            this.batteryLevelButton.Enabled = false;
            this.radioButtonUsb.Enabled = false;
            this.radioButtonWireless.Enabled = false;
        }
 #endregion

        /// <summary>
        /// Marshals through the label itself; the string is shown exactly as given, with no
        /// formatting here.
        /// </summary>
        public void SetBatteryVoltage(string voltage)
        {
            if (voltageLevelLabel.InvokeRequired)
            {
				voltageLevelLabel.Invoke((MethodInvoker)(() => SetBatteryVoltage(voltage)));
                return;
            }
            voltageLevelLabel.Text = voltage;
        }

        /// <summary>
        /// Both progress methods append one dot to the result box, so the two kinds of progress
        /// look the same on screen.
        /// </summary>
        public void IncreaseChargingProgress()
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)IncreaseChargingProgress);
                return;
            }
            resultTextBox.Text += ".";
        }

        public void IncreaseNonChargingProgress()
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)IncreaseNonChargingProgress);
                return;
            }
            resultTextBox.Text += ".";
        }

        /// <summary>
        /// Empties the results box, discarding both progress dots and appended results.
        /// </summary>
        public void ClearStatuses()
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)ClearStatuses);
                return;
            }
            this.resultTextBox.Text = string.Empty;
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Runs the USB test when the USB radio is checked, otherwise the wireless test; both
        /// radios sit in panel1, so they are mutually exclusive.
        /// </summary>
        private void OnEnableChargingButtonClick(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)( () => OnEnableChargingButtonClick(sender, e)));
                return;
            }
            if (radioButtonUsb.Checked)
            {
                presenter.StartUsbTest();
            }
            else
            {
                presenter.StartWirelessTest();
            }
        }

        /// <summary>
        /// Only forwards to presenter.StopTest; this handler changes no controls itself.
        /// </summary>
        private void OnDisableChargingButtonClick(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)(() => OnDisableChargingButtonClick(sender, e)));
                return;
            }
            presenter.StopTest();

        }

        /// <summary>
        /// This handler shows nothing itself; any reading reaches the screen only through view
        /// calls such as SetBatteryVoltage.
        /// </summary>
        private void OnReadBatteryLevelButtonClick(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
				Invoke((MethodInvoker)(() => OnReadBatteryLevelButtonClick(sender, e)));
                return;
            }
            presenter.ReadBatteryLevel();
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Releases designer components when present, then calls the base Dispose.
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
        /// Places the controls in panel1 and sizes careSuiteButtonPanel, both from the base class,
        /// and wires Start, Stop and Read to the click handlers. Initial state: USB checked,
        /// wireless unchecked, warning visible, voltage "0". Layout is suspended during setup and
        /// resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview = new PlugInOverview();
            this.startButton = new System.Windows.Forms.Button();
            this.batteryLevelHeader = new System.Windows.Forms.Label();
            this.voltageLevelLabel = new System.Windows.Forms.Label();
            this.stopButton = new System.Windows.Forms.Button();
            this.batteryLevelButton = new System.Windows.Forms.Button();
            this.resultTextBox = new System.Windows.Forms.TextBox();
            this.radioButtonUsb = new System.Windows.Forms.RadioButton();
            this.radioButtonWireless = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.plugInOverview.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButtonWireless);
            this.panel1.Controls.Add(this.radioButtonUsb);
            this.panel1.Controls.Add(this.resultTextBox);
            this.panel1.Controls.Add(this.batteryLevelButton);
            this.panel1.Controls.Add(this.stopButton);
            this.panel1.Controls.Add(this.voltageLevelLabel);
            this.panel1.Controls.Add(this.batteryLevelHeader);
            this.panel1.Controls.Add(this.startButton);
            this.panel1.Controls.Add(this.plugInOverview);
            this.panel1.Size = new System.Drawing.Size(469, 453);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 481);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(469, 55);
            // 
            // plugInOverview
            // 
            this.plugInOverview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.plugInOverview.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            this.plugInOverview.Header.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.Header.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.plugInOverview.Header.Enabled = true;
            this.plugInOverview.Header.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, 0);
            this.plugInOverview.Header.Height = 35;
            this.plugInOverview.Header.Image = null;
            this.plugInOverview.Header.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.plugInOverview.Header.IsExpanded = true;
            this.plugInOverview.Header.LineColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
            this.plugInOverview.Header.Location = new System.Drawing.Point(0, 0);
            this.plugInOverview.Header.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Header.Name = "SectionHeader";
            this.plugInOverview.Header.Size = new System.Drawing.Size(406, 35);
            this.plugInOverview.Header.Style = HeaderSectionStyle.Normal;
            this.plugInOverview.Header.TabIndex = 0;
            this.plugInOverview.Header.Text = "Overview";
            this.plugInOverview.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview.Header.UseVisualStyleBackColor = true;
            // 
            // 
            // 
            this.plugInOverview.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.InternalPanel.Name = "InternalPanel";
            this.plugInOverview.InternalPanel.Size = new System.Drawing.Size(406, 74);
            this.plugInOverview.IsBusy = false;
            this.plugInOverview.IsExpanded = true;
            this.plugInOverview.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview.Name = "plugInOverview";
            this.plugInOverview.NoteText = "careSuiteLabel1";
            this.plugInOverview.OverviewText = "careSuiteLabel1";
            this.plugInOverview.SectionStyle = HeaderSectionStyle.Normal;
            this.plugInOverview.Size = new System.Drawing.Size(406, 109);
            this.plugInOverview.TabIndex = 2;
            this.plugInOverview.WarningVisible = true;
            // 
            // startButton
            // 
            this.startButton.Location = new System.Drawing.Point(338, 420);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(96, 23);
            this.startButton.TabIndex = 3;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            this.startButton.Click += new System.EventHandler(this.OnEnableChargingButtonClick);
            // 
            // batteryLevelHeader
            // 
            this.batteryLevelHeader.AutoSize = true;
            this.batteryLevelHeader.Location = new System.Drawing.Point(43, 158);
            this.batteryLevelHeader.Name = "batteryLevelHeader";
            this.batteryLevelHeader.Size = new System.Drawing.Size(68, 13);
            this.batteryLevelHeader.TabIndex = 4;
            this.batteryLevelHeader.Text = "Battery level:";
            // 
            // voltageLevelLabel
            // 
            this.voltageLevelLabel.AutoSize = true;
            this.voltageLevelLabel.Location = new System.Drawing.Point(137, 158);
            this.voltageLevelLabel.Name = "voltageLevelLabel";
            this.voltageLevelLabel.Size = new System.Drawing.Size(13, 13);
            this.voltageLevelLabel.TabIndex = 5;
            this.voltageLevelLabel.Text = "0";
            // 
            // stopButton
            // 
            this.stopButton.Location = new System.Drawing.Point(236, 420);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(96, 23);
            this.stopButton.TabIndex = 10;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            this.stopButton.Click += new System.EventHandler(this.OnDisableChargingButtonClick);
            // 
            // batteryLevelButton
            // 
            this.batteryLevelButton.Location = new System.Drawing.Point(237, 153);
            this.batteryLevelButton.Name = "batteryLevelButton";
            this.batteryLevelButton.Size = new System.Drawing.Size(96, 23);
            this.batteryLevelButton.TabIndex = 13;
            this.batteryLevelButton.Text = "Read";
            this.batteryLevelButton.UseVisualStyleBackColor = true;
            this.batteryLevelButton.Click += new System.EventHandler(this.OnReadBatteryLevelButtonClick);
            // 
            // resultTextBox
            // 
            this.resultTextBox.Location = new System.Drawing.Point(46, 241);
            this.resultTextBox.Multiline = true;
            this.resultTextBox.Name = "resultTextBox";
            this.resultTextBox.ReadOnly = true;
            this.resultTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.resultTextBox.Size = new System.Drawing.Size(388, 166);
            this.resultTextBox.TabIndex = 17;
            // 
            // radioButtonUsb
            // 
            this.radioButtonUsb.AutoSize = true;
            this.radioButtonUsb.Checked = true;
            this.radioButtonUsb.Location = new System.Drawing.Point(46, 194);
            this.radioButtonUsb.Name = "radioButtonUsb";
            this.radioButtonUsb.Size = new System.Drawing.Size(47, 17);
            this.radioButtonUsb.TabIndex = 20;
            this.radioButtonUsb.TabStop = true;
            this.radioButtonUsb.Text = "USB";
            this.radioButtonUsb.UseVisualStyleBackColor = true;
            // 
            // radioButtonWireless
            // 
            this.radioButtonWireless.AutoSize = true;
            this.radioButtonWireless.Location = new System.Drawing.Point(46, 218);
            this.radioButtonWireless.Name = "radioButtonWireless";
            this.radioButtonWireless.Size = new System.Drawing.Size(65, 17);
            this.radioButtonWireless.TabIndex = 21;
            this.radioButtonWireless.Text = "Wireless";
            this.radioButtonWireless.UseVisualStyleBackColor = true;
            // 
            // QuattroChargingTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QuattroChargingTestView";
            this.Size = new System.Drawing.Size(469, 536);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.plugInOverview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
