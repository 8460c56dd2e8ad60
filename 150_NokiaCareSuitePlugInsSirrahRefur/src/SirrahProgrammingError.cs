using System;

namespace Nokia.CareSuite.PlugIns.SirrahRefurbish
{
    /// <summary>
    /// Sirrah Programming Error.
    /// <remarks>Sealed class based on FXCop instructions. Not saved in class members is culture dependent.</remarks>
    /// </summary>
    [Serializable]
    public sealed class SirrahProgrammingError
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SirrahProgrammingError" /> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="errorIdString">The error id string.</param>
        /// <param name="message">Error message.</param>
        /// <param name="errorTip">The error tip.</param>
        internal SirrahProgrammingError(UInt32 errorCode, String errorIdString, String message, String errorTip)
        {
            // The code is unsigned, so full 32-bit values are kept without becoming negative.
            Code = errorCode;
            IdString = errorIdString;
            Message = message;
            Tip = errorTip;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>The code.</value>
        [CLSCompliant(false)]
        public UInt32 Code { get; private set; }

        /// <summary>
        /// Gets the error id string.
        /// </summary>
        public String IdString { get; private set; }

        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        public String Message { get; set; }

        /// <summary>
        /// Gets error tip.
        /// </summary>
        public String Tip { get; private set; }

        /// <summary>
        /// Gets the hex code.
        /// </summary>
        public String GetHexCode
        {
            // "X8" pads to eight uppercase hex digits, so code 255 gives "0x000000FF".
            get { return "0x" + Code.ToString("X8"); }
        }
    }
}
