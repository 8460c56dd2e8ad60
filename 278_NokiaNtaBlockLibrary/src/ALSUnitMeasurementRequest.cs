namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Request sub block of an ambient light sensor measurement in units (thousandths of a lux).
    /// </summary>
    public sealed class ALSUnitMeasurementRequest : SubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ALSUnitMeasurementRequest; }
        }

        /// <summary>
        /// Gets or sets the time (ms) to measure.
        /// </summary>
        public ushort Time { get; set; }
    }
}
