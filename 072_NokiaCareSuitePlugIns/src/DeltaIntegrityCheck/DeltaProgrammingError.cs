/*
 * Holds one Delta programming error: its numeric code, identifier string, message and tip; only
 * Message can be changed after construction.
 */
using System;

namespace Nokia.CareSuite.PlugIns.DeltaIntegrityCheck
{
    public sealed class DeltaProgrammingError
    {

        internal DeltaProgrammingError(uint errorCode, string errorIdString, string message, string errorTip)
        {
            Code = errorCode;
            IdString = errorIdString;
            Message = message;
            Tip = errorTip;
        }

        [System.CLSCompliant(false)]
        public uint Code { get; private set; }

        public string IdString { get; private set; }

        public string Message { get; set; }

        public string Tip { get; private set; }

        public string GetHexCode
        {
            // Formats the code as eight upper-case hex digits with a 0x prefix, so 255 gives
            // 0x000000FF.
            get { return "0x" + Code.ToString("X8"); }
        }
    }
}
