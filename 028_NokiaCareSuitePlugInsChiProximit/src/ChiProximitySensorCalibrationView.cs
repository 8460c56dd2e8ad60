/*
 * Acts as the Windows Forms view in a model-view-presenter arrangement. The constructor builds the
 * model from the injected IChiTest, IPapi and IPelravikLabel services and gives both the model and
 * this view to a presenter. Button clicks and activation calls flow into the presenter, which
 * reports back through the public setters that change label text, button state, cursor and field
 * visibility. Every public method and handler first checks InvokeRequired and, when called off the
 * UI thread, re-runs itself through a blocking Invoke, so worker threads may call any setter
 * directly.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.UI.Controls;
using Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration.Properties;
using Nokia.RD.PlugIn.Attributes;

namespace Nokia.CareSuite.PlugIns.ChiProximitySensorCalibration
{

    [FeatureAttribute("Proximity Sensor Calibration", typeof(Resources), "Feature_DisplayName", "ChiProximitySensorCalibrationIcon")]
    [ExcludeFromCodeCoverage]
    [Nokia.RD.PlugIn.Attributes.PlugIn()]
	public partial class ChiProximitySensorCalibrationView : PlugInArea, IActivatable, IChiProximitySensorCalibrationView
	{
		/// <summary>
		/// Created once in the constructor and never replaced; every user action and activation
		/// call is routed through it.
		/// </summary>
		private ChiProximitySensorCalibrationPresenter presenter;

		[CLSCompliant(false)]
		public ChiProximitySensorCalibrationView(
			IChiTest chiTest,
			IPapi papi,
			IPelravikLabel pelravikLabel)
		{
			// Runs first so every label and button exists before the presenter receives this view
			// and may start calling its setters.
			InitializeComponent();

			// The model is built here from the injected services and afterwards is reachable only
			// through the presenter.
			IChiProximitySensorCalibrationModel model =
				new ChiProximitySensorCalibrationModel(
				chiTest,
				papi,
				pelravikLabel);

			this.presenter = new ChiProximitySensorCalibrationPresenter(this, model);
		}

		#region IActivatable Members

		public void Activate()
		{
			// InvokeRequired is true when the caller is not the thread that created the control's
			// handle; the delegate re-enters this same method on the UI thread, where the check is
			// false and the presenter call runs.
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate { this.Activate(); });
				// Invoke blocks until the UI thread has finished, so this returns only after the
				// presenter has been activated; without the return the presenter would also be
				// called a second time from the calling thread.
				return;

			}
			this.presenter.Activate();


		}

		public void Deactivate()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)delegate { this.Deactivate(); });
				return;
			}
			// Deactivation uses the same marshalling as Activate, so the presenter gets both calls
			// on the UI thread.
			this.presenter.Deactivate();
		}


		#endregion

		#region IView Members

		public void EnableCalibrationButton()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.EnableCalibrationButton(); });
				return;
			}
			// The view never changes the two buttons' Enabled state on its own; only these four
			// setters called by the presenter do.
			this.calibrateButton.Enabled = true;

		}

		public void DisableCalibrationButton()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.DisableCalibrationButton(); });
				return;
			}
			this.calibrateButton.Enabled = false;
		}

        public void EnableMeasurementButton()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.EnableMeasurementButton(); });
                return;
            }
            this.measureButton.Enabled = true;

        }

        public void DisableMeasurementButton()
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.DisableMeasurementButton(); });
                return;
            }
            this.measureButton.Enabled = false;
        }



		public void SetWarningVisible(bool warningVisible)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetWarningVisible(warningVisible); });
				return;
			}
			// Writes to the overview control, whose warning starts visible as set in
			// InitializeComponent.
			this.plugInOverview1.WarningVisible = warningVisible;
		}

		public void SetErrorMessage(string errorMessage)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetErrorMessage(errorMessage); });
				return;
			}
			// Error text has no label of its own; it replaces the overview's note text, which
			// keeps its initial text from InitializeComponent until this is called.
			this.plugInOverview1.NoteText = errorMessage;
		}

		public void SetManufacturer(string manufacturer)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetManufacturer(manufacturer); });
				return;
			}
			// Text is shown as given; a null or empty string leaves the label blank and replaces
			// the initial dash.
			this.sensorManufacturerLabel.Text = manufacturer;
		}

		public void SetModel(string model)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetModel(model); });
				return;
			}
			this.sensorModelLabel.Text = model;
		}

        public void SetPulseCount(string pulseCount)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetPulseCount(pulseCount); });
                return;
            }
            this.pulseCountLabel.Text = pulseCount;
        }

		public void SetNearToFar(string nearToFar)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetNearToFar(nearToFar); });
				return;
			}
			this.nearToFarLabel.Text = nearToFar;
		}

		public void SetFarToNear(string farToNear)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetFarToNear(farToNear); });
				return;
			}
			this.farToNearLabel.Text = farToNear;
		}

		public void SetLedDriveStrength(string ledDriveStrength)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetLedDriveStrength(ledDriveStrength); });
				return;
			}
			this.ledDriveStrengthLabel.Text = ledDriveStrength;
		}

		public void SetMarginToCrosstalk(string marginToCrosstalk)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetMarginToCrosstalk(marginToCrosstalk); });
				return;
			}
			this.marginToCrosstalkLabel.Text = marginToCrosstalk;
		}

		public void SetThresholdHysteresis(string thresholdHysteresis)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetThresholdHysteresis(thresholdHysteresis); });
				return;
			}
			this.thresholdHysteresisLabel.Text = thresholdHysteresis;
		}

		public void SetCrosstalk(string crosstalk)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetCrosstalk(crosstalk); });
				return;
			}
			// Calibration crosstalk goes to the label inside the calibration data box, separate
			// from the measured value written by SetMeasurementCrosstalk.
			this.calibrationCrosstalkLabel.Text = crosstalk;
		}

        public void SetGainCoefficient(string gainCoefficient)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetGainCoefficient(gainCoefficient); });
                return;
            }
	    this.labelGainCoefficientValue.Text = gainCoefficient;
        }
	
	public void SetPulseFrequency(string pulseFrequency)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetPulseFrequency(pulseFrequency); });
                return;
            }
	    this.labelPulseFrequencyValue.Text = pulseFrequency;
        }
	
	public void SetDutyCycle(string dutyCycle)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetDutyCycle(dutyCycle); });
                return;
            }
	    this.labelDutyCycleValue.Text = dutyCycle;
        }
	
	public void SetLedCurrent(string ledCurrent)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetLedCurrent(ledCurrent); });
                return;
            }
	    this.labelLedCurrentValue.Text = ledCurrent;
        }
	

        public void SetCalibrationDataVisible(bool dataVisible)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetCalibrationDataVisible(dataVisible); });
                return;
            }
            // The calibration data box starts hidden, so no calibration values are seen until the
            // presenter passes true here.
            this.groupBoxCalibrationData.Visible = dataVisible;
        }

        public void SetCalibrationDataLayout(string layout)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetCalibrationDataLayout(layout); });
                return;
            }
            // The two layouts need opposite visibility because their value labels share positions:
            // the gain coefficient value and calibration crosstalk value both sit at x 338, y 26,
            // and the pulse frequency value at 338, 56 lies almost on the LED drive strength value
            // at 336, 56. Any other string, including a different case, changes nothing and keeps
            // the previous visibility.
            if (layout == "Alphamon")
            {
                this.labelGainCoefficient.Visible = false;
                this.labelGainCoefficientValue.Visible = false;
                this.labelDutyCycle.Visible = false;
                this.labelDutyCycleValue.Visible = false;
                this.labelLedCurrent.Visible = false;
                this.labelLedCurrentValue.Visible = false;
                this.labelPulseFrequency.Visible = false;
                this.labelPulseFrequencyValue.Visible = false;
                
                // Near to far, far to near, pulse count, margin and hysteresis fields are never
                // toggled, so they stay visible in both layouts.
                this.labelCrosstalk.Visible = true;
                this.calibrationCrosstalkLabel.Visible = true;
                this.labelLedDriveStrength.Visible = true;
                this.ledDriveStrengthLabel.Visible = true;
            }
            else if (layout == "Betamon")
            {
                this.labelGainCoefficient.Visible = true;
                this.labelGainCoefficientValue.Visible = true;
                this.labelDutyCycle.Visible = true;
                this.labelDutyCycleValue.Visible = true;
                this.labelLedCurrent.Visible = true;
                this.labelLedCurrentValue.Visible = true;
                this.labelPulseFrequency.Visible = true;
                this.labelPulseFrequencyValue.Visible = true;
                
                this.labelCrosstalk.Visible = false;
                this.calibrationCrosstalkLabel.Visible = false;
                this.labelLedDriveStrength.Visible = false;
                this.ledDriveStrengthLabel.Visible = false;
            }
        }

		public void SetWaitingCursor()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetWaitingCursor(); });
				return;
			}
			// Setting the view's Cursor also shows over child controls that do not set a cursor of
			// their own; SetNormalCursor restores the default.
			this.Cursor = Cursors.WaitCursor;
		}

		public void SetNormalCursor()
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetNormalCursor(); });
				return;
			}
			this.Cursor = Cursors.Default;
		}

		public void SetOverviewText(string overviewText)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetOverviewText(overviewText); });
				return;
			}
			this.plugInOverview1.OverviewText = overviewText;
		}

		public void SetPlugInName(string plugInName)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.SetPlugInName(plugInName); });
				return;
			}
			// Sets the name property inherited from PlugInArea.
			this.PlugInName = plugInName;
		}

        

        


        public void SetMeasurementCrosstalk(string crosstalk)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.SetMeasurementCrosstalk(crosstalk); });
                return;
            }
            // Writes into the crosstalk measurement box, which is visible from the start, unlike
            // the calibration data box.
            this.measureCrosstalkLabel.Text = crosstalk;
        }

		private void OnCalibrateButtonClick(object sender, EventArgs e)
		{
			if (this.InvokeRequired)
			{
				this.Invoke((MethodInvoker)
					delegate { this.OnCalibrateButtonClick(sender, e); });
				return;
			}
			// Click events already arrive on the UI thread, so the guard only matters if this
			// handler is called from elsewhere; the calibration request then goes to the
			// presenter.
			this.presenter.Calibrate();
		}

        private void OnMeasureButtonClick(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke((MethodInvoker)
                              delegate { this.OnMeasureButtonClick(sender, e); });
                return;
            }
            // The view does not disable the button itself, so a repeated click reaches the
            // presenter again unless the presenter has called DisableMeasurementButton.
            this.presenter.Measure();
        }

		#endregion
	}
}
