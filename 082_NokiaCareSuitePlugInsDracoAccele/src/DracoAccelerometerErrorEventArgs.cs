using System;

namespace Nokia.CareSuite.PlugIns.DracoAccelerometerTest
{
    /// <summary>
    /// Event arguments for accelerometer error event.
    /// </summary>
    public class DracoAccelerometerErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <c>DracoAccelerometerErrorEventArgs</c> 
        /// that cointains the error message
        /// </summary>
        /// <param name="errorMessage">Error message in English</param>
        public DracoAccelerometerErrorEventArgs(string errorMessage)
        {
            // The message is shown to the technician as is; callers pass English text or a
            // localized resource string.
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Gets or sets accelerometer error message
        /// </summary>
        public string ErrorMessage { get; set; }
    }
}
