using Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation;

namespace Nokia.CareSuite.PlugIns.PelravikRefurbish.RefurbishDialog
{
    /// <summary>
    /// Provides information about a failed programming operation.
    /// </summary>
    internal sealed class PelravikProgrammingException : ProgrammingException
    {
        /// <summary>
        /// Programming exception constructor.
        /// </summary>
        /// <param name="errorCode">Error code.</param>
        /// <param name="errorIdString">Description of the error.</param>
        /// <param name="message">Additional message.</param>
        /// <param name="errorTip">Tips for the error solution</param>
        internal PelravikProgrammingException(int errorCode, string errorIdString, string message, string errorTip)
            : base(message, errorCode)
        {
            ErrorIdString = errorIdString;
            ErrorTip = errorTip;
        }

        /// <summary>
        /// Gets the error tip.
        /// </summary>
        public string ErrorTip { get; private set; }

        /// <summary>
        /// Gets the error identifier string.
        /// </summary>
        public string ErrorIdString { get; private set; }


        /// <summary>
        /// Gets the error code as 8 digit hex nubmer
        /// </summary>
        public string GetHexCode
        {
            get { return "0x" + ((uint)ErrorCode).ToString("X8"); }
        }
    }
}
