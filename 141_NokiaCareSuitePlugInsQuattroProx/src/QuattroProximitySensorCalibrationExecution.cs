using System;
using System.Diagnostics.CodeAnalysis;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.Chi.Product.Sensors;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorCalibration
{
    /// <summary>
    /// Proximity sensor calibration execution class
    /// </summary>
    public class QuattroProximitySensorCalibrationExecution
    {
        private IChiTest chiTest;

        /// <summary>
        /// Initializes a new instance of the QuattroProximitySensorCalibrationExecution class
        /// </summary>
        /// <param name="chiTest">chi test to operate on</param>
        [CLSCompliant(false)]
        public QuattroProximitySensorCalibrationExecution(IChiTest chiTest)
        {
            this.chiTest = chiTest;
        }

        /// <summary>
        /// Request the Proximity Sensor Calibration with preset values on the target device
        /// </summary>
        /// <returns>the Proximity Sensor Calibration on the target device</returns>
        public ProximityCrosstalkCalibrationResult Calibrate()
        {
            // A fresh sensor interface is created and initialized on every call, so each
            // calibration uses the connection current at that moment.
            IChiSensors chiSensors = ChiSensors.CreateInstance(chiTest.GetConnection());
            chiSensors.Initialize();
            // The argument 0 is passed as given; its meaning is decided by the sensor library.
            return chiSensors.ProximityCrosstalkCalibration(0);
        }

        /// <summary>
        /// Perform connected device proximity measurement
        /// </summary>
        /// <returns>measured result</returns>
        public int Measure()
        {
            IChiSensors chiSensors = ChiSensors.CreateInstance(chiTest.GetConnection());
            chiSensors.Initialize();
            ProximityMeasurement proximitySensorSampleRsp = chiSensors.ProximityValueRead();
            // RawValue is cast to int, so a value outside the int range would not keep its value.
            return (int)proximitySensorSampleRsp.RawValue;
        }
    }
}
