/*
 * Describes one Delta programming error by numeric code, id string, message and tip. All four are
 * set by the internal constructor, and only Message can be changed afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaRefurbish
{
    public sealed class DeltaProgrammingError
    {
        internal DeltaProgrammingError(uint errorCode, string errorIdString, string message, string errorTip)
        {
            Code=errorCode;
            IdString=errorIdString;
            Message=message;
            Tip=errorTip;
        }


        [CLSCompliant(false)]
        public uint Code
        {
            get;
            private set;
        }

        public string IdString
        {
            get;
            private set;
        }

        public string Message
        {
            get;
            set;
        }

        public string Tip
        {
            get;
            private set;
        }

        public string GetHexCode
        {
            get
            {
                // X8 pads to eight upper-case hex digits, so code 26 gives "0x0000001A".
                return "0x"+Code.ToString("X8");
            }
        }
    }
}
