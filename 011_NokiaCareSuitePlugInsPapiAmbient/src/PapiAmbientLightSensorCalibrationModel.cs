#region Using directives

using System;
using System.Runtime.InteropServices;

using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Model;
using Nokia.CareSuite.ProductAdaptation;

using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties;
using Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Tools;

using Nokia.CareSuite.ProductModeManagement;

using Nokia.CareSuite.Reporting.ActionReporting;

#endregion

namespace Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration
{
    #region Internals

    /// <summary> Ambient light sensor calibration model class </summary>
    internal sealed class PapiAmbientLightSensorCalibrationModel : IPapiAmbientLightSensorCalibrationModel, IActivatable
    {
        #region Fields

        /// <summary> Data package. </summary>
        private readonly IDataPackage dataPackage;

        /// <summary> Action reporting. </summary>
        private readonly IActionReporting actionReporting;

        /// <summary> Product mode manager. </summary>
        private readonly IPapiProductModeManager productModeManager;

        /// <summary> Product accessor. </summary>
        private readonly IProductAccessor productAccessor;

        /// <summary> Papi. </summary>
        private readonly IPapi papi;

        #endregion

        #region Constructors

        /// <summary> Initializes a new instance of the <see cref="PapiAmbientLightSensorCalibrationModel"/> class. </summary>
        /// <param name="papi"> Papi. </param>
        /// <param name="dataPackage"> Data package. </param>
        /// <param name="actionReporting"> Action reporting. </param>
        /// <param name="productModeManager"> Product mode manager. </param>
        public PapiAmbientLightSensorCalibrationModel(IPapi papi, IDataPackage dataPackage, IActionReporting actionReporting, IPapiProductModeManager productModeManager) :
            this(papi, dataPackage, actionReporting, productModeManager, new ProductAccessor(papi, dataPackage))
        {
        }

        /// <summary> Initializes a new instance of the <see cref="PapiAmbientLightSensorCalibrationModel"/> class. </summary>
        /// <param name="papi"> Papi. </param>
        /// <param name="dataPackage"> Data package. </param>
        /// <param name="actionReporting"> Action reporting. </param>
        /// <param name="productModeManager"> Product mode manager. </param>
        /// <param name="productAccessor"> Product accessor. </param>
        internal PapiAmbientLightSensorCalibrationModel(IPapi papi, IDataPackage dataPackage, IActionReporting actionReporting, IPapiProductModeManager productModeManager, IProductAccessor productAccessor)
        {
            if (dataPackage == null)
            {
                throw new ArgumentNullException("dataPackage");
            }

            if (actionReporting == null)
            {
                throw new ArgumentNullException("actionReporting");
            }

            if (productModeManager == null)
            {
                throw new ArgumentNullException("productModeManager");
            }

            if (productAccessor == null)
            {
                throw new ArgumentNullException("productAccessor");
            }

            if (papi == null)
            {
                throw new ArgumentNullException("papi");
            }

            this.dataPackage = dataPackage;
            this.actionReporting = actionReporting;
            this.productAccessor = productAccessor;
            this.productModeManager = productModeManager;
            this.papi = papi;
        }

        #endregion

        #region Events

        /// <summary> Occurs when testing availability changes. </summary>
        public event EventHandler<TestingAvailabilityChangedEventArgs> TestingAvailabilityChanged;

        #endregion

        #region Properties

        /// <summary> Gets the type of sensor. </summary>
        /// <value> The type of sensor. </value>
        public AmbientLightSensorType SensorType
        {
            get { return this.productAccessor.SensorType; }
        }

        #endregion

        #region Methods

        /// <summary> Reads the luminance from ambient light sensor. </summary>
        public int ReadLuminance()
        {
            try
            {
                return this.productAccessor.ReadLuminance();
            }
            catch (COMException comException)
            {
                throw new PapiException(Nokia.CareSuite.PlugIns.PapiAmbientLightSensorCalibration.Properties.Resources.ALS_ReadLuminance_Failed, comException);
            }
        }

        /// <summary> Activates this plug-in. This is called after plug-in is completely initialized. </summary>
        public void Activate()
        {
            this.productAccessor.Reset();
            this.productAccessor.StateChanged += this.OnProductAccessorStateChanged;
            this.dataPackage.CurrentDataPackageChanged += this.OnCurrentDataPackageChanged;
            this.productModeManager.ProductModeChanged += this.OnProductModeChanged;
            this.CheckTestingAvailability(this.dataPackage.CurrentDataPackage);
        }

