namespace Nokia.CareSuite.PlugIns.PelravikRefurbish
{
    /// <summary>
    /// Class that represents programming error of fn-pelravik.
    /// </summary>
    public sealed class PelravikProgrammingError
    {
        internal PelravikProgrammingError(uint errorCode, string errorIdString, string message, string errorTip)
        {
            Code = errorCode;
            IdString = errorIdString;
            Message = message;
            Tip = errorTip;
        }

        /// <summary>
        /// Gets error code.
        /// </summary>
        public uint Code { get; private set; }

        /// <summary>
        /// Gets id string.
        /// </summary>
        public string IdString { get; private set; }

        /// <summary>
        /// Gets or sets message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Gets tip.
        /// </summary>
        public string Tip { get; private set; }

        /// <summary>
        /// Gets hexadecimal code of error.
        /// </summary>
        public string GetHexCode
        {
            get { return "0x" + Code.ToString("X8"); }
        }
    }
}
