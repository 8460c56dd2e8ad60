/*
 * Wraps a Sirrah programming error as a BromException, passing the numeric code and message to the
 * base type, keeping an error id string and a tip, and formatting the native Brom code as
 * hexadecimal.
 */
using System;
using Nokia.Sirrah.Flash.Brom;
namespace Nokia.CareSuite.PlugIns.SirrahProductCodeChange.ProductCodeChangeDialog
{
    /// <summary>
    /// Represents an Exception in Programming the Device with Sirrah
    /// </summary>
    internal sealed class SirrahProgrammingException : BromException
    {
        #region Public constructors

        internal SirrahProgrammingException(int errorCode, string errorIdString, string message, string errorTip)
            : base(errorCode, message)
        {
            ErrorIdString = errorIdString;
            ErrorTip = errorTip;
        }

        #endregion

        public string ErrorTip { get; private set; }

        public string ErrorIdString { get; private set; }

        public string GetHexCode
        {
            // The cast to UInt32 shows negative codes as two's complement: an int of -1 gives
            // "0xFFFFFFFF" and 255 gives "0x000000FF".
            get { return "0x" + ((UInt32)(NaitiveBromErrorCode())).ToString("X8"); }
        }
    }
}
