/*
 * Holds a programming failure as an unsigned code with its identifier string, message and tip.
 * Only the message can be changed after construction, and the code can also be shown as
 * fixed-width hex.
 */
namespace Nokia.CareSuite.PlugIns.PelravikRecovery.PelravikFactory
{
    public sealed class PelravikProgrammingError
    {
        internal PelravikProgrammingError(uint errorCode, string errorIdString, string message, string errorTip)
        {
            Code = errorCode;
            IdString = errorIdString;
            Message = message;
            Tip = errorTip;
        }

        public uint Code { get; private set; }

        public string IdString { get; private set; }

        public string Message { get; set; }

        public string Tip { get; private set; }

        public string GetHexCode
        {
            get
            {
                // Pads to eight uppercase hex digits, so a code of 255 gives 0x000000FF.
                return "0x" + Code.ToString("X8"); // "X6" makes 6 chars and in some events it gives bigger strings.
            }
        }
    }
}
