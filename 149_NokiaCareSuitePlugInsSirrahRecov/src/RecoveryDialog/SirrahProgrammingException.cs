/*
 * Brom exception that carries an error id string and a tip text alongside the base code and
 * message, and exposes the native code as hex text.
 */
using Nokia.Sirrah.Flash.Brom;

namespace Nokia.CareSuite.PlugIns.SirrahRecovery.RecoveryDialog
{
    internal sealed class SirrahProgrammingException : BromException
    {
        internal SirrahProgrammingException(int errorCode, string errorIdString, string message, string errorTip)
            : base(errorCode, message)
        {
            ErrorIdString = errorIdString;
            ErrorTip = errorTip;
        }

        public string ErrorTip { get; private set; }

        public string ErrorIdString { get; private set; }

        public string GetHexCode
        {
            // Casts the value from NaitiveBromErrorCode to uint and prints eight uppercase hex
            // digits, so 255 gives "0x000000FF" and -1 gives "0xFFFFFFFF".
            get { return "0x" + ((uint)NaitiveBromErrorCode()).ToString("X8"); }
        }
    }
}
