/*
 * Serializable holder for the id string and tip of a Sirrah programming error, set once by the
 * internal constructor and read-only afterwards.
 */
using System;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish.RefurbishDialog
{
    [Serializable]
    internal sealed class SirrahProgrammingException
    {
        internal SirrahProgrammingException(Int32 errorCode, String errorIdString, String message, String errorTip)
        {
            ErrorIdString = errorIdString;
            ErrorTip = errorTip;
        }

        public String ErrorTip { get; private set; }

        public String ErrorIdString { get; private set; }

        public String GetHexCode
        {
            get { return "0x"; }
        }
    }
}
