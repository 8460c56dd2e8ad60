using System;

namespace Nokia.CareSuite.PlugIns.ChiAmbientLightSensorCalibration
{
    /// <summary>
    /// Event arguments used when an error occurs in the plug-in.
    /// </summary>
    public class ErrorEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">Error message.</param>
        public ErrorEventArgs(string message)
        {
            this.Message = message;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorEventArgs"/> class.
        /// </summary>
        /// <param name="message">Error message.</param> 
        /// <param name="innerException">
        /// Inner exception responsible for this event.
        /// </param>
        public ErrorEventArgs(string message, Exception innerException)
        {
            this.Message = message;
            this.InnerException = innerException;
        }

        /// <summary>
        /// Gets the error message.
        /// </summary>
        /// <value> Error message. </value>
        public string Message { get; private set; }

        /// <summary>
        /// Gets the inner exception.
        /// </summary>
        /// <value> Inner exception responsible for this event. </value>
        public Exception InnerException { get; private set; }
    }
}
