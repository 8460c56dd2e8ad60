using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration
{
    /// <summary>
    /// Proximity Sensor Calibration.
    /// </summary>
    [PlugIn]
    [Feature("Proximity Sensor Calibration",
        typeof(BraretixProximitySensorCalibration.Properties.Resources),
        "Feature_DisplayName",
        "BraretixProximitySensorCalibrationIcon")]
    [ExcludeFromCodeCoverage]
    public class BraretixProximitySensorCalibrationView : PlugInArea, IActivatable, IBraretixProximitySensorCalibrationView
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BraretixProximitySensorCalibrationView" /> class.
        /// </summary>
        /// <param name="braretixIsi">Braretix ISI object.</param>
        public BraretixProximitySensorCalibrationView(Nokia.CareSuite.ProductAdaptation.IBraretixIsi braretixIsi)
        {
            InitializeComponent();
            IBraretixProximitySensorCalibrationModel model = new BraretixProximitySensorCalibrationModel(braretixIsi);
            this.presenter = new BraretixProximitySensorCalibrationPresenter(this, model);
        }

        /// <summary>
        /// Cleans up any resources that are in use.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plugInOverview1 = new PlugInOverview();
            this.calibrateButton = new Button();
            this.measureButton = new Button();
            this.pictureBox1 = new PictureBox();
            this.plugInResult = new Nokia.CareSuite.UI.Controls.Plugin.PluginResult();
            this.testPanel = new Panel();
            this.calibratedPhoneProximityValueLabel = new Label();
            this.measuredPhoneProximityValueLabel = new Label();
            this.calibratedPhoneProximityHeaderLabel = new Label();
            this.measuredPhoneProximityHeaderLabel = new Label();
            this.panel1.SuspendLayout();
            this.careSuiteButtonPanel.SuspendLayout();
            this.plugInOverview1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.testPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.plugInResult);
            this.panel1.Controls.Add(this.testPanel);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.plugInOverview1);
            this.panel1.Size = new System.Drawing.Size(513, 575);
            // 
            // careSuiteButtonPanel
            // 
            this.careSuiteButtonPanel.Controls.Add(this.measureButton);
            this.careSuiteButtonPanel.Controls.Add(this.calibrateButton);
            this.careSuiteButtonPanel.Location = new System.Drawing.Point(0, 603);
            this.careSuiteButtonPanel.Size = new System.Drawing.Size(513, 49);
            // 
            // plugInOverview1
            // 
            this.plugInOverview1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInOverview1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.plugInOverview1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plugInOverview1.BackColor = System.Drawing.Color.Transparent;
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
            this.plugInOverview1.Header.Size = new System.Drawing.Size(456, 35);
            this.plugInOverview1.Header.Style = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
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
            this.plugInOverview1.InternalPanel.Size = new System.Drawing.Size(456, 74);
            this.plugInOverview1.IsBusy = false;
            this.plugInOverview1.IsExpanded = true;
            this.plugInOverview1.Location = new System.Drawing.Point(40, 30);
            this.plugInOverview1.Margin = new System.Windows.Forms.Padding(0);
            this.plugInOverview1.Name = "plugInOverview1";
            this.plugInOverview1.NoteText = "careSuiteLabel1";
            this.plugInOverview1.OverviewText = "careSuiteLabel1";
            this.plugInOverview1.SectionStyle = Nokia.CareSuite.UI.Controls.Buttons.HeaderSectionStyle.Normal;
            this.plugInOverview1.Size = new System.Drawing.Size(456, 109);
            this.plugInOverview1.TabIndex = 3;
            this.plugInOverview1.WarningVisible = true;
            // 
            // calibrateButton
            // 
            this.calibrateButton.Location = new System.Drawing.Point(371, 13);
            this.calibrateButton.Name = "calibrateButton";
            this.calibrateButton.Size = new System.Drawing.Size(75, 23);
            this.calibrateButton.TabIndex = 19;
            this.calibrateButton.Text = "Calibrate";
            this.calibrateButton.UseVisualStyleBackColor = true;
            this.calibrateButton.Click += new System.EventHandler(this.OnCalibrateButtonClick);
            // 
            // measureButton
            // 
            this.measureButton.Location = new System.Drawing.Point(270, 13);
            this.measureButton.Name = "measureButton";
            this.measureButton.Size = new System.Drawing.Size(75, 23);
            this.measureButton.TabIndex = 25;
            this.measureButton.Text = "Measure";
            this.measureButton.UseVisualStyleBackColor = true;
            this.measureButton.Click += new System.EventHandler(this.OnMeasureButtonClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Nokia.CareSuite.PlugIns.BraretixProximitySensorCalibration.Properties.Resources.proximity_calib;
            this.pictureBox1.Location = new System.Drawing.Point(43, 142);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(427, 160);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 25;
            this.pictureBox1.TabStop = false;
            // 
            // plugInResult
            // 
            this.plugInResult.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.plugInResult.HeaderLabel = "Result";
            this.plugInResult.Location = new System.Drawing.Point(40, 428);
            this.plugInResult.MessageLabel = "";
            this.plugInResult.Name = "plugInResult";
            this.plugInResult.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.plugInResult.Size = new System.Drawing.Size(449, 72);
            this.plugInResult.TabIndex = 27;
            this.plugInResult.Visible = false;
            // 
            // testPanel
            // 
            this.testPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.testPanel.Controls.Add(this.calibratedPhoneProximityValueLabel);
            this.testPanel.Controls.Add(this.measuredPhoneProximityValueLabel);
            this.testPanel.Controls.Add(this.calibratedPhoneProximityHeaderLabel);
            this.testPanel.Controls.Add(this.measuredPhoneProximityHeaderLabel);
            this.testPanel.Location = new System.Drawing.Point(40, 308);
            this.testPanel.Name = "testPanel";
            this.testPanel.Size = new System.Drawing.Size(449, 114);
            this.testPanel.TabIndex = 26;
            // 
            // calibratedPhoneProximityValueLabel
            // 
            this.calibratedPhoneProximityValueLabel.AutoSize = true;
            this.calibratedPhoneProximityValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.calibratedPhoneProximityValueLabel.Location = new System.Drawing.Point(166, 64);
            this.calibratedPhoneProximityValueLabel.Name = "calibratedPhoneProximityValueLabel";
            this.calibratedPhoneProximityValueLabel.Size = new System.Drawing.Size(11, 13);
            this.calibratedPhoneProximityValueLabel.TabIndex = 10;
            this.calibratedPhoneProximityValueLabel.Text = "-";
            // 
            // measuredPhoneProximityValueLabel
            // 
            this.measuredPhoneProximityValueLabel.AutoSize = true;
            this.measuredPhoneProximityValueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.measuredPhoneProximityValueLabel.Location = new System.Drawing.Point(166, 29);
            this.measuredPhoneProximityValueLabel.Name = "measuredPhoneProximityValueLabel";
            this.measuredPhoneProximityValueLabel.Size = new System.Drawing.Size(11, 13);
            this.measuredPhoneProximityValueLabel.TabIndex = 9;
            this.measuredPhoneProximityValueLabel.Text = "-";
            // 
            // calibratedPhoneProximityHeaderLabel
            // 
            this.calibratedPhoneProximityHeaderLabel.AutoSize = true;
            this.calibratedPhoneProximityHeaderLabel.Location = new System.Drawing.Point(0, 64);
            this.calibratedPhoneProximityHeaderLabel.Name = "calibratedPhoneProximityHeaderLabel";
            this.calibratedPhoneProximityHeaderLabel.Size = new System.Drawing.Size(129, 13);
            this.calibratedPhoneProximityHeaderLabel.TabIndex = 8;
            this.calibratedPhoneProximityHeaderLabel.Text = "Calibrated proximity value:";
            // 
            // measuredPhoneProximityHeaderLabel
            // 
            this.measuredPhoneProximityHeaderLabel.AutoSize = true;
            this.measuredPhoneProximityHeaderLabel.Location = new System.Drawing.Point(0, 29);
            this.measuredPhoneProximityHeaderLabel.Name = "measuredPhoneProximityHeaderLabel";
            this.measuredPhoneProximityHeaderLabel.Size = new System.Drawing.Size(129, 13);
            this.measuredPhoneProximityHeaderLabel.TabIndex = 7;
            this.measuredPhoneProximityHeaderLabel.Text = "Measured proximity value:";
            // 
            // BraretixProximitySensorCalibrationView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BraretixProximitySensorCalibrationView";
            this.Size = new System.Drawing.Size(513, 652);
            this.panel1.ResumeLayout(false);
            this.careSuiteButtonPanel.ResumeLayout(false);
            this.plugInOverview1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.testPanel.ResumeLayout(false);
            this.testPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

		/// <summary>
		/// Activates this view.
		/// </summary>
		public void Activate()
		{
			if (InvokeRequired)
			{
				MethodInvoker invoker = () => this.Activate();
				this.Invoke(invoker);
				return;
			}

			this.presenter.Activate();
		}

		/// <summary>
		/// Sets the measurement button enabling.
		/// </summary>
		/// <param name="enable">Button enabling.</param>
		public void SetMeasurementButtonEnabled(bool enable)
		{
			if (this.InvokeRequired)
			{
				MethodInvoker invoker = () => this.SetMeasurementButtonEnabled(enable);
				this.Invoke(invoker);
				return;
			}

			this.measureButton.Enabled = enable;
		}

		/// <summary>
		/// Deactivates this view.
		/// </summary>
		public void Deactivate()
		{
			if(InvokeRequired)
			{
				MethodInvoker invoker = () => this.Deactivate();
				this.Invoke(invoker);
				return;
			}
				
			this.presenter.Deactivate();
		}

		/// <summary>
		/// Sets warning visible.
		/// </summary>
		/// <param name="warningVisible">Warning visibility.</param>
		public void SetWarningVisible(bool warningVisible)
		{
			if(InvokeRequired)
			{
				MethodInvoker invoker = () => this.SetWarningVisible(warningVisible);
				this.Invoke(invoker);
				return;
			}

			this.plugInOverview1.WarningVisible = warningVisible;
		}

        /// <summary>
        /// Sets error message.
        /// </summary>
        /// <param name="errorMessage">Error Message.</param>
        public void SetErrorMessage(string errorMessage)
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetErrorMessage(errorMessage);
                this.Invoke(invoker);
                return;
            }

            this.plugInOverview1.NoteText = errorMessage;
        }

		/// <summary>
		/// Sets cursor as waiting cursor.
		/// </summary>
		public void SetWaitingCursor()
		{
			if (InvokeRequired)
			{
				MethodInvoker invoker = () => this.SetWaitingCursor();
				this.Invoke(invoker);
				return;
			}

			this.Cursor = Cursors.WaitCursor;
		}

        /// <summary>
        /// Sets cursor as normal cursor.
        /// </summary>
        public void SetNormalCursor()
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetNormalCursor();
                this.Invoke(invoker);
                return;
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Sets overview text.
        /// </summary>
        /// <param name="overviewText">Text shown in overview.</param>
		public void SetOverviewText(string overviewText)
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetOverviewText(overviewText);
                this.Invoke(invoker);
                return;
            }

            this.plugInOverview1.OverviewText = overviewText;
        }

		/// <summary>
		/// Sets plugin name.
		/// </summary>
		/// <param name="plugInName">Name shown in header bar.</param>
		public void SetPlugInName(string plugInName)
		{
			if (InvokeRequired)
			{
				MethodInvoker invoker = () => this.SetPlugInName(plugInName);
				this.Invoke(invoker);
				return;
			}

			this.PlugInName = plugInName;
		}

        /// <summary>
        /// Enables or disables calibrate button.
        /// </summary>
        /// <param name="enabled">True if enabled.</param>
		public void SetCalibrateButtonEnabled(bool enabled)
		{
			if (this.InvokeRequired)
			{
				MethodInvoker invoker = () => this.SetCalibrateButtonEnabled(enabled);
				this.Invoke(invoker);
				return;
			}

			this.calibrateButton.Enabled = enabled;
		}

        /// <summary>
        /// Sets reference value.
        /// </summary>
        /// <param name="value">Reference value.</param>
        public void SetReferenceValue(string value)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetReferenceValue(value);
                this.Invoke(invoker);
                return;
            }

            this.measuredPhoneProximityValueLabel.Text = value;
        }

        /// <summary>
        /// Sets calibrated value.
        /// </summary>
        /// <param name="value">Calibrated value.</param>
        public void SetCalibratedValue(string value)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetCalibratedValue(value);
                this.Invoke(invoker);
                return;
            }

            this.calibratedPhoneProximityValueLabel.Text = value;
        }

        /// <summary>
        /// Sets PlugIn result message.
        /// </summary>
        /// <param name="text">Message text.</param>
        public void SetResultText(string text)
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetResultText(text);
                this.Invoke(invoker);
                return;
            }

            this.plugInResult.MessageLabel = text;
        }

        /// <summary>
        /// Sets PlugInresult visibility.
        /// </summary>
        /// <param name="visible">True if visible.</param>
        public void SetResultVisible(bool visible)
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetResultVisible(visible);
                this.Invoke(invoker);
                return;
            }

            this.plugInResult.Visible = visible;
        }

        /// <summary>
        /// Sets PlugIn result icon.
        /// </summary>
        /// <param name="result">True if successfull.</param>
        public void SetResultIcon(bool result)
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.SetResultIcon(result);
                this.Invoke(invoker);
                return;
            }

            this.plugInResult.SetIcon(result);
        }

        private void OnCalibrateButtonClick(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.OnCalibrateButtonClick(sender, e);
                this.Invoke(invoker);
                return;
            }

            int reference;
            bool success = int.TryParse(this.measuredPhoneProximityValueLabel.Text, out reference);

            if (success)
            {
                this.presenter.Calibrate(reference);
            }
            else
            {
                this.SetErrorMessage("First measure proximity from reference phone!");
            }
        }

        private void OnMeasureButtonClick(object sender, System.EventArgs e)
        {
            if (InvokeRequired)
            {
                MethodInvoker invoker = () => this.OnCalibrateButtonClick(sender, e);
                this.Invoke(invoker);
                return;
            }

            this.presenter.Measure();
        }

        private IContainer components = null;
        private PlugInOverview plugInOverview1;
        private BraretixProximitySensorCalibrationPresenter presenter;
        private Button calibrateButton;
        private Button measureButton;
        private PictureBox pictureBox1;
        private Nokia.CareSuite.UI.Controls.Plugin.PluginResult plugInResult;
        private Panel testPanel;
        private Label calibratedPhoneProximityValueLabel;
        private Label measuredPhoneProximityValueLabel;
        private Label calibratedPhoneProximityHeaderLabel;
        private Label measuredPhoneProximityHeaderLabel;
    }
}