        /// <summary> Deactivates this plug-in. This is called when model is closed or before plugin is removed. </summary>
        public void Deactivate()
        {
            this.productAccessor.StateChanged -= this.OnProductAccessorStateChanged;
            this.dataPackage.CurrentDataPackageChanged -= this.OnCurrentDataPackageChanged;
            this.productModeManager.ProductModeChanged -= this.OnProductModeChanged;
        }

        /// <summary> Calibrates pupumon sensor. </summary>
        public void CalibratePupumonSensor(int referenceValue)
        {
            this.Calibrate(args => this.productAccessor.CalibratePupumonSensor((int)args[0]), referenceValue);
        }

        /// <summary> Calibrates poliwag sensor. </summary>
        public void CalibratePoliwagSensor(double referenceValue)
        {
            this.Calibrate(args => this.productAccessor.CalibratePoliwagSensor((double)args[0]), referenceValue);
        }

        /// <summary> Calibrates greymon sensor. </summary>
        public void CalibrateGreymonSensor(int referenceValueChannel0, int referenceValueChannel1)
        {
            this.Calibrate(args => this.productAccessor.CalibrateGreymonSensor((int)args[0], (int)args[1]), referenceValueChannel0, referenceValueChannel1);
        }

        /// <summary> Calibrates dipro sensor. </summary>
        public void CalibrateDiproSensor(int referenceValue)
        {
            this.Calibrate(args => this.productAccessor.CalibrateDiproSensor((int)args[0]), referenceValue);
        }

        /// <summary> Calibrates charlie sensor. </summary>
        public void CalibrateCharlieSensor(int referenceValue)
        {
            this.Calibrate(args => this.productAccessor.CalibrateCharlieSensor((int)args[0]), referenceValue);
        }

        /// <summary> Writes the pupumon coefficient. </summary>
        public void WritePupumonCoefficient(double coefficient)
        {
            this.WriteCoefficients(args => this.productAccessor.WritePupumonSensorCoefficient((double)args[0]), coefficient);
        }

        /// <summary> Writes the poliwag coefficient. </summary>
        public void WritePoliwagCoefficient(double coefficient)
        {
            this.WriteCoefficients(args => this.productAccessor.WritePoliwagSensorCoefficient((double)args[0]), coefficient);
        }
        /// <summary> Writes the greymon coefficients. </summary>
        public void WriteGreymonCoefficients(double coefficientChannel0, double coefficientChannel1)
        {
            this.WriteCoefficients(args => this.productAccessor.WriteGreymonSensorCoefficients((double)args[0], (double)args[1]), coefficientChannel0, coefficientChannel1);
        }

        /// <summary> Writes the dipro coefficient. </summary>
        public void WriteDiproCoefficient(double coefficient)
        {
            this.WriteCoefficients(args => this.productAccessor.WriteDiproSensorCoefficient((double)args[0]), coefficient);
        }

        /// <summary> Writes the charlie coefficient. </summary>
        public void WriteCharlieCoefficient(double coefficient)
        {
            this.WriteCoefficients(args => this.productAccessor.WriteCharlieSensorCoefficient((double)args[0]), coefficient);
        }

        /// <summary> Reads the pupumon sensor parameters. </summary>
        /// <returns> Pupumon sensor parameters. </returns>
        public PupumonSensorParameters ReadPupumonSensorParameters()
        {
            return (PupumonSensorParameters)this.ReadSensorParameters(args => this.productAccessor.ReadPupumonSensorParameters());
        }

        /// <summary> Reads the poliwag sensor parameters. </summary>
        /// <returns> Poliwag sensor parameters. </returns>
        public PoliwagSensorParameters ReadPoliwagSensorParameters()
        {
            return (PoliwagSensorParameters)this.ReadSensorParameters(args => this.productAccessor.ReadPoliwagSensorParameters());
        }
        /// <summary> Reads the greymon sensor parameters. </summary>
        /// <returns> Greymon sensor parameters. </returns>
        public GreymonSensorParameters ReadGreymonSensorParameters()
        {
            return (GreymonSensorParameters)this.ReadSensorParameters(args =>
                {
                    GreymonSensorConfiguration configuration = this.ReadGreymonSensorConfiguration();

                    GreymonSensorParameters parameters = this.productAccessor.ReadGreymonSensorParameters(
                        configuration.SkipChannelValue[SensorChannel.Channel0],
                        configuration.SkipChannelValue[SensorChannel.Channel1]);

                    return parameters;
                });
        }

