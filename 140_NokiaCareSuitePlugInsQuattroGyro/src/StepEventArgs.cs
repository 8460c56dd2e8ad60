using System;

namespace Nokia.CareSuite.PlugIns.QuattroGyroscopeCalibration
{
    /// <summary>
    /// This class is used to store the event information for gyroscope calibration steps,
    /// which can used in plugin for these steps
    /// </summary>
    public class StepEventArgs : EventArgs
    {
        /// <summary>
        ///  inits a new instance of <see cref="StepEventArgs"/> class
        /// </summary>
        /// <param name="message">The message</param>
        public StepEventArgs(string message)
        {
            // The message is stored as given, with no null or empty check, so handlers should
            // allow for a null message. The setter is public, so a handler can replace the text.
            this.Message = message;
        }

        /// <summary>
        /// Gets or sets the Message
        /// </summary>
        public string Message { get; set; }
    }
}
