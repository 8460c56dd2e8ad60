namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Response sub block of an ambient light sensor measurement in units.
    /// </summary>
    public sealed class ALSUnitMeasurementResponse : ResponseSubBlock
    {
        public ALSUnitMeasurementResponse()
        {
        }

        public ALSUnitMeasurementResponse(int status, int info, long unitData)
            : base(status, info)
        {
            UnitData = unitData;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ALSUnitMeasurementResponse; }
        }

        /// <summary>
        /// Gets or sets the measured light level (thousandths of a lux).
        /// </summary>
        public long UnitData { get; set; }
    }
}
