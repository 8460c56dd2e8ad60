using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Request sub block of a proximity sensor calibration: the calibration points to measure.
    /// </summary>
    public sealed class ProximityCalibrateRequest : SubBlock
    {
        private readonly List<ProximityCalibrationPoint> sensorCalibPoints = new List<ProximityCalibrationPoint>();

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ProximityCalibrateRequest; }
        }

        /// <summary>
        /// Gets the calibration points.
        /// </summary>
        public List<ProximityCalibrationPoint> SensorCalibPoints
        {
            get { return sensorCalibPoints; }
        }
    }
}
