/*
 * Response to a load of RF calibration values, carrying only the inherited status and info, with
 * SubBlockType identifying it.
 */
namespace Nokia.NtaBlockLibrary
{
    public sealed class RfCalibrationValuesLoadResponse : ResponseSubBlock
    {
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.RfCalibrationValuesLoadResponse; }
        }

        public RfCalibrationValuesLoadResponse()
            :
            base()
        { }
        public RfCalibrationValuesLoadResponse(int status, int info)
            :
            base(status, info)
        { }
    }
}
