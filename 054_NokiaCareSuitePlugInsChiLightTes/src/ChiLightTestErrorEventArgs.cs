using System;

namespace Nokia.CareSuite.PlugIns.ChiLightTest
{
    /// <summary>
    /// Error event arguments for light test plug-in
    /// </summary>
    public class ChiLightTestErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="errorMessage">Message to show on the UI</param>
        public ChiLightTestErrorEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;            
        }

        /// <summary>
        /// Message to show on the UI
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
