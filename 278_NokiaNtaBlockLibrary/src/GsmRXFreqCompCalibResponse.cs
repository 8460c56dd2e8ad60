/*
 * Response for GSM RX frequency compensation calibration. The four constructors forward any
 * combination of status, info and a list of 16-bit data words to ResponseSubBlockData, and
 * SubBlockType marks the kind.
 */
#region Using Directives
using System.Collections.Generic;
#endregion

namespace Nokia.NtaBlockLibrary
{
    public sealed class GsmRXFreqCompCalibResponse : ResponseSubBlockData
    {
        public GsmRXFreqCompCalibResponse()
            : base()
        { }

        public GsmRXFreqCompCalibResponse(List<ushort> data)
            : base(data)
        { }

        public GsmRXFreqCompCalibResponse(int status, int info)
            : base(status, info)
        { }

        public GsmRXFreqCompCalibResponse(int status, int info, List<ushort> data)
            : base(status, info, data)
        { }

        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXFreqCompCalibResponse; }
        }
    }
}