        /// <summary> Reads the dipro sensor parameters. </summary>
        /// <returns> Dipro sensor parameters. </returns>
        public DiproSensorParameters ReadDiproSensorParameters()
        {
            return (DiproSensorParameters)this.ReadSensorParameters(args => this.productAccessor.ReadDiproSensorParameters());
        }

        /// <summary> Reads the charlie sensor parameters. </summary>
        /// <returns> Charlie sensor parameters. </returns>
        public CharlieSensorParameters ReadCharlieSensorParameters()
        {
            return (CharlieSensorParameters)this.ReadSensorParameters(args => this.productAccessor.ReadCharlieSensorParameters());
        }

        /// <summary> Reads the pupumon sensor configuration. </summary>
        /// <returns> Pupumon sensor configuration. </returns>
        public PupumonSensorConfiguration ReadPupumonSensorConfiguration()
        {
            return (PupumonSensorConfiguration)this.ReadSensorConfiguration(() => this.productAccessor.ReadPupumonSensorConfiguration());
        }

        /// <summary> Reads the poliwag sensor configuration. </summary>
        /// <returns> Poliwag sensor configuration. </returns>
        public PoliwagSensorConfiguration ReadPoliwagSensorConfiguration()
        {
            return (PoliwagSensorConfiguration)this.ReadSensorConfiguration(() => this.productAccessor.ReadPoliwagSensorConfiguration());
        }

        /// <summary> Reads the greymon sensor configuration. </summary>
        /// <returns> Greymon sensor configuration. </returns>
        public GreymonSensorConfiguration ReadGreymonSensorConfiguration()
        {
            return (GreymonSensorConfiguration)this.ReadSensorConfiguration(() => this.productAccessor.ReadGreymonSensorConfiguration());
        }

        /// <summary> Reads the dipro sensor configuration. </summary>
        /// <returns> Dipro sensor configuration. </returns>
        public DiproSensorConfiguration ReadDiproSensorConfiguration()
        {
            return (DiproSensorConfiguration)this.ReadSensorConfiguration(() => this.productAccessor.ReadDiproSensorConfiguration());
        }

        /// <summary> Reads the charlie sensor configuration. </summary>
        /// <returns> Charlie sensor configuration. </returns>
        public CharlieSensorConfiguration ReadCharlieSensorConfiguration()
        {
            return (CharlieSensorConfiguration)this.ReadSensorConfiguration(() => this.productAccessor.ReadCharlieSensorConfiguration());
        }

        /// <summary> Calibrates charlie resistor. </summary>
        public void CalibrateCharlieResistor()
        {
            try
            {
                this.productAccessor.CalibrateCharlieResistor();
                this.SendSuccessfulReport(Properties.Resources.ALS_Calibration, Properties.Resources.ALS_ResistorCalibration_Successful);
            }
            catch (COMException comException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, comException, Properties.Resources.ALS_ResistorCalibration_Failed);
                throw new PapiException(Properties.Resources.ALS_ResistorCalibration_Failed, comException);
            }
        }

