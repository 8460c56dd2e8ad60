/*
 * Response for GSM RX gain calibration with no fields of its own. Each constructor forwards
 * whatever combination of status, info and the ushort data list it is given to
 * ResponseSubBlockData, and SubBlockType identifies the reply.
 */
#region Using Directives

using System.Collections.Generic;
#endregion

namespace Nokia.NtaBlockLibrary
{
    public sealed class GsmRXGainCalibResponse : ResponseSubBlockData
    {
        public GsmRXGainCalibResponse()
            :
            base()
        { }

        public GsmRXGainCalibResponse(List<ushort> data)
            :
            base(data)
        { }

        public GsmRXGainCalibResponse(int status, int info)
            :
            base(status, info)
        { }

        public GsmRXGainCalibResponse(int status, int info, List<ushort> data)
            :
            base(status, info, data)
        { }
        public override SubBlockType SubBlockType
        {
            get { return SubBlockType.GsmRXGainCalibResponse; }
        }
    }
}
