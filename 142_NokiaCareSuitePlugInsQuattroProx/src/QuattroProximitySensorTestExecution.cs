/*
 * Takes one proximity reading over the given test's connection and turns it into a status holding
 * a covered flag and a crosstalk value.
 */
using System;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.PlugIns.QuattroProximitySensorTest.Properties;
using Nokia.Chi.Product.Sensors;

namespace Nokia.CareSuite.PlugIns.QuattroProximitySensorTest
{
    public class QuattroProximitySensorTestExecution
    {
        #region Member Variables

        IChiTest chiTest;

        #endregion

        public QuattroProximitySensorTestExecution(IChiTest chiTest)
        {
            // Rejecting null here means Measure can use chiTest without checking it.
            if (chiTest == null) { throw new ArgumentNullException("chiTest"); }

            this.chiTest = chiTest;
        }

        public ProximitySensorStatus Measure()
        {
            // Each call creates and initializes a new sensor object before reading, so no sensor
            // object is kept between measurements.
            var chiSensor = ChiSensors.CreateInstance(chiTest.GetConnection());
            chiSensor.Initialize();
            var proximityValue = chiSensor.ProximityValueRead();


            // The status counts as covered only when the sensor reports Face.
            return new ProximitySensorStatus
            {
                IsCovered = proximityValue.SensorStatus == ProximitSensorStatus.Face,

                Crosstalk =  (int)proximityValue.RawValue
            };
        }
       

    }
}
