/*
 * Reads one accelerometer sample through the sensor interface and turns it into coordinates,
 * throwing when the phone reports a nonzero status. The worker calls ReadGravityCoordinates on
 * each pass of its loop, and it catches the exception thrown here and reports it as an error.
 */
namespace Nokia.CareSuite.PlugIns.QuattroAccelerometerTest {
    using System;
    using Nokia.Chi.Connectivity;
    using Nokia.Chi.Product.Sensors;
    using Nokia.RD.MessageAPI.SosTest.Tables;

    public class QuattroAccelerometerTestExecution : IQuattroAccelerometerTestExecution {
        private IChiSensors chiSensors;

        [System.CLSCompliant(false)]
        public QuattroAccelerometerTestExecution(IChiSensors chiSensors) {
            if (chiSensors == null) {
                throw new ArgumentNullException("chiSensors");
            }

            this.chiSensors = chiSensors;
        }

        public AccelerometerCoordinates ReadGravityCoordinates() {
            var accelerometerValue = chiSensors.AccelerometerValueRead();
            // Only a status of 0 is accepted. Any other value is formatted as a TsTestStatus in
            // the message.
            if (accelerometerValue.ValueReadStatus != 0) {
                throw new ChiDeviceException(string.Format("Phone returned invalid response: {0}", (TsTestStatus)accelerometerValue.ValueReadStatus));
            }

            return new AccelerometerCoordinates {
                GravityX = accelerometerValue.XAxis,
                GravityY = accelerometerValue.YAxis,
                GravityZ = accelerometerValue.ZAxis
            };
        }
    }
}
