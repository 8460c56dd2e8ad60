/*
 * Holds the id string and tip of a Delta programming error for the refurbish dialog, both set once
 * by the internal constructor. GetHexCode yields the constant text "0x".
 */
namespace Nokia.CareSuite.PlugIns.DeltaRefurbish.RefurbishDialog
{
    internal sealed class DeltaProgrammingException
    {
        internal DeltaProgrammingException(int errorCode, string errorIdString, string message, string errorTip)
        {
            ErrorIdString=errorIdString;
            ErrorTip=errorTip;
        }


        public string ErrorTip
        {
            get;
            private set;
        }

        public string ErrorIdString
        {
            get;
            private set;
        }

        public string GetHexCode
        {
            get
            {
                return "0x";
            }
        }
    }
}
