using Nokia.CareSuite.MultiTools.Primitives;

namespace Nokia.CareSuite.MultiTools.Pelravik
{
    /// <summary>
    /// Pelravik programming error.
    /// </summary>
    public sealed class PelravikProgrammingError
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PelravikProgrammingError"/> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorIdString">The error identifier as string.</param>
        /// <param name="message">The message to be shown in error dialog.</param>
        /// <param name="errorTip">The tip of error.</param>
        internal PelravikProgrammingError(uint errorCode, string errorIdString, string message, string errorTip)
        {
            Code = errorCode;
            IdString = errorIdString;
            Message = message;
            Tip = errorTip;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public uint Code { get; private set; }

        /// <summary>
        /// Gets the error id string.
        /// </summary>
        public string IdString { get; private set; }

        /// <summary>
        /// Gets or sets the message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets the tip.
        /// </summary>
        public string Tip { get; private set; }

        /// <summary>
        /// Gets Pelravik error code as HEX string.
        /// </summary>
        public string GetHexCode
        {
            get { return "0x" + Code.ToString("X8"); }
        }
    }
}
