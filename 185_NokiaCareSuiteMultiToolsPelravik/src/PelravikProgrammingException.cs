using Nokia.Pelravik.Uefi.FlashApp.CoreProgrammerAdaptation;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary>
    /// Pelravik programming exception.
    /// </summary>
    internal sealed class PelravikProgrammingException : ProgrammingException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikProgrammingException"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorIdString">The error identifier as string.</param>
        /// <param name="message">The message to be shown in error dialog.</param>
        /// <param name="errorTip">The tip of error.</param>
        internal PelravikProgrammingException(int errorCode, string errorIdString, string message, string errorTip)
            : base(message, errorCode)
        {
            // Set predefined flashing error classification variables
            ErrorIdString = errorIdString;
            ErrorTip = errorTip;
        }

        /// <summary>
        /// Gets error tip.
        /// </summary>
        public string ErrorTip { get; private set; }

        /// <summary>
        /// Gets error ID string.
        /// </summary>
        public string ErrorIdString { get; private set; }

        /// <summary>
        /// Gets Pelravik error code as HEX string.
        /// </summary>
        public string GetHexCode
        {
            get { return "0x" +  ((uint)ErrorCode).ToString("X8"); }
        }
    }
}
