/*
 * Holds the per-reading event payload and the WinForms plug-in view for the ALS test. The
 * constructor builds the controls, wires Start and Stop to the presenter, and creates the model
 * with a new ThreadingWrapper and the given test and reporting objects. It then gives the model
 * and this view to the presenter, which updates the screen through the
 * IQuattroAmbientLightSensorTestView setters. Activate and Deactivate pass straight to the
 * presenter.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest.Properties;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest
{
    /// <summary>
    /// The model fills this with ReadResult true, the sensor value and an empty message on a good
    /// read. On a failure it uses ReadResult false, long.MinValue and the error text.
    /// </summary>
    public class BrightnessReadReportEventArgs : EventArgs
    {
        #region Public Properties

        /// <summary>
        /// Boolean value for checking whether the result is valid
        /// </summary>
        public Boolean ReadResult { get; set; }

        /// <summary>
        /// Stores failure message
        /// </summary>
        public String FailureMessage { get; set; }

        /// <summary>
        /// Stores brightness result
        /// </summary>
        public long Brightness { get; set; }
        #endregion
    }

    [Feature("ALS Test", typeof(Properties.Resources), "Feature_DisplayName", "FeatureIcon")]
    [ExcludeFromCodeCoverage]
    [PlugIn]
    public class QuattroAmbientLightSensorTestView : UI.Controls.PlugInArea, 
        IActivatable, IQuattroAmbientLightSensorTestView, System.ComponentModel.ISynchronizeInvoke
    {
        /// <summary>
        /// Owns the only path from button clicks and activation to the model.
        /// </summary>
        private readonly QuattroAmbientLightSensorTestPresenter presenter;

        #region Construction
        /// <summary>
        /// Parameterized constructor.
        /// </summary>
        [CLSCompliant(false)]
        public QuattroAmbientLightSensorTestView(IChiTest chiTest, IActionReporting reporting)
        {
            // Must come first: the controls used below stay null until it creates them.
            InitializeComponent();

            PlugInName = Resources.Feature_DisplayName;

            // The designer shows the warning; it starts hidden here and is later toggled through
            // SetDeviceDisconnectedState.
            plugInOverview1.WarningVisible = false;
            plugInOverview1.NoteText = Resources.ProductDisconnectedMessage;
            plugInOverview1.OverviewText = Resources.OverviewText;

            // The lambdas read this.presenter at click time, so wiring them before the presenter
            // is assigned is fine; clicks cannot arrive before the constructor returns.
            startButton.Click += (sender, args) => this.presenter.StartTest();
            stopButton.Click += (sender, args) => this.presenter.StopTest();

            // A fresh ThreadingWrapper per view; the model disposes it if it is disposable.
            QuattroAmbientLightSensorTestModel model = new QuattroAmbientLightSensorTestModel(chiTest, new ThreadingWrapper(), reporting);
            this.presenter = new QuattroAmbientLightSensorTestPresenter(model, this);
        }

        #endregion

        #region Implementation of IActivatable
        /// <summary>
        /// Method for Activating the Presenter
        /// </summary>
        public void Activate()
        {
            presenter.Activate();
        }

        /// <summary>
        /// Method for Deactivating the Presenter
        /// </summary>
        public void Deactivate()
        {
            presenter.Deactivate();
        }
        #endregion

        #region Implementation of IQuattroAmbientLightSensorTestView
        /// <summary>
        ///  Method for displaying Sensor reported brightness value
        /// </summary>
        /// <param name="sensorValue">Sensor value as string</param>
        public void SetSensorReportedValue(string sensorValue)
        {
            reportedValueLabel.Text = sensorValue;
        }
        /// <summary>
        /// Method for Setting Sensor value reported color
        /// </summary>
        /// <param name="color">Color of the reported sensor value</param>
        public void SetSensorReportedValueColor(System.Drawing.Color  color)
        {
            reportedValueColorPanel.BackColor = color;
        }

        /// <summary>
        /// Method for setting fail message
        /// </summary>
        /// <param name="failureMessage">Message to Display</param>
        public void SetFailureMessage(string failureMessage)
        {
            // A null or empty message hides the result area and clears its text. Otherwise the
            // text is set before the area is made visible.
            if (string.IsNullOrEmpty(failureMessage))
            {
                plugInResult.Visible = false;
                plugInResult.MessageLabel = string.Empty;
            }
            else
            {
                plugInResult.SetIcon(false);
                plugInResult.MessageLabel = failureMessage;
                plugInResult.Visible = true;
            }
        }

        /// <summary>
        /// Method for Setting the Start button state
        /// </summary>
        /// <param name="state">The state</param>
        public void SetStartButtonState(bool state)
        {
            startButton.Enabled = state;
        }

        /// <summary>
        /// Method for Setting the Stop button state
        /// </summary>
        /// <param name="state">The state</param>
        public void SetStopButtonState(bool state)
        {
            stopButton.Enabled = state;
        }

        /// <summary>
        /// Method for Clearing the Sensor reported Brightness
        /// </summary>
        public void ClearSensorReportedValue()
        {
            reportedValueLabel.Text = string.Empty;
        }

        /// <summary>
        /// Method for Setting the device disconnected state
        /// </summary>
        /// <param name="state">Boolean for setting the disconnected warning</param>
        public void SetDeviceDisconnectedState(bool state)
        {
            plugInOverview1.WarningVisible = state;
        }

        /// <summary>
        /// Method for Setting the visibility of the Main Panel
        /// </summary>
        /// <param name="panelVisible">Boolean for setting visibility of Main Panel</param>
        public void SetMainPanelVisible(bool panelVisible)
        {
            // The instructions and results are shown or hidden together.
            testPanel.Visible = panelVisible;
            resultsPanel.Visible = panelVisible;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases the unmanaged resources used by the plugin and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "This is a GUI class, the Dispose is the Disposal of the control")]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region UI Controls Declaration
        private System.ComponentModel.IContainer components;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton startButton;
        private Nokia.CareSuite.UI.Controls.PlugInOverview plugInOverview1;
        private Nokia.CareSuite.UI.Controls.CareSuiteButton stopButton;
        /// <summary>
        /// Hidden and shown by SetMainPanelVisible together with testPanel.
        /// </summary>
        private System.Windows.Forms.Panel resultsPanel;
        private System.Windows.Forms.Label reportedValueHeader;
        private System.Windows.Forms.Label reportedValueLabel;
        private System.Windows.Forms.Panel testPanel;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.PictureBox testPictureBox;
        private System.Windows.Forms.Label testInstruction;
        /// <summary>
        /// Its background is the colour passed to SetSensorReportedValueColor.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.CareSuitePanel reportedValueColorPanel;
        /// <summary>
        /// Hidden by the designer until SetFailureMessage receives a non-empty message.
        /// </summary>
        private Nokia.CareSuite.UI.Controls.Plugin.PluginResult plugInResult;
        #endregion

        #region InitializeComponent
        /// <summary>
        /// Initializes the Component
        /// </summary>
        private void InitializeComponent()
        {
            this.startButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.plugInOverview1 = new Nokia.CareSuite.UI.Controls.PlugInOverview();
            this.stopButton = new Nokia.CareSuite.UI.Controls.CareSuiteButton();
            this.resultsPanel = new System.Windows.Forms.Panel();
            this.reportedValueColorPanel = new Nokia.CareSuite.UI.Controls.CareSuitePanel();
            this.reportedValueLabel = new System.Windows.Forms.Label();
            this.reportedValueHeader = new System.Windows.Forms.Label();
            this.testPanel = new System.Windows.Forms.Panel();
            this.testInstruction = new System.Windows.Forms.Label();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.testPictureBox = new System.Windows.Forms.PictureBox();
            this.plugInResult = new Nokia.CareSuite.UI.Controls.Plugin.PluginResult();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            this.resultsPanel.SuspendLayout();
            this.testPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plugInResult);
            this.panel1.Controls.Add(this.testPanel);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(580, 486);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.stopButton);
            this.careSuiteButtonPanel.Controls.Add(this.startButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 514);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(580, 55);
            // 
            // startButton
            // 
            this.startButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startButton.BackColor = System.Drawing.Color.Transparent;
            this.startButton.ImageDocked = true;
            this.startButton.Location = new System.Drawing.Point(450, 6);
            this.startButton.Name = "startButton";
            this.startButton.Size = new System.Drawing.Size(90, 35);
            this.startButton.TabIndex = 0;
            this.startButton.Text = "Start";
            this.startButton.UseVisualStyleBackColor = true;
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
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
            this.plugInOverview1.Header.Size = new System.Drawing.Size(500, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.ExpandableCollapsable;
            this.plugInOverview1.Header.TabIndex = 0;
            this.plugInOverview1.Header.Text = "Overview";
            this.plugInOverview1.Header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.plugInOverview1.Header.UseVisualStyleBackColor = true;
            this.plugInOverview1.InternalPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.InternalPanel.BackColor = System.Drawing.Color.Transparent;
            this.plugInOverview1.InternalPanel.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.InternalPanel.Name = "InternalPanel";
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(500, 67);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.ExpandableCollapsable;
            this.plugInOverview1.Size = new System.Drawing.Size(500, 102);
            this.plugInOverview1.TabIndex = 1;
            this.plugInOverview1.WarningVisible = true;
            // 
            // stopButton
            // 
            this.stopButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.stopButton.BackColor = System.Drawing.Color.Transparent;
            this.stopButton.ImageDocked = true;
            this.stopButton.Location = new System.Drawing.Point(354, 7);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(90, 35);
            this.stopButton.TabIndex = 2;
            this.stopButton.Text = "Stop";
            this.stopButton.UseVisualStyleBackColor = true;
            // 
            // resultsPanel
            // 
            this.resultsPanel.Controls.Add(this.reportedValueColorPanel);
            this.resultsPanel.Controls.Add(this.reportedValueLabel);
            this.resultsPanel.Controls.Add(this.reportedValueHeader);
            this.resultsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultsPanel.Location = new System.Drawing.Point(0, 0);
            this.resultsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.resultsPanel.Name = "resultsPanel";
            this.resultsPanel.Size = new System.Drawing.Size(314, 230);
            this.resultsPanel.TabIndex = 2;
            // 
            // reportedValueColorPanel
            // 
            this.reportedValueColorPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.reportedValueColorPanel.Location = new System.Drawing.Point(37, 66);
            this.reportedValueColorPanel.Name = "reportedValueColorPanel";
            this.reportedValueColorPanel.Size = new System.Drawing.Size(145, 34);
            this.reportedValueColorPanel.TabIndex = 4;
            // 
            // reportedValueLabel
            // 
            this.reportedValueLabel.AutoSize = true;
            this.reportedValueLabel.Location = new System.Drawing.Point(114, 31);
            this.reportedValueLabel.Name = "reportedValueLabel";
            this.reportedValueLabel.Size = new System.Drawing.Size(0, 13);
            this.reportedValueLabel.TabIndex = 3;
            // 
            // reportedValueHeader
            // 
            this.reportedValueHeader.AutoSize = true;
            this.reportedValueHeader.Location = new System.Drawing.Point(34, 31);
            this.reportedValueHeader.Name = "reportedValueHeader";
            this.reportedValueHeader.Size = new System.Drawing.Size(77, 13);
            this.reportedValueHeader.TabIndex = 0;
            this.reportedValueHeader.Text = "Light intensity: ";
            // 
            // testPanel
            // 
            this.testPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.testPanel.Controls.Add(this.testInstruction);
            this.testPanel.Controls.Add(this.splitContainer);
            this.testPanel.Location = new System.Drawing.Point(40, 135);
            this.testPanel.Name = "testPanel";
            this.testPanel.Size = new System.Drawing.Size(500, 261);
            this.testPanel.TabIndex = 3;
            // 
            // testInstruction
            // 
            this.testInstruction.Location = new System.Drawing.Point(0, 9);
            this.testInstruction.Name = "testInstruction";
            this.testInstruction.Size = new System.Drawing.Size(500, 19);
            this.testInstruction.TabIndex = 5;
            this.testInstruction.Text = "Please cover and uncover the top of the phone.";
            // 
            // splitContainer
            // 
            this.splitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer.Location = new System.Drawing.Point(0, 31);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.testPictureBox);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.resultsPanel);
            this.splitContainer.Size = new System.Drawing.Size(500, 230);
            this.splitContainer.SplitterDistance = 182;
            this.splitContainer.TabIndex = 4;
            // 
            // testPictureBox
            // 
            this.testPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testPictureBox.Image = global::Nokia.CareSuite.PlugIns.QuattroAmbientLightSensorTest.Properties.Resources.AlsTestInstruction;
            this.testPictureBox.Location = new System.Drawing.Point(0, 0);
            this.testPictureBox.Name = "testPictureBox";
            this.testPictureBox.Size = new System.Drawing.Size(182, 230);
            this.testPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.testPictureBox.TabIndex = 4;
            this.testPictureBox.TabStop = false;
            // 
            // plugInResult
            // 
            this.plugInResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInResult.HeaderLabel = "Result";
            this.plugInResult.Location = new System.Drawing.Point(40, 402);
            this.plugInResult.MessageLabel = "";
            this.plugInResult.Name = "plugInResult";
            this.plugInResult.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.plugInResult.Size = new System.Drawing.Size(500, 72);
            this.plugInResult.TabIndex = 8;
            this.plugInResult.Visible = false;
            // 
            // QuattroAmbientLightSensorTestView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "QuattroAmbientLightSensorTestView";
            this.Size = new System.Drawing.Size(580, 569);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            this.resultsPanel.ResumeLayout(false);
            this.resultsPanel.PerformLayout();
            this.testPanel.ResumeLayout(false);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.testPictureBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
