using System.Collections.Generic;

namespace Nokia.NtaBlockLibrary
{
    /// <summary>
    /// Represents a ProximityRawMeasureResponse instrument sub block
    /// </summary>
    public sealed class ProximityRawMeasureResponse : ResponseSubBlock
    {
        public ProximityRawMeasureResponse()
        {
        }

        public ProximityRawMeasureResponse(int status, int info, List<byte> rawData)
            : base(status, info)
        {
            RawData = rawData;
        }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.ProximityRawMeasureResponse; }
        }

        /// <summary>
        /// Raw reading of the sensor, low byte first.
        /// </summary>
        public List<byte> RawData { get; set; }
    }
}
