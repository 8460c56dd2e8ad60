namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Represents a ProximityUnitMeasureResponse instrument sub block
    /// </summary>
    public sealed class ProximityUnitMeasureResponse : ResponseSubBlock
    {
        public ProximityUnitMeasureResponse()
        {
        }

        public ProximityUnitMeasureResponse(int status, int info, int sensorStatus)
            : base(status, info)
        {
            SensorStatus = sensorStatus;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ProximityUnitMeasureResponse; }
        }

        /// <summary>
        /// State of the sensor: 1 = an object is near.
        /// </summary>
        public int SensorStatus { get; set; }
    }
}
