namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
	using System;
	using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
	using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;

	/// <summary>
	/// Represents PAPI Ambient Light Sensor Calibration Presenter
	/// </summary>
	internal sealed class PapiAmbientLightSensorCalibrationPresenter : IActivatable
	{
		private readonly IPapiAmbientLightSensorCalibrationView view;
		private readonly IPapiAmbientLightSensorCalibrationModel model;

		/// <summary>
		/// Initializes a new instance of the <see cref="PapiAmbientLightSensorCalibrationPresenter" /> class
		/// </summary>
		/// <param name="view">PAPI Ambient Light Sensor Calibration view</param>
		/// <param name="model">PAPI Ambient Light Sensor Calibration model</param>
		public PapiAmbientLightSensorCalibrationPresenter(IPapiAmbientLightSensorCalibrationView view, IPapiAmbientLightSensorCalibrationModel model)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			if (model == null)
			{
				throw new ArgumentNullException("model");
			}

			this.view = view;
			this.model = model;

			this.model.TestingAvailabilityChanged += this.OnTestingAvailabilityChanged;
		}

		/// <summary>
		/// Activates this presenter
		/// </summary>
		public void Activate()
		{
			this.model.Activate();
		}

		/// <summary>
		/// Deactivates this presenter
		/// </summary>
		public void Deactivate()
		{
			this.model.Deactivate();
		}

		/// <summary>
		/// Updates the Poliwag sensor parameters
		/// </summary>
		public void OnReadPoliwagSensorParameters()
		{
			this.ReadSensorParameters(this.model.ReadPoliwagSensorParameters);
		}

		/// <summary>
		/// Updates the Pupumon sensor parameters
		/// </summary>
		public void OnReadPupumonSensorParameters()
		{
			this.ReadSensorParameters(this.model.ReadPupumonSensorParameters);
		}

		/// <summary>
		/// Updates the Greymon sensor parameters
		/// </summary>
		public void OnReadGreymonSensorParameters()
		{
			this.ReadSensorParameters(this.model.ReadGreymonSensorParameters);
		}

		/// <summary>
		/// Updates the Dipro sensor parameters
		/// </summary>
		public void OnReadDiproSensorParameters()
		{
			this.ReadSensorParameters(this.model.ReadDiproSensorParameters);
		}

		/// <summary>
		/// Updates the Charlie sensor parameters
		/// </summary>
		public void OnReadCharlieSensorParameters()
		{
			this.ReadSensorParameters(this.model.ReadCharlieSensorParameters);
		}

		/// <summary>
		/// Calibrates the Poliwag sensor
		/// </summary>
		/// <param name="referenceLevel">Reference level value</param>
		public void OnCalibratePoliwagSensor(double referenceLevel)
		{
			this.Calibrate((args) =>
																	 {
																		 model.CalibratePoliwagSensor((double)args[0]);
																	 },
																	referenceLevel);
			this.OnReadPoliwagSensorParameters();
		}

		/// <summary>
		/// Calibrates the Pupumon sensor
		/// </summary>
		/// <param name="referenceLevel">Reference level value</param>
		public void OnCalibratePupumonSensor(int referenceLevel)
		{
			this.Calibrate((args) =>
																	 {
																		 model.CalibratePupumonSensor((int)args[0]);
																	 },
																	referenceLevel);
			this.OnReadPupumonSensorParameters();
		}

		/// <summary>
		/// Calibrates the Greymon sensor
		/// </summary>
		/// <param name="referenceLevelChannel0">Reference level value for channel 0</param>
		/// <param name="referenceLevelChannel1">Reference level value for channel 1</param>
		public void OnCalibrateGreymonSensor(int referenceLevelChannel0, int referenceLevelChannel1)
		{
			this.Calibrate((args) =>
																	 {
																		 model.CalibrateGreymonSensor((int)args[0], (int)args[1]);
																	 },
																	referenceLevelChannel0,
																	referenceLevelChannel1);
			this.OnReadGreymonSensorParameters();
		}

		/// <summary>
		/// Calibrates the Dipro sensor
		/// </summary>
		/// <param name="referenceLevel">Reference level value</param>
		public void OnCalibrateDiproSensor(int referenceLevel)
		{
			this.Calibrate((args) =>
																	 {
																		 model.CalibrateDiproSensor((int)args[0]);
																	 },
																	referenceLevel);
			this.OnReadDiproSensorParameters();
		}

		/// <summary>
		/// Calibrates the Charlie sensor
		/// </summary>
		/// <param name="referenceLevel">Reference level value</param>
		public void OnCalibrateCharlieSensor(int referenceLevel)
		{
			this.Calibrate((args) =>
																	 {
																		 model.CalibrateCharlieSensor((int)args[0]);
																	 },
																	referenceLevel);
			this.OnReadCharlieSensorParameters();
		}

		/// <summary>
		/// Calibrates the Charlie sensor resistor
		/// </summary>
		public void OnCalibrateCharlieResistor()
		{
			this.Calibrate((args) =>
																	 {
																		 model.CalibrateCharlieResistor();
																	 });
			this.OnReadCharlieSensorParameters();
		}

		/// <summary>
		/// Writes Pupumon coefficient
		/// </summary>
		/// <param name="coefficient">Pupumon coefficient value</param>
		public void OnWritePupumonCoefficient(double coefficient)
		{
			this.WriteCoefficients((args) =>
																	 {
																		 model.WritePupumonCoefficient((double)args[0]);
																	 },
																	coefficient);
			this.OnReadPupumonSensorParameters();
		}

		/// <summary>
		/// Writes Poliwag coefficient
		/// </summary>
		/// <param name="coefficient">Poliwag coefficient value</param>
		public void OnWritePoliwagCoefficient(double coefficient)
		{
			this.WriteCoefficients((args) =>
																	 {
																		 model.WritePoliwagCoefficient((double)args[0]);
																	 },
																	coefficient);
			this.OnReadPoliwagSensorParameters();
		}

		/// <summary>
		/// Writes Greymon coefficients
		/// </summary>
		/// <param name="coefficientChannel0">Greymon coefficient value for Channel 0</param>
		/// <param name="coefficientChannel1">Greymon coefficient value for Channel 1</param>
		public void OnWriteGreymonCoefficients(double coefficientChannel0, double coefficientChannel1)
		{
			this.WriteCoefficients((args) =>
																	 {
																		 model.WriteGreymonCoefficients((double)args[0], (double)args[1]);
																	 },
																	coefficientChannel0,
																	coefficientChannel1);
			this.OnReadGreymonSensorParameters();
		}

		/// <summary>
		/// Writes Dipro coefficient
		/// </summary>
		/// <param name="coefficient">Dipro coefficient value</param>
		public void OnWriteDiproCoefficient(double coefficient)
		{
			this.WriteCoefficients((args) =>
																	 {
																		 model.WriteDiproCoefficient((double)args[0]);
																	 },
																	coefficient);
			this.OnReadDiproSensorParameters();
		}

		/// <summary>
		/// Writes Charlie coefficient
		/// </summary>
		/// <param name="coefficient">Charlie coefficient value</param>
		public void OnWriteCharlieCoefficient(double coefficient)
		{
			this.WriteCoefficients((args) =>
																	 {
																		 model.WriteCharlieCoefficient((double)args[0]);
																	 },
																	coefficient);
			this.OnReadCharlieSensorParameters();
		}

		/// <summary>
		/// Reads Charlie configuration
		/// </summary>
		public void OnReadCharlieConfiguration()
		{
			this.ReadSensorConfiguration(() => this.model.ReadCharlieSensorConfiguration());
		}

		/// <summary>
		/// Reads Poliwag configuration
		/// </summary>
		public void OnReadPoliwagConfiguration()
		{
			this.ReadSensorConfiguration(() => this.model.ReadPoliwagSensorConfiguration());
		}

		/// <summary>
		/// Reads Pupumon configuration
		/// </summary>
		public void OnReadPupumonConfiguration()
		{
			this.ReadSensorConfiguration(() => this.model.ReadPupumonSensorConfiguration());
		}

		/// <summary>
		/// Reads Dipro configuration
		/// </summary>
		public void OnReadDiproConfiguration()
		{
			this.ReadSensorConfiguration(() => this.model.ReadDiproSensorConfiguration());
		}

		/// <summary>
		/// Reads Greymon configuration
		/// </summary>
		public void OnReadGreymonConfiguration()
		{
			this.ReadSensorConfiguration(() => this.model.ReadGreymonSensorConfiguration());
		}

		private void WriteCoefficients(WriteCoefficientsMethod write, params object[] args)
		{
			try
			{
				write.Invoke(args);
			}
			catch (ArgumentOutOfRangeException outOfRangeException)
			{
				this.view.ShowWarningDialog(outOfRangeException.Message);
			}
			catch (PapiException papiException)
			{
				this.view.ShowWarningDialog(papiException.Message);
			}
		}

		private void Calibrate(CalibrationMethod calibration, params object[] args)
		{
			try
			{
				calibration.Invoke(args);
			}
			catch (ArgumentOutOfRangeException outOfRangeException)
			{
				this.view.ShowWarningDialog(outOfRangeException.Message);
			}
			catch (PapiException papiException)
			{
				this.view.ShowWarningDialog(papiException.Message);
			}
		}

		private void ReadSensorParameters(ReadSensorParametersMethod readParameters)
		{
			try
			{
				var data = readParameters();

				var luminance = this.model.ReadLuminance();
				this.view.UpdateParameters(data, luminance);
				this.view.UpdateValidationResultVisibility(true);
			}
			catch (PapiException papiException)
			{
				this.view.UpdateValidationResultVisibility(false);
				this.view.ShowWarningDialog(papiException.Message);
			}
		}

		private void ReadSensorConfiguration(ReadSensorConfigurationMethod readConfiguration)
		{
			try
			{
				var configuration = readConfiguration();
				this.view.UpdateConfiguration(configuration);
			}
			catch (InvalidOperationException invalidOperationException)
			{
				this.view.ShowWarningDialog(invalidOperationException.Message);
			}
		}

		private void OnTestingAvailabilityChanged(object sender, TestingAvailabilityChangedEventArgs e)
		{
			if (!e.IsProductConnected)
			{
				this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.ALS_ProductNotConnected);
				return;
			}

			if (!e.DataPackageAvailable)
			{
				this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.ALS_DataPackageNotAvailable);
				return;
			}

			if (!e.HasProductAmbientLightSensor)
			{
				this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.ALS_ProductWithoutSensor);
				return;
			}

			if (e.SensorType == null)
			{
				this.view.SetViewState(ViewState.WarningWithoutProperties, Resources.ALS_CannotDetermineSensorType);
				return;
			}

			if (!e.IsModeValid)
			{
				this.view.SetViewState(ViewState.Warning, Resources.ALS_ChangeProductMode);
			}
			else
			{
				this.view.SetViewState(ViewState.Normal);
			}

			this.view.UpdateView(e.SensorType.Value);
		}

		private delegate void CalibrationMethod(params object[] args);

		private delegate object ReadSensorConfigurationMethod();

		private delegate object ReadSensorParametersMethod();

		private delegate void WriteCoefficientsMethod(params object[] args);
	}
}
