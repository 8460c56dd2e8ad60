using System;



namespace Nokia.CareSuite.PlugIns.ChiChargingTest
{
    /// <summary>
    /// Custom EventArgs for charging failure
    /// </summary>
    public class ChiChargingErrorEventArgs : EventArgs
    {
        /// <summary>
        /// initializes a new instance of the <see cref="ChiChargingErrorEventArgs"/> class
        /// </summary>
        /// <param name="errorMessage">Error message</param>
        public ChiChargingErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Error message
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
