/*
 * Exception form of a programming failure. The base type keeps the message and the signed code,
 * and this type adds the identifier string, the tip and a fixed-width hex view of the code.
 */
using Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation;

namespace Nokia.CareSuite.PlugIns.PelravikRecovery.RecoveryDialog
{
    internal sealed class PelravikProgrammingException : ProgrammingException
    {
        internal PelravikProgrammingException(int errorCode, string errorIdString, string message, string errorTip)
            : base(message, errorCode)
        {
            ErrorIdString = errorIdString;
            ErrorTip = errorTip;
        }

        public string ErrorTip { get; private set; }

        public string ErrorIdString { get; private set; }

        public string GetHexCode
        {
            get
            {
                // Casting to uint prints negative codes as their bit pattern, so -1 gives
                // 0xFFFFFFFF.
                return "0x" + ((uint)ErrorCode).ToString("X8"); // "X6" makes 6 chars and in some events it gives bigger strings.
            }
        }
    }
}