        /// <summary> Writes the charlie resistor correction. </summary>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when valid range dose not match. </exception>
        public void WriteCharlieResistorCorrection(int correction)
        {
            try
            {
                this.productAccessor.WriteCharlieResistorCorrection(correction);
                this.SendSuccessfulReport(Properties.Resources.ALS_Calibration, Properties.Resources.ALS_WriteCorrection_Successful);
            }
            catch (ArgumentOutOfRangeException argOutOfRangeException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, argOutOfRangeException, Properties.Resources.ALS_WriteCorrection_Failed);
                throw;
            }
            catch (COMException comException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, comException, Properties.Resources.ALS_WriteCorrection_Failed);
                throw new PapiException(Properties.Resources.ALS_WriteCorrection_Failed, comException);
            }
        }

        /// <summary> Reads the charlie resistor correction. </summary>
        /// <returns> The charlie resistor correction. </returns>
        public int ReadCharlieResistorCorrection()
        {
            try
            {
                int correction = this.productAccessor.ReadCharlieResistorCorrection();
                this.SendSuccessfulReport(Properties.Resources.ALS_Calibration, Properties.Resources.ALS_ReadCorrection_Successful);
                return correction;
            }
            catch (COMException comException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, comException, Properties.Resources.ALS_ReadCorrection_Failed);
                throw new PapiException(Properties.Resources.ALS_ReadCorrection_Failed, comException);
            }
        }

        #endregion

        #region Helper types

        /// <summary> Calibration method. </summary>
        private delegate void CalibrationMethod(params object[] args);

        #endregion

        #region Private methods

        /// <summary> Calibrates sensor using specified calibration method. </summary>
        /// <param name="calibration"> Method used to calibrate sensor. </param>
        /// <param name="args"> Method arguments. </param>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when a valid argument range dose not match. </exception>
        /// <exception cref="PapiException"> Thrown when the product's calibration failed for some reason. </exception>
        private void Calibrate(CalibrationMethod calibration, params object[] args)
        {
            try
            {
                calibration(args);
                this.SendSuccessfulReport(Properties.Resources.ALS_Calibration, Properties.Resources.ALS_Calibration_Successful);
            }
            catch (ArgumentOutOfRangeException argOutOfRangeException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, argOutOfRangeException, Properties.Resources.ALS_Calibration_Failed);
                throw;
            }
            catch (COMException comException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, comException, Properties.Resources.ALS_Calibration_Failed);
                throw new PapiException(Properties.Resources.ALS_Calibration_Failed, comException);
            }
        }

        /// <summary> Write coefficients delegate. </summary>
        private delegate void WriteCoefficientsMethod(params object[] args);

        /// <summary> Writes the coefficients into the specified sensor. </summary>
        /// <param name="coefficientsWriting"> Method used to write coefficients. </param>
        /// <param name="args"> Method arguments. </param>
        private void WriteCoefficients(WriteCoefficientsMethod coefficientsWriting, params object[] args)
        {
            try
            {
                coefficientsWriting(args);
                this.SendSuccessfulReport(Properties.Resources.ALS_Calibration, Properties.Resources.ALS_WriteCoefficient_Successful);
            }
            catch (ArgumentOutOfRangeException argOutOfRangeException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, argOutOfRangeException, Properties.Resources.ALS_WriteCoefficient_Failed);
                throw;
            }
            catch (COMException comException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, comException, Properties.Resources.ALS_WriteCoefficient_Failed);
                throw new PapiException(Properties.Resources.ALS_WriteCoefficient_Failed, comException);
            }
        }

        /// <summary> Helper delegate </summary>
        private delegate object ReadSensorParametersMethod(params object[] args);

        /// <summary> Reads the parameters from a sensor. </summary>
        /// <param name="readParameters"> Method used to read sensor parameters. </param>
        /// <param name="args"> Method arguments. </param>
        /// <returns> Sensor parameters. </returns>
        private object ReadSensorParameters(ReadSensorParametersMethod readParameters, params object[] args)
        {
            try
            {
                object parameters = readParameters(args);
                this.SendSuccessfulReport(Properties.Resources.ALS_Calibration, Properties.Resources.ALS_ReadParameters_Successful);
                return parameters;
            }
            catch (COMException comException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, comException, Properties.Resources.ALS_ReadParameters_Failed);
                throw new PapiException(Properties.Resources.ALS_ReadParameters_Failed, comException);
            }
        }

        /// <summary> Helper delegate </summary>
        /// <returns> Sensor configuration. </returns>
        private delegate object ReadSensorConfigurationMethod();

        /// <summary> Reads the configuration from a sensor. </summary>
        /// <param name="readConfiguration"> Method used to read sensor configuration. </param>
        /// <returns> Sensor configuration. </returns>
        /// <exception cref="InvalidOperationException"> Thrown when reading is failed for some reason. </exception>
        private object ReadSensorConfiguration(ReadSensorConfigurationMethod readConfiguration)
        {
            try
            {
                object configuration = readConfiguration();
                this.SendSuccessfulReport(Properties.Resources.ALS_Calibration, Properties.Resources.ALS_ReadConfiguration_Successful);
                return configuration;
            }
            catch (InvalidOperationException argOutOfRangeException)
            {
                this.SendFailureReport(Properties.Resources.ALS_Calibration, argOutOfRangeException, Properties.Resources.ALS_ReadConfiguration_Failed);
                throw;
            }
        }

        /// <summary> Sends the failure report to users. </summary>
        /// <param name="action"> The action string. </param>
        /// <param name="exception"> The exception to be reported. </param>
        /// <param name="text"> The report text. </param>
        private void SendFailureReport(string action, Exception exception, string text)
        {
            this.actionReporting.Send(new ActionReport(Properties.Resources.ALS_DisplayName, action, ActionStatus.Failed, null, null, this.productAccessor.ProductType, exception, text));
        }

        /// <summary> Sends the successful report to users. </summary>
        /// <param name="action"> The action string. </param>
        /// <param name="text"> The report text. </param>
        private void SendSuccessfulReport(string action, string text)
        {
            this.actionReporting.Send(new ActionReport(Properties.Resources.ALS_DisplayName, action, ActionStatus.Succeeded, null, null, this.productAccessor.ProductType, null, text));
        }

        /// <summary> Checks the testing availability. </summary>
        /// <param name="dataPackageInfo"> The data package info. </param>
        private void CheckTestingAvailability(DataPackageInfo dataPackageInfo)
        {
            PapiProductMode productMode = this.papi.IsProductConnected ? this.productModeManager.GetProductMode() : PapiProductMode.Unknown;
            this.CheckTestingAvailability(dataPackageInfo, this.papi.IsProductConnected, productMode);
        }

        /// <summary> Checks the testing availability. </summary>
        /// <param name="dataPackageInfo"> The data package info. </param>
        /// <param name="productConnected"> A value indicating whether product is connected. </param>
        private void CheckTestingAvailability(DataPackageInfo dataPackageInfo, bool productConnected)
        {
            PapiProductMode productMode = productConnected ? this.productModeManager.GetProductMode() : PapiProductMode.Unknown;
            this.CheckTestingAvailability(dataPackageInfo, productConnected, productMode);
        }

        /// <summary> Checks the testing availability.
        /// Triggers <see cref="TestingAvailabilityChanged"/> event if testing availability changes.
        /// </summary>
        /// <param name="dataPackageInfo"> The data package info. </param>
        /// <param name="productConnected"> A value indicating whether product is connected. </param>
        /// <param name="productMode"> The product mode. </param>
        private void CheckTestingAvailability(DataPackageInfo dataPackageInfo, bool productConnected, PapiProductMode productMode)
        {
            bool isDataPackageLoaded = dataPackageInfo != null;
            bool isProductReady = productMode == PapiProductMode.Local || productMode == PapiProductMode.Test;

            bool isSensorSupported = productConnected && isDataPackageLoaded && this.productAccessor.HasProductAmbientLightSensor;

            AmbientLightSensorType? sensorType;
            try
            {
                sensorType = isSensorSupported ? this.productAccessor.SensorType : (AmbientLightSensorType?)null;
            }
            catch (InvalidOperationException)
            {
                sensorType = null;
            }

            this.OnTestingAvailabilityChanged(new TestingAvailabilityChangedEventArgs(isDataPackageLoaded, isProductReady, productConnected, isSensorSupported, sensorType));
        }

        /// <summary> Called when product accessor state changed. </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> <see cref="Nokia.CareSuite.ProductAdaptation.PapiStateChangedEventArgs" /> instance containing the event data. </param>
        private void OnProductAccessorStateChanged(object sender, PapiStateChangedEventArgs e)
        {
            this.CheckTestingAvailability(this.dataPackage.CurrentDataPackage, e.NewState.IsReady);
        }

        /// <summary> Called when the current data package changed. </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> <see cref="DataPackageEventArgs" /> instance containing the event data. </param>
        private void OnCurrentDataPackageChanged(object sender, DataPackageEventArgs e)
        {
            this.productAccessor.Reset();
            this.CheckTestingAvailability(e.DataPackageInfo);
        }

        /// <summary> Called when product mode changed. </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> <see cref="PapiProductModeChangedEventArgs" /> instance containing the event data. </param>
        private void OnProductModeChanged(object sender, PapiProductModeChangedEventArgs e)
        {
            this.CheckTestingAvailability(this.dataPackage.CurrentDataPackage, this.papi.IsProductConnected, e.ProductMode);
        }

        /// <summary> Triggers <see cref="TestingAvailabilityChanged"/> evenet. </summary>
        /// <param name="args"> <see cref="TestingAvailabilityChangedEventArgs"/> instance containing the event data. </param>
        private void OnTestingAvailabilityChanged(TestingAvailabilityChangedEventArgs args)
        {
            Utilities.TryHandleEvent(this, args, this.TestingAvailabilityChanged);
        }

        #endregion
    }

    #endregion
}
