/*
 * Runs one gyroscope calibration pass over the test connection and turns the device's scaled
 * integer results into display strings. Calibrate initializes sensor and camera services, resets
 * calibration, takes a partial reading, warms the device with repeated self-test reads, shuts the
 * camera down and fetches the complete result. Before each stage it raises NewStepStarted so a
 * listener can show the step text. Status failures surface as InvalidOperationException, and both
 * services are released in the finally block once the try is entered.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.PlugIns.ChiGyroscopeCalibration;
using Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration.Properties;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi;
using Nokia.Chi.Connectivity;
using Nokia.Chi.Product.Camera;
using Nokia.Chi.Product.Selftest;
using Nokia.Chi.Product.Sensors;
using System.Globalization;

namespace Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration
{
    public class QuattroGyroscopeCalibrationExecution
    {
        /// <summary>
        /// Each service used in Calibrate and WarmUp is created from this object's connection.
        /// </summary>
        private IChiTest chiTest;

        [CLSCompliant(false)]
        public QuattroGyroscopeCalibrationExecution(IChiTest chiTest)
        {
            if (chiTest == null)
            {
                throw new ArgumentNullException("chiTest");
            }
            this.chiTest = chiTest;
        }
        /// <summary>
        /// Raised synchronously on the calling thread before each of the three stages, carrying the
        /// stage's resource text.
        /// </summary>
        public event EventHandler<StepEventArgs> NewStepStarted;

        public GyroscopeCalibrationData Calibrate()
        {
            IChiSensors chiSensors = ChiSensors.CreateInstance(chiTest.GetConnection());
            IChiCamera chiCamera = ChiCamera.CreateInstance(chiTest.GetConnection());
            (chiSensors as IInitializable).Initialize();
            (chiCamera as IInitializable).Initialize();
            try
            {

            RaiseNewStepStarted(Resources.Progress_PreCalibration);
            chiSensors.GyroscopeCalibrationReset();
            // The partial result is kept because its per-axis temperature coefficients are the
            // baseline subtracted in the coefficient calculation below.
            GyroscopeCalibrationDataItem calibrationDataItem = chiSensors.GyroscopeCalibrationPartial();
            if (calibrationDataItem.CalibrationStatus != CalibrationStatus.CalibrationOK)
            {
                throw new InvalidOperationException("Calibration failed.");
            }

            RaiseNewStepStarted(Resources.Progress_WarmingUp);
            WarmUp();

            RaiseNewStepStarted(Resources.Progress_Completing);
            chiCamera.CameraShutdown();
            GyroscopeCalibrationDataList calibrationData = chiSensors.GyroscopeCalibrationComplete();
            // An OK status with no data points still fails; a non-OK status that does carry points
            // is reported as a too-small temperature delta, otherwise as a generic failure.
            if (calibrationData.CalibrationStatus != CalibrationStatus.CalibrationOK || calibrationData.GyroscopeCalibrationDataPoints.Count == 0)
            {
                if (calibrationData.GyroscopeCalibrationDataPoints.Count > 0)
                {
                    throw new InvalidOperationException("Temperature delta too low. Please cool down device.");
                }
                throw new InvalidOperationException("Calibration failed.");
            }

            var retVal = new GyroscopeCalibrationData();
            // The raw values are divided back to units: temperature and delta by 10, offsets by
            // 100, standard deviations by 1000. E.g. Temperature 253 gives "25.3" and
            // XOffsetSample -1234 gives "-12.34"; invariant culture keeps the decimal point a dot.
            retVal.Temperature = String.Format(CultureInfo.InvariantCulture, "{0:N1}", calibrationData.GyroscopeCalibrationDataPoints[0].Temperature / 10.0);
            retVal.TemperatureDelta = String.Format(CultureInfo.InvariantCulture, "{0:N1}", calibrationData.GyroscopeCalibrationDataPoints[0].TemperatureDelta / 10.0);
            retVal.SampleCount = String.Format(CultureInfo.InvariantCulture, "{0}", calibrationData.GyroscopeCalibrationDataPoints[0].SampleCount);
            retVal.OffsetSampleX = String.Format(CultureInfo.InvariantCulture, "{0:N2}", calibrationData.GyroscopeCalibrationDataPoints[0].XOffsetSample / 100.0);
            retVal.OffsetSampleY = String.Format(CultureInfo.InvariantCulture, "{0:N2}", calibrationData.GyroscopeCalibrationDataPoints[0].YOffsetSample / 100.0);
            retVal.OffsetSampleZ = String.Format(CultureInfo.InvariantCulture, "{0:N2}", calibrationData.GyroscopeCalibrationDataPoints[0].ZOffsetSample / 100.0);
            retVal.OffsetSampleStdDevX = String.Format(CultureInfo.InvariantCulture, "{0:N3}", calibrationData.GyroscopeCalibrationDataPoints[0].XOffsetSampleStDev / 1000.0);
            retVal.OffsetSampleStdDevY = String.Format(CultureInfo.InvariantCulture, "{0:N3}", calibrationData.GyroscopeCalibrationDataPoints[0].YOffsetSampleStDev / 1000.0);
            retVal.OffsetSampleStdDevZ = String.Format(CultureInfo.InvariantCulture, "{0:N3}", calibrationData.GyroscopeCalibrationDataPoints[0].ZOffsetSampleStDev / 1000.0);
            // The X coefficient's change between partial and complete results, divided by the
            // temperature delta and by 10. E.g. 500 then 800 with TemperatureDelta 150: 300 / 150
            // / 10 = 0.2, shown as "0.200". The double cast makes the division fractional.
            var xDelta = (double)(calibrationData.GyroscopeCalibrationDataPoints[0].XTempCoeffisient - calibrationDataItem.GyroscopeCalibrationDataPoint.XTempCoeffisient);
            var xOffsetChangePerC = ((xDelta / calibrationData.GyroscopeCalibrationDataPoints[0].TemperatureDelta) / 10.0);
            retVal.ZRLvsTempCoefficientX = String.Format(CultureInfo.InvariantCulture, "{0:N3}", xOffsetChangePerC);
            // Y and Z repeat the X calculation with their own coefficients.
            var yDelta = (double)(calibrationData.GyroscopeCalibrationDataPoints[0].YTempCoeffisient - calibrationDataItem.GyroscopeCalibrationDataPoint.YTempCoeffisient);
            var yOffsetChangePerC = ((yDelta / calibrationData.GyroscopeCalibrationDataPoints[0].TemperatureDelta) / 10.0);
            retVal.ZRLvsTempCoefficientY = String.Format(CultureInfo.InvariantCulture, "{0:N3}", yOffsetChangePerC);
            var zDelta = (double)(calibrationData.GyroscopeCalibrationDataPoints[0].ZTempCoeffisient - calibrationDataItem.GyroscopeCalibrationDataPoint.ZTempCoeffisient);
            var zOffsetChangePerC = ((zDelta / calibrationData.GyroscopeCalibrationDataPoints[0].TemperatureDelta) / 10.0);
            retVal.ZRLvsTempCoefficientZ = String.Format(CultureInfo.InvariantCulture, "{0:N3}", zOffsetChangePerC);

            return retVal;
            }
            finally
            {
                (chiSensors as IReleasable).Release();
                (chiCamera as IReleasable).Release();
            }
        }
        /// <summary>
        /// Keeps the device busy with twenty reads of the same extended self-test result through
        /// its own self-test service, initialized and released around the loop.
        /// </summary>
        private void WarmUp()
        {
            IChiSelftest chiSelftest = ChiSelftest.CreateInstance(chiTest.GetConnection());
            (chiSelftest as IInitializable).Initialize();
            for (int i = 0; i < 20; i++)
            {
                chiSelftest.ReadExtDetailedTestResults(139, true);
            }
            (chiSelftest as IReleasable).Release();
        }

        private void RaiseNewStepStarted(string message)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            EventHandler<StepEventArgs> handler = NewStepStarted;
            if (handler != null)
            {
                handler(this, new StepEventArgs(message));
            }
        }
    }
}
